/*
 * Builds the right-hand task panel of the client admin view from whatever rows are checked, and
 * handles the mouse and focus events of the host list and the assigned-device list that trigger a
 * rebuild. The event handlers use Invoke to run their work on the control's UI thread. They
 * refresh the checked-row list through GetCheckBox_CheckedToSelectionsSafe and then call
 * SetTaskButtonUISafe. SetTaskButtonUISafe empties every group and slot panel, then chooses
 * buttons from m_ActiveTable, the checked rows, whether the active host is the local machine, and
 * the type, master and segment codes stored in hidden cells. The AddTaskButton and
 * AddGerericTaskGroupItem overloads put one control in each numbered slot and nest the generic
 * Search/Select All/Unselect All group into a top slot. While m_ProgressBarWorker is busy or
 * m_bAutomationFWUpdate is set, only Search is offered and checking is blocked.
 */
namespace VelraNia
{
    using Download;
    using Microsoft.PowerShell;
    using Microsoft.WindowsServerSolutions.Administration.Nic;
    using Microsoft.WindowsServerSolutions.Administration.NicModel;
    using Microsoft.WindowsServerSolutions.AssemblyResolver;
    using Microsoft.WindowsServerSolutions.ConnectServer;
    using Microsoft.WindowsServerSolutions.ConnectServer.Events;
    using Microsoft.WindowsServerSolutions.ConnectServer.Model;
    using ObjectTable;
    using ObjectTable.Actions;
    using ObjectTable.Activities;
    using ObjectTable.ColumnModels;
    using ObjectTable.Events;
    using ObjectTable.Rendering;
    using ObjectTable.Rendering.Drawing;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Management;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Windows.Forms;
    using Utility;

    public partial class MyCustomWinformControl : UserControl
    {
        #region DeviceAssignment ThinClient ListControl Events method

        /// <summary>
        /// When the assignment list loses focus, the checked-row list is read again so it matches
        /// the check boxes. Invoke runs the delegate on the thread that owns this control and waits
        /// for it to finish.
        /// </summary>
        private void m_obtDeviceAssignlvi_LostFocus(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
            }
            catch (Exception m_Exception)
            {
                // Any exception, including one raised inside the invoked delegate (Invoke passes
                // it back to the caller), is traced through CommFun and swallowed, so the table
                // control never sees it.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        /// <summary>
        /// A cell property change, such as a check box being toggled, first refreshes the
        /// checked-row list and then rebuilds the task buttons, in that order, so the buttons
        /// follow the new check state.
        /// </summary>
        private void m_obtDeviceAssignlvi_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception m_Exception)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        /// <summary>
        /// Only the right button acts here. The selection is replaced by the check cell of the
        /// clicked row before the context menu opens, so menu tasks aim at that one row.
        /// </summary>
        private void m_obtDeviceAssignlvi_CellMouseDown(object sender, CellMouseEventArgs e)
        {
            const int Index_CHECK = 0;
            try
            {
                if (e.Button == MouseButtons.Right) //显示右键菜单
                {
                    // Clearing first drops any rows selected earlier, so the selection holds
                    // exactly the clicked row, column 0.
                    m_obtDeviceAssignlvi.TableModel.Selections.Clear();
                    m_obtDeviceAssignlvi.TableModel.Selections.AddCell(e.Row, Index_CHECK);
                    ShowTaskContextMenu(m_obtDeviceAssignlvi, new Point(e.X, e.Y));
                }

            }
            catch (Exception m_Exception)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        /// <summary>
        /// Double-clicking a row flips its check box in column 0. The handler does nothing while
        /// the progress worker is busy or an automatic firmware update runs, so the checked set
        /// stays fixed during a job.
        /// </summary>
        private void m_obtDeviceAssignlvi_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            const int Index_CHECK = 0;
            try
            {
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy) return;
                if (m_bAutomationFWUpdate) return;

                // Example: a row that was checked becomes unchecked, and an unchecked row becomes
                // checked.
                m_obtDeviceAssignlvi.TableModel.Rows[e.Row].Cells[Index_CHECK].Checked = !m_obtDeviceAssignlvi.TableModel.Rows[e.Row].Cells[Index_CHECK].Checked;

            }
            catch (Exception m_Exception)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        private void m_obtDeviceAssignlvi_CellMouseHover(object sender, CellMouseEventArgs e)
        {

        }


        #endregion

        #region HostPC ListControl Events

