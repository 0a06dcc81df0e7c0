/*
 * Builds the station console's control: the constructor sets the display language, runs
 * InitializeComponent, InitializeMember and InitializeAniCursor, logs the firmware files found,
 * and starts the receive thread last. The fields hold the state that later work shares. Static
 * colours, fonts, locks, thread handles and dialogs are common to every instance of the control,
 * while lists, queues, workers and lock objects belong to one instance. InitButton creates the
 * fourteen ButtonEx task buttons and the reminder label, styles them alike, wires each Click to
 * its handler, and docks each button into a host panel of its own: nine under the client-task
 * heading and five under the general heading. It reads the static colours and fonts when it runs
 * and fills panels it does not create, so those must already be set before it is called.
 */
namespace VelraNia
{
    using ObjectTable;
    using ObjectTable.Models;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>   
    /// class name : MyCustomWinformControl
    /// </summary>
    public partial class MyCustomWinformControl : UserControl
    {
        #region  Define
        private IContainer components;
        private Label m_DeviceAssignedPageTittle;
        /// <summary>
        /// The fourteen button fields and the reminder label stay null until InitButton creates
        /// them, so nothing may touch them before that call.
        /// </summary>
        private ButtonEx _fBTN_Search;
        private ButtonEx _fBTN_SelectAll;
        private ButtonEx _fBTN_UnSelectAll;
        private ButtonEx _fBTN_UpdateFW;
        private ButtonEx _fBTN_Restart;
        private ButtonEx _fBTN_Network;
        private ButtonEx _fBTN_Ranme;
        private ButtonEx _fBTN_UnAssign;
        private ButtonEx _fBTN_Assign;
        private ButtonEx _fBTN_PWD;
        private ButtonEx _fBTN_HotKey;
        private ButtonEx _fBTN_SetLocation;
        private ButtonEx _fBTN_SearchClient;
        private ButtonEx _fBTN_IdentifyClient;
        private System.Windows.Forms.Label _ftxtRemind;

        private CellStyle m_cellFailStyle;
        private CellStyle m_cellPassStyle;
        private CellStyle m_cellNormalStyle;
        private CellStyle m_cellHideStyle;
        public CellStyle m_cellLocalHostnameStyle;
        /// <summary>
        /// These four colours are public and static, so every instance of the control and any other
        /// class read and write one shared value; changing one for a single control changes it for
        /// all of them.
        /// </summary>
        public static Color m_colSelectionBackColor;
        public static Color m_colSelectionForeColor;
        public static Color m_colUnFocusBackColor;
        public static Color m_colFindFocusColor;

        private RowStyle m_RowHightLightStyle;
        private RowStyle m_RowNormalStyle;

        /// <summary>
        /// InitButton reads m_colBackgroundColor for each button's ButtonColor and
        /// m_colTittleForeColor for both heading labels. If either is still unset when InitButton
        /// runs, those controls get Color.Empty, the default of a Color field.
        /// </summary>
        private static Color m_colTittleForeColor;
        private static Color m_colBackgroundColor;
        /// <summary>
        /// These fonts are shared and read when InitButton runs: m_fontButton goes to every task
        /// button and m_fontHightlightBold to the reminder label. A null font leaves a WinForms
        /// control on the font it inherits from its parent.
        /// </summary>
        public static Font m_fontTableHeader;
        public static Font m_fontHightlightBold;
        public static Font m_fontButton;

        private bool m_bShowServiceBusyMessageIsClosed = false;
        private bool m_bShowNetworkBusyMessageIsClosed = false;
        private bool m_bShowDeviceDoesNotExistMessage = false;
        private bool m_bShowOperationTimeoutMessageIsClosed = false;
        private bool m_bShowRemoteHostBusyMessageIsClosed = false;
        private bool m_bShowLocalHostBusyMessageIsClosed = false;
        private bool m_bShowFWUpdatingMessageIsClose = false;
        private bool m_bShowStopDeviceIdentifyMessage = false;

