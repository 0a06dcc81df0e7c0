using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.WindowsServerSolutions.Administration.ComputerManagement;
using ObjectTable.Models;
using ObjectTable.Rendering;
using ObjectTable.EventArguments;
using System.Diagnostics.CodeAnalysis;

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        #region CreateProgress

        public void StartBackgroundTask_DeleteProgressBar(bool bIsSuccessed)
        {
            NetUSBServers _sNetSvr = new NetUSBServers();

            try
            {
                _sNetSvr = SetReadActiveNetSvrLock();

                m_TaskResult = bIsSuccessed;

                StopBackgroundTask_SearchStations();
                StopBackgroundTask_UpdateStations();

                m_DeleteProgressBarWorker = new BackgroundWorker();
                m_DeleteProgressBarWorker.WorkerReportsProgress = true;
                m_DeleteProgressBarWorker.WorkerSupportsCancellation = true;

                m_DeleteProgressBarWorker.DoWork += new DoWorkEventHandler(
                delegate (object delegateSender, DoWorkEventArgs args)
                {
                    int nErrorCode;
                    try
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar_Begin");
                        if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy == true)
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, m_RunTask.Operation, CommFun.Uint2MacAddress(_sNetSvr.MAC), string.Format("DeleteProgressBar {0} {1}", m_RunTask.Fullname, m_TaskResult ? "True" : "False"));
                            StopProgressBar();
                        }

                        if (m_TaskResult == true)
                        {
                            ShowDeviceStopIdentifyMessage(_sNetSvr);
                        }
                        else
                        {
                            if (dlg_Message != null && dlg_Message.IsHandleCreated)
                                this.Invoke(new InvokeMethodBoolDelegate(dlg_Message.OnClose), new object[] { (object)false });

                            StopBackgroundTask_DisplayFWUpdateingDialog();
                            nErrorCode = GetReturnFailedErrorcode();

                            if (nErrorCode == 2)
                            {
                                ShowOperationTimeoutMessage(_sNetSvr);
                            }
                            else if (nErrorCode == 6)
                            {
                                ShowServiceBusyMessage(_sNetSvr);
                            }
                            else if (nErrorCode == 7)
                            {
                                ShowNetworkBusyMessage(_sNetSvr);
                            }
                            else if (nErrorCode == 8)
                            {
                                ShowRemoteHostBusyMessage(_sNetSvr);
                            }
                            else if (nErrorCode == 9)
                            {
                                ShowLocalHostBusyMessage(_sNetSvr);
                            }
                            else if (nErrorCode == 11)
                            {
                                ShowFWUpdatingMessage(_sNetSvr, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                ShowReturnFailedMessage(_sNetSvr);
                            }
                        }
                        ShowServerInfo();
                        this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                        this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                        this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                        this.Invoke(new InvokeMethodDelegate(ShowWMSHostInfo));
                        this.Invoke(new InvokeMethodDelegate(IsDeviceFailedItem));
                        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { (object)TABLE_ID.ALL, (object)true });
                        this.Invoke(new InvokeMethodDelegate(IsFWAutoUpdating));

                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar_End");
                    }
                    catch (Exception err)
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DeleteProgressBar Exception= {0}", err));
                    }
                });

                m_DeleteProgressBarWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate (object delegateSender, RunWorkerCompletedEventArgs args)
                {
                    if (args.Cancelled)
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar Canceled");
                        StopBackgroundTask_DeleteProgressBar();
                    }
                    else if (args.Error != null)
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DeleteProgressBar Error: {0}", args.Error.Message));
                        StopBackgroundTask_DeleteProgressBar();
                    }
                    else
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar Done");
                        m_bContinueMultiThread = true;
                        if (m_TaskResult == true)
                        {
                            SetServerAutomaticAssign(_sNetSvr);
                        }
                    }
                });

                m_DeleteProgressBarWorker.RunWorkerAsync();
            }
            catch (Exception err)
            {
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DeleteProgressBar Exception= {0}", err));
            }
        }
        #endregion

        #region UI & UX
        private DeviceObject SetNetUSBServersToDeviceObject(NetUSBServers _sNetServer)
        {
            DeviceObject myDeviceObject = new DeviceObject();

            myDeviceObject.Item_Name = _sNetServer.Name;
            myDeviceObject.Item_IP = CommFun.Uint2IPaddress(_sNetServer.IP);
            myDeviceObject.Item_MAC = CommFun.Uint2MacAddress(_sNetServer.MAC);
            myDeviceObject.Item_Subnet = CommFun.Uint2IPaddress(_sNetServer.Subnet);
            myDeviceObject.Item_UseDHCP = _sNetServer.use_dhcp;
            myDeviceObject.Item_unSubnet = _sNetServer.Subnet;
            myDeviceObject.Item_Server_Status = _sNetServer.Server_status;
            myDeviceObject.Item_Device_Status = _sNetServer.Device_status;
            myDeviceObject.Item_Device_PortNum = _sNetServer.Device_port_number;
            myDeviceObject.Item_unIP = _sNetServer.IP;
            myDeviceObject.Item_unMAC = _sNetServer.MAC;
            myDeviceObject.Item_unSubnet = _sNetServer.Subnet;
            myDeviceObject.Item_Same_segment = _sNetServer.Same_segment;
            myDeviceObject.Item_Model = _sNetServer.Model;

            myDeviceObject.Item_Assignment = _sNetServer.OwnerName == string.Empty ? "N/A" : _sNetServer.OwnerName;
            myDeviceObject.Item_Connection = _sNetServer.Connection;
            myDeviceObject.Item_FWVersion = _sNetServer.FWVersion;
            myDeviceObject.Item_Password = _sNetServer.Password;
            myDeviceObject.Item_Location = _sNetServer.Location == string.Empty ? "N/A" : _sNetServer.Location;
            myDeviceObject.Item_Board_Type = _sNetServer.BoardType;

            myDeviceObject.Item_InUpdatingFW = _sNetServer.in_updating_fw;
            
            myDeviceObject.Item_NameUseUnicode = _sNetServer.name_use_unicode;
            myDeviceObject.Item_LocationUnicode = _sNetServer.location_use_unicode;

            myDeviceObject.Item_DeivceConnection_status = _sNetServer.device_connection_status;

            return myDeviceObject;
        }

        private ObjectTable.Models.Cell[] GetNetServerScanCellArray(NetUSBServers _sNetServer)
        {
            ObjectTable.Models.Cell[] cells;
            DeviceObject myDeviceObject = new DeviceObject();

            myDeviceObject = SetNetUSBServersToDeviceObject(_sNetServer);
            cells = myDeviceObject.Item_AllScanCell;

            return cells;
        }

        private ObjectTable.Models.Cell[] GetNetServerAssignmentCellArray(NetUSBServers _sNetServer)
        {
            ObjectTable.Models.Cell[] cells;
            DeviceObject myDeviceObject = new DeviceObject();

            myDeviceObject = SetNetUSBServersToDeviceObject(_sNetServer);
            cells = myDeviceObject.Item_AllAssignmentCell;

            return cells;
        }

        private bool Compare2Row(TABLE_ID tabID, ObjectTable.Models.Row row1, ObjectTable.Models.Row row2)
        {
            bool bRes = false;
            if (tabID == TABLE_ID.SCAN)
            {
                if (string.Compare(row1.Cells[1].Text, row2.Cells[1].Text, false) == 0 &&
                        row1.Cells[10].Data.ToString() == row2.Cells[10].Data.ToString() && row1.Cells[11].Data.ToString() == row2.Cells[11].Data.ToString() && row1.Cells[12].Data.ToString() == row2.Cells[12].Data.ToString() && row1.Cells[14].Data.ToString() == row2.Cells[14].Data.ToString() && row1.Cells[16].Data.ToString() == row2.Cells[16].Data.ToString() && row1.Cells[15].Data.ToString() == row2.Cells[15].Data.ToString() && row1.Cells[13].Data.ToString() == row2.Cells[13].Data.ToString() &&
                        row1.Cells[8].Text == row2.Cells[8].Text && row1.Cells[7].Text == row2.Cells[7].Text && string.Compare(row1.Cells[4].Text, row2.Cells[4].Text, false) == 0 &&
                        row1.Cells[3].Text == row2.Cells[3].Text &&
                        row1.Cells[21].Data.ToString() == row2.Cells[21].Data.ToString() && string.Compare(row1.Cells[2].Text, PreDefine.STR_PROCESSING + ".") != 0)
                {
                    if (m_bMulitTaskThreadRunning == true)
                    {
                        bRes = true;
                    }
                    else
                    {
                        bRes = true;
                    }
                }
            }
            else if (tabID == TABLE_ID.ASSIGNMENT)
            {
                if (string.Compare(row1.Cells[1].Text, row2.Cells[1].Text, false) == 0 &&
                        row1.Cells[11].Data.ToString() == row2.Cells[11].Data.ToString() && row1.Cells[12].Data.ToString() == row2.Cells[12].Data.ToString() && row1.Cells[13].Data.ToString() == row2.Cells[13].Data.ToString() && row1.Cells[15].Data.ToString() == row2.Cells[15].Data.ToString() && row1.Cells[17].Data.ToString() == row2.Cells[17].Data.ToString() && row1.Cells[16].Data.ToString() == row2.Cells[16].Data.ToString() && row1.Cells[14].Data.ToString() == row2.Cells[14].Data.ToString() &&
                        row1.Cells[9].Text == row2.Cells[9].Text && row1.Cells[8].Text == row2.Cells[8].Text &&
                        row1.Cells[3].Text == row2.Cells[3].Text &&
                        row1.Cells[22].Data.ToString() == row2.Cells[22].Data.ToString() && string.Compare(row1.Cells[2].Text, PreDefine.STR_PROCESSING + ".") != 0)
                {
                    if (m_bMulitTaskThreadRunning == true)
                    {
                        bRes = true;
                    }
                    else if (string.Compare(row1.Cells[4].Text, row2.Cells[4].Text, false) == 0)
                    {
                        bRes = true;
                    }
                }
            }

            return bRes;
        }
        #endregion UI & UX

        #region UpdateDeviceScanList
        private void UpdateDeviceScanList()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Get WMS devices scanned from the set
                for (int j = 0; j < m_NetUSBServers.Count; j++)
                {
                    // Get deivce information from Model
                    ObjectTable.Models.Cell[] cells = GetNetServerScanCellArray(m_NetUSBServers[j]);
                    ObjectTable.Models.Row myRow = new ObjectTable.Models.Row();
                    myRow.Cells.AddRange(cells);

                    // Get deivce information from UI list
                    bool bIsExist = false;
                    for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                    {
                        string strMac = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                        ulong uMac = Convert.ToUInt64(strMac);

                        if (uMac == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;

                            // Check data is different or not
                            if (Compare2Row(TABLE_ID.SCAN, m_obtDeviceScanlvi.TableModel.Rows[i], myRow) == false)
                            {
                                if (m_ActiveHostName == CommFun.GetLocalHostName())
                                {
                                    m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);

                                    if (m_NetUSBServers[j].Server_status != 6
                                        && m_NetUSBServers[j].Server_status != 7)
                                    {
                                        m_obtDeviceScanlvi.TableModel.Rows.Insert(i, myRow);
                                    }
                                }
                                else
                                {
                                    m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);

                                    if (string.Compare(m_NetUSBServers[j].OwnerName, m_ActiveHostName) != 0)
                                    {
                                        m_obtDeviceScanlvi.TableModel.Rows.Insert(i, myRow);
                                    }
                                }
                            }
                        }
                    }

                    // New device scanned
                    if (bIsExist == false)
                    {
                        // Into device scan list
                        if (m_ActiveHostName == CommFun.GetLocalHostName())
                        {
                            if (m_NetUSBServers[j].Server_status != 6
                                        && m_NetUSBServers[j].Server_status != 7)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows.Add(myRow);
                            }
                        }
                        else
                        {
                            if (string.Compare(m_NetUSBServers[j].OwnerName, m_ActiveHostName) != 0)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows.Add(myRow);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();

                CheckDeviceScanItemIsExsit();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        private void CheckDeviceScanItemIsExsit()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Remove all items or not
                if (m_NetUSBServers.Count == 0)
                {
                    CommFun.DebugTrace(string.Format("CheckDeviceScanItemIsExsit m_NetUSBServers size = {0}", m_NetUSBServers.Count));

                    m_obtDeviceScanlvi.TableModel.Rows.Clear();
                    return;
                }

                // Check the servers are scanned
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    bool bIsExist = false;

                    // 1. Remove scanned servers
                    int j;
                    for (j = 0; j < m_NetUSBServers.Count; j++)
                    {
                        string strMac = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                        ulong lMac = Convert.ToUInt64(strMac);

                        // Handle the is exist item
                        if (lMac == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;
                        }
                    }

                    // 2. Remove out-of-scan servers
                    if (bIsExist == false)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);
                        i--;
                        continue;
                    }

                    // 3. Remove invalid stations
                    string sServerStatus = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[16].Data.ToString();
                    int nServerStatus = Convert.ToInt32(sServerStatus);

                    if (m_ActiveHostName == CommFun.GetLocalHostName())
                    {
                        if (nServerStatus == 6 || nServerStatus == 7)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        string sOwnerName = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[3].Text;
                        // According to activated host name to remove the same activeted host name item
                        if (nServerStatus == 8 || nServerStatus == 9)
                        {
                            if (string.Compare(sOwnerName, m_ActiveHostName) == 0)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }

                // Remove duplicate items
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    string sMAC = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                    ulong uMAC = Convert.ToUInt64(sMAC);

                    int count = 0;

                    for (int j = 0; j < m_obtDeviceScanlvi.TableModel.Rows.Count; j++)
                    {
                        string sMAC2 = m_obtDeviceScanlvi.TableModel.Rows[j].Cells[9].Data.ToString();
                        ulong uMAC2 = Convert.ToUInt64(sMAC2);

                        if (uMAC == uMAC2)
                        {
                            count++;
                        }

                        if (count > 1)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }
        #endregion UpdateDeviceScanList

        #region UpdateDeviceAssignmentList
        private void UpdateDeviceAssignmentList()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Get WMS devices scanned from the set
                for (int j = 0; j < m_NetUSBServers.Count; j++)
                {
                    // Get deivce information from Model
                    ObjectTable.Models.Cell[] cells = GetNetServerAssignmentCellArray(m_NetUSBServers[j]);
                    ObjectTable.Models.Row myRow = new ObjectTable.Models.Row();
                    myRow.Cells.AddRange(cells);

                    // Get deivce information from UI list
                    bool bIsExist = false;
                    for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                    {
                        string strMac = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[10].Data.ToString();
                        ulong uMac = Convert.ToUInt64(strMac);

                        if (uMac == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;

                            // Check data is different or not
                            if (Compare2Row(TABLE_ID.ASSIGNMENT, m_obtDeviceAssignlvi.TableModel.Rows[i], myRow) == false)
                            {
                                if (m_ActiveHostName == CommFun.GetLocalHostName())
                                {
                                    m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);

                                    if (m_NetUSBServers[j].Server_status == 6
                                                || m_NetUSBServers[j].Server_status == 7)
                                    {
                                        m_obtDeviceAssignlvi.TableModel.Rows.Insert(i, myRow);
                                    }
                                }
                                else
                                {
                                    m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);

                                    if (m_NetUSBServers[j].Server_status == 8
                                        || m_NetUSBServers[j].Server_status == 9)
                                    {
                                        if (string.Compare(m_NetUSBServers[j].OwnerName, m_ActiveHostName) == 0)
                                        {
                                            m_obtDeviceAssignlvi.TableModel.Rows.Insert(i, myRow);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // New device scanned
                    if (bIsExist == false)
                    {
                        if (m_ActiveHostName == CommFun.GetLocalHostName())
                        {
                            if (m_NetUSBServers[j].Server_status == 6
                                        || m_NetUSBServers[j].Server_status == 7)
                            {
                                m_obtDeviceAssignlvi.TableModel.Rows.Add(myRow);
                            }
                        }
                        else
                        {
                            if (m_NetUSBServers[j].Server_status == 8
                                || m_NetUSBServers[j].Server_status == 9)
                            {
                                if (string.Compare(m_NetUSBServers[j].OwnerName, m_ActiveHostName) == 0)
                                {
                                    m_obtDeviceAssignlvi.TableModel.Rows.Add(myRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();

                CheckDeviceAssignmentItemIsExsit();
                CheckDeviceFailedItem();
                SetDeviceAssignmentListStationID();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        private void CheckDeviceAssignmentItemIsExsit()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Remove all items or not
                if (m_NetUSBServers.Count == 0)
                {
                    CommFun.DebugTrace(string.Format("CheckDeviceAssignmentItemIsExsit m_NetUSBServers size = {0}", m_NetUSBServers.Count));

                    m_obtDeviceAssignlvi.TableModel.Rows.Clear();
                    return;
                }

                // Check the servers are scanned
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    bool bIsExist = false;

                    // 1. Remove scanned servers
                    int j;
                    for (j = 0; j < m_NetUSBServers.Count; j++)
                    {
                        // Handle the is exist item
                        if (Convert.ToUInt64(m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[10].Data.ToString()) == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;
                        }
                    }

                    // 2. Remove out-of-scan servers
                    if (bIsExist == false)
                    {
                        m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);
                        i--;
                        continue;
                    }

                    // 3. Remove invalid stations
                    int nServerStatus = Convert.ToInt32(m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[17].Data.ToString());

                    if (m_ActiveHostName == CommFun.GetLocalHostName())
                    {
                        if (nServerStatus != 6 && nServerStatus != 7)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        string sOwnerName = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[3].Text;
                        if (nServerStatus != 8 || nServerStatus != 9)
                        {
                            if (string.Compare(sOwnerName, m_ActiveHostName) != 0)
                            {
                                m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }

                // Remove duplicate items
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    string sMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[10].Data.ToString();
                    ulong uMAC = Convert.ToUInt64(sMAC);

                    int count = 0;

                    for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                    {
                        string sMAC2 = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[10].Data.ToString();
                        ulong uMAC2 = Convert.ToUInt64(sMAC2);

                        if (uMAC == uMAC2)
                        {
                            count++;
                        }

                        if (count > 1)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        private void CheckDeviceFailedItem()
        {
            string sMAC = string.Empty;
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                for (int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    if (m_NetUSBServers[i].Server_status != 6
                        && m_NetUSBServers[i].Server_status != 7)
                    {
                        sMAC = CommFun.Uint2MacAddress(m_NetUSBServers[i].MAC);
                        if (m_listDeviceFailedItem.Contains(sMAC) == true)
                        {
                            m_listDeviceFailedItem.Remove(sMAC);
                        }
                    }
                }

                if (m_obtDeviceAssignlvi == null)
                    return;

                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    string sServerStatus = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[17].Data.ToString();
                    int nServerStatus = Convert.ToInt32(sServerStatus);

                    if (nServerStatus == 7)
                    {
                        string sMacAddress = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[6].Text;
                        if (m_listDeviceFailedItem.Contains(sMacAddress) == false)
                        {
                            m_listDeviceFailedItem.Add(sMacAddress);

                            ENUMERATED_FAILED_SERVER _sEnumeratedFailedServer = new ENUMERATED_FAILED_SERVER();

                            string sFailedPortID = string.Empty;

                            _sEnumeratedFailedServer.MAC = sMacAddress;
                            _sEnumeratedFailedServer.FailedType = GetDeviceEnumeratedFailedType(m_obtDeviceAssignlvi.TableModel.Rows[i], out sFailedPortID);
                            _sEnumeratedFailedServer.FailedPort = sFailedPortID;

                            m_queueShowMsgForDeviceFailedItem.Enqueue(_sEnumeratedFailedServer);
                        }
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
        }

        private ENUMERATED_FAILED_TYPE GetDeviceEnumeratedFailedType(ObjectTable.Models.Row row, out string sFailedPortID)
        {
            int nFailCount = 0;

            ENUMERATED_FAILED_TYPE eFailedType = ENUMERATED_FAILED_TYPE.OLD;

            uint mask = 0xFF00;
            uint val = 0;
            string sMacAddress = string.Empty;

            sFailedPortID = string.Empty;

            try
            {
                sMacAddress = row.Cells[6].Text;

                val = ((uint)row.Cells[14].Data) & mask;
                byte[] val_Array = BitConverter.GetBytes(val);

                string sVal = string.Format("{0:00000000}", Convert.ToInt32(Convert.ToString(val_Array[1], 2)));
                byte[] sVal_Array = Encoding.Default.GetBytes(sVal);

                CommFun.DebugTrace(string.Format("Device enumerated failed MAC = {0} | 0x{1:x8} | {2:00000000}", sMacAddress, val, sVal));

                for (int i = sVal_Array.Length - 1; i >= 0; i--)
                {
                    if (i == sVal_Array.Length - 1 && sVal_Array[i] == 49)
                    {
                        eFailedType = ENUMERATED_FAILED_TYPE.DEVICE;
                        break;
                    }
                    else if (sVal_Array[i] == 49)
                    {
                        eFailedType = ENUMERATED_FAILED_TYPE.DEVICE_BYPORT;

                        if (nFailCount > 0)
                        {
                            sFailedPortID += string.Format(", {0} {1}", PreDefine.STR_PORT, sVal_Array.Length - 1 - i);
                        }
                        else
                        {
                            sFailedPortID += string.Format("{0} {1}", PreDefine.STR_PORT, sVal_Array.Length - 1 - i);
                        }
                        nFailCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            return eFailedType;
        }
        #endregion UpdateDeviceAssignmentList

        #region UpdateHostPCList
        private void UpdateHostPCList()
        {
            ObjectTable.Models.Row myRow;
            ObjectTable.Models.Cell[] cells;

            string sHostPC = string.Empty;
            string sHotKey = string.Empty;

            string newHostPC = string.Empty;
            string newHotKey = string.Empty;

            try
            {
                m_obtHostPClvi.BeginUpdate();
                for (int i = 0; i < m_HostHotKey.Count; i++)
                {
                    newHostPC = m_HostHotKey[i].HostName;
                    newHotKey = m_HostHotKey[i].HotKey;
                    cells = new ObjectTable.Models.Cell[] {
                            new ObjectTable.Models.Cell(newHostPC),
                            new ObjectTable.Models.Cell(newHotKey)};

                    bool bIsExist = false;
                    for (int j = 0; j < m_obtHostPClvi.TableModel.Rows.Count; j++)
                    {
                        sHostPC = m_obtHostPClvi.TableModel.Rows[j].Cells[0].Text;
                        sHotKey = m_obtHostPClvi.TableModel.Rows[j].Cells[1].Text;

                        if (newHostPC == sHostPC)
                        {
                            bIsExist = true;

                            if (newHotKey != sHotKey)
                            {
                                m_obtHostPClvi.TableModel[j, 1].Text = newHotKey;

                                if (newHostPC == CommFun.GetLocalHostName())
                                {
                                    m_obtHostPClvi.TableModel[j, 0].CellStyle = m_cellLocalHostnameStyle;
                                    m_sLocalHotkey = m_obtHostPClvi.TableModel[j, 1].Text;
                                }
                            }
                        }
                    }

                    if (!bIsExist)
                    {
                        myRow = new ObjectTable.Models.Row();
                        myRow.Cells.AddRange(cells);
                        m_obtHostPClvi.TableModel.Rows.Add(myRow);

                        if (newHostPC == CommFun.GetLocalHostName())
                        {
                            m_obtHostPClvi.TableModel[m_obtHostPClvi.TableModel.Rows.Count - 1, 0].CellStyle = m_cellLocalHostnameStyle;
                            m_sLocalHotkey = m_obtHostPClvi.TableModel[m_obtHostPClvi.TableModel.Rows.Count - 1, 1].Text;
                        }
                    }
                }
                CheckHostPCItemIsExsit();
                m_obtHostPClvi.EndUpdate();
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", err));
            }
        }

        private void CheckHostPCItemIsExsit()
        {
            string sHostPC = string.Empty;
            try
            {
                for (int i = 0; i < m_obtHostPClvi.TableModel.Rows.Count; i++)
                {
                    bool bIsExist = false;
                    for (int j = 0; j < m_HostHotKey.Count; j++)
                    {
                        sHostPC = m_obtHostPClvi.TableModel.Rows[i].Cells[0].Text;
                        if (string.Compare(sHostPC, m_HostHotKey[j].HostName, true) == 0)
                        {
                            bIsExist = true;
                        }
                    }
                    if (!bIsExist)
                    {
                        m_obtHostPClvi.TableModel.Rows.RemoveAt(i);
                        i--;
                    }
                }
                if (m_obtHostPClvi.TableModel.Selections.SelectedIndicies.Length == 0)
                {
                    m_ActiveHostName = m_obtHostPClvi.TableModel.Rows[0].Cells[0].Text;
                    m_obtHostPClvi.TableModel.Selections.AddCell(0, 0);
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", err));
            }
        }
        #endregion UpdateHostPCList

        #region Select Devcie
        private List<NetUSBServers> GetSelectItem()
        {
            List<NetUSBServers> sNetUSBServers = new List<NetUSBServers>();
            List<int> _CheckedtoSelectionsSafe = new List<int>();

            int i = 0;

            string strMac = string.Empty;
            ulong uMac = 0;

            _CheckedtoSelectionsSafe = GetCheckBox_CheckedToSelectionsSafe();

            try
            {
                if (m_ActiveTable == TABLE_ID.SCAN)
                {
                    // Get select item from Scan Table
                    for (int j = 0; j < _CheckedtoSelectionsSafe.Count; j++)
                    {
                        i = _CheckedtoSelectionsSafe[j];
                        strMac = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                        if (string.IsNullOrEmpty(strMac) == false)
                        {
                            uMac = Convert.ToUInt64(strMac);
                            sNetUSBServers.Add(GetNetServerItem(uMac));
                        }
                    }
                }
                else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    // Get select item from Assignment Table
                    for (int j = 0; j < _CheckedtoSelectionsSafe.Count; j++)
                    {
                        i = _CheckedtoSelectionsSafe[j];
                        strMac = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[10].Data.ToString();
                        if (string.IsNullOrEmpty(strMac) == false)
                        {
                            uMac = Convert.ToUInt64(strMac);
                            sNetUSBServers.Add(GetNetServerItem(uMac));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.DebugTrace(string.Format("GetSelectItem {0} Exception.", err));
            }

            return sNetUSBServers;
        }
        #endregion Select Devcie

        #region Hotkey
        private void _fBTN_HotKey_Click(object sender, EventArgs e)
        {
            if (m_dlgSearchclient != null)
            {
                if(m_dlgSearchclient.m_Handle != IntPtr.Zero)
                    m_dlgSearchclient.TopMost = false;
            }
            m_dlgHotkey = new Dlg_HotKey();
            m_dlgHotkey.OnShowDialog();

            if (m_dlgSearchclient != null)
            { 
                m_dlgSearchclient.TopMost = true;
            }

            m_dlgHotkey = null;
        }
        #endregion Hotkey
    }
}
