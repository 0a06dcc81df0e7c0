/*
 * Lets an administrator read the display power-off timeout of a set of stations and send a new one
 * to the stations they tick. Each OnShowDialog method stores its station list, builds the styles
 * and the table, and fills the table by querying each station in turn through
 * TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl. It puts a select-all row first.
 * It then starts a background thread that waits for MyCustomWinformControl.m_bContinueMultiThread;
 * when the flag is set, the UI thread picks a starting combo entry and re-enables the controls. On
 * submit, each ticked row is matched by MAC against the stored list and the chosen value's first
 * byte is sent. Rows with no match each get a warning box, and then the dialog closes with OK.
 * bAssigned, set by the entry method, decides which of the two lists every later step reads.
 */
using System;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Management.Automation;
using System.Collections.Generic;

using System.Security.Principal;

using ObjectTable.Models;
using ObjectTable.Editors;
using ObjectTable.Events;


using static VelraNia.MyCustomWinformControl;


namespace VelraNia
{
    /// <summary>
    /// Modal dialog. Only the two OnShowDialog methods build and fill the station table, so calling
    /// ShowDialog alone shows no station rows.
    /// </summary>
    public class Dlg_TurnOffAllTheDisplay : Form
    {
        /// <summary>
        /// When true, ShowDeviceDoesNotExistMessage returns at once and no warning box appears.
        /// </summary>
        bool m_bShowDeviceDoesNotExistMessage = false;
        /// <summary>
        /// Static, so all instances share one reference, and each CreateWaitReplyThread call
        /// replaces it with the newest thread.
        /// </summary>
        static Thread m_WaitReplyThread = null;

        delegate void InvokeMethodDelegate();
        /// <summary>
        /// Matches TriggerUI_ComboBoxValueList so the waiting thread can pass it one byte through
        /// Control.Invoke.
        /// </summary>
        delegate void InvokeMethodTriggerUIDelegate(byte byValue);

        /// <summary>
        /// Cell positions inside each station row. The first five match the table's five columns in
        /// InitColumnHeader_Station order. ID_UNMAC, position 5, holds the raw MAC value and has no
        /// column, so it is kept in the row but never displayed.
        /// </summary>
        enum CELL_ID_TURNOFFALLTHEDISPLAY_ENUM : int
        {
            ID_ENABLE = 0,
            ID_STATION,
            ID_TIME,
            ID_IP,
            ID_MAC,
            ID_UNMAC
        };

        #region STATIONLIST
        /// <summary>
        /// Station lists passed in by Assigned_OnShowDialog and Scan_OnShowDialog. The rows are
        /// built from whichever list bAssigned selects, and submitted rows are matched against that
        /// same list.
        /// </summary>
        private List<NetUSBServers> m_AssignedNetUSBServers = new List<NetUSBServers>();
        private List<NetUSBServers> m_ScanNetUSBServers = new List<NetUSBServers>();
        /// <summary>
        /// True after Assigned_OnShowDialog and false after Scan_OnShowDialog. Every fill and
        /// submit step branches on it, so it must be set before UpdateBackupStationList runs.
        /// </summary>
        private bool bAssigned = true;
        /// <summary>
        /// Cell and row styles are created anew by InitTableStyle on each OnShowDialog call.
        /// </summary>
        CellStyle m_cellFailStyle = null;
        CellStyle m_cellPassStyle = null;
        CellStyle m_cellNormalStyle = null;
        CellStyle m_cellHideStyle = null;
        public CellStyle m_cellLocalHostnameStyle = null;
        /// <summary>
        /// These colours and fonts are static, so every instance reads the values written by the
        /// latest InitTableStyle call.
        /// </summary>
        public static Color m_colSelectionBackColor = new Color();
        public static Color m_colSelectionForeColor = new Color();
        public static Color m_colUnFocusBackColor = new Color();
        public static Color m_colFindFocusColor = new Color();
        ObjectTable.Models.RowStyle m_RowHightLightStyle = null;
        ObjectTable.Models.RowStyle m_RowNormalStyle = null;
        static Color m_colTittleForeColor;
        static Color m_colBackgroundColor;
        public static Font m_fontTableHeader;
        public static Font m_fontHightlightBold;
        public static Font m_fontButton;

        bool m_bShowDeviceDoesNotExistMessageIsClosed = true;

        /// <summary>
        /// Parallel lists: the entries at one index describe the same unmatched station, so they
        /// are always added together, as the submit handler does.
        /// </summary>
        List<string> m_Error_NAME = new List<string>();
        List<string> m_Error_IP = new List<string>();
        List<string> m_Error_MAC = new List<string>();

        /// <summary>
        /// Set on every table cell click. The check-change handler needs it set before unticking
        /// the select-all row may untick all rows, and it clears it when a single station is
        /// unticked.
        /// </summary>
        bool _Click;

        /// <summary>
        /// Station table added to _fpanelTurnOffAllTheDisplay at run time. Row 0 is the select-all
        /// row whenever any station is listed.
        /// </summary>
        public Table m_obtStationEditlvi = new Table();
        #endregion

        /// <summary>
        /// Builds only the designer controls; the station table, styles and combo entries come from
        /// the OnShowDialog methods.
        /// </summary>
        public Dlg_TurnOffAllTheDisplay()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Order matters. InitTableStyle creates the fonts and colours that
        /// InitializeStationListView reads, and the table needs its column model before
        /// UpdateBackupStationList adds rows. The combo items must also exist before the waiting
        /// thread's callback sets SelectedIndex. The station queries run on the calling thread, so
        /// the dialog appears only after every station has been asked; with 4 stations that is at
        /// least 4 × 500 ms = 2 s.
        /// </summary>
        public DialogResult Assigned_OnShowDialog(List<NetUSBServers> AssignedNetUSBServers)
        {
            bAssigned = true;
            m_AssignedNetUSBServers = AssignedNetUSBServers;
            InitTableStyle();
            InitializeStationListView();
            UpdateBackupStationList();
            // Disables the buttons and the combo box until WaitReplyThread calls back.
            CreateWaitReplyThread();

            LoadComboBoxValueList();

            InitializeMember();
            // Blocks until the submit or cancel handler sets DialogResult and closes the form.
            DialogResult result = this.ShowDialog();
            return result;
        }

