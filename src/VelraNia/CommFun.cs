/*
 * Common helpers: the debug trace, conversions between the device values and their text (MAC,
 * IP, firmware version), this machine's name and addresses, the host-name rules and the OS
 * display language.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;

namespace VelraNia
{
    public static class CommFun
    {
        /// <summary>
        /// Host names longer than this are refused (STR_PC_HOSTNAME_OVER_SIZE_WARNING states 24).
        /// </summary>
        private const int MAX_HOST_NAME_LENGTH = 24;

        #region Debug trace
        /// <summary>
        /// Writes one line to System.Diagnostics.Trace; nothing is shown to the user.
        /// </summary>
        public static void DebugTrace(string sMessage)
        {
            DebugTrace(DEBUG_TAG.NONE, sMessage);
        }

        public static void DebugTrace(DEBUG_TAG tag, string sMessage)
        {
            if (tag == DEBUG_TAG.NONE)
            {
                Trace.WriteLine(sMessage, "VelraNia");
            }
            else
            {
                Trace.WriteLine(string.Format("[{0}] {1}", tag, sMessage), "VelraNia");
            }
        }

        /// <summary>
        /// Prefixes the task code (as 8 hex digits) and the station's MAC text.
        /// </summary>
        public static void DebugTrace(EST_OPERATION operation, string sMAC, string sMessage)
        {
            DebugTrace(DEBUG_TAG.NONE, operation, sMAC, sMessage);
        }

        public static void DebugTrace(DEBUG_TAG tag, EST_OPERATION operation, string sMAC, string sMessage)
        {
            DebugTrace(tag, string.Format("<{0}> {1} {2}", ((uint)operation).ToString("X8"), sMAC, sMessage));
        }

        /// <summary>
        /// Traces the calling method's name (Class.Method) with the status, e.g. "ShowServerInfo BEGIN".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceMethodInfo(METHOD_STATUS status)
        {
            string sMethod = "?";
            System.Reflection.MethodBase method = new StackFrame(1, false).GetMethod();
            if (method != null)
            {
                sMethod = (method.DeclaringType != null ? method.DeclaringType.Name + "." : string.Empty) + method.Name;
            }
            DebugTrace(DEBUG_TAG.METHOD, string.Format("{0} {1}", sMethod, status));
        }
        #endregion

        #region Conversions
        /// <summary>
        /// The 48-bit MAC as six upper-case hex pairs separated by ':', first octet in the highest
        /// byte: 0x001FD8123456 gives "00:1F:D8:12:34:56".
        /// </summary>
        public static string Uint2MacAddress(ulong unMAC)
        {
            StringBuilder sb = new StringBuilder(17);
            for (int i = 5; i >= 0; i--)
            {
                sb.Append(((byte)(unMAC >> (i * 8))).ToString("X2"));
                if (i > 0)
                {
                    sb.Append(':');
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The IP is kept with the first dotted part in the highest byte (a.b.c.d = a&lt;&lt;24 | b&lt;&lt;16 |
        /// c&lt;&lt;8 | d), so addresses compare numerically in dotted order.
        /// </summary>
        public static string Uint2IPaddress(uint unIP)
        {
            return string.Format("{0}.{1}.{2}.{3}", (unIP >> 24) & 0xFF, (unIP >> 16) & 0xFF, (unIP >> 8) & 0xFF, unIP & 0xFF);
        }

        /// <summary>
        /// Reverse of Uint2IPaddress. Each part must be a number 0..255 ("010" is 10); anything
        /// else throws FormatException or OverflowException.
        /// </summary>
        public static uint IPAddress2Uint(string sIP)
        {
            string[] parts = sIP.Split('.');
            if (parts.Length != 4)
            {
                throw new FormatException(string.Format("Not an IPv4 address: {0}", sIP));
            }

            uint unIP = 0;
            foreach (string part in parts)
            {
                unIP = (unIP << 8) | byte.Parse(part.Trim(), NumberStyles.None, CultureInfo.InvariantCulture);
            }
            return unIP;
        }

        /// <summary>
        /// "major.minor" as major + minor / 1000: "010.005" and "10.5" both give 10.005, and
        /// "255.255" gives 255.255. Text that is not a version gives NaN, which compares false
        /// with everything.
        /// </summary>
        public static double FWVersion2Double(string sVersion)
        {
            int nMajor, nMinor = 0;
            if (string.IsNullOrEmpty(sVersion))
            {
                return double.NaN;
            }

            string[] parts = sVersion.Trim().Split('.');
            if (parts.Length > 2
                || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out nMajor)
                || (parts.Length == 2 && !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out nMinor))
                || nMinor > 999)
            {
                return double.NaN;
            }
            return double.Parse(string.Format(CultureInfo.InvariantCulture, "{0}.{1:000}", nMajor, nMinor), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits dotted text into its four parts; missing parts are empty.
        /// </summary>
        public static IPAddressBox GetIPAddressBox(string sIP)
        {
            string[] parts = (sIP ?? string.Empty).Split('.');
            IPAddressBox box = new IPAddressBox();
            box.IPBox1 = parts.Length > 0 ? parts[0] : string.Empty;
            box.IPBox2 = parts.Length > 1 ? parts[1] : string.Empty;
            box.IPBox3 = parts.Length > 2 ? parts[2] : string.Empty;
            box.IPBox4 = parts.Length > 3 ? parts[3] : string.Empty;
            return box;
        }

        /// <summary>
        /// Device flags are numbers: 0 is false, anything else true.
        /// </summary>
        public static bool SetUintToBool(uint unValue)
        {
            return unValue != 0;
        }

        /// <summary>
        /// Keeps only what a MAC text may hold: hex digits and ':'.
        /// </summary>
        public static string CleanInvalidCharactesByMACFormat(string sText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in sText ?? string.Empty)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f') || c == ':')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion

        #region This machine
        public static string GetLocalHostName()
        {
            return Dns.GetHostName();
        }

        /// <summary>
        /// Fills PreDefine.g_sNetworkDomain (host name, with the DNS domain when there is one) and
        /// PreDefine.g_sIP_Address (IPv4 address of the first adapter that is up). False when no
        /// such adapter exists or the adapters cannot be read.
        /// </summary>
        public static bool GetAdapterInfo()
        {
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.OperationalStatus != OperationalStatus.Up
                        || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }

                    foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                            string sDomain = properties.DomainName;
                            // Linux reports a missing domain as "(none)".
                            PreDefine.g_sNetworkDomain = (string.IsNullOrEmpty(sDomain) || sDomain == "(none)")
                                ? GetLocalHostName()
                                : GetLocalHostName() + "." + sDomain;
                            PreDefine.g_sIP_Address = address.Address.ToString();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugTrace(string.Format("Exception = {0}", ex));
            }
            return false;
        }

        /// <summary>
        /// Every IPv4 address of this machine's adapters, as dotted text.
        /// </summary>
        public static List<string> GetLocalIPAddress()
        {
            List<string> list = new List<string>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        list.Add(address.Address.ToString());
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The user's display language of the OS (under Mono it follows LANG).
        /// </summary>
        /// <summary>
        /// The display language of the system (LANG under Mono). A system without one (the C or
        /// POSIX locale gives the invariant culture) shows English.
        /// </summary>
        public static CultureInfo GetOSDisplayLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            return culture.Name.Length == 0 ? new CultureInfo("en-US") : culture;
        }
        #endregion

        #region Host-name rules
        public static bool IsExistUnderlineInHostName(string sHostName)
        {
            return sHostName.IndexOf('_') >= 0;
        }

        public static bool IsExistUnderlineInLocalHostName()
        {
            return IsExistUnderlineInHostName(GetLocalHostName());
        }

        /// <summary>
        /// Standard characters are the ASCII letters, digits and '-' (STR_PC_HOSTNAME_IN_UNDERLINE_WARNING);
        /// '_' is reported by IsExistUnderlineInHostName, any other character here.
        /// </summary>
        public static bool IsExistIllegalCharactersInHostName(string sHostName)
        {
            foreach (char c in sHostName)
            {
                bool bStandard = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_';
                if (!bStandard)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsExistIllegalCharactersInLocalHostName()
        {
            return IsExistIllegalCharactersInHostName(GetLocalHostName());
        }

        public static bool IsOverSizeInHostName(string sHostName)
        {
            return sHostName.Length > MAX_HOST_NAME_LENGTH;
        }
        #endregion

        #region Text parsing
        /// <summary>
        /// The text between sKey1 and the next sKey2 (to the end when sKey2 does not follow),
        /// trimmed; empty when sKey1 is not found.
        /// </summary>
        public static string Method_Comp2(string sText, string sKey1, string sKey2)
        {
            int nStart = sText.IndexOf(sKey1, StringComparison.Ordinal);
            if (nStart < 0)
            {
                return string.Empty;
            }
            nStart += sKey1.Length;

            int nEnd = sText.IndexOf(sKey2, nStart, StringComparison.Ordinal);
            if (nEnd < 0)
            {
                nEnd = sText.Length;
            }
            return sText.Substring(nStart, nEnd - nStart).Trim();
        }

        /// <summary>
        /// The text after sKey up to the end of its line, trimmed; empty when sKey is not found.
        /// </summary>
        public static string Method_CompE(string sText, string sKey)
        {
            return Method_Comp2(sText, sKey, "\r\n");
        }
        #endregion
    }
}
