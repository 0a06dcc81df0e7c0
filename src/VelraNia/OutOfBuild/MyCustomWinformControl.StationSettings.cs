/*
 * Sends single configuration commands to a networked USB server through the native est_set_config
 * call, and runs the background worker that searches for stations and refreshes the lists. Each
 * Set* method fills a new ServiceClientAPI.SetServer with the target's IP, DHCP flag and subnet,
 * picks one setting command, supplies fixed-size name and location buffers, and passes the struct
 * by reference with the target's MAC. A negative result or a caught exception shows an error box,
 * calls StartBackgroundTask_DeleteProgressBar(false) and returns false. SetServerRestart and
 * SetServerIdentify take their target from SetReadActiveNetSvrLock instead of a parameter. The
 * search worker runs off the UI thread and uses Invoke to run each refresh on the control's
 * thread.
 */
using Microsoft.WindowsServerSolutions.Administration.SBManager.SBClient;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using System.IO.Pipes;
using System.Security.Principal;
using CommonForm =  Microsoft.WindowsServerSolutions.Administration.ControlPanel.Common.UI.WinForms;
using DesktopUI = Microsoft.WindowsServerSolutions.Administration.UserConsole;

using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Management.Automation.Remoting;

using VelraNia;

namespace VelraNia
{
    //Delegate methods to invoke
    public partial class MyCustomWinformControl : UserControl
    {



        /// <summary>
        /// Renames the server. Only the name buffer carries data; the location buffer is sent all
        /// zero. Returns true when est_set_config returns zero or more and nothing throws.
        /// </summary>
        public bool SetServerName(NetUSBServers businessObj, string sRename)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_SET_NAME;

            // sRename.Bytes
            byte[] _NameText = new byte[64];
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character, so the 64-byte
            // field holds at most 32 characters. A null sRename throws here, before the try block,
            // so the exception reaches the caller.
            byte[] _ByteTmp = System.Text.Encoding.Unicode.GetBytes(sRename);
            // The copy length is capped at the buffer size, so longer names are cut off. Example:
            // "Hub" gives 6 bytes, followed by 58 zero bytes. A 40-character name gives 80 bytes
            // and keeps only the first 32 characters, with no zero after them.
            Buffer.BlockCopy(_ByteTmp, 0, _NameText, 0, Math.Min(_ByteTmp.Length, _NameText.Length));
            stSvrConfig.name = _NameText;

            // The struct is sent with a 40-byte location buffer for every command, so an all-zero
            // one is supplied here.
            byte[] _Location = new byte[40]; //Ignore this command
            stSvrConfig.location_ptr = _Location;


            // The MAC is kept as a uint and formatted by Uint2MacAddress only for the trace.
            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", sRename, CommFun.Uint2MacAddress(businessObj.MAC)));
            // X8 prints the command as eight hex digits with leading zeros.
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                // The struct goes by reference, and the native side reports its detail code
                // through nErrorCode.
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    // Only a -3 result appends the text that EST_ERROR_CODE_LIST_STR holds at
                    // index nErrorCode. Other negative results show just the two numbers.
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Every failure path in these Set* methods makes this same call with false
                    // before returning false.
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends the network settings (IP, DHCP flag and subnet from businessObj) as the payload.
        /// The command value is written as a literal, not taken from SET_COMMAND. Name and location
        /// are sent as zero buffers.
        /// </summary>
        public bool SetServerNetwork(NetUSBServers businessObj)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = 0x00011100u;

            // sRename.Bytes
            byte[] _NameText = new byte[64];//Ignore this command
            stSvrConfig.name = _NameText;

            byte[] _Location = new byte[40];//Ignore this command
            stSvrConfig.location_ptr = _Location;


            // No new name exists here, so the trace shows the server's current Name.
            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Asks the server to update its firmware from sFilePath. The path is passed through
        /// unmanaged memory that is owned by this method for the length of the call.
        /// </summary>
        public bool SetServerUpdateFW(NetUSBServers businessObj, string sFilePath)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_UPDATE_FIRMWARE;

            // sRename.Bytes
            byte[] _NameText = new byte[64];//Ignore this command
            stSvrConfig.name = _NameText;

            byte[] _Location = new byte[40];//Ignore this command
            stSvrConfig.location_ptr = _Location;