        /// <summary>
        /// Same sequence as Assigned_OnShowDialog, but with bAssigned false so the table and the
        /// submit step use the scanned list.
        /// </summary>
        public DialogResult Scan_OnShowDialog(List<NetUSBServers> ScanNetUSBServers)
        {
            bAssigned = false;
            m_ScanNetUSBServers = ScanNetUSBServers;
            InitTableStyle();
            InitializeStationListView();
            UpdateBackupStationList();
            CreateWaitReplyThread();

            LoadComboBoxValueList();

            InitializeMember();
            DialogResult result = this.ShowDialog();
            return result;
        }

        /// <summary>
        /// Cleared and refilled by UpdateBackupStationList with the formatted MAC of each station
        /// row, in row order.
        /// </summary>
        List<string> m_ChkMAC = new List<string> ();
        /// <summary>
        /// Sends the chosen timeout to every ticked station and reports ticked rows whose MAC is
        /// not in the active list. Only bytes[0] is sent. BitConverter follows the machine's byte
        /// order, so on little-endian hardware that is the lowest byte of the POWERSAVING_VALUE.
        /// </summary>
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            // Read once before the rows are walked, so every ticked station gets the same value.
            byte[] bytes = getGetCurrentIndex();
            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format(">>>>> _fBtn_Submit_Click {0}", bytes[0]));
            bool bCheck = false;
            // One object is reused for every row; its Name, IP and MAC are overwritten before each
            // send.
            NetUSBServers rowStation;
            rowStation = new NetUSBServers();

            // Cleared so each submit reports only its own unmatched stations.
            m_Error_NAME.Clear();
            m_Error_IP.Clear();
            m_Error_MAC.Clear();

            if (bAssigned)
            {
                // Starts at 1 to skip the select-all row, which has only two cells and would fail
                // the reads of Cells[3] and Cells[5].
                for (int i = 1; i < m_obtStationEditlvi.TableModel.Rows.Count; i++)
                {
                    bool flag = false;
                    bCheck = m_obtStationEditlvi.TableModel.Rows[i].Cells[0].Checked;
                    rowStation.Name = m_obtStationEditlvi.TableModel.Rows[i].Cells[1].Text;
                    // Cells 3 and 5 hold the displayed IP text and the raw MAC stored by
                    // UpdateBackupStationList. The MAC is parsed back from that raw value with
                    // Convert.ToUInt64, not from the formatted text in cell 4.
                    rowStation.IP = CommFun.IPAddress2Uint(m_obtStationEditlvi.TableModel.Rows[i].Cells[3].Text);
                    rowStation.MAC =
                        Convert.ToUInt64(m_obtStationEditlvi.TableModel.Rows[i].Cells[5].Data.ToString());

                    if (bCheck)
                    {
                        // Linear search by MAC. The first match sends the value and stops, so each
                        // ticked row causes at most one send.
                        foreach (NetUSBServers listedStation in m_AssignedNetUSBServers)
                        {
                            if (listedStation.MAC == rowStation.MAC)
                            {
                                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetDisplayPowersavingValue(rowStation, bytes[0]);
                                flag = true;
                                break;
                            }
                        }
                        // A ticked row with no MAC match is recorded for a warning; unticked rows
                        // are never looked up or reported.
                        if (!flag)
                        {
                            m_Error_NAME.Add(rowStation.Name);
                            m_Error_IP.Add(CommFun.Uint2IPaddress(rowStation.IP));
                            m_Error_MAC.Add(CommFun.Uint2MacAddress(rowStation.MAC));
                        }
                    }
                }
            }