        /// <summary>
        /// Because this handle and the receive thread are static, all instances share one handle
        /// and one thread, and each instance reads and overwrites the same values.
        /// </summary>
        private static IntPtr m_hKillReceiveEvent;
        public IntPtr m_hAnnouncementEvent;
        public IntPtr m_hSuccessedEvent;
        public IntPtr m_hFailedEvent;
        private static System.Threading.Thread m_ReceiveThread;
        private uint m_nPSMSize = 0;
        /// <summary>
        /// These are private objects used only as lock targets, one per concern. Outside code
        /// cannot take the same monitor, as it could if the code locked on this.
        /// </summary>
        private object m_ThreadLock = new object();
        private object m_OperationLock = new object();

        /// <summary>
        /// This one worker is public and static, so it is shared by every instance and reachable
        /// from other classes, while the three workers below belong to a single instance.
        /// </summary>
        public static BackgroundWorker m_ProgressBarWorker;
        private BackgroundWorker m_SearchStationWorker;
        private BackgroundWorker m_UpdateStationsWorker;
        private BackgroundWorker m_DeleteProgressBarWorker;

        private System.Windows.Forms.ContextMenuStrip m_TaskContextMenu;
        /// <summary>
        /// Both menu-item arrays start null, so any code that reads them must handle null until
        /// they are filled.
        /// </summary>
        private ToolStripMenuItem[] m_DeviceMenuItems = null;
        private ToolStripMenuItem[] m_GeneralMenuItems = null;
        public int m_nProgressBarMaxNumber = 0;
        private IntPtr CURSOR_ANI;
        /// <summary>
        /// Both reader-writer locks are static, so all instances share them. ReaderWriterLock lets
        /// many readers hold the lock at once, while a writer gets sole access.
        /// </summary>
        public static ReaderWriterLock m_rwGotNetSvrLock = new ReaderWriterLock();
        private static ReaderWriterLock m_rwActiveSvrLock = new ReaderWriterLock();
        /// <summary>
        /// The active table and the active host name are static, so there is one active selection
        /// across all instances. m_ActiveNetUSBServer and m_SelHostName, by contrast, are kept per
        /// instance.
        /// </summary>
        private static TABLE_ID m_ActiveTable;
        public static string m_ActiveHostName = string.Empty;
        private NetUSBServers m_ActiveNetUSBServer;
        private string m_SelHostName = string.Empty;
        /// <summary>
        /// These static dialog references start null. Because they are static, a dialog stays
        /// referenced beyond any one control instance and is shared by all instances.
        /// </summary>
        public static Dlg_HotKey m_dlgHotkey = null;
        public static Dlg_SearchClient m_dlgSearchclient = null;
        private string m_sLocalDefRegHotkey = string.Empty;
        public static string m_sLocalHotkey = string.Empty;
        private bool m_bAutomationFWUpdate;
        private bool m_bGUIAutomationFWUpdate;
        CommPowerShell m_CommPowerShell;
        public Dlg_Message dlg_Message = null;
        /// <summary>
        /// The multi-task thread starts idle: there is no thread object and the running flag is
        /// false.
        /// </summary>
        private Thread m_MultiTaskThread = null;
        private bool m_bMulitTaskThreadRunning = false;
        /// <summary>
        /// This flag starts true and is static, so every instance sees the same value.
        /// </summary>
        public static bool m_bContinueMultiThread = true;
        private Thread m_PowerEventThread = null;
        private bool m_bStopPowerEvent = false;
        private BackgroundWorker m_DisplayDisplayFWUpdateingDialogWorker;
        #endregion

