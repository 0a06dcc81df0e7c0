/*
 * Finds WMS stations that the registry lists for a device in the assignment table but that
 * PowerShell does not report, and asks the service to reset those devices' connections, keeping a
 * retry count per MAC. MappingWMSStationThread runs one pass on its own thread. In that pass,
 * MappingWMSStationCountInfo rebuilds m_listAssociationFailedStation, and each entry is then added
 * to or counted up in m_listReTryAssociationFailedStation and passed to ReSetConnection. A station
 * that PowerShell reports again is dropped from both lists. CreateMappingWMSStationThread starts
 * the pass and DeleteMappingWMSStationThread waits for it or stops it; both use the shared
 * m_MappingWMSStationThread field.
 */
using System;
using System.Collections;
using System.Text;

namespace VelraNia
{
    partial class MyCustomWinformControl 
    {
        /// <summary>
        /// Builds m_listAssociationFailedStation in two steps: first it adds every registry station
        /// whose MAC appears in a row of the assignment table, then it removes each of those whose
        /// station id PowerShell returned in the queue.
        /// </summary>
        private void MappingWMSStationCountInfo()
        {
            StringBuilder sb = new StringBuilder();
            string strPowerShellResult = string.Empty;
            Queue myQ = new Queue();
            int nWMSStationCount = 0;

            try
            {
                // The list is cleared first, so no entry from an earlier pass survives; an
                // exception later in the method leaves the list only partly built.
                m_listAssociationFailedStation.Clear();
                UpdateWMSStationIDListReg();

                // The returned count is only traced; the matching below uses the station ids in
                // myQ.
                nWMSStationCount = m_CommPowerShell.GetWMSStationCount(out strPowerShellResult, out myQ);

                //Debug Info
                CommFun.DebugTrace(strPowerShellResult);
                CommFun.DebugTrace(string.Format("AssignmentPage WMS Station Count = {0}.", m_obtDeviceAssignlvi.TableModel.Rows.Count));
                CommFun.DebugTrace(string.Format("PowerShell Got WMS Station Count = {0}.", nWMSStationCount));
                CommFun.DebugTrace(string.Format("Registry Got WMS Station Count = {0}.", m_StationRegList.Count));

                for (int i = 0; i < m_StationRegList.Count; i++)
                {
                    WMSAssicationFailedStations item = new WMSAssicationFailedStations();
                    item.StationID = m_StationRegList[i].StationID;
                    item.MAC = m_StationRegList[i].MAC;

                    for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                    {
                        // Column 5 holds the MAC with colons, so 00:1A:2B:3C:4D:5E becomes
                        // 001A2B3C4D5E. The registry MAC only has to occur somewhere in that text,
                        // and a station is added once for every row that contains it.
                        string MacAddress = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[5].Text;
                        string ConvertMac = MacAddress.Replace(":", string.Empty);

                        if (ConvertMac.IndexOf(item.MAC) >= 0)
                        {
                            // Column 9's data is parsed as a decimal number and used as the key
                            // for GetNetServerItem.
                            string strMac = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[9].Data.ToString();
                            ulong nMac = Convert.ToUInt64(strMac);
                            item.ObjItem = GetNetServerItem(nMac);

                            m_listAssociationFailedStation.Add(item);
                        }
                    }
                }

                CommFun.DebugTrace(string.Format("*** The same as registry ***_Begin <{0}>", m_listAssociationFailedStation.Count));
                for (int i = 0; i < m_listAssociationFailedStation.Count; i++)
                {
                    WMSAssicationFailedStations x = m_listAssociationFailedStation[i];
                    CommFun.DebugTrace(string.Format("Registry Station:{0} | MAC: {1}", x.StationID, x.MAC));

                    foreach (string psItem in myQ)
                    {
                        // A culture-sensitive, case-sensitive comparison of station ids; a match
                        // means the station is mapped and no longer needs recovery.
                        if (0 == string.Compare(psItem, x.StationID))
                        {
                            CommFun.DebugTrace(string.Format("Mapped OK - Station:{0} | MAC: {1}", x.StationID, x.MAC));
                            // Stepping i back keeps the loop on the entry that moved into the
                            // removed slot.
                            m_listAssociationFailedStation.RemoveAt(i);
                            i--;

                            // A mapped station also leaves the retry list, so its count starts
                            // again from 1 if it fails later.
                            m_listReTryAssociationFailedStation.RemoveAll(svr => 
                                {
                                    if (psItem == svr.StationID)
                                    {
                                        CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Remove Association Failed ListItem(findDevice) {0}, {1}", CommFun.Uint2MacAddress(svr.ObjItem.MAC), svr.RetryCount));
                                    }

                                    return psItem == svr.StationID;
                                }
                                );
                        }
                    }
                }
                CommFun.DebugTrace(string.Format("*** The same as registry ***_End"));

            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err.ToString()));
            }           
        }

        /// <summary>
        /// The attempt is counted in m_nTotalResetConnection before the call, so failing calls are
        /// counted too; nRet and nErrorCode are only traced, never returned.
        /// </summary>
        private void ReSetConnection(NetUSBServers obj)
        {
            int nRet = -1, nErrorCode = -1;

            try
            {
                m_nTotalResetConnection++;

                nRet = ServiceClientAPI.est_reset_connection(obj.MAC, out nErrorCode);
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("est_reset_connection, mac= {0}, nRet = {1}, nErrorCode = {2}", CommFun.Uint2MacAddress(obj.MAC), nRet, nErrorCode));
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err.ToString()));
            }
        }

        /// <summary>
        /// The thread is not marked as background, unlike the power event thread, so it keeps the
        /// process alive until its single pass ends.
        /// </summary>
        private void CreateMappingWMSStationThread()
        {
            m_MappingWMSStationThread = new System.Threading.Thread(new System.Threading.ThreadStart(MappingWMSStationThread));
            m_MappingWMSStationThread.Name = "m_MappingWMSStationThread";
            m_MappingWMSStationThread.Start();
        }

        /// <summary>
        /// Runs exactly one pass, not a loop; each call of CreateMappingWMSStationThread gives one
        /// more pass.
        /// </summary>
        private void MappingWMSStationThread()
        {
            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "MappingWMSStationThread >>>>");
            int i = 0;

                try
                {
                    CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] OnMappingWMSStationEvent running...{0}", ++m_nTimerMappingStationCounter));
                    MappingWMSStationCountInfo();
                    if (0 == m_listAssociationFailedStation.Count || 0 == m_obtDeviceAssignlvi.TableModel.Rows.Count)
                    {
                        StopTimerForMappingWMSStation();
                    }

                    // After the increment above, this holds on every pass unless the counter
                    // started below zero, so the timer is stopped in any case.
                    if (m_nTimerMappingStationCounter >= 1)
                    {
                        StopTimerForMappingWMSStation();
                        
                        if (m_listAssociationFailedStation.Count > 0 && m_obtDeviceAssignlvi.TableModel.Rows.Count > 0)
                        {                            
                            m_bStopMappingWMSStation = false;
                            foreach (var failed in m_listAssociationFailedStation)
                            {
                                int nRetryCount = 0;
                                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Association failed = {0}: {1}    {2}: {3}    {4}: {5}", PreDefine.DeviceListColItem_Name, failed.ObjItem.Name, PreDefine.DeviceListColItem_Station, failed.StationID, PreDefine.DeviceListColItem_MAC, CommFun.Uint2MacAddress(failed.ObjItem.MAC)));

                                var result = m_listReTryAssociationFailedStation.FindAll(findItem => findItem.MAC == failed.MAC);                                                               
                                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] find association item in retry list {0}", result.Count));

                                // A MAC with no retry entry gets one with RetryCount 1 and a reset
                                // at once.
                                if (0 == result.Count)
                                {
                                    WMSAssicationFailedStations item = failed;
                                    item.RetryCount = ++nRetryCount;
                                    m_listReTryAssociationFailedStation.Add(item);

                                    CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Do reset device connection Item {0}, {1}", CommFun.Uint2MacAddress(item.ObjItem.MAC), item.RetryCount));
                                    
                                    ReSetConnection(failed.ObjItem);
                                }
                                else
                                {
                                    // For a known MAC, every matching entry is counted up, all
                                    // entries for that MAC are removed, and the updated one is put
                                    // back at index i. This leaves one entry per MAC at its old
                                    // place. Resets stop after the third: passes 1, 2 and 3 reset,
                                    // while the fourth pass stores 4 and only logs.
                                    for (i = 0; i < m_listReTryAssociationFailedStation.Count; i++)
                                    {
                                        WMSAssicationFailedStations item = m_listReTryAssociationFailedStation[i];
                                        if (item.MAC == failed.MAC)
                                        {
                                            item.RetryCount = item.RetryCount + 1;
                                            m_listReTryAssociationFailedStation.RemoveAll(svr => svr.MAC == failed.MAC);
                                                m_listReTryAssociationFailedStation.Insert(i, item);
                                            if (item.RetryCount <= 3)
                                            {                                                
                                                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Do reset device connection Item retry {0}, {1}", CommFun.Uint2MacAddress(item.ObjItem.MAC), item.RetryCount));
                                                ReSetConnection(failed.ObjItem);
                                            }
                                        }
                                    }                                  
                                }                               
                            }

                            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Must Retry Association Failed List_Begin <Total = {0}>", m_listReTryAssociationFailedStation.Count));
                            foreach (var failed in m_listReTryAssociationFailedStation)
                            {
                                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Must Retry Association Failed ListItem {0}, {1}", CommFun.Uint2MacAddress(failed.ObjItem.MAC), failed.RetryCount));
                            }
                            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("[CHKAssociation] Must Retry Association Failed List_End", m_listReTryAssociationFailedStation.Count));
                        }
                    }
                }
                catch (Exception err)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", err.ToString()));
                }

            // Reached on every path, also after an exception; clearing the field tells
            // DeleteMappingWMSStationThread there is nothing left to stop.
            m_bStopMappingWMSStation = true;
            m_MappingWMSStationThread = null;
            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "MappingWMSStationThread <<<<");
        }

        /// <summary>
        /// Static, so the thread field it uses is static too. It gives the pass 200 ms to finish,
        /// then interrupts and aborts the thread; the field is cleared either way.
        /// </summary>
        private static void DeleteMappingWMSStationThread()
        {
            if (m_MappingWMSStationThread != null)
            {
                if (!m_MappingWMSStationThread.Join(200))
                {
                    m_MappingWMSStationThread.Interrupt();
                    m_MappingWMSStationThread.Abort();
                    CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "MappingWMSStationThread <<<<");
                }
            }
            m_MappingWMSStationThread = null;
        }
        
        private void InitAssociationFailRecover()
        {
            m_AssociationFailRecover.GetRecoverMode();
        }

    }
}
