/*
 * Sends configuration commands to networked USB server devices through the native ServiceClientAPI
 * and runs the background device search for this WinForms control. Most set methods fill a
 * SetServer struct with the device's IP, DHCP flag and subnet plus a setting command, fill
 * fixed-size name and location byte buffers, and call est_set_config keyed by the device MAC. On a
 * negative native result or an exception they show an error box, clear the progress bar through
 * StartBackgroundTask_DeleteProgressBar(false) and return false. The WMS and display-powersaving
 * methods call narrower native functions with the same failure handling, mostly without a message
 * for negative results. Background BackgroundWorker instances live in fields; the stop methods
 * cancel, dispose and null them, and the search start stops the update worker before running a new
 * search worker.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Data;
using System.Net.Sockets;
using System.ComponentModel;
using VelraNia;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Principal;

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region Set function

        /// <summary>
        /// Sends only the adapter-name command for the device identified by businessObj.MAC, taking
        /// the new name from sRename rather than businessObj.Name. IP, DHCP flag and subnet are
        /// copied unchanged from the object, so the device receives its current network values
        /// alongside the name. Returns true when est_set_config returns zero or more, and false on
        /// a negative return or an exception.
        /// </summary>
        public bool SetServerName(NetUSBServers businessObj, string sRename)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();

            _stSvrConfig.ip = businessObj.IP;
            _stSvrConfig.dhcp = businessObj.use_dhcp;
            _stSvrConfig.subnet = businessObj.Subnet;
            // setting_cmd selects which fields the native side applies; only the name command is
            // set here, so the location buffer below is sent all zero.
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_NAME;

            // The name field is a fixed 64-byte buffer whose unused bytes stay zero, so a shorter
            // name ends in zero bytes. The encoded name must fit: at most 64 ASCII characters or
            // 32 UTF-16 characters, because BlockCopy throws ArgumentException when the source is
            // longer than the destination.
            byte[] Unicode_name = new byte[64];
            // Both encodings are prepared and the MAC test below picks one. Encoding.Unicode is
            // UTF-16 little-endian, so "Lab" becomes the six bytes 4C 00 61 00 62 00, while ASCII
            // gives the three bytes 4C 61 62; ASCII turns any character outside 0-127 into '?'.
            byte[] Unicode_byte = System.Text.Encoding.Unicode.GetBytes(sRename);
            byte[] ASCII_byte = System.Text.Encoding.ASCII.GetBytes(sRename);
            string sMacAddr = string.Empty;
            // BitConverter.GetBytes returns the MAC in machine byte order, which on little-endian
            // Windows puts the least significant byte at index 0; indexes 5, 4 and 3 tested below
            // are then the three most significant bytes of the low 48 bits.
            byte[] _aMacAddr = System.BitConverter.GetBytes(businessObj.MAC);

            // HeX 00 1F D8
            if (_aMacAddr[5].ToString("X2") == "00" && _aMacAddr[4].ToString("X2") == "1F" && _aMacAddr[3].ToString("X2") == "D8")
            {
                // The ToString("X2") comparisons match the byte values 0x00, 0x1F and 0xD8 as
                // two-digit uppercase hex; when all three match the name goes out as single-byte
                // ASCII, otherwise as UTF-16.
                System.Buffer.BlockCopy(ASCII_byte, 0, Unicode_name, 0, ASCII_byte.Length);
            }
            else
            {
                System.Buffer.BlockCopy(Unicode_byte, 0, Unicode_name, 0, Unicode_byte.Length);
            }

            _stSvrConfig.name = Unicode_name;

            // The location buffer is 40 bytes and stays all zero here, so the device receives an
            // empty location with this name-only command.
            byte[] Unicode_location = new byte[40];
            _stSvrConfig.location_ptr = Unicode_location;

            // The trace runs before the native call, so the requested name and the MAC formatted
            // by Uint2MacAddress appear in the log even when the call later fails.
            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", sRename, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                // The struct is passed by ref, so the native side reads and can write it in place;
                // nErrorCode is only inspected when the return value is negative.
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    // Only an EST_API_FAIL return gets the text from EST_ERROR_CODE_LIST_STR
                    // appended on a second line, looked up with nErrorCode as the index; any other
                    // negative code shows just the two numbers.
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure the progress bar is cleared here so the caller does not have to.
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the native call, such as a marshalling or entry-point
                // failure, is shown with its full ToString text and turned into a false result
                // instead of propagating to the caller.
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Sends name and server settings for businessObj in one call, taking the name and location
        /// from the object itself, so a caller sets Name, Location, IP, use_dhcp and Subnet on the
        /// object first and then calls this once.
        /// </summary>
        public bool SetServerNetwork(NetUSBServers businessObj)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();

            _stSvrConfig.ip = businessObj.IP;
            _stSvrConfig.dhcp = businessObj.use_dhcp;
            _stSvrConfig.subnet = businessObj.Subnet;
            // The two commands are combined with bitwise OR, so the enum values act as separate
            // bit flags and the device gets both the name and the IP, DHCP and subnet values in a
            // single request; the trace below prints the combined value as eight hex digits.
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_NAME | (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_SERVER;

            byte[] Unicode_name = new byte[64];
            byte[] Unicode_byte = System.Text.Encoding.Unicode.GetBytes(businessObj.Name);
            byte[] ASCII_byte = System.Text.Encoding.ASCII.GetBytes(businessObj.Name);
            string sMacAddr = string.Empty;
            byte[] _aMacAddr = System.BitConverter.GetBytes(businessObj.MAC);

            // HeX 00 1F D8
            if (_aMacAddr[5].ToString("X2") == "00" && _aMacAddr[4].ToString("X2") == "1F" && _aMacAddr[3].ToString("X2") == "D8")
            {
                System.Buffer.BlockCopy(ASCII_byte, 0, Unicode_name, 0, ASCII_byte.Length);
            }
            else
            {
                System.Buffer.BlockCopy(Unicode_byte, 0, Unicode_name, 0, Unicode_byte.Length);
            }

            _stSvrConfig.name = Unicode_name;

            // Location uses the same MAC-based encoding choice as the name but into a 40-byte
            // buffer, so it holds at most 40 ASCII or 20 UTF-16 characters; "Room 12" takes 7
            // bytes in ASCII or 14 bytes in UTF-16.
            byte[] Unicode_location = new byte[40];
            byte[] Unicode_location_byte = System.Text.Encoding.Unicode.GetBytes(businessObj.Location);
            byte[] ASCII_location_byte = System.Text.Encoding.ASCII.GetBytes(businessObj.Location);

            // HeX 00 1F D8
            if (_aMacAddr[5].ToString("X2") == "00" && _aMacAddr[4].ToString("X2") == "1F" && _aMacAddr[3].ToString("X2") == "D8")
            {
                System.Buffer.BlockCopy(ASCII_location_byte, 0, Unicode_location, 0, ASCII_location_byte.Length);
            }
            else
            {
                System.Buffer.BlockCopy(Unicode_location_byte, 0, Unicode_location, 0, Unicode_location_byte.Length);
            }

            _stSvrConfig.location_ptr = Unicode_location;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                // Unlike SetServerName, both the name and location buffers carry content here, so
                // a blank Location on the object is sent as an all-zero location.
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Asks the device identified by MAC to take a firmware file, passing the local file path
        /// through a separately allocated unmanaged buffer; the name and location buffers are sent
        /// empty because only the firmware command is set.
        /// </summary>
        public bool SetServerUpdateFW(NetUSBServers businessObj, string sFilePath)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();

            _stSvrConfig.ip = businessObj.IP;
            _stSvrConfig.dhcp = businessObj.use_dhcp;
            _stSvrConfig.subnet = businessObj.Subnet;
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_FW_NAME;

            byte[] Unicode_name = new byte[64];
            _stSvrConfig.name = Unicode_name;

            byte[] Unicode_location = new byte[40];
            _stSvrConfig.location_ptr = Unicode_location;

            // The path is sent as a null-terminated UTF-16 string: for "C:\fw.bin" the nine
            // characters plus the appended '\0' become 20 bytes, and AllocHGlobal reserves exactly
            // that many.
            byte[] Unicode_firmware_file_name = System.Text.Encoding.Unicode.GetBytes(sFilePath + '\0');
            IntPtr fw_name_ptr = Marshal.AllocHGlobal(Unicode_firmware_file_name.Length);
            Marshal.Copy(Unicode_firmware_file_name, 0, fw_name_ptr, Unicode_firmware_file_name.Length);
            // fw_name carries a raw pointer, so the memory must stay valid until est_set_config
            // returns; it is released only after the call below.
            _stSvrConfig.fw_name = fw_name_ptr;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.fw_name = {0}", sFilePath));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            // FreeHGlobal runs after the try/catch, and that catch handles every Exception, so the
            // buffer is released on success, on a negative return and after an exception from the
            // native call.
            Marshal.FreeHGlobal(fw_name_ptr);
            return retVal;
        }
        /// <summary>
        /// Sends the reset command to whichever device SetReadActiveNetSvrLock returns rather than
        /// to a passed-in object, so the active device has to be selected before this is called.
        /// </summary>
        public bool SetServerRestart()
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();
            NetUSBServers currentBO = new NetUSBServers();
            // The object returned here supplies both the network values copied into the struct and
            // the MAC used as the target of est_set_config.
            currentBO = SetReadActiveNetSvrLock();
            _stSvrConfig.ip = currentBO.IP;
            _stSvrConfig.dhcp = currentBO.use_dhcp;
            _stSvrConfig.subnet = currentBO.Subnet;
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_RESET;

            byte[] Unicode_name = new byte[64];
            _stSvrConfig.name = Unicode_name;

            byte[] Unicode_location = new byte[40];
            _stSvrConfig.location_ptr = Unicode_location;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", currentBO.Name, CommFun.Uint2MacAddress(currentBO.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(currentBO.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Sends only the password command; the new password travels in its own unmanaged buffer
        /// while the name and location buffers are sent all zero.
        /// </summary>
        public bool SetServerPassword(NetUSBServers businessObj, string sNewPasssowrd)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();

            _stSvrConfig.ip = businessObj.IP;
            _stSvrConfig.dhcp = businessObj.use_dhcp;
            _stSvrConfig.subnet = businessObj.Subnet;
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_PWD;

            byte[] Unicode_name = new byte[64];
            _stSvrConfig.name = Unicode_name;

            byte[] Unicode_location = new byte[40];
            _stSvrConfig.location_ptr = Unicode_location;

            // Encoding.Default is the system's default encoding (the ANSI code page on .NET
            // Framework), unlike the UTF-16 and ASCII used for names; "abc" plus the appended '\0'
            // becomes four bytes under a single-byte code page.
            byte[] password_byte = System.Text.Encoding.Default.GetBytes(sNewPasssowrd + '\0');
            IntPtr password_ptr = Marshal.AllocHGlobal(password_byte.Length);
            Marshal.Copy(password_byte, 0, password_ptr, password_byte.Length);
            _stSvrConfig.password_ptr = password_ptr;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            // Only a masked placeholder is written to the trace, so the password text never
            // appears in the debug log.
            CommFun.DebugTrace("_stSvrConfig.password.text = ********");
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }

            // Released after the catch-all handler, as with the firmware path, so the unmanaged
            // password bytes are freed on every outcome of the native call.
            Marshal.FreeHGlobal(password_ptr);
            return retVal;
        }
        /// <summary>
        /// Sends only the location command, taking the text from sLocationName rather than
        /// businessObj.Location; the name buffer goes out all zero.
        /// </summary>
        public bool SetServerSetLocation(NetUSBServers businessObj, string sLocationName)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;
            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();

            _stSvrConfig.ip = businessObj.IP;
            _stSvrConfig.dhcp = businessObj.use_dhcp;
            _stSvrConfig.subnet = businessObj.Subnet;
            _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_LOCATION;

            byte[] Unicode_name = new byte[64];
            _stSvrConfig.name = Unicode_name;

            // The encoded location must be no longer than 40 bytes, since BlockCopy throws when
            // the source exceeds the destination; that means 40 ASCII or 20 UTF-16 characters.
            byte[] Unicode_location = new byte[40];
            byte[] Unicode_byte = System.Text.Encoding.Unicode.GetBytes(sLocationName);
            byte[] ASCII_byte = System.Text.Encoding.ASCII.GetBytes(sLocationName);
            string sMacAddr = string.Empty;
            byte[] _aMacAddr = System.BitConverter.GetBytes(businessObj.MAC);

            // HeX 00 1F D8
            if (_aMacAddr[5].ToString("X2") == "00" && _aMacAddr[4].ToString("X2") == "1F" && _aMacAddr[3].ToString("X2") == "D8")
            {
                System.Buffer.BlockCopy(ASCII_byte, 0, Unicode_location, 0, ASCII_byte.Length);
            }
            else
            {
                System.Buffer.BlockCopy(Unicode_byte, 0, Unicode_location, 0, Unicode_byte.Length);
            }

            _stSvrConfig.location_ptr = Unicode_location;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.Location = {0}", sLocationName));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}",
                            nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Starts or stops identify mode on the active device: true sends the identify command,
        /// false the stop-identify command, and both go to the device returned by
        /// SetReadActiveNetSvrLock.
        /// </summary>
        public bool SetServerIdentify(bool bEnable)
        {
            bool retVal = true;
            int nRet = -1, nErrorCode;
            string sErrorMessage = string.Empty;

            // Wait while the device is sending backup host name and backup station
            lock (m_ThreadLock)
            {
                // Monitor.Wait must be called while holding the lock, hence the lock block; it
                // releases m_ThreadLock while waiting and returns after 500 ms or sooner if
                // another thread pulses the same object. Its bool result is not checked, so a
                // timeout and a pulse continue the same way, and the request is built only after
                // this pause.
                Monitor.Wait(m_ThreadLock, TimeSpan.FromMilliseconds(500));
            }

            ServiceClientAPI.SetServer _stSvrConfig = new ServiceClientAPI.SetServer();
            NetUSBServers currentBO = new NetUSBServers();
            currentBO = SetReadActiveNetSvrLock();
            _stSvrConfig.ip = currentBO.IP;
            _stSvrConfig.dhcp = currentBO.use_dhcp;
            _stSvrConfig.subnet = currentBO.Subnet;
            if (bEnable == true)
                _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_IDENTIFY;
            else
                _stSvrConfig.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_STOP_IDENTIFY;

            byte[] Unicode_name = new byte[64];
            _stSvrConfig.name = Unicode_name;

            byte[] Unicode_location = new byte[40];
            _stSvrConfig.location_ptr = Unicode_location;

            CommFun.DebugTrace(string.Format("_stSvrConfig.name = {0} | {1}", currentBO.Name, CommFun.Uint2MacAddress(currentBO.MAC)));
            CommFun.DebugTrace(string.Format("_stSvrConfig.setting_cmd = 0x{0}", _stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(currentBO.MAC, ref _stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == ServiceClientAPI.EST_API_FAIL)
                    {
                        sErrorMessage = string.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Acts only during an automated firmware update: when m_bGUIAutomationFWUpdate is set and
        /// the running task's Fullname equals TASKITEM_UPDATEFW, it ends the update phase and
        /// queues an assign task for businessObj; in any other state it does nothing.
        /// </summary>
        private void SetServerAutomaticAssign(NetUSBServers businessObj)
        {
            // string.Compare with ignoreCase true returns 0 for a case-insensitive match, so
            // differences in letter case between Fullname and the constant do not block this
            // branch.
            if (m_bGUIAutomationFWUpdate && string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0)
            {
                // close display processing form of "Update firmware"
                StopBackgroundTask_DisplayFWUpdateingDialog();
                // stop automation FW update
                m_bContinueMultiThread = false;
                // Clearing m_bGUIAutomationFWUpdate makes the condition above fail on later calls,
                // so this method starts at most one assign task per automated update.
                m_bGUIAutomationFWUpdate = false;
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("SetAssignServer In...(Auto) MAC = {0}", CommFun.Uint2MacAddress(businessObj.MAC)));
                // Need more sleep if we try to set assign right after update.
                m_bExtensionOfTimeToCheckIsExistNetUSBServer = true;
                // CreateProgressBar receives the assign task name and the device, so the assign
                // runs as a new progress-bar task after the firmware dialog has already been
                // closed above.
                CreateProgressBar(PreDefine.TASKITEM_ASSIGN, businessObj);
            }
        }
        /// <summary>
        /// Passes a single key byte to est_set_wms_local_key; a negative return clears the progress
        /// bar and yields false without a message box, while an exception shows one and also yields
        /// false.
        /// </summary>
        public bool SetWMSLocalKey(byte byKey)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                CommFun.DebugTrace(string.Format("Set wms local key = {0} Hex", byKey.ToString("X2")));
                nRet = ServiceClientAPI.est_set_wms_local_key(byKey);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Copies the host name as ASCII into a 64-byte zero-filled field of a HostName struct and
        /// passes the struct by value to est_add_wms_backup_host; "host01" fills six bytes and the
        /// other 58 stay zero. The name must be at most 64 ASCII characters to fit the buffer.
        /// </summary>
        public bool AddWMSBackupHost(string sBackupHostName)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                ServiceClientAPI.HostName _stHostName = new ServiceClientAPI.HostName();

                byte[] aCh_Host_Name = new byte[64];
                byte[] ch_host_name_ASCII = System.Text.Encoding.ASCII.GetBytes(sBackupHostName);
                System.Buffer.BlockCopy(ch_host_name_ASCII, 0, aCh_Host_Name, 0, ch_host_name_ASCII.Length);

                _stHostName.ch_host_name = aCh_Host_Name;

                CommFun.DebugTrace(string.Format("est_add_wms_backup_host = {0}", sBackupHostName));

                // A negative return clears the progress bar and makes the result false; no message
                // box is shown for that case.
                nRet = ServiceClientAPI.est_add_wms_backup_host(_stHostName);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Builds the same 64-byte ASCII HostName struct as AddWMSBackupHost and passes it to
        /// est_remove_wms_backup_host, with the same progress-bar clearing on a negative return.
        /// </summary>
        public bool RemoveWMSBackupHost(string sBackupHostName)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                ServiceClientAPI.HostName _stHostName = new ServiceClientAPI.HostName();

                byte[] aCh_Host_Name = new byte[64];
                byte[] ch_host_name_ASCII = System.Text.Encoding.ASCII.GetBytes(sBackupHostName);
                System.Buffer.BlockCopy(ch_host_name_ASCII, 0, aCh_Host_Name, 0, ch_host_name_ASCII.Length);

                _stHostName.ch_host_name = aCh_Host_Name;

                CommFun.DebugTrace(string.Format("est_remove_wms_backup_host = {0}", sBackupHostName));

                nRet = ServiceClientAPI.est_remove_wms_backup_host(_stHostName);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Passes a count and the station MAC list as one ANSI string to
        /// est_set_wms_backup_station; nCount is forwarded as given and is not compared with the
        /// contents of the list.
        /// </summary>
        public bool SetWMSBackupStation(int nCount, string StationMacList)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                CommFun.DebugTrace(string.Format("est_set_wms_backup_station = {0}", StationMacList));
                // StringToCoTaskMemAnsi already writes a terminating zero, so the extra "\0"
                // leaves two zero bytes at the end; a three-character list becomes a five-byte
                // buffer.
                IntPtr mac_string = Marshal.StringToCoTaskMemAnsi(string.Format("{0}{1}", StationMacList, "\0"));

                nRet = ServiceClientAPI.est_set_wms_backup_station(nCount, mac_string);
                // The buffer is freed right after the call returns and before its result is
                // checked, so the native function must not keep the pointer beyond the call.
                Marshal.FreeCoTaskMem(mac_string);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    // Failure is recorded in the debug trace together with nRet, after the
                    // progress bar has been cleared.
                    CommFun.DebugTrace(string.Format("est_set_wms_backup_station nRet = {0}", nRet));
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Issues the request to the device at businessObj.IP; it returns only whether the send
        /// succeeded, not the power-saving value itself.
        /// </summary>
        public bool SendGetDisplayPowersavingValue(NetUSBServers businessObj)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                CommFun.DebugTrace(string.Format("Send get display powersaving value"));
                nRet = ServiceClientAPI.est_send_get_display_powersaving_value(businessObj.IP);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the value through the out parameter of est_get_display_powersaving_value and
        /// returns it. byValue starts at 0 and is returned on every path, so after an exception the
        /// result is 0, and after a negative native result it is whatever the native call left in
        /// the out parameter.
        /// </summary>
        public byte GetDisplayPowersavingValue()
        {
            int nRet = -1;
            byte byValue = 0;
            try
            {
                CommFun.DebugTrace(string.Format("Get display powersaving value"));
                nRet = ServiceClientAPI.est_get_display_powersaving_value(out byValue);
                if (nRet < 0)
                {
                    CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("Get display powersaving value failed....."));
                    StartBackgroundTask_DeleteProgressBar(false);
                }
                else
                {
                    CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("Get display powersaving value = {0} Hex", byValue.ToString("X2")));
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return byValue;
        }

        /// <summary>
        /// Sends the byte to the device at businessObj.IP; the trace logs it as two uppercase hex
        /// digits, so a value of 30 appears as "1E".
        /// </summary>
        public bool SetDisplayPowersavingValue(NetUSBServers businessObj, byte byValue)
        {
            bool retVal = true;
            int nRet = -1;
            try
            {
                CommFun.DebugTrace(string.Format("Set display powersaving value = {0} Hex", byValue.ToString("X2")));
                nRet = ServiceClientAPI.est_set_display_powersaving_value(businessObj.IP, byValue);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ex), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }
        #endregion
        #region Stop Background Task

        /// <summary>
        /// Acts only when a search worker exists and is busy; otherwise the field is left
        /// untouched. CancelAsync only sets CancellationPending, so the worker ends early only if
        /// its DoWork checks that flag.
        /// </summary>
        public void StopBackgroundTask_SearchStations()
        {
            if ((m_SearchStationWorker != null) &&
                (m_SearchStationWorker.IsBusy == true))
            {
                m_SearchStationWorker.CancelAsync();
                // The field is nulled after Dispose so the busy check fails on later calls and the
                // next start creates a fresh worker; the busy cursor set by
                // StartBackgroundTask_SearchStations is reset here too.
                m_SearchStationWorker.Dispose();
                m_SearchStationWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchStations is Busy, Cancel it.");
                StopBusyCursor();
            }
        }

        /// <summary>
        /// Uses the same cancel, dispose and null sequence for the update-stations worker, without
        /// any cursor change.
        /// </summary>
        public void StopBackgroundTask_UpdateStations()
        {
            if ((m_UpdateStationsWorker != null) &&
                (m_UpdateStationsWorker.IsBusy == true))
            {
                m_UpdateStationsWorker.CancelAsync();
                m_UpdateStationsWorker.Dispose();
                m_UpdateStationsWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations is Busy, Cancel it.");
            }
        }

        /// <summary>
        /// Uses the same cancel, dispose and null sequence for the delete-progress-bar worker; this
        /// parameterless method is separate from the StartBackgroundTask_DeleteProgressBar(false)
        /// calls made by the set methods.
        /// </summary>
        public void StopBackgroundTask_DeleteProgressBar()
        {
            if ((m_DeleteProgressBarWorker != null) &&
                (m_DeleteProgressBarWorker.IsBusy == true))
            {
                m_DeleteProgressBarWorker.CancelAsync();
                m_DeleteProgressBarWorker.Dispose();
                m_DeleteProgressBarWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar is Busy, Cancel it.");
            }
        }
        #endregion

        #region Start Background Task
        /// <summary>
        /// 背景工作
        /// </summary>
        public void StartBackgroundTask_SearchStations()
        {
            // Requests cancellation of the update-stations worker before starting the search, then
            // creates a new worker, switches to the busy cursor and starts it; the completion
            // handler restores the cursor whatever the outcome.
            try
            {
                StopBackgroundTask_UpdateStations();
                // A new BackgroundWorker is created on every call, so the handlers below are
                // attached to a fresh instance and never accumulate on an old one.
                m_SearchStationWorker = new BackgroundWorker();
                m_SearchStationWorker.WorkerReportsProgress = true;
                m_SearchStationWorker.WorkerSupportsCancellation = true;
                StartBusyCursor();

                #region m_SearchStationWorker DoWork
                // DoWork runs on a thread-pool thread; each this.Invoke marshals a call to the UI
                // thread and blocks until it finishes, so the refresh steps run one after another
                // in the written order.
                m_SearchStationWorker.DoWork +=
                    new DoWorkEventHandler(
                      delegate(object o, DoWorkEventArgs args)
                      {
                          try
                          {
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice_Begin");
                              // The search itself runs only when TaskIsActive(false) reports no
                              // active task; the refreshes below run either way, so the lists are
                              // redrawn even while a task is running.
                              if (!TaskIsActive(false))
                              {
                                  this.Invoke(new InvokeMethodDelegate(SearchStations));
                              }

                              // ShowServerInfo is called directly on the worker thread, not
                              // through Invoke like the calls after it.
                              ShowServerInfo();
                              this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                              this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                              this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                              this.Invoke(new InvokeMethodDelegate(ShowWMSHostInfo));
                              this.Invoke(new InvokeMethodDelegate(IsDeviceFailedItem));

                              this.Invoke(new InvokeMethodDelegate(IsFWAutoUpdating));

                              // While the progress-bar worker is busy, every checkbox in all
                              // tables is disabled after the refresh, so the rebuilt lists cannot
                              // be edited during a running task.
                              if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                              {
                                  this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), TABLE_ID.ALL, false);
                              }
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice_End");
                          }
                          catch (Exception ex)
                          {
                              // Exceptions inside the work are caught and only traced, so they do
                              // not surface in RunWorkerCompleted as args.Error.
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("SearchStations Exception= {0}", ex));
                          }
                      });

                // The worker is started from the UI thread, whose WinForms synchronization context
                // makes RunWorkerCompleted run there, so StopBusyCursor is called on the UI
                // thread.
                m_SearchStationWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                      delegate(object o, RunWorkerCompletedEventArgs args)
                      {
                          if (args.Cancelled == true)
                          {
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice Canceled");
                              StopBackgroundTask_SearchStations();
                          }
                          else if (args.Error != null)
                          {
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("SearchDevice Error: {0}", args.Error.Message));
                              StopBackgroundTask_SearchStations();
                          }
                          else
                          {
                              CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice Done");
                          }
                          StopBusyCursor();
                      });
                #endregion

                // RunWorkerAsync throws InvalidOperationException only for a worker that is
                // already running; this worker is new, and any exception during setup is caught
                // and traced below.
                m_SearchStationWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("SearchStations Exception= {0}", ex));
            }
        }

        #endregion
    }
}