        // Table 
        private System.Windows.Forms.Panel _fpanelStatusBar;
        /// <summary>
        /// InitButton docks buttons and labels into the _fpnT_BTN, _fpnB_BTN and label panels and
        /// rearranges _fpanelRight, but it creates none of these panels.
        /// </summary>
        private System.Windows.Forms.Panel _fpanelMain;
        private System.Windows.Forms.Panel _fpanelLeft;
        private System.Windows.Forms.Panel _fpanelRight;
        private System.Windows.Forms.Panel _fpanelL_Top;
        private System.Windows.Forms.Panel _fpanelL_Bottom;
        private System.Windows.Forms.SplitContainer splitContainerL_TopBottom;
        private System.Windows.Forms.Panel _fpanelR_Top;
        private System.Windows.Forms.Panel _fpanelR_Bottom;
        private System.Windows.Forms.SplitContainer splitContainerLT_LeftRight;
        private System.Windows.Forms.Label _fLabGeneralTask;
        private System.Windows.Forms.Label _fLabCtrlClientTask;
        private System.Windows.Forms.Panel _fpanelDeviceTaskItemLabel;
        private System.Windows.Forms.Panel _fpanelGeneralTaskItemLabel;
        private System.Windows.Forms.Panel _fpnT_BTN_1;
        private System.Windows.Forms.Panel _fpnT_BTN_3;
        private System.Windows.Forms.Panel _fpnT_BTN_2;
        private System.Windows.Forms.Panel _fpnT_BTN_6;
        private System.Windows.Forms.Panel _fpnT_BTN_5;
        private System.Windows.Forms.Panel _fpnT_BTN_4;
        private System.Windows.Forms.Panel _fpnB_BTN_2;
        private System.Windows.Forms.Panel _fpnB_BTN_4;
        private System.Windows.Forms.Panel _fpnB_BTN_3;
        private System.Windows.Forms.Panel _fpnT_BTN_7;
        private System.Windows.Forms.Panel _fpnB_BTN_1;
        private System.Windows.Forms.Panel _fpnT_BTN_8;
        private System.Windows.Forms.Panel _fpnB_InfoText;
        private System.Windows.Forms.ToolStripStatusLabel _ftoolStripStatusLabel;
        private System.Windows.Forms.StatusStrip _fStatusBar;
        private System.Windows.Forms.Panel _fpnB_BTN_5;
        private System.Windows.Forms.Button _fBTN_PowerEventOn;
        private System.Windows.Forms.ComboBox _fComboBox_Language;
        private System.Windows.Forms.Panel _fpnT_BTN_9;

        /// <summary>
        /// The list is created with the object, so it starts empty rather than null. Because it is
        /// public, other classes can add or remove servers directly.
        /// </summary>
        public List<NetUSBServers> m_NetUSBServers = new List<NetUSBServers>();
        /// <summary>
        /// Both timestamps start as DateTime.MinValue, the value that default(DateTime) gives,
        /// until they are assigned.
        /// </summary>
        private DateTime m_dt1 = default(DateTime);
        private DateTime m_dt2 = default(DateTime);
        private List<string> m_listDeviceFailedItem = new List<string>();
        /// <summary>
        /// A non-generic Queue holds plain objects, so every dequeued item must be cast back to its
        /// real type.
        /// </summary>
        private Queue m_queueShowMsgForDeviceFailedItem = new Queue();
        private NetUSBServers m_AutomationFWUpdateServer = default(NetUSBServers);
        private NetUSBServers m_OldAutomationFWupdateServer = default(NetUSBServers);
        private CustomizedToolTip m_TableToolTip = new CustomizedToolTip();
        public RunTaskObj m_RunTask = new RunTaskObj();
        public List<WMSStations> m_StationRegList = new List<WMSStations>();
        private object m_TaskLock = new object();
        private List<NetUSBServers> m_listMultiTask = new List<NetUSBServers>();
        private object m_MultiTaskLock = new object();

