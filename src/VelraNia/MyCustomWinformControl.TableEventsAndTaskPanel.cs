/*
 * Handles mouse, focus and selection events for three ObjectTable tables (a device scan list, a
 * device assignment list and a host list), and builds the task-button column on the right of the
 * control. The two device tables ignore double-clicks while the progress worker is busy or an
 * automated firmware update is on; otherwise a double-click flips the row's first-column checkbox.
 * Focus, cell and selection handlers run their UI refreshes through this.Invoke in a fixed order.
 * A change of host refreshes both device lists and, if the active host name changed, resets
 * checkbox state to match the current mode. The layout methods put each button into a numbered
 * slot panel (_fpnT_BTN_n for the top group, _fpnB_BTN_n for the bottom group), either at a fixed
 * slot or at the slot matching the group's current control count, and can nest the whole bottom
 * group into one slot of the top group; board type 6 decides whether that slot is moved up one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable;
using ObjectTable.Events;
using ObjectTable.Models;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace VelraNia
{
    #region Device Table Event

    /// <summary>
    /// Device Table Event
    /// </summary>
    public partial class MyCustomWinformControl
    {
        #region Device Scan Table Event Function

        /// <summary>
        ///  扫描列表 鼠标双击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceScanlvi_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                // Double-clicks do nothing while m_ProgressBarWorker is busy or
                // m_bAutomationFWUpdate is set, so column 0 keeps its state while either runs.
                // Otherwise the clicked row's first cell flips, e.g. unchecked becomes checked,
                // and the assignment table has the same rule.
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                {
                    return;
                }
                if (m_bAutomationFWUpdate)
                {
                    return;
                }
                // 
                m_obtDeviceScanlvi.TableModel.Rows[e.Row].Cells[0].Checked = !m_obtDeviceScanlvi.TableModel.Rows[e.Row].Cells[0].Checked;
            }
            catch (Exception ex)
            {
                // Any exception, such as an e.Row outside the table's rows, is only traced and
                // logged with its full text; the handler then returns normally, so the table stays
                // as it was.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 扫描列表 鼠标Hover事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceScanlvi_CellMouseHover(object sender, CellMouseEventArgs e)
        {
            // The hover handler has an empty body, so hovering over a scan cell has no effect
            // here.
            try
            {
               
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        #endregion

        #region Device Assign Table Event Function

        /// <summary>
        /// 当前数据库获得高亮事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // m_ActiveTable is set to ASSIGNMENT before any of the invoked updates below run,
                // so all of them run with the assignment table active. The scan table's unfocused
                // selection color is set to m_colUnFocusBackColor, and the scan table draws its
                // selection in that color while it lacks focus.
                CommFun.DebugTrace("m_obtDeviceAssignlvi GotFocus...");

                // 1.
                m_ActiveTable = TABLE_ID.ASSIGNMENT;

                // 2.
                m_obtDeviceScanlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
                // Called from this control, each this.Invoke runs the delegate on the UI thread
                // and waits for it to finish. So the status bar, the checkbox-to-selection sync,
                // the task buttons and the selection reset run strictly one after another, in this
                // order.
                this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                // The last call wraps int[] { 0 } in an object[] so that Invoke passes the whole
                // array as the single argument of SetAssignSelectionSafe, and not its elements as
                // separate arguments.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                // 3.
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));

                // 4.
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetAssignSelectionSafe),
                            new Object[]
                            {
                                new int[] { 0 }
                            });
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 当前数据失去高亮事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // On losing focus only the checkbox-to-selection sync runs; m_ActiveTable and the
                // task buttons are left as they were, so the next table to get focus decides them.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 当前数据单元属性发生变化事件(\CHECKED\SELECTED)
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_CellPropertyChanged(object sender, CellEventArgs e)
        {
            // The selection is synced from the checkboxes first, and the task buttons are
            // refreshed second, so the button refresh runs when the selection already matches the
            // changed cell's Checked or Selected state.
            try
            {
                // 1.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                // 2.
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
                
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 鼠标Down消息事件处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_CellMouseDown(object sender, CellMouseEventArgs e)
        {
            try
            {
                // A right-click replaces the whole selection with column 0 of the clicked row,
                // then opens the task context menu at (e.X, e.Y) over this table. The menu so acts
                // on exactly that one row. Left and middle presses are ignored here.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    m_obtDeviceAssignlvi.TableModel.Selections.Clear();
                    m_obtDeviceAssignlvi.TableModel.Selections.AddCell(e.Row, 0);
                    ShowTaskContextMenu(m_obtDeviceAssignlvi, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 鼠标双击事件处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                // Same guard as the scan table: no toggle while the progress worker is busy or an
                // automated firmware update runs; otherwise the row's first-column checkbox flips.
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                {
                    return;
                }
                if (m_bAutomationFWUpdate)
                {
                    return;
                }
                // 
                m_obtDeviceAssignlvi.TableModel.Rows[e.Row].Cells[0].Checked = !m_obtDeviceAssignlvi.TableModel.Rows[e.Row].Cells[0].Checked;
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 鼠标Hover事件处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtDeviceAssignlvi_CellMouseHover(object sender, CellMouseEventArgs e)
        {
            // The hover handler has an empty body, so hovering over an assignment cell has no
            // effect here.
            try
            {
                
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        #endregion
    }

    #endregion

    #region Remote Host Table Event

    /// <summary>
    /// Remote Host Table Event
    /// </summary>
    public partial class MyCustomWinformControl
    {
        /// <summary>
        /// 当前服务器列表选择事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtHostPClvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                // The previous host name is read before SetHostPCSelectionSafe runs with the old
                // selected indices. Comparing it with m_ActiveHostName afterwards tells whether
                // the selection moved to a different host, and only then is the title and checkbox
                // state reset.
                CommFun.DebugTrace("m_obtHostPClvi SelectionChanged...");

                // Save the name of the last active host
                string strOldHost = m_ActiveHostName;

                // Update some info when the selection changed
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetHostPCSelectionSafe),
                            new Object[]
                            {
                                e.OldSelectedIndicies
                            });
                // Update scan and assignment list
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                // Both device lists are rebuilt on every selection change, even when the active
                // host name stays the same, for example when the same host row is selected again.
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));

                // Just update UI if change selection anyway
                // Update name and current connect
                if (strOldHost != m_ActiveHostName)
                {
                    // The assigned-clients page title is built from the
                    // PreDefine.Page_AssignedClients format with the new host name as its first
                    // argument.
                    m_DeviceAssignedPageTittle.Text = String.Format(PreDefine.Page_AssignedClients, m_ActiveHostName);
                    
                    // Init the state of scan and assignment check box
                    if (m_bAutomationFWUpdate)
                    {
                        // In automated firmware update mode, every checkbox in both tables is
                        // first disabled (TABLE_ID.ALL, false) and then put into the
                        // firmware-updating state. The disable step must come first, so that no
                        // checkbox can be toggled before the updating state is shown.
                        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new Object[] { TABLE_ID.ALL, false });
                        this.Invoke(new InvokeMethodDelegate(SetCheckBox_ToFWAutoUpdating));
                    }
                    else if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                    {
                        // With the progress worker busy, the steps run in this order: checkboxes
                        // in both tables are disabled, both tables are switched to their
                        // in-progress display, and then the checked items are marked as in
                        // progress.
                        if (m_ProgressBarWorker.IsBusy)
                        {
                            this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new Object[] { TABLE_ID.ALL, false });
                            this.Invoke(new InvokeShowProgressingDelegate(SetScanlivInProgressing), new Object[] { true });
                            this.Invoke(new InvokeShowProgressingDelegate(SetAssignlivInProgressing), new Object[] { true });
                            this.Invoke(new InvokeMethodDelegate(SetCheckBox_CheckedItemToInProgressing));
                        }
                    }
                    else
                    {
                        // With no busy worker, all check boxes in the active table start unchecked
                        // for the new host.
                        this.Invoke(new InvokeMethodSetSelecteAllItemDelegate(SetCheckBox_ToCheckedAll_ByActiveTable), new Object[] { false });
                    }                 
                }
            }
            catch (Exception ex)
            {
                // Any exception from the invoked updates is logged, and the rest of the host
                // switch is skipped.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 当前服务器列表获得焦点
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtHostPClvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // With host rows present, m_ActiveTable keeps its current value; with none, it
                // becomes NONE first. Either way the status bar and the task buttons are
                // refreshed, in that order.
                CommFun.DebugTrace("m_obtHostPClvi GotFocus...");

                // 1.
                if (m_obtHostPClvi.TableModel.Rows.Count > 0)
                {
                    this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                    this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
                }
                else
                {
                    // Setting NONE before the two refreshes makes them run with no active device
                    // table, because the host list is empty.
                    m_ActiveTable = TABLE_ID.NONE;
                    this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                    this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// 当前服务器列表失胶点
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息数据</param>
        private void m_obtHostPClvi_LostFocus(object sender, EventArgs e)
        {
            // The lost-focus handler has an empty body, so leaving the host list changes nothing
            // here.
            try
            {
               
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
    }

    #endregion

    #region Contruct UserControl

    /// <summary>
    /// Class MyCustomWinformControl
    /// </summary>
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
    }

    #endregion

    #region ScanTab Add Task Button

    /// <summary>
    /// 任务栏：添加和重新添加任务按钮函数
    /// </summary>
    public partial class MyCustomWinformControl
    {
        
        /// <summary>
        /// Adds the button only for board type 6 with firmware version 22 or higher. For example,
        /// (6, 21.5) adds nothing, (6, 22.0) adds it, and (5, 30) adds nothing.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, ButtonEx button, int boardtype, double fwVersion)
        {
            if (boardtype == 6 && fwVersion >= 22)
            {
                AddTaskButton(GroupPanel, BtnPanel, button);
            }
        }
        /// <summary>
        /// Adds the button only for board type 6, whatever the firmware version; any other board
        /// type leaves both panels unchanged.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, ButtonEx button, int boardtype)
        {
            if (boardtype == 6)
            {
                AddTaskButton(GroupPanel, BtnPanel, button);
            }
        }
        /// <summary>
        /// The slot panel is emptied first, so it holds only this button; a button added to a new
        /// parent leaves its old one. Adding the slot to the group is what raises the group's
        /// control count, which GetCanBeSetBtnPanel reads to pick the next slot.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, ButtonEx button)
        {
            BtnPanel.Controls.Clear();
            BtnPanel.Controls.Add(button);

            GroupPanel.Controls.Add(BtnPanel);
        }
        /// <summary>
        /// Same steps as the button overload, but it puts a whole panel into the slot. Callers use
        /// this to nest _fpanelR_Bottom inside a slot of _fpanelR_Top.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, Panel panel)
        {
            BtnPanel.Controls.Clear();
            BtnPanel.Controls.Add(panel);

            GroupPanel.Controls.Add(BtnPanel);
        }
        /// <summary>
        /// Returns the top slot one position higher: for example, _fpnT_BTN_4 gives _fpnT_BTN_3,
        /// and _fpnT_BTN_9 gives _fpnT_BTN_8. _fpnT_BTN_10, _fpnT_BTN_1 and any panel not listed
        /// come back unchanged.
        /// </summary>
        private Panel MoveUpButtonPanel(Panel BtnPanel)
        {
            if (BtnPanel == _fpnT_BTN_2)
            {
                BtnPanel = _fpnT_BTN_1;
            }
            else if (BtnPanel == _fpnT_BTN_3)
            {
                BtnPanel = _fpnT_BTN_2;
            }
            else if (BtnPanel == _fpnT_BTN_4)
            {
                BtnPanel = _fpnT_BTN_3;
            }
            else if (BtnPanel == _fpnT_BTN_5)
            {
                BtnPanel = _fpnT_BTN_4;
            }
            else if (BtnPanel == _fpnT_BTN_6)
            {
                BtnPanel = _fpnT_BTN_5;
            }
            else if (BtnPanel == _fpnT_BTN_7)
            {
                BtnPanel = _fpnT_BTN_6;
            }
            else if (BtnPanel == _fpnT_BTN_8)
            {
                BtnPanel = _fpnT_BTN_7;
            }
            else if (BtnPanel == _fpnT_BTN_9)
            {
                BtnPanel = _fpnT_BTN_8;
            }
            else if (BtnPanel == _fpnT_BTN_10)
            {
                BtnPanel = _fpnT_BTN_10;
            }
            return BtnPanel;
        }

        /// <summary>
        /// Picks the slot panel by the number of controls already in the group. The label is the
        /// group's first control, so a group that holds the label and two button slots (count 3)
        /// gets slot 3.
        /// </summary>
        private Panel GetCanBeSetBtnPanel(Panel GroupPanel)
        {
            // This default is returned for any count without a case. That covers a top group at 0
            // or above 10, and also a bottom group at 0 or above 8, which then gets a top-group
            // slot.
            Panel BtnPanel = _fpnT_BTN_1;

            // The count includes every child of the group, not only the label and slots, so the
            // group must hold nothing but these when the method is called.
            int controls = GroupPanel.Controls.Count;

            // The top group has ten cases and ten slots, so a count of 10 uses slot 10.
            if (GroupPanel == _fpanelR_Top)
            {
                switch (controls)
                {
                    case 1:
                        {
                            BtnPanel = _fpnT_BTN_1;
                            break;
                        }
                    case 2:
                        {
                            BtnPanel = _fpnT_BTN_2;
                            break;
                        }
                    case 3:
                        {
                            BtnPanel = _fpnT_BTN_3;
                            break;
                        }
                    case 4:
                        {
                            BtnPanel = _fpnT_BTN_4;
                            break;
                        }
                    case 5:
                        {
                            BtnPanel = _fpnT_BTN_5;
                            break;
                        }
                    case 6:
                        {
                            BtnPanel = _fpnT_BTN_6;
                            break;
                        }
                    case 7:
                        {
                            BtnPanel = _fpnT_BTN_7;
                            break;
                        }
                    case 8:
                        {
                            BtnPanel = _fpnT_BTN_8;
                            break;
                        }
                    case 9:
                        {
                            BtnPanel = _fpnT_BTN_9;
                            break;
                        }
                    case 10:
                        {
                            BtnPanel = _fpnT_BTN_10;
                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // The bottom group has eight slots, so counts 1 to 8 map to _fpnB_BTN_1 to
                // _fpnB_BTN_8.
                switch (controls)
                {
                    case 1:
                        {
                            BtnPanel = _fpnB_BTN_1;
                            break;
                        }
                    case 2:
                        {
                            BtnPanel = _fpnB_BTN_2;
                            break;
                        }
                    case 3:
                        {
                            BtnPanel = _fpnB_BTN_3;
                            break;
                        }
                    case 4:
                        {
                            BtnPanel = _fpnB_BTN_4;
                            break;
                        }
                    case 5:
                        {
                            BtnPanel = _fpnB_BTN_5;
                            break;
                        }
                    case 6:
                        {
                            BtnPanel = _fpnB_BTN_6;
                            break;
                        }
                    case 7:
                        {
                            BtnPanel = _fpnB_BTN_7;
                            break;
                        }
                    case 8:
                        {
                            BtnPanel = _fpnB_BTN_8;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            return BtnPanel;
        }

        /// <summary>
        /// Lays out the general task group from the group's control count. The label comes first,
        /// then each shown button takes the next free slot. Up to eight buttons are added, which
        /// fills bottom slots 1 to 8 exactly.
        /// </summary>
        private void AddGerericTaskGroupItem_AllEx(Panel GroupPanel)
        {
            // The label must be added first: it makes the count 1, so the first button lands in
            // slot 1.
            GroupPanel.Controls.Add(_fpanelGeneralTaskItemLabel);

            if (m_bShowTaskItem_Hotkey)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_HotKey);
            }
            if (m_bShowTaskItem_FailoverHost)
            {
                // Failover Server
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupHost);
            }
            if (m_bShowTaskItem_FailoverStation)
            {
                // Failover to Zero Clientss
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupStation);
            }
            // Search, search client, select all and unselect all are added for every call. For
            // example, with only the hotkey flag set, the count goes 1 to 2, so the hotkey is in
            // slot 1, Search in slot 2, SearchClient in slot 3, SelectAll in slot 4 and
            // UnSelectAll in slot 5.
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_Search);
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_SearchClient);
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_SelectAll);
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_UnSelectAll);
            if (m_bShowTaskItem_TurnOffTheDisplay)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_TurnOffDisplay);
            }
        }
        /// <summary>
        /// Same count-driven layout as the one-argument overload, but without the search-client
        /// button, so at most seven buttons are added. For the bottom group it then nests the group
        /// into BtnPanel of the top group.
        /// </summary>
        private void AddGerericTaskGroupItem_AllEx(Panel GroupPanel, Panel BtnPanel)
        {
            GroupPanel.Controls.Add(_fpanelGeneralTaskItemLabel);

            if (m_bShowTaskItem_Hotkey)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_HotKey);
            }
            if (m_bShowTaskItem_FailoverHost)
            {
                // Failover Server
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupHost);
            }
            if (m_bShowTaskItem_FailoverStation)
            {
                // Failover to Zero Clientss
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupStation);
            }
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_Search);
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_SelectAll);
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_UnSelectAll);
            if (m_bShowTaskItem_TurnOffTheDisplay)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_TurnOffDisplay);
            }

            // After the bottom group is filled, it is put as a whole into BtnPanel inside
            // _fpanelR_Top. This step must come last, so that it moves the finished panel.
            if (GroupPanel == _fpanelR_Bottom)
            {
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);
            }
        }


        /// <summary>
        /// Fixed-slot layout with no flag checks. Hotkey, both failover buttons and Search always
        /// take slots 1 to 4 of the chosen group.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel)
        {
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_Search);



                // Select All
                if (m_ActiveTable == TABLE_ID.SCAN)
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows.Count == 0)
                    {
                        return;
                    }
                }
                else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    if (m_obtDeviceAssignlvi.TableModel.Rows.Count == 0)
                    {
                        return;
                    }
                }
                else if (m_ActiveTable == TABLE_ID.NONE)
                {
                    return;
                }

                // This line is reached only when the active table is not NONE and not an empty
                // SCAN or ASSIGNMENT table. In those three cases the method returns early without
                // the two selection buttons; any other TABLE_ID value also gets them.
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_5, _fBTN_SelectAll);

                // Unselect All
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_6, _fBTN_UnSelectAll);
            }
            else
            {
                // The bottom branch adds all six buttons in slots 1 to 6, whatever the active
                // table or its row count.
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_4, _fBTN_Search);

                // Select All
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_5, _fBTN_SelectAll);

                // Unselect All
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_6, _fBTN_UnSelectAll);
            }
        }
        /// <summary>
        /// Like the one-argument fixed-slot layout, but with no active table it puts SearchClient
        /// in slot 5. For the bottom group it then nests that group into BtnPanel of the top group.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel, Panel BtnPanel)
        {
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_Search);

                // Select All
                if (m_ActiveTable == TABLE_ID.SCAN)
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows.Count == 0)
                    {
                        return;
                    }
                }
                else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    if (m_obtDeviceAssignlvi.TableModel.Rows.Count == 0)
                    {
                        return;
                    }
                }
                else if (m_ActiveTable == TABLE_ID.NONE)
                {
                    // With no active table, SearchClient takes slot 5 and the method returns, so
                    // the selection buttons are not added.
                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_5, _fBTN_SearchClient);
                    return;
                }

                // With an active table, the selection buttons go to slots 6 and 7, so slot 5 is
                // not filled in this case.
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_6, _fBTN_SelectAll);

                // Unselect All
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_7, _fBTN_UnSelectAll);
            }
            else
            {
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_4, _fBTN_Search);

                // Select All
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_5, _fBTN_SelectAll);

                // Unselect All
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_6, _fBTN_UnSelectAll);

                // The filled bottom group is nested into BtnPanel of the top group; the top branch
                // above never does this.
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);
            }
        }

        

        /// <summary>
        /// Board type 6 uses BtnPanel as given. Any other board type nests the bottom group one top
        /// slot higher: for example, _fpnT_BTN_5 becomes _fpnT_BTN_4, so the layout closes the gap
        /// left by a button that board doesn't have.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel, Panel BtnPanel, int boardtype)
        {
            if (boardtype == 6)
            {
                AddGerericTaskGroupItem_AllEx(GroupPanel, BtnPanel);
            }
            else
            {
                BtnPanel = MoveUpButtonPanel(BtnPanel);
                AddGerericTaskGroupItem_AllEx(GroupPanel, BtnPanel);
            }       
        }

        /// <summary>
        /// Count-driven layout like AllEx without the search-client button, except that the
        /// selection buttons depend on the active table. For the bottom group it ends by nesting
        /// that group into BtnPanel of the top group.
        /// </summary>
        private void AddGerericTaskGroupItem_NormalEx(Panel GroupPanel, Panel BtnPanel)
        {
            GroupPanel.Controls.Add(_fpanelGeneralTaskItemLabel);

            if (m_bShowTaskItem_Hotkey)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_HotKey);
            }
            if (m_bShowTaskItem_FailoverHost)
            {
                // Failover Server
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupHost);
            }
            if (m_bShowTaskItem_FailoverStation)
            {
                // Failover to Zero Clientss
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_BackupStation);
            }
            AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_Search);
            // Select and unselect all are added only when the scan or assignment table is active,
            // even if that table is empty; with NONE or any other value, the next button takes
            // their place.
            if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                // Select All
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_SelectAll);

                // Unselect All
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_UnSelectAll);
            }
            if (m_bShowTaskItem_TurnOffTheDisplay)
            {
                AddTaskButton(GroupPanel, GetCanBeSetBtnPanel(GroupPanel), _fBTN_TurnOffDisplay);
            }

            // Nesting happens only for the bottom group; a top group is left as filled.
            if (GroupPanel == _fpanelR_Bottom)
            {
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);
            }
        }

        /// <summary>
        /// Fixed-slot layout: Hotkey, both failover buttons and Search take slots 1 to 4, and the
        /// selection buttons take slots 5 and 6 only for the scan or assignment table.
        /// </summary>
        private void AddGerericTaskGroupItem_Normal(Panel GroupPanel, Panel BtnPanel)
        {
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_Search);
                // Unlike the All variants, an empty active table still gets the selection buttons
                // here.
                if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    // Select All
                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_5, _fBTN_SelectAll);

                    // Unselect All
                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_6, _fBTN_UnSelectAll);
                }
            }
            else
            {
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);

                // hotkey
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_HotKey);

                // Failover Server
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_BackupHost);

                // Failover to Zero Clientss
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_BackupStation);

                // Search
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_4, _fBTN_Search);
                if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    // Select All
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_5, _fBTN_SelectAll);

                    // Unselect All
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_6, _fBTN_UnSelectAll);
                }

                // Only the bottom branch uses BtnPanel; in the top branch the argument is ignored.
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);
            }
        }
        

        /// <summary>
        /// Board type 6 nests the bottom group at BtnPanel as given; any other board type nests it
        /// one slot higher via MoveUpButtonPanel, for example _fpnT_BTN_7 becomes _fpnT_BTN_6.
        /// </summary>
        private void AddGerericTaskGroupItem_Normal(Panel GroupPanel, Panel BtnPanel, int boardtype)
        {
            if (boardtype == 6)
            {
                AddGerericTaskGroupItem_NormalEx(GroupPanel, BtnPanel);
            }
            else
            {
                BtnPanel = MoveUpButtonPanel(BtnPanel);
                AddGerericTaskGroupItem_NormalEx(GroupPanel, BtnPanel);
            }
            
        }       
    }

    #endregion
}
