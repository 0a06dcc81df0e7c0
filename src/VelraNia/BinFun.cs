/*
 * The newest firmware .bin file on this host for each board type (3868, 3869). The files lie in
 * the add-in's own folder and carry the board type and the version in their name, e.g.
 * "ZC3869_022.003.bin" (board 3869, version 022.003).
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace VelraNia
{
    public static class BinFun
    {
        /// <summary>
        /// Board type, then the version as major.minor right before ".bin".
        /// </summary>
        private static readonly Regex m_rxBinName = new Regex(@"(3868|3869)\D(?:.*\D)?(\d+\.\d+)\.bin$", RegexOptions.IgnoreCase);

        public static FWInfo FW_3868_LAST_VER = InitializeFWInfo();
        public static FWInfo FW_3869_LAST_VER = InitializeFWInfo();

        /// <summary>
        /// No file: IsExist false, empty names, version 0, board type not defined.
        /// </summary>
        public static FWInfo InitializeFWInfo()
        {
            FWInfo fwi = new FWInfo();
            fwi.IsExist = false;
            fwi.Fullname = string.Empty;
            fwi.Name = string.Empty;
            fwi.LastVer = 0;
            fwi.FWType = EST_BOARD_TYPE_ENUM.EST_NOT_DEFINE;
            return fwi;
        }

        /// <summary>
        /// Looks at the .bin files in the add-in's folder and keeps the highest version per board
        /// type in FW_3868_LAST_VER / FW_3869_LAST_VER (InitializeFWInfo() when there is none).
        /// </summary>
        public static void CheckTheExistenceOfBinFile()
        {
            string sFolder = Path.GetDirectoryName(typeof(BinFun).Assembly.Location);
            FWInfo fw3868 = InitializeFWInfo();
            FWInfo fw3869 = InitializeFWInfo();

            try
            {
                foreach (string sFile in Directory.GetFiles(sFolder, "*.bin"))
                {
                    Match match = m_rxBinName.Match(Path.GetFileName(sFile));
                    if (!match.Success)
                    {
                        continue;
                    }

                    FWInfo fwi = InitializeFWInfo();
                    fwi.IsExist = true;
                    fwi.Fullname = sFile;
                    fwi.Name = Path.GetFileName(sFile);
                    fwi.LastVer = CommFun.FWVersion2Double(match.Groups[2].Value);

                    if (match.Groups[1].Value == "3868")
                    {
                        fwi.FWType = EST_BOARD_TYPE_ENUM.EST_3868;
                        if (!fw3868.IsExist || fwi.LastVer > fw3868.LastVer)
                        {
                            fw3868 = fwi;
                        }
                    }
                    else
                    {
                        fwi.FWType = EST_BOARD_TYPE_ENUM.EST_3869;
                        if (!fw3869.IsExist || fwi.LastVer > fw3869.LastVer)
                        {
                            fw3869 = fwi;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }

            FW_3868_LAST_VER = fw3868;
            FW_3869_LAST_VER = fw3869;
        }
    }
}
