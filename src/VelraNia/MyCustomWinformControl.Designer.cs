using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ObjectTable.Models;

namespace VelraNia
{

    public partial class MyCustomWinformControl : UserControl
	{
        private const string REGKEY_FAILOVER_STATION = "WMS_FAILOVER_STATION";

        private IContainer components;
        private Panel _fpanelStatusBar;
        private Panel _fpanelMain;
        private Panel _fpanelLeft;
        private Panel _fpanelRight;
        private Panel _fpanelL_Top;
        private Panel _fpanelL_Bottom;
        private SplitContainer splitContainerL_TopBottom;
        private Panel _fpanelR_Top;
        private Panel _fpanelR_Bottom;
        private SplitContainer splitContainerLT_LeftRight;
        private Label _fLabGeneralTask;
        private Label _fLabCtrlClientTask;
        private Panel _fpanelDeviceTaskItemLabel;
        private Panel _fpanelGeneralTaskItemLabel;
        private Panel _fpnT_BTN_1;
        private Panel _fpnT_BTN_3;
        private Panel _fpnT_BTN_2;
        private Panel _fpnT_BTN_6;
        private Panel _fpnT_BTN_5;
        private Panel _fpnT_BTN_4;
        private Panel _fpnB_BTN_2;
        private Panel _fpnB_BTN_4;
        private Panel _fpnB_BTN_3;
        private Panel _fpnT_BTN_7;
        private Panel _fpnB_BTN_1;
        private Panel _fpnT_BTN_8;
        private Panel _fpnB_InfoText;
        private ToolStripStatusLabel _ftoolStripStatusLabel;
        private StatusStrip _fStatusBar;
        private Panel _fpnB_BTN_5;
        private Panel _fpnB_BTN_6;
        private Panel _fpnB_BTN_7;
        private Panel _fpnB_BTN_8;
        private Button _fBTN_PowerEventOn;
        private ComboBox _fComboBox_Language;
        private Panel _fpnT_BTN_9;
        private Panel _fpnT_BTN_10;
        private Label m_DeviceAssignedPageTittle;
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
        private ButtonEx _fBTN_BackupHost;
        private ButtonEx _fBTN_BackupStation;
        private ButtonEx _fBTN_SetLocation;
        private ButtonEx _fBTN_SearchClient;
        private ButtonEx _fBTN_IdentifyClient;
        private ButtonEx _fBTN_TurnOffDisplay;
        private Label _ftxtRemind;

        private CellStyle m_cellFailStyle;
        private CellStyle m_cellPassStyle;
        private CellStyle m_cellNormalStyle;
        private CellStyle m_cellHideStyle;
        public CellStyle m_cellLocalHostnameStyle;
        public static Color m_colSelectionBackColor;
        public static Color m_colSelectionForeColor;
        public static Color m_colUnFocusBackColor;
        public static Color m_colFindFocusColor;
        private ObjectTable.Models.RowStyle m_RowHightLightStyle;
        private ObjectTable.Models.RowStyle m_RowNormalStyle;
        public static Color m_colTittleForeColor;
        private static Color m_colBackgroundColor;
        public static Font m_fontTableHeader;
        public static Font m_fontHightlightBold;
        public static Font m_fontButton;

        private bool m_bShowServiceBusyMessageIsClosed;
        private bool m_bShowNetworkBusyMessageIsClosed;
        private bool m_bShowDeviceDoesNotExistMessage;
        private bool m_bShowOperationTimeoutMessageIsClosed;
        private bool m_bShowRemoteHostBusyMessageIsClosed;
        private bool m_bShowLocalHostBusyMessageIsClosed;
        private bool m_bShowFWUpdatingMessageIsClose;
        private bool m_bShowStopDeviceIdentifyMessage;

        private static IntPtr m_hKillReceiveEvent;
        public IntPtr m_hAnnouncementEvent;
        public IntPtr m_hSuccessedEvent;
        public IntPtr m_hFailedEvent;
        private static Thread m_ReceiveThread;
        private uint m_nPSMSize;
        private object m_ThreadLock;
        private object m_OperationLock;

        public static BackgroundWorker m_ProgressBarWorker;
        private BackgroundWorker m_SearchStationWorker;
        private BackgroundWorker m_UpdateStationsWorker;
        private BackgroundWorker m_DeleteProgressBarWorker;
        private ContextMenuStrip m_TaskContextMenu;
        private ToolStripMenuItem[] m_DeviceMenuItems;
        private ToolStripMenuItem[] m_GeneralMenuItems;
        public int m_nProgressBarMaxNumber;
        private IntPtr CURSOR_ANI;

        public static ReaderWriterLock m_rwGotNetSvrLock;
        private static ReaderWriterLock m_rwActiveSvrLock;
        private static TABLE_ID m_ActiveTable;
        public static string m_ActiveHostName;
        private NetUSBServers m_ActiveNetUSBServer;
        private string m_SelHostName;

        public static Dlg_HotKey m_dlgHotkey;
        public static Dlg_SearchClient m_dlgSearchclient;
        public static Dlg_BackupHost m_dlgBackupHost;
        public static Dlg_BackupStation m_dlgBackupStation;
        private string m_sLocalDefRegHotkey;
        public static string m_sLocalHotkey;
        private bool m_bAutomationFWUpdate;
        private bool m_bGUIAutomationFWUpdate;
        private CommPowerShell m_CommPowerShell;
        private static bool m_bExtensionOfTimeToCheckIsExistNetUSBServer;
        private bool m_bShowTaskItem_FailoverHost;
        private bool m_bShowTaskItem_FailoverStation;
        private bool m_bShowTaskItem_Hotkey;
        private bool m_bShowTaskItem_TurnOffTheDisplay;
        public Dlg_Message dlg_Message;

        private Thread m_MultiTaskThread;
        private bool m_bMulitTaskThreadRunning;
        public static bool m_bContinueMultiThread;
        private Thread m_PowerEventThread;
        private bool m_bStopPowerEvent;
        private BackgroundWorker m_DisplayDisplayFWUpdateingDialogWorker;

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            DeleteMultiTaskThread();
            DeleteReceiveEventThread();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion

	}
}