            // The appended '\0' becomes two zero bytes in UTF-16, which ends the string for the
            // native side. Example: "C:\fw.bin" is 9 characters plus the terminator, 10
            // characters, so 20 bytes.
            byte[] _FWPath = System.Text.Encoding.Unicode.GetBytes(sFilePath + '\0');
            // AllocHGlobal memory is not managed by the garbage collector. It must stay allocated
            // until est_set_config returns, and it is released at the end of the method.
            IntPtr fw_ptr = Marshal.AllocHGlobal(_FWPath.Length);//Temp buffer, must free memory later
            Marshal.Copy(_FWPath, 0, fw_ptr, _FWPath.Length);
            stSvrConfig.fw_name = fw_ptr;


            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(String.Format("_stSvrConfig.fw_name = {0}", sFilePath));
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            // This runs after both the normal path and the catch block. After it,
            // stSvrConfig.fw_name points to freed memory, so the struct must not be sent again.
            Marshal.FreeHGlobal(fw_ptr);
            return bRet;
        }

        /// <summary>
        /// Restarts the server that SetReadActiveNetSvrLock currently reports as active. No
        /// caller-supplied target is used.
        /// </summary>
        public bool SetServerRestart()
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            NetUSBServers businessObj = new NetUSBServers();
            // The instance created just above is replaced by the one this call returns, and all
            // struct fields and the MAC come from it.
            businessObj = SetReadActiveNetSvrLock();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_RESTART;

            // sRename.Bytes
            byte[] _NameText = new byte[64];//Ignore this command
            stSvrConfig.name = _NameText;

            byte[] _Location = new byte[40];//Ignore this command
            stSvrConfig.location_ptr = _Location;


            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sets a new password, passed through unmanaged memory much like the firmware path, but
        /// with a different text encoding.
        /// </summary>
        public bool SetServerPassword(NetUSBServers businessObj, string sNewPasssowrd)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_PASSWORD;

            // sRename.Bytes
            byte[] _NameText = new byte[64];//Ignore this command
            stSvrConfig.name = _NameText;

            byte[] _Location = new byte[40];//Ignore this command
            stSvrConfig.location_ptr = _Location;

