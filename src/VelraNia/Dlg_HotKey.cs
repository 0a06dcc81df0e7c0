/*
 * Shows a modal dialog for choosing a keyboard layout and the local computer's hotkey, next to the
 * other hosts' hotkeys copied from MyCustomWinformControl.m_obtHostPClvi into disabled cells.
 * OnShowDialog fills the layout combo from the registry, sets up the shared static table, and
 * merges the host rows into it before showing the form. When a hotkey cell starts editing, its
 * drop-down is rebuilt from the hotkey list for the chosen layout, minus the hotkeys already in
 * the table. Submit closes at once when the local hotkey is unchanged. Otherwise it sends the new
 * hotkey through MyCustomWinformControl and leaves a background thread to close the dialog once
 * MyCustomWinformControl.m_bContinueMultiThread becomes true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;
using System.Drawing;

using ObjectTable.Models;

namespace VelraNia
{
    public class Dlg_HotKey : Form
    {
        /// <summary>
        /// These delegate types let the Invoke calls run ShowWMSHostInfo and Dlg_UpdateHostPCList
        /// on this form's thread.
        /// </summary>
        private delegate void InvokeMethodDelegate();
        private delegate void InvokeMethodUpdateHostPCListDelegate(bool bUpdateLocalHostHotkey);
        /// <summary>
        /// Layout whose hotkey table fills the drop-down. It is set from CtrlLanguage.m_KB_ID when
        /// the dialog opens and from the combo selection afterwards.
        /// </summary>
        KEYBOARD_LAYOUT_ID m_KB_ID;

        /// <summary>
        /// Hotkeys still free for the current layout, rebuilt each time a hotkey cell begins
        /// editing.
        /// </summary>
        private List<string> m_listNotUseHotKey;
        /// <summary>
        /// Editor of the hotkey column; UpdateHotKeyDateSafe replaces its items.
        /// </summary>
        private ObjectTable.Editors.ComboBoxCellEditor HotKeyEditor;
        /// <summary>
        /// Static, so starting a wait thread from a later dialog instance replaces the reference to
        /// an earlier one.
        /// </summary>
        private static Thread m_WaitReplyThread;

        /// <summary>
        /// This field is static, so the table object persists across dialog instances.
        /// InitializeHostPCListView adds the BeginEditing handler each time OnShowDialog runs, and
        /// OnShowDialog removes it once the dialog has closed.
        /// </summary>
        public static ObjectTable.Models.Table m_obtHostPCEditlvi = new ObjectTable.Models.Table();

        public Dlg_HotKey()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the setup steps in a fixed order before the modal loop. The combo comes first, so
        /// InitializeMember then overwrites the m_KB_ID that the combo's change handler set. The
        /// table and its columns exist before Dlg_UpdateHostPCList adds rows, and
        /// m_listNotUseHotKey exists before any cell can start editing.
        /// </summary>
        public DialogResult OnShowDialog()
        {
            // Setting SelectedIndex in here raises _fComboBox_KB_SelectedIndexChanged. The form is
            // not yet visible, so CanSelect is false and that handler skips its Invoke calls.
            LoadComboBoxKBList();
            InitializeMember();
            InitializeHostPCListView();
            InitializeHotKey();
            Dlg_UpdateHostPCList(true);

            DialogResult drDlgResult = ShowDialog();
            // The handler refers to this instance. Removing it stops the shared table from calling
            // into a dialog that has already closed.
            m_obtHostPCEditlvi.BeginEditing -= new ObjectTable.Events.CellEditEventHandler(m_obtHostPCEditlvi_BeginEditing);

            return drDlgResult;
        }

        /// <summary>
        /// Compares the hotkey the main control holds for this machine with the value now in the
        /// local host's row, and acts only when they differ.
        /// </summary>
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            string sLocalHotKey = string.Empty;
            string sCurrentLocalHotKey = string.Empty;

            sLocalHotKey = MyCustomWinformControl.m_sLocalHotkey;
            // GetLocaHotKey returns an empty string when no row names the local host, and that
            // empty string takes part in the comparison below.
            sCurrentLocalHotKey = GetLocaHotKey();

            if (sLocalHotKey != sCurrentLocalHotKey)
            {
                // Any value other than the entry at index 48 of PreDefine.HOST_HOTKEY_STR must not
                // appear in the main host list. On a clash IsHotkeyNotUsed has already shown a
                // warning, and the dialog stays open for another choice.
                if (sCurrentLocalHotKey != PreDefine.HOST_HOTKEY_STR[48]
                    && !IsHotkeyNotUsed(sCurrentLocalHotKey))
                    return;

                // Converts the chosen text to the byte form that SetWMSLocalKey takes, then opens
                // the progress bar for the hotkey task before sending.
                byte hotkey = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.GetCorrespondingHotkey_Byte(sCurrentLocalHotKey);

                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBarEx(PreDefine.TASKITEM_HOTKEY);
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetWMSLocalKey(hotkey);

                // Writes the chosen layout to the registry now, because on this path the dialog is
                // closed later from the wait thread.
                SetCurrentHotkey_KB_ID_IndexToUI(true);

                // The dialog does not close here. The wait thread closes it once the reply flag is
                // set, and sets DialogResult to OK on this path.
                CreateWaitReplyThread();
            }
            else
            {
                // Unchanged hotkey: the layout is still written to the registry, and the dialog
                // closes at once with OK.
                SetCurrentHotkey_KB_ID_IndexToUI(true);

                DialogResult = DialogResult.OK;
                Close();        
            }                
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            // Puts CtrlLanguage.m_KB_ID back into the registry and into SetSupportKeyboardIDList.
            // This drops the layout that combo changes passed to SetSupportKeyboardIDList.
            SetCurrentHotkey_KB_ID_DefToReg();

            // The click runs on the UI thread, so these Invoke calls finish before Close.
            // ShowWMSHostInfo runs on the main control, then the table reloads with true, which
            // replaces any unsaved local hotkey with the main list's value.
            this.Invoke(new InvokeMethodDelegate(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.ShowWMSHostInfo));
            this.Invoke(new InvokeMethodUpdateHostPCListDelegate(Dlg_UpdateHostPCList), true);

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
        /// control does. PerformClick fires nothing while its button is disabled, so Enter has no
        /// effect during the reply wait.
        /// </summary>
        private void Dlg_HotKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _fBtn_Cancel.PerformClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                _fBtn_Submit.PerformClick();
            }
        }

        /// <summary>
        /// The table is static and can still be disabled from an earlier submit that waited for a
        /// reply, so SetUIEnable(true) re-enables it along with Submit each time the dialog opens.
        /// </summary>
        private void InitializeMember()
        {
            Icon = VelraNiaTopLevel.GenericIcon;
            Text = PreDefine.DLG_HOTKEY_TXT;

            _fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            _fBtn_Cancel.Text = PreDefine.STR_CANCEL;

            m_KB_ID = CtrlLanguage.m_KB_ID;
            SetUIEnable(true);
        }

        /// <summary>
        /// Returns false when sHotkey equals the hotkey cell of any row in the main host table,
        /// using a culture-sensitive, case-sensitive comparison. The loop does not stop at the
        /// first match, so each matching row shows its own warning box. An empty table returns
        /// true.
        /// </summary>
        private bool IsHotkeyNotUsed(string sHotkey)
        {
            bool bIsHotkeyNotUsed = true;

            string sCurrentHotkey = string.Empty;
            string sHostName = string.Empty;

            for (int i = 0; i < MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows.Count; i++)
            {
                sCurrentHotkey = MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows[i].Cells[1].Text;
                if (string.Compare(sHotkey, sCurrentHotkey) == 0)
                {
                    bIsHotkeyNotUsed = false;
                    MessageBoxEx.Show(string.Format(PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED, sHotkey), PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return bIsHotkeyNotUsed;
        }

        /// <summary>
        /// Returns the hotkey cell of the first row whose name cell exactly equals the local host
        /// name, or an empty string when no row matches or the table is empty.
        /// </summary>
        private string GetLocaHotKey()
        {
            string sCurrentHotkey = string.Empty;
            string sHostName = string.Empty;
            string sLocalHotKey = string.Empty;

            for (int i = 0; i < m_obtHostPCEditlvi.TableModel.Rows.Count; i++)
            {
                sHostName = m_obtHostPCEditlvi.TableModel.Rows[i].Cells[0].Text;
                sCurrentHotkey = m_obtHostPCEditlvi.TableModel.Rows[i].Cells[1].Text;
                if (sHostName == CommFun.GetLocalHostName())
                {
                    sLocalHotKey = sCurrentHotkey;
                    break;
                }
            }

            return sLocalHotKey;
        }

        /// <summary>
        /// Only Submit and the shared table are toggled. Cancel and the layout combo stay usable
        /// while a reply is awaited.
        /// </summary>
        private void SetUIEnable(Boolean bEnable)
        {
            _fBtn_Submit.Enabled = bEnable;

            m_obtHostPCEditlvi.Enabled = bEnable;
        }

        /// <summary>
        /// Sets up the static table each time the dialog opens. Assigning a new TableModel drops
        /// rows left from a previous dialog, so Dlg_UpdateHostPCList starts from an empty table.
        /// Controls.Add moves the shared table out of any earlier dialog's panel into this one.
        /// </summary>
        private void InitializeHostPCListView()
        {
            m_obtHostPCEditlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;
            m_obtHostPCEditlvi.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_obtHostPCEditlvi.EnableToolTips = true;
            m_obtHostPCEditlvi.HeaderFont = MyCustomWinformControl.m_fontTableHeader;
            m_obtHostPCEditlvi.Font = MyCustomWinformControl.m_fontTableHeader;
            m_obtHostPCEditlvi.Location = new System.Drawing.Point(4, 4);
            m_obtHostPCEditlvi.MultiSelect = false;
            m_obtHostPCEditlvi.FullRowSelect = true;
            m_obtHostPCEditlvi.Name = "m_obtHostPClvi";
            m_obtHostPCEditlvi.SelectionBackColor = MyCustomWinformControl.m_colSelectionBackColor;
            m_obtHostPCEditlvi.SelectionForeColor = MyCustomWinformControl.m_colSelectionForeColor;
            m_obtHostPCEditlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colSelectionBackColor;
            m_obtHostPCEditlvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            m_obtHostPCEditlvi.Size = new System.Drawing.Size(584, 254);
            m_obtHostPCEditlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtHostPCEditlvi.TableModel = new ObjectTable.Models.TableModel();
            m_obtHostPCEditlvi.TableModel.RowHeight = 18;

            m_obtHostPCEditlvi.BeginEditing += new ObjectTable.Events.CellEditEventHandler(m_obtHostPCEditlvi_BeginEditing);
          
            InitColumnHeader_HostPC();
            // Dock Fill, applied after the fixed Location and Size, makes the table take the whole
            // panel.
            m_obtHostPCEditlvi.Dock = DockStyle.Fill;
            _fpanelHotKey.Controls.Add(m_obtHostPCEditlvi);
        }

        /// <summary>
        /// Column 0 holds the host name and cannot be edited. Column 1 holds the hotkey and is
        /// edited through a drop-down that accepts only listed items. Other methods read cells by
        /// these positions, 0 for the name and 1 for the hotkey.
        /// </summary>
        private void InitColumnHeader_HostPC()
        {
            TextColumn textColumn_ComputerName = new TextColumn();
            textColumn_ComputerName.Alignment = ColumnAlignment.Left;
            textColumn_ComputerName.Editable = false;
            textColumn_ComputerName.Text = PreDefine.HostListColItem_Name;
            textColumn_ComputerName.ToolTipText = PreDefine.HostListColItem_Name;
            textColumn_ComputerName.Width = 300;

            ComboBoxColumn comboboxcolumnHotkey = new ComboBoxColumn();
            comboboxcolumnHotkey.Text = PreDefine.HostListColItem_HotKey;
            comboboxcolumnHotkey.ToolTipText = PreDefine.HostListColItem_HotKey;
            comboboxcolumnHotkey.Width = 100;

            HotKeyEditor = new ObjectTable.Editors.ComboBoxCellEditor();
            HotKeyEditor.DropDownStyle = ObjectTable.Editors.DropDownStyle.DropDownList;
            // The editor starts with every entry of PreDefine.HOST_HOTKEY_STR until the first edit
            // replaces the items with the layout-specific free list.
            HotKeyEditor.Items.AddRange(PreDefine.HOST_HOTKEY_STR);
            comboboxcolumnHotkey.Editor = HotKeyEditor;

            m_obtHostPCEditlvi.ColumnModel
                  = new ObjectTable.Models.ColumnModel(
                        new ObjectTable.Models.Column[] 
                        {
                            textColumn_ComputerName,
                            comboboxcolumnHotkey
                        });
        }

        /// <summary>
        /// Creates the list before the first edit. UpdateHotKeyDateSafe later points this field at
        /// the list it builds.
        /// </summary>
        private void InitializeHotKey()
        {
            m_listNotUseHotKey = new List<string>();
        }

        /// <summary>
        /// Rebuilds the drop-down only when a combo editor opens on the hotkey column, so the
        /// choices match the hotkeys in the table at that moment.
        /// </summary>
        void m_obtHostPCEditlvi_BeginEditing(object sender, ObjectTable.Events.CellEditEventArgs e)
        {
            if (e.Editor is ObjectTable.Editors.ComboBoxCellEditor && e.Column == 1)
            {
                UpdateHotKeyDateSafe();
            }
        }

        /// <summary>
        /// Builds the free-hotkey list for m_KB_ID by removing every hotkey already shown in any
        /// row of the table, the row being edited included. It then replaces the editor's items
        /// with what remains.
        /// </summary>
        private void UpdateHotKeyDateSafe()
        {
            CommFun.DebugTrace(String.Format(">>>>>HOST_HOTKEY_STR.Length {0}", PreDefine.HOST_HOTKEY_STR.Length));

            int nFindIndex;

            m_listNotUseHotKey.Clear();
            List<string> listCurrentHotkey = GetCurrentHotkeyList();

            // From here m_listNotUseHotKey and listCurrentHotkey are the same list object, so the
            // removals below shrink both.
            m_listNotUseHotKey = listCurrentHotkey;
            for (int i = 0; i < m_obtHostPCEditlvi.TableModel.Rows.Count; i++)
            {                
                // Each lookup runs against the list as already shortened by earlier removals.
                nFindIndex = GetHotkeyID(listCurrentHotkey, m_obtHostPCEditlvi.TableModel.Rows[i].Cells[1].Text);
                // GetMappingKBHotkeyID returns the last index when a row's text is not in the
                // list, so this test keeps the last entry in every case and skips unknown texts.
                // Example: with list [A, B, C, Z] and rows B and Q, B gives index 1 and is
                // removed, leaving [A, C, Z]. Q gives 2, the new last index, so nothing more is
                // removed.
                if (nFindIndex != listCurrentHotkey.Count-1)
                {
                    listCurrentHotkey.RemoveAt(nFindIndex);
                } 
            }

            // Copies into an array for Items.AddRange. Clearing first makes this list replace,
            // rather than extend, the editor's current items.
            string[] startItems = new string[m_listNotUseHotKey.Count];
            for (int i = 0; i < m_listNotUseHotKey.Count; i++)
            {
                startItems[i] = m_listNotUseHotKey[i];
            }

            
            HotKeyEditor.Items.Clear();
            HotKeyEditor.Items.AddRange(startItems);
        }

        /// <summary>
        /// Picks the hotkey string table for m_KB_ID and returns a fresh list copy, so the caller's
        /// removals leave the CtrlLanguage arrays unchanged. Several layouts share one table:
        /// de_DE, hu_HU, pl_PL, rm_CH and hr_HR all use HOTKEY_QWERTZ_STR. Any layout without a
        /// case, such as en_US or ja_JP, falls to EN_HOST_HOTKEY_STR.
        /// </summary>
        private List<string> GetCurrentHotkeyList()
        {
            List<string> listHotkey = new List<string>();
            string[] HotKeyAlready_Query = CtrlLanguage.EN_HOST_HOTKEY_STR;

            switch (m_KB_ID)
            {
                case KEYBOARD_LAYOUT_ID.uk:
                    HotKeyAlready_Query = CtrlLanguage.UK_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.el_GR:
                    HotKeyAlready_Query = CtrlLanguage.EL_GR_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.cs_CZ:
                    HotKeyAlready_Query = CtrlLanguage.CS_CZ_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.af:
                    HotKeyAlready_Query = CtrlLanguage.HOTKEY_AZWERY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.de_DE:
                case KEYBOARD_LAYOUT_ID.hu_HU:
                case KEYBOARD_LAYOUT_ID.pl_PL:
                case KEYBOARD_LAYOUT_ID.rm_CH:
                case KEYBOARD_LAYOUT_ID.hr_HR:
                    HotKeyAlready_Query = CtrlLanguage.HOTKEY_QWERTZ_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.fr_FR:
                    HotKeyAlready_Query = CtrlLanguage.FR_FR_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.ru_RU:
                    HotKeyAlready_Query = CtrlLanguage.RU_RU_HOST_HOTKEY_STR;
                    break;                  
                case KEYBOARD_LAYOUT_ID.nl_BE:
                    HotKeyAlready_Query = CtrlLanguage.HOTKEY_AZERTY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.sk_SK:
                    HotKeyAlready_Query = CtrlLanguage.SK_SK_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.tr_TR_TURKISH_F:
                    HotKeyAlready_Query = CtrlLanguage.HOTKEY_TURKISH_F_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.sk_SK_QWERTZ:
                    HotKeyAlready_Query = CtrlLanguage.SK_SK_QWERTZ_HOST_HOTKEY_STR;
                    break;
                default:
                    HotKeyAlready_Query = CtrlLanguage.EN_HOST_HOTKEY_STR;
                    break;
            }

            for (int i = 0; i < HotKeyAlready_Query.Length; i++)
            {
                listHotkey.Add(HotKeyAlready_Query[i]);
            }

            return listHotkey;
        }        
        /// <summary>
        /// Returns what GetMappingKBHotkeyID gives; the initial value is overwritten before it is
        /// read.
        /// </summary>
        private int GetHotkeyID(List<string> _listHotkey, String sHotkey)
        {
            int sHotkeyID = 48;

            sHotkeyID = GetMappingKBHotkeyID(_listHotkey, sHotkey);

            return sHotkeyID;
        }
        /// <summary>
        /// Linear search with exact, case-sensitive string equality. It returns the first matching
        /// index, or Count - 1 when nothing matches, which is -1 for an empty list. A caller cannot
        /// tell a miss from a match on the last entry.
        /// </summary>
        private int GetMappingKBHotkeyID(List<string> _listHotkey, string sHotkey)
        {
            int nIndex = _listHotkey.Count - 1;

            for (int i = 0; i < _listHotkey.Count; i++)
            {
                if (sHotkey == _listHotkey[i])
                {
                    nIndex = i;
                    break;
                }
            }
            return nIndex;
        }

        /// <summary>
        /// Merges the main host table into the edit table by host name. It adds hosts that are new,
        /// updates hotkeys that differ, and then removes hosts that are gone. Rows already present
        /// are updated in place rather than rebuilt, so the selection and row order survive a
        /// reload.
        /// </summary>
        public void Dlg_UpdateHostPCList(bool bUpdateLocalHostHotkey)
        {
            string sHostName = String.Empty;
            string sHostHotkey = String.Empty;
            string sCurrentHostName = String.Empty;
            string sCurrentHostHotkey = String.Empty;

            try
            {
                // BeginUpdate holds off repainting until EndUpdate, after both the additions and
                // the cleanup pass.
                m_obtHostPCEditlvi.BeginUpdate();

                for (int i = 0; i < MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows.Count; i++)
                {
                    sCurrentHostName = MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows[i].Cells[0].Text;
                    sCurrentHostHotkey = MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows[i].Cells[1].Text;

                    Cell[] colPCList = { new Cell(sCurrentHostName), new Cell(sCurrentHostHotkey) };
                    bool bFound = false;
                    for (int j = 0; j < m_obtHostPCEditlvi.TableModel.Rows.Count; j++)
                    {
                        sHostName = m_obtHostPCEditlvi.TableModel.Rows[j].Cells[0].Text;
                        sHostHotkey = m_obtHostPCEditlvi.TableModel.Rows[j].Cells[1].Text;

                        // Names match exactly here, while Dlg_CheckHostPCItemIsExsit matches them
                        // without regard to case.
                        if (sCurrentHostName == sHostName)
                        {
                            bFound = true;
                            if (sCurrentHostHotkey != sHostHotkey)
                            {
                                // With true, the main list's value always wins. With false, only
                                // other hosts are refreshed, so a pending edit in the local host's
                                // row is kept.
                                if (bUpdateLocalHostHotkey)
                                {
                                    m_obtHostPCEditlvi.TableModel[j, 1].Text = sCurrentHostHotkey;
                                }
                                else 
                                {
                                    if (sCurrentHostName != CommFun.GetLocalHostName())
                                    {
                                        m_obtHostPCEditlvi.TableModel[j, 1].Text = sCurrentHostHotkey;
                                    }
                                }

                                // Styling and disabling run only when the hotkey differs. Rows
                                // that already match keep the settings they were given when added.
                                if (sCurrentHostName == CommFun.GetLocalHostName())
                                {
                                    m_obtHostPCEditlvi.TableModel[j, 0].CellStyle = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_cellLocalHostnameStyle;
                                }
                                else
                                {
                                    m_obtHostPCEditlvi.TableModel[j, 1].Enabled = false;
                                }
                            }
                        }
                    }

                    // A new host is appended at the end. Only the local host's hotkey cell stays
                    // editable, and its name cell gets the local-host style.
                    if (!bFound)
                    {
                        Row rowPCList = new Row();
                        rowPCList.Cells.AddRange(colPCList);
                        m_obtHostPCEditlvi.TableModel.Rows.Add(rowPCList);

                        if (sCurrentHostName == CommFun.GetLocalHostName())
                        {
                            m_obtHostPCEditlvi.TableModel[m_obtHostPCEditlvi.TableModel.Rows.Count - 1, 0].CellStyle = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_cellLocalHostnameStyle;
                        }
                        else 
                        {
                            m_obtHostPCEditlvi.TableModel[m_obtHostPCEditlvi.TableModel.Rows.Count - 1, 1].Enabled = false; 
                        }
                    }
                }

                // Runs inside the same update, so removals repaint together with the additions.
                Dlg_CheckHostPCItemIsExsit();

                m_obtHostPCEditlvi.EndUpdate();
            }
            catch(Exception ex)
            {
                // Errors are only traced; rows changed before the failure stay as they are.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception= {0}", ex));
            }
        }

        /// <summary>
        /// Removes each row of the edit table whose host name matches no row of the main table,
        /// comparing names without regard to case. After RemoveAt, i is decremented so the row that
        /// moved into slot i is checked next. For rows [A, B, C] with B gone, B is removed at i =
        /// 1, i returns to 1, and C is examined there.
        /// </summary>
        private void Dlg_CheckHostPCItemIsExsit()
        {
            string sHostName = String.Empty;
            string sCurrentHostName = String.Empty;

            try
            {
                for (int i = 0; i < m_obtHostPCEditlvi.TableModel.Rows.Count; i++)
                {
                    bool bFound = false;

                    for (int j = 0; j < MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows.Count; j++)
                    {
                        sHostName = m_obtHostPCEditlvi.TableModel.Rows[i].Cells[0].Text;
                        sCurrentHostName = MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows[j].Cells[0].Text;

                        if (String.Compare(sHostName, sCurrentHostName, true) == 0)                        
                        {
                            bFound = true;
                        } 
                    }

                    if (!bFound)
                    {
                        m_obtHostPCEditlvi.TableModel.Rows.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception= {0}", ex));
            }
        }

        /// <summary>
        /// Disables Submit and the table before the thread starts, so the value cannot change while
        /// the reply is awaited. As a background thread, it does not keep the process alive on
        /// exit.
        /// </summary>
        private void CreateWaitReplyThread()
        {
            SetUIEnable(false);

            m_WaitReplyThread = new Thread(WaitReplyThread);
            m_WaitReplyThread.IsBackground = true;
            m_WaitReplyThread.Start();
        }
        /// <summary>
        /// Gives the wait thread 100 ms to end on its own, then calls Interrupt and Abort on it. A
        /// null field means no thread was ever started.
        /// </summary>
        private void DeleteWaitReplyThread()
        {
            if (m_WaitReplyThread != null)
            {
                if (!m_WaitReplyThread.Join(100))
                {
                    m_WaitReplyThread.Interrupt();
                    m_WaitReplyThread.Abort();
                }
            } 
        }
        /// <summary>
        /// Runs off the UI thread. It waits 1 s, then polls
        /// MyCustomWinformControl.m_bContinueMultiThread every 300 ms, so the earliest close comes
        /// about 1 s after Submit. If the flag never turns true, the dialog stays open with Submit
        /// disabled until Cancel or Escape.
        /// </summary>
        private void WaitReplyThread()
        {
            Thread.Sleep(1000);

            while (!MyCustomWinformControl.m_bContinueMultiThread)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                Thread.Sleep(300);
            }
            // Setting DialogResult and closing the form must happen on the UI thread, so both go
            // through Invoke.
            this.Invoke(new Action(() => { DialogResult = DialogResult.OK; Close(); }));
        }

        /// <summary>
        /// Fills the combo with PreDefine.HOTKEY_KB_STR in order, so each item position must match
        /// the HotkeyKeyboardIDComboxIndex values used by both mapping switches. SelectedIndex
        /// throws if the mapped index is not below the item count.
        /// </summary>
        private void LoadComboBoxKBList()
        {
            _fComboBox_KB.Items.Clear();
            for (int i = 0; i < PreDefine.HOTKEY_KB_STR.Length; i++)
            {
                _fComboBox_KB.Items.Add(PreDefine.HOTKEY_KB_STR[i]);
            }

            int id = GetCurrentHotkey_KB_ID_RegToIndex();
            _fComboBox_KB.SelectedIndex = id;
        }

        /// <summary>
        /// Maps the layout stored in the registry to its combo index. Any layout without a case
        /// falls back to the en index.
        /// </summary>
        private int GetCurrentHotkey_KB_ID_RegToIndex()
        {
            int nIndex = (int)HotkeyKeyboardIDComboxIndex.en;
            KEYBOARD_LAYOUT_ID kbID = CtrlLanguage.GetReg_KeyboardID();

            switch (kbID)
            {
                case KEYBOARD_LAYOUT_ID.uk:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.uk;
                    break;
                case KEYBOARD_LAYOUT_ID.af:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.af;
                    break;
                case KEYBOARD_LAYOUT_ID.ko:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.ko;
                    break;
                case KEYBOARD_LAYOUT_ID.zh_TW:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.zh_TW;
                    break;
                case KEYBOARD_LAYOUT_ID.zh_CN:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.zh_CN;
                    break;
                case KEYBOARD_LAYOUT_ID.zh_SG:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.zh_SG;
                    break;
                case KEYBOARD_LAYOUT_ID.zh_HK:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.zh_HK;
                    break;
                case KEYBOARD_LAYOUT_ID.el_GR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.el_GR;
                    break;
                case KEYBOARD_LAYOUT_ID.tr_TR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.tr_TR;
                    break;
                case KEYBOARD_LAYOUT_ID.tr_TR_TURKISH_F:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.tr_TR_TURKISH_F;
                    break;
                case KEYBOARD_LAYOUT_ID.pt_PT:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.pt_PT;
                    break;
                case KEYBOARD_LAYOUT_ID.en_US:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en_US;
                    break;
                case KEYBOARD_LAYOUT_ID.en_IE:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en_IE;
                    break;
                case KEYBOARD_LAYOUT_ID.fr_CA:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.fr_CA;
                    break;
                case KEYBOARD_LAYOUT_ID.de_DE:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.de_DE;
                    break;
                case KEYBOARD_LAYOUT_ID.es_ES:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.es_ES;
                    break;
                case KEYBOARD_LAYOUT_ID.fr_FR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.fr_FR;
                    break;
                case KEYBOARD_LAYOUT_ID.nl_NL:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.nl_NL;
                    break;
                case KEYBOARD_LAYOUT_ID.ja_JP:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.ja_JP;
                    break;
                case KEYBOARD_LAYOUT_ID.es_AR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.es_AR;
                    break;
                case KEYBOARD_LAYOUT_ID.nb_NO:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.nb_NO;
                    break;
                case KEYBOARD_LAYOUT_ID.sv_SE:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.sv_SE;
                    break;
                case KEYBOARD_LAYOUT_ID.he_IL:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.he_IL;
                    break;
                case KEYBOARD_LAYOUT_ID.en_GB:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en_GB;
                    break;
                case KEYBOARD_LAYOUT_ID.ar:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.ar;
                    break;
                case KEYBOARD_LAYOUT_ID.fi_FI:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.fi_FI;
                    break;
                case KEYBOARD_LAYOUT_ID.da_DK:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.da_DK;
                    break;
                case KEYBOARD_LAYOUT_ID.it_IT:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.it_IT;
                    break;
                case KEYBOARD_LAYOUT_ID.nl_BE:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.nl_BE;
                    break;
                case KEYBOARD_LAYOUT_ID.pt_BR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.pt_BR;
                    break;
                case KEYBOARD_LAYOUT_ID.ru_RU:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.ru_RU;
                    break;
                case KEYBOARD_LAYOUT_ID.en_IN:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en_IN;
                    break;
                case KEYBOARD_LAYOUT_ID.cs_CZ:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.cs_CZ;
                    break;
                case KEYBOARD_LAYOUT_ID.hu_HU:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.hu_HU;
                    break;
                case KEYBOARD_LAYOUT_ID.pl_PL:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.pl_PL;
                    break;
                case KEYBOARD_LAYOUT_ID.th_TH:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.th_TH;
                    break;
                case KEYBOARD_LAYOUT_ID.hr_HR:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.hr_HR;
                    break;
                case KEYBOARD_LAYOUT_ID.sk_SK:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.sk_SK;
                    break;
                case KEYBOARD_LAYOUT_ID.sk_SK_QWERTZ:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.sk_SK_QWERTZ;
                    break;
                case KEYBOARD_LAYOUT_ID.en:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en;
                    break;
                
                case KEYBOARD_LAYOUT_ID.rm_CH:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.rm_CH;
                    break;                
                default:
                    nIndex = (int)HotkeyKeyboardIDComboxIndex.en;
                    break;
            }

            return nIndex;
        }

        /// <summary>
        /// Writes CtrlLanguage.m_KB_ID to the registry with the same second argument Submit uses,
        /// then passes it to SetSupportKeyboardIDList.
        /// </summary>
        private void SetCurrentHotkey_KB_ID_DefToReg()
        {
            CtrlLanguage.SetReg_KeyboardID(CtrlLanguage.m_KB_ID, true);
            CtrlLanguage.SetSupportKeyboardIDList(CtrlLanguage.m_KB_ID);
        }

        /// <summary>
        /// Turns the combo selection back into a layout and stores it in m_KB_ID, which
        /// GetCurrentHotkeyList reads on the next edit. An index with no case, including -1 for no
        /// selection, gives en. The registry is written only when bSetToReg is true, as from
        /// Submit, while SetSupportKeyboardIDList is called either way.
        /// </summary>
        private void SetCurrentHotkey_KB_ID_IndexToUI(bool bSetToReg)
        {
            KEYBOARD_LAYOUT_ID kbID = KEYBOARD_LAYOUT_ID.en;
            int nIndex = _fComboBox_KB.SelectedIndex;

            switch (nIndex)
            {
                case (int)HotkeyKeyboardIDComboxIndex.uk:
                    kbID = KEYBOARD_LAYOUT_ID.uk;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.zh_TW:
                    kbID = KEYBOARD_LAYOUT_ID.zh_TW;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.ko:
                    kbID = KEYBOARD_LAYOUT_ID.ko;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.zh_CN:
                    kbID = KEYBOARD_LAYOUT_ID.zh_CN;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.zh_SG:
                    kbID = KEYBOARD_LAYOUT_ID.zh_SG;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.zh_HK:
                    kbID = KEYBOARD_LAYOUT_ID.zh_HK;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.af:
                    kbID = KEYBOARD_LAYOUT_ID.af;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.el_GR:
                    kbID = KEYBOARD_LAYOUT_ID.el_GR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.tr_TR:
                    kbID = KEYBOARD_LAYOUT_ID.tr_TR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.tr_TR_TURKISH_F:
                    kbID = KEYBOARD_LAYOUT_ID.tr_TR_TURKISH_F;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.pt_PT:
                    kbID = KEYBOARD_LAYOUT_ID.pt_PT;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.en_US:
                    kbID = KEYBOARD_LAYOUT_ID.en_US;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.en_IE:
                    kbID = KEYBOARD_LAYOUT_ID.en_IE;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.fr_CA:
                    kbID = KEYBOARD_LAYOUT_ID.fr_CA;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.de_DE:
                    kbID = KEYBOARD_LAYOUT_ID.de_DE;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.es_ES:
                    kbID = KEYBOARD_LAYOUT_ID.es_ES;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.fr_FR:
                    kbID = KEYBOARD_LAYOUT_ID.fr_FR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.nl_NL:
                    kbID = KEYBOARD_LAYOUT_ID.nl_NL;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.ja_JP:
                    kbID = KEYBOARD_LAYOUT_ID.ja_JP;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.es_AR:
                    kbID = KEYBOARD_LAYOUT_ID.es_AR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.nb_NO:
                    kbID = KEYBOARD_LAYOUT_ID.nb_NO;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.sv_SE:
                    kbID = KEYBOARD_LAYOUT_ID.sv_SE;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.he_IL:
                    kbID = KEYBOARD_LAYOUT_ID.he_IL;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.en_GB:
                    kbID = KEYBOARD_LAYOUT_ID.en_GB;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.ar:
                    kbID = KEYBOARD_LAYOUT_ID.ar;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.fi_FI:
                    kbID = KEYBOARD_LAYOUT_ID.fi_FI;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.da_DK:
                    kbID = KEYBOARD_LAYOUT_ID.da_DK;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.it_IT:
                    kbID = KEYBOARD_LAYOUT_ID.it_IT;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.nl_BE:
                    kbID = KEYBOARD_LAYOUT_ID.nl_BE;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.pt_BR:
                    kbID = KEYBOARD_LAYOUT_ID.pt_BR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.ru_RU:
                    kbID = KEYBOARD_LAYOUT_ID.ru_RU;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.en_IN:
                    kbID = KEYBOARD_LAYOUT_ID.en_IN;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.cs_CZ:
                    kbID = KEYBOARD_LAYOUT_ID.cs_CZ;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.hu_HU:
                    kbID = KEYBOARD_LAYOUT_ID.hu_HU;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.pl_PL:
                    kbID = KEYBOARD_LAYOUT_ID.pl_PL;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.th_TH:
                    kbID = KEYBOARD_LAYOUT_ID.th_TH;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.hr_HR:
                    kbID = KEYBOARD_LAYOUT_ID.hr_HR;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.sk_SK:
                    kbID = KEYBOARD_LAYOUT_ID.sk_SK;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.sk_SK_QWERTZ:
                    kbID = KEYBOARD_LAYOUT_ID.sk_SK_QWERTZ;
                    break;
                case (int)HotkeyKeyboardIDComboxIndex.en:
                    kbID = KEYBOARD_LAYOUT_ID.en;
                    break;
                
                case (int)HotkeyKeyboardIDComboxIndex.rm_CH:
                    kbID = KEYBOARD_LAYOUT_ID.rm_CH;
                    break;                
                default:
                    kbID = KEYBOARD_LAYOUT_ID.en;
                    break;
            }

            m_KB_ID = kbID;
            if (bSetToReg)
            {
                CtrlLanguage.SetReg_KeyboardID(m_KB_ID, true);
            }

            CtrlLanguage.SetSupportKeyboardIDList(m_KB_ID);
        }

        /// <summary>
        /// Each change applies the layout without saving it. Once the form is shown, it also runs
        /// ShowWMSHostInfo and reloads the table with true, which resets the local row to the main
        /// list's value.
        /// </summary>
        private void _fComboBox_KB_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCurrentHotkey_KB_ID_IndexToUI(false);

            if (_fComboBox_KB.CanSelect)
            {
                this.Invoke(new InvokeMethodDelegate(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.ShowWMSHostInfo));
                this.Invoke(new InvokeMethodUpdateHostPCListDelegate(Dlg_UpdateHostPCList), true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two buttons, the panel that later receives the shared table, and the layout
        /// combo. It also sets the form's fixed border, its TopMost and CenterParent placement, and
        /// the KeyDown hook.
        /// </summary>
        private void InitializeComponent()
        {
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fpanelHotKey = new System.Windows.Forms.Panel();
            this._fComboBox_KB = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(257, 388);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(357, 388);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _fpanelHotKey
            // 
            this._fpanelHotKey.Location = new System.Drawing.Point(12, 30);
            this._fpanelHotKey.Name = "_fpanelHotKey";
            this._fpanelHotKey.Size = new System.Drawing.Size(420, 342);
            this._fpanelHotKey.TabIndex = 3;
            // 
            // _fComboBox_KB
            // 
            this._fComboBox_KB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fComboBox_KB.FormattingEnabled = true;
            this._fComboBox_KB.Location = new System.Drawing.Point(12, 6);
            this._fComboBox_KB.Name = "_fComboBox_KB";
            this._fComboBox_KB.Size = new System.Drawing.Size(420, 21);
            this._fComboBox_KB.TabIndex = 4;
            this._fComboBox_KB.SelectedIndexChanged += new System.EventHandler(this._fComboBox_KB_SelectedIndexChanged);
            // 
            // Dlg_HotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 425);
            this.Controls.Add(this._fComboBox_KB);
            this.Controls.Add(this._fpanelHotKey);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_HotKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_HotKey";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_HotKey_KeyDown);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.Panel _fpanelHotKey;
        private System.Windows.Forms.ComboBox _fComboBox_KB;
    }
}
