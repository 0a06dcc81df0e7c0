/*
 * Builds the control's user interface in code: it creates and styles the task buttons, picks the
 * colours, fonts and table cell and row styles, and sets up the host PC table. InitializeUI is the
 * entry point. It resets the active-table and host-name state, then calls InitButton,
 * InitTableStyle, the three table setup methods and SetTaskButtonUISafe, in that order. InitButton
 * puts each ButtonEx into its own slot panel, with ten in the upper task area and seven in the
 * lower one. InitializeHostPCListView wires table events to handlers that live elsewhere in the
 * partial class. InitializePowerShell is separate, and InitializeUI does not call it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Threading;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

using ObjectTable;
using System.Drawing.Drawing2D;
using System.Management.Automation;
using Microsoft.Win32;

namespace VelraNia {
    public partial class MyCustomWinformControl : UserControl {
        #region InitializeUI
        /// <summary>
        /// Creates seventeen ButtonEx instances and one reminder label, gives them a shared flat
        /// look and click handlers, then docks each button into a fixed slot panel. The first half
        /// of the method only sets style and events. The second half assigns images, captions and
        /// parents. Keep both halves in step when adding a button: it needs a field, a creation
        /// line, a style block, a Click handler and a slot panel, or it never becomes visible.
        /// </summary>
        private void InitButton() {
            //BTN
            this._fBTN_Search = new ButtonEx();
            this._fBTN_SelectAll = new ButtonEx();
            this._fBTN_UnSelectAll = new ButtonEx();
            this._fBTN_UpdateFW = new ButtonEx();
            this._fBTN_Restart = new ButtonEx();
            this._fBTN_Network = new ButtonEx();
            this._fBTN_Ranme = new ButtonEx();
            this._fBTN_UnAssign = new ButtonEx();
            this._fBTN_Assign = new ButtonEx();
            this._fBTN_PWD = new ButtonEx();
            this._fBTN_HotKey = new ButtonEx();
            this._fBTN_BackupHost = new ButtonEx();
            this._fBTN_BackupStation = new ButtonEx();
            this._fBTN_SetLocation = new ButtonEx();
            this._fBTN_SearchClient = new ButtonEx();
            this._fBTN_IdentifyClient = new ButtonEx();
            this._fBTN_TurnOffDisplay = new ButtonEx();
            // A plain Label holds the reminder text. It is not a ButtonEx and takes none of the
            // button styling below.
            this._ftxtRemind = new System.Windows.Forms.Label();

            // Every button gets the same six style settings: transparent BackColor and BaseColor,
            // the Flat style, the shared background colour as ButtonColor, ControlText foreground,
            // and left-aligned text. Only some buttons also get an explicit 170x28 Size or a left
            // ImageAlign. The Size has no lasting effect, because every button is later docked
            // with DockStyle.Fill and sized by its slot panel.
            _fBTN_Search.BackColor = System.Drawing.Color.Transparent;
            _fBTN_Search.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_Search.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_Search.ButtonColor = m_colBackgroundColor;
            _fBTN_Search.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_Search.Name = "_fBTN_Search";
            _fBTN_Search.Size = new System.Drawing.Size(170, 28);
            // Each button is wired to its own handler. A button whose Click subscription is
            // missing here still shows but does nothing.
            _fBTN_Search.Click += new EventHandler(_fBTN_Search_Click);
            _fBTN_Search.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_Search.ImageAlign = ContentAlignment.MiddleLeft;
            _fBTN_Search.Font = m_fontButton;

            _fBTN_SelectAll.Name = "_fBTN_SelectAll";
            _fBTN_SelectAll.BackColor = System.Drawing.Color.Transparent;
            _fBTN_SelectAll.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_SelectAll.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_SelectAll.ButtonColor = m_colBackgroundColor;
            _fBTN_SelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            // SelectAll and the buttons that follow it set no Size. Their size comes only from the
            // Fill dock into the slot panel further down.
            _fBTN_SelectAll.Click += new EventHandler(_fBTN_SelectAll_Click);
            _fBTN_SelectAll.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_SelectAll.Font = m_fontButton;

            _fBTN_UnSelectAll.Name = "_fBTN_UnSelectAll";
            _fBTN_UnSelectAll.BackColor = System.Drawing.Color.Transparent;
            _fBTN_UnSelectAll.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_UnSelectAll.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_UnSelectAll.ButtonColor = m_colBackgroundColor;
            _fBTN_UnSelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_UnSelectAll.Click += new EventHandler(_fBTN_UnSelectAll_Click);
            _fBTN_UnSelectAll.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_UnSelectAll.Font = m_fontButton;

            _fBTN_UpdateFW.Name = "_fBTN_UpdateFW";
            _fBTN_UpdateFW.BackColor = System.Drawing.Color.Transparent;
            _fBTN_UpdateFW.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_UpdateFW.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_UpdateFW.ButtonColor = m_colBackgroundColor;
            _fBTN_UpdateFW.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_UpdateFW.Click += new EventHandler(_fBTN_UpdateFW_Click);
            _fBTN_UpdateFW.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_UpdateFW.Font = m_fontButton;

            _fBTN_Restart.Name = "_fBTN_Restart";
            _fBTN_Restart.BackColor = System.Drawing.Color.Transparent;
            _fBTN_Restart.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_Restart.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_Restart.ButtonColor = m_colBackgroundColor;
            _fBTN_Restart.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_Restart.Click += new EventHandler(_fBTN_Restart_Click);
            _fBTN_Restart.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_Restart.Font = m_fontButton;

            _fBTN_Network.Name = "_fBTN_Network";
            _fBTN_Network.BackColor = System.Drawing.Color.Transparent;
            _fBTN_Network.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_Network.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_Network.ButtonColor = m_colBackgroundColor;
            _fBTN_Network.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_Network.Click += new EventHandler(_fBTN_Network_Click);
            _fBTN_Network.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_Network.Font = m_fontButton;

            _fBTN_Ranme.Name = "_fBTN_Ranme";
            _fBTN_Ranme.BackColor = System.Drawing.Color.Transparent;
            _fBTN_Ranme.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_Ranme.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_Ranme.ButtonColor = m_colBackgroundColor;
            _fBTN_Ranme.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_Ranme.Click += new EventHandler(_fBTN_Ranme_Click);
            _fBTN_Ranme.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_Ranme.Font = m_fontButton;

            _fBTN_UnAssign.Name = "_fBTN_UnAssign";
            _fBTN_UnAssign.BackColor = System.Drawing.Color.Transparent;
            _fBTN_UnAssign.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_UnAssign.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_UnAssign.ButtonColor = m_colBackgroundColor;
            _fBTN_UnAssign.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_UnAssign.Click += new EventHandler(_fBTN_UnAssign_Click);
            _fBTN_UnAssign.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_UnAssign.Font = m_fontButton;

            _fBTN_Assign.Name = "_fBTN_Assign";
            _fBTN_Assign.BackColor = System.Drawing.Color.Transparent;
            _fBTN_Assign.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_Assign.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_Assign.ButtonColor = m_colBackgroundColor;
            _fBTN_Assign.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_Assign.Click += new EventHandler(_fBTN_Assign_Click);
            _fBTN_Assign.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_Assign.Font = m_fontButton;

            _fBTN_PWD.Name = "_fBTN_PWD";
            _fBTN_PWD.BackColor = System.Drawing.Color.Transparent;
            _fBTN_PWD.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_PWD.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_PWD.ButtonColor = m_colBackgroundColor;
            _fBTN_PWD.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_PWD.Click += new EventHandler(_fBTN_PWD_Click);
            _fBTN_PWD.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_PWD.Font = m_fontButton;

            // HotKey, BackupHost, BackupStation, SearchClient, IdentifyClient and TurnOffDisplay
            // repeat the 170x28 Size given to Search. Docking to Fill overrides it in the same
            // way.
            _fBTN_HotKey.BackColor = System.Drawing.Color.Transparent;
            _fBTN_HotKey.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_HotKey.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_HotKey.ButtonColor = m_colBackgroundColor;
            _fBTN_HotKey.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_HotKey.Name = "_fBTN_HotKey";
            _fBTN_HotKey.Size = new System.Drawing.Size(170, 28);
            _fBTN_HotKey.Click += new EventHandler(_fBTN_HotKey_Click);
            _fBTN_HotKey.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_HotKey.Font = m_fontButton;

            _fBTN_BackupHost.BackColor = System.Drawing.Color.Transparent;
            _fBTN_BackupHost.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_BackupHost.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_BackupHost.ButtonColor = m_colBackgroundColor;
            _fBTN_BackupHost.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_BackupHost.Name = "_fBTN_BackupHost";
            _fBTN_BackupHost.Size = new System.Drawing.Size(170, 28);
            _fBTN_BackupHost.Click += new EventHandler(_fBTN_BackupHost_Click);
            _fBTN_BackupHost.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_BackupHost.Font = m_fontButton;

            _fBTN_BackupStation.BackColor = System.Drawing.Color.Transparent;
            _fBTN_BackupStation.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_BackupStation.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_BackupStation.ButtonColor = m_colBackgroundColor;
            _fBTN_BackupStation.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_BackupStation.Name = "_fBTN_BackupStation";
            _fBTN_BackupStation.Size = new System.Drawing.Size(170, 28);
            _fBTN_BackupStation.Click += new EventHandler(_fBTN_BackupStation_Click);
            _fBTN_BackupStation.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_BackupStation.Font = m_fontButton;

            _fBTN_SetLocation.Name = "_fBTN_SetLocation";
            _fBTN_SetLocation.BackColor = System.Drawing.Color.Transparent;
            _fBTN_SetLocation.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_SetLocation.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_SetLocation.ButtonColor = m_colBackgroundColor;
            _fBTN_SetLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_SetLocation.Click += new EventHandler(_fBTN_SetLocation_Click);
            _fBTN_SetLocation.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_SetLocation.Font = m_fontButton;

            _fBTN_SearchClient.BackColor = System.Drawing.Color.Transparent;
            _fBTN_SearchClient.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_SearchClient.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_SearchClient.ButtonColor = m_colBackgroundColor;
            _fBTN_SearchClient.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_SearchClient.Name = "_fBTN_SearchClient";
            _fBTN_SearchClient.Size = new System.Drawing.Size(170, 28);
            _fBTN_SearchClient.Click += new EventHandler(_fBTN_SearchClient_Click);
            _fBTN_SearchClient.TextAlign = ContentAlignment.MiddleLeft;
            // SearchClient, IdentifyClient and TurnOffDisplay share Search's left ImageAlign, so
            // their icons sit at the left beside the left-aligned text. The other buttons keep
            // ButtonEx's default image alignment.
            _fBTN_SearchClient.ImageAlign = ContentAlignment.MiddleLeft;
            _fBTN_SearchClient.Font = m_fontButton;

            _fBTN_IdentifyClient.BackColor = System.Drawing.Color.Transparent;
            _fBTN_IdentifyClient.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_IdentifyClient.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_IdentifyClient.ButtonColor = m_colBackgroundColor;
            _fBTN_IdentifyClient.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_IdentifyClient.Name = "_fBTN_IdentifyClient";
            _fBTN_IdentifyClient.Size = new System.Drawing.Size(170, 28);
            _fBTN_IdentifyClient.Click += new EventHandler(_fBTN_IdentifyClient_Click);
            _fBTN_IdentifyClient.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_IdentifyClient.ImageAlign = ContentAlignment.MiddleLeft;
            _fBTN_IdentifyClient.Font = m_fontButton;

            _fBTN_TurnOffDisplay.BackColor = System.Drawing.Color.Transparent;
            _fBTN_TurnOffDisplay.BaseColor = System.Drawing.Color.Transparent;
            _fBTN_TurnOffDisplay.ButtonStyle = ButtonEx.Style.Flat;
            _fBTN_TurnOffDisplay.ButtonColor = m_colBackgroundColor;
            _fBTN_TurnOffDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            _fBTN_TurnOffDisplay.Name = "_fBTN_TurnOffDisplay";
            _fBTN_TurnOffDisplay.Size = new System.Drawing.Size(170, 28);
            _fBTN_TurnOffDisplay.Click += new EventHandler(_fBTN_TurnOffDisplay_Click);
            _fBTN_TurnOffDisplay.TextAlign = ContentAlignment.MiddleLeft;
            _fBTN_TurnOffDisplay.ImageAlign = ContentAlignment.MiddleLeft;
            _fBTN_TurnOffDisplay.Font = m_fontButton;

            _ftxtRemind.Name = "_ftxtRemind";
            // The reminder line is shown in blue bold so that it stands apart from the
            // regular-weight button captions.
            _ftxtRemind.ForeColor = Color.Blue;
            _ftxtRemind.Font = m_fontHightlightBold;

            //LABEL
            this._fLabCtrlClientTask.BackColor = System.Drawing.Color.Transparent;
            // The two group captions use the title colour and fill their header panels, so the
            // caption area follows the panel size.
            this._fLabCtrlClientTask.ForeColor = m_colTittleForeColor;
            this._fLabCtrlClientTask.Dock = System.Windows.Forms.DockStyle.Fill;

            this._fLabGeneralTask.BackColor = System.Drawing.Color.Transparent;
            this._fLabGeneralTask.ForeColor = m_colTittleForeColor;
            this._fLabGeneralTask.Dock = System.Windows.Forms.DockStyle.Fill;

            // Both caption panels are fixed at 25 pixels high. The Fill-docked labels inside them
            // take that height.
            this._fpanelDeviceTaskItemLabel.Height = 25;
            this._fpanelGeneralTaskItemLabel.Height = 25;
            this._fpanelDeviceTaskItemLabel.Controls.Add(this._fLabCtrlClientTask);
            this._fpanelGeneralTaskItemLabel.Controls.Add(this._fLabGeneralTask);

            // The placement pass starts here. Each button takes its icon from VelraNiaTopLevel and
            // its caption from PreDefine, is docked to Fill, and is added to exactly one slot
            // panel. The upper slots _fpnT_BTN_1 to _fpnT_BTN_10 get Assign, UnAssign, Rename,
            // Network, Restart, UpdateFW, PWD, SetLocation, IdentifyClient and TurnOffDisplay, in
            // that order.
            _fBTN_Assign.Image = VelraNiaTopLevel.BTN_ASSIGN;
            _fBTN_Assign.ButtonText = PreDefine.TASKITEM_ASSIGN;
            _fBTN_Assign.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_1.Controls.Add(_fBTN_Assign);

            _fBTN_UnAssign.Image = VelraNiaTopLevel.BTN_UNASSIGN;
            _fBTN_UnAssign.ButtonText = PreDefine.TASKITEM_UNASSIGN;
            _fBTN_UnAssign.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_2.Controls.Add(_fBTN_UnAssign);

            _fBTN_Ranme.Image = VelraNiaTopLevel.BTN_RENAME;
            _fBTN_Ranme.ButtonText = PreDefine.TASKITEM_RENAME;
            _fBTN_Ranme.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_3.Controls.Add(_fBTN_Ranme);

            _fBTN_Network.Image = VelraNiaTopLevel.BTN_NETWORK;
            _fBTN_Network.ButtonText = PreDefine.TASKITEM_NETWORK;
            _fBTN_Network.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_4.Controls.Add(_fBTN_Network);

            _fBTN_Restart.Image = VelraNiaTopLevel.BTN_RESTART;
            _fBTN_Restart.ButtonText = PreDefine.TASKITEM_RESTARTDEVICE;
            _fBTN_Restart.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_5.Controls.Add(_fBTN_Restart);

            _fBTN_UpdateFW.Image = VelraNiaTopLevel.BTN_UPDATEFW;
            _fBTN_UpdateFW.ButtonText = PreDefine.TASKITEM_UPDATEFW;
            _fBTN_UpdateFW.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_6.Controls.Add(_fBTN_UpdateFW);

            _fBTN_PWD.Image = VelraNiaTopLevel.BTN_PWD;
            _fBTN_PWD.ButtonText = PreDefine.TASKITEM_CHANGEPWD;
            _fBTN_PWD.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_7.Controls.Add(_fBTN_PWD);

            _fBTN_SetLocation.Image = VelraNiaTopLevel.BTN_SETLOCATION;
            _fBTN_SetLocation.ButtonText = PreDefine.TASKITEM_SETLOCATION;
            _fBTN_SetLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_8.Controls.Add(_fBTN_SetLocation);

            _fBTN_IdentifyClient.Image = VelraNiaTopLevel.BTN_IDENTIFY_CLIENT;
            _fBTN_IdentifyClient.ButtonText = PreDefine.TASKITEM_IDENTIFY_CLIENT;
            _fBTN_IdentifyClient.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_9.Controls.Add(_fBTN_IdentifyClient);

            _fBTN_TurnOffDisplay.Image = VelraNiaTopLevel.BTN_TURN_OFF_DISPLAY;
            _fBTN_TurnOffDisplay.ButtonText = PreDefine.TASKITEM_TURN_OFF_DISPLAY;
            _fBTN_TurnOffDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnT_BTN_10.Controls.Add(_fBTN_TurnOffDisplay);

            // The lower slots are filled out of number order. Search goes to _fpnB_BTN_2,
            // SelectAll to 3, UnSelectAll to 4, HotKey to 1, SearchClient to 5, BackupHost to 6
            // and BackupStation to 7. The on-screen position comes from the slot, not from the
            // order of these blocks.
            _fBTN_Search.Image = VelraNiaTopLevel.BTN_SEARCH;
            _fBTN_Search.ButtonText = PreDefine.TASKITEM_SCAN;
            _fBTN_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_2.Controls.Add(_fBTN_Search);

            _fBTN_SelectAll.Image = VelraNiaTopLevel.BTN_SELLECTALL;
            _fBTN_SelectAll.ButtonText = PreDefine.TASKITEM_SELECTALL;
            _fBTN_SelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_3.Controls.Add(_fBTN_SelectAll);

            _fBTN_UnSelectAll.Image = VelraNiaTopLevel.BTN_UNSELLECTALL;
            // UnSelectAll is the only button given both Text and ButtonText. The other buttons set
            // their caption through ButtonText alone.
            _fBTN_UnSelectAll.Text = PreDefine.TASKITEM_UNSELECTALL;
            _fBTN_UnSelectAll.ButtonText = PreDefine.TASKITEM_UNSELECTALL;
            _fBTN_UnSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_4.Controls.Add(_fBTN_UnSelectAll);

            _fBTN_HotKey.Image = VelraNiaTopLevel.BTN_HOTKEY;
            _fBTN_HotKey.ButtonText = PreDefine.TASKITEM_HOTKEY;
            _fBTN_HotKey.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_1.Controls.Add(_fBTN_HotKey);

            _fBTN_SearchClient.Image = VelraNiaTopLevel.BTN_SEARCH_CLIENT;
            _fBTN_SearchClient.ButtonText = PreDefine.TASKITEM_SEARCHCLIENT;
            _fBTN_SearchClient.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_5.Controls.Add(_fBTN_SearchClient);

            _fBTN_BackupHost.Image = VelraNiaTopLevel.BTN_BACKUP_HOST;
            _fBTN_BackupHost.ButtonText = PreDefine.TASKITEM_BACKUP_HOST;
            _fBTN_BackupHost.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_6.Controls.Add(_fBTN_BackupHost);

            _fBTN_BackupStation.Image = VelraNiaTopLevel.BTN_BACKUP_STATION;
            _fBTN_BackupStation.ButtonText = PreDefine.TASKITEM_BACKUP_STATION;
            _fBTN_BackupStation.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_BTN_7.Controls.Add(_fBTN_BackupStation);

            // The reminder starts empty. It fills the _fpnB_InfoText panel so that later text uses
            // the full width of that panel.
            _ftxtRemind.Text = string.Empty;
            _ftxtRemind.Dock = System.Windows.Forms.DockStyle.Fill;
            _fpnB_InfoText.Controls.Add(_ftxtRemind);

            _fLabCtrlClientTask.TextAlign = ContentAlignment.MiddleLeft;
            // Two leading spaces push each caption slightly away from the left edge of its header
            // panel, since the label has no padding of its own.
            _fLabCtrlClientTask.Text = "  " + PreDefine.TASK_ITEM_SELECT;

            _fLabGeneralTask.TextAlign = ContentAlignment.MiddleLeft;
            _fLabGeneralTask.Text = "  " + PreDefine.TASK_ITEM_GENERAL;

            // The right panel is emptied and given only the upper task panel. Whatever was in it
            // before is removed from its Controls, and _fpanelR_Bottom is not added back by this
            // method.
            _fpanelRight.Controls.Clear();
            _fpanelRight.Controls.Add(_fpanelR_Top);

            // The slot panels and both right-hand sub-panels size themselves to their content, and
            // the right panel scrolls. When the stacked button panels grow taller than the right
            // panel, scroll bars appear and nothing is clipped.
            _fpanelRight.AutoScroll = true;
            _fpanelR_Top.AutoSize = true;
            _fpanelR_Bottom.AutoSize = true;
            _fpnT_BTN_1.AutoSize = true;
            _fpnT_BTN_2.AutoSize = true;
            _fpnT_BTN_3.AutoSize = true;
            _fpnT_BTN_4.AutoSize = true;
            _fpnT_BTN_5.AutoSize = true;
            _fpnT_BTN_6.AutoSize = true;
            _fpnT_BTN_7.AutoSize = true;
            _fpnT_BTN_8.AutoSize = true;
            _fpnT_BTN_9.AutoSize = true;
            _fpnT_BTN_10.AutoSize = true;
        }

        /// <summary>
        /// Sets the shared colours, fonts and ObjectTable cell and row styles that the tables and
        /// panels read. The selection and find-focus colours are parsed from HTML colour strings
        /// with ColorTranslator.FromHtml. The table header font, the bold highlight font and the
        /// button font all take the current system menu font's family.
        /// </summary>
        private void InitTableStyle() {
            m_colSelectionBackColor = new Color();
            m_colSelectionForeColor = new Color();
            m_colUnFocusBackColor = new Color();
            m_colFindFocusColor = new Color();

            // The selection colour and the find-focus colour are built from the same string. A
            // find-focus row therefore cannot be told apart from a selected one unless one of them
            // is changed.
            m_colSelectionBackColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colSelectionForeColor = Color.Black;
            m_colFindFocusColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colUnFocusBackColor = ColorTranslator.FromHtml("#E8E8E8");
            // The title foreground uses the same RGB triple as m_RowHightLightStyle.ForeColor
            // below. Change both together to keep the captions and highlighted rows matching.
            m_colTittleForeColor = Color.FromArgb(14, 66, 121);
            m_colBackgroundColor = ColorTranslator.FromHtml("#DBEFF5");
            //Results Panel
            m_fontTableHeader =     new Font(SystemFonts.MenuFont.Name,8, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            m_fontHightlightBold = new Font(SystemFonts.MenuFont.Name,9, FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // This Font(string, float) overload measures in points, like the two fonts above. The
            // sizes are 8, 9 bold and 8.25 points, and only the family name is taken from
            // MenuFont.
            m_fontButton = new Font(System.Drawing.SystemFonts.MenuFont.Name, 8.25F);

            this.m_cellFailStyle = new ObjectTable.Models.CellStyle();
            // FromArgb(192, colour) keeps the RGB of Red and replaces its alpha with 192 out of
            // 255. Failed cells are therefore drawn about three quarters opaque over whatever lies
            // behind them. The pass style below uses the same alpha with Green.
            this.m_cellFailStyle.BackColor = System.Drawing.Color.FromArgb(192, Color.Red);
            this.m_cellFailStyle.Padding = new ObjectTable.Models.CellPadding(0, 0, 0, 0);

            this.m_cellPassStyle = new ObjectTable.Models.CellStyle();
            this.m_cellPassStyle.BackColor = System.Drawing.Color.FromArgb(192, Color.Green);
            this.m_cellPassStyle.Padding = new ObjectTable.Models.CellPadding(0, 0, 0, 0);

            this.m_cellNormalStyle = new ObjectTable.Models.CellStyle();
            // Color.Transparent has white RGB with alpha 0. Replacing its alpha with 192 gives
            // white at alpha 192, and the hide and local-hostname styles below use the same value.
            this.m_cellNormalStyle.BackColor = System.Drawing.Color.FromArgb(192, Color.Transparent);
            this.m_cellNormalStyle.Padding = new ObjectTable.Models.CellPadding(0, 0, 0, 0);

            this.m_cellHideStyle = new ObjectTable.Models.CellStyle();
            this.m_cellHideStyle.BackColor = System.Drawing.Color.FromArgb(192, Color.Transparent);
            // The hide style matches the normal style except for the second CellPadding argument,
            // 100. That padding is the only thing that makes a hidden cell look different.
            this.m_cellHideStyle.Padding = new ObjectTable.Models.CellPadding(0, 100, 0, 0);

            this.m_cellLocalHostnameStyle = new ObjectTable.Models.CellStyle();
            this.m_cellLocalHostnameStyle.BackColor = System.Drawing.Color.FromArgb(192, Color.Transparent);
            // Cells showing the local host name use the bold highlight font. This is the only cell
            // style here that sets a Font.
            this.m_cellLocalHostnameStyle.Font = m_fontHightlightBold;

            this.m_RowHightLightStyle = new ObjectTable.Models.RowStyle();
            // Highlighted rows get a background colour and the title foreground colour, while
            // normal rows are transparent with black text. Switching a row between the two
            // RowStyle objects changes both colours at once.
            this.m_RowHightLightStyle.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
            this.m_RowHightLightStyle.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);

            this.m_RowNormalStyle = new ObjectTable.Models.RowStyle();
            this.m_RowNormalStyle.BackColor = System.Drawing.Color.Transparent;
            this.m_RowNormalStyle.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Resets the view state and builds the whole UI in a fixed order. No table is marked
        /// active, and the active and selected host names both start as this machine's name from
        /// CommFun.GetLocalHostName. SetTaskButtonUISafe runs last, after the buttons and all three
        /// tables exist, so that it works on controls that are fully built.
        /// </summary>
        private void InitializeUI() {
            m_ActiveTable = TABLE_ID.NONE;
            m_ActiveHostName = CommFun.GetLocalHostName();
            m_SelHostName = CommFun.GetLocalHostName();
            InitButton();
            InitTableStyle();
            InitializeHostPCListView();
            InitializeDeciveScanPageListView();
            InitializeDeciveAssignPageListView();
            SetTaskButtonUISafe();

            // The left and right panels and both right-hand sub-panels share one background
            // colour. This lets the transparent buttons and labels blend into them.
            _fpanelLeft.BackColor = m_colBackgroundColor;
            _fpanelRight.BackColor = m_colBackgroundColor;
            _fpanelR_Top.BackColor = m_colBackgroundColor;
            _fpanelR_Bottom.BackColor = m_colBackgroundColor;

            _fpanelDeviceTaskItemLabel.Font = m_fontHightlightBold;
            _fpanelGeneralTaskItemLabel.Font = m_fontHightlightBold;

            // The outer splitter is set at 460 pixels from the top or left edge, depending on
            // splitContainerL_TopBottom's orientation. The other panel gets the rest of the space.
            this.splitContainerL_TopBottom.SplitterDistance = 460;
        }


        /// <summary>
        /// Opens the session held by m_CommPowerShell and then imports the module through it. The
        /// import call is made on the same object after the open. InitializeUI does not call this
        /// method, so whoever needs PowerShell calls it separately.
        /// </summary>
        private void InitializePowerShell() {
            m_CommPowerShell.OpenPowerShell();
            m_CommPowerShell.ImportWMSModule();
        }

        /// <summary>
        /// Sets up the host PC table: appearance, single full-row selection, a fresh TableModel,
        /// event wiring, columns, and finally a split container that holds it in the top-left area.
        /// Focus and selection changes are routed to handlers in the partial class. These handlers
        /// presumably keep m_ActiveTable and m_SelHostName up to date elsewhere.
        /// </summary>
        private void InitializeHostPCListView() {
            // When the model has no rows, the table shows PreDefine.STR_TABLE_NO_ITEM instead of
            // an empty grid.
            m_obtHostPClvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;
            m_obtHostPClvi.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            m_obtHostPClvi.EnableToolTips = true;
            m_obtHostPClvi.HeaderFont = m_fontTableHeader;
            m_obtHostPClvi.Font = m_fontTableHeader;
            // Only one host row can be selected at a time, and clicking any cell selects the whole
            // row. The selection handler therefore sees at most one selected row.
            m_obtHostPClvi.MultiSelect = false;
            m_obtHostPClvi.FullRowSelect = true;
            m_obtHostPClvi.Name = "m_obtHostPClvi";

            m_obtHostPClvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtHostPClvi.SelectionForeColor = m_colSelectionForeColor;
            // The selection keeps a visible but separate background when the table loses focus, so
            // the chosen host stays marked while the user works in another control.
            m_obtHostPClvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
            m_obtHostPClvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            m_obtHostPClvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            
            // A new TableModel replaces any model already set, which drops its rows. The 18-pixel
            // row height applies to rows added to this model later.
            m_obtHostPClvi.TableModel = new ObjectTable.Models.TableModel();
            m_obtHostPClvi.TableModel.RowHeight = 18;

            // The SelectionChanged, GotFocus and LostFocus handlers let the rest of the control
            // react when the user picks a host or moves focus between tables.
            m_obtHostPClvi.SelectionChanged += new ObjectTable.Events.SelectionEventHandler(m_obtHostPClvi_SelectionChanged);
            m_obtHostPClvi.GotFocus += new EventHandler(m_obtHostPClvi_GotFocus);
            m_obtHostPClvi.LostFocus += new EventHandler(m_obtHostPClvi_LostFocus);
            //删除table自带右键菜单
            m_obtHostPClvi.ContextMenu = null;
            // KeyDown is routed to m_obtHostPClvi_OnKeyDown, so keyboard actions on the host table
            // are handled there.
            m_obtHostPClvi.KeyDown += new KeyEventHandler(m_obtHostPClvi_OnKeyDown);

            // The columns are built before the table is docked and placed.
            // InitColumnHeader_HostPCTittle below then wraps the finished table in its own split
            // container.
            InitColumnHeader_HostPC();
            m_obtHostPClvi.Dock = System.Windows.Forms.DockStyle.Fill;

            // The returned SplitContainer, rather than the table itself, is added to Panel1 of the
            // left-right splitter. This is why Panel1MinSize and SplitterDistance are set on the
            // outer splitter right after the add.
            System.Windows.Forms.SplitContainer obtN_split = InitColumnHeader_HostPCTittle();
            this.splitContainerLT_LeftRight.Panel1.Controls.Add(obtN_split);
            this.splitContainerLT_LeftRight.Panel1MinSize = 120;
            this.splitContainerLT_LeftRight.SplitterDistance = 100;
        }
        #endregion 

    }
}
