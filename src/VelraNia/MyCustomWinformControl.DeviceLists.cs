/*
 * Keeps the control's device scan and device assignment tables in step with the shared
 * m_NetUSBServers list, and runs the background workers that refresh those tables or close out an
 * operation. StartBackgroundTask_UpdateStations and StartBackgroundTask_DeleteProgressBar start
 * BackgroundWorkers whose DoWork handlers marshal each table update onto the UI thread with
 * Invoke. UpdateDeviceScanList and UpdateDeviceAssignmentList each merge server data into their
 * table by MAC, then prune it with their Check* helpers; every one of these methods takes a reader
 * lock on m_rwGotNetSvrLock while it reads the server list. SetAssign and ClearAssign call the
 * native ServiceClientAPI and, on failure, hand off to
 * StartBackgroundTask_DeleteProgressBar(false), which picks an error message from the service's
 * failure code.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObjectTable.Models;
using System.Diagnostics.CodeAnalysis;

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        #region CreateProgress

        /// <summary>
        /// Closes out a finished operation: stops the progress bar, shows a result or error
        /// message, refreshes every list and re-enables the checkboxes; on success its completion
        /// handler then calls SetServerAutomaticAssign. SetAssign and ClearAssign pass false here
        /// when the native call fails.
        /// </summary>
        public void StartBackgroundTask_DeleteProgressBar(bool bIsSuccessed)
        {
            // This placeholder is replaced by the active server snapshot below; the DoWork and
            // completion closures capture _sNetSvr, so both use the server that was active when
            // this method was called.
            NetUSBServers _sNetSvr = new NetUSBServers();

            try
            {
                // Reads the active server under its lock before the worker starts, so later
                // changes to the active server do not alter which device the messages and
                // SetServerAutomaticAssign refer to.
                _sNetSvr = SetReadActiveNetSvrLock();

                // The worker and its completion handler read the field m_TaskResult, not the
                // parameter, to pick the success or failure path.
                m_TaskResult = bIsSuccessed;

                // The search and update workers are stopped first so they do not refresh the same
                // tables while this worker rebuilds them.
                StopBackgroundTask_SearchStations();
                StopBackgroundTask_UpdateStations();

                // A fresh worker is created on each call and replaces the reference in
                // m_DeleteProgressBarWorker, which StartBackgroundTask_UpdateStations checks
                // through IsBusy before it starts.
                m_DeleteProgressBarWorker = new BackgroundWorker();
                m_DeleteProgressBarWorker.WorkerReportsProgress = true;
                m_DeleteProgressBarWorker.WorkerSupportsCancellation = true;

                // DoWork runs on a thread-pool thread, so every control update below goes through
                // this.Invoke; its body catches all exceptions itself, so RunWorkerCompleted
                // normally sees no Error.
                m_DeleteProgressBarWorker.DoWork += new DoWorkEventHandler(
                delegate (object delegateSender, DoWorkEventArgs args)
                {
                    int nErrorCode;
                    try
                    {
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar_Begin");
                        // The progress bar is stopped only if its worker is still running, which
                        // keeps this path harmless when no progress bar was shown.
                        if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy == true)
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, m_RunTask.Operation, CommFun.Uint2MacAddress(_sNetSvr.MAC), string.Format("DeleteProgressBar {0} {1}", m_RunTask.Fullname, m_TaskResult ? "True" : "False"));
                            StopProgressBar();
                        }

                        // Success shows the device stop-identify message; failure closes any open
                        // message dialog and chooses a message from the service's failure code.
                        if (m_TaskResult == true)
                        {
                            ShowDeviceStopIdentifyMessage(_sNetSvr);
                        }
                        else
                        {
                            // OnClose runs on the UI thread through Invoke, with false as its
                            // argument, and only once the dialog has a window handle; without that
                            // check Invoke on a missing handle would throw.
                            if (dlg_Message != null && dlg_Message.IsHandleCreated)
                                this.Invoke(new InvokeMethodBoolDelegate(dlg_Message.OnClose), new object[] { (object)false });

                            // The firmware-updating dialog worker is stopped on failure so it does
                            // not stay on screen over the error message.
                            StopBackgroundTask_DisplayFWUpdateingDialog();
                            // A failure code of 0, which GetReturnFailedErrorcode returns if its
                            // native call throws, matches none of the cases below and falls
                            // through to ShowReturnFailedMessage.
                            nErrorCode = GetReturnFailedErrorcode();

                            // Code 2 leads to the timeout message, 6 to service busy, 7 to network
                            // busy, 8 to remote host busy, 9 to local host busy and 11 to the
                            // firmware-updating warning; any other value gets the generic
                            // return-failed message.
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
                        // ShowServerInfo is called straight from the worker thread, while the list
                        // and status updates after it are marshalled onto the UI thread one by
                        // one, in this order.
                        ShowServerInfo();
                        // UpdateDeviceScanList runs before UpdateDeviceAssignmentList, and both
                        // run before the status bar and host info are refreshed, so those
                        // refreshes see the new table contents.
                        this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                        this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                        this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                        this.Invoke(new InvokeMethodDelegate(ShowWMSHostInfo));
                        this.Invoke(new InvokeMethodDelegate(IsDeviceFailedItem));
                        // Re-enables the checkboxes of every table (TABLE_ID.ALL) now that the
                        // operation is finished; StartBackgroundTask_UpdateStations disables them
                        // while a progress bar is running.
                        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { (object)TABLE_ID.ALL, (object)true });
                        this.Invoke(new InvokeMethodDelegate(IsFWAutoUpdating));

                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar_End");
                    }
                    catch (Exception err)
                    {
                        // Errors are only traced, so the completion handler below still takes its
                        // normal branch after a caught exception.
                        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DeleteProgressBar Exception= {0}", err));
                    }
                });

                // RunWorkerCompleted is raised on the thread that started the worker, which for a
                // UI-started call is the UI thread.
                m_DeleteProgressBarWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate (object delegateSender, RunWorkerCompletedEventArgs args)
                {
                    // Cancelled and errored runs only stop the worker, so the multi-task flag
                    // stays unset and no automatic assignment follows.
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
                        // Setting m_bContinueMultiThread releases the multi-task flow to go on
                        // once the tables have been refreshed.
                        m_bContinueMultiThread = true;
                        // Automatic assignment follows only a successful operation, and only after
                        // DoWork has finished refreshing the lists.
                        if (m_TaskResult == true)
                        {
                            SetServerAutomaticAssign(_sNetSvr);
                        }
                    }
                });

                // Any exception while building or starting the worker is traced and otherwise
                // ignored, so no refresh happens for that call.
                m_DeleteProgressBarWorker.RunWorkerAsync();
            }
            catch (Exception err)
            {
                // Exceptions thrown inside DoWork never reach this handler; they are handled
                // inside the worker.
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DeleteProgressBar Exception= {0}", err));
            }
        }
        #endregion

        #region UI & UX
        /// <summary>
        /// Copies one server record into a DeviceObject whose cell arrays become the table rows;
        /// IP, MAC and subnet are kept both as display strings and as raw numbers.
        /// </summary>
        private DeviceObject SetNetUSBServersToDeviceObject(NetUSBServers _sNetServer)
        {
            DeviceObject myDeviceObject = new DeviceObject();

            // The raw MAC stored in Item_unMAC is what the update methods compare against
            // NetUSBServers.MAC after parsing it back from cell 9.
            myDeviceObject.Item_Name = _sNetServer.Name;
            // Uint2IPaddress turns the numeric IP into display text, while Item_unIP below keeps
            // the number for later comparison.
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

            // Only an exact empty string is shown as "N/A"; a null OwnerName is not equal to
            // string.Empty and is passed through unchanged.
            myDeviceObject.Item_Assignment = _sNetServer.OwnerName == string.Empty ? "N/A" : _sNetServer.OwnerName;
            myDeviceObject.Item_Connection = _sNetServer.Connection;
            myDeviceObject.Item_FWVersion = _sNetServer.FWVersion;
            myDeviceObject.Item_Password = _sNetServer.Password;
            // Location follows the same rule as the owner name: an empty string becomes "N/A" and
            // anything else is copied as is.
            myDeviceObject.Item_Location = _sNetServer.Location == string.Empty ? "N/A" : _sNetServer.Location;
            myDeviceObject.Item_Board_Type = _sNetServer.BoardType;

            myDeviceObject.Item_InUpdatingFW = _sNetServer.in_updating_fw;
            
            myDeviceObject.Item_NameUseUnicode = _sNetServer.name_use_unicode;
            myDeviceObject.Item_LocationUnicode = _sNetServer.location_use_unicode;

            myDeviceObject.Item_DeivceConnection_status = _sNetServer.device_connection_status;

            return myDeviceObject;
        }

        /// <summary>
        /// Returns the scan-table cell layout built by DeviceObject from the server record; the
        /// same layout is indexed by position in Compare2Row and the Check methods.
        /// </summary>
        private ObjectTable.Models.Cell[] GetNetServerScanCellArray(NetUSBServers _sNetServer)
        {
            ObjectTable.Models.Cell[] cells;
            DeviceObject myDeviceObject = new DeviceObject();

            // The DeviceObject created on the line above is discarded and replaced by the one
            // built here.
            myDeviceObject = SetNetUSBServersToDeviceObject(_sNetServer);
            // Item_AllScanCell supplies one cell per column of the scan table, in column order.
            cells = myDeviceObject.Item_AllScanCell;

            return cells;
        }

        /// <summary>
        /// Same as GetNetServerScanCellArray but returns the assignment-table layout, whose cells
        /// 9, 13, 16, 3 and 5 are read by index in the methods below.
        /// </summary>
        private ObjectTable.Models.Cell[] GetNetServerAssignmentCellArray(NetUSBServers _sNetServer)
        {
            ObjectTable.Models.Cell[] cells;
            DeviceObject myDeviceObject = new DeviceObject();

            myDeviceObject = SetNetUSBServersToDeviceObject(_sNetServer);
            // Item_AllAssignmentCell supplies one cell per column of the assignment table, in
            // column order.
            cells = myDeviceObject.Item_AllAssignmentCell;

            return cells;
        }

        /// <summary>
        /// Returns true when a UI row and a freshly built row match, meaning the UI row can stay as
        /// it is; false makes the caller remove it and possibly insert the new row at the same
        /// index.
        /// </summary>
        private bool Compare2Row(TABLE_ID tabID, ObjectTable.Models.Row row1, ObjectTable.Models.Row row2)
        {
            bool bRes = false;
            if (tabID == TABLE_ID.SCAN)
            {
                // Data cells are compared through ToString(), so they match when their boxed
                // values print the same; string.Compare with false is case-sensitive. A UI row
                // whose cell 2 text is STR_PROCESSING followed by a dot never matches, so a row
                // showing that text is always replaced on the next update.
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
                // The assignment table checks the same cells as the scan table except cell 4,
                // which is tested separately below.
                if (string.Compare(row1.Cells[1].Text, row2.Cells[1].Text, false) == 0 &&
                        row1.Cells[10].Data.ToString() == row2.Cells[10].Data.ToString() && row1.Cells[11].Data.ToString() == row2.Cells[11].Data.ToString() && row1.Cells[12].Data.ToString() == row2.Cells[12].Data.ToString() && row1.Cells[14].Data.ToString() == row2.Cells[14].Data.ToString() && row1.Cells[16].Data.ToString() == row2.Cells[16].Data.ToString() && row1.Cells[15].Data.ToString() == row2.Cells[15].Data.ToString() && row1.Cells[13].Data.ToString() == row2.Cells[13].Data.ToString() &&
                        row1.Cells[8].Text == row2.Cells[8].Text && row1.Cells[7].Text == row2.Cells[7].Text &&
                        row1.Cells[3].Text == row2.Cells[3].Text &&
                        row1.Cells[21].Data.ToString() == row2.Cells[21].Data.ToString() && string.Compare(row1.Cells[2].Text, PreDefine.STR_PROCESSING + ".") != 0)
                {
                    // While the multi-task thread is running, a difference in cell 4 is ignored,
                    // so the row is kept; otherwise cell 4 must also match case-sensitively.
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

            // Rows of any other table id are reported as different.
            return bRes;
        }
        #endregion UI & UX

        #region UpdateDeviceScanList
        /// <summary>
        /// Merges m_NetUSBServers into the scan table by MAC and then prunes it; it touches the
        /// table directly, so callers reach it through Invoke on the UI thread.
        /// </summary>
        private void UpdateDeviceScanList()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                // A timeout of -1 waits without limit; the reader lock lets other readers of the
                // server list run at the same time while keeping writers out.
                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Get WMS devices scanned from the set
                for (int j = 0; j < m_NetUSBServers.Count; j++)
                {
                    // Get deivce information from Model
                    ObjectTable.Models.Cell[] cells = GetNetServerScanCellArray(m_NetUSBServers[j]);
                    // A new Row is built for every server, even one whose UI row turns out to be
                    // unchanged, because Compare2Row needs it to decide.
                    ObjectTable.Models.Row myRow = new ObjectTable.Models.Row();
                    myRow.Cells.AddRange(cells);

                    // Get deivce information from UI list
                    bool bIsExist = false;
                    for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                    {
                        // Cell 9 holds the raw MAC, stored as Data and parsed back from its
                        // decimal text, e.g. a Data value of 1234 compares equal to MAC 1234.
                        string strMac = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                        ulong uMac = Convert.ToUInt64(strMac);

                        if (uMac == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;

                            // Check data is different or not
                            if (Compare2Row(TABLE_ID.SCAN, m_obtDeviceScanlvi.TableModel.Rows[i], myRow) == false)
                            {
                                // When the active host is the local machine, the scan table keeps
                                // only servers whose status is neither 6 nor 7; those two statuses
                                // go to the assignment table, so the two tables split the servers
                                // between them.
                                if (m_ActiveHostName == CommFun.GetLocalHostName())
                                {
                                    // The changed row is removed first and the new row put back at
                                    // the same index, which keeps the user's row order when it
                                    // still belongs in this table.
                                    m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);

                                    // A server that has moved to status 6 or 7 is only removed
                                    // here; UpdateDeviceAssignmentList adds it to the assignment
                                    // table.
                                    if (m_NetUSBServers[j].Server_status != 6
                                        && m_NetUSBServers[j].Server_status != 7)
                                    {
                                        m_obtDeviceScanlvi.TableModel.Rows.Insert(i, myRow);
                                    }
                                }
                                else
                                {
                                    m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);

                                    // With a remote active host, the scan table keeps only servers
                                    // whose owner is not that host; string.Compare here is
                                    // case-sensitive.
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
                            // A server seen for the first time is appended under the same rule
                            // used for updates, so the end of the table holds the newest entries.
                            if (m_NetUSBServers[j].Server_status != 6
                                        && m_NetUSBServers[j].Server_status != 7)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows.Add(myRow);
                            }
                        }
                        else
                        {
                            // Owner names equal to the active host name are left to the assignment
                            // table for a remote active host.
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
                // The lock is released before CheckDeviceScanItemIsExsit, which takes its own
                // reader lock.
                m_rwGotNetSvrLock.ReleaseReaderLock();

                // Pruning runs after the merge even when the merge threw, so rows for servers that
                // are gone are still removed.
                CheckDeviceScanItemIsExsit();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        /// <summary>
        /// Removes scan-table rows whose server is gone or no longer belongs in this table, then
        /// rows with a repeated MAC; it runs on the UI thread from UpdateDeviceScanList.
        /// </summary>
        private void CheckDeviceScanItemIsExsit()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                // Reads m_NetUSBServers under the shared reader lock; the early return below still
                // passes through finally, which releases it.
                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Remove all items or not
                if (m_NetUSBServers.Count == 0)
                {
                    CommFun.DebugTrace(string.Format("CheckDeviceScanItemIsExsit m_NetUSBServers size = {0}", m_NetUSBServers.Count));

                    // An empty server list clears the table outright, which skips the per-row
                    // checks.
                    m_obtDeviceScanlvi.TableModel.Rows.Clear();
                    return;
                }

                // Check the servers are scanned
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    // bIsExist turns true as soon as any server has the row's MAC; the loop keeps
                    // scanning the rest of the list anyway.
                    bool bIsExist = false;

                    // 1. Remove scanned servers
                    int j;
                    // The MAC text of row i is parsed again for each server compared; a
                    // non-numeric cell 9 throws and ends the whole pruning through the catch.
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
                        // After RemoveAt(i), i-- makes the next pass look at the row that moved
                        // into index i, so no row is skipped.
                        m_obtDeviceScanlvi.TableModel.Rows.RemoveAt(i);
                        i--;
                        continue;
                    }

                    // 3. Remove invalid stations
                    string sServerStatus = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[16].Data.ToString();
                    // Cell 16 holds the server status as Data; Convert.ToInt32 reads it from its
                    // text form.
                    int nServerStatus = Convert.ToInt32(sServerStatus);

                    // The same split as in UpdateDeviceScanList: a local active host drops status
                    // 6 and 7 from this table.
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
                            // With a remote active host, only rows with status 8 or 9 whose owner
                            // text in cell 3 equals the active host are dropped, since those
                            // belong to the assignment table.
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
                    // For each row i, the inner loop counts the rows carrying the same MAC as row
                    // i and removes rows once that count passes one.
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

                        // Each RemoveAt(j) is followed by j-- so the row that shifted into index j
                        // is also checked.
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
        /// <summary>
        /// Merges m_NetUSBServers into the assignment table by MAC, keeping only servers assigned
        /// to the active host, then prunes the table and updates the failed-device queue; callers
        /// reach it through Invoke on the UI thread.
        /// </summary>
        private void UpdateDeviceAssignmentList()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                // Uses the same shared reader lock as the scan update, waiting without limit.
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
                        string strMac = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                        ulong uMac = Convert.ToUInt64(strMac);

                        if (uMac == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;

                            // Check data is different or not
                            if (Compare2Row(TABLE_ID.ASSIGNMENT, m_obtDeviceAssignlvi.TableModel.Rows[i], myRow) == false)
                            {
                                if (m_ActiveHostName == CommFun.GetLocalHostName())
                                {
                                    // The changed row is removed and put back at the same index
                                    // only if the server still belongs in this table.
                                    m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);

                                    // For the local active host the assignment table holds exactly
                                    // the statuses 6 and 7 that the scan table leaves out.
                                    if (m_NetUSBServers[j].Server_status == 6
                                                || m_NetUSBServers[j].Server_status == 7)
                                    {
                                        m_obtDeviceAssignlvi.TableModel.Rows.Insert(i, myRow);
                                    }
                                }
                                else
                                {
                                    m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);

                                    // For a remote active host a row is kept only when the status
                                    // is 8 or 9 and the owner name equals that host,
                                    // case-sensitively.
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
                        // New servers are appended under the same membership rules used for
                        // updates above.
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
                            // Status 8 or 9 alone is not enough; the owner must also be the active
                            // host, e.g. a status 8 server owned by another host stays out.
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
                // The lock is released before the follow-up steps, each of which takes the reader
                // lock again where it needs it.
                m_rwGotNetSvrLock.ReleaseReaderLock();

                // These run in order: pruning first, so CheckDeviceFailedItem looks only at rows
                // still in the table, and station ids are set last on the final row set.
                CheckDeviceAssignmentItemIsExsit();
                CheckDeviceFailedItem();
                SetDeviceAssignmentListStationID();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        /// <summary>
        /// Removes assignment-table rows whose server is gone or that no longer belong in this
        /// table, then rows with a repeated MAC; it mirrors CheckDeviceScanItemIsExsit with the
        /// assignment membership rules.
        /// </summary>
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

                    // An empty server list clears the assignment table and returns; finally still
                    // releases the reader lock.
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
                        if (Convert.ToUInt64(m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[9].Data.ToString()) == m_NetUSBServers[j].MAC)
                        {
                            bIsExist = true;
                        }
                    }

                    // 2. Remove out-of-scan servers
                    if (bIsExist == false)
                    {
                        // i-- after RemoveAt keeps the loop from skipping the row that moved down
                        // into index i.
                        m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);
                        i--;
                        continue;
                    }

                    // 3. Remove invalid stations
                    int nServerStatus = Convert.ToInt32(m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[16].Data.ToString());

                    // For the local active host, any row whose status is not 6 or 7 is dropped,
                    // since the scan table shows those.
                    if (m_ActiveHostName == CommFun.GetLocalHostName())
                    {
                        // A status read from a row that has not yet been refreshed is what decides
                        // here, so pruning follows the table data as well as the server list.
                        if (nServerStatus != 6 && nServerStatus != 7)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        // Cell 3 text holds the owner name that is compared, case-sensitively,
                        // against the active host name.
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
                    // Same repeated-MAC pass as in the scan table, applied to the assignment
                    // table.
                    string sMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[9].Data.ToString();
                    ulong uMAC = Convert.ToUInt64(sMAC);

                    int count = 0;

                    for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                    {
                        string sMAC2 = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[9].Data.ToString();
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

        /// <summary>
        /// Keeps m_listDeviceFailedItem in step with the assignment table and queues one
        /// ENUMERATED_FAILED_SERVER entry for each newly seen status 7 row; an entry is queued
        /// again for the same MAC only after that server has left status 6 and 7.
        /// </summary>
        private void CheckDeviceFailedItem()
        {
            string sMAC = string.Empty;
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                m_rwGotNetSvrLock.AcquireReaderLock(-1);

                // Servers whose status is no longer 6 or 7 are dropped from the failed list first,
                // so a later status 7 for the same device is reported again.
                for (int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    // The list holds MAC text from Uint2MacAddress here and from cell 5 text
                    // below; a removal matches only when both use the same formatting.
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

                // Returning here still runs finally, so the reader lock is released.
                if (m_obtDeviceAssignlvi == null)
                    return;

                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    string sServerStatus = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[16].Data.ToString();
                    int nServerStatus = Convert.ToInt32(sServerStatus);

                    // Only status 7 rows count as failed; status 6 rows stay in the table without
                    // being queued.
                    if (nServerStatus == 7)
                    {
                        // Cell 5 text is the display form of the MAC, used both as the list key
                        // and in the queued entry.
                        string sMacAddress = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[5].Text;
                        if (m_listDeviceFailedItem.Contains(sMacAddress) == false)
                        {
                            m_listDeviceFailedItem.Add(sMacAddress);

                            // The entry is queued only once per MAC, because the MAC goes into
                            // m_listDeviceFailedItem just before.
                            ENUMERATED_FAILED_SERVER _sEnumeratedFailedServer = new ENUMERATED_FAILED_SERVER();

                            string sFailedPortID = string.Empty;

                            _sEnumeratedFailedServer.MAC = sMacAddress;
                            // The failure type and the port list both come from the row's cell 13
                            // bits; see GetDeviceEnumeratedFailedType.
                            _sEnumeratedFailedServer.FailedType = GetDeviceEnumeratedFailedType(m_obtDeviceAssignlvi.TableModel.Rows[i], out sFailedPortID);
                            _sEnumeratedFailedServer.FailedPort = sFailedPortID;

                            // The queue is filled here, on the UI thread, and read elsewhere to
                            // show the failure messages.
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

        /// <summary>
        /// Decodes bits 8 to 15 of the row's cell 13 value into a failure type and a port list; if
        /// anything throws, it returns OLD with an empty port list.
        /// </summary>
        private ENUMERATED_FAILED_TYPE GetDeviceEnumeratedFailedType(ObjectTable.Models.Row row, out string sFailedPortID)
        {
            int nFailCount = 0;

            // OLD is the result when none of the eight bits is set or when decoding fails.
            ENUMERATED_FAILED_TYPE eFailedType = ENUMERATED_FAILED_TYPE.OLD;

            // The mask keeps only the second-lowest byte, e.g. 0x00000610 masked gives 0x00000600.
            uint mask = 0xFF00;
            uint val = 0;
            string sMacAddress = string.Empty;

            sFailedPortID = string.Empty;

            try
            {
                sMacAddress = row.Cells[5].Text;

                // The unboxing cast needs cell 13 Data to hold a boxed uint; any other type throws
                // InvalidCastException, which the catch turns into the OLD result.
                val = ((uint)row.Cells[13].Data) & mask;
                // On a little-endian machine, index 1 of these bytes is the masked byte, e.g.
                // 0x0600 gives byte 0x06.
                byte[] val_Array = BitConverter.GetBytes(val);

                // The byte becomes an eight-character string of 0s and 1s: Convert.ToString(6, 2)
                // is "110", read as the number 110 and padded to "00000110", so the last character
                // is the lowest bit.
                string sVal = string.Format("{0:00000000}", Convert.ToInt32(Convert.ToString(val_Array[1], 2)));
                // Each character becomes one byte, so '1' shows up as 49 and '0' as 48 in the
                // checks below.
                byte[] sVal_Array = Encoding.Default.GetBytes(sVal);

                CommFun.DebugTrace(string.Format("Device enumerated failed MAC = {0} | 0x{1:x8} | {2:00000000}", sMacAddress, val, sVal));

                // Scanning from the last character walks the bits from lowest to highest, so a
                // character's distance from the end is its bit number.
                for (int i = sVal_Array.Length - 1; i >= 0; i--)
                {
                    // Bit 0 of the byte, which is bit 8 of the cell value, marks the whole device
                    // as failed and ends the scan before any port is listed.
                    if (i == sVal_Array.Length - 1 && sVal_Array[i] == 49)
                    {
                        eFailedType = ENUMERATED_FAILED_TYPE.DEVICE;
                        break;
                    }
                    else if (sVal_Array[i] == 49)
                    {
                        // Any other set bit names a failed port by its bit number, e.g. "00000110"
                        // yields STR_PORT 1 and then STR_PORT 2, joined by ", ".
                        eFailedType = ENUMERATED_FAILED_TYPE.DEVICE_BYPORT;

                        // nFailCount only decides whether a ", " separator comes before the next
                        // port entry.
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
            // sFailedPortID stays empty for DEVICE and OLD results, since only DEVICE_BYPORT adds
            // entries.
            return eFailedType;
        }
        #endregion UpdateDeviceAssignmentList

        #region UpdateHostPCList

        #endregion UpdateHostPCList

        #region Select Devcie
        #endregion Select Devcie

        #region Hotkey
        #endregion Hotkey

        //------------- Invoke -----------------------
        public void SetAssign()
        {
            // nRet starts negative, so an exception before the native call still takes the catch
            // path and not the nRet test.
            int nRet = -1;
            int errCode;
            string sErrorText = String.Empty;
            IntPtr pLocalHost = IntPtr.Zero;
            //is host name, but local
            bool bAssignedLocalHost = m_SelHostName == CommFun.GetLocalHostName();
            // This placeholder is replaced by the active server read below.
            NetUSBServers businessObj = new NetUSBServers();

            try
            {
                //has to reload each-time , because user may use Re-Scan button
                businessObj = SetReadActiveNetSvrLock();
                // Assigning to the local host needs only the MAC; any other host name is passed to
                // the native API as a NUL-terminated byte string.
                if (bAssignedLocalHost)
                {
                    // errCode is filled by the native call and is used only when nRet is negative.
                    nRet = ServiceClientAPI.est_assign(businessObj.MAC, out errCode);
                }
                else
                {
                    //set host name
                    byte[] _HostName = System.Text.Encoding.Default.GetBytes(m_SelHostName + '\0');
                    // The name bytes are copied into unmanaged memory because the native call
                    // takes a pointer; the finally block frees it, and FreeHGlobal with
                    // IntPtr.Zero does nothing when the local branch was taken.
                    pLocalHost = Marshal.AllocHGlobal(_HostName.Length);
                    Marshal.Copy(_HostName, 0, pLocalHost, _HostName.Length);
                    // The terminating NUL added to the name marks its end for the native side,
                    // since only a pointer is passed.
                    nRet = ServiceClientAPI.est_assign_host_name(businessObj.MAC, pLocalHost, out errCode);
                }

                // A negative nRet is a failure; a zero or positive result shows no message and
                // leaves the progress bar to be closed by whichever code handles the operation's
                // result.
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_assign, nRet = {0}, nErrorCode = {1}, bAssignedLocalHost = {2}", nRet, errCode, bAssignedLocalHost);
                    // For nRet -3, errCode is used as an index into EST_ERROR_CODE_LIST_STR to add
                    // its text to the message.
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_assign, nRet = {0}, nErrorCode = {1}, bAssignedLocalHost = {2}\n{3}", nRet, errCode, bAssignedLocalHost, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[errCode]);
                    }
                    // The message box is shown before the failure cleanup starts, so the user sees
                    // the native error first.
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Passing false sends the cleanup worker down its failure path, which asks the
                    // service for a failure code and shows a second, more specific message.
                    StartBackgroundTask_DeleteProgressBar(false);
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
            }
            finally
            {
                //free global memory
                Marshal.FreeHGlobal(pLocalHost);
            }

        }

        /// <summary>
        /// Clears the active server's assignment through est_clear; a failure shows the native
        /// error and starts the failure cleanup, just as in SetAssign.
        /// </summary>
        public void ClearAssign()
        {
            int nRet = -1;
            int errCode;
            string sErrorText = String.Empty;
            NetUSBServers businessObj = new NetUSBServers();

            try
            {
                //has to reload each-time , because user may use Re-Scan button
                businessObj = SetReadActiveNetSvrLock();
                // Only the MAC of the active server is needed, so no unmanaged memory is allocated
                // here.
                nRet = ServiceClientAPI.est_clear(businessObj.MAC, out errCode);
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_clear, nRet = {0}, nErrorCode = {1}", nRet, errCode);
                    // nRet -3 adds the text that EST_ERROR_CODE_LIST_STR holds at index errCode.
                    if (nRet == -3)
                    {
                        sErrorText = String.Format("est_clear, nRet = {0}, nErrorCode = {1}\n{2}", nRet, errCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[errCode]);
                    }
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The false result makes the cleanup worker look up the service's failure code
                    // and show the matching message.
                    StartBackgroundTask_DeleteProgressBar(false);
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StartBackgroundTask_DeleteProgressBar(false);
            }

        }

        /// <summary>
        /// Returns the failure code from the service's last set-config call, which
        /// StartBackgroundTask_DeleteProgressBar maps to a message; if the call throws, it returns
        /// 0.
        /// </summary>
        private int GetReturnFailedErrorcode()
        {
            int nRet = -1;
            int errCode;
            string sErrorText = String.Empty;
            try
            {
                // errCode is returned even when nRet is negative, so the caller gets whatever the
                // native call wrote to it.
                nRet = ServiceClientAPI.est_get_set_config_return_failed_error_code(out errCode);
                // A negative result shows the raw values; a non-negative one is only traced.
                if (nRet < 0)
                {
                    sErrorText = String.Format("est_get_set_config_return_failed_error_code, nRet = {0}, nErrorCode = {1}", nRet, errCode);
                    MessageBoxEx.Show(sErrorText, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CommFun.DebugTrace(String.Format("est_get_set_config_return_failed_error_code, nErrorCode = {0}", errCode));
                }
            }
            catch (Exception exp)
            {
                // Setting errCode to 0 keeps the out value defined after an exception; 0 matches
                // none of the caller's specific codes.
                errCode = 0; //0 failed
                MessageBoxEx.Show(String.Format("Exception = {0}", exp), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Besides the codes the caller maps, any other value, e.g. 5, makes it show the
            // generic return-failed message.
            return errCode;
        }

        /// <summary>
        /// Refreshes both tables, the status bar and host info on a background worker; it starts
        /// only when no update, search or delete-progress-bar worker is busy, so only one of them
        /// refreshes the tables at a time.
        /// </summary>
        public void StartBackgroundTask_UpdateStations()
        {
            try
            {
                // A worker waiting to cancel is stopped and a new one is started in its place; a
                // busy one that is not cancelling makes this call return.
                if (m_UpdateStationsWorker != null && m_UpdateStationsWorker.CancellationPending)
                {
                    CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations is CancellationPending, stop it .");
                    StopBackgroundTask_UpdateStations();
                }
                else if (m_UpdateStationsWorker != null && m_UpdateStationsWorker.IsBusy)
                {
                    CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations is Busy, return.");
                    return;
                }
                // A running search or close-out worker wins over this refresh; the call is
                // dropped, not queued.
                if (m_SearchStationWorker != null && m_SearchStationWorker.IsBusy)
                {
                    CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "SearchStations is Busy, return.");
                    return;
                }
                if (m_DeleteProgressBarWorker != null && m_DeleteProgressBarWorker.IsBusy)
                {
                    CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DeleteProgressBar is Busy, return.");
                    return;
                }

                // A new worker is created per refresh, replacing the reference left by the
                // previous one.
                m_UpdateStationsWorker = new BackgroundWorker();
                m_UpdateStationsWorker.WorkerReportsProgress = true;
                m_UpdateStationsWorker.WorkerSupportsCancellation = true;
                // As in the delete-progress-bar worker, DoWork runs off the UI thread and marshals
                // each table update through Invoke.
                m_UpdateStationsWorker.DoWork += new DoWorkEventHandler(
                    (_, args) =>
                    {
                        try
                        {
                            //Background Task
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations_Begin");
                            // The busy cursor is set before the refresh and cleared after it, both
                            // on the UI thread; an exception in between skips StopBusyCursor.
                            this.Invoke(new InvokeMethodDelegate(StartBusyCursor));
                            // ShowServerInfo runs on the worker thread, before the table updates
                            // that read m_NetUSBServers.
                            ShowServerInfo();
                            this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                            this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                            this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                            this.Invoke(new InvokeMethodDelegate(ShowWMSHostInfo));
                            // While a progress bar is running, the refresh leaves every table's
                            // checkboxes disabled so the user cannot change the selection
                            // mid-operation.
                            if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                            {
                                this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
                            }
                            // IsDeviceFailedItem runs after UpdateDeviceAssignmentList, so it sees
                            // the failed entries queued by CheckDeviceFailedItem in this pass.
                            this.Invoke(new InvokeMethodDelegate(StopBusyCursor));
                            this.Invoke(new InvokeMethodDelegate(IsDeviceFailedItem));
                            this.Invoke(new InvokeMethodDelegate(IsFWAutoUpdating));
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations_End");
                        }
                        catch (Exception exp)
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("UpdateStations Exception= {0}", exp));
                        }
                    });
                // Errors inside DoWork are caught there, so this handler normally takes the Done
                // branch.
                m_UpdateStationsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                    (_, args) =>
                    {
                        // Cancelled or errored runs stop the worker, so the next call can start a
                        // fresh one.
                        if (args.Cancelled)
                        {
                            //Cancel BackgroundWorker (override the waiting time)
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations Canceled");
                            StopBackgroundTask_UpdateStations();
                        }
                        else if (args.Error != null)
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("UpdateStations Error: {0}", args.Error.Message));
                            StopBackgroundTask_UpdateStations();
                        }
                        else
                        {
                            CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "UpdateStations Done");
                        }
                    });
                // An exception while setting up the worker is traced and the refresh is skipped.
                m_UpdateStationsWorker.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("UpdateStations Exception= {0}", exp));
            }
        }

        /// <summary>
        /// Unlike the _All variants, this version does not test row counts. Select All and Unselect
        /// All appear whenever the scan or assignment table is active, and Search always appears.
        /// </summary>
        private void AddGerericTaskGroupItem_Normal(Panel GroupPanel)
        {
            // Any panel other than _fpanelR_Top is treated as the bottom group and gets the bottom
            // slot panels.
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);

                if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_SelectAll);
                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_UnSelectAll);
                }
            }
            else
            {
                // The general-task label is added before the buttons, in the same order as for the
                // top group.
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_Search);
                // m_ActiveTable is a static field, so the choice follows whichever table was last
                // made active for any instance.
                if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_SelectAll);
                    // In the bottom group, Unselect All goes to _fpnB_BTN_4 here, while the other
                    // overloads use _fpnB_BTN_3.
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_4, _fBTN_UnSelectAll);
                }
            }

        }
    }
}
