/*
 * Keeps the add-in's station and host lists up to date. A background receive thread first runs
 * one-time setup, then blocks on four native event handles and turns each signal into a background
 * task: refresh stations, remove the progress bar, or exit. Station data comes from the
 * ServiceClientAPI est_* calls. It is decoded from fixed byte buffers into NetUSBServers records
 * kept in m_NetUSBServers, which every reader and writer guards with m_rwGotNetSvrLock. Host
 * computers and their hotkey bytes are read the same way into m_HostHotKey, translated through the
 * parallel HOST_HOTKEY_CODES and PreDefine.HOST_HOTKEY_STR tables, then pushed to the list, the
 * registry and an open hotkey dialog.
 */
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable.Models;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;


namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        /// <summary>Hotkey codes in the order of PreDefine.HOST_HOTKEY_STR.</summary>
        private static readonly int[] HOST_HOTKEY_CODES = new int[] {
            4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
            17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29,
            58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 69,
            30, 31, 32, 33, 34, 35, 36, 37, 38, 39
        };


    
        /// <summary>
        /// Show NxG info(IP,MAC and name)
        /// </summary>
        private void ShowServerInfo()
        {
            ulong unMACaddr;
            ServiceClientAPI.ServerInfo ServerInfo;

            int nRet = -1;


            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

               

                // The list is emptied under the writer lock before the count is read, so a reader
                // never sees old and new entries mixed.
                m_rwGotNetSvrLock.AcquireWriterLock(-1);
                m_NetUSBServers.Clear();
                m_rwGotNetSvrLock.ReleaseWriterLock();

                // The return value is ignored; the call is made for its side effect of refreshing
                // m_nPSMSize.
                GetServerCount();

                ///Debug***   View the server information
                for (uint iIndex = 1; iIndex <= m_nPSMSize; iIndex++)
                {
                    CommFun.DebugTrace("|");
                    // Server indices are 1-based here, running from 1 to m_nPSMSize inclusive,
                    // unlike the 0-based host index in DisplayAreaNetworkComputer.
                    ServiceClientAPI.est_get_server_address(iIndex, out unMACaddr);
                    ServiceClientAPI.est_get_server_info(unMACaddr, out ServerInfo, out nRet);


                    NetUSBServers temp = new NetUSBServers();
                    string sName = string.Empty;
                    string sPassword = string.Empty;
                    string sOwnerName = string.Empty;
                    string sModelName = string.Empty;
                    string sFwVersion = "";
                    string sLocation = string.Empty;
                    string sName_Unicode = string.Empty;

                    /// server name(Unicode or ASCII) is up to e_name_use_unicode(1 yes, 0 ASCII)
                    if (ServerInfo.name_use_unicode == 1)
                    {
                        sName_Unicode = "Unicode";
                        sName = Encoding.Unicode.GetString(ServerInfo.ch_server_name);
                    }
                    else /// 0 ASCII
                    {
                        sName_Unicode = "ASCII";
                        sName = Encoding.ASCII.GetString(ServerInfo.ch_server_name);
                    }
                    ServiceClientAPI.EST_CONNECTION_STATUS emStatus = new ServiceClientAPI.EST_CONNECTION_STATUS();
                    ServiceClientAPI.est_get_server_connection_status(ServerInfo.mac, out emStatus, out nRet);

                    // Replace removes every NUL, not just the padding, so a buffer decoded as
                    // ASCII or UTF-16 becomes a plain string.
                    sName = sName.Replace("\0", "");
                    CommFun.DebugTrace(string.Format("| Name: {0} ({1})|", sName.PadLeft(50, '.'), sName_Unicode));
                    CommFun.DebugTrace(string.Format("| {0} | {1} | DHCP: {2} | Same segment: {3} |", CommFun.Uint2IPaddress(ServerInfo.ip), CommFun.Uint2MacAddress(ServerInfo.mac), ServerInfo.use_dhcp.ToString(), ServerInfo.same_segment.ToString()));
                    CommFun.DebugTrace(string.Format("| {0} | {1} | {2} | {3} |", ServiceClientAPI.EST_STATE_ENUM_STR[(int)ServerInfo.server_status], ServiceClientAPI.EST_STATE_ENUM_STR[(int)ServerInfo.device_status], ServerInfo.device_port_number, ServiceClientAPI.EST_CONNECTION_STATUS_STR[(int)emStatus]));
                    

                    // The password, owner and model buffers are trimmed only at their ends, so
                    // embedded NULs would remain; the owner name uses the system's default ANSI
                    // code page rather than ASCII.
                    sPassword = Encoding.ASCII.GetString(ServerInfo.password).Trim('\0');
                    sOwnerName = Encoding.Default.GetString(ServerInfo.owner_name).Trim('\0');
                    sModelName = Encoding.ASCII.GetString(ServerInfo.model_name).Trim('\0');


                    /// firmware version get
                    byte[] pBuffer = BitConverter.GetBytes(ServerInfo.fw_version);
                    
                    // The first byte from BitConverter is the value's lowest-order byte on
                    // little-endian machines. Formatting it as three hex digits and parsing back
                    // from base 16 returns the same number: 0x0A gives "00A", which becomes 10 and
                    // is shown as "010". Minor byte 0x05 then gives version "010.005".
                    int nMajor = Convert.ToInt32(String.Format("{0}", pBuffer[0].ToString("X3")), 16);
                    int nMinor = Convert.ToInt32(String.Format("{0}", pBuffer[1].ToString("X3")), 16);
                    sFwVersion = string.Format("{0:000}.{1:000}", nMajor, nMinor);

                    /// server location(Unicode or ASCII) is up to e_location_use_unicode(1 yes, 0 ASCII)
                    string sLocation_Unicode = string.Empty;
                    if (ServerInfo.location_use_unicode == 1)
                    {
                        sLocation_Unicode = "Unicode";
                        sLocation = Encoding.Unicode.GetString(ServerInfo.location);
                    }
                    else /// 0 ASCII
                    {
                        sLocation_Unicode = "ASCII";
                        sLocation = Encoding.ASCII.GetString(ServerInfo.location);
                    }
                    sLocation = sLocation.Replace("\0", "");

                    CommFun.DebugTrace(string.Format("| PWD: {0} | OwnerName: {1} | Model: {2} | FWVer: {3} | Location: {4} ({5})|", "****", sOwnerName, sModelName, sFwVersion, sLocation, sLocation_Unicode));


                    

                    temp.Name = sName;
                    temp.IP = ServerInfo.ip;
                    temp.MAC = ServerInfo.mac;
                    temp.use_dhcp = ServerInfo.use_dhcp;
                    temp.Subnet = ServerInfo.subnet;
                    temp.Server_status = ServerInfo.server_status;
                    temp.Device_status = ServerInfo.device_status;
                    temp.Device_port_number = ServerInfo.device_port_number;
                    temp.Same_segment = ServerInfo.same_segment;

                    // The raw server_status is used as an index into EST_STATE_ENUM_STR to produce
                    // the assignment text.
                    temp.Assignment = ServiceClientAPI.EST_STATE_ENUM_STR[(int)ServerInfo.server_status];
                    // A device_status of 1 or 2 counts as connected; any other value shows as not
                    // connected.
                    temp.Connection = (ServerInfo.device_status == 2
                        || ServerInfo.device_status == 1) ? PreDefine.STR_CONNECTED : PreDefine.STR_NOT_CONNECTED;
                    temp.device_connection_status = (int)emStatus;

                    temp.Model = sModelName;
                    temp.OwnerName = sOwnerName;
                    temp.Password = sPassword;
                    temp.FWVersion = sFwVersion;
                    temp.Location = sLocation;

                    temp.BoardType = ServerInfo.board_type;
                    temp.in_updating_fw = ServerInfo.in_updating_fw;
                    temp.name_use_unicode = ServerInfo.name_use_unicode;
                    temp.location_use_unicode = ServerInfo.location_use_unicode;

                    CommFun.DebugTrace(string.Format("| BoardType: {0} | UpdatingFW: {1} | NamUseUnicode: {2} | LocationUseUnicode: {3}", ServerInfo.board_type, ServerInfo.in_updating_fw, ServerInfo.name_use_unicode, ServerInfo.location_use_unicode));
                    
                    // Each record is added under its own short writer lock, so readers such as
                    // GetNetServerItem can run between entries.
                    m_rwGotNetSvrLock.AcquireWriterLock(-1);
                    m_NetUSBServers.Add(temp);
                    m_rwGotNetSvrLock.ReleaseWriterLock();

                }
               
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
                // The writer lock may still be held if the exception came from Add, so it is
                // released here.
                if (m_rwGotNetSvrLock.IsWriterLockHeld)
                {
                    m_rwGotNetSvrLock.ReleaseWriterLock();
                }
            }
            finally
            {
                // IsExistNetUSBServer is called only while the progress-bar worker is running, and
                // it runs even if the loop above failed part way.
                if ((m_ProgressBarWorker != null) && m_ProgressBarWorker.IsBusy)
                {
                    IsExistNetUSBServer();
                }
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        public  void ShowWMSHostInfo()
        {
            lock (m_OperationLock)
            {
                DisplayAreaNetworkComputer();
            }
        }
        private void DisplayAreaNetworkComputer()
        {
            int nRet = -1;
            uint unCount = 0;
            string sHostPCName = string.Empty;
            string sMessege = string.Empty;
            ServiceClientAPI.HostName HostPCName;
            byte byKey;


            HostHotKey HostPC = new HostHotKey();

            // The list is cleared first, so a failed count call leaves it empty.
            m_HostHotKey.Clear();

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                // If this call fails or throws, unCount stays 0 and the loop below is skipped.
                nRet = ServiceClientAPI.est_get_wms_host_info_count(out unCount);
                if (nRet < 0)
                {
                    sMessege = string.Format("est_get_wms_host_info_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CommFun.DebugTrace(string.Format("Host PC Count = {0}, nRet = {1}", unCount, nRet));
                }
                    
            }
            catch (Exception e1)
            {
                sMessege = string.Format("est_get_wms_host_info_count Exception = {0}", e1);
                MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            for(uint i = 0; i < unCount; i++)
            {
                try
                {
                    // Host indices run from 0 to unCount - 1. byKey is the raw hotkey byte,
                    // translated into its display string before it is stored.
                    nRet = ServiceClientAPI.est_get_wms_host_info(i, out HostPCName, out byKey);
                    if (nRet < 0)
                    {
                        sMessege = string.Format("est_get_wms_host_info, nRet = {0}", nRet);
                        MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Host names are decoded with the default ANSI code page, and trailing or
                        // leading NULs are trimmed.
                        sHostPCName = Encoding.Default.GetString(HostPCName.ch_host_name).Trim('\0');
                        CommFun.DebugTrace(string.Format("Host PC Name = {0}, Key = {1} Hex", sHostPCName, byKey.ToString("X2")));

                        HostPC.HostName = sHostPCName;
                        HostPC.HotKey = GetCorrespondingHotkey_String(byKey);
                        m_HostHotKey.Add(HostPC);
                    }

                }
                catch (Exception e1)
                {
                    sMessege = string.Format("est_get_wms_host_info Exception = {0}", e1);
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The list, the registry and the dialog are refreshed even when some host reads
            // failed, and they then reflect whatever m_HostHotKey now contains.
            UpdateHostPCList();
            UpdateHostHotkeyToReg();
            // The open dialog is refreshed only when it exists and has a window handle.
            if (m_dlgHotkey!=null && m_dlgHotkey.Handle != IntPtr.Zero)
            {
                m_dlgHotkey.Dlg_UpdateHostPCList(false);
            }
          
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }
        /// <summary>
        /// Shows the local computer's DNS host name as the only row of the host table and selects
        /// its cell.
        /// </summary>
        private void DisplayLocalComputer()
        {
            int HostPCcount = 1;
            try
            {
                m_obtHostPClvi.BeginUpdate();
                // The same cell array is reused for every row, which works only because
                // HostPCcount is 1.
                Cell[] cells0 = new Cell[] { new Cell(System.Net.Dns.GetHostName()), new Cell(string.Empty) };
                for (int r = 0; r < HostPCcount; r++)
                {
                    Row row1 = new Row();
                    row1.Cells.AddRange(cells0);
                    m_obtHostPClvi.TableModel.Rows.Add(row1);
                    m_obtHostPClvi.TableModel.Selections.AddCell(0, r);
                }
                m_obtHostPClvi.EndUpdate();
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex));
            }
           
        }

        private string GetCorrespondingHotkey_String(byte byKey)
        {
            // The default text is entry 48, which follows the 48 entries paired with
            // HOST_HOTKEY_CODES; it is returned when byKey matches no code.
            string str = PreDefine.HOST_HOTKEY_STR[48];
            for (int i = 0; i < HOST_HOTKEY_CODES.Length; i++)
            {
                // The position of the matching code picks the string with the same index: byKey 4
                // maps to entry 0, and byKey 58 maps to entry 26.
                if (HOST_HOTKEY_CODES[i] == byKey)
                {
                    str = PreDefine.HOST_HOTKEY_STR[i];
                    break;
                }
            }
            return str;
        }
        /// <summary>
        /// Reverse of GetCorrespondingHotkey_String. It looks up sKey among the 48 paired strings
        /// and returns the code at the same index, or 0 when nothing matches, including for the
        /// unpaired default entry 48.
        /// </summary>
        public byte GetCorrespondingHotkey_Byte(string sKey)
        {
            byte reVal = 0;
            int nKey = 0;

            for (int i = 0; i < HOST_HOTKEY_CODES.Length; i++)
            {
                if (PreDefine.HOST_HOTKEY_STR[i] == sKey)
                {
                    nKey = HOST_HOTKEY_CODES[i];
                    break;
                }
            }

            // All table codes are below 256, so the lowest-order byte (index 0 on little-endian
            // machines) holds the whole value; for example, 58 becomes byte 0x3A.
            byte[] keybuf = BitConverter.GetBytes(nKey);
            reVal = keybuf[0];
            return reVal;
        }
        /// <summary>
        /// Get NetUSBServer item by MAC address.
        /// </summary>
        private NetUSBServers GetNetServerItem(ulong unMAC)
        {
            // Returned unchanged when no entry matches, so callers get a freshly constructed
            // NetUSBServers rather than null.
            NetUSBServers reVal = new NetUSBServers();
            
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                m_rwGotNetSvrLock.AcquireReaderLock(-1);
                for(int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    if(unMAC == m_NetUSBServers[i].MAC)
                    {
                        reVal = m_NetUSBServers[i];
                        break;////find it
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
            return reVal;//not found
        }

        #region Update WMS Station ID


        private void CreateUpdateStationIDThread()
        {
            m_bStopPollingStationID = false;
            m_PollingStationIDThread = new Thread(PollingStationIDThread);
            m_PollingStationIDThread.Name = "m_PollingStationIDThread";
            m_PollingStationIDThread.Start();
        }

        private static void DeletePollingStationIDThread()
        {
            m_bStopPollingStationID = true;

            lock (m_PollingLock)
            {
                Monitor.Pulse(m_PollingLock);
            }

            if (null != m_PollingStationIDThread)
            {
                if (!m_PollingStationIDThread.Join(200))
                {
                    m_PollingStationIDThread.Interrupt();
                    m_PollingStationIDThread.Abort();
                    CommFun.DebugTrace(DEBUG_TAG.THREAD, "PollingStationIDThread <<<<");
                }
            }

        }

        private void PollingStationIDThread()
        {
            CommFun.DebugTrace(DEBUG_TAG.THREAD, "PollingStationIDThread >>>>");
            while (!m_bStopPollingStationID)
            {
                CommFun.DebugTrace(DEBUG_TAG.THREAD, "PollingStationIDThread Polling...");
                this.UpdateAssignmentStationID();

                lock (m_PollingLock)
                {
                    Monitor.Wait(m_PollingLock, TimeSpan.FromSeconds(60));
                }
            }
            CommFun.DebugTrace(DEBUG_TAG.THREAD, "PollingStationIDThread <<<<");
        }


        public void UpdateAssignmentStationID()
        {
            lock (this.m_OperationLock)
            {
                this.UpdateWMSStationIDListReg();
                this.SetDeviceAssignmentListStationID();
            }
        }
        /// <summary>
        /// Gets the WMS Station ID from the registry
        /// </summary>
        private void UpdateWMSStationIDListReg()
        {
            string sIDSTR = "Friendly Name";
            string sSTATIONBib = "Station Hub";
            string sROOT = "ROOT_HUB";
            string sBib = string.Empty;
            string sSubKey = string.Empty;
            WMSStations _wmsstation = new WMSStations();
            RegistryKey rkBib = Registry.LocalMachine;

            int nIdx = 0;
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                this.m_StationRegList.Clear();

                rkBib = rkBib.OpenSubKey("SOFTWARE\\Microsoft\\Windows MultiPoint Server\\Stations");

                string[] strWMSSations = rkBib.GetSubKeyNames();

                foreach (string c in strWMSSations)
                {
                    using (RegistryKey _SubKey = rkBib.OpenSubKey(c))
                    {

                        sSubKey = string.Empty;

                        foreach (string strItem in _SubKey.GetValueNames())
                        {
                            if (string.Compare(string.Format("{0,-8}", strItem), sSTATIONBib) == 0)
                            {
                                sSubKey = _SubKey.GetValue(strItem).ToString();
                                if (sSubKey.IndexOf(sROOT) > 0)
                                {
                                    nIdx = sSubKey.LastIndexOf("\\");
                                    _wmsstation.MAC = sSubKey.Substring(nIdx + 1, sSubKey.Length - nIdx - 1);
                                    if (_wmsstation.MAC.IndexOf("&") < 0 && _wmsstation.MAC.Length >= 8)
                                    {
                                        _wmsstation.StationID = _SubKey.GetValue(sIDSTR).ToString();
                                        _wmsstation.MAC = _wmsstation.MAC.Substring(0, 8);

                                        CommFun.DebugTrace(string.Format("{0,-8}: {1}, Friendly Name ID: {2}, MAC: {3}", strItem, sSubKey, _wmsstation.StationID, _wmsstation.MAC));
                                        this.m_StationRegList.Add(_wmsstation);
                                    }
                                }
                            }
                        }
                    }
                }

                CommFun.TraceMethodInfo(METHOD_STATUS.END);

            }
            catch (Exception e)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", e));
            }
        }

        private void SetDeviceAssignmentListStationID()
        {
            string _sMAC = string.Empty;
            WMSStations _Station = new WMSStations();
            string clienConnectionID = String.Empty;
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                for (int nRowIndex = 0; nRowIndex < MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows.Count; nRowIndex++)
                {
                    clienConnectionID = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[5].Text;
                    _sMAC = clienConnectionID.Replace(":", string.Empty);

                    _sMAC = _sMAC.Substring(_sMAC.Length - 8, 8);
                    _sMAC = _sMAC.TrimStart('0');

                    for (int nStationIndex = 0; nStationIndex < this.m_StationRegList.Count; nStationIndex++)
                    {
                        _Station = this.m_StationRegList[nStationIndex];
                        if (_Station.MAC.IndexOf(_sMAC) > -1
                            && !string.IsNullOrEmpty(_Station.StationID)
                            && _Station.StationID != MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[5].Text)
                        {
                            if (0 == string.Compare(PreDefine.STR_CONNECTED, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[2].Text, true))
                            {
                                MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel[nRowIndex, 5].Text = _Station.StationID;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", e));
            }
            finally
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }
        #endregion

        #region 3 hours work around

        public void InitTimer()
        {
            m_TimerMappingStationID.Elapsed += new System.Timers.ElapsedEventHandler(this.OnMappingWMSStationEvent);
        }

        public void SetTimerForMappingyWMSStation()
        {
            if (EM_ASSOCIATION_FAIL_MODE.MODE_DISABLE != m_AssociationFailRecover.RecoverMode)
            { 
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "[CHKAssociation] OnMappingWMSStationEvent Start...");
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] OnMappingWMSStationEvent Interval {0}",m_AssociationFailRecover.PolliingTime*1000));
                m_nTimerMappingStationCounter = 0;
                m_TimerMappingStationID.Interval = m_AssociationFailRecover.PolliingTime * 1000;
                m_TimerMappingStationID.Enabled = true;
                m_TimerMappingStationID.Start();
            }
        }

        public void StopTimerForMappingWMSStation()
        {
            this.m_TimerMappingStationID.Stop();
            this.m_TimerMappingStationID.Enabled = false;
            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "[CHKAssociation] OnMappingWMSStationEvent Stop...");
        }

        private void OnMappingWMSStationEvent(Object sender, System.Timers.ElapsedEventArgs e)
        {
            StringBuilder _sServerExceptionMsg = new StringBuilder();

            if (null == m_MultiTaskThread)
            {
                if (null == MyCustomWinformControl.m_ProgressBarWorker)
                {
                    CreateMappingWMSStationThread();
                }

            }
            else
            {
                if(false == m_MultiTaskThread.IsAlive)
                {
                    CreateMappingWMSStationThread();
                }
                else
                {
                    if (null == MyCustomWinformControl.m_ProgressBarWorker)
                    {
                        CreateMappingWMSStationThread();
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Static and readonly, so every lock taken on it, from any instance, uses the same
        /// monitor.
        /// </summary>
        static readonly object m_PollingLock = new object();

        /// <summary>
        /// Static, so one instance is shared by all controls.
        /// </summary>
        private static AssociationFailRecover m_AssociationFailRecover = new AssociationFailRecover();

        /// <summary>
        /// This flag is static like the polling thread beside it, so one value is shared across all
        /// instances; it starts false.
        /// </summary>
        private static bool m_bStopPollingStationID = false;
        private static Thread m_PollingStationIDThread = null;

        private int m_nTimerMappingStationCounter;
        private static Thread m_MappingWMSStationThread;
        public int m_nTotalResetConnection;

        /// <summary>
        /// A System.Timers.Timer starts disabled until Start is called or Enabled is set. Its
        /// Elapsed event is raised on a thread-pool thread, so any handler must go through Invoke
        /// before it touches controls.
        /// </summary>
        private System.Timers.Timer m_TimerMappingStationID = new System.Timers.Timer();
        private List<WMSAssicationFailedStations> m_listAssociationFailedStation = new List<WMSAssicationFailedStations>();
        private List<WMSAssicationFailedStations> m_listReTryAssociationFailedStation = new List<WMSAssicationFailedStations>();
        /// <summary>
        /// This flag starts true, unlike most flags in this class, which start false.
        /// </summary>
        public bool m_bStopMappingWMSStation = true;

        /// <summary>
        /// Entry point of start-up; the order of the steps below matters, as each later step reads
        /// state an earlier one set.
        /// </summary>
        private void InitializeMember()
        {
            // Every busy or timeout message starts as closed, so the first such condition is free
            // to show its message box.
            m_bShowServiceBusyMessageIsClosed = true;
            m_bShowNetworkBusyMessageIsClosed = true;
            m_bShowOperationTimeoutMessageIsClosed = true;
            m_bShowRemoteHostBusyMessageIsClosed = true;
            m_bShowLocalHostBusyMessageIsClosed = true;
            m_bShowFWUpdatingMessageIsClose = true;

            m_sLocalDefRegHotkey = "";
            m_sLocalHotkey = "";

            // The PowerShell object is created early, but the session is opened only by
            // InitializePowerShell as the last step of start-up.
            m_CommPowerShell = new CommPowerShell();

            // Both reader/writer locks exist before InitializeUI and the timer start, so any code
            // those steps reach can take them.
            m_rwGotNetSvrLock = new ReaderWriterLock();
            m_rwActiveSvrLock = new ReaderWriterLock();

            m_bAutomationFWUpdate = false;
            m_bGUIAutomationFWUpdate = false;

            // Builds styles and tables; the service client fields are set only after this returns.
            InitializeUI();

            //InitIialize Service client instance.
            InitializeServiceClientMember();

            //Display local computer
            DisplayLocalComputer();

            //InitTimer
            InitTimer();
            InitAssociationFailRecover();
            SetTimerForMappingyWMSStation();

            // Opening the session and importing the module is the last start-up step, after the
            // timer is already running.
            InitializePowerShell();
        }

        /// <summary>
        /// Static teardown that reaches the instance lock through TopLevelTabPageProvider; it stops
        /// the receive thread before calling est_destroy and then stops the polling thread, and
        /// shows any exception in a message box instead of throwing it.
        /// </summary>
        public static void DeleteReceiveEventThread()
        {
            // The lock must be held to call Monitor.Pulse, which otherwise throws; the pulse wakes
            // one thread waiting on m_ThreadLock so it does not stay blocked during shutdown.
            lock (TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_ThreadLock)
            {
                Monitor.Pulse(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_ThreadLock);
            }

            try
            {
                // Signaling the kill event lets a thread waiting on it return; the handle is then
                // closed and zeroed, so a second call skips this block and CreateServiceClient
                // will create a fresh event.
                if (m_hKillReceiveEvent != IntPtr.Zero)
                {
                    Win32API.SetEvent(m_hKillReceiveEvent);
                    Win32API.CloseHandle(m_hKillReceiveEvent);
                    m_hKillReceiveEvent = IntPtr.Zero;
                }

                // Waits up to 1000 ms for the receive thread to end on its own; a null thread,
                // never started, skips the wait, and an unfinished thread after that second is
                // interrupted and aborted.
                if (m_ReceiveThread != null && !m_ReceiveThread.Join(1000)) // need abort
                {
                    m_ReceiveThread.Interrupt(); // Temporary for this.Join() wont return if the thread was blocked.
                    m_ReceiveThread.Abort();
                }

                //Shut down service client
                CommFun.DebugTrace("est_destroy");
                // est_destroy runs only after the receive thread has ended or been aborted.
                ServiceClientAPI.est_destroy();

                //Kill polling thread
                DeletePollingStationIDThread();
            }
            catch (Exception ee)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", ee), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Receive event thread to handle RD notify message.
        /// </summary>
        private void ReceiveEventThread()
        {
            // Local loop state; the m_ prefixes do not make these fields, and nothing outside this
            // method can see or change them.
            bool m_bIsExit = false;
            uint m_nRetStatus = 99;
            int m_nEventCount = 4;
            // The array order fixes the wait index handled by the switch below: 0 kill, 1
            // announcement, 2 success, 3 failure.
            IntPtr[] m_arrEvents = new IntPtr[]{
                m_hKillReceiveEvent,/// to kill receive event
                m_hAnnouncementEvent,/// Annoncement receive event handle to update system status.
                m_hSuccessedEvent,/// //PSM Operation successed event.
                m_hFailedEvent,/// PSM Operation Failled event.
            };
            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, ">>>>");

           
            // Setup runs while holding m_ThreadLock. Monitor.Wait gives the lock up until another
            // thread pulses it or five seconds pass, whichever comes first, so the setup steps
            // below still run if no pulse ever arrives.
            lock (m_ThreadLock)
            {
                Monitor.Wait(m_ThreadLock, TimeSpan.FromSeconds(5));
                IsUnderlineInLocalHostname();
                ///..Start background task to Search stations
                StartBackgroundTask_SearchStations();
                CreateUpdateStationIDThread();
                GetLocalHotkeyFromReg();
            }


            // Only the kill signal ends the loop; after every other wake-up the thread goes
            // straight back to waiting.
            while (!m_bIsExit)
            {
                // With waitAll false and an infinite timeout, the call returns the index of a
                // signalled handle. When several are signalled together, the lowest index is
                // reported, so a pending kill takes precedence over the others.
                m_nRetStatus = Win32API.WaitForMultipleObjects(m_nEventCount, m_arrEvents, false, -1);
                // Return values outside 0 to 3 are not handled, and the loop simply waits again.
                if (m_nRetStatus >= 0 && m_nRetStatus <= (m_nEventCount - 1))
                {
                    switch (m_nRetStatus)
                    {
                        case 0:/// Kill me signal
                            m_bIsExit = true;
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Stop");
                            break;

                        case 1:///Announcement signal
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got Announcement");
                            ////Update NxG status(IP,MAC,Status)
                            StartBackgroundTask_UpdateStations();
                            break;

                        case 2: /// m_hSuccessedEvent
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got SuccessedEvent");
                            // The flag passes the outcome of the operation: true here for success,
                            // false in the failure case below.
                            StartBackgroundTask_DeleteProgressBar(true);
                            break;

                        case 3: /// m_hFailedEvent
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got FailedEvent");
                         
                            StartBackgroundTask_DeleteProgressBar(false);
                            break;

                        default:
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "default");
                            break;
                    }
                }
               
            }
            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "<<<<");
        }
    }
}
