/*
 * Keeps the host, scan and assignment tables of the panel in step with user actions and device
 * state, and supports them with a busy cursor, a task context menu and per-host hotkey storage.
 * The tables, m_ActiveTable and the search dialog are static fields, and m_ActiveTable names the
 * table that the check, select-all and status-bar methods act on. Column 0 of each device table
 * holds the row checkbox. The device MAC sits in column 9 of the scan table and in column 10 of
 * the assignment table, and rows are matched to the task and server lists by parsing that text to
 * UInt64. The context menu mirrors whichever task buttons are present in the top panel and is
 * rebuilt on each show. Hotkeys are stored as string values named after the host under a fixed
 * HKEY_LOCAL_MACHINE subkey: they are read into m_sLocalDefRegHotkey first and written back only
 * after conflicts with other hosts are checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using ObjectTable.Models;
using ObjectTable.Layout;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Permissions;
using ObjectTable.Core;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        /// <summary>
        /// Restores a host-table selection lost during a refresh and records the host name of the
        /// selected row. nOldSelection must hold at least one index, and that index must still be a
        /// valid row whenever the table is non-empty and nothing is selected. Example: the old
        /// selection is {2} and the table is reloaded to 5 rows with no selection, so the cell at
        /// row 2, column 0 is selected again and its text becomes m_ActiveHostName.
        /// </summary>
        private void SetHostPCSelectionSafe(int[] nOldSelection)
        {
            // The Rows.Count guard keeps an empty table from being given a cell selection, and an
            // existing selection is never overridden.
            if ((m_obtHostPClvi.TableModel.Selections.SelectedIndicies.Length == 0)
                && (m_obtHostPClvi.TableModel.Rows.Count > 0))
            {
                m_obtHostPClvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }

            //Get select host name of activetable.
            int[] selection = m_obtHostPClvi.TableModel.Selections.SelectedIndicies;
            // The selection is read again after the possible AddCell so the restored row is seen;
            // with no selection at all, m_ActiveHostName keeps its previous value.
            if (selection.Length > 0)
            {
                m_ActiveHostName = m_obtHostPClvi.TableModel.Rows[selection[0]].Cells[0].Text;
                CommFun.DebugTrace(string.Format("m_ActiveHostName = {0}", m_ActiveHostName));
            }
        }

        /// <summary>
        /// Applies the same restore rule as the host table, for the scan table, without recording
        /// any name.
        /// </summary>
        private void SetScanSelectionSafe(int[] nOldSelection)
        {
            if ((m_obtDeviceScanlvi.TableModel.Selections.SelectedIndicies.Length == 0)
                 && (m_obtDeviceScanlvi.TableModel.Rows.Count > 0))
            {
                m_obtDeviceScanlvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }
        }

        /// <summary>
        /// Applies the same restore rule, for the assignment table.
        /// </summary>
        private void SetAssignSelectionSafe(int[] nOldSelection)
        {
            if ((m_obtDeviceAssignlvi.TableModel.Selections.SelectedIndicies.Length == 0)
                && (m_obtDeviceAssignlvi.TableModel.Rows.Count > 0))
            {
                m_obtDeviceAssignlvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }
        }


        /// <summary>
        /// Shows the row count of the active table in the status label. Unless a progress worker is
        /// running, it also unchecks every box of the other device table, so checks stay confined
        /// to one table. Invoke runs that uncheck synchronously on the UI thread, so the caller
        /// blocks until it is done.
        /// </summary>
        private void SetStatusBarSafe()
        {
            int drc = 0;

            switch (m_ActiveTable)
            {
                case TABLE_ID.SCAN:
                    drc = m_obtDeviceScanlvi.TableModel.Rows.Count;

                    if (m_ProgressBarWorker == null)
                    {
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), TABLE_ID.ASSIGNMENT, false);
                    }
                    break;
                case TABLE_ID.ASSIGNMENT:
                    drc = m_obtDeviceAssignlvi.TableModel.Rows.Count;

                    if (m_ProgressBarWorker == null)
                    {
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), TABLE_ID.SCAN, false);
                    }
                    break;
                // With no device table active, the host table count is shown and the scan table is
                // the one cleared.
                case TABLE_ID.NONE:
                    drc = m_obtHostPClvi.TableModel.Rows.Count;

                    if (m_ProgressBarWorker == null)
                    {
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), TABLE_ID.SCAN, false);
                    }
                   
                    break;
                default:
                    drc = m_obtHostPClvi.TableModel.Rows.Count;

                    if (m_ProgressBarWorker == null)
                    {
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), TABLE_ID.SCAN, false);
                    }
                   
                    break;
            }

            // The singular text is used for 0 and 1, and the plural only above 1; for example, 3
            // rows give "3", two spaces, then PreDefine.STR_ITEMS.
            _ftoolStripStatusLabel.Text = string.Format("{0}  {1}", drc.ToString(), drc > 1 ? PreDefine.STR_ITEMS : PreDefine.STR_ITEM);
        }

        /// <summary>
        /// Records which table later check and search calls act on and moves keyboard focus to it.
        /// Because it is static, it reaches the tables and the search dialog through static fields,
        /// which lets the static SearchClient_SelectAll call it.
        /// </summary>
        private static void SetActiveTable(TABLE_ID table)
        {
            m_ActiveTable = table;

            switch (m_ActiveTable)
            {
                case TABLE_ID.SCAN:
                    m_obtDeviceScanlvi.Focus();
                    break;
                case TABLE_ID.ASSIGNMENT:
                    m_obtDeviceAssignlvi.Focus();
                    break;
                case TABLE_ID.NONE:
                    m_obtHostPClvi.Focus();
                    break;
                default:
                    m_obtHostPClvi.Focus();
                    break;
            }

            // An open search dialog with a live handle takes focus back after the table has had
            // it, so the dialog stays usable between searches while the searched table is the
            // active one.
            if (m_dlgSearchclient != null)
            {
                if (m_dlgSearchclient.m_Handle != IntPtr.Zero)
                { 
                    m_dlgSearchclient.Focus();
                }
            }
        }

        /// <summary>
        /// Maps a task button id to its caption text from PreDefine; an id without a case yields an
        /// empty string.
        /// </summary>
        private string GetTaskButtonName(BTN_TASK btn)
        {
            string text = string.Empty;

            switch (btn)
            {
                case BTN_TASK.ASSIGN:
                    text = PreDefine.TASKITEM_ASSIGN;
                    break;
                case BTN_TASK.UNASSIGN:
                    text = PreDefine.TASKITEM_UNASSIGN;
                    break;
                case BTN_TASK.RENAME:
                    text = PreDefine.TASKITEM_RENAME;
                    break;
                case BTN_TASK.SETLOCATION:
                    text = PreDefine.TASKITEM_SETLOCATION;
                    break;
                case BTN_TASK.NETWORK:
                    text = PreDefine.TASKITEM_NETWORK;
                    break;
                case BTN_TASK.RESTART:
                    text = PreDefine.TASKITEM_RESTARTDEVICE;
                    break;
                case BTN_TASK.UPDATE_FW:
                    text = PreDefine.TASKITEM_UPDATEFW;
                    break;
                case BTN_TASK.PWD:
                    text = PreDefine.TASKITEM_CHANGEPWD;
                    break;
                case BTN_TASK.SEARCH:
                    text = PreDefine.TASKITEM_SCAN;
                    break;
                case BTN_TASK.HOTKEY:
                    text = PreDefine.TASKITEM_HOTKEY;
                    break;
                case BTN_TASK.SELECTALL:
                    text = PreDefine.TASKITEM_SELECTALL;
                    break;
                case BTN_TASK.UNSELECTALL:
                    text = PreDefine.TASKITEM_UNSELECTALL;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Enables or disables the checkbox cell of every row. TABLE_ID.ALL covers both device
        /// tables, while NONE or any other value changes nothing. The host table is never touched.
        /// </summary>
        private void SetCheckBox_ToEnabledAll(TABLE_ID table, bool bEnable)
        {
            if (table == TABLE_ID.ALL)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }

                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }
            }
            else if (table == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }
            }
            else if (table == TABLE_ID.ASSIGNMENT)
            {
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Re-checks every device row, in both device tables, whose MAC matches a task in
        /// m_listMultiTask, so the rows being worked on show as checked. It only sets checks and
        /// never clears any. It scans every row for every task, so its cost grows with tasks times
        /// rows. A MAC cell whose text is not a decimal UInt64 makes Convert.ToUInt64 throw, and
        /// that is not caught here.
        /// </summary>
        private void SetCheckBox_CheckedItemToInProgressing()
        {
            for (int i = 0; i < m_listMultiTask.Count; i++)
            {
                for (int j = 0; j < m_obtDeviceScanlvi.TableModel.Rows.Count; j++)
                {
                    // The column index must match each table's layout: the MAC is in column 9 of
                    // the scan table and in column 10 of the assignment table.
                    string strMAC = m_obtDeviceScanlvi.TableModel.Rows[j].Cells[9].Data.ToString();
                    UInt64 unMAC = Convert.ToUInt64(strMAC);
                    if (unMAC == m_listMultiTask[i].MAC)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[j].Cells[0].Checked = true;
                    }
                }
                for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                {
                    string strMAC = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[10].Data.ToString();
                    UInt64 unMAC = Convert.ToUInt64(strMAC);
                    if (unMAC == m_listMultiTask[i].MAC)
                    {
                        m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[0].Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Checks or unchecks all rows of the active device table, then calls SetTaskButtonUISafe
        /// for the new check state. With no active table, the scan table is used and becomes
        /// active; ALL changes no rows but still reaches SetTaskButtonUISafe.
        /// </summary>
        private void SetCheckBox_ToCheckedAll_ByActiveTable(bool bCheckState)
        {
            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (m_ActiveTable == TABLE_ID.NONE)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
                // Switching here makes later calls that read m_ActiveTable, such as
                // GetCheckBox_CheckedToSelectionsSafe, act on the scan table that was just
                // changed.
                m_ActiveTable = TABLE_ID.SCAN;//Defauled...
            }
            SetTaskButtonUISafe();
        }

        /// <summary>
        /// Checks or unchecks all rows of the named table without changing m_ActiveTable or calling
        /// the button update. NONE means the scan table, and ALL changes nothing. SetStatusBarSafe
        /// uses it through Invoke to clear the inactive table.
        /// </summary>
        private void SetCheckBox_ToCheckedAll(TABLE_ID tabID, bool bCheckState)
        {
            if (tabID == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (tabID == TABLE_ID.ASSIGNMENT)
            {
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (tabID == TABLE_ID.NONE)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }          
        }

        /// <summary>
        /// Returns, in ascending order, the indices of the checked rows in the active device table.
        /// As a side effect it paints checked rows with the highlight style and all other rows with
        /// the normal style. Example: four scan rows with rows 1 and 3 checked give [1, 3], with
        /// rows 1 and 3 highlighted and rows 0 and 2 normal. NONE reads the scan table without
        /// making it active; any other value returns an empty list and restyles nothing.
        /// </summary>
        private List<int> GetCheckBox_CheckedToSelectionsSafe()
        {
            List<int> ListSelection = new List<int>();

            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[i].RowStyle = m_RowHightLightStyle;
                        ListSelection.Add(i);
                    }
                    else
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[i].RowStyle = m_RowNormalStyle;
                    }
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    if (m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked)
                    {
                        m_obtDeviceAssignlvi.TableModel.Rows[i].RowStyle = m_RowHightLightStyle;
                        ListSelection.Add(i);
                    }
                    else
                    {
                        m_obtDeviceAssignlvi.TableModel.Rows[i].RowStyle = m_RowNormalStyle;
                    }
                }
            }
            else if (m_ActiveTable == TABLE_ID.NONE)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[i].RowStyle = m_RowHightLightStyle;
                        ListSelection.Add(i);
                    }
                    else
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[i].RowStyle = m_RowNormalStyle;
                    }
                }
            }

            return ListSelection;
        }

        /// <summary>
        /// Marks the rows of devices that report a firmware update in progress. For each entry in
        /// m_NetUSBServers, the matching row in each device table, found by MAC, gets its checkbox
        /// disabled and column 2 set to the processing text and image. A row is changed only when
        /// the server status is 6 or 7 and in_updating_fw is 1. Other rows are left as they are, so
        /// nothing here clears an earlier mark.
        /// </summary>
        private void SetCheckBox_ToFWAutoUpdating()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                // The reader lock keeps m_NetUSBServers from changing while it is walked; with an
                // infinite timeout, this call waits for as long as a writer holds the lock.
                m_rwGotNetSvrLock.AcquireReaderLock(Timeout.Infinite);

                for (int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                    {
                        string strMAC = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[10].Data.ToString();
                        UInt64 unMAC = Convert.ToUInt64(strMAC);
                        if (unMAC == m_NetUSBServers[i].MAC)
                        {
                            if (m_NetUSBServers[i].Server_status == 6u ||
                                m_NetUSBServers[i].Server_status == 7u)
                            {
                                if (m_NetUSBServers[i].in_updating_fw == 1u)
                                {
                                    m_obtDeviceAssignlvi.TableModel[j, 0].Enabled = false;
                                    m_obtDeviceAssignlvi.TableModel[j, 2].Text = PreDefine.STR_PROCESSING + ".";
                                    m_obtDeviceAssignlvi.TableModel[j, 2].Image = VelraNiaTopLevel.PROCESSING;
                                    // Stops after marking the first row with this MAC, so later
                                    // rows with the same MAC stay unmarked.
                                    break;
                                }
                            }
                        }
                    }
                    for (int j = 0; j < m_obtDeviceScanlvi.TableModel.Rows.Count; j++)
                    {
                        string strMAC = m_obtDeviceScanlvi.TableModel.Rows[j].Cells[9].Data.ToString();
                        UInt64 unMAC = Convert.ToUInt64(strMAC);
                        if (unMAC == m_NetUSBServers[i].MAC)
                        {
                            if (m_NetUSBServers[i].Server_status == 6u ||
                                m_NetUSBServers[i].Server_status == 7u)
                            {
                                if (m_NetUSBServers[i].in_updating_fw == 1u)
                                {
                                    m_obtDeviceScanlvi.TableModel[j, 0].Enabled = false;
                                    m_obtDeviceScanlvi.TableModel[j, 2].Text = PreDefine.STR_PROCESSING + ".";
                                    m_obtDeviceScanlvi.TableModel[j, 2].Image = VelraNiaTopLevel.PROCESSING;
                                    // Applies the same single-row rule in the scan table, which is
                                    // searched even when the assignment table already had a match.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a MAC cell that does not parse, is only traced; rows
                // already marked stay marked and the remaining servers are skipped.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                // The release runs on every path, so the lock taken above is not left held when
                // the method returns normally or after a traced exception.
                m_rwGotNetSvrLock.ReleaseReaderLock();

                CommFun.TraceMethodInfo(METHOD_STATUS.END);

            }
        }

        /// <summary>
        /// Copies the whole of Source into Destination through one buffer sized to Source.Length,
        /// rewinding Source before and after so it can be read again. Source must be seekable and
        /// report a length, and a length above Int32.MaxValue makes Convert.ToInt32 throw
        /// OverflowException.
        /// </summary>
        static void StreamTransfer(Stream Source, Stream Destination)
        {
            int intLength = Convert.ToInt32(Source.Length);
            byte[] buffer = new byte[intLength];
            Source.Seek(0, SeekOrigin.Begin);
            Source.Read(buffer, 0, intLength);
            Destination.Write(buffer, 0, intLength);
            Source.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Loads the animated cursor held in the resources as a byte array into CURSOR_ANI.
        /// LoadImage is given a file path here, so the bytes are first written to a new temporary
        /// file and the cursor is then loaded from that file at 24 by 24 pixels.
        /// </summary>
        public void InitializeAniCursor()
        {
            byte[] Source = (byte[])VelraNiaTopLevel.ResourceManager.GetObject("CURSOR", null);

            // The value combines the Win32 LoadImage flags for loading from a file (0x10) and
            // default size (0x40).
            const Int32 LR_LOADFROMFILE_DEFAULTSIZE = 0x0050;

            MemoryStream SM = new MemoryStream(Source);
            FileStream DFS = null;

            string tmpFile = "";

            // GetTempFileName creates an empty file with a unique name, which is why the stream
            // opens it with FileMode.Open rather than creating it.
            tmpFile = (Path.GetTempFileName());

            try
            {
                DFS = new FileStream(tmpFile, FileMode.Open, FileAccess.Write, FileShare.None);
                try
                {
                    StreamTransfer(SM, DFS);
                }
                finally
                {
                    // The stream is disposed before LoadImage so the bytes are flushed and the
                    // FileShare.None hold is dropped, letting LoadImage open the file.
                    DFS.Dispose();
                }

                CURSOR_ANI = Win32API.LoadImage(IntPtr.Zero, tmpFile, Win32API.IMAGE_CURSOR, 24, 24, LR_LOADFROMFILE_DEFAULTSIZE);
            }
            finally
            {
                File.Delete(tmpFile);
            }

        }

        /// <summary>
        /// Switches the current cursor to the animated one, then blocks the calling thread for up
        /// to 200 ms. InitializeAniCursor must have run first so that CURSOR_ANI holds a handle.
        /// Monitor.Wait releases m_ThreadLock while waiting and returns early if another thread
        /// pulses it.
        /// </summary>
        public void StartBusyCursor()
        {
            Cursor.Current = new Cursor(CURSOR_ANI);

            lock (m_ThreadLock)
            {
                Monitor.Wait(m_ThreadLock, TimeSpan.FromMilliseconds(200));
            }

        }

        /// <summary>
        /// Restores the default cursor; CURSOR_ANI is kept, so StartBusyCursor can be called again.
        /// </summary>
        public void StopBusyCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds m_TaskContextMenu from the task buttons found anywhere inside _fpanelR_Top by
        /// control name. A button removed from the panel drops out of the menu, while one that is
        /// only hidden stays in. Device tasks come first in a fixed order, then select-all and
        /// unselect-all.
        /// </summary>
        private void CreateTaskContextMenu()
        {
            List<string> deviceItem = new List<string>();
            List<string> generalItem = new List<string>();

            if (_fpanelR_Top.Controls.Find(_fBTN_Assign.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_Assign.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_SetLocation.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_SetLocation.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_Network.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_Network.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_Ranme.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_Ranme.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_Restart.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_Restart.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_UpdateFW.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_UpdateFW.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_PWD.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_PWD.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_UnAssign.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_UnAssign.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_IdentifyClient.Name, true).Length > 0)
            {
                deviceItem.Add(_fBTN_IdentifyClient.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_SelectAll.Name, true).Length > 0)
            {
                generalItem.Add(_fBTN_SelectAll.ButtonText);
            }
            if (_fpanelR_Top.Controls.Find(_fBTN_UnSelectAll.Name, true).Length > 0)
            {
                generalItem.Add(_fBTN_UnSelectAll.ButtonText);
            }

            // Each item gets its button's handler and image by comparing captions, so the button
            // captions must be distinct for every item to reach its own handler.
            m_DeviceMenuItems = new ToolStripMenuItem[deviceItem.Count];
            for (int i = 0; i < deviceItem.Count; i++)
            {
                m_DeviceMenuItems[i] = new ToolStripMenuItem(deviceItem[i]);
                m_DeviceMenuItems[i].Margin = new Padding(-1);

                if (deviceItem[i] == _fBTN_Assign.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Assign_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_ASSIGN;
                }
                else if (deviceItem[i] == _fBTN_Ranme.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Ranme_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_RENAME;
                }
                else if (deviceItem[i] == _fBTN_Network.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Network_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_NETWORK;
                }
                else if (deviceItem[i] == _fBTN_Restart.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Restart_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_RESTART;
                }
                else if (deviceItem[i] == _fBTN_UpdateFW.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_UpdateFW_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_UPDATEFW;
                }
                else if (deviceItem[i] == _fBTN_PWD.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_PWD_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_PWD;
                }
                else if (deviceItem[i] == _fBTN_SetLocation.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_SetLocation_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_SETLOCATION;
                }
                else if (deviceItem[i] == _fBTN_UnAssign.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_UnAssign_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_UNASSIGN;
                }
                else if (deviceItem[i] == _fBTN_IdentifyClient.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_IdentifyClient_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_IDENTIFY_CLIENT;
                }
            }

            m_GeneralMenuItems = new ToolStripMenuItem[generalItem.Count];
            for (int i = 0; i < generalItem.Count; i++)
            {
                m_GeneralMenuItems[i] = new ToolStripMenuItem(generalItem[i]);
                m_GeneralMenuItems[i].Margin = new Padding(-1);

                if (generalItem[i] == _fBTN_SelectAll.ButtonText)
                {
                    m_GeneralMenuItems[i].Click += new EventHandler(_fBTN_SelectAll_Click);
                    m_GeneralMenuItems[i].Image = VelraNiaTopLevel.BTN_SELLECTALL;
                }
                else if (generalItem[i] == _fBTN_UnSelectAll.ButtonText)
                {
                    m_GeneralMenuItems[i].Click += new EventHandler(_fBTN_UnSelectAll_Click);
                    m_GeneralMenuItems[i].Image = VelraNiaTopLevel.BTN_UNSELLECTALL;
                }
            }

            if (m_TaskContextMenu != null)
            {
                m_TaskContextMenu.Dispose();
            }
            m_TaskContextMenu = new ContextMenuStrip();
            m_TaskContextMenu.RenderMode = ToolStripRenderMode.System;//Add os image support for dynamic..
            m_TaskContextMenu.Items.AddRange(m_DeviceMenuItems);
            // The separator is added only when both groups have items, so a menu with a single
            // group shows no stray line.
            if ((deviceItem.Count > 0) && (generalItem.Count > 0))
            {
                m_TaskContextMenu.Items.Add(new ToolStripSeparator());
            }
            m_TaskContextMenu.Items.AddRange(m_GeneralMenuItems);

        }

        /// <summary>
        /// Rebuilds the menu on every show so it reflects the buttons present at that moment, then
        /// opens it at point, relative to control.
        /// </summary>
        private void ShowTaskContextMenu(Control control, Point point)
        {
            CreateTaskContextMenu();
            m_TaskContextMenu.Show(control, point);
        }

        /// <summary>
        /// Writes or removes one host's hotkey as a string value named WMSHOTKEY_ plus the host
        /// name; for host PC01, that is WMSHOTKEY_PC01. bFlag true writes HotKey; false deletes the
        /// value if it exists and otherwise returns with no change. Both paths use CreateSubKey,
        /// which creates the key if it is missing and needs write access to HKEY_LOCAL_MACHINE.
        /// Denied access or any other failure is traced and swallowed, so the caller gets no
        /// signal.
        /// </summary>
        private void SetReg_WMSHotkey(HostHotKey Host_hotkey, bool bFlag)
        {
            RegistryKey parent = null;

            string keyname = string.Format("WMSHOTKEY_{0}", Host_hotkey.HostName);
            try
            {
                if (bFlag)
                {
                    parent = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Generic\\WMS Zero Client Service");

                    parent.SetValue(keyname, Host_hotkey.HotKey, RegistryValueKind.String);
                }
                else
                {
                    parent = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Generic\\WMS Zero Client Service");

                    // DeleteValue throws when the value is absent, so the method returns early in
                    // that case.
                    if (parent.GetValue(keyname) == null)
                    {
                        return;
                    }
                    parent.DeleteValue(keyname);
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex));
            }
            finally
            {
                if (parent != null)
                {
                    parent.Close();
                }
            }

            return;
        }

        /// <summary>
        /// Reads the hotkey stored for sHostname under the same value name that SetReg_WMSHotkey
        /// writes. It returns null when the key or the value is missing, an empty string when
        /// reading throws, and otherwise the value's text.
        /// </summary>
        private string GetReg_WMSHotkey(string sHostname)
        {
            RegistryKey parent = null;
            string keyname = string.Format("WMSHOTKEY_{0}", sHostname);
            string sHotKey = string.Empty;
            
            try
            {
                parent = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Generic\\WMS Zero Client Service");

                if (parent == null) 
                {
                    return null;
                }

                if (parent.GetValue(keyname) == null)
                {
                    return null;
                }
                sHotKey = parent.GetValue(keyname).ToString();
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex));
            }
            finally
            {
                if (parent != null)
                {
                    parent.Close();
                }
            }

            return sHotKey;
        }

        /// <summary>
        /// Caches the local host's stored hotkey in m_sLocalDefRegHotkey; null or empty means none
        /// is stored, and UpdateHostHotkeyToReg then skips the conflict check.
        /// </summary>
        private void GetLocalHotkeyFromReg()
        {
            m_sLocalDefRegHotkey = GetReg_WMSHotkey(CommFun.GetLocalHostName());
        }


        /// <summary>
        /// Writes the local host's hotkey from m_HostHotKey to the registry after checking it
        /// against the other hosts. GetLocalHotkeyFromReg should run first, because the conflict
        /// test compares against its cached value.
        /// </summary>
        private void UpdateHostHotkeyToReg()
        {
            for (int i = 0; i < m_HostHotKey.Count; i++)
            {
                // Once a conflict is found, the cache is cleared, so the warning is shown at most
                // once per call even if several other hosts share the hotkey.
                if (string.IsNullOrEmpty(m_sLocalDefRegHotkey) == false)
                {
                    //The sample hotkey already registered by other host name.
                    if (m_HostHotKey[i].HotKey == m_sLocalDefRegHotkey &&
                        CommFun.GetLocalHostName() != m_HostHotKey[i].HostName)
                    {
                        MessageBoxEx.Show(PreDefine.STR_LOCAL_HOTKEY_OCCUPIED, PreDefine.STR_WARNING,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        m_sLocalDefRegHotkey = string.Empty;
                    }
                }
                // Only the local host's entry reaches the registry. A hotkey equal to
                // PreDefine.HOST_HOTKEY_STR[48] removes the stored value instead of writing it.
                if (m_HostHotKey[i].HostName == CommFun.GetLocalHostName())
                {
                    if (m_HostHotKey[i].HotKey != PreDefine.HOST_HOTKEY_STR[48])
                    {
                        SetReg_WMSHotkey(m_HostHotKey[i], true);
                    }
                    else
                    {
                        SetReg_WMSHotkey(m_HostHotKey[i], false);
                    }
                }
            }
        }

        /// <summary>
        /// Paints the label background as a 25-pixel-high gradient from white to
        /// m_colBackgroundColor, with the 90-degree angle running it top to bottom, then draws a
        /// light steel blue border around the clip rectangle. The width comes from this control,
        /// not from sender.
        /// </summary>
        private void TaskItemLabel_OnPaint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width, 25);
            var blend = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.White, m_colBackgroundColor, 90);
            g.FillRectangle(blend, r);
            ControlPaint.DrawBorder(g, e.ClipRectangle, Color.LightSteelBlue, ButtonBorderStyle.Solid);
            blend.Dispose();
        }

        /// <summary>
        /// Paints a 25-pixel-high vertical gradient from light blue at the top to white at the
        /// bottom, again using this control's width.
        /// </summary>
        private void TittleLabel_OnPaint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width, 25);
            var blend = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.LightBlue, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(blend, r);
            blend.Dispose();
        }
    
       
       

        /// <summary>
        /// Checks or unchecks every row whose text in column nColumnID matches sFindText, then
        /// returns whether any row matched and puts the count in findcount. It searches the
        /// assignment table when table is ASSIGNMENT and the scan table otherwise, and rows that do
        /// not match keep their state. The column caption picks the rule: the connection column
        /// needs an exact match, the IP column takes an exact address or an inclusive range, and
        /// every other column matches on substring.
        /// </summary>
        public static bool SearchClient_SelectAll(TABLE_ID table, int nColumnID, string sFindText, bool bMatchCase, bool bSelected, out int findcount)
        {
            bool bret = false;
            int n = 0;
            string st = string.Empty;
            string col = string.Empty;

            // Without case matching, both the search text and each cell's text are upper-cased,
            // which makes the comparisons below case-insensitive.
            if (!bMatchCase)
            {
                sFindText = sFindText.ToUpper();
            }
            if (table == TABLE_ID.ASSIGNMENT)
            {
                col = m_obtDeviceAssignlvi.ColumnModel.Columns[nColumnID].Text;
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        st = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        st = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }

                    // The rule depends on the caption in the column model being exactly one of the
                    // PreDefine column names.
                    if (string.Compare(col, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, st) == 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                    else if (string.Compare(col, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ips = sFindText.Split('-');
                            uint nIp1 = CommFun.IPAddress2Uint(ips[0]);
                            uint nIp2 = CommFun.IPAddress2Uint(ips[1]);
                            uint nIp3 = CommFun.IPAddress2Uint(st);
                            if ((nIp1 <= nIp3) && (nIp3 <= nIp2))
                            {
                                m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                n++;
                            }
                        }
                        else if (string.Compare(sFindText, st) == 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                    else
                    {
                        // This is a substring match: searching "LAB" finds "LAB-3" and "MAINLAB",
                        // and an empty search text matches every row.
                        if (st.IndexOf(sFindText) >= 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                }
            }
            else
            {
                // Any table other than ASSIGNMENT, including NONE and ALL, searches the scan table
                // under the same three rules.
                col = m_obtDeviceScanlvi.ColumnModel.Columns[nColumnID].Text;
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        st = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        st = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }

                    if (string.Compare(col, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, st) == 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                    else if (string.Compare(col, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ips = sFindText.Split('-');
                            uint nIp1 = CommFun.IPAddress2Uint(ips[0]);
                            uint nIp2 = CommFun.IPAddress2Uint(ips[1]);
                            uint nIp3 = CommFun.IPAddress2Uint(st);
                            if ((nIp1 <= nIp3) && (nIp3 <= nIp2))
                            {
                                m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                n++;
                            }
                        }
                        else if (string.Compare(sFindText, st) == 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                    else
                    {
                        if (st.IndexOf(sFindText) >= 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            n++;
                        }
                    }
                }
            }

            if (n > 0)
            {
                bret = true;
            }

            findcount = n;

            // SetActiveTable receives the argument as given, so it also moves focus and hands
            // focus back to an open search dialog.
            SetActiveTable(table);

            return bret;
        }
    }

}