        /// <summary>
        /// A new host selection refreshes both device lists. When the active host really changed,
        /// the page title is updated and the check boxes are set for the current mode: firmware
        /// update, busy worker, or idle.
        /// </summary>
        private void m_obtHostPClvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                CommFun.DebugTrace("m_obtHostPClvi SelectionChanged...");
                // The host name is captured before the invoked calls so the comparison after the
                // lists are rebuilt can tell whether the host actually changed.
                string m_OldHostname = m_ActiveHostName;

                // Invoke takes its arguments as an object array, so the previous selection indices
                // are wrapped here for SetHostPCSelectionSafe.
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetHostPCSelectionSafe), new object[] { e.OldSelectedIndicies });

                // The scan list is refreshed before the assignment list, and both run before the
                // host-change test below.
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
                this.Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));

                if (m_OldHostname != m_ActiveHostName)
                {
                    // Page_AssignedClients is used as a format string whose {0} receives the
                    // active host name.
                    m_DeviceAssignedPageTittle.Text = String.Format(PreDefine.Page_AssignedClients, m_ActiveHostName);
                    //Selected host changed: refresh the checkbox status of the lists
                    if (m_bAutomationFWUpdate)
                    {
                        // During an automatic firmware update, every check box in all tables is
                        // disabled, and then the firmware-updating marks are applied.
                        this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
                        this.Invoke(new InvokeMethodDelegate(SetCheckBox_ToFWAutoUpdating));
                    }
                    else if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                    {
                        if (m_ProgressBarWorker.IsBusy)
                        {
                            // While the worker runs, check boxes are disabled, both lists show
                            // progress, and the checked items are marked as in progress.
                            this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
                            this.Invoke(new InvokeShowProgressingDelegate(SetScanlivInProgressing), new object[] { true });
                            this.Invoke(new InvokeShowProgressingDelegate(SetAssignlivInProgressing), new object[] { true });
                            this.Invoke(new InvokeMethodDelegate(SetCheckBox_CheckedItemToInProgressing));
                        }
                    }
                    else
                    {
                        // With no busy worker, the active table's check boxes are reset through
                        // SetCheckBox_ToCheckedAll_ByActiveTable with false.
                        this.Invoke(new InvokeMethodSetSelecteAllItemDelegate(SetCheckBox_ToCheckedAll_ByActiveTable), new object[] { false });
                    }
                }

            }
            catch (Exception m_Exception)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        /// <summary>
        /// Focusing the host list refreshes the status bar and the task buttons. An empty host list
        /// first forces m_ActiveTable to NONE.
        /// </summary>
        private void m_obtHostPClvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                CommFun.DebugTrace("m_obtHostPClvi GotFocus...");

                if (m_obtHostPClvi.TableModel.Rows.Count > 0)
                {
                    this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                    this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));  //Selection TableView status
                }
                else
                {
                    // Example: with 0 host rows, m_ActiveTable becomes NONE, so
                    // SetTaskButtonUISafe takes its NONE branch and shows only the generic group.
                    m_ActiveTable = TABLE_ID.NONE;
                    this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                    this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));  //Selection TableView status

                }



            }
            catch (Exception m_Exception)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", m_Exception));
            }
        }

        private void m_obtHostPClvi_LostFocus(object sender, EventArgs e)
        {

        }
        #endregion

        #region Operate main bin-panel control
        /// <summary>
        /// Board-gated variant: the button is placed only for WYSE_TC_TYPE boards with firmware 22
        /// or higher. Example: 22.0 adds the button, while 21.5 or any other board type leaves the
        /// slot as it was. Because SetTaskButtonUISafe empties all slots first, a skipped slot
        /// stays empty.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, ButtonEx button, int boardtype, double fwVersion)
        {
            if ((boardtype == (int)DEVICE_TYPE.WYSE_TC_TYPE) && (fwVersion >= 22))
            {
                AddTaskButton(GroupPanel, BtnPanel, button);
            }
        }

        /// <summary>
        /// The slot is emptied so it holds exactly one control, and the slot is then attached to
        /// the group. Buttons are shared instances, and Controls.Add moves a control out of any
        /// earlier parent, so each button shows in one place only.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, ButtonEx button)
        {
            BtnPanel.Controls.Clear();
            BtnPanel.Controls.Add(button);
            GroupPanel.Controls.Add(BtnPanel);
        }

        /// <summary>
        /// Same as the button variant but nests a whole panel. This is how _fpanelR_Bottom, holding
        /// the generic group, is placed inside a top slot.
        /// </summary>
        private void AddTaskButton(Panel GroupPanel, Panel BtnPanel, Panel panel)
        {
            BtnPanel.Controls.Clear();
            BtnPanel.Controls.Add(panel);
            GroupPanel.Controls.Add(BtnPanel);
        }

        /// <summary>
        /// Returns the slot one position earlier: _fpnT_BTN_2 through _fpnT_BTN_9 map to 1 through
        /// 8. Example: _fpnT_BTN_4 gives _fpnT_BTN_3. _fpnT_BTN_1 or any other panel comes back
        /// unchanged.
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

            return BtnPanel;
        }

        /// <summary>
        /// Places the label, Search, Select All and Unselect All straight into the given group,
        /// using slots 1 to 3. Every call in this file passes _fpanelR_Top.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel)
        {
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
                // When the active list has no rows there is nothing to select, so only Search is
                // added. The NONE table never hits these returns.
                if (m_ActiveTable == TABLE_ID.SCAN && m_obtDeviceScanlvi.TableModel.Rows.Count == 0) return;
                if (m_ActiveTable == TABLE_ID.ASSIGNMENT && m_obtDeviceAssignlvi.TableModel.Rows.Count == 0) return;
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_SelectAll);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_UnSelectAll);
            }
            else
            {
                // The bottom variant fills the _fpnB slots but does not attach _fpanelR_Bottom to
                // any parent.
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_Search);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_SelectAll);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_UnSelectAll);
            }
        }

        /// <summary>
        /// Board-aware wrapper. Non-WYSE boards never get the Identify button, so the generic group
        /// moves up one slot to close that gap. Example: after UnAssign in slot 1, a caller passes
        /// _fpnT_BTN_4; a WYSE board keeps slot 4, any other board uses slot 3. The shift depends
        /// only on board type, so a WYSE board with firmware below 22 keeps the original slot.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel, Panel BtnPanel, int boardtype)
        {
            if (boardtype == (int)DEVICE_TYPE.WYSE_TC_TYPE)
            {
                AddGerericTaskGroupItem_All(GroupPanel, BtnPanel);

            }
            else
            {
                BtnPanel = MoveUpButtonPanel(BtnPanel);
                AddGerericTaskGroupItem_All(GroupPanel, BtnPanel);
            }

        }

        /// <summary>
        /// Slot-aware variant. For _fpanelR_Top it behaves like the one-argument form but puts the
        /// select buttons in slots 3 and 4. For _fpanelR_Bottom it builds the group in the _fpnB
        /// slots and then nests the whole bottom panel into BtnPanel of the top group.
        /// </summary>
        private void AddGerericTaskGroupItem_All(Panel GroupPanel, Panel BtnPanel)
        {
            if (GroupPanel == _fpanelR_Top)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
                if (m_ActiveTable == TABLE_ID.SCAN && m_obtDeviceScanlvi.TableModel.Rows.Count == 0) return;
                if (m_ActiveTable == TABLE_ID.ASSIGNMENT && m_obtDeviceAssignlvi.TableModel.Rows.Count == 0) return;
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_SelectAll);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_UnSelectAll);
            }
            else
            {
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_Search);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_SelectAll);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_UnSelectAll);
                // This last step is what makes the generic group appear inside the top group after
                // the device buttons already added there.
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);
            }
        }


        /// <summary>
        /// Same board-type slot shift as the _All wrapper, used for the full task list at the end
        /// of SetTaskButtonUISafe.
        /// </summary>
        private void AddGerericTaskGroupItem_Normal(Panel GroupPanel, Panel BtnPanel, int boardtype)
        {
            if (boardtype == (int)DEVICE_TYPE.WYSE_TC_TYPE)
            {
                AddGerericTaskGroupItem_Normal(GroupPanel, BtnPanel);
            }
            else
            {
                BtnPanel = MoveUpButtonPanel(BtnPanel);
                AddGerericTaskGroupItem_Normal(GroupPanel, BtnPanel);
            }
        }

        /// <summary>
        /// Like the slot-aware _All variant, but Select All and Unselect All depend only on the
        /// active table. The bottom group is then nested into BtnPanel of the top group.
        /// </summary>
        private void AddGerericTaskGroupItem_Normal(Panel GroupPanel, Panel BtnPanel)
        {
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
                _fpanelR_Bottom.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_1, _fBTN_Search);
                if (m_ActiveTable == TABLE_ID.SCAN || m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_2, _fBTN_SelectAll);
                    AddTaskButton(_fpanelR_Bottom, _fpnB_BTN_3, _fBTN_UnSelectAll);
                }
                AddTaskButton(_fpanelR_Top, BtnPanel, _fpanelR_Bottom);

            }
        }

        /// <summary>
        /// Rebuilds the task panel from scratch. The checks run in a fixed order: job running,
        /// active table, number of checked rows, local or remote host, then device codes. Most
        /// paths return once their buttons are placed. A single scan row that matches no case, or
        /// an active table other than SCAN, ASSIGNMENT or NONE, falls through to the full button
        /// list at the end.
        /// </summary>
        public void SetTaskButtonUISafe()
        {
            List<int> currentSelections = new List<int>();
            string m_Boardtype = string.Empty;
            string m_Clienttype = string.Empty;
            string m_Fwversion = string.Empty;

            string m_Mastertype = string.Empty;
            string m_StringType = string.Empty;
            string m_WarningPrompt = string.Empty;

            // Column positions of hidden data cells in the scan table. The assignment table keeps
            // its board type in column 18 and its firmware text in column 9, while the scan table
            // uses column 8.
            const int Index_CLIENT_SEGMENT = 14;
            const int Index_CLIENT_TYPE = 16;
            const int Index_MASTER_TYPE = 15;
            const int Index_BOARD_TYPE = 17;
            const int Index_ASSIGN_BOARD_TYPE = 18;

            const int Index_CLIENT_VERSION = 9;
            const int Index_CLIENT_FW_VERSION = 8;

            int nMasterType = 0;
            int nClientType = 0;
            int nSegment = 0;

            // These defaults (ZERO_FAT_TYPE board, version 0) are what the final Identify call
            // sees when no row was read. Version 0 is below 22, so Identify is not added in that
            // case.
            int nBoardType = (int)DEVICE_TYPE.ZERO_FAT_TYPE;

            double m_fVersion = (0);
            bool All_Executable = true;
            bool All_Unassign = true;

            bool b_Executable = false;
            bool b_Unassign = false;


            bool bSelectedIPC = false;
            bool bSelectedClients = false;

            m_WarningPrompt = string.Empty;
            // The warning text is cleared on every rebuild, so a warning shows only when the
            // multi-select path sets it again.
            _ftxtRemind.Text = string.Empty;

            // Row indices of the checked rows in the active table. They are fetched before the
            // panels are cleared, and all reads below index table rows with them.
            currentSelections = GetCheckBox_CheckedToSelectionsSafe();
            // Clearing both groups removes the labels, the slot panels and the nested bottom panel
            // left from the last rebuild.
            _fpanelR_Top.Controls.Clear();
            _fpanelR_Bottom.Controls.Clear();

            _fpnT_BTN_1.Controls.Clear();
            _fpnT_BTN_2.Controls.Clear();
            _fpnT_BTN_3.Controls.Clear();
            _fpnT_BTN_4.Controls.Clear();
            _fpnT_BTN_5.Controls.Clear();

            _fpnT_BTN_1.Controls.Clear();
            _fpnT_BTN_2.Controls.Clear();
            _fpnT_BTN_3.Controls.Clear();
            _fpnT_BTN_4.Controls.Clear();
            _fpnT_BTN_5.Controls.Clear();
            _fpnT_BTN_6.Controls.Clear();
            _fpnT_BTN_7.Controls.Clear();
            _fpnT_BTN_8.Controls.Clear();
            _fpnT_BTN_9.Controls.Clear();

            // Every slot is reset to 275 by 30 on each rebuild, so all button rows have the same
            // size whatever was shown before.
            _fpnT_BTN_1.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_2.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_3.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_4.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_5.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_6.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_7.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_8.Size = new System.Drawing.Size(275, 30);
            _fpnT_BTN_9.Size = new System.Drawing.Size(275, 30);

            // While a background job runs, only Search is offered, so no task can start on top of
            // it.
            if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
                return;
            }

            if (m_bAutomationFWUpdate)
            {
                _fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
                return;
            }

            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                // Nothing checked in the scan list: only the generic group is shown, subject to
                // its empty-table check.
                if (currentSelections.Count == 0)
                {
                    AddGerericTaskGroupItem_All(_fpanelR_Top);
                    return;
                }
                else if (currentSelections.Count > 0)
                {
                    int nSelectIndex = 0;

                    // Devices seen from the local host and from a remote host follow different
                    // rules, mainly for assigned devices and for warnings.
                    if (m_ActiveHostName == CommFun.GetLocalHostName())
                    {

                        if (currentSelections.Count == 1)
                        {
                            nSelectIndex = currentSelections[0];
                            // Each code is read as cell Data text and parsed with Convert.ToInt32.
                            // Null data or non-numeric text throws, and this method does not catch
                            // it, so the calling event handler logs it and the panel stays as
                            // cleared.
                            m_Boardtype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_BOARD_TYPE].Data.ToString();
                            nBoardType = Convert.ToInt32(m_Boardtype);

                            m_Mastertype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_MASTER_TYPE].Data.ToString();
                            nMasterType = Convert.ToInt32(m_Mastertype);

                            m_Clienttype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_TYPE].Data.ToString();
                            nClientType = Convert.ToInt32(m_Clienttype);

                            m_StringType = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_SEGMENT].Data.ToString();
                            nSegment = Convert.ToInt32(m_StringType);

                            // Firmware is parsed from the displayed Text, not from Data, into a
                            // number that the board-gated AddTaskButton compares against 22.
                            m_Fwversion = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_FW_VERSION].Text;
                            m_fVersion = CommFun.FWVersion2Double(m_Fwversion);

                            // UPS and PDU devices only get Identify, with no device label. The
                            // generic group goes to slot 3 on WYSE boards and slot 2 otherwise.
                            if (nClientType == (int)DEVICE_TYPE.CLIENT_UPS_TYPE || nClientType == (int)DEVICE_TYPE.CLIENT_PDU_TYPE)
                            {
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3, nBoardType);
                                return;
                            }

                            // An IPC-type client on the local host always gets UnAssign plus
                            // board-gated Identify, whatever its master code.
                            if (nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                                return;
                            }

                            // Unassigned device or IPC: UnAssign and Identify. A locally
                            // controlled device: Identify only. Other combinations go on to the
                            // segment test.
                            if (nMasterType == (int)DEVICE_MASTER.AS_NO_ASSIGNED)
                            {
                                if (nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE
                                    || nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE)
                                {
                                    _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                    AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                                    return;
                                }

                            }
                            else if (nMasterType == (int)DEVICE_MASTER.AS_LOCAL_CONTROL)
                            {
                                if (nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE)
                                {
                                    _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                    AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3, nBoardType);
                                    return;
                                }
                            }

                            // A device on a different segment gets only the Network button. The
                            // group is fixed at slot 3 with no board shift, because Identify is
                            // not offered here.
                            if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_DIFFERENT)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Network);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                                return;
                            }

                        }

                        // For several local rows, the loop works out whether every row can be
                        // assigned and whether every row can be unassigned. A row on a different
                        // segment stops the loop with a warning and clears both flags.
                        // nCountServer counts rows that are assigned device or IPC clients.
                        if (currentSelections.Count > 1)
                        {
                            All_Executable = true;
                            All_Unassign = true;
                            b_Executable = false;
                            b_Unassign = false;

                            int nCountServer = 0;

                            for (int i = 0; i < currentSelections.Count; i++)
                            {
                                nSelectIndex = currentSelections[i];
                                m_StringType = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_MASTER_TYPE].Data.ToString();
                                nMasterType = Convert.ToInt32(m_StringType);

                                m_Clienttype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_TYPE].Data.ToString();
                                nClientType = Convert.ToInt32(m_Clienttype);

                                // This cell is the segment column, although the value passes
                                // through m_Boardtype.
                                m_Boardtype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_SEGMENT].Data.ToString();
                                nSegment = Convert.ToInt32(m_Boardtype);
                                if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_DIFFERENT)
                                {
                                    m_WarningPrompt = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                    All_Executable = false;
                                    All_Unassign = false;
                                    break;
                                }

                                // Assign is possible for a row only when it is unassigned and its
                                // client type is ZERO_FAT_TYPE. The per-row result is ANDed into
                                // All_Executable below, so one failing row removes Assign.
                                if ((nMasterType == (int)DEVICE_MASTER.AS_NO_ASSIGNED) && (nClientType == (int)DEVICE_TYPE.ZERO_FAT_TYPE))
                                    b_Executable = true;
                                else
                                    b_Executable = false;

                                // On the local host, a device or IPC row counts as unassignable
                                // only while its master is AS_NO_ASSIGNED. An assigned one marks
                                // bSelectedClients, which is ORed into bSelectedIPC to choose the
                                // stronger warning.
                                if ((nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE) ||
                                    (nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE))
                                {
                                    if (nMasterType == (int)DEVICE_MASTER.AS_NO_ASSIGNED)
                                    {
                                        b_Unassign = true;
                                        bSelectedClients = false;
                                    }
                                    else
                                    {
                                        b_Unassign = false;
                                        bSelectedClients = true;
                                    }
                                }
                                else
                                    b_Unassign = false;

                                if (nMasterType != (int)DEVICE_MASTER.AS_NO_ASSIGNED)
                                {
                                    if ((nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE) ||
                                        (nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE))
                                    {
                                        nCountServer++;
                                    }
                                }

                                All_Executable &= b_Executable;
                                All_Unassign &= b_Unassign;
                                bSelectedIPC |= bSelectedClients;
                            }

                            // nSegment holds the last row read. After a break it is
                            // AS_SEGMENT_DIFFERENT, so the segment warning stays. Example: three
                            // device rows, two unassigned and one assigned, give nCountServer 1,
                            // which is not 3, with bSelectedIPC true, so the occupied warning is
                            // chosen. If all three are assigned, nCountServer is 3 and no warning
                            // is set.
                            if (!All_Executable || !All_Unassign)
                            {
                                if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME && nCountServer != currentSelections.Count)
                                {
                                    if (bSelectedIPC)
                                        m_WarningPrompt = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                                    else
                                        m_WarningPrompt = PreDefine.STR_SELECTION_ASSIGNED_REMIND;
                                }
                            }

                            // Assign takes priority over UnAssign when both flags hold. Both need
                            // the same segment, and the group sits at slot 3 with no Identify and
                            // no board shift.
                            if (All_Executable && nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                                return;
                            }
                            else if (All_Unassign && nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                                return;
                            }

                            // Mixed selections get no device task. Only the generic group and the
                            // warning text are shown, with the info panel added last.
                            AddGerericTaskGroupItem_All(_fpanelR_Top);
                            _ftxtRemind.Text = m_WarningPrompt;
                            _fpanelR_Top.Controls.Add(_fpnB_InfoText);
                            return;

                        }
                    }
                    else
                    {
                        // Single row seen from a remote host. UPS and PDU get Identify. Locally or
                        // remotely controlled devices, and unassigned device or IPC rows, get
                        // UnAssign and Identify. A different segment gets Network and Identify.
                        if (currentSelections.Count == 1)
                        {
                            nSelectIndex = currentSelections[0];
                            m_Boardtype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_BOARD_TYPE].Data.ToString();
                            nBoardType = Convert.ToInt32(m_Boardtype);

                            m_Mastertype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_MASTER_TYPE].Data.ToString();
                            nMasterType = Convert.ToInt32(m_Mastertype);

                            m_Clienttype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_TYPE].Data.ToString();
                            nClientType = Convert.ToInt32(m_Clienttype);

                            m_StringType = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_SEGMENT].Data.ToString();
                            nSegment = Convert.ToInt32(m_StringType);

                            m_Fwversion = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_FW_VERSION].Text;
                            m_fVersion = CommFun.FWVersion2Double(m_Fwversion);

                            if (nClientType == (int)DEVICE_TYPE.CLIENT_UPS_TYPE || nClientType == (int)DEVICE_TYPE.CLIENT_PDU_TYPE)
                            {
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3, nBoardType);
                                return;
                            }

                            if (nMasterType == (int)DEVICE_MASTER.AS_LOCAL_CONTROL || nMasterType == (int)DEVICE_MASTER.AS_REMOTE_CONTROL)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                                return;
                            }

                            if (nMasterType == (int)DEVICE_MASTER.AS_NO_ASSIGNED)
                            {
                                if (nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE
                                    || nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE)
                                {
                                    _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                    AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                    AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                                    return;
                                }
                            }

                            if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_DIFFERENT)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Network);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                                return;
                            }
                        }

                        // Multi-select for a remote host uses the same loop, but any device or IPC
                        // row counts as unassignable whatever its master. Only the plain assigned
                        // reminder is used as the warning.
                        if (currentSelections.Count > 1)
                        {
                            All_Executable = true;
                            All_Unassign = true;
                            b_Executable = false;
                            b_Unassign = false;

                            int nCountServer = 0;

                            for (int i = 0; i < currentSelections.Count; i++)
                            {
                                nSelectIndex = currentSelections[i];
                                m_StringType = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_MASTER_TYPE].Data.ToString();
                                nMasterType = Convert.ToInt32(m_StringType);

                                m_Clienttype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_TYPE].Data.ToString();
                                nClientType = Convert.ToInt32(m_Clienttype);

                                m_Boardtype = m_obtDeviceScanlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_SEGMENT].Data.ToString();
                                nSegment = Convert.ToInt32(m_Boardtype);
                                if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_DIFFERENT)
                                {
                                    m_WarningPrompt = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                    All_Executable = false;
                                    All_Unassign = false;
                                    break;
                                }

                                if ((nMasterType == (int)DEVICE_MASTER.AS_NO_ASSIGNED) && (nClientType == (int)DEVICE_TYPE.ZERO_FAT_TYPE))
                                    b_Executable = true;
                                else
                                    b_Executable = false;

                                if ((nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE) ||
                                    (nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE))
                                    b_Unassign = true;
                                else
                                    b_Unassign = false;

                                if (nMasterType != (int)DEVICE_MASTER.AS_NO_ASSIGNED)
                                {
                                    if ((nClientType == (int)DEVICE_TYPE.CLIENT_DEVICE_TYPE) ||
                                        (nClientType == (int)DEVICE_TYPE.CLIENT_IPC_TYPE))
                                    {
                                        nCountServer++;
                                    }
                                }

                                All_Executable &= b_Executable;
                                All_Unassign &= b_Unassign;
                            }

                            if (!All_Executable || !All_Unassign)
                            {
                                if (nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME && nCountServer != currentSelections.Count)
                                {
                                    m_WarningPrompt = PreDefine.STR_SELECTION_ASSIGNED_REMIND;
                                }
                            }

                            if (All_Executable && nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                                return;
                            }
                            else if (All_Unassign && nSegment == (int)DEVICE_SEGMENT.AS_SEGMENT_SAME)
                            {
                                _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
                                AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                                AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                                return;
                            }

                            AddGerericTaskGroupItem_All(_fpanelR_Top);
                            _ftxtRemind.Text = m_WarningPrompt;
                            _fpanelR_Top.Controls.Add(_fpnB_InfoText);
                            return;
                        }
                    }
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                // Assignment list: nothing checked shows the generic group. One row gets UnAssign
                // plus Identify, gated by the board type in column 18 and the firmware in column
                // 9. Several rows get UnAssign with the group at slot 3.
                if (currentSelections.Count == 0)
                {
                    AddGerericTaskGroupItem_All(_fpanelR_Top);
                    return;
                }
                else if (currentSelections.Count > 0)
                {
                    _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

                    if (currentSelections.Count == 1)
                    {
                        int nSelectIndex = 0;
                        nSelectIndex = currentSelections[0];
                        m_Boardtype = m_obtDeviceAssignlvi.TableModel.Rows[nSelectIndex].Cells[Index_ASSIGN_BOARD_TYPE].Data.ToString();
                        nBoardType = Convert.ToInt32(m_Boardtype);
                        m_Fwversion = m_obtDeviceAssignlvi.TableModel.Rows[nSelectIndex].Cells[Index_CLIENT_VERSION].Text;
                        m_fVersion = CommFun.FWVersion2Double(m_Fwversion);

                        AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                        AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nBoardType, m_fVersion);
                        AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nBoardType);
                    }
                    else
                    {
                        AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
                        AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3);
                    }

                    return;
                }
            }
            else if (m_ActiveTable == TABLE_ID.NONE)
            {
                AddGerericTaskGroupItem_All(_fpanelR_Top);
                return;
            }

            // Full task list, reached only by fall-through. Identify sits in slot 7 and is
            // board-gated, and the generic group goes to slot 9, or slot 8 for non-WYSE boards
            // through the Normal wrapper.
            _fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_SetLocation);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_Network);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_Ranme);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_5, _fBTN_Restart);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_6, _fBTN_UpdateFW);
            AddTaskButton(_fpanelR_Top, _fpnT_BTN_7, _fBTN_IdentifyClient, nBoardType, m_fVersion);
            AddGerericTaskGroupItem_Normal(_fpanelR_Bottom, _fpnT_BTN_9, nBoardType);
        }
        #endregion
    }
}
