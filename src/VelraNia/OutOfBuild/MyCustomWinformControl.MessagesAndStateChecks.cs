/*
 * Shows the warning and error dialogs for station tasks, runs the checks that decide whether a
 * task may start, and marks the active station's row in the scan and assign tables. Each busy or
 * timeout dialog method has its own flag, so only one copy of that dialog can be open at a time.
 * Every message method also returns early once the device-missing dialog has set
 * m_bShowDeviceDoesNotExistMessage, and no method here clears that flag. The gate checks return
 * true when the action must stop, after showing the reason. Queued enumeration failures are shown
 * one by one under m_OperationLock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management.Automation;
using System.Windows.Forms;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable.Enums;
using ObjectTable.Events;
using ObjectTable.Models;
using WinFormsUI.Docking;

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds an error text that fits the task in m_RunTask.Fullname and shows it with the main
        /// window as owner. Unlike the busy warnings, this method has no open-dialog flag, so
        /// repeated calls stack dialogs.
        /// </summary>
        private void ShowReturnFailedMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sReturnFailedMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // Task names are compared with ignoreCase true, so a Fullname that differs only in
            // letter case still picks the same message.
            if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
            {
                // Most task messages fill the same three placeholders: the trimmed station name,
                // its IP and its MAC, each turned to text by CommFun. A null Name would throw
                // here, and no handler in this method catches it.
                sReturnFailedMessage = string.Format(PreDefine.STR_UNASSIGN_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_ASSIGN_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_UPDATE_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_NETWORK, true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_NETWORK_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RENAME, true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_RENAME_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_SETLOCATION, true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_SETLOCATION_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_HOTKEY, true) == 0)
            {
                // The hotkey failure text is a fixed string and takes no station details.
                sReturnFailedMessage = PreDefine.STR_SVR_SETHOTKEY_ERROR;
            }
            else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), true) == 0)
            {
                sReturnFailedMessage = string.Format(PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
            }
            else
            {
                // An unrecognised task name falls back to a generic failure text, so a dialog is
                // always shown.
                sReturnFailedMessage = PreDefine.STR_RETURN_ERROR;
            }

            try
            {
                MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sReturnFailedMessage, VelraNia.PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // If the owned dialog throws, the exception text is shown in a plain MessageBox
                // instead of being traced like in the other methods.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 當伺服端忙碌中顯示訊息內容
        /// </summary>
        private void ShowServiceBusyMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sServiceBusyMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // m_bShowServiceBusyMessageIsClosed is true while no service-busy dialog is open. A
            // second call while one is open returns without showing anything.
            if (m_bShowServiceBusyMessageIsClosed != true)
                return;

            try
            {
                // The flag is cleared before the modal dialog and restored in finally. This stops
                // reentrant calls made while the dialog pumps messages, and still reopens the gate
                // if formatting or showing throws.
                m_bShowServiceBusyMessageIsClosed = false;

                sServiceBusyMessage = string.Format(VelraNia.PreDefine.STR_SERVICE_BUSY_WARNING, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sServiceBusyMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowServiceBusyMessageIsClosed = true;
            }
        }

        /// <summary>
        /// 當伺服端繁忙過多顯示訊息內容
        /// </summary>
        private void ShowNetworkBusyMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sServiceBusyMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // Same single-dialog gate as the service-busy warning, but with its own flag, so a
            // network-busy and a service-busy dialog can be open at once.
            if (m_bShowNetworkBusyMessageIsClosed != true)
                return;

            try
            {
                m_bShowNetworkBusyMessageIsClosed = false;

                sServiceBusyMessage = string.Format(VelraNia.PreDefine.STR_NETWORK_BUSY_WARNING, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sServiceBusyMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowNetworkBusyMessageIsClosed = true;
            }
        }

        /// <summary>
        /// 當任務太過久沒有回應顯示訊息內容
        /// </summary>
        private void ShowOperationTimeoutMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sOperationTimeoutMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // The timeout warning uses a fixed text. obj is accepted but not used to build the
            // message.
            if (m_bShowOperationTimeoutMessageIsClosed != true)
                return;

            try
            {
                m_bShowOperationTimeoutMessageIsClosed = false;

                sOperationTimeoutMessage = VelraNia.PreDefine.STR_OPERATION_TIMEOUT;

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sOperationTimeoutMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowOperationTimeoutMessageIsClosed = true;
            }
        }

        /// <summary>
        /// 當遠程主機忙碌中顯示訊息內容
        /// </summary>
        private void ShowRemoteHostBusyMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sRemoteHostBusyMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // Remote-host busy has its own gate flag and names the station in its text, unlike the
            // local-host busy warning below.
            if (m_bShowRemoteHostBusyMessageIsClosed != true)
                return;

            try
            {
                m_bShowRemoteHostBusyMessageIsClosed = false;

                sRemoteHostBusyMessage = string.Format(VelraNia.PreDefine.STR_REMOTE_HOST_BUSY, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sRemoteHostBusyMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowRemoteHostBusyMessageIsClosed = true;
            }
        }

        /// <summary>
        /// 當用戶端主機忙碌中顯示訊息內容
        /// </summary>
        private void ShowLocalHostBusyMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sLocalHostBusyMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            if (m_bShowLocalHostBusyMessageIsClosed != true)
                return;

            try
            {
                m_bShowLocalHostBusyMessageIsClosed = false;

                // The local-host warning is a fixed string and does not use the station passed in.
                sLocalHostBusyMessage = VelraNia.PreDefine.STR_LOCAL_HOST_BUSY;

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sLocalHostBusyMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowLocalHostBusyMessageIsClosed = true;
            }
        }

        /// <summary>
        /// 當頓時顯示訊息內容
        /// </summary>
        private void ShowFWUpdatingMessage(MyCustomWinformControl.NetUSBServers obj, System.Windows.Forms.MessageBoxIcon msgICON)
        {
            string sFWUpdatingMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            if (m_bShowFWUpdatingMessageIsClose != true)
                return;

            // Skips the dialog when m_AutomationFWUpdateServer has a non-zero MAC equal to the MAC
            // of the last server this method showed a dialog for. This means the notice appears
            // once per station, while a zero MAC never counts as already shown.
            if ((m_OldAutomationFWupdateServer.MAC == m_AutomationFWUpdateServer.MAC) && (m_AutomationFWUpdateServer.MAC != 0))
                return;

            try
            {
                m_bShowFWUpdatingMessageIsClose = false;

                sFWUpdatingMessage = VelraNia.PreDefine.STR_FW_UPDATE_IN_PROGRESS;

                // All row checkboxes in every table are disabled before the notice appears.
                // Nothing in this method re-enables them.
                SetCheckBox_ToEnabledAll(VelraNia.TABLE_ID.ALL, false);

                try
                {
                    MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sFWUpdatingMessage, VelraNia.PreDefine.GUI_WINDOWNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The station is recorded as already notified only after the dialog returns
                    // normally. If Show throws, the next call may show the notice again.
                    m_OldAutomationFWupdateServer = obj;
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
            finally
            {
                m_bShowFWUpdatingMessageIsClose = true;
            }
        }

        /// <summary>
        /// 當此Task還沒完成時不能啟動另外一個Task
        /// </summary>
        private void ShowCanNotBeExecutedMessage(string sMessage)
        {
            try
            {
                MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex1)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
            }
        }

        private void ShowDeviceDoesNotExistMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sDeviceNotExistMessage = string.Empty;

            try
            {
                // The message is built before the flags are set, so a formatting failure leaves
                // both flags unchanged and the failure is only traced.
                sDeviceNotExistMessage = string.Format(PreDefine.STR_DEVICE_DOES_NOT_EXIST, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
                // Setting this flag turns off all other message methods in this class, so the
                // missing-device dialog is not buried under follow-up warnings. Nothing here
                // resets it.
                m_bShowDeviceDoesNotExistMessage = true;
                // m_bContinueMultiThread is set to true together with the suppression flag, before
                // the modal dialog, so it already holds while the dialog is open.
                m_bContinueMultiThread = true;

                try
                {
                    // The main window handle is taken from the current process and wrapped as the
                    // dialog owner, the same as the other owned dialogs in this class.
                    System.IntPtr prevPtr = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                    MessageBoxEx.Show(new WindowWrapper(prevPtr), sDeviceNotExistMessage, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex1)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex1));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));

            }
        }

        /// <summary>
        /// 設定Device Stop identify 訊息
        /// </summary>
        private void ShowDeviceStopIdentifyMessage(MyCustomWinformControl.NetUSBServers obj)
        {
            string sDeviceStopIdentifyMessage = string.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
                return;

            // m_bShowStopDeviceIdentifyMessage works as a reentry gate like the busy flags. It is
            // cleared during the work and restored in finally.
            if (m_bShowStopDeviceIdentifyMessage != true)
                return;

            try
            {
                m_bShowStopDeviceIdentifyMessage = false;
                // Only the "identify on" task can lead to stopping. The compare uses the same
                // "name True" text that the task was started with.
                if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
                {
                    sDeviceStopIdentifyMessage = string.Format(PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));
                    // When dlg_Message was closed with Cancel, a new progress task is started with
                    // the "identify off" name, for example "X False", for the same station.
                    if (dlg_Message.DialogResult == DialogResult.Cancel)
                    {
                        CommFun.DebugTrace(">>>>>>>>>>>> Stop identify client1");
                        CreateProgressBar(string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), obj);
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
                m_bShowStopDeviceIdentifyMessage = true;
            }
        }

        /// <summary>
        /// Finds the row for the active station in the scan table by its MAC and toggles the
        /// processing mark. The station comes from SetReadActiveNetSvrLock. A MAC of 0 makes the
        /// method return before the table is touched.
        /// </summary>
        private void SetScanlivInProgressing(bool bInProcessing)
        {
            int i = 0;
            ulong iFlag = 0;
            string sFlag = string.Empty;
            MyCustomWinformControl.NetUSBServers obj = new MyCustomWinformControl.NetUSBServers();

            obj = SetReadActiveNetSvrLock();

            if (obj.MAC == 0)
                return;

            // BeginUpdate and EndUpdate wrap the loop so the table redraws once at the end, not
            // once per cell change. An exception in the loop would skip EndUpdate.
            m_obtDeviceScanlvi.BeginUpdate();

            for (i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
            {
                // Column 9 of a scan row holds the station MAC as a decimal number string. For
                // example, "1234" converts to 1234UL and is compared with obj.MAC. A non-numeric
                // cell throws FormatException, and this method does not catch it.
                sFlag = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();

                iFlag = Convert.ToUInt64(sFlag);

                // The loop continues past a match, so every row with that MAC is updated, not only
                // the first one.
                if (iFlag == obj.MAC)
                {
                    if (bInProcessing == true)
                    {
                        m_obtDeviceScanlvi.TableModel[i, 0].Checked = true;
                        m_obtDeviceScanlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING;
                        m_obtDeviceScanlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                    else
                    {
                        // Leaving the processing state unchecks the row. The status text becomes
                        // the processing string with a period added, and the processing image
                        // stays in place.
                        m_obtDeviceScanlvi.TableModel[i, 0].Checked = false;
                        m_obtDeviceScanlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING + ".";
                        m_obtDeviceScanlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                }
            }

            m_obtDeviceScanlvi.EndUpdate();
        }

        /// <summary>
        /// The same row marking as for the scan table, applied to the assign table. The station MAC
        /// is read from column 10 in this table.
        /// </summary>
        private void SetAssignlivInProgressing(bool bInProcessing)
        {
            int i = 0;
            ulong iFlag = 0;
            string sFlag = string.Empty;
            MyCustomWinformControl.NetUSBServers obj = new MyCustomWinformControl.NetUSBServers();

            obj = SetReadActiveNetSvrLock();

            if (obj.MAC == 0)
                return;

            m_obtDeviceAssignlvi.BeginUpdate();

            for (i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
            {
                // The assign table keeps the MAC in column 10, one column later than the scan
                // table's 9. Using the wrong index would compare against a different field.
                sFlag = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[10].Data.ToString();

                iFlag = Convert.ToUInt64(sFlag);

                if (iFlag == obj.MAC)
                {
                    if (bInProcessing == true)
                    {
                        m_obtDeviceAssignlvi.TableModel[i, 0].Checked = true;
                        m_obtDeviceAssignlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING;
                        m_obtDeviceAssignlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                    else
                    {
                        m_obtDeviceAssignlvi.TableModel[i, 0].Checked = false;
                        m_obtDeviceAssignlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING + ".";
                        m_obtDeviceAssignlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                }
            }

            m_obtDeviceAssignlvi.EndUpdate();
        }

        /// <summary>
        /// Returns true when the selection list is empty. Before that, it restores the task buttons
        /// through SetTaskButtonUISafe and shows a dialog with no owner. Callers should stop the
        /// task on true. A null list throws.
        /// </summary>
        private bool LostSelectedItem(List<MyCustomWinformControl.NetUSBServers> Obj)
        {
            bool bLostItem = false;

            if (Obj.Count == 0)
            {
                bLostItem = true;

                SetTaskButtonUISafe();

                MessageBoxEx.Show(VelraNia.PreDefine.STR_SELECT_ITEM, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bLostItem;
        }

        /// <summary>
        /// A task counts as active only while m_ProgressBarWorker exists and reports IsBusy. With
        /// bShowMsg false, this is a silent check.
        /// </summary>
        private bool TaskIsActive(bool bShowMsg)
        {
            bool bIsactive = false;
            string sMessage = string.Empty;

            if ((m_ProgressBarWorker != null) && (m_ProgressBarWorker.IsBusy == true))
            {
                if (bShowMsg == true)
                {
                    sMessage = string.Format(" \"{0}\" is processing... ", m_RunTask.Fullname);

                    // The operation code is traced as eight hex digits. For example, an Operation
                    // of 26 appears as "<0x0000001A>ing...".
                    CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX, string.Format("<0x{0}>ing... {1}", ((uint)m_RunTask.Operation).ToString("X8"), sMessage));

                    MessageBoxEx.Show(sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                bIsactive = true;
            }

            return bIsactive;
        }

        /// <summary>
        /// Scans the selection in order and stops at the first station whose Same_segment is 0 and
        /// whose Name is not empty. That station's name is shown in the warning and the method
        /// returns true. Stations with no name are never reported.
        /// </summary>
        private bool IsDifferentSegment(List<MyCustomWinformControl.NetUSBServers> Obj)
        {
            bool bIsDiffSegment = false;
            MyCustomWinformControl.NetUSBServers item;

            foreach (MyCustomWinformControl.NetUSBServers each in Obj)
            {
                item = each;
                if ( item.Same_segment == 0 && System.String.IsNullOrEmpty(item.Name) == false)
                {
                    bIsDiffSegment = true;
                    MessageBoxEx.Show(string.Format("\"{0}\" {1}.", item.Name, VelraNia.PreDefine.STR_IS_DIFF_SEGMENT_WARNING), PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
            }

            return bIsDiffSegment;
        }

        private bool IsConnectedRemote(List<MyCustomWinformControl.NetUSBServers> Obj)
        {
            bool bIsConnectedRemote = false;
            MyCustomWinformControl.NetUSBServers item;

            foreach (MyCustomWinformControl.NetUSBServers each in Obj)
            {
                item = each;
                // A station whose Device_status equals 2 blocks the action. Only the first such
                // station is reported before the loop breaks.
                if (item.Device_status == 2)
                {
                    bIsConnectedRemote = true;
                    MessageBoxEx.Show(string.Format("\"{0}\" {1}.", item.Name, VelraNia.PreDefine.STR_IS_CONNECTED_WARNING), PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
            }

            return bIsConnectedRemote;
        }
        
        /// <summary>
        /// Checks the local computer name for underscores or other characters CommFun rejects.
        /// Either check alone is enough to return true, and the warning shows the local name.
        /// </summary>
        private bool IsUnderlineInLocalHostname()
        {
            bool bUnderlineInLocalHostname = false;

            if ((CommFun.IsExistUnderlineInLocalHostName() == true) || (CommFun.IsExistIllegalCharactersInLocalHostName() == true))
            {
                bUnderlineInLocalHostname = true;
                MessageBoxEx.Show(string.Format(PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING, CommFun.GetLocalHostName()), VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bUnderlineInLocalHostname;
        }

        private bool IsUnderlineInHostname()
        {
            bool bUnderlineInHostname = false;

            // This checks m_ActiveHostName instead of the local name. It uses the same warning
            // format string and the same true-means-stop result.
            if ((CommFun.IsExistUnderlineInHostName(m_ActiveHostName) == true) || (CommFun.IsExistIllegalCharactersInHostName(m_ActiveHostName) == true))
            {
                bUnderlineInHostname = true;
                MessageBoxEx.Show(string.Format(PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING, m_ActiveHostName), VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bUnderlineInHostname;
        }

        private bool IsOverSizeOfHostname()
        {
            bool bIsOverSizeOfHostname = false;

            // The length rule lives in CommFun.IsOverSizeInHostName. The warning here is a fixed
            // text that does not include the name.
            if (CommFun.IsOverSizeInHostName(m_ActiveHostName) == true)
            {
                bIsOverSizeOfHostname = true;
                MessageBoxEx.Show(PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bIsOverSizeOfHostname;
        }

        /// <summary>
        /// Used to monitor the error code when call API return  
        /// </summary>
        private void IsDeviceFailedItem()
        {
            string sMsg = string.Empty;
            string sServerName = string.Empty;
            ENUMERATED_FAILED_SERVER failedServer;

            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            // The whole drain runs under m_OperationLock, so other threads that take this lock
            // wait until the user has closed every queued dialog.
            lock (m_OperationLock)
            {
                try
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                    // Each entry is read with Peek and removed with Dequeue only after its dialog
                    // closes. This way the entry stays in the queue while its message is on
                    // screen. If showing throws, the entry and all later ones stay queued for the
                    // next call.
                    while (m_queueShowMsgForDeviceFailedItem.Count > 0)
                    {
                        failedServer = (ENUMERATED_FAILED_SERVER)m_queueShowMsgForDeviceFailedItem.Peek();
                        switch (failedServer.FailedType)
                        {
                            case ENUMERATED_FAILED_TYPE.DEVICE:
                                // Failures of type DEVICE show the MAC value from the entry,
                                // BYPORT adds the failed port, and every other type falls back to
                                // the old-style enumeration text.
                                sMsg = string.Format(PreDefine.STR_DEVICE_ENUMERATED_FAILED, failedServer.MAC);
                                break;
                            case ENUMERATED_FAILED_TYPE.DEVICE_BYPORT:
                                sMsg = string.Format(PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED, failedServer.MAC, failedServer.FailedPort);
                                break;
                            default:
                                sMsg = string.Format(PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED, failedServer.MAC);
                                break;
                        }
                        CommFun.DebugTrace(string.Format("> show message {0} {1}", m_queueShowMsgForDeviceFailedItem.Count, sMsg));
                        // This uses the standard MessageBox instead of MessageBoxEx, still owned
                        // by the main window.
                        MessageBox.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle), sMsg, VelraNia.PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        m_queueShowMsgForDeviceFailedItem.Dequeue();
                    }

                    CommFun.TraceMethodInfo(METHOD_STATUS.END);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex));
                }
            }
        }
    }
}
