/*
 * Registers the add-in's dashboard page and supplies its content and help link. CreateContent
 * wraps the public m_MyCustomWinformControl field, which must be assigned before the framework
 * asks for content. CreateHelpTopicInfo first runs CheckConfigINI, which takes the help URL from
 * an INI file under Program Files or writes the default there, and then builds the help topic from
 * that URL. A separate method maps a language name to a localized help folder and builds a path
 * into a compiled help file.
 */
using System;
using System.Windows.Forms;
using System.IO;


using Microsoft.WindowsServerSolutions.Administration.ObjectModel;


namespace VelraNia
{
    public class SubTabPage : ControlRendererPage
    {
        /// <summary>
        /// Joined to the Program Files path, so it starts and ends with a backslash and the file
        /// name can go directly after it.
        /// </summary>
        const string CONFIG_INI_PATH = "\\WMS Zero Client Manager\\";


        const string m_iniFileName_Config = ("WMSZeroClientManagerTop.ini");
        /// <summary>
        /// Section and key under which the help URL is read and written.
        /// </summary>
        const string m_sSection = ("HelpTopicInfo");
        const string m_sTag = ("URL");

        private INIFile m_iniFile_Config;

        /// <summary>
        /// Holds the company URL from PreDefine until CheckConfigINI replaces it with the INI
        /// value.
        /// </summary>
        string m_sHelpURL = string.Empty;

        private string m_sConfigIniFullFileName = "";


        public MyCustomWinformControl m_MyCustomWinformControl;


        /// <summary>
        /// Only ever set to true, in CreateHelpTopicInfo.
        /// </summary>
        public bool m_ShowEvaluationVersionMessage = false;
     



        /// <summary>
        /// The fixed Guid is passed as the page's identity, along with its title and description
        /// from PreDefine.
        /// </summary>
        public SubTabPage()
            : base(new Guid("ab80dc7c-8964-4a62-8c7a-1c50afad70cc"),
                   PreDefine.GUI_WINDOWNAME,
                   PreDefine.GUI_DESCRIPTION)
        {

        }

        protected override ControlRendererPageContent CreateContent()
        {
            return ControlRendererPageContent.Create(this.m_MyCustomWinformControl);
        }


        protected override HelpTopicInfo CreateHelpTopicInfo()
        {
            HelpTopicInfo result = null;

            try
            {
                CheckConfigINI();


                // Case-insensitive match on a marker value. The evaluation flag is set before the
                // topic is built, so it stays set even if building fails.
                if (String.Compare(m_sHelpURL, "Generic Evaluation Version", true) == 0)
                {
                    m_ShowEvaluationVersionMessage = true;

                    result = new HelpTopicInfo(new Uri(string.Empty));
                }
                else
                {
                    // A relative or malformed URL makes the Uri constructor throw. The catch then
                    // logs it and null is returned.
                    result = new HelpTopicInfo(new Uri(m_sHelpURL));
                }
            }
                
            catch (Exception  ex)
            {

                // Every exception, including one from reading the INI file, ends as a log line and
                // a null help topic.
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }


            return result;
        }

        protected override void Dispose(bool disposing)
        {
            CommFun.DebugTrace(".............. SubTabPage Dispose  <<<<");        


            base.Dispose(disposing);
        }