            if (!bAssigned)
            {
                // Same row walk as above, matched against m_ScanNetUSBServers.
                for (int i = 1; i < m_obtStationEditlvi.TableModel.Rows.Count; i++)
                {
                    bool flag = false;
                    bCheck = m_obtStationEditlvi.TableModel.Rows[i].Cells[0].Checked;
                    rowStation.Name = m_obtStationEditlvi.TableModel.Rows[i].Cells[1].Text;
                    rowStation.IP = CommFun.IPAddress2Uint(m_obtStationEditlvi.TableModel.Rows[i].Cells[3].Text);
                    rowStation.MAC =
                        Convert.ToUInt64(m_obtStationEditlvi.TableModel.Rows[i].Cells[5].Data.ToString());

                    if (bCheck)
                    {
                        foreach (NetUSBServers listedStation in m_ScanNetUSBServers)
                        {
                            if (listedStation.MAC == rowStation.MAC)
                            {
                                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetDisplayPowersavingValue(rowStation, bytes[0]);
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            m_Error_NAME.Add(rowStation.Name);
                            m_Error_IP.Add(CommFun.Uint2IPaddress(rowStation.IP));
                            m_Error_MAC.Add(CommFun.Uint2MacAddress(rowStation.MAC));
                        }
                    }
                }
            }
            // One modal warning per unmatched station, in row order. For example, two missing
            // stations mean two boxes the user closes one after the other before the dialog itself
            // closes.
            if (m_Error_IP.Count != 0)
            {
                for (int i = 0; i < m_Error_IP.Count; i++)
                {
                    ShowDeviceDoesNotExistMessage(
                                            m_Error_NAME[i],
                                            m_Error_IP[i],
                                            m_Error_MAC[i]);
                }
            }

            // The dialog returns OK even when some stations were reported missing.
            DialogResult = DialogResult.OK;
            Close();    
        }
        /// <summary>
        /// Formats PreDefine.STR_DEVICE_DOES_NOT_EXIST with name, IP and MAC as arguments 0, 1 and
        /// 2 and shows the result modally. Any exception from formatting or showing is logged and
        /// swallowed, so the remaining warnings and the dialog's close still go ahead.
        /// </summary>
        void ShowDeviceDoesNotExistMessage(string sName, string sIP, string sMAC)
        {
            string sWarningMessage = string.Empty;
            if (m_bShowDeviceDoesNotExistMessage == true)
            {
                return;
            }
            try
            {
                // False while the box is open; the finally block sets it back to true whether or
                // not the box was shown.
                m_bShowDeviceDoesNotExistMessageIsClosed = false;
                sWarningMessage = string.Format(
                            PreDefine.STR_DEVICE_DOES_NOT_EXIST,
                            sName,
                            sIP,
                            sMAC);
                MessageBoxEx.Show(
                            sWarningMessage,
                            PreDefine.STR_WARNING,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                m_bShowDeviceDoesNotExistMessageIsClosed = true;
            }
        }

        /// <summary>
        /// Closes with Cancel and sends nothing, so the stations keep their current timeout.
        /// </summary>
        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close(); 
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even when a child
        /// control has focus.
        /// </summary>
        private void Dlg_TurnOffAllTheDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            // escape 
            if (e.KeyCode == Keys.Escape)
            {
                // PerformClick goes through the button's own Click handler, so keyboard and mouse
                // follow the same path.
                _fBtn_Cancel.PerformClick();
            }
            // enter
            if (e.KeyCode == Keys.Enter)
            {
                _fBtn_Submit.PerformClick();
            }
        }

        /// <summary>
        /// Sets the window icon and the localized caption and button texts, replacing the designer
        /// defaults.
        /// </summary>
        void InitializeMember()
        {
            this.Icon = VelraNiaTopLevel.GenericIcon;

            this.Text = PreDefine.TASKITEM_TURN_OFF_DISPLAY;
            _fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            _fBtn_Cancel.Text = PreDefine.STR_CANCEL;
        }

        /// <summary>
        /// Called with false while the waiting thread runs, and with true once the combo box has
        /// its starting selection.
        /// </summary>
        void SetUIEnable(bool bEnable)
        {
            _fBtn_Submit.Enabled = bEnable;
            _fComboBox.Enabled = bEnable;
            _fBtn_Cancel.Enabled = bEnable;
            this.ControlBox = bEnable;
        }

        /// <summary>
        /// The thread is started but not joined; it finishes by calling back into the UI thread
        /// through Invoke.
        /// </summary>
        void CreateWaitReplyThread()
        {
            SetUIEnable(false);

            m_WaitReplyThread = new Thread(new ThreadStart(WaitReplyThread));
            m_WaitReplyThread.IsBackground = true;
            m_WaitReplyThread.Start();
        }