            // The password uses Encoding.Default rather than UTF-16, so under a single-byte code
            // page "abc" plus '\0' becomes 4 bytes with one zero terminator.
            byte[] _PasswordText = System.Text.Encoding.Default.GetBytes(sNewPasssowrd + '\0');
            // The buffer must outlive the native call, and it is freed after the try/catch.
            IntPtr _Password = Marshal.AllocHGlobal(_PasswordText.Length); //Temp buffer, must free memory later!!
            Marshal.Copy(_PasswordText, 0, _Password, _PasswordText.Length);
            stSvrConfig.password_ptr = _Password;

            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            // Only a fixed mask is traced, so the password text never reaches the debug output.
            CommFun.DebugTrace("_stSvrConfig.password.text = ********");
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            Marshal.FreeHGlobal(_Password);
            return bRet;
        }

        /// <summary>
        /// Sets the location text, which is carried in the 40-byte location buffer instead of the
        /// name buffer.
        /// </summary>
        public bool SetServerSetLocation(NetUSBServers businessObj, string sLocationName)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_SET_LOCATION;

            // sRename.Bytes
            byte[] _NameText = new byte[64];//Ignore this command
            stSvrConfig.name = _NameText;
            byte[] _Location = new byte[40];
            // UTF-16 again, so 40 bytes hold at most 20 characters. Example: a 25-character
            // location gives 50 bytes and keeps the first 20 characters. A null sLocationName
            // throws before the try block.
            byte[] _ByteTmp = System.Text.Encoding.Unicode.GetBytes(sLocationName);
            Buffer.BlockCopy(_ByteTmp, 0, _Location, 0, Math.Min(_ByteTmp.Length, _Location.Length));
            stSvrConfig.location_ptr = _Location;

            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(String.Format("_stSvrConfig.Location = {0}", sLocationName));
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends the identify command to the active server. bEnable true selects DELAY_UNIT and
        /// false selects NO_DELAY_UNIT.
        /// </summary>
        public bool SetServerIdentify(bool bEnable)
        {
            bool bRet = true;
            int nRet = -1;
            int nErrorCode;
            string sErrorText = String.Empty;
            ServiceClientAPI.SetServer stSvrConfig = new ServiceClientAPI.SetServer();
            NetUSBServers businessObj = new NetUSBServers();

            // Monitor.Wait can only be called while holding the lock. It releases m_ThreadLock
            // while waiting and takes it back before returning.
            lock (m_ThreadLock)
            {
                // Blocks for up to 500 ms, or less if another thread pulses m_ThreadLock. The
                // active server is read only after this pause.
                System.Threading.Monitor.Wait(m_ThreadLock, TimeSpan.FromMilliseconds(500));
            }

            businessObj = SetReadActiveNetSvrLock();
            stSvrConfig.ip = businessObj.IP;
            stSvrConfig.dhcp = businessObj.use_dhcp;
            stSvrConfig.subnet = businessObj.Subnet;
            if (bEnable)
                stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_DELAY_UNIT;
            else
                stSvrConfig.setting_cmd = (uint)ServiceClientAPI.SET_COMMAND.ESM_SETTING_CMD_NO_DELAY_UNIT;

            // sRename.Bytes
            byte[] _NameText = new byte[64];
            stSvrConfig.name = _NameText;

            byte[] _Location = new byte[40];
            stSvrConfig.location_ptr = _Location;

            CommFun.DebugTrace(String.Format("_stSvrConfig.name = {0} | {1}", businessObj.Name, CommFun.Uint2MacAddress(businessObj.MAC)));
            CommFun.DebugTrace(String.Format("_stSvrConfig.setting_cmd = 0x{0}", stSvrConfig.setting_cmd.ToString("X8")));

            try
            {
                nRet = ServiceClientAPI.est_set_config(businessObj.MAC, ref stSvrConfig, out nErrorCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_set_config, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartBackgroundTask_DeleteProgressBar(false);
                    bRet = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Runs only while a GUI-automated firmware update is in progress and the running task is
        /// the firmware update. It then ends that phase and starts an assign progress task for
        /// businessObj.
        /// </summary>
        private void SetServerAutomaticAssign(NetUSBServers businessObj)
        {
            // The true argument makes the comparison ignore case, so "updatefw" and "UPDATEFW"
            // count as equal when they differ only in case.
            if (m_bGUIAutomationFWUpdate == true && (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0))
            {
                StopBackgroundTask_DisplayFWUpdateingDialog();
                // Both flags are cleared before CreateProgressBar, so a second call does nothing
                // until the automation flag is set again.
                m_bContinueMultiThread = false;
                m_bGUIAutomationFWUpdate = false;
                CommFun.DebugTrace(DEBUG_TAG.METHOD, String.Format("SetAssignServer In...(Auto) MAC = {0}", CommFun.Uint2MacAddress(businessObj.MAC)));
                CreateProgressBar(PreDefine.TASKITEM_ASSIGN, businessObj);
            }
        }

        /// <summary>
        /// Passes a single key byte to the native layer. A negative result returns false and calls
        /// the progress-bar task, but shows no message box. Only an exception shows one.
        /// </summary>
        public bool SetWMSLocalKey(Byte byKey)
        {
            bool bSuccess = true;
            int nRet = -1;
            try
            {
                // X2 gives two hex digits. Example: byKey 10 is traced as "0A".
                CommFun.DebugTrace(String.Format("Set wms local key = {0} Hex", byKey.ToString("X2")));
                nRet = ServiceClientAPI.est_set_wms_local_key(byKey);
                if (nRet < 0)
                {
                    StartBackgroundTask_DeleteProgressBar(false);
                    bSuccess = false;
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
                bSuccess = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// For BackgroundTask
        /// </summary>
        public void StopBackgroundTask_SearchStations()
        {
            // Acts only on a worker that exists and is still busy. A finished worker stays in the
            // field.
            if (m_SearchStationWorker != null && m_SearchStationWorker.IsBusy)
            {
                // CancelAsync only sets a request on the worker. The field is cleared at once, so
                // the next start builds a new worker.
                m_SearchStationWorker.CancelAsync();
                m_SearchStationWorker.Dispose();
                m_SearchStationWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchStations is Busy, Cancel it.");
                // Ends the busy cursor that StartBackgroundTask_SearchStations turned on.
                StopBusyCursor();
            }
        }

        /// <summary>
        /// Same cancel-and-drop pattern for the periodic station update worker, without touching
        /// the cursor.
        /// </summary>
        public void StopBackgroundTask_UpdateStations()
        {
            if (m_UpdateStationsWorker != null && m_UpdateStationsWorker.IsBusy)
            {
                m_UpdateStationsWorker.CancelAsync();
                m_UpdateStationsWorker.Dispose();
                m_UpdateStationsWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations is Busy, Cancel it.");
            }
        }

        /// <summary>
        /// Same pattern for the delete-progress-bar worker.
        /// </summary>
        public void StopBackgroundTask_DeleteProgressBar()
        {
            if (m_DeleteProgressBarWorker != null && m_DeleteProgressBarWorker.IsBusy)
            {
                m_DeleteProgressBarWorker.CancelAsync();
                m_DeleteProgressBarWorker.Dispose();
                m_DeleteProgressBarWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar is Busy, Cancel it.");
            }
        }

        /// <summary>
        /// Starts one search pass on a new BackgroundWorker. Setup errors are only traced.
        /// </summary>
        public void StartBackgroundTask_SearchStations()
        {
            try
            {
                StopBackgroundTask_UpdateStations(); //Stop UpdateStation(1Secs) to execute Searchstation

                // Each call creates a new worker and overwrites m_SearchStationWorker.
                m_SearchStationWorker = new BackgroundWorker();
                m_SearchStationWorker.WorkerReportsProgress = true;
                m_SearchStationWorker.WorkerSupportsCancellation = true;
                StartBusyCursor();
                // DoWork runs on a thread-pool thread. Each Invoke below runs its delegate on the
                // control's UI thread and waits for it, so the refreshes run one after another in
                // the order listed.
                m_SearchStationWorker.DoWork += new DoWorkEventHandler(
                    (_, args) =>
                    {
                        try
                        {
                            //Background Task
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice_Begin");
                            // The station search runs only when TaskIsActive(false) returns false.
                            // The list refreshes below run either way.
                            if (!TaskIsActive(false))
                            {
                                this.Invoke(new InvokeMethodDelegate(SearchStations));
                            }
                            // Unlike its neighbours, this is called directly on the worker thread,
                            // not through Invoke.
                            ShowServerInfo();
                            // The registry list is updated before the scan and assignment lists,
                            // then the status bar, host info and the failed-item and auto-update
                            // checks.
                            this.Invoke(new InvokeMethodDelegate(UpdateWMSStationIDListReg));
                            this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                            this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                            this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                            this.Invoke(new InvokeMethodDelegate(ShowWMSHostInfo));
                            this.Invoke(new InvokeMethodDelegate(IsDeviceFailedItem));
                            this.Invoke(new InvokeMethodDelegate(IsFWAutoUpdating));
                            // While a progress job is running, the refreshed lists get all check
                            // boxes disabled again.
                            if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                            {
                                this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
                            }
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice_End");
                        }
                        catch (Exception exp)
                        {
                            // Exceptions are caught inside DoWork, so they are traced here, and
                            // args.Error in the completion handler stays null for them.
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("SearchStations Exception= {0}", exp));
                        }
                    });

                // RunWorkerCompleted is raised through the synchronization context captured by
                // RunWorkerAsync, so it runs on the UI thread when started from there.
                m_SearchStationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                    (_, args) =>
                    {
                        if (args.Cancelled)
                        {
                            //Cancel BackgroundWorker (override the waiting time)
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice Canceled");
                            StopBackgroundTask_SearchStations();
                        }
                        else if (args.Error != null)
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("SearchDevice Error: {0}", args.Error.Message));
                            StopBackgroundTask_SearchStations();
                        }
                        else
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchDevice Done");
                        }
                        // Runs on every completion path, so the busy cursor from StartBusyCursor
                        // is always turned off.
                        StopBusyCursor(); //prevent task canceled
                    });

                // Starts DoWork. This call returns at once, without waiting for the search.
                m_SearchStationWorker.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                // Only errors raised while the worker is being set up or started reach this
                // handler.
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("SearchStations Exception= {0}", exp));
            }
        }

    }
}