        #region   
        /// <summary>
        /// The steps run in a fixed order. The language is chosen from the OS display language
        /// first, so everything built after it uses that choice. The three initialise calls and the
        /// firmware check follow, and the receive thread comes last.
        /// </summary>
        public MyCustomWinformControl()
        {
            CtrlLanguage.SetMultiLanguage(CommFun.GetOSDisplayLanguage());

            InitializeComponent();
            InitializeMember();
            InitializeAniCursor();
            CheckLastFWFile();

            // When CreateServiceClient returns false, the receive thread is never created, yet the
            // constructor still finishes normally and the control is usable without it.
            if (CreateServiceClient())
            {
                // Begin process communication Receive event message
                CreateReceiveEventThread();
            }
        }

        /// <summary>
        /// The bin-file existence check runs first and the trace follows it, so the log shows
        /// IsExist, LastVer and Name for both firmware entries as they stand after the check.
        /// </summary>
        private void CheckLastFWFile()
        {
            BinFun.CheckTheExistenceOfBinFile();
            // The {1:000.000} format pads a numeric LastVer to at least three integer digits and
            // exactly three decimals: 1.5 prints as 001.500 and 12.34 as 012.340.
            CommFun.DebugTrace(string.Format("3868 LastBin = {0} | {1:000.000} | {2}",
                BinFun.FW_3868_LAST_VER.IsExist, BinFun.FW_3868_LAST_VER.LastVer, BinFun.FW_3868_LAST_VER.Name));
            CommFun.DebugTrace(string.Format("3869 LastBin = {0} | {1:000.000} | {2}",
                BinFun.FW_3869_LAST_VER.IsExist, BinFun.FW_3869_LAST_VER.LastVer, BinFun.FW_3869_LAST_VER.Name));
        }