        void DeleteWaitReplyThread()
        {
            if (m_WaitReplyThread != null)
            {
                if (m_WaitReplyThread.Join(100) == false)
                {
                    m_WaitReplyThread.Interrupt();
                    m_WaitReplyThread.Abort();
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread. After a fixed 1 s pause it polls
        /// MyCustomWinformControl.m_bContinueMultiThread every 300 ms, logging each pass, and keeps
        /// looping while the flag stays false and the form is not disposed.
        /// </summary>
        void WaitReplyThread()
        {
            Thread.Sleep(1000);
            while (MyCustomWinformControl.m_bContinueMultiThread == false && !this.IsDisposed)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                Thread.Sleep(300);
            }


            // The value passed is always 0, the first byte of int 0. TriggerUI_ComboBoxValueList
            // maps 0 through its default case, so the combo starts on its last entry.
            byte[] bytes = BitConverter.GetBytes(0);

            // Invoke runs the callback on the thread that owns the form's controls and blocks this
            // thread until it returns.
            if (this.IsDisposed)
            {
                return;
            }
            try
            {
                this.Invoke(new InvokeMethodTriggerUIDelegate(TriggerUI_ComboBoxValueList), bytes[0]);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }



        /// <summary>
        /// Fills the combo box from PreDefine.TURNOFF_DISPLAY_VALUE_STR, replacing any earlier
        /// items. It stays disabled until TriggerUI_ComboBoxValueList enables the UI. The item
        /// positions are the indices used by getGetCurrentIndex and by both value switches.
        /// </summary>
        void LoadComboBoxValueList()
        {
            _fComboBox.Enabled = false;

            // clear last item
            _fComboBox.Items.Clear();

            for (int i = 0; i < PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length; i++)
            {
                _fComboBox.Items.Add(PreDefine.TURNOFF_DISPLAY_VALUE_STR[i]);
            }
        }


        private void _fComboBox_KB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_fComboBox.CanSelect)
            {
            }
        }

        /// <summary>
        /// Maps a byte reported for a station to a combo index, selects that index and re-enables
        /// the UI.
        /// </summary>
        void TriggerUI_ComboBoxValueList(byte byValue)
        {
            // Fallback target: the index of the last combo entry, used for any value without its
            // own case.
            int nArrIndex = PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length;
            int nValue = 0;
            int nIndex = 0;
            int nArrValue = 0;
            try
            {
                // Convert.ToInt32 on a byte cannot fail, so nArrValue always equals byValue, in
                // the range 0 to 255.
                nValue = Convert.ToInt32(byValue);
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("TriggerUI_ComboBoxValueList nIndex {0}", nValue));
                nArrValue = nValue;
            }
            catch (Exception ex)
            {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, ex.ToString());
            }

            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("TriggerUI_ComboBoxValueList nValue {0}", nArrValue));

            // Reported value to index: 2→0, 4→1, 6→2, 10→3, 20→4, 30→5, 40→6, 50→7, 60→8, 80→9,
            // 120→10, 240→11. For example, 30 selects index 5, while any other value, such as 0 or
            // 7, selects the last entry. The same table appears twice in UpdateBackupStationList,
            // so the three must be kept in step.
            switch (nArrValue)
            {
                case 2:
                    {
                        nIndex = 0;
                        break;
                    }
                case 4:
                    {
                        nIndex = 1;
                        break;
                    }
                case 6:
                    {
                        nIndex = 2;
                        break;
                    }
                case 10:
                    {
                        nIndex = 3;
                        break;
                    }
                case 20:
                    {
                        nIndex = 4;
                        break;
                    }
                case 30:
                    {
                        nIndex = 5;
                        break;
                    }
                case 40:
                    {
                        nIndex = 6;
                        break;
                    }
                case 50:
                    {
                        nIndex = 7;
                        break;
                    }
                case 60:
                    {
                        nIndex = 8;
                        break;
                    }
                case 80:
                    {
                        nIndex = 9;
                        break;
                    }
                case 120:
                    {
                        nIndex = 10;
                        break;
                    }
                case 240:
                    {
                        nIndex = 11;
                        break;
                    }
                default:
                    {
                        nIndex = nArrIndex - 1;
                        break;
                    }
            }

            // ComboBox.SelectedIndex throws if the index is not below the item count, so
            // TURNOFF_DISPLAY_VALUE_STR needs at least 12 entries for the fixed cases.
            _fComboBox.SelectedIndex = nIndex;


            SetUIEnable(true);
        }

        /// <summary>
        /// Turns the combo selection into a POWERSAVING_VALUE and returns that value's int as
        /// BitConverter bytes. Indices 0 to 11 map in order to MIN_1 through HR_2. Index 12, 13,
        /// any higher index and -1 (nothing selected) all give NEVER.
        /// </summary>
        byte[] getGetCurrentIndex()
        {
            int index = _fComboBox.SelectedIndex;

            POWERSAVING_VALUE value = POWERSAVING_VALUE.NEVER;

            byte[] bytes;
            switch (index)
            {
                case 0: value = POWERSAVING_VALUE.MIN_1; break;
                case 1: value = POWERSAVING_VALUE.MIN_2; break;
                case 2: value = POWERSAVING_VALUE.MIN_3; break;
                case 3: value = POWERSAVING_VALUE.MIN_5; break;
                case 4: value = POWERSAVING_VALUE.MIN_10; break;
                case 5: value = POWERSAVING_VALUE.MIN_15; break;
                case 6: value = POWERSAVING_VALUE.MIN_20; break;
                case 7: value = POWERSAVING_VALUE.MIN_25; break;
                case 8: value = POWERSAVING_VALUE.MIN_30; break;
                case 9: value = POWERSAVING_VALUE.MIN_45; break;
                case 10: value = POWERSAVING_VALUE.HR_1; break;
                case 11: value = POWERSAVING_VALUE.HR_2; break;
                case 13:
                default:
                    value = POWERSAVING_VALUE.NEVER;
                    break;
            }

            // Returns all four bytes of the int; the submit handler reads only bytes[0].
            bytes = System.BitConverter.GetBytes((int)value);
            return bytes;
        }

        /// <summary>
        /// Treats item 0 of the hidden _CheckListBox_Station as a select-all entry. Selecting it
        /// while it is checked ticks every item, and selecting it while unchecked unticks the
        /// checked ones. Selecting any other item unticks item 0.
        /// </summary>
        private void _CheckListBox_Station_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_CheckListBox_Station.SelectedIndex == 0
                && _CheckListBox_Station.GetItemChecked(0) == true)
            {
                for (int i = 0; i < _CheckListBox_Station.Items.Count; i++)
                {
                    _CheckListBox_Station.SetItemChecked(i, true);
                }
            }
            if (_CheckListBox_Station.SelectedIndex == 0
               && _CheckListBox_Station.GetItemChecked(0) == false)
            {
                foreach (int i in _CheckListBox_Station.CheckedIndices)
                {
                    _CheckListBox_Station.SetItemChecked(i, false);
                }
            }
            if (_CheckListBox_Station.SelectedIndex != 0)
            {
                _CheckListBox_Station.SetItemChecked(0, false);
            }
        }

        #region STATIONLIST

        /// <summary>
        /// Sets the static colours and fonts and the per-instance cell and row styles.
        /// InitializeStationListView reads the header font and the selection colours, so this must
        /// run first. Each font takes the system menu font's name at a fixed point size.
        /// </summary>
        void InitTableStyle()
        {
            m_colSelectionBackColor = new Color();
            m_colSelectionForeColor = new Color();
            m_colUnFocusBackColor = new Color();
            m_colFindFocusColor = new Color();
            m_colSelectionBackColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colSelectionForeColor = Color.Black;
            m_colFindFocusColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colUnFocusBackColor = ColorTranslator.FromHtml("#E8E8E8");
            m_colTittleForeColor = Color.FromArgb(14, 66, 121);
            m_colBackgroundColor = ColorTranslator.FromHtml("#DBEFF5");

            m_fontTableHeader = new System.Drawing.Font(SystemFonts.MenuFont.Name, 8f, FontStyle.Regular, GraphicsUnit.Point);
            m_fontHightlightBold = new System.Drawing.Font(SystemFonts.MenuFont.Name, 9f, FontStyle.Bold, GraphicsUnit.Point);
            m_fontButton = new Font(SystemFonts.MenuFont.Name, 8.25f);

            m_cellFailStyle = new CellStyle();
            m_cellFailStyle.BackColor = Color.FromArgb(192, Color.Red);
            m_cellFailStyle.Padding = new CellPadding(0, 0, 0, 0);

            m_cellPassStyle = new CellStyle();
            m_cellPassStyle.BackColor = Color.FromArgb(192, Color.Green);
            m_cellPassStyle.Padding = new CellPadding(0, 0, 0, 0);

            m_cellNormalStyle = new CellStyle();
            m_cellNormalStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellNormalStyle.Padding = new CellPadding(0, 0, 0, 0);

            m_cellHideStyle = new CellStyle();
            m_cellHideStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellHideStyle.Padding = new CellPadding(0, 100, 0, 0);

            m_cellLocalHostnameStyle = new CellStyle();
            m_cellLocalHostnameStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellLocalHostnameStyle.Font = m_fontHightlightBold;

            m_RowHightLightStyle = new ObjectTable.Models.RowStyle();
            m_RowHightLightStyle.BackColor = Color.FromArgb(237, 242, 249);
            m_RowHightLightStyle.ForeColor = Color.FromArgb(14, 66, 121);

            m_RowNormalStyle = new ObjectTable.Models.RowStyle();
            m_RowNormalStyle.BackColor = Color.Transparent;
            m_RowNormalStyle.ForeColor = Color.Black;
        }

        /// <summary>
        /// Configures the table control, gives it a new empty TableModel, wires its events, builds
        /// the columns and docks it into the panel. Because the TableModel is new, rows from an
        /// earlier fill do not remain.
        /// </summary>
        void InitializeStationListView()
        {
            m_obtStationEditlvi.GridLines = GridLines.Both;
            m_obtStationEditlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            m_obtStationEditlvi.Anchor =
                ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right));
            m_obtStationEditlvi.EnableToolTips = true;
            m_obtStationEditlvi.HeaderFont = m_fontTableHeader;
            m_obtStationEditlvi.Font = m_fontTableHeader;
            m_obtStationEditlvi.Location = new System.Drawing.Point(4, 4);
            m_obtStationEditlvi.MultiSelect = false;
            m_obtStationEditlvi.FullRowSelect = true;
            m_obtStationEditlvi.Name = "m_obtStationlvi";
            m_obtStationEditlvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtStationEditlvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtStationEditlvi.UnfocusedSelectionBackColor = m_colSelectionBackColor;

            m_obtStationEditlvi.SelectionStyle =
                ObjectTable.Models.SelectionStyle.ListView;

            m_obtStationEditlvi.Size = new System.Drawing.Size(584, 254);
            m_obtStationEditlvi.SortedColumnBackColor = Color.Transparent;
            m_obtStationEditlvi.TableModel = new TableModel();
            m_obtStationEditlvi.TableModel.RowHeight = 18;

            // CellClick and CellCheckChanged together drive the select-all behaviour.
            m_obtStationEditlvi.BeginEditing += new ObjectTable.Events.CellEditEventHandler(m_obtStationEditlvi_BeginEditing);
            m_obtStationEditlvi.CellClick += new CellMouseEventHandler(m_obtStationEditlvi_CellClick);
            m_obtStationEditlvi.CellCheckChanged += new CellCheckBoxEventHandler(m_obtStationEditlvi_CellCheckChanged);


            InitColumnHeader_Station();

            // Dock Fill replaces the fixed location and size set above once the table sits inside
            // the panel.
            m_obtStationEditlvi.Dock = DockStyle.Fill;
            this._fpanelTurnOffAllTheDisplay.Controls.Add(m_obtStationEditlvi);
        }

        /// <summary>
        /// Five columns in CELL_ID_TURNOFFALLTHEDISPLAY_ENUM order, while rows carry a sixth cell
        /// with no column. All text columns are read-only, so the check box is the only cell the
        /// user changes.
        /// </summary>
        void InitColumnHeader_Station()
        {
            CheckBoxColumn colItemCheck = new CheckBoxColumn();
            colItemCheck.Alignment = ColumnAlignment.Center;
            colItemCheck.CheckStyle = CheckBoxColumnStyle.CheckBox;
            colItemCheck.DrawText = false;
            colItemCheck.Text = "";
            colItemCheck.Width = 30;

            TextColumn colItemName = new TextColumn();
            colItemName.Alignment = ColumnAlignment.Left;
            colItemName.Editable = false;
            colItemName.Text = PreDefine.DeviceListColItem_Name;
            colItemName.ToolTipText = PreDefine.DeviceListColItem_Name;
            colItemName.Width = 150;

            TextColumn colItemTime = new TextColumn();
            colItemTime.Alignment = ColumnAlignment.Left;
            colItemTime.Editable = false;
            colItemTime.Text = "Time";
            colItemTime.ToolTipText = "Time";
            colItemTime.Width = 80;

            TextColumn colItemIP = new TextColumn();
            colItemIP.Alignment = ColumnAlignment.Left;
            colItemIP.Editable = false;
            colItemIP.Text = PreDefine.DeviceListColItem_IP;
            colItemIP.ToolTipText = PreDefine.DeviceListColItem_IP;
            colItemIP.Width = 100;

            TextColumn colItemMAC = new TextColumn();
            colItemMAC.Alignment = ColumnAlignment.Left;
            colItemMAC.Editable = false;
            colItemMAC.Text = PreDefine.DeviceListColItem_MAC;
            colItemMAC.ToolTipText = PreDefine.DeviceListColItem_MAC;
            colItemMAC.Width = 120;
            this.m_obtStationEditlvi.ColumnModel = new ColumnModel(new Column[] {
                                                                        colItemCheck,
                                                                        colItemName,
                                                                        colItemTime,
                                                                        colItemIP,
                                                                        colItemMAC
                                                                        });
        }

        void m_obtStationEditlvi_BeginEditing(object sender, CellEditEventArgs e)
        {
            if ((e.Editor is ComboBoxCellEditor) &&
                 (e.Column == (int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_TIME))
            {
            }
        }

        /// <summary>
        /// For clicks in column 0 it logs the row's check state. Whatever the column, it sets
        /// _Click so that a following check change may act as a user unticking the select-all row.
        /// </summary>
        void m_obtStationEditlvi_CellClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                if (e.Column == 0)
                {
                    int nIndex = e.Row;
                    bool _bSelection = m_obtStationEditlvi.TableModel.Rows[e.Row].Cells[0].Checked;
                    CommFun.DebugTrace(string.Format("selection nIndex = {0}, {1}", nIndex, _bSelection.ToString()));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            _Click = true;
        }
        /// <summary>
        /// Keeps the select-all row and the station rows consistent. Unticking the select-all row
        /// after a click unticks every row, and ticking it ticks every row. Unticking a station row
        /// unticks the select-all row. The select-all row is recognised by its name cell equalling
        /// PreDefine.TASKITEM_SELECTALL, and only changes in column 0 are acted on.
        /// </summary>
        void m_obtStationEditlvi_CellCheckChanged(Object sender, CellCheckBoxEventArgs e)
        {
            try
            {
                //Uncheck All
                if (_Click &&
                    m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_STATION].Text == PreDefine.TASKITEM_SELECTALL &&
                    e.Cell.Index == (int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE &&
                    m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[0].Checked == false)
                {
                    int nIndex = e.Cell.Row.Index;
                    bool _bSelection = m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked;
                    CommFun.DebugTrace(string.Format("selection nIndex = {0}, {1}", nIndex, _bSelection.ToString()));
                    for (int i = 0; i < m_obtStationEditlvi.TableModel.Rows.Count; i++)
                    {
                        nIndex = i;
                        m_obtStationEditlvi.TableModel.Rows[nIndex].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked = false;
                    }
                }
                //Check All
                else if (
                    m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_STATION].Text == PreDefine.TASKITEM_SELECTALL &&
                    e.Cell.Index == (int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE &&
                    m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked == true)
                {
                    int nIndex = e.Cell.Row.Index;


                    bool _bSelection = m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked;
                    CommFun.DebugTrace(string.Format("selection nIndex = {0}, {1}", nIndex, _bSelection.ToString()));
                    for (int i = 0; i < m_obtStationEditlvi.TableModel.Rows.Count; i++)
                    {
                        nIndex = i;
                        m_obtStationEditlvi.TableModel.Rows[nIndex].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked = true;
                    }
                }
                //station unchecked: clear the select-all row
                else if (m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_STATION].Text != PreDefine.TASKITEM_SELECTALL
                    && e.Cell.Index == (int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE
                    && m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[0].Checked == false)
                {
                    // Cleared before the select-all row is unticked so that, if that change
                    // re-enters this handler, the first branch does not also untick the other
                    // stations.
                    _Click = false;
                    int nIndex = e.Cell.Row.Index;


                    bool _bSelection = m_obtStationEditlvi.TableModel.Rows[e.Cell.Row.Index].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked;
                    CommFun.DebugTrace(string.Format("selection nIndex = {0}, {1}", nIndex, _bSelection.ToString()));
                    for (int i = 0; i < m_obtStationEditlvi.TableModel.Rows.Count; i++)
                    {
                        // Stops at the first select-all row found; UpdateBackupStationList adds at
                        // most one per fill.
                        if (m_obtStationEditlvi.TableModel.Rows[i].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_STATION].Text == PreDefine.TASKITEM_SELECTALL)
                        {
                            nIndex = i;
                            m_obtStationEditlvi.TableModel.Rows[nIndex].Cells[(int)CELL_ID_TURNOFFALLTHEDISPLAY_ENUM.ID_ENABLE].Checked = false;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure in the row or cell lookups is logged and swallowed, and the check
                // change itself stands.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Fills the table from the list bAssigned selects. A two-cell select-all row goes first
        /// only when the list is non-empty; with an empty list the table shows
        /// PreDefine.STR_TABLE_NO_ITEM. Each station is then asked for its current value, one after
        /// another on the calling thread, and a six-cell row is appended in list order.
        /// </summary>
        void UpdateBackupStationList()
        {
            string sHftVlanID = string.Empty;
            m_ChkMAC.Clear();
            if (bAssigned)
            {
                if (m_AssignedNetUSBServers.Count > 0)
                {
                    Cell[] rowCells = new Cell[] { 
                                                            new Cell(null, false),  
                                                            new Cell(PreDefine.TASKITEM_SELECTALL)};

                    Row row = new Row();
                    row.Cells.AddRange(rowCells);
                    m_obtStationEditlvi.TableModel.Rows.Add(row);
                }

                for (int i = 0; i < m_AssignedNetUSBServers.Count; i++)
                {
                    // Sends the query, waits a fixed 500 ms, then takes whatever
                    // GetDisplayPowersavingValue returns at that moment as this station's timeout.
                    TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SendGetDisplayPowersavingValue(m_AssignedNetUSBServers[i]);

                    Thread.Sleep(500);
                    byte PSvalue = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.GetDisplayPowersavingValue();

                    sHftVlanID = PSvalue.ToString();
                    int nArrIndex = PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length;
                    int nValue = Convert.ToInt32(PSvalue);
                    int time_enum = 0;

                    // Same value-to-index table as TriggerUI_ComboBoxValueList. For example, a
                    // reported 10 gives time_enum 3, so the Time cell shows
                    // TURNOFF_DISPLAY_VALUE_STR[3]; unlisted values show the last entry.
                    switch (nValue)
                    {
                        case 2:
                            {
                                time_enum = 0;
                                break;
                            }
                        case 4:
                            {
                                time_enum = 1;
                                break;
                            }
                        case 6:
                            {
                                time_enum = 2;
                                break;
                            }
                        case 10:
                            {
                                time_enum = 3;
                                break;
                            }
                        case 20:
                            {
                                time_enum = 4;
                                break;
                            }
                        case 30:
                            {
                                time_enum = 5;
                                break;
                            }
                        case 40:
                            {
                                time_enum = 6;
                                break;
                            }
                        case 50:
                            {
                                time_enum = 7;
                                break;
                            }
                        case 60:
                            {
                                time_enum = 8;
                                break;
                            }
                        case 80:
                            {
                                time_enum = 9;
                                break;
                            }
                        case 120:
                            {
                                time_enum = 10;
                                break;
                            }
                        case 240:
                            {
                                time_enum = 11;
                                break;
                            }
                        default:
                            {
                                time_enum = nArrIndex - 1;
                                break;
                            }
                    }

                    // Throws if TURNOFF_DISPLAY_VALUE_STR has fewer entries than the index chosen
                    // above, so the array needs at least 12 entries.
                    sHftVlanID = PreDefine.TURNOFF_DISPLAY_VALUE_STR[time_enum];

                    // Cell order follows CELL_ID_TURNOFFALLTHEDISPLAY_ENUM. The last cell keeps
                    // the numeric MAC, which the submit handler reads back through Cells[5].Data.
                    Cell[] rowCells = new Cell[] { 
                                                            new Cell(null, false),  
                                                            new Cell(m_AssignedNetUSBServers[i].Name),
                                                            new Cell(sHftVlanID),
                                                            new Cell(CommFun.Uint2IPaddress(m_AssignedNetUSBServers[i].IP)), 
                                                            new Cell(CommFun.Uint2MacAddress(m_AssignedNetUSBServers[i].MAC)),
                                                            new Cell(m_AssignedNetUSBServers[i].MAC)};

                    m_ChkMAC.Add(CommFun.Uint2MacAddress(m_AssignedNetUSBServers[i].MAC));
                    Row row = new Row();
                    row.Cells.AddRange(rowCells);
                    m_obtStationEditlvi.TableModel.Rows.Add(row);
                }
            }

            // Same steps for the scanned list.
            if (!bAssigned)
            {
                if (m_ScanNetUSBServers.Count > 0)
                {
                    Cell[] rowCells = new Cell[] { 
                                                            new Cell(null, false),  
                                                            new Cell(PreDefine.TASKITEM_SELECTALL)};

                    Row row = new Row();
                    row.Cells.AddRange(rowCells);
                    m_obtStationEditlvi.TableModel.Rows.Add(row);
                }


                for (int i = 0; i < m_ScanNetUSBServers.Count; i++)
                {
                    TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SendGetDisplayPowersavingValue(m_ScanNetUSBServers[i]);

                    // Same fixed 500 ms wait per station as in the assigned branch.
                    Thread.Sleep(500);
                    byte PSvalue = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.GetDisplayPowersavingValue();

                    sHftVlanID = PSvalue.ToString();
                    
                    int nArrIndex = PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length;
                    int nValue = Convert.ToInt32(PSvalue);
                    int time_enum = 0;
                    switch (nValue)
                    {
                        case 2:
                            {
                                time_enum = 0;
                                break;
                            }
                        case 4:
                            {
                                time_enum = 1;
                                break;
                            }
                        case 6:
                            {
                                time_enum = 2;
                                break;
                            }
                        case 10:
                            {
                                time_enum = 3;
                                break;
                            }
                        case 20:
                            {
                                time_enum = 4;
                                break;
                            }
                        case 30:
                            {
                                time_enum = 5;
                                break;
                            }
                        case 40:
                            {
                                time_enum = 6;
                                break;
                            }
                        case 50:
                            {
                                time_enum = 7;
                                break;
                            }
                        case 60:
                            {
                                time_enum = 8;
                                break;
                            }
                        case 80:
                            {
                                time_enum = 9;
                                break;
                            }
                        case 120:
                            {
                                time_enum = 10;
                                break;
                            }
                        case 240:
                            {
                                time_enum = 11;
                                break;
                            }
                        default:
                            {
                                time_enum = nArrIndex - 1;
                                break;
                            }               
                    }
                   
                    sHftVlanID = PreDefine.TURNOFF_DISPLAY_VALUE_STR[time_enum];
                    Cell[] rowCells = new Cell[] { 
                                                            new Cell(null, false),  
                                                            new Cell(m_ScanNetUSBServers[i].Name),
                                                            new Cell(sHftVlanID),
                                                            new Cell(CommFun.Uint2IPaddress(m_ScanNetUSBServers[i].IP)), 
                                                            new Cell(CommFun.Uint2MacAddress(m_ScanNetUSBServers[i].MAC)),
                                                            new Cell(m_ScanNetUSBServers[i].MAC)};

                    m_ChkMAC.Add(CommFun.Uint2MacAddress(m_ScanNetUSBServers[i].MAC));

                    Row row = new Row();
                    row.Cells.AddRange(rowCells);
                    m_obtStationEditlvi.TableModel.Rows.Add(row);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container, released by Dispose along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel _fpanelTurnOffAllTheDisplay;
        private System.Windows.Forms.GroupBox _GroupBox_Button;
        private System.Windows.Forms.Label _label_SetPowersavingValue;
        private System.Windows.Forms.ComboBox _fComboBox;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.GroupBox _GroupBox_StationInfo;
        private System.Windows.Forms.CheckedListBox _CheckListBox_Station;
        private System.Windows.Forms.GroupBox _gBox;

        /// <summary>
        /// Disposes the designer container when called from Dispose(). The station table sits in
        /// the panel's Controls, so it is disposed along with the form's other child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the panel that later holds the station table, the button group with the
        /// timeout combo and its label, and a hidden group box holding _CheckListBox_Station.
        /// KeyPreview lets the form handle Enter and Escape, and TopMost keeps the dialog above
        /// other windows.
        /// </summary>
        private void InitializeComponent()
        {
            this._fpanelTurnOffAllTheDisplay = new System.Windows.Forms.Panel();
            this._GroupBox_StationInfo = new System.Windows.Forms.GroupBox();
            this._CheckListBox_Station = new System.Windows.Forms.CheckedListBox();
            this._GroupBox_Button = new System.Windows.Forms.GroupBox();
            this._gBox = new System.Windows.Forms.GroupBox();
            this._fComboBox = new System.Windows.Forms.ComboBox();
            this._label_SetPowersavingValue = new System.Windows.Forms.Label();
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._GroupBox_StationInfo.SuspendLayout();
            this._GroupBox_Button.SuspendLayout();
            this._gBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fpanelTurnOffAllTheDisplay
            // 
            this._fpanelTurnOffAllTheDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this._fpanelTurnOffAllTheDisplay.Location = new System.Drawing.Point(0, 0);
            this._fpanelTurnOffAllTheDisplay.Name = "_fpanelTurnOffAllTheDisplay";
            this._fpanelTurnOffAllTheDisplay.Size = new System.Drawing.Size(564, 407);
            this._fpanelTurnOffAllTheDisplay.TabIndex = 1;
            // 
            // _GroupBox_StationInfo
            // 
            this._GroupBox_StationInfo.Controls.Add(this._CheckListBox_Station);
            this._GroupBox_StationInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this._GroupBox_StationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GroupBox_StationInfo.Location = new System.Drawing.Point(0, 507);
            this._GroupBox_StationInfo.Name = "_GroupBox_StationInfo";
            this._GroupBox_StationInfo.Size = new System.Drawing.Size(564, 200);
            this._GroupBox_StationInfo.TabIndex = 5;
            this._GroupBox_StationInfo.TabStop = false;
            this._GroupBox_StationInfo.Visible = false;
            // 
            // _CheckListBox_Station
            // 
            this._CheckListBox_Station.CheckOnClick = true;
            this._CheckListBox_Station.Dock = System.Windows.Forms.DockStyle.Fill;
            this._CheckListBox_Station.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CheckListBox_Station.FormattingEnabled = true;
            this._CheckListBox_Station.Location = new System.Drawing.Point(3, 16);
            this._CheckListBox_Station.Name = "_CheckListBox_Station";
            this._CheckListBox_Station.Size = new System.Drawing.Size(558, 181);
            this._CheckListBox_Station.TabIndex = 8;
            this._CheckListBox_Station.SelectedIndexChanged += new System.EventHandler(this._CheckListBox_Station_SelectedIndexChanged);
            // 
            // _GroupBox_Button
            // 
            this._GroupBox_Button.Controls.Add(this._gBox);
            this._GroupBox_Button.Controls.Add(this._fBtn_Submit);
            this._GroupBox_Button.Controls.Add(this._fBtn_Cancel);
            this._GroupBox_Button.Dock = System.Windows.Forms.DockStyle.Top;
            this._GroupBox_Button.Location = new System.Drawing.Point(0, 407);
            this._GroupBox_Button.Name = "_GroupBox_Button";
            this._GroupBox_Button.Size = new System.Drawing.Size(564, 100);
            this._GroupBox_Button.TabIndex = 7;
            this._GroupBox_Button.TabStop = false;
            // 
            // _gBox
            // 
            this._gBox.Controls.Add(this._fComboBox);
            this._gBox.Controls.Add(this._label_SetPowersavingValue);
            this._gBox.Location = new System.Drawing.Point(146, 19);
            this._gBox.Name = "_gBox";
            this._gBox.Size = new System.Drawing.Size(308, 47);
            this._gBox.TabIndex = 6;
            this._gBox.TabStop = false;
            // 
            // _fComboBox
            // 
            this._fComboBox.Dock = System.Windows.Forms.DockStyle.Left;
            this._fComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fComboBox.FormattingEnabled = true;
            this._fComboBox.Location = new System.Drawing.Point(100, 16);
            this._fComboBox.Name = "_fComboBox";
            this._fComboBox.Size = new System.Drawing.Size(196, 21);
            this._fComboBox.TabIndex = 4;
            this._fComboBox.Click += new System.EventHandler(this._fComboBox_KB_SelectedIndexChanged);
            // 
            // _label_SetPowersavingValue
            // 
            this._label_SetPowersavingValue.AutoSize = true;
            this._label_SetPowersavingValue.Dock = System.Windows.Forms.DockStyle.Left;
            this._label_SetPowersavingValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_SetPowersavingValue.Location = new System.Drawing.Point(3, 16);
            this._label_SetPowersavingValue.Name = "_label_SetPowersavingValue";
            this._label_SetPowersavingValue.Size = new System.Drawing.Size(97, 13);
            this._label_SetPowersavingValue.TabIndex = 5;
            this._label_SetPowersavingValue.Text = "Turn off the display";
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(250, 72);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(350, 72);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // Dlg_TurnOffAllTheDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 509);
            this.Controls.Add(this._GroupBox_StationInfo);
            this.Controls.Add(this._GroupBox_Button);
            this.Controls.Add(this._fpanelTurnOffAllTheDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_TurnOffAllTheDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_TurnOffAllTheDisplay";
            this.TopMost = true;
            this._GroupBox_StationInfo.ResumeLayout(false);
            this._GroupBox_Button.ResumeLayout(false);
            this._gBox.ResumeLayout(false);
            this._gBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
