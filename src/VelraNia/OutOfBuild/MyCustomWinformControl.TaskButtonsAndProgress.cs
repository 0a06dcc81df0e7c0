/*
 * Runs the station toolbar buttons and the background work they start, working on the stations
 * ticked in the active table. Each button runs a fixed chain of guard checks, and the first check
 * that reports a problem ends the handler. A passing handler then opens a dialog for the first
 * selected station, starts one task through CreateProgressBar, or queues several stations for
 * MultiTaskThread. A single task stores its name in m_RunTask.Fullname and its target through
 * SetWriteActiveNetSvrLock; StartProgressBar picks a step count, calls the matching request method
 * and starts a BackgroundWorker that counts one step per second until it is cancelled or the count
 * runs out. MultiTaskThread takes queued stations one at a time under m_MultiTaskLock and waits
 * for m_bContinueMultiThread before removing each one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Threading; 
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region Event Handler
        #region Scan lbItem Button
        private void _fBTN_Search_Click(object sender, EventArgs e)
        {
            // m_dt2 holds the time of the last accepted click and changes only when a click is
            // accepted, so a burst is measured from its first click. For example, clicks at 0 s, 2
            // s and 4 s start a scan at 0 s and 4 s but not at 2 s.
            m_dt1 = DateTime.Now;
            if ((m_dt1 - m_dt2) > TimeSpan.FromSeconds(3)) // first click and search click filter
            {
                StartBackgroundTask_SearchStations();
                m_dt2 = m_dt1;
            }
        }

        /// <summary>
        /// Ticks or clears every row of whichever table is active; the task handlers read that
        /// selection through GetSelectItem.
        /// </summary>
        private void _fBTN_SelectAll_Click(object sender, EventArgs e)
        {
            SetCheckBox_ToCheckedAll_ByActiveTable(true);
        }

        private void _fBTN_UnSelectAll_Click(object sender, EventArgs e)
        {
            SetCheckBox_ToCheckedAll_ByActiveTable(false);
        }

        private void _fBTN_Assign_Click(object sender, EventArgs e)
        {
            // The selection is read before any check runs. Every later guard and the queued task
            // use this same list.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.ASSIGN))
                return;

            // <1> check underline in hostname 
            if (IsUnderlineInHostname())
                return;

            // <2> check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <3> check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <4> check the "isRemote" filter
            if (IsConnectedRemote(vector)) return;

            // <5> Check Servers selected compared with Active Server (/24 segment)
            if (IsDifferentSegment(vector))
                return;

            // <6> assign selected USB servers
            DialogResult dr;
            // Only Yes starts the work. Assign always goes through the queue thread, even for one
            // station, so each station gets the firmware check in MultiTaskThread.
            dr = MessageBoxEx.Show(
                PreDefine.STR_ASSIGN,
                PreDefine.STR_INFORMATION,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                StartMultiTaskThread(PreDefine.TASKITEM_ASSIGN, vector);
            }
        }

        private void _fBTN_UnAssign_Click(object sender, EventArgs e)
        {
            // Unassign runs only the lost-selection and active-task checks. It skips
            // CanBeExecuted, the remote check and the segment check that assign uses.
            List<NetUSBServers> vector = GetSelectItem();

            // <1> check the "Lost Selected Item" filter    
            if (LostSelectedItem(vector))
                return;

            // <2> check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // unassign selected USB servers
            if (vector.Count == 1)
            {
                // Both branches show the same prompt and start the same single-station task, so a
                // single station's connection status does not change what happens.
                if ((vector[0].Server_status == (uint)CONNECT_STS_TYPE.CONNECT_SERVER) ||
                    (vector[0].Server_status == (uint)CONNECT_STS_TYPE.LOSE_CONNECTION))
                {
                    DialogResult dr;
                    dr = MessageBoxEx.Show(
                        PreDefine.STR_UNASSIGN,
                        PreDefine.STR_INFORMATION,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        CreateProgressBar(PreDefine.TASKITEM_UNASSIGN, vector[0]);
                    }
                }
                else
                {
                    DialogResult dr;
                    dr = MessageBoxEx.Show(
                        PreDefine.STR_UNASSIGN,
                        PreDefine.STR_INFORMATION,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        CreateProgressBar(PreDefine.TASKITEM_UNASSIGN, vector[0]);
                    }
                }
            }
            else
            {
                // Two or more stations are queued for MultiTaskThread, which unassigns them one
                // after another.
                DialogResult dr;
                dr = MessageBoxEx.Show(
                    PreDefine.STR_UNASSIGN,
                    PreDefine.STR_INFORMATION,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    StartMultiTaskThread(PreDefine.TASKITEM_UNASSIGN, vector);
                }
            }
        }

        private void _fBTN_Ranme_Click(object sender, EventArgs e)
        {
            // Rename acts only on vector[0]; other ticked stations are ignored once the checks
            // pass.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.RENAME))
                return;

            // <1> check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> check Servers selected compared with Active Server(/24 segment)
            if (IsDifferentSegment(vector))
                return;

            // <5> show rename window
            Dlg_Rename Dlg_rename = new Dlg_Rename();
            // The dialog receives the first selected station and handles the rename from there.
            Dlg_rename.OnShowDialog(vector[0]);
        }

        private void _fBTN_Network_Click(object sender, EventArgs e)
        {
            // Unlike rename, restart and firmware update, this handler runs no segment check
            // before opening the dialog.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.NETWORK))
                return;

            // <1> Check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> Check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> open network window
            Dlg_Network Dlg_Network = new Dlg_Network();
            Dlg_Network.OnShowDialog(vector[0]);
        }

        private void _fBTN_Restart_Click(object sender, EventArgs e)
        {
            // Restart acts only on the first selected station, as a single progress-bar task
            // rather than through the queue.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.RESTART))
                return;

            // <1> Check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> Check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> check Servers selected compared with Active Server(/24 segment)
            if (IsDifferentSegment(vector))
                return;

            // <5> restart selected USB servers   
            DialogResult dr;
            dr = MessageBoxEx.Show(
                PreDefine.STR_RESTART,
                PreDefine.STR_INFORMATION,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // Starts a single task for the first selected station. StartProgressBar calls
                // SetServerRestart for this task name.
                CreateProgressBar(PreDefine.TASKITEM_RESTARTDEVICE, vector[0]);
            }
        }

        private void _fBTN_UpdateFW_Click(object sender, EventArgs e)
        {
            // The firmware dialog gets only the first selected station. StartProgressBar starts no
            // request method for the update task name, so the update itself is started elsewhere.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.UPDATE_FW))
                return;

            // <1> Check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> Check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> check Servers selected compared with Active Server(/24 segment)
            if (IsDifferentSegment(vector))
                return;

            // <5> show Update Firmware window
            Dlg_UpdateFW Dlg_fw = new Dlg_UpdateFW();
            Dlg_fw.OnShowDialog(vector[0]);
        }

        private void _fBTN_PWD_Click(object sender, EventArgs e)
        {
            // Password changes apply to the first selected station only.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.PWD))
                return;

            // <1> Check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> Check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> check Servers selected compared with Active Server(/24 segment)
            if (IsDifferentSegment(vector))
                return;

            Dlg_Password dlg_Pwd;
            Dlg_ChangePassword dlg_ChangePwd;

            // A station with a non-blank password must first pass the current-password dialog with
            // OK before the change dialog opens. A blank or all-space password goes straight to
            // the change dialog.
            if (!string.IsNullOrEmpty(vector[0].Password.Trim()))
            {
                dlg_Pwd = new Dlg_Password();
                if (dlg_Pwd.OnShowDialog(vector[0]) == DialogResult.OK)
                {
                    dlg_ChangePwd = new Dlg_ChangePassword();
                    dlg_ChangePwd.OnShowDialog(vector[0]);
                }
            }
            else
            {
                dlg_ChangePwd = new Dlg_ChangePassword();
                dlg_ChangePwd.OnShowDialog(vector[0]);
            }
        }

        private void _fBTN_SetLocation_Click(object sender, EventArgs e)
        {
            // Location is set on the first selected station only, after the same four checks used
            // by rename.
            List<NetUSBServers> vector = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.SETLOCATION))
                return;

            // <1> Check the "Lost Selected Item" filter
            if (LostSelectedItem(vector))
                return;

            // <2> Check the "isTaskActive" filter
            if (TaskIsActive(true)) return;

            // <3> check the "isRemote" filter
            if (IsConnectedRemote(vector))
                return;

            // <4> check Servers selected compared with Active Server(/24 segment)
            if (IsDifferentSegment(vector))
                return;

            // <5> show Set Location window
            Dlg_SetLocation Dlg_setlocation = new Dlg_SetLocation();
            Dlg_setlocation.OnShowDialog(vector[0]);
        }
        #endregion

        #region Search Client Button
        private void _fBTN_SearchClient_Click(object sender, EventArgs e)
        {
            // Keeps at most one search dialog. A handle of IntPtr.Zero counts as closed, so a new
            // dialog is built on the active table; otherwise the open dialog is brought to front.
            if (m_dlgSearchclient == null)
            {
                m_dlgSearchclient = new Dlg_SearchClient();
                m_dlgSearchclient.OnShowDialog(m_ActiveTable);
            }
            else
            {
                if (m_dlgSearchclient.m_Handle == IntPtr.Zero)
                {
                    m_dlgSearchclient = new Dlg_SearchClient();
                    m_dlgSearchclient.OnShowDialog(m_ActiveTable);
                }
                else
                {
                    m_dlgSearchclient.Focus();
                }
            }
        }

        private void _fBTN_IdentifyClient_Click(object sender, EventArgs e)
        {
            // Identify skips CanBeExecuted and the remote check but keeps the lost-selection,
            // active-task and segment checks.
            List<NetUSBServers> vector = GetSelectItem();

            if (LostSelectedItem(vector))
                return;

            if (TaskIsActive(true)) return;

            if (IsDifferentSegment(vector))
                return;
            else
            {
                // The task name is the identify item followed by " True", because a bool formats
                // as True or False. StartProgressBar matches this exact text, case-insensitively,
                // to pick the 182-step start branch, and StopProgressBar uses it to leave the
                // lists in progress mode.
                CreateProgressBar(string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), vector[0]);

                // The message dialog opens after the identify task has started. Closing it with
                // Cancel starts a second task named with " False", which calls
                // SetServerIdentify(false).
                dlg_Message = new Dlg_Message();
                dlg_Message.OnShowDialog(vector[0]);
                if (dlg_Message.DialogResult == DialogResult.Cancel)
                {
                    CommFun.DebugTrace(">>>>>>>>>>>> Stop identify client1");
                    CreateProgressBar(string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), vector[0]);
                }
            }
        }
        #endregion
        #endregion

        #region Multi-Task Thread
        private void StartMultiTaskThread(string sRunTask, List<NetUSBServers> obj)
        {
            // The task name and the active host name are recorded before the alive check, so
            // MultiTaskThread reads them when it starts.
            m_RunTask.Fullname = sRunTask;
            m_SelHostName = m_ActiveHostName;

            // <1> add multi-server into queue
            if (m_MultiTaskThread != null)
            {
                // While a previous queue thread is still running, the new selection is dropped,
                // not merged into the running queue.
                if (m_MultiTaskThread.IsAlive)
                {
                    CommFun.DebugTrace("<<<m_MultiTaskThread IsAlive>>>");
                    return;
                }
            }

            // Stations are appended to m_listMultiTask; MultiTaskThread always takes them from the
            // head of the list.
            for (int i = 0; i < obj.Count; i++)
            {
                this.m_listMultiTask.Add(obj[i]);
                CommFun.DebugTrace(m_RunTask.Operation, CommFun.Uint2MacAddress(obj[i].MAC),
                    string.Format("Added Queue size= {0}, {1}.", this.m_listMultiTask.Count, m_RunTask.Fullname));
            }

            // <2> start thread
            m_bMulitTaskThreadRunning = false;
            // A new background thread is created each time, so an unfinished queue does not keep
            // the process alive on exit.
            m_MultiTaskThread = new Thread(new ThreadStart(MultiTaskThread));
            m_MultiTaskThread.IsBackground = true;
            m_MultiTaskThread.Start();
        }

        private void MultiTaskThread()
        {
            CommFun.DebugTrace(DEBUG_TAG.MULITTASK, ">>>>");

            // Each station starts again from the task name in tempRunTask, because the
            // update-and-assign path replaces m_RunTask.Fullname with the firmware update name.
            RunTaskObj tempRunTask = this.m_RunTask;
            string szMAC = string.Empty;
            // bAlerted makes the firmware prompt appear once per run. The answer is kept in
            // taskFWUpdateCategory and reused for every later station whose firmware is also
            // older. For example, with three older stations and a No answer, all three become
            // DoNothing and are removed without a task.
            bool bAlerted = false;

            TaskType taskCategory = TaskType.None;
            TaskType taskFWUpdateCategory = TaskType.None;
            // Each pass ends with RemoveAt(i) and i--, so i stays at 0 and the loop always works
            // on the head station. The loop ends when the list is empty, and Count is read again
            // on every pass.
            for (int i = 0; i < m_listMultiTask.Count; i++)
            {
                // The lock is held for one station at a time. Monitor.Wait inside releases it
                // while waiting, which lets DeleteMultiTaskThread pulse the same object.
                lock (m_MultiTaskLock)
                {
                    // Cleared before the station's task starts. The loop below waits until this
                    // becomes true.
                    m_bContinueMultiThread = false;
                    m_bMulitTaskThreadRunning = true;

                    // <2-1> define category task
                    szMAC = CommFun.Uint2MacAddress(m_listMultiTask[i].MAC);

                    // <2-2> define assign task
                    String szFWtoBeUpgrade = string.Empty;
                    String szAlertMsg = string.Empty;
                    m_RunTask.Fullname = tempRunTask.Fullname;
                    // Only assign checks firmware. Unassign maps straight to UnAssign, and any
                    // other name leaves taskCategory unchanged, which reaches the final else
                    // branch.
                    if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
                    {
                        // Returns how the station's firmware compares with the host, and gives the
                        // firmware to install through szFWtoBeUpgrade, which is used only on the
                        // update-and-assign path.
                        FW_VERIFY_CONDITION_ENUM eve = GetFWVerifyCondition(m_listMultiTask[i], out szFWtoBeUpgrade);

                        switch (eve)
                        {
                            case FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST");
                                taskCategory = TaskType.Assign;
                                break;
                            case FW_VERIFY_CONDITION_ENUM.CLIENT_OLDER_THAN_HOST:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.CLIENT_OLDER_THAN_HOST");

                                // -> Prompting user whether or not want to auto upgrade FW
                                // use flag bAlerted for alert User one time only and rest are just process
                                if (!bAlerted)
                                {
                                    bAlerted = true;
                                    szAlertMsg = PreDefine.STR_FW_NEED_TO_BE_UPGRADE;

                                    // The prompt is owned by the process main window, because this
                                    // runs on the queue thread rather than inside a form.
                                    DialogResult dr = MessageBoxEx.Show(
                                        new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), szAlertMsg,
                                        PreDefine.STR_INFORMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                    if (dr == DialogResult.Yes)
                                    {
                                        CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX, "DialogResult.Yes");
                                        taskCategory = TaskType.UpdateAndAssign;
                                        taskFWUpdateCategory = TaskType.UpdateAndAssign;
                                    }
                                    else
                                    {
                                        taskCategory = TaskType.DoNothing;
                                        taskFWUpdateCategory = TaskType.DoNothing;
                                    }
                                }
                                else
                                {
                                    taskCategory = taskFWUpdateCategory;
                                }

                                break;
                            case FW_VERIFY_CONDITION_ENUM.CLIENT_NEWER_THAN_HOST:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.CLIENT_NEWER_THAN_HOST");
                                taskCategory = TaskType.Assign;
                                break;
                            case FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH");
                                taskCategory = TaskType.None;
                                break;
                            case FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST");
                                taskCategory = TaskType.Assign;
                                break;
                            default:
                                CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                                    "FW_VERIFY_CONDITION_ENUM.NODEFINE");
                                taskCategory = TaskType.Assign;
                                break;
                        }

                    }
                    else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
                    {
                        taskCategory = TaskType.UnAssign;
                    }

                    // <2-3> constructor task
                    this.Invoke(new InvokeMethodDelegate(this.SetCheckBox_CheckedItemToInProgressing));

                    if (taskCategory == TaskType.UnAssign ||
                        taskCategory == TaskType.Assign)
                    {
                        CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
                    }
                    else if (taskCategory == TaskType.UpdateAndAssign)
                    {
                        // The name is switched to the firmware update task, so StartProgressBar
                        // only starts the bar and issues no assign request. SetServerUpdateFW then
                        // sends the image.
                        m_RunTask.Fullname = PreDefine.TASKITEM_UPDATEFW;

                        CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
                        SetServerUpdateFW(m_listMultiTask[i], szFWtoBeUpgrade);

                        // The flag is set after CreateProgressBar because StartProgressBar resets
                        // it to false.
                        m_bGUIAutomationFWUpdate = true;
                        StartBackgroundTask_DisplayFWUpdateingDialog(m_listMultiTask[i]);
                    }
                    else if (taskCategory == TaskType.DoNothing)
                    {
                        CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                            string.Format("Verify FW auto update condition, don't do anything, removed size= {0}", m_listMultiTask.Count));
                        // Skipped stations are removed at once; continue bypasses both the
                        // completion wait and the 1050 ms pause.
                        m_listMultiTask.RemoveAt(i);
                        i--;

                        continue;
                    }
                    else
                    {
                        CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
                    }

                    // -> Wait and check task complete
                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC, "Run...");
                    // Waits in 100 ms slices with the lock released. A pulse only wakes the loop
                    // early to check the flag again, so just a set flag moves it on, as
                    // CreateProgressBar does for a missing station and DoWork does when the count
                    // runs out.
                    while (m_bContinueMultiThread == false)
                    {
                        Monitor.Wait(m_MultiTaskLock, TimeSpan.FromMilliseconds(100));
                    }

                    // <3> disable all CheckBoxes after each Task is completed
                    this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[]
                        {TABLE_ID.ALL, false});

                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, szMAC,
                        string.Format("Removed size= {0}", m_listMultiTask.Count));
                    // The finished station is removed and i is stepped back, so the next station
                    // moves into position 0.
                    m_listMultiTask.RemoveAt(i);
                    i--;

                    // A pause of about one second between stations, with the lock released, before
                    // the next station's task starts.
                    Monitor.Wait(m_MultiTaskLock, TimeSpan.FromMilliseconds(1050));
                }
            }

            // Runs once the queue is empty. It refreshes both lists and the status bar, clears all
            // ticks in both tables and enables the checkboxes again.
            m_bMulitTaskThreadRunning = false;

            // <4> Update lbItem and List information from ActiveServer
            ShowServerInfo();
            this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceScanList));
            this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceAssignmentList));
            this.Invoke(new InvokeMethodDelegate(this.SetStatusBarSafe));
            this.Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(this.SetCheckBox_ToCheckedAll), new object[] {TABLE_ID.SCAN, false});
            this.Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(this.SetCheckBox_ToCheckedAll), new object[] {TABLE_ID.ASSIGNMENT, false});
            this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[] {TABLE_ID.ALL, true});

            CommFun.DebugTrace(DEBUG_TAG.MULITTASK, "<<<<");
        }

        public void DeleteMultiTaskThread()
        {
            // Pulses go to the locks of the instance held by TopLevelTabPageProvider.m_SubTabPage,
            // so any thread waiting on them wakes and checks its condition.
            lock (TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_MultiTaskLock)
            {
                Monitor.Pulse(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_MultiTaskLock);
            }

            lock (TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_TaskLock)
            {
                Monitor.Pulse(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_TaskLock);
            }

            if (m_MultiTaskThread != null)
            {
                // The queue thread gets 500 ms to finish; after that it is interrupted and
                // aborted.
                if (!m_MultiTaskThread.Join(500))
                {
                    m_MultiTaskThread.Interrupt();
                    m_MultiTaskThread.Abort();
                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, "MultiTaskThread <<<<");
                }
            }
        }
        #endregion
    #region Progress Bar
    public void StartProgressBar()
    {
        // Steps last one second each in DoWork, so 120 gives a timeout of about two minutes.
        // Unassign uses 750, assign 240 and identify 182; all other task names keep 120.
        m_nProgressBarMaxNumber = 120;
        m_bShowDeviceDoesNotExistMessage = false;
        m_bGUIAutomationFWUpdate = false;
        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[] {TABLE_ID.ALL, false});
        // The close flag is cleared before a new count starts. StopProgressBar and the completion
        // handler set it back to true.
        Dlg_Progress.SetProgressClose(false);
        this.Invoke(new InvokeShowProgressingDelegate(this.SetScanlivInProgressing), new object[] {true});
        this.Invoke(new InvokeShowProgressingDelegate(this.SetAssignlivInProgressing), new object[] {true});
        if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
        {
            try
            {
                // -1 waits on the reader lock with no timeout; the lock is released in finally.
                m_rwActiveSvrLock.AcquireReaderLock(-1);
                m_nProgressBarMaxNumber = 750;
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                m_rwActiveSvrLock.ReleaseReaderLock();
            }
            // The bar starts before ClearAssign is called, so the count also covers the request.
            // The same order holds for assign, restart and identify.
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);

            ClearAssign();
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
        {
            m_nProgressBarMaxNumber = 240;
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);

            SetAssign();
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RESTARTDEVICE, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);

            SetServerRestart();
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_NETWORK, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RENAME, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_CHANGEPWD, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_SETLOCATION, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_HOTKEY, true) == 0)
        {
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
        }
        else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
        {
            m_nProgressBarMaxNumber = 182; //182 seconds
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
            SetServerIdentify(true);
        }
        else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), true) == 0)
        {
            m_nProgressBarMaxNumber = 182; //182 seconds
            Dlg_Progress.StartProgress(m_RunTask.Fullname, m_nProgressBarMaxNumber);
            SetServerIdentify(false);
        }
        // The step count is passed as the worker argument. A task name that matches no branch
        // still runs a 120-step count, but without StartProgress or a request.
        m_ProgressBarWorker.RunWorkerAsync(this.m_nProgressBarMaxNumber);
    }

    public void StopProgressBar()
    {
        try
        {
            // Cancels a running count and asks the progress dialog to close. The same cancel and
            // close are then repeated unconditionally before the worker is disposed and the field
            // set to null.
            if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
            {
                m_ProgressBarWorker.CancelAsync();
                Dlg_Progress.SetProgressClose(true);
            }

            Dlg_Progress.SetProgressClose(true);
            m_ProgressBarWorker.CancelAsync();
            m_ProgressBarWorker.Dispose();
            m_ProgressBarWorker = null;

            // While identify is starting, the lists stay in progress mode and the active server
            // stays recorded. Only the following " False" task restores them.
            if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) != 0)
            {
                this.Invoke(new InvokeShowProgressingDelegate(this.SetScanlivInProgressing), new object[] {false});
                this.Invoke(new InvokeShowProgressingDelegate(this.SetAssignlivInProgressing), new object[] {false});
                this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[] {TABLE_ID.ALL, true});

                // An empty NetUSBServers becomes the active server, so no task target remains
                // recorded.
                this.SetWriteActiveNetSvrLock(new NetUSBServers()); // reset current active server lock
            }
        }
        catch (Exception ex)
        {
            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            CommFun.DebugTrace(string.Format("Exception = {0}", ex));
        }
    }

    /// <summary>
    /// Restores the lists, checkboxes and active server and refreshes all views without touching
    /// the worker. It is the same cleanup StopProgressBar and the queue thread perform.
    /// </summary>
    public void StopProgressBarEx()
    {
        this.Invoke(new InvokeShowProgressingDelegate(this.SetScanlivInProgressing), new object[] { false });
        this.Invoke(new InvokeShowProgressingDelegate(this.SetAssignlivInProgressing), new object[] { false });
        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, true });

        SetWriteActiveNetSvrLock(new NetUSBServers()); // reset current active server lock

        ShowServerInfo();
        this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceScanList));
        this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceAssignmentList));
        this.Invoke(new InvokeMethodDelegate(this.SetStatusBarSafe));
    }

    /// <summary>
    /// Starts a 30-step count without StartProgressBar: no target is recorded, no request is made
    /// and the flags are not reset. DoWork reads whatever active server was stored last.
    /// </summary>
    public void CreateProgressBarEx(string sRunTask)
    {
        m_RunTask.Fullname = sRunTask;
        m_ProgressBarWorker = new BackgroundWorker();
        m_ProgressBarWorker.DoWork += new DoWorkEventHandler(ProgressBarWorker_DoWork);
        m_ProgressBarWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ProgressBarWorker_RunWorkerCompleted);
        m_ProgressBarWorker.WorkerReportsProgress = true;
        m_ProgressBarWorker.WorkerSupportsCancellation = true;

        // A newly created worker is never busy, so the count always starts here.
        if (!m_ProgressBarWorker.IsBusy)
        {
            m_nProgressBarMaxNumber = 30;
            Dlg_Progress.StartProgress(sRunTask, m_nProgressBarMaxNumber);
            m_ProgressBarWorker.RunWorkerAsync(m_nProgressBarMaxNumber);
        }
    }

    public void CreateProgressBar(string sRunTask, NetUSBServers obj)
    {
        bool bResult = false;

        // Records the task name and the target server before starting, because StartProgressBar
        // and DoWork read both from shared state.
        m_RunTask.Fullname = sRunTask;
        m_TaskResult = false;
        CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);

        // CheckBox combo
        SetWriteActiveNetSvrLock(obj);
        // Checks the station just recorded as the active server. Only an existing station gets a
        // worker and a progress bar.
        bResult = IsExistNetUSBServer();
        if (bResult == true)
        {
            CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, "Create In...");
            m_ProgressBarWorker = new BackgroundWorker();
            m_ProgressBarWorker.DoWork += new DoWorkEventHandler(ProgressBarWorker_DoWork);
            m_ProgressBarWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ProgressBarWorker_RunWorkerCompleted);
            m_ProgressBarWorker.WorkerReportsProgress = true;
            m_ProgressBarWorker.WorkerSupportsCancellation = true;

            // StartProgressBar uses Invoke for all UI work, so this path works both from a button
            // handler and from MultiTaskThread.
            if (!m_ProgressBarWorker.IsBusy)
            {
                StartProgressBar();
            }
        }
        else
        {
            m_bContinueMultiThread = true; // tunning unavailable server quickly to next state
        }
    }

    private void ProgressBarWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        NetUSBServers svr = new NetUSBServers();
        string sMAC = string.Empty;

        // The target comes from the shared active server, read under its lock, rather than from a
        // parameter.
        svr = SetReadActiveNetSvrLock();
        sMAC = CommFun.Uint2MacAddress(svr.MAC);

        Invoke(new InvokeMethodDelegate(this.SetTaskButtonUISafe));
        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(this.SetCheckBox_ToEnabledAll), new object[] {TABLE_ID.ALL, false});
        CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, string.Format("DoWork Argument {0} {1}", e.Argument, m_RunTask.Fullname));
        // One step per second for the count chosen in StartProgressBar; for example assign runs up
        // to 240 steps, about four minutes.
        for (int i = 0; i < (int) e.Argument; i++)
        {
            // Ends early when the worker field is null, the progress dialog is closed or
            // cancellation is requested. Each is checked once per second.
            if ((null == m_ProgressBarWorker) || Dlg_Progress.m_bClose || ((BackgroundWorker) sender).CancellationPending)
            {
                CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC, "DoWork e.Cancel <1>...");
                e.Cancel = true;

                return;
            }

            CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC,
                string.Format("Running: {0}. {1}", i, m_RunTask.Fullname));
            Dlg_Progress.SetValue(i);

            Thread.Sleep(1000);
        }
        // IsBusy stays true while DoWork runs, so reaching here after a full count means the task
        // timed out. The bar is stopped, a failure is shown for the station, the queue is released
        // and all views are refreshed.
        if (m_ProgressBarWorker.IsBusy == true)
        {
            CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC, string.Format("{0} Task Timeout...\n", m_RunTask.Fullname));

            StopProgressBar();
            ShowReturnFailedMessage(svr);

            // reset thread event flag    
            m_bContinueMultiThread = true;

            ShowServerInfo();
            this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceScanList));
            this.Invoke(new InvokeMethodDelegate(this.UpdateDeviceAssignmentList));
            this.Invoke(new InvokeMethodDelegate(this.SetStatusBarSafe));
        }

        // StopProgressBar sets m_ProgressBarWorker to null during a timeout, so the null check
        // guards this cancellation test.
        if ((null != m_ProgressBarWorker) && m_ProgressBarWorker.CancellationPending)
        {
            CommFun.DebugTrace(DEBUG_TAG.PROGRESSBG, m_RunTask.Operation, sMAC, "DoWork e.Cancel <2>...");
            e.Cancel = true;
        }
    }

    private void ProgressBarWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Closes the progress dialog and refreshes the task buttons after every run, whether it
        // finished, was cancelled or timed out.
        Dlg_Progress.SetProgressClose(true);
        Invoke(new InvokeMethodDelegate(this.SetTaskButtonUISafe));
    }
    #endregion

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
    }


}
