/*
 * Runs a timed progress dialog for one task on a single server and shows the warning and error
 * boxes for device operations. CreateProgressBar stores the target through
 * SetWriteActiveNetSvrLock and then starts a BackgroundWorker, whose DoWork reads that server back
 * through SetReadActiveNetSvrLock, advances Dlg_Progress once per second and, if it runs to its
 * limit, treats the run as timed out: it stops the bar, shows a task-specific failure and
 * refreshes the lists. StopProgressBar and StopProgressBarEx undo the row markings and clear the
 * active server. Most message methods return at once after the device-does-not-exist warning has
 * been shown, and several use a flag that is cleared while their modal box is open, so only one
 * such box is on screen at a time. The Is… helpers check a precondition and warn when it fails,
 * returning true in that case.
 */
using System;
using System.Windows.Forms;
//---------------------------------------------
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;


// for powershell
using System.Management.Automation;
using System.Management.Automation.Runspaces;

using System.Threading;


using ObjectTable.Models;


using System.Runtime.CompilerServices;

using System.Net.Sockets;
using System.Runtime.InteropServices;

using System.Diagnostics;

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region "Create or Stop ProgressBar"

        /// <summary>
        /// Ends the current run: it cancels and disposes the worker, closes the dialog and, except
        /// for the enable-identify task, resets the rows, re-enables the check boxes and clears the
        /// active server. It is also called from DoWork on the worker thread, so UI work goes
        /// through Invoke. Any exception is logged and swallowed.
        /// </summary>
        public void StopProgressBar()
        {
            try
            {
                // Cleared first, so it is reset even if a later step throws.
                m_bExtensionOfTimeToCheckIsExistNetUSBServer = false;

                if (m_ProgressBarWorker != null)
                {
                    if (m_ProgressBarWorker.IsBusy == true)
                    {
                        // CancelAsync only sets CancellationPending. DoWork sees it at its next
                        // loop check, which can be up to one Sleep(1000) later.
                        m_ProgressBarWorker.CancelAsync();
                        Dlg_Progress.SetProgressClose(true);
                    }
                }

                // Closed again outside the busy check, so the dialog also closes when the worker
                // has already finished.
                Dlg_Progress.SetProgressClose(true);

                m_ProgressBarWorker.CancelAsync();
                m_ProgressBarWorker.Dispose();
                // A null field makes TaskIsActive return false and trips the first exit condition
                // in DoWork's loop.
                m_ProgressBarWorker = null;

                // The enable-identify task name is TASKITEM_IDENTIFY_CLIENT, a space and
                // bool.ToString(), so it ends in "True". The third argument ignores case. For that
                // task the rows stay marked and the active server is kept.
                if (String.Compare(m_RunTask.Fullname,
                                     String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) != 0)
                {
                    // Invoke blocks until the UI thread has run the delegate, so the rows are
                    // reset before the active server is replaced below.
                    this.Invoke(new InvokeShowProgressingDelegate(SetScanlivInProgressing), new object[] { false });
                    this.Invoke(new InvokeShowProgressingDelegate(SetAssignlivInProgressing), new object[] { false });
                    this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, true });

                    // Must come after the row updates, because they find their rows by the active
                    // server's MAC, which is read through SetReadActiveNetSvrLock.
                    SetWriteActiveNetSvrLock(new NetUSBServers());
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Does the same UI reset as StopProgressBar but leaves the worker and dialog alone. It
        /// then refreshes the server info, both device lists and the status bar. The rows are reset
        /// before the active server is replaced, for the same lookup reason.
        /// </summary>
        public void StopProgressBarEx()
        {
            this.Invoke(new InvokeShowProgressingDelegate(SetScanlivInProgressing), new object[] { false });
            this.Invoke(new InvokeShowProgressingDelegate(SetAssignlivInProgressing), new object[] { false });
            this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, true });

            SetWriteActiveNetSvrLock(new NetUSBServers());

            ShowServerInfo();
            this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
            this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
            this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
        }

        /// <summary>
        /// Starts a run without checking that the server exists and without setting the active
        /// server, so DoWork uses whatever server was last stored.
        /// </summary>
        public void CreateProgressBarEx(string sRunTask)
        {
            m_RunTask.Fullname = sRunTask;

            m_ProgressBarWorker = new BackgroundWorker();
            m_ProgressBarWorker.DoWork += new DoWorkEventHandler(ProgressBarWorker_DoWork);
            m_ProgressBarWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ProgressBarWorker_RunWorkerCompleted);
            m_ProgressBarWorker.WorkerReportsProgress = true;
            m_ProgressBarWorker.WorkerSupportsCancellation = true;

            if (m_ProgressBarWorker.IsBusy == false)
            {
                // DoWork uses the argument as its loop bound and sleeps 1000 ms per step, so 30
                // gives about 30 seconds before the timeout path runs.
                m_nProgressBarMaxNumber = 30;
                Dlg_Progress.StartProgress(sRunTask,
                                           m_nProgressBarMaxNumber);
                m_ProgressBarWorker.RunWorkerAsync(m_nProgressBarMaxNumber);
            }
        }

        /// <summary>
        /// Records the task, resets m_TaskResult and stores obj as the active server. A worker is
        /// started only when IsExistNetUSBServer returns true. Otherwise no worker is created,
        /// m_bContinueMultiThread is set and obj stays stored.
        /// </summary>
        public void CreateProgressBar(string sRunTask, NetUSBServers obj)
        {
            bool bIsExist = false;

            m_RunTask.Fullname = sRunTask;
            m_TaskResult = false;


            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            // Stored before the existence check and before any worker starts, because DoWork and
            // the row-marking methods read the server back through the lock rather than taking it
            // as an argument.
            SetWriteActiveNetSvrLock(obj);

            bIsExist = IsExistNetUSBServer();
            if (bIsExist == true)
            {
                CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, "Create In...");

                m_ProgressBarWorker = new BackgroundWorker();
                m_ProgressBarWorker.DoWork += new DoWorkEventHandler(ProgressBarWorker_DoWork);
                m_ProgressBarWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ProgressBarWorker_RunWorkerCompleted);
                m_ProgressBarWorker.WorkerReportsProgress = true;
                m_ProgressBarWorker.WorkerSupportsCancellation = true;

                // A freshly created worker is never busy, so StartProgressBar is always reached
                // here.
                if (m_ProgressBarWorker.IsBusy == false)
                {
                    StartProgressBar();
                }
            }
            else
            {
                m_bContinueMultiThread = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The server is read once at the start, so later changes to the
        /// active server do not affect the MAC used in its logs or in the failure message.
        /// </summary>
        private void ProgressBarWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            NetUSBServers obj = new NetUSBServers();
            string sMAC_Address = string.Empty;

            obj = SetReadActiveNetSvrLock();
            sMAC_Address = CommFun.Uint2MacAddress(obj.MAC);

            this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            // The check boxes are disabled for the whole run. StopProgressBar and
            // StopProgressBarEx re-enable them.
            this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });

            CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, String.Format("DoWork Argument {0} {1}", e.Argument, m_RunTask.Fullname));

            // There is one step per second. Each step first checks three exits: StopProgressBar
            // nulled the field, the dialog was closed, or cancellation was requested. An early
            // exit sets e.Cancel and returns, which skips the timeout handling below.
            for (int i = 0; i < (int)e.Argument; i++)
            {
                if (m_ProgressBarWorker == null ||
                    Dlg_Progress.m_bClose == true ||
                    ((BackgroundWorker)sender).CancellationPending)
                {
                    CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC_Address, "DoWork e.Cancel <1>...");
                    e.Cancel = true;
                    return;
                }
                else
                {
                    CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC_Address, String.Format("Running: {0}. {1}", i, m_RunTask.Fullname));
                    // The bar shows 0 up to Argument-1. With 30 steps the last value set is 29.
                    Dlg_Progress.SetValue(i);
                    Thread.Sleep(1000);
                }
            }

            // If (m_ProgressBarWorker.IsBusy) = Task is runing, but no finished...
            if (m_ProgressBarWorker.IsBusy == true)
            {
                // Create MessageBox...
                // Message = MAC Address + Message
                CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC_Address, String.Format("{0} Task Timeout...\n", m_RunTask.Fullname));
                // This path is reached only after every step ran without an exit, because IsBusy
                // stays true while DoWork is executing. It is the timeout path, and
                // StopProgressBar here normally nulls the field.
                StopProgressBar();
                // Uses the server read at the start, because StopProgressBar has just replaced the
                // active server with a new instance.
                ShowReturnFailedMessage(obj);
                m_bContinueMultiThread = true;
                ShowServerInfo();
                // These refreshes run on the UI thread through Invoke, because this code is on the
                // worker thread.
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));
                this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
            }

            // After the timeout path the field is normally null, so this is skipped and e.Cancel
            // stays false. The check only guards against dereferencing a null field.
            if (m_ProgressBarWorker != null)
            {
                if (m_ProgressBarWorker.CancellationPending)
                {
                    CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC_Address, "DoWork e.Cancel <2>...");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Raised after DoWork returns, whether the run finished, timed out or was cancelled.
        /// Closing the dialog again covers the cases where StopProgressBar was not called.
        /// </summary>
        private void ProgressBarWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Dlg_Progress.SetProgressClose(true);
            this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
        }

        #endregion "Create or Stop ProgressBar"

        #region "ShowReturnFailedMessage"

        /// <summary>
        /// Picks an error text by comparing the task name case-insensitively. Most texts are filled
        /// with the trimmed name, the dotted IP and the MAC. The hotkey task and unknown names use
        /// fixed strings. Nothing is shown once the device-does-not-exist warning has been raised.
        /// </summary>
        private void ShowReturnFailedMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            // Show Message
            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_UNASSIGN_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_ASSIGN_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_UPDATE_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_NETWORK, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_NETWORK_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RENAME, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_RENAME_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_SETLOCATION, true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_SETLOCATION_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_HOTKEY, true) == 0)
            {
                sMessage = PreDefine.STR_SVR_SETHOTKEY_ERROR;
            }
            else if (String.Compare(m_RunTask.Fullname,
                                    String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else if (String.Compare(m_RunTask.Fullname,
                                    String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), true) == 0)
            {
                sMessage = string.Format(PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR,
                    obj.Name.Trim(),
                    CommFun.Uint2IPaddress(obj.IP),
                    CommFun.Uint2MacAddress(obj.MAC));
            }
            else
            {
                // Any task name not listed above gets the generic return error.
                sMessage = PreDefine.STR_RETURN_ERROR;
            }

            try
            {
                // The owner window is taken from the process's main window handle, not from this
                // control. If the box cannot be shown, the exception text goes to a plain
                // MessageBox.
                MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_ERROR, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex1)
            {
                System.Windows.Forms.MessageBox.Show(ex1.ToString());
            }
        }

        #endregion "ShowReturnFailedMessage"

        #region "ShowBusyMessage"

        /// <summary>
        /// Shows the busy warning only while the flag is true. The flag is cleared for the life of
        /// the modal box and restored in finally, so a second call while the box is open returns
        /// silently, and a failure to show still re-arms it.
        /// </summary>
        private void ShowServiceBusyMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowServiceBusyMessageIsClosed == true)
            {
                try
                {
                    m_bShowServiceBusyMessageIsClosed = false;

                    sMessage = String.Format(PreDefine.STR_SERVICE_BUSY_WARNING, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowServiceBusyMessageIsClosed = true;
                }
            }
        }

        /// <summary>
        /// This follows the same one-box-at-a-time flag pattern as the service-busy warning, using
        /// its own flag, so network and service warnings can be on screen together.
        /// </summary>
        private void ShowNetworkBusyMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowNetworkBusyMessageIsClosed == true)
            {
                try
                {
                    m_bShowNetworkBusyMessageIsClosed = false;

                    sMessage = String.Format(PreDefine.STR_NETWORK_BUSY_WARNING, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowNetworkBusyMessageIsClosed = true;
                }
            }
        }

        /// <summary>
        /// The timeout text is fixed, so obj is only passed through and not used in the message.
        /// </summary>
        private void ShowOperationTimeoutMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowOperationTimeoutMessageIsClosed == true)
            {
                try
                {
                    m_bShowOperationTimeoutMessageIsClosed = false;

                    sMessage = PreDefine.STR_OPERATION_TIMEOUT;
                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowOperationTimeoutMessageIsClosed = true;
                }
            }
        }

        /// <summary>
        /// The remote-host warning names the server by trimmed name, IP and MAC, and is guarded by
        /// its own flag.
        /// </summary>
        private void ShowRemoteHostBusyMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowRemoteHostBusyMessageIsClosed == true)
            {
                try
                {
                    m_bShowRemoteHostBusyMessageIsClosed = false;

                    sMessage = String.Format(PreDefine.STR_REMOTE_HOST_BUSY, obj.Name.Trim(), CommFun.Uint2IPaddress(obj.IP), CommFun.Uint2MacAddress(obj.MAC));

                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowRemoteHostBusyMessageIsClosed = true;
                }
            }
        }

        /// <summary>
        /// The local-host warning uses a fixed text, and its flag keeps repeated calls from
        /// stacking boxes.
        /// </summary>
        private void ShowLocalHostBusyMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowLocalHostBusyMessageIsClosed == true)
            {
                try
                {
                    m_bShowLocalHostBusyMessageIsClosed = false;

                    sMessage = PreDefine.STR_LOCAL_HOST_BUSY;
                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowLocalHostBusyMessageIsClosed = true;
                }
            }
        }

        /// <summary>
        /// Announces a firmware update at most once per server. After the box is dismissed, obj is
        /// stored as the last announced server. Later calls return early while the automation
        /// server's MAC equals the stored one and is not UInt64.MinValue.
        /// </summary>
        private void ShowFWUpdatingMessage(NetUSBServers obj, MessageBoxIcon msgICON)
        {
            string sMessage = String.Empty;

            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowFWUpdatingMessageIsClose == true)
            {
                if (m_OldAutomationFWupdateServer.MAC == m_AutomationFWUpdateServer.MAC &&
                    m_AutomationFWUpdateServer.MAC != UInt64.MinValue)
                {
                    return;
                }

                try
                {
                    m_bShowFWUpdatingMessageIsClose = false;

                    sMessage = PreDefine.STR_FW_UPDATE_IN_PROGRESS;
                    // Called directly rather than through Invoke, before the modal box opens, so
                    // the check boxes stay disabled while the user reads it.
                    SetCheckBox_ToEnabledAll(TABLE_ID.ALL, false);
                    MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.GUI_WINDOWNAME, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    m_OldAutomationFWupdateServer = obj;
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowFWUpdatingMessageIsClose = true;
                }
            }
        }

        /// <summary>
        /// Not gated by any flag, so every call shows a box, even after the device-does-not-exist
        /// warning.
        /// </summary>
        private void ShowCanNotBeExecutedMessage(String sMessage)
        {
            try
            {
                MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Not gated itself, so each call shows a box. It sets the suppress flag before showing, so
        /// the gated warnings called while this box is open, and afterwards while the flag stays
        /// set, return at once.
        /// </summary>
        private void ShowDeviceDoesNotExistMessage(NetUSBServers obj)
        {
            string sMessage = String.Empty;

            try
            {
                sMessage = String.Format(PreDefine.STR_DEVICE_DOES_NOT_EXIST,
                                         obj.Name.Trim(),
                                         CommFun.Uint2IPaddress(obj.IP),
                                         CommFun.Uint2MacAddress(obj.MAC));

                m_bShowDeviceDoesNotExistMessage = true;
                m_bContinueMultiThread = true;

                MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Acts only for the enable-identify task. When dlg_Message was closed with Cancel, it
        /// starts a new run that disables identify on the same server. The flag keeps calls made
        /// during that start from re-entering.
        /// </summary>
        private void ShowDeviceStopIdentifyMessage(NetUSBServers obj)
        {
            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }

            if (m_bShowStopDeviceIdentifyMessage == true)
            {
                try
                {
                    m_bShowStopDeviceIdentifyMessage = false;

                    if (String.Compare(m_RunTask.Fullname,
                                       String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
                    {
                        String.Format(PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR,
                                      obj.Name.Trim(),
                                      CommFun.Uint2IPaddress(obj.IP),
                                      CommFun.Uint2MacAddress(obj.MAC));

                        if (dlg_Message.DialogResult == DialogResult.Cancel)
                        {
                            // Task 1 - identify client
                            CommFun.DebugTrace(">>>>>>>>>>>> Stop identify client1");
                            // CreateProgressBar overwrites m_RunTask.Fullname and the active
                            // server and creates a new worker, so the current task changes to the
                            // disable-identify one.
                            CreateProgressBar(String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), obj);
                        }
                    }

                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_bShowStopDeviceIdentifyMessage = true;
                }
            }
        }

        /// <summary>
        /// Updates every scan-table row whose column 9 holds the active server's MAC, not only the
        /// first match. True ticks column 0 and sets the processing text and image in column 2.
        /// False unticks it and sets the processing text with a trailing "." and the same image. It
        /// returns at once when the active MAC is UInt64.MinValue.
        /// </summary>
        private void SetScanlivInProgressing(bool bInProcessing)
        {
            NetUSBServers obj = new NetUSBServers();

            obj = SetReadActiveNetSvrLock();
            if (obj.MAC == UInt64.MinValue)
            {
                return;
            }

            //------------------------------------------------------------------
            //listview update graphic effect
            //------------------------------------------------------------------
            m_obtDeviceScanlvi.BeginUpdate();

            for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
            {
                string sMac = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[9].Data.ToString();

                // The cell holds the MAC as a decimal number, not as a formatted address. For
                // example, "1234" parses to 1234 and is compared with obj.MAC.
                ulong mac = Convert.ToUInt64(sMac);

                if (mac == obj.MAC)
                {
                    if (bInProcessing == true)
                    {
                        m_obtDeviceScanlvi.TableModel[i, 0].Checked = true;

                        m_obtDeviceScanlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING;
                        m_obtDeviceScanlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                    else
                    {
                        //  Complete
                        m_obtDeviceScanlvi.TableModel[i, 0].Checked = false;
                        m_obtDeviceScanlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING + ".";
                        m_obtDeviceScanlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                }
            }

            // Pairs with BeginUpdate, so the table repaints once after all rows are changed.
            m_obtDeviceScanlvi.EndUpdate();
        }

        /// <summary>
        /// Does the same as SetScanlivInProgressing for the assignment table, matching on column 9
        /// and writing columns 0 and 2.
        /// </summary>
        private void SetAssignlivInProgressing(bool bInProcessing)
        {
            NetUSBServers obj = new NetUSBServers();

            obj = SetReadActiveNetSvrLock();
            if (obj.MAC == UInt64.MinValue)
            {
                return;
            }

            //------------------------------------------------------------------
            //listview update graphic effect
            //------------------------------------------------------------------
            m_obtDeviceAssignlvi.BeginUpdate();

            for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
            {
                string sMac = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[9].Data.ToString();

                ulong mac = Convert.ToUInt64(sMac);

                if (mac == obj.MAC)
                {
                    if (bInProcessing == true)
                    {
                        m_obtDeviceAssignlvi.TableModel[i, 0].Checked = true;

                        m_obtDeviceAssignlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING;
                        m_obtDeviceAssignlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                    else
                    {
                        //  Complete
                        m_obtDeviceAssignlvi.TableModel[i, 0].Checked = false;
                        m_obtDeviceAssignlvi.TableModel[i, 2].Text = PreDefine.STR_PROCESSING + ".";
                        m_obtDeviceAssignlvi.TableModel[i, 2].Image = VelraNiaTopLevel.PROCESSING;
                    }
                }
            }

            m_obtDeviceAssignlvi.EndUpdate();
        }

        /// <summary>
        /// Returns true when no server is selected. In that case it refreshes the task buttons
        /// before warning, so they reflect the empty selection.
        /// </summary>
        private bool LostSelectedItem(List<NetUSBServers> Obj)
        {
            bool bLost = false;

            if (Obj.Count == 0)
            {
                bLost = true;

                SetTaskButtonUISafe();
                MessageBoxEx.Show(PreDefine.STR_SELECT_ITEM,
                                  PreDefine.STR_WARNING,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
            }

            return bLost;
        }

        /// <summary>
        /// A task counts as active only while the worker exists and IsBusy is true. Because
        /// StopProgressBar nulls the field, a stopped run never counts. The debug trace writes
        /// Operation as eight hex digits, so 26 becomes 0000001A.
        /// </summary>
        private bool TaskIsActive(bool bShowMsg)
        {
            bool bActive = false;
            string msg = String.Empty;

            if (m_ProgressBarWorker != null)
            {
                if (m_ProgressBarWorker.IsBusy == true)
                {
                    if (bShowMsg == true)
                    {
                        msg = String.Format(" \"{0}\" is processing... ", m_RunTask.Fullname);

                        CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX, String.Format("<0x{0}>ing... {1}", ((UInt32)m_RunTask.Operation).ToString("X8"), msg));
                        MessageBoxEx.Show(msg, 
                                          PreDefine.STR_WARNING, 
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    bActive = true;
                }
            }

            return bActive;
        }

        /// <summary>
        /// Stops at the first server with Same_segment equal to 0 and a non-empty name, and warns
        /// about that server only. Unnamed servers are skipped, and an empty list returns false.
        /// </summary>
        private bool IsDifferentSegment(List<NetUSBServers> Obj)
        {
            NetUSBServers obj = new NetUSBServers();

            bool bIs = false;

            for (int i = 0; i < Obj.Count; i++)
            {
                obj = Obj[i];
                if ((obj.Same_segment == 0) && !(String.IsNullOrEmpty(obj.Name) == true))
                {
                    bIs = true;
                    MessageBoxEx.Show(String.Format("\"{0}\" {1}.", obj.Name, PreDefine.STR_IS_DIFF_SEGMENT_WARNING), 
                                      PreDefine.STR_WARNING, 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcon.Warning);
                    break;
                }
            }

            return bIs;
        }

        /// <summary>
        /// Returns true at the first server whose Device_status equals WAIT_REMOTE, after warning
        /// about it. Later servers are not checked.
        /// </summary>
        private bool IsConnectedRemote(List<NetUSBServers> Obj)
        {
            NetUSBServers obj = new NetUSBServers();

            bool bIs = false;

            for (int i = 0; i < Obj.Count; i++)
            {
                obj = Obj[i];

                if (obj.Device_status == (uint)ODR10DLL.STATUS.WAIT_REMOTE)
                {
                    bIs = true;

                    String msg = String.Format("\"{0}\" {1}.", obj.Name, PreDefine.STR_IS_CONNECTED_WARNING);
                    MessageBoxEx.Show(msg, 
                                      PreDefine.STR_WARNING, 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcon.Warning);
                    break;
                }
            }

            return bIs;
        }

        /// <summary>
        /// Checks the local computer name. Either an underscore or an illegal character triggers
        /// the same warning, which shows that name.
        /// </summary>
        private bool IsUnderlineInLocalHostname()
        {
            bool boolRet = false;
            if (CommFun.IsExistUnderlineInLocalHostName() ||
                CommFun.IsExistIllegalCharactersInLocalHostName())
            {
                boolRet = true;

                MessageBoxEx.Show(String.Format(PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING, 
                    CommFun.GetLocalHostName()), PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return boolRet;
        }

        /// <summary>
        /// Applies the same two checks to m_ActiveHostName instead of the local name.
        /// </summary>
        private bool IsUnderlineInHostname()
        {
            bool boolRet = false;
            if (CommFun.IsExistUnderlineInHostName(m_ActiveHostName) ||
                CommFun.IsExistIllegalCharactersInHostName(m_ActiveHostName))
            {
                boolRet = true;

                MessageBoxEx.Show(String.Format(PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING, 
                    m_ActiveHostName), PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return boolRet;
        }

        /// <summary>
        /// Only the length of m_ActiveHostName is checked here, and the warning text does not
        /// include the name.
        /// </summary>
        private bool IsOverSizeOfHostname()
        {
            bool boolRet = false;
            if (CommFun.IsOverSizeInHostName(m_ActiveHostName))
            {
                boolRet = true;
                MessageBoxEx.Show(PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return boolRet;
        }

        /// <summary>
        /// Drains the failed-enumeration queue under m_OperationLock. The lock is held across every
        /// modal box, so other code taking that lock waits until all boxes are dismissed.
        /// </summary>
        private void IsDeviceFailedItem()
        {
            string sMessage = String.Empty;
            ENUMERATED_FAILED_SERVER obj;

            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);

            lock (m_OperationLock)
            {
                try
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                    while (m_queueShowMsgForDeviceFailedItem.Count > 0)
                    {
                        // Peek and then Dequeue after the box, so an item leaves the queue only
                        // once its message has been shown. If showing throws, the catch ends the
                        // loop and the item stays for the next call.
                        obj = (ENUMERATED_FAILED_SERVER)m_queueShowMsgForDeviceFailedItem.Peek();
                        switch (obj.FailedType)
                        {
                            case ENUMERATED_FAILED_TYPE.DEVICE:
                                sMessage = String.Format(PreDefine.STR_DEVICE_ENUMERATED_FAILED,
                                                         obj.MAC);
                                break;

                            case ENUMERATED_FAILED_TYPE.DEVICE_BYPORT:
                                sMessage = String.Format(PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED,
                                                         obj.MAC,
                                                         obj.FailedPort);
                                break;

                            // Any failure type other than DEVICE and DEVICE_BYPORT gets the older
                            // message format, which shows only the MAC.
                            default:
                                sMessage = String.Format(PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED,
                                                         obj.MAC);
                                break;
                        }

                        CommFun.DebugTrace(String.Format("> show message {0} {1}", m_queueShowMsgForDeviceFailedItem.Count, sMessage));
                        MessageBoxEx.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), sMessage, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        m_queueShowMsgForDeviceFailedItem.Dequeue();
                    }
                    CommFun.TraceMethodInfo(METHOD_STATUS.END);
                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(String.Format("Exception = {0}", ex));
                }
            }
        }

        #endregion "ShowBusyMessage"
    }
}
