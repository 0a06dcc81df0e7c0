/*
 * Builds three table views (host list, client scan list and assigned client list) and prepares the
 * native service client these pages depend on. Each table gets a column model and a 25-pixel title
 * strip in a SplitContainer, and the two device tables also get fonts, colors, an 18-pixel-row
 * TableModel and event handlers before they are docked into their parent panels. On the service
 * side, member state is zeroed, a kill event and three native event handles are obtained, and a
 * receive thread is started. The station search and the server count, kept in m_nPSMSize, are then
 * requested from ServiceClientAPI, with failures shown in message boxes rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


using System.Timers;


using ObjectTable;
using ObjectTable.Events;
using ObjectTable.Models;

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region HostPageListView

        /// <summary>
        /// Replaces whatever column model m_obtHostPClvi had with two read-only text columns: the
        /// host name, 120 pixels wide, at index 0 and the hot key, 60 pixels wide, at index 1.
        /// </summary>
        private void InitColumnHeader_HostPC()
        {           
            TextColumn tcmDeviceName = new TextColumn();
            tcmDeviceName.Alignment = ColumnAlignment.Left;
            tcmDeviceName.Editable = false;
            tcmDeviceName.Text = PreDefine.HostListColItem_Name;
            tcmDeviceName.ToolTipText = PreDefine.HostListColItem_Name;
            tcmDeviceName.Width = 120;


            TextColumn tcmHotKey = new TextColumn();
            tcmHotKey.Alignment = ColumnAlignment.Left;
            tcmHotKey.Editable = false;
            tcmHotKey.Text = PreDefine.HostListColItem_HotKey;
            tcmHotKey.ToolTipText = PreDefine.HostListColItem_HotKey;
            tcmHotKey.Width = 60;

            // The order in this array fixes the column indexes, so cells placed in host rows must
            // follow the same order: name, then hot key.
            m_obtHostPClvi.ColumnModel = new ColumnModel(new Column[]
            {
                tcmDeviceName,tcmHotKey
            });

        }

        /// <summary>
        /// Returns the host table wrapped under a title strip; the caller must add the returned
        /// container to a parent for either control to appear.
        /// </summary>
        private SplitContainer InitColumnHeader_HostPCTittle()
        {
            // The label is local and its text is fixed to PreDefine.Page_Hosts, unlike the
            // assigned page title, which is kept in a field so it can be changed.
            Label logLabel = new Label();
            logLabel.Font = m_fontHightlightBold;
            logLabel.ForeColor = m_colTittleForeColor;
            logLabel.BackColor = Color.Transparent;
            logLabel.TextAlign = ContentAlignment.MiddleCenter;
            logLabel.Dock = DockStyle.Fill;
            logLabel.Text = PreDefine.Page_Hosts;
            logLabel.BorderStyle = BorderStyle.Fixed3D;

            // This builds a header strip 25 pixels tall that cannot be resized, with the table
            // filling the rest. Panel1 stays fixed while the container resizes.
            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.SplitterWidth = 1;
            splitContainer.SplitterDistance = 25;
            splitContainer.IsSplitterFixed = true;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.FixedPanel = FixedPanel.Panel1;            
            splitContainer.Panel1.Controls.Add(logLabel);
            // Adding m_obtHostPClvi here moves it out of any parent it had before, since a
            // WinForms control has only one parent.
            splitContainer.Panel2.Controls.Add(m_obtHostPClvi);
            // The same paint handler is attached to Panel1 of all three title strips, so changing
            // it affects every header.
            splitContainer.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);

            return splitContainer;
        }
      
        #endregion

        #region DevicePageListView

        /// <summary>
        /// The fonts and colors are read from their fields when this runs, so those fields and
        /// splitContainerLT_LeftRight must already be set up before it is called.
        /// </summary>
        private void InitializeDeciveScanPageListView()
        {
            m_obtDeviceScanlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            // Anchoring is overridden once Dock is set to Fill further down, because WinForms
            // ignores Anchor for a docked control.
            m_obtDeviceScanlvi.Anchor = AnchorStyles.Top | AnchorStyles.Right |
                                        AnchorStyles.Bottom | AnchorStyles.Left;

            m_obtDeviceScanlvi.EnableToolTips = true;
            m_obtDeviceScanlvi.HeaderFont = m_fontTableHeader;
            m_obtDeviceScanlvi.Font = m_fontTableHeader;
            // Location and Size only take effect until Dock is set to Fill; after that, the table
            // takes the client area of the Panel2 it is added to.
            m_obtDeviceScanlvi.Location = new System.Drawing.Point(4, 4);
            m_obtDeviceScanlvi.Name = "m_obtDeviceScanlvi";
            m_obtDeviceScanlvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtDeviceScanlvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtDeviceScanlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;            
            m_obtDeviceScanlvi.SelectionStyle = SelectionStyle.ListView;            
            m_obtDeviceScanlvi.Size = new System.Drawing.Size(584, 254);
            m_obtDeviceScanlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtDeviceScanlvi.FullRowSelect = true;


            // A new empty model is used, so the table starts with no rows and shows NoItemsText
            // until rows are added to this model.
            TableModel tModel = new TableModel();
            tModel.RowHeight = 18;

            m_obtDeviceScanlvi.TableModel = tModel;
            // The focused cell is set only after the table model is assigned, so it refers to this
            // model.
            m_obtDeviceScanlvi.FocusedCell = new CellPos(0,0);
            

            // Each handler is attached with +=, so running this method a second time would attach
            // every handler twice and each event would be handled twice.
            m_obtDeviceScanlvi.SelectionChanged += new SelectionEventHandler(m_obtDeviceScanlvi_SelectionChanged);
            m_obtDeviceScanlvi.GotFocus += new EventHandler(m_obtDeviceScanlvi_GotFocus);
            m_obtDeviceScanlvi.LostFocus += new EventHandler(m_obtDeviceScanlvi_LostFocus);
            m_obtDeviceScanlvi.CellPropertyChanged += new CellEventHandler(m_obtDeviceScanlvi_CellPropertyChanged);
            
            m_obtDeviceScanlvi.CellMouseDown += new CellMouseEventHandler(m_obtDeviceScanlvi_CellMouseDown);
            m_obtDeviceScanlvi.CellDoubleClick += new CellMouseEventHandler(m_obtDeviceScanlvi_CellDoubleClick);
            m_obtDeviceScanlvi.CellMouseHover += new CellMouseEventHandler(m_obtDeviceScanlvi_CellMouseHover);

            m_obtDeviceScanlvi.KeyDown += new KeyEventHandler(m_obtDeviceScanlvi_OnKeyDown);
                        

            // The columns are built before Dock and the container are set up, and the table is
            // added to the layout last.
            InitColumnHeader_DeviceScanPage();
            m_obtDeviceScanlvi.Dock = DockStyle.Fill;
            SplitContainer sc = InitColumnHeader_DeviceScanPageTittle();
            // The scan table, under its title strip, goes into the right-hand Panel2 of
            // splitContainerLT_LeftRight.
            splitContainerLT_LeftRight.Panel2.Controls.Add(sc);
        }
       
        /// <summary>
        /// Builds nine columns at indexes 0 to 8: check box, name, connection, assignment,
        /// location, MAC, IP, model and firmware version. Their widths add up to
        /// 30+200+120+120+150+120+100+120+120 = 1080 pixels, more than the 584-pixel starting width
        /// of the table.
        /// </summary>
        private void InitColumnHeader_DeviceScanPage()
        {
            // The leading check box column is column 0 in both device tables; the other columns
            // follow from index 1.
            CheckBoxColumn ccm = new CheckBoxColumn();
            ccm.Alignment = ColumnAlignment.Center;
            // The check box header has no caption because DrawText is false and the text is empty,
            // so only the 30-pixel box column shows.
            ccm.DrawText = false;            
            ccm.Text = "";
            ccm.Width = 30;

            // Name and connection are image columns with DrawText set to true, while the other six
            // data columns are plain text columns. All eight are read-only, because Editable is
            // false.
            ImageColumn tcmName = new ImageColumn();
            tcmName.DrawText = true;
            tcmName.Alignment = ColumnAlignment.Left;
            tcmName.Editable = false;
            tcmName.Text = PreDefine.DeviceListColItem_Name;
            tcmName.ToolTipText = PreDefine.DeviceListColItem_Name;
            tcmName.Width = 200;

            ImageColumn tcmConnection = new ImageColumn();
            tcmConnection.DrawText = true;
            tcmConnection.Alignment = ColumnAlignment.Left;
            tcmConnection.Editable = false;
            tcmConnection.Text = PreDefine.DeviceListColItem_Connection;
            tcmConnection.ToolTipText = PreDefine.DeviceListColItem_Connection;
            tcmConnection.Width = 120;

            TextColumn tcmAssignment = new TextColumn();
            tcmAssignment.Alignment = ColumnAlignment.Left;
            tcmAssignment.Editable = false;
            tcmAssignment.Text = PreDefine.DeviceListColItem_Assignment;
            tcmAssignment.ToolTipText = PreDefine.DeviceListColItem_Assignment;
            tcmAssignment.Width = 120;
                        
            TextColumn tcmLocation = new TextColumn();
            tcmLocation.Alignment = ColumnAlignment.Left;
            tcmLocation.Editable = false;            
            tcmLocation.Text = PreDefine.DeviceListColItem_Location;
            tcmLocation.ToolTipText = PreDefine.DeviceListColItem_Location;
            tcmLocation.Width = 150;

            TextColumn tcmMac = new TextColumn();
            tcmMac.Alignment = ColumnAlignment.Left;
            tcmMac.Editable = false;
            tcmMac.Text = PreDefine.DeviceListColItem_MAC;
            tcmMac.ToolTipText = PreDefine.DeviceListColItem_MAC;
            tcmMac.Width = 120;

            TextColumn tcmIP = new TextColumn();
            tcmIP.Alignment = ColumnAlignment.Left;
            tcmIP.Editable = false;
            tcmIP.Text = PreDefine.DeviceListColItem_IP;
            tcmIP.ToolTipText = PreDefine.DeviceListColItem_IP;
            tcmIP.Width = 100;

            TextColumn tcmModel = new TextColumn();
            tcmModel.Alignment = ColumnAlignment.Left;
            tcmModel.Editable = false;
            tcmModel.Text = PreDefine.DeviceListColItem_Model;
            tcmModel.ToolTipText = PreDefine.DeviceListColItem_Model;
            tcmModel.Width = 120;

            TextColumn tcmFWVersion = new TextColumn();
            tcmFWVersion.Alignment = ColumnAlignment.Left;
            tcmFWVersion.Editable = false;
            tcmFWVersion.Text = PreDefine.DeviceListColItem_FWVersion;
            tcmFWVersion.ToolTipText = PreDefine.DeviceListColItem_FWVersion;
            tcmFWVersion.Width = 120;


            // As with the host table, this array order is the index order that cells in each row
            // must follow.
            m_obtDeviceScanlvi.ColumnModel = new ColumnModel(new Column[]
            {
                ccm, tcmName, tcmConnection,tcmAssignment,tcmLocation,tcmMac,tcmIP,tcmModel,tcmFWVersion
            });
        }

        /// <summary>
        /// Mirrors the host title builder but labels the strip with PreDefine.Page_Clients and
        /// places m_obtDeviceScanlvi under it.
        /// </summary>
        private SplitContainer InitColumnHeader_DeviceScanPageTittle()
        {
            Label logLabel = new Label();            
            logLabel.Font = m_fontHightlightBold;
            logLabel.ForeColor = m_colTittleForeColor;
            logLabel.BackColor = Color.Transparent;
            logLabel.TextAlign = ContentAlignment.MiddleCenter;
            logLabel.Dock = DockStyle.Fill;
            logLabel.Text = PreDefine.Page_Clients;
            logLabel.BorderStyle = BorderStyle.Fixed3D;



            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.SplitterWidth = 1;
            splitContainer.SplitterDistance = 25;
            splitContainer.IsSplitterFixed = true;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Panel1.Controls.Add(logLabel);
            // Dock was already set to Fill before this call, so the table fills Panel2 as soon as
            // it is added.
            splitContainer.Panel2.Controls.Add(m_obtDeviceScanlvi);
            splitContainer.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);

            return splitContainer;
        }


        /// <summary>
        /// Sets up m_obtDeviceAssignlvi the same way as the scan table, with three differences: no
        /// focused cell is set, SelectionChanged comes from the model, and the result goes into
        /// _fpanelL_Bottom.
        /// </summary>
        private void InitializeDeciveAssignPageListView()
        {
            m_obtDeviceAssignlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            m_obtDeviceAssignlvi.Anchor = AnchorStyles.Top | AnchorStyles.Right |
                                        AnchorStyles.Bottom | AnchorStyles.Left;

            m_obtDeviceAssignlvi.EnableToolTips = true;
            m_obtDeviceAssignlvi.HeaderFont = m_fontTableHeader;
            m_obtDeviceAssignlvi.Font = m_fontTableHeader;
            m_obtDeviceAssignlvi.Location = new System.Drawing.Point(4, 4);
            m_obtDeviceAssignlvi.Name = "m_obtDeviceAssignlvi";
            m_obtDeviceAssignlvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtDeviceAssignlvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
            m_obtDeviceAssignlvi.SelectionStyle = SelectionStyle.ListView;
            m_obtDeviceAssignlvi.Size = new System.Drawing.Size(584, 254);
            m_obtDeviceAssignlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtDeviceAssignlvi.FullRowSelect = true;

            TableModel tModel = new TableModel();
            tModel.RowHeight = 18;
            
            // Unlike the scan table, FocusedCell is not set after the model is assigned.
            m_obtDeviceAssignlvi.TableModel = tModel;
                       


                        
            // Unlike the scan table, SelectionChanged is subscribed on the TableModel rather than
            // on the table itself. Replacing TableModel later drops this subscription.
            m_obtDeviceAssignlvi.TableModel.SelectionChanged += new SelectionEventHandler(m_obtDeviceAssignlvi_SelectionChanged);
            m_obtDeviceAssignlvi.GotFocus += new EventHandler(m_obtDeviceAssignlvi_GotFocus);
            m_obtDeviceAssignlvi.LostFocus += new EventHandler(m_obtDeviceAssignlvi_LostFocus);
            // Apart from SelectionChanged, every handler is attached to the table control, so
            // these stay connected even if TableModel is replaced.
            m_obtDeviceAssignlvi.CellPropertyChanged += new CellEventHandler(m_obtDeviceAssignlvi_CellPropertyChanged);
            m_obtDeviceAssignlvi.CellMouseDown += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellMouseDown);
            m_obtDeviceAssignlvi.CellDoubleClick += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellDoubleClick);
            m_obtDeviceAssignlvi.CellMouseHover += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellMouseHover);

            m_obtDeviceAssignlvi.KeyDown += new KeyEventHandler(m_obtDeviceAssignlvi_OnKeyDown);            

            // As in the scan setup, the columns are built and Dock is set before the table is
            // wrapped and added to its panel.
            InitColumnHeader_DeviceAssignPage();            
            m_obtDeviceAssignlvi.Dock = DockStyle.Fill;
            SplitContainer sc = InitColumnHeader_DeviceAssignPageTittle();
            // The assigned table, under its title, is added to _fpanelL_Bottom rather than to the
            // left/right split used by the scan table.
            _fpanelL_Bottom.Controls.Add(sc);
        }

        /// <summary>
        /// The first nine columns match the scan table in type, width and order, so a column index
        /// refers to the same field in both device tables.
        /// </summary>
        private void InitColumnHeader_DeviceAssignPage()
        {
            CheckBoxColumn ccm = new CheckBoxColumn();
            ccm.Alignment = ColumnAlignment.Center;
            ccm.DrawText = false;
            ccm.Text = "";
            ccm.Width = 30;

            ImageColumn tcmName = new ImageColumn();
            tcmName.DrawText = true;
            tcmName.Alignment = ColumnAlignment.Left;
            tcmName.Editable = false;
            tcmName.Text = PreDefine.DeviceListColItem_Name;
            tcmName.ToolTipText = PreDefine.DeviceListColItem_Name;
            tcmName.Width = 200;

            ImageColumn tcmConnection = new ImageColumn();
            tcmConnection.DrawText = true;
            tcmConnection.Alignment = ColumnAlignment.Left;
            tcmConnection.Editable = false;
            tcmConnection.Text = PreDefine.DeviceListColItem_Connection;
            tcmConnection.ToolTipText = PreDefine.DeviceListColItem_Connection;
            tcmConnection.Width = 120;

            TextColumn tcmAssignment = new TextColumn();
            tcmAssignment.Alignment = ColumnAlignment.Left;
            tcmAssignment.Editable = false;
            tcmAssignment.Text = PreDefine.DeviceListColItem_Assignment;
            tcmAssignment.ToolTipText = PreDefine.DeviceListColItem_Assignment;
            tcmAssignment.Width = 120;

            TextColumn tcmLocation = new TextColumn();
            tcmLocation.Alignment = ColumnAlignment.Left;
            tcmLocation.Editable = false;
            tcmLocation.Text = PreDefine.DeviceListColItem_Location;
            tcmLocation.ToolTipText = PreDefine.DeviceListColItem_Location;
            tcmLocation.Width = 150;

            TextColumn tcmMac = new TextColumn();
            tcmMac.Alignment = ColumnAlignment.Left;
            tcmMac.Editable = false;
            tcmMac.Text = PreDefine.DeviceListColItem_MAC;
            tcmMac.ToolTipText = PreDefine.DeviceListColItem_MAC;
            tcmMac.Width = 120;

            TextColumn tcmIP = new TextColumn();
            tcmIP.Alignment = ColumnAlignment.Left;
            tcmIP.Editable = false;
            tcmIP.Text = PreDefine.DeviceListColItem_IP;
            tcmIP.ToolTipText = PreDefine.DeviceListColItem_IP;
            tcmIP.Width = 100;

            TextColumn tcmModel = new TextColumn();
            tcmModel.Alignment = ColumnAlignment.Left;
            tcmModel.Editable = false;
            tcmModel.Text = PreDefine.DeviceListColItem_Model;
            tcmModel.ToolTipText = PreDefine.DeviceListColItem_Model;
            tcmModel.Width = 120;

            TextColumn tcmFWVersion = new TextColumn();
            tcmFWVersion.Alignment = ColumnAlignment.Left;
            tcmFWVersion.Editable = false;
            tcmFWVersion.Text = PreDefine.DeviceListColItem_FWVersion;
            tcmFWVersion.ToolTipText = PreDefine.DeviceListColItem_FWVersion;
            tcmFWVersion.Width = 120;

            // The station column is configured here like the other text columns, with a width of
            // 120.
            TextColumn tcmStation = new TextColumn();
            tcmStation.Alignment = ColumnAlignment.Left;
            tcmStation.Editable = false;
            tcmStation.Text = PreDefine.DeviceListColItem_Station;
            tcmStation.ToolTipText = PreDefine.DeviceListColItem_Station;
            tcmStation.Width = 120;

            ImageColumn tcmUser = new ImageColumn();
            tcmUser.DrawText = true;
            tcmUser.Alignment = ColumnAlignment.Left;
            tcmUser.Editable = false;
            tcmUser.Text = PreDefine.DeviceListColItem_User;
            tcmUser.ToolTipText = PreDefine.DeviceListColItem_User;
            tcmUser.Width = 120;
           

            // Only nine columns are registered. tcmStation and tcmUser are built but not added to
            // this column model.
            m_obtDeviceAssignlvi.ColumnModel = new ColumnModel(new Column[]
            {
                ccm, tcmName, tcmConnection,tcmAssignment,tcmLocation,tcmMac,tcmIP,tcmModel,tcmFWVersion
            });
        }

        

        /// <summary>
        /// Keeps the title label in m_DeviceAssignedPageTittle so its text can be set later.
        /// Calling this again replaces the field with a new label, and the earlier label stays in
        /// the earlier container.
        /// </summary>
        private SplitContainer InitColumnHeader_DeviceAssignPageTittle()
        {
            m_DeviceAssignedPageTittle = new Label();
            m_DeviceAssignedPageTittle.Font = m_fontHightlightBold;
            m_DeviceAssignedPageTittle.ForeColor = m_colTittleForeColor;
            m_DeviceAssignedPageTittle.BackColor = Color.Transparent;
            m_DeviceAssignedPageTittle.TextAlign = ContentAlignment.MiddleCenter;
            m_DeviceAssignedPageTittle.Dock = DockStyle.Fill;
            // The title is formatted with m_ActiveHostName as it is at build time; later changes
            // appear only if this label's Text is set again.
            m_DeviceAssignedPageTittle.Text = string.Format(PreDefine.Page_AssignedClients, m_ActiveHostName);
            m_DeviceAssignedPageTittle.BorderStyle = BorderStyle.Fixed3D;


            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.SplitterWidth = 1;
            splitContainer.SplitterDistance = 25;
            splitContainer.IsSplitterFixed = true;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Panel1.Controls.Add(m_DeviceAssignedPageTittle);
            // Placing the table in Panel2 moves it out of any container built by an earlier call.
            splitContainer.Panel2.Controls.Add(m_obtDeviceAssignlvi);
            splitContainer.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);


            return splitContainer;
        }
 
        
        #endregion


        #region >>>>> Init Service Client <<<<< 

        /// <summary>
        /// Puts all native handles at IntPtr.Zero so that CreateServiceClient and
        /// DeleteReceiveEventThread can use the zero value to mean "not created".
        /// </summary>
        private void InitializeServiceClientMember()
        {
            // Both lock objects are replaced on every call, so this must run before any thread
            // locks on m_ThreadLock or m_OperationLock.
            m_ThreadLock = new Object();
            m_OperationLock = new Object();
            m_hKillReceiveEvent = IntPtr.Zero;
            m_hAnnouncementEvent = IntPtr.Zero;
            m_hSuccessedEvent = IntPtr.Zero;
            m_hFailedEvent = IntPtr.Zero;            
            // m_nPSMSize stays 0 until GetServerCount writes the count into it.
            m_nPSMSize = 0;

        }

        /// <summary>
        /// Creates the kill event once and reuses it across calls while its handle is non-zero. It
        /// returns true only if est_init and all three event getters return a positive value.
        /// Evaluation stops at the first call that does not, so later handles may stay IntPtr.Zero.
        /// </summary>
        private bool CreateServiceClient()
        {
            // bRes starts as false, so both a failed native call and a caught exception return
            // false.
            bool bRes = false;

            // The trace is written on every call, before any native work.
            CommFun.DebugTrace("CreateServiceClient");

            try {
                if (m_hKillReceiveEvent == IntPtr.Zero) {
                    // This is an auto-reset, initially unsignalled, unnamed event. Only one
                    // waiting thread is released per SetEvent.
                    m_hKillReceiveEvent = Win32API.CreateEvent(IntPtr.Zero, false, false, null);
                }

                // The error code set by est_init is not looked at or reported here; only the
                // return value decides the result.
                int nErrorCode;
                // The && operators short-circuit. For example, if est_init returns 0, none of the
                // three getters run, and the event handles keep their earlier values.
                if (ServiceClientAPI.est_init(out nErrorCode) > 0 &&
                    ServiceClientAPI.est_get_annoucement_event(ref m_hAnnouncementEvent) > 0 &&
                    ServiceClientAPI.est_get_set_config_return_successed_event(ref m_hSuccessedEvent) > 0 &&
                    ServiceClientAPI.est_get_set_config_return_failed_event(ref m_hFailedEvent) > 0) {
                    bRes = true;
                }
            }
            catch (Exception e) {
                // The exception is shown to the user rather than thrown further, and a kill event
                // created earlier in this call stays in m_hKillReceiveEvent.
                MessageBoxEx.Show(string.Format("Exception = {0}", e), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return bRes;
        }

        /// <summary>
        /// Each call starts a new thread running ReceiveEventThread and overwrites m_ReceiveThread
        /// with it. A new Thread is a foreground thread by default, so it keeps the process running
        /// until ReceiveEventThread returns.
        /// </summary>
        private void CreateReceiveEventThread()
        {
            m_ReceiveThread = new Thread(ReceiveEventThread);
            m_ReceiveThread.Start();
        }
        
        /// <summary>
        /// Starts a station search on the service. A negative return is reported in a message box,
        /// and when the return is -3 the error code is also looked up in EST_ERROR_CODE_LIST_STR.
        /// </summary>
        private void SearchStations()
        {
            // nRet starts at -1 but is always overwritten by est_search unless the call throws.
            int nRet = -1;
            int nErrorCode;
            string sMsg = string.Empty;
            // BEGIN and END bracket the whole method, and END is still traced after an exception
            // because the catch block does not rethrow.
            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....>");
                nRet = ServiceClientAPI.est_search(out nErrorCode);
                // For example, a return of -2 with error code 5 shows "est_search, nRet = -2,
                // nErrorCode = 5" alone, while a return of -3 adds that code's entry from
                // EST_ERROR_CODE_LIST_STR on a second line.
                if (nRet < 0) {
                    sMsg = string.Format("est_search, nRet = {0}, nErrorCode = {1}", nRet, nErrorCode);
                    if (nRet == -3) {
                        // nErrorCode is used directly as an array index here, so it must lie
                        // within EST_ERROR_CODE_LIST_STR.
                        sMsg = string.Format("est_search, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode, ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // This trace is written for both successful and failed searches. A return of zero
                // or more shows no message box.
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....<");                
            }
            catch (Exception e) {
                sMsg = string.Format("SearchStations Exception = {0}", e);
                // Exceptions, including an error code outside the range of
                // EST_ERROR_CODE_LIST_STR, end up here as a message box and are not rethrown.
                MessageBoxEx.Show(sMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }

        /// <summary>
        /// The count is stored in m_nPSMSize and also returned. On a negative return or an
        /// exception, the returned value is whatever est_get_server_count left in m_nPSMSize, or
        /// the earlier value.
        /// </summary>
        private UInt32 GetServerCount()
        {
            int nRet = -1;
            string sMsg = string.Empty;

            try {
                // Unlike SearchStations, the END trace is written inside the try block, so it is
                // skipped when an exception is thrown.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);

                // The out argument is the field itself, so est_get_server_count writes straight
                // into m_nPSMSize.
                nRet = ServiceClientAPI.est_get_server_count(out m_nPSMSize);
                if (nRet < 0) {
                    sMsg = string.Format("est_get_server_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(sMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The count is traced even after a failure, together with the return code, so the
                // log shows the value that will be returned.
                CommFun.DebugTrace(string.Format("Server Count = {0}, nRet = {1}", m_nPSMSize, nRet));

                CommFun.TraceMethodInfo(METHOD_STATUS.END);

            }
            catch (Exception e) {
                sMsg = string.Format("GetServerCount Exception = {0}", e);
                MessageBoxEx.Show(sMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // For example, if est_get_server_count returns 0 and sets the count to 3, the method
            // stores 3 in m_nPSMSize and returns 3.
            return m_nPSMSize;
        }
        

        #endregion
    }
}