        /// <summary>
        /// Exact culture names are tried first, then only the first two letters, then English. For
        /// example 'pt-br' matches its own folder, 'pt-pt' falls to 'pt', 'zh-sg' falls to 'zh-tw',
        /// and 'nl' ends at 'en'.
        /// </summary>
        private HelpTopicInfo HP_Help_Doc(string sLanguageName)
        {
            string sFolder = "%ProgramFiles%\\WMS Zero Client Manager\\Help\\";
            
            
            // Every branch below overwrites this value.
            string sURL_Folder = "en\\";            

            string sLocalHelpFile = "IXVEVO T200 Zero Client Manager.chm";
            string sHTML_File = "Introduction.html";
            
            string sURL = String.Empty;
        

            // Case-insensitive, so 'EN' and 'en' match alike. 'en-us' misses this exact test and
            // every prefix test, and is caught by the final fallback.
            if (String.Compare(sLanguageName, "en", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_EN();
            }
            else if (String.Compare(sLanguageName, "zh-tw", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_ZH_TW();
            }
            else if (String.Compare(sLanguageName, "zh-cn", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_ZH_CN();
            }
            else if (String.Compare(sLanguageName, "zh-hk", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_ZH_HK();
            }



            else if (String.Compare(sLanguageName, "ja", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_JA();
            }

            else if (String.Compare(sLanguageName, "ko", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_KO();
            }

            else if (String.Compare(sLanguageName, "pt-br", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_PT_BR();
            }

            else if (String.Compare(sLanguageName, "es", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_ES();
            }

            else if (String.Compare(sLanguageName, "it", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_IT();
            }

            else if (String.Compare(sLanguageName, "fr", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_FR();
            }
            else if (String.Compare(sLanguageName, "de", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_DE();
            }

            else if (String.Compare(sLanguageName, "ru", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_RU();
            }

            else if (String.Compare(sLanguageName, "tr", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_TR();
            }

            else if (String.Compare(sLanguageName, "hu", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_HU();
            }


            else if (String.Compare(sLanguageName, "pl", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_PL();
            }

            else if (String.Compare(sLanguageName, "pt", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_PT();
            }

            else if (String.Compare(sLanguageName, "ar", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_AR();
            }

            else if (String.Compare(sLanguageName, "he", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_HE();
            }



            else if (String.Compare(sLanguageName.Substring(0, 2), "zh", true) == 0)
            {
                // Chinese variants without an exact match, such as 'zh-sg' or 'zh-mo', get the
                // zh-tw folder.
                sURL_Folder = SetHPHelpDocFolder_ZH_TW();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "ja", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_JA();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "ko", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_KO();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "es", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_ES();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "it", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_IT();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "fr", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_FR();
            }


            else if (String.Compare(sLanguageName.Substring(0, 2), "de", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_DE();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "ru", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_RU();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "tr", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_TR();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "hu", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_HU();
            }


            else if (String.Compare(sLanguageName.Substring(0, 2), "pl", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_PL();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "pt", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_PT();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "ar", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_AR();
            }

            else if (String.Compare(sLanguageName.Substring(0, 2), "he", true) == 0)
            {
                sURL_Folder = SetHPHelpDocFolder_HE();
            }







            else
            {
                sURL_Folder = SetHPHelpDocFolder_EN();
            }




            // The %ProgramFiles% token is left as written and not expanded here. For example,
            // 'fr-ca' yields %ProgramFiles%\WMS Zero Client Manager\Help\fr\ followed by the help
            // file name.
            sURL = sFolder + sURL_Folder + sLocalHelpFile;



            // Passes the help file path together with the introduction page name.
            return new HelpTopicInfo(sURL, sHTML_File);



            
        }



        /// <summary>
        /// Each folder helper returns a fixed relative folder ending in a backslash, so the help
        /// file name can be appended directly.
        /// </summary>
        private String SetHPHelpDocFolder_EN()
        {

            String sURL_Folder = "en\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_ZH_TW()
        {

            String sURL_Folder = "zh-tw\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_ZH_CN()
        {

            String sURL_Folder = "zh-cn\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_ZH_HK()
        {

            String sURL_Folder = "zh-hk\\";

            return sURL_Folder;


        }



        private String SetHPHelpDocFolder_JA()
        {

            String sURL_Folder = "ja\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_KO()
        {

            String sURL_Folder = "ko\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_PT_BR()
        {

            String sURL_Folder = "pt-br\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_ES()
        {

            String sURL_Folder = "es\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_IT()
        {

            String sURL_Folder = "it\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_FR()
        {

            String sURL_Folder = "fr\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_DE()
        {

            String sURL_Folder = "de\\";

            return sURL_Folder;


        }




        private String SetHPHelpDocFolder_RU()
        {

            String sURL_Folder = "ru\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_TR()
        {

            String sURL_Folder = "tr\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_HU()
        {

            String sURL_Folder = "hu\\";

            return sURL_Folder;


        }



        private String SetHPHelpDocFolder_PL()
        {


            String sURL_Folder = "pl\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_PT()
        {


            String sURL_Folder = "pt\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_AR()
        {


            String sURL_Folder = "ar\\";

            return sURL_Folder;


        }

        private String SetHPHelpDocFolder_HE()
        {


            String sURL_Folder = "he\\";

            return sURL_Folder;


        }









        #region  Low Level




        /// <summary>
        /// Must run before WriteConfigINI or ReadConfigINI, since it creates the INIFile object
        /// they use. Each call replaces that object and first resets the URL to the default.
        /// </summary>
        private void CheckConfigINI()
        {

            m_sHelpURL = PreDefine.GUI_COMPANY_URL;

            // SpecialFolder.ProgramFiles follows the process bitness, so a 32-bit process on
            // 64-bit Windows gets the x86 folder.
            m_sConfigIniFullFileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + CONFIG_INI_PATH + m_iniFileName_Config;
            m_iniFile_Config = new INIFile(m_sConfigIniFullFileName);


            

            // Only an existing file is read. Otherwise the default URL is written under the same
            // section and key, and m_sHelpURL keeps that default.
            if (File.Exists(m_sConfigIniFullFileName) == true)
            {
                // An existing file without the key yields whatever IniReadValue returns for a
                // missing entry, and that value then reaches the Uri constructor.
                m_sHelpURL = m_iniFile_Config.IniReadValue(m_sSection, m_sTag);
            }
            else 
            {
                m_iniFile_Config.IniWriteValue(m_sSection, m_sTag, PreDefine.GUI_COMPANY_URL);
            }



        }

        private void WriteConfigINI(String Section, String Key, String Value)
        {
            m_iniFile_Config.IniWriteValue(Section, Key, Value);
        }

        private String ReadConfigINI(String Section, String Key)
        {
            return m_iniFile_Config.IniReadValue(Section, Key);
        }

        #endregion




    }
}