        #region Layout - Initialize Button
        /// <summary>
        /// The method builds every task button and the reminder label from scratch, then docks each
        /// into its host panel. It assigns into heading labels and host panels it does not create,
        /// so those fields must already hold controls or the first use throws
        /// NullReferenceException. Each call creates new button objects and adds them to the host
        /// panels, and those panels are not cleared first.
        /// </summary>
        private void InitButton()
        {
            // Every control must be created here before the property blocks below touch it,
            // because setting a property through a field that is still null throws.
            _fBTN_Search = new ButtonEx();
            _fBTN_SelectAll = new ButtonEx();
            _fBTN_UnSelectAll = new ButtonEx();
            _fBTN_UpdateFW = new ButtonEx();
            _fBTN_Restart = new ButtonEx();
            _fBTN_Network = new ButtonEx();
            _fBTN_Ranme = new ButtonEx();
            _fBTN_UnAssign = new ButtonEx();
            _fBTN_Assign = new ButtonEx();
            _fBTN_PWD = new ButtonEx();
            _fBTN_HotKey = new ButtonEx();
            _fBTN_SetLocation = new ButtonEx();
            _fBTN_SearchClient = new ButtonEx();
            _fBTN_IdentifyClient = new ButtonEx();
            _ftxtRemind = new System.Windows.Forms.Label();

            // _fBTN_Search
            this._fBTN_Search.BackColor = System.Drawing.Color.Transparent;
            // A Transparent BackColor lets the parent panel's background show through in WinForms.
            // ButtonColor takes the shared static background colour, and every later button
            // repeats this same block.
            this._fBTN_Search.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_Search.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_Search.ButtonColor = m_colBackgroundColor;
            this._fBTN_Search.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_Search.Name = "_fBTN_Search";
            // The 170 by 28 size set here and on three other buttons is replaced once the button
            // is docked with DockStyle.Fill below, which sizes it to its host panel instead.
            this._fBTN_Search.Size = new System.Drawing.Size(170, 28);
            // Each Click handler is attached once, when the button is created, so one click runs
            // its handler once.
            this._fBTN_Search.Click += new System.EventHandler(this._fBTN_Search_Click);
            this._fBTN_Search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Only Search, SearchClient and IdentifyClient set ImageAlign; the other buttons keep
            // the ButtonEx default.
            this._fBTN_Search.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_Search.Font = m_fontButton;

            //_fBTN_SelectAll
            this._fBTN_SelectAll.Name = "_fBTN_SelectAll";
            this._fBTN_SelectAll.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_SelectAll.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_SelectAll.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_SelectAll.ButtonColor = m_colBackgroundColor;
            this._fBTN_SelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_SelectAll.Click += new System.EventHandler(this._fBTN_SelectAll_Click);
            this._fBTN_SelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_SelectAll.Font = m_fontButton;

            // _fBTN_UnSelectAll
            this._fBTN_UnSelectAll.Name = "_fBTN_UnSelectAll";
            this._fBTN_UnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_UnSelectAll.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_UnSelectAll.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_UnSelectAll.ButtonColor = m_colBackgroundColor;
            this._fBTN_UnSelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_UnSelectAll.Click += new System.EventHandler(this._fBTN_UnSelectAll_Click);
            this._fBTN_UnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_UnSelectAll.Font = m_fontButton;

            // _fBTN_UpdateFW
            this._fBTN_UpdateFW.Name = "_fBTN_UpdateFW";
            this._fBTN_UpdateFW.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_UpdateFW.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_UpdateFW.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_UpdateFW.ButtonColor = m_colBackgroundColor;
            this._fBTN_UpdateFW.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_UpdateFW.Click += new System.EventHandler(this._fBTN_UpdateFW_Click);
            this._fBTN_UpdateFW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_UpdateFW.Font = m_fontButton;

            // _fBTN_Restart
            this._fBTN_Restart.Name = "_fBTN_Restart";
            this._fBTN_Restart.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_Restart.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_Restart.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_Restart.ButtonColor = m_colBackgroundColor;
            this._fBTN_Restart.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_Restart.Click += new System.EventHandler(this._fBTN_Restart_Click);
            this._fBTN_Restart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_Restart.Font = m_fontButton;

            // _fBTN_Network
            this._fBTN_Network.Name = "_fBTN_Network";
            this._fBTN_Network.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_Network.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_Network.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_Network.ButtonColor = m_colBackgroundColor;
            this._fBTN_Network.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_Network.Click += new System.EventHandler(this._fBTN_Network_Click);
            this._fBTN_Network.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_Network.Font = m_fontButton;

            // _fBTN_Ranme
            this._fBTN_Ranme.Name = "_fBTN_Ranme";
            this._fBTN_Ranme.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_Ranme.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_Ranme.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_Ranme.ButtonColor = m_colBackgroundColor;
            this._fBTN_Ranme.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_Ranme.Click += new System.EventHandler(this._fBTN_Ranme_Click);
            this._fBTN_Ranme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_Ranme.Font = m_fontButton;

            // _fBTN_UnAssign
            this._fBTN_UnAssign.Name = "_fBTN_UnAssign";
            this._fBTN_UnAssign.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_UnAssign.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_UnAssign.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_UnAssign.ButtonColor = m_colBackgroundColor;
            this._fBTN_UnAssign.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_UnAssign.Click += new System.EventHandler(this._fBTN_UnAssign_Click);
            this._fBTN_UnAssign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_UnAssign.Font = m_fontButton;

            // _fBTN_Assign
            this._fBTN_Assign.Name = "_fBTN_Assign";
            this._fBTN_Assign.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_Assign.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_Assign.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_Assign.ButtonColor = m_colBackgroundColor;
            this._fBTN_Assign.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_Assign.Click += new System.EventHandler(this._fBTN_Assign_Click);
            this._fBTN_Assign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_Assign.Font = m_fontButton;

            // _fBTN_PWD
            this._fBTN_PWD.Name = "_fBTN_PWD";
            this._fBTN_PWD.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_PWD.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_PWD.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_PWD.ButtonColor = m_colBackgroundColor;
            this._fBTN_PWD.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_PWD.Click += new System.EventHandler(this._fBTN_PWD_Click);
            this._fBTN_PWD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_PWD.Font = m_fontButton;

            // _fBTN_HotKey
            this._fBTN_HotKey.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_HotKey.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_HotKey.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_HotKey.ButtonColor = m_colBackgroundColor;
            this._fBTN_HotKey.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_HotKey.Name = "_fBTN_HotKey";
            this._fBTN_HotKey.Size = new System.Drawing.Size(170, 28);
            this._fBTN_HotKey.Click += new System.EventHandler(this._fBTN_HotKey_Click);
            this._fBTN_HotKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_HotKey.Font = m_fontButton;

            // _fBTN_SetLocation
            this._fBTN_SetLocation.Name = "_fBTN_SetLocation";
            this._fBTN_SetLocation.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_SetLocation.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_SetLocation.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_SetLocation.ButtonColor = m_colBackgroundColor;
            this._fBTN_SetLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_SetLocation.Click += new System.EventHandler(this._fBTN_SetLocation_Click);
            this._fBTN_SetLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_SetLocation.Font = m_fontButton;

            // _fBTN_SearchClient
            this._fBTN_SearchClient.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_SearchClient.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_SearchClient.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_SearchClient.ButtonColor = m_colBackgroundColor;
            this._fBTN_SearchClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_SearchClient.Name = "_fBTN_SearchClient";
            this._fBTN_SearchClient.Size = new System.Drawing.Size(170, 28);
            this._fBTN_SearchClient.Click += new System.EventHandler(this._fBTN_SearchClient_Click);
            this._fBTN_SearchClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_SearchClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_SearchClient.Font = m_fontButton;

            // _fBTN_IdentifyClient
            this._fBTN_IdentifyClient.BackColor = System.Drawing.Color.Transparent;
            this._fBTN_IdentifyClient.BaseColor = System.Drawing.Color.Transparent;
            this._fBTN_IdentifyClient.ButtonStyle = ButtonEx.Style.Flat;
            this._fBTN_IdentifyClient.ButtonColor = m_colBackgroundColor;
            this._fBTN_IdentifyClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fBTN_IdentifyClient.Name = "_fBTN_IdentifyClient";
            this._fBTN_IdentifyClient.Size = new System.Drawing.Size(170, 28);
            this._fBTN_IdentifyClient.Click += new System.EventHandler(this._fBTN_IdentifyClient_Click);
            this._fBTN_IdentifyClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_IdentifyClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._fBTN_IdentifyClient.Font = m_fontButton;

            // _ftxtRemind
            this._ftxtRemind.Name = "_ftxtRemind";
            // The reminder label is drawn in bold blue, which sets it apart from the ControlText
            // foreground used by the task buttons.
            this._ftxtRemind.ForeColor = System.Drawing.Color.Blue;
            this._ftxtRemind.Font = m_fontHightlightBold;

            // _fLabCtrlClientTask
            this._fLabCtrlClientTask.BackColor = System.Drawing.Color.Transparent;
            // Each heading label fills its host panel, and those panels are fixed at 25 pixels
            // high below. Each heading therefore becomes a 25-pixel strip as wide as its panel.
            this._fLabCtrlClientTask.ForeColor = m_colTittleForeColor;
            this._fLabCtrlClientTask.Dock = System.Windows.Forms.DockStyle.Fill;
            // _fLabGeneralTask
            this._fLabGeneralTask.BackColor = System.Drawing.Color.Transparent;
            this._fLabGeneralTask.ForeColor = m_colTittleForeColor;
            this._fLabGeneralTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpanelDeviceTaskItemLabel.Height = 25;
            this._fpanelGeneralTaskItemLabel.Height = 25;
            this._fpanelDeviceTaskItemLabel.Controls.Add(_fLabCtrlClientTask);
            this._fpanelGeneralTaskItemLabel.Controls.Add(_fLabGeneralTask);

            // Control Client Task
            _fBTN_Assign.Image = VelraNiaTopLevel.BTN_ASSIGN;
            // Each group takes the icon from VelraNiaTopLevel and the caption from
            // PreDefine, then docks the button to fill its own panel. The nine _fpnT_BTN panels, 1
            // through 9, receive Assign, UnAssign, _fBTN_Ranme, Network, Restart, UpdateFW, PWD,
            // SetLocation and IdentifyClient in that order.
            _fBTN_Assign.ButtonText = PreDefine.TASKITEM_ASSIGN;
            _fBTN_Assign.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_1.Controls.Add(_fBTN_Assign);

            _fBTN_UnAssign.Image = VelraNiaTopLevel.BTN_UNASSIGN;
            _fBTN_UnAssign.ButtonText = PreDefine.TASKITEM_UNASSIGN;
            _fBTN_UnAssign.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_2.Controls.Add(_fBTN_UnAssign);

            _fBTN_Ranme.Image = VelraNiaTopLevel.BTN_RENAME;
            _fBTN_Ranme.ButtonText = PreDefine.TASKITEM_RENAME;
            _fBTN_Ranme.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_3.Controls.Add(_fBTN_Ranme);

            _fBTN_Network.Image = VelraNiaTopLevel.BTN_NETWORK;
            _fBTN_Network.ButtonText = PreDefine.TASKITEM_NETWORK;
            _fBTN_Network.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_4.Controls.Add(_fBTN_Network);

            _fBTN_Restart.Image = VelraNiaTopLevel.BTN_RESTART;
            _fBTN_Restart.ButtonText = PreDefine.TASKITEM_RESTARTDEVICE;
            _fBTN_Restart.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_5.Controls.Add(_fBTN_Restart);

            _fBTN_UpdateFW.Image = VelraNiaTopLevel.BTN_UPDATEFW;
            _fBTN_UpdateFW.ButtonText = PreDefine.TASKITEM_UPDATEFW;
            _fBTN_UpdateFW.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_6.Controls.Add(_fBTN_UpdateFW);

            _fBTN_PWD.Image = VelraNiaTopLevel.BTN_PWD;
            _fBTN_PWD.ButtonText = PreDefine.TASKITEM_CHANGEPWD;
            _fBTN_PWD.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_7.Controls.Add(_fBTN_PWD);

            _fBTN_SetLocation.Image = VelraNiaTopLevel.BTN_SETLOCATION;
            _fBTN_SetLocation.ButtonText = PreDefine.TASKITEM_SETLOCATION;
            _fBTN_SetLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_8.Controls.Add(_fBTN_SetLocation);

            _fBTN_IdentifyClient.Image = VelraNiaTopLevel.BTN_IDENTIFY_CLIENT;
            _fBTN_IdentifyClient.ButtonText = PreDefine.TASKITEM_IDENTIFY_CLIENT; 
            _fBTN_IdentifyClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnT_BTN_9.Controls.Add(_fBTN_IdentifyClient);

            _fBTN_Search.Image = VelraNiaTopLevel.BTN_SEARCH;
            _fBTN_Search.ButtonText = PreDefine.TASKITEM_SCAN;
            _fBTN_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            // The general panels do not follow the order in which the buttons are added here.
            // _fpnB_BTN_1 holds HotKey, _fpnB_BTN_2 Search, _fpnB_BTN_3 SelectAll, _fpnB_BTN_4
            // UnSelectAll and _fpnB_BTN_5 SearchClient.
            this._fpnB_BTN_2.Controls.Add(_fBTN_Search);

            _fBTN_SelectAll.Image = VelraNiaTopLevel.BTN_SELLECTALL;
            _fBTN_SelectAll.ButtonText = PreDefine.TASKITEM_SELECTALL;
            _fBTN_SelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnB_BTN_3.Controls.Add(_fBTN_SelectAll);

            _fBTN_UnSelectAll.Image = VelraNiaTopLevel.BTN_UNSELLECTALL;
            // UnSelectAll is the only button given both Text and ButtonText, and both receive the
            // same caption.
            _fBTN_UnSelectAll.Text = PreDefine.TASKITEM_UNSELECTALL; ;
            _fBTN_UnSelectAll.ButtonText = PreDefine.TASKITEM_UNSELECTALL; ;
            _fBTN_UnSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnB_BTN_4.Controls.Add(_fBTN_UnSelectAll);

            _fBTN_HotKey.Image = VelraNiaTopLevel.BTN_HOTKEY;
            _fBTN_HotKey.ButtonText = PreDefine.TASKITEM_HOTKEY;
            _fBTN_HotKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnB_BTN_1.Controls.Add(_fBTN_HotKey);

            _fBTN_SearchClient.Image = VelraNiaTopLevel.BTN_SEARCH_CLIENT;
            _fBTN_SearchClient.ButtonText = PreDefine.TASKITEM_SEARCHCLIENT;
            _fBTN_SearchClient.Dock = System.Windows.Forms.DockStyle.Fill;
           this._fpnB_BTN_5.Controls.Add(_fBTN_SearchClient);


            // The reminder label starts empty, so it fills its panel but shows no text until
            // something sets it.
            _ftxtRemind.Text = string.Empty;
            _ftxtRemind.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpnB_InfoText.Controls.Add(_ftxtRemind);
            _fLabCtrlClientTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Two leading spaces indent each heading a little from the left edge of its strip.
            _fLabCtrlClientTask.Text = "  " + PreDefine.TASK_ITEM_SELECT;
            _fLabGeneralTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _fLabGeneralTask.Text = "  " + PreDefine.TASK_ITEM_GENERAL;

            // Clearing first leaves _fpanelR_Top as the only child of the right panel, so whatever
            // was placed in _fpanelRight before this call is removed from it. Controls.Clear
            // removes controls without disposing them.
            this._fpanelRight.Controls.Clear();
            this._fpanelRight.Controls.Add(_fpanelR_Top);
            // With AutoScroll on, the right panel shows scroll bars whenever _fpanelR_Top grows
            // larger than the space the panel has.
            this._fpanelRight.AutoScroll = true;

            // AutoSize lets _fpanelR_Top grow with its contents, and that growth is what makes the
            // scroll bars of _fpanelRight appear when they are needed.
            _fpanelR_Top.AutoSize = true;
            _fpanelR_Bottom.AutoSize = true;
            // Only the nine client-task host panels get AutoSize here; the five _fpnB panels keep
            // the size they already have.
            _fpnT_BTN_1.AutoSize = true;
            _fpnT_BTN_2.AutoSize = true;
            _fpnT_BTN_3.AutoSize = true;
            _fpnT_BTN_4.AutoSize = true;
            _fpnT_BTN_5.AutoSize = true;
            _fpnT_BTN_6.AutoSize = true;
            _fpnT_BTN_7.AutoSize = true;
            _fpnT_BTN_8.AutoSize = true;
            _fpnT_BTN_9.AutoSize = true;
        }
        #endregion
        #endregion

        public static Color m_colUnFocusBackColor;
        public static System.ComponentModel.BackgroundWorker m_ProgressBarWorker;
        public static ReaderWriterLock m_rwGotNetSvrLock;
        static TABLE_ID m_ActiveTable;
        public static string m_ActiveHostName;
        bool m_bAutomationFWUpdate;
        static bool m_bExtensionOfTimeToCheckIsExistNetUSBServer;
        public List<NetUSBServers> m_NetUSBServers;
        NetUSBServers m_AutomationFWUpdateServer;
        public static Table m_obtHostPClvi;
        public static Table m_obtDeviceScanlvi;
        public static Table m_obtDeviceAssignlvi;
    }
}
