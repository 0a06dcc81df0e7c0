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
        /// <summary>
        /// Announce PSM to do USB device searching. This command is an asynchronous function.
        /// </summary>
        private void SearchStations()
        {
            int nRet = -1;
            int nErrorCode = 0;
            string sMessege = string.Empty;

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....>");
                // The search only starts the operation and returns at once; the stations found are
                // reported later through the announcement event handled by the receive thread.
                nRet = ServiceClientAPI.est_search( out nErrorCode);
                if (nRet < 0)
                {
                    sMessege = string.Format("est_search, nRet = {0}, nErrorCode = {1}", nRet,nErrorCode);
                    // Only the -3 result carries a meaningful nErrorCode, which is used as an
                    // index into EST_ERROR_CODE_LIST_STR to add readable text to the message.
                    if (nRet == -3)
                    {
                        sMessege = string.Format("est_search, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode,
                            ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....<");
            }
            catch (Exception ex)
            {
                sMessege = string.Format("SearchStations Exception = {0}", ex);
                MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }

        /// <summary>
        /// Get server count.
        /// </summary>
        private uint GetServerCount()
        {
            int nRet = -1;
            string sMessege = string.Empty;

            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                // Stores the count in m_nPSMSize as well as returning it; ShowServerInfo bounds
                // its loop on that field, not on the return value.
                nRet = ServiceClientAPI.est_get_server_count(out m_nPSMSize);
                if (nRet < 0)
                {
                    sMessege = string.Format("est_get_server_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                CommFun.DebugTrace(string.Format("Server Count = {0}, nRet = {1}", m_nPSMSize, nRet));
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
            catch (Exception ex)
            {
                sMessege = string.Format("GetServerCount Exception = {0}", ex);
                MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After a failed call or an exception, the current value of m_nPSMSize is returned.
            return m_nPSMSize;
        }
    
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
                Cell[] cells0 = new Cell[] { new Cell(System.Net.Dns.GetHostName()) };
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
    }
}
