using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using Talnerel.WDA.WVD.SMB;
using WVDClientManager;
using System.Management.Automation;
using ObjectTable.Models;
using ObjectTable.Events;

namespace VelraNia
{
    /// <summary>
    /// The layout of WVD
    /// </summary>
    #region Page details
    // Tab Page
    //      TopLevelTittle
    //      TopLevelListView
    //      MyCustomWinformControl
    //          WorkSpace
    //              Host 
    //              Device
    #endregion
    public partial class MyCustomWinformControl : UserControl
    {
        #region Member Function

        /// <summary>
        /// Fills the shared colors, fonts and cell and row styles that the table builders below
        /// read, so it must run before InitializeHostPCListView, InitializeDeciveScanPageListView
        /// and InitializeDeciveAssignPageListView.
        /// </summary>
        private void InitTableStyle()
        {
            m_colSelectionBackColor = new Color();
            m_colSelectionForeColor = new Color();
            m_colUnFocusBackColor = new Color();
            m_colFindFocusColor = new Color();

            // The same value is used for the selection back color and the find-focus color, so a
            // found row and a selected row look alike.
            m_colSelectionBackColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colSelectionForeColor = Color.Black;
            m_colFindFocusColor = ColorTranslator.FromHtml("#BCD2EE");
            m_colUnFocusBackColor = ColorTranslator.FromHtml("#E8E8E8");

            // The title fore color is RGB 14, 66, 121 written in hex, the same value given to the
            // highlighted row's fore color further down, so titles and highlighted rows share one
            // text color.
            m_colTittleForeColor = Color.FromArgb((int)0x0E, (int)0x42, (int)0x79);
            m_colBackgroundColor = ColorTranslator.FromHtml("#DBEFF5");
            // The bold 9-point font is static and is reused by the three title labels, the two
            // task item labels and the local host name cell style, so changing it here changes all
            // of them.
            m_fontHightlightBold = new Font(SystemFonts.MenuFont.Name, 9.0F, FontStyle.Bold, GraphicsUnit.Point);
            m_fontTableHeader = new Font(SystemFonts.MenuFont.Name, 8.0F, FontStyle.Regular, GraphicsUnit.Point);
            m_fontButton = new Font(SystemFonts.MenuFont.Name, 8.25F);

            m_cellFailStyle = new CellStyle();
            // FromArgb with an alpha and a base color keeps the base color's RGB and sets alpha to
            // 192 of 255, so the fail, pass and normal cell backgrounds are partly see-through
            // over the row behind them.
            m_cellFailStyle.BackColor = Color.FromArgb(192, Color.Red);
            // Zero padding on all four sides lets the colored background fill the whole cell.
            m_cellFailStyle.Padding = new CellPadding(0, 0, 0, 0);

            m_cellPassStyle = new CellStyle();
            m_cellPassStyle.BackColor = Color.FromArgb(192, Color.Green);
            m_cellPassStyle.Padding = new CellPadding(0, 0, 0, 0);

            m_cellNormalStyle = new CellStyle();
            m_cellNormalStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellNormalStyle.Padding = new CellPadding(0, 0, 0, 0);

            // Same as the normal style except for the 100 in the second padding position, which is
            // larger than the 18-pixel row height every table sets.
            m_cellHideStyle = new CellStyle();
            m_cellHideStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellHideStyle.Padding = new CellPadding(0, 100, 0, 0);

            // Differs from the normal style only by the bold highlight font.
            m_cellLocalHostnameStyle = new CellStyle();
            m_cellLocalHostnameStyle.BackColor = Color.FromArgb(192, Color.Transparent);
            m_cellLocalHostnameStyle.Font = m_fontHightlightBold;

            // Hight Light
            m_RowHightLightStyle = new RowStyle();
            // Row styles set both back and fore color, so swapping a row between highlight and
            // normal changes both in one assignment.
            m_RowHightLightStyle.BackColor = Color.FromArgb(237, 242, 249);
            m_RowHightLightStyle.ForeColor = Color.FromArgb(14, 66, 121);

            // Normal 
            m_RowNormalStyle = new RowStyle();
            m_RowNormalStyle.BackColor = Color.Transparent;
            m_RowNormalStyle.ForeColor = Color.Black;
        }

        /// <summary>
        /// Initialize UI
        /// </summary>
        private void InitializeUI()
        {
            // No table is active until one gains focus.
            m_ActiveTable = TABLE_ID.NONE;

            // Both the active and the selected host start as this computer; the active name must
            // be set here because InitColumnHeader_DeviceAssignPageTittle formats the
            // assigned-clients title from it.
            m_ActiveHostName = CommFun.GetLocalHostName();
            m_SelHostName = CommFun.GetLocalHostName();
            //initialize UI
            InitButton();
            // Must run before the three table setups below, which read the fonts and selection
            // colors it creates.
            InitTableStyle();

            //InitializeHostPageUI
            InitializeHostPCListView();

            //InitializeScanPageUI
            InitializeDeciveScanPageListView();

            //InitializeAssignPageUI
            InitializeDeciveAssignPageListView();

            // Runs after all three tables exist, so the task buttons are set against fully built
            // tables.
            SetTaskButtonUISafe();

            this._fpanelLeft.BackColor = m_colBackgroundColor;
            this._fpanelRight.BackColor = m_colBackgroundColor;

            this._fpanelR_Top.BackColor = m_colBackgroundColor;
            this._fpanelR_Bottom.BackColor = m_colBackgroundColor;

            this._fpanelDeviceTaskItemLabel.Font = MyCustomWinformControl.m_fontHightlightBold;
            this._fpanelGeneralTaskItemLabel.Font = MyCustomWinformControl.m_fontHightlightBold;

            // InitializeHostPCListView gave the host panel a minimum size of 120; it is set back
            // to 0 here so the panel can be collapsed, leaving only the scan table visible in that
            // split at start.
            this.splitContainerL_TopBottom.SplitterDistance = 300;
            this.splitContainerLT_LeftRight.Panel1MinSize = 0;
            this.splitContainerLT_LeftRight.Panel1Collapsed = true;
        }


        /// <summary>
        /// Opens the session first and imports the module into it; ImportWMSModule is called only
        /// after OpenPowerShell, so the two calls keep this order.
        /// </summary>
        private void InitializePowerShell()
        {
            m_CommPowerShell.OpenPowerShell();
            m_CommPowerShell.ImportWMSModule();
        }

        /////////////////////////////////////////////////////////////////////////////////
        #region Host_Page_Init
        private void InitializeHostPCListView()
        {
            // The host table allows a single selected row, uses full-row selection and has no
            // context menu.
            m_obtHostPClvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            m_obtHostPClvi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            m_obtHostPClvi.EnableToolTips = true;
            m_obtHostPClvi.HeaderFont = m_fontTableHeader;
            m_obtHostPClvi.Font = m_fontTableHeader;

            m_obtHostPClvi.MultiSelect = false;           
            m_obtHostPClvi.FullRowSelect = true;

            m_obtHostPClvi.Name = "m_obtHostPClvi";
            m_obtHostPClvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtHostPClvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtHostPClvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
            m_obtHostPClvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            m_obtHostPClvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            // Each table gets its own TableModel with 18-pixel rows; rows are added to this model
            // later.
            m_obtHostPClvi.TableModel = new TableModel();
            m_obtHostPClvi.TableModel.RowHeight = 18;
            // Selection, focus and key events drive the handlers that track which table is active
            // and which host is selected.
            m_obtHostPClvi.SelectionChanged += new SelectionEventHandler(m_obtHostPClvi_SelectionChanged);
            m_obtHostPClvi.GotFocus += new EventHandler(m_obtHostPClvi_GotFocus);
            m_obtHostPClvi.LostFocus += new EventHandler(m_obtHostPClvi_LostFocus);
            m_obtHostPClvi.ContextMenu = null;

            m_obtHostPClvi.KeyDown += new KeyEventHandler(m_obtHostPClvi_OnKeyDown);
            // Columns are set while the table is still unparented; Dock Fill follows so it fills
            // the lower panel of its title container.
            InitColumnHeader_HostPC();

            m_obtHostPClvi.Dock = DockStyle.Fill;

            SplitContainer sp = InitColumnHeader_HostPCTittle();
            // The titled host table goes into the left panel of splitContainerLT_LeftRight;
            // InitializeUI later collapses that panel and resets its minimum size.
            this.splitContainerLT_LeftRight.Panel1.Controls.Add(sp);
            this.splitContainerLT_LeftRight.Panel1MinSize = 120;
            this.splitContainerLT_LeftRight.SplitterDistance = 100;
        }
       
        /// <summary>
        /// Builds the host table's column model.
        /// </summary>
        private void InitColumnHeader_HostPC()
        {
            TextColumn col_Name = new TextColumn();
            col_Name.Alignment = ColumnAlignment.Left;
            col_Name.Editable = false;
            col_Name.Text = PreDefine.HostListColItem_Name;
            col_Name.ToolTipText = PreDefine.HostListColItem_Name;
            col_Name.Width = 120;

            TextColumn col_HotKey = new TextColumn();
            col_HotKey.Alignment = ColumnAlignment.Left;
            col_HotKey.Editable = false;
            col_HotKey.Text = PreDefine.HostListColItem_HotKey;
            col_HotKey.ToolTipText = PreDefine.HostListColItem_HotKey;
            col_HotKey.Width = 60;

            // The host table's model holds a single column: the host name, 120 pixels wide.
            m_obtHostPClvi.ColumnModel = new ColumnModel(new Column[] { col_Name });
        }

        /// <summary>
        /// Wraps the host table under a fixed title strip and returns the container for the caller
        /// to place.
        /// </summary>
        private SplitContainer InitColumnHeader_HostPCTittle()
        {
            Label lbl = new Label();
            lbl.Font = MyCustomWinformControl.m_fontHightlightBold;
            lbl.ForeColor = MyCustomWinformControl.m_colTittleForeColor;
            lbl.BackColor = Color.Transparent;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Dock = DockStyle.Fill;
            lbl.Text = PreDefine.Page_Hosts;
            lbl.BorderStyle = BorderStyle.Fixed3D;

            // A horizontal split puts the label in Panel1 on top and the table in Panel2 below; a
            // 25-pixel distance, fixed Panel1, a fixed splitter and a 1-pixel splitter keep the
            // title at a constant height that the user cannot drag, while the table takes all
            // extra space on resize.
            SplitContainer Tittle = new SplitContainer();
            Tittle.Dock = DockStyle.Fill;
            Tittle.SplitterWidth = 1;
            Tittle.SplitterDistance = 25;
            Tittle.IsSplitterFixed = true;
            Tittle.Orientation = Orientation.Horizontal;
            Tittle.FixedPanel = FixedPanel.Panel1;
            Tittle.Panel1.Controls.Add(lbl);            
            Tittle.Panel2.Controls.Add(m_obtHostPClvi);
            // The title panel is custom painted by TittleLabel_OnPaint, the same handler used by
            // all three title strips.
            Tittle.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);

            return Tittle;
        }
        #endregion //Host_Page_Init

        /////////////////////////////////////////////////////////////////////////////////
        #region Scan_Page_Init
        private void InitializeDeciveScanPageListView()
        {
            // Set up like the host table, but with multi-selection left at the table default, a
            // focused cell at row 0, column 0, and extra handlers for cell clicks, double clicks,
            // hover and cell property changes such as the checkbox column being toggled.
            m_obtDeviceScanlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            m_obtDeviceScanlvi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            m_obtDeviceScanlvi.EnableToolTips = true;
            m_obtDeviceScanlvi.HeaderFont = m_fontTableHeader;
            m_obtDeviceScanlvi.Font = m_fontTableHeader;
            m_obtDeviceScanlvi.Location = new System.Drawing.Point(4, 4);
            m_obtDeviceScanlvi.Name = "m_obtDeviceScanlvi";
            m_obtDeviceScanlvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtDeviceScanlvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtDeviceScanlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
            m_obtDeviceScanlvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            // Location and Size give the table a starting bounds; Dock Fill set below takes over
            // once it is inside its container.
            m_obtDeviceScanlvi.Size = new System.Drawing.Size(584, 254);
            m_obtDeviceScanlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtDeviceScanlvi.FullRowSelect = true;
            m_obtDeviceScanlvi.TableModel = new TableModel();
            m_obtDeviceScanlvi.TableModel.RowHeight = 18;
            m_obtDeviceScanlvi.FocusedCell = new CellPos(0, 0);

            m_obtDeviceScanlvi.SelectionChanged += new SelectionEventHandler(m_obtDeviceScanlvi_SelectionChanged);
            m_obtDeviceScanlvi.GotFocus += new EventHandler(m_obtDeviceScanlvi_GotFocus);
            m_obtDeviceScanlvi.LostFocus += new EventHandler(m_obtDeviceScanlvi_LostFocus);
            m_obtDeviceScanlvi.CellPropertyChanged += new CellEventHandler(m_obtDeviceScanlvi_CellPropertyChanged);
            m_obtDeviceScanlvi.CellMouseDown += new CellMouseEventHandler(m_obtDeviceScanlvi_CellMouseDown);
            m_obtDeviceScanlvi.CellDoubleClick += new CellMouseEventHandler(m_obtDeviceScanlvi_CellDoubleClick);
            m_obtDeviceScanlvi.CellMouseHover += new CellMouseEventHandler(m_obtDeviceScanlvi_CellMouseHover);
            m_obtDeviceScanlvi.KeyDown += new KeyEventHandler(m_obtDeviceScanlvi_OnKeyDown);
            InitColumnHeader_DeviceScanPage();

            m_obtDeviceScanlvi.Dock = DockStyle.Fill;

            SplitContainer sp = InitColumnHeader_DeviceScanPageTittle();
            // The titled scan table goes into the right panel of the same split that holds the
            // host table.
            this.splitContainerLT_LeftRight.Panel2.Controls.Add(sp);
        }

        /// <summary>
        /// Builds the nine scan-table columns in display order: checkbox, name, connection,
        /// assignment, location, MAC, IP, model and firmware version; widths add to 1080 pixels (30
        /// + 200 + 120 + 120 + 150 + 120 + 100 + 120 + 120), so a narrower panel shows a horizontal
        /// scroll bar.
        /// </summary>
        private void InitColumnHeader_DeviceScanPage()
        {
            // The checkbox column draws no text and has an empty header, 30 pixels wide, so each
            // row's selection is shown only as a box.
            CheckBoxColumn col_CheckBox = new CheckBoxColumn();
            col_CheckBox.Alignment = ColumnAlignment.Center;
            col_CheckBox.DrawText = false;
            col_CheckBox.Text = "";
            col_CheckBox.Width = 30;

            // Name and connection are image columns that also draw text, so each can show an icon
            // beside its value.
            ImageColumn col_Name = new ImageColumn();
            col_Name.DrawText = true;
            col_Name.Alignment = ColumnAlignment.Left;
            col_Name.Editable = false;
            col_Name.Text = PreDefine.DeviceListColItem_Name;
            col_Name.ToolTipText = PreDefine.DeviceListColItem_Name;
            col_Name.Width = 200;

            ImageColumn col_Connection = new ImageColumn();
            col_Connection.DrawText = true;
            col_Connection.Alignment = ColumnAlignment.Left;
            col_Connection.Editable = false;
            col_Connection.Text = PreDefine.DeviceListColItem_Connection;
            col_Connection.ToolTipText = PreDefine.DeviceListColItem_Connection;
            col_Connection.Width = 120;

            TextColumn col_Assignment = new TextColumn();
            col_Assignment.Alignment = ColumnAlignment.Left;
            col_Assignment.Editable = false;
            col_Assignment.Text = PreDefine.DeviceListColItem_Assignment;
            col_Assignment.ToolTipText = PreDefine.DeviceListColItem_Assignment;
            col_Assignment.Width = 120;

            TextColumn col_Location = new TextColumn();
            col_Location.Alignment = ColumnAlignment.Left;
            col_Location.Editable = false;
            col_Location.Text = PreDefine.DeviceListColItem_Location;
            col_Location.ToolTipText = PreDefine.DeviceListColItem_Location;
            col_Location.Width = 150;

            TextColumn col_MAC = new TextColumn();
            col_MAC.Alignment = ColumnAlignment.Left;
            col_MAC.Editable = false;
            col_MAC.Text = PreDefine.DeviceListColItem_MAC;
            col_MAC.ToolTipText = PreDefine.DeviceListColItem_MAC;
            col_MAC.Width = 120;

            TextColumn col_IP = new TextColumn();
            col_IP.Alignment = ColumnAlignment.Left;
            col_IP.Editable = false;
            col_IP.Text = PreDefine.DeviceListColItem_IP;
            col_IP.ToolTipText = PreDefine.DeviceListColItem_IP;
            col_IP.Width = 100;

            TextColumn col_Model = new TextColumn();
            col_Model.Alignment = ColumnAlignment.Left;
            col_Model.Editable = false;
            col_Model.Text = PreDefine.DeviceListColItem_Model;
            col_Model.ToolTipText = PreDefine.DeviceListColItem_Model;
            col_Model.Width = 120;

            TextColumn col_FWVersion = new TextColumn();
            col_FWVersion.Alignment = ColumnAlignment.Left;
            col_FWVersion.Editable = false;
            col_FWVersion.Text = PreDefine.DeviceListColItem_FWVersion;
            col_FWVersion.ToolTipText = PreDefine.DeviceListColItem_FWVersion;
            col_FWVersion.Width = 120;

            m_obtDeviceScanlvi.ColumnModel = new ColumnModel(new Column[] { col_CheckBox, col_Name, col_Connection, col_Assignment, col_Location, col_MAC, col_IP, col_Model, col_FWVersion });
        }
      
        /// <summary>
        /// Same title container as the host table, with the clients page title.
        /// </summary>
        private SplitContainer InitColumnHeader_DeviceScanPageTittle()
        {
            Label lbl = new Label();
            lbl.Font = MyCustomWinformControl.m_fontHightlightBold;
            lbl.ForeColor = MyCustomWinformControl.m_colTittleForeColor;
            lbl.BackColor = Color.Transparent;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Dock = DockStyle.Fill;
            lbl.Text = PreDefine.Page_Clients;
            lbl.BorderStyle = BorderStyle.Fixed3D;

            SplitContainer Tittle = new SplitContainer();
            Tittle.Dock = DockStyle.Fill;
            Tittle.SplitterWidth = 1;
            Tittle.SplitterDistance = 25;
            Tittle.IsSplitterFixed = true;
            Tittle.Orientation = Orientation.Horizontal;
            Tittle.FixedPanel = FixedPanel.Panel1;
            Tittle.Panel1.Controls.Add(lbl);
            Tittle.Panel2.Controls.Add(m_obtDeviceScanlvi);
            Tittle.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);

            return Tittle;
        }
            
        #endregion //Scan_Page_Init

        /////////////////////////////////////////////////////////////////////////////////
        #region Assign_Page_Init

        private void InitializeDeciveAssignPageListView()
        {
            // Same setup as the scan table, except that no focused cell is set and selection
            // changes are subscribed on the table model instead of on the table.
            m_obtDeviceAssignlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;

            m_obtDeviceAssignlvi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            m_obtDeviceAssignlvi.EnableToolTips = true;
            m_obtDeviceAssignlvi.HeaderFont = m_fontTableHeader;
            m_obtDeviceAssignlvi.Font = m_fontTableHeader;
            m_obtDeviceAssignlvi.Location = new System.Drawing.Point(4, 4);
            m_obtDeviceAssignlvi.Name = "m_obtDeviceAssignlvi";
            m_obtDeviceAssignlvi.SelectionBackColor = m_colSelectionBackColor;
            m_obtDeviceAssignlvi.SelectionForeColor = m_colSelectionForeColor;
            m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;
            m_obtDeviceAssignlvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            m_obtDeviceAssignlvi.Size = new System.Drawing.Size(584, 254);
            m_obtDeviceAssignlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtDeviceAssignlvi.FullRowSelect = true;
            m_obtDeviceAssignlvi.TableModel = new TableModel();
            m_obtDeviceAssignlvi.TableModel.RowHeight = 18;

            // The selection event comes from the TableModel, while the host and scan tables
            // subscribe to the table's own SelectionChanged.
            m_obtDeviceAssignlvi.TableModel.SelectionChanged += new SelectionEventHandler(m_obtDeviceAssignlvi_SelectionChanged);
            m_obtDeviceAssignlvi.GotFocus += new EventHandler(m_obtDeviceAssignlvi_GotFocus);
            m_obtDeviceAssignlvi.LostFocus += new EventHandler(m_obtDeviceAssignlvi_LostFocus);
            m_obtDeviceAssignlvi.CellPropertyChanged += new CellEventHandler(m_obtDeviceAssignlvi_CellPropertyChanged);
            m_obtDeviceAssignlvi.CellMouseDown += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellMouseDown);
            m_obtDeviceAssignlvi.CellDoubleClick += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellDoubleClick);
            m_obtDeviceAssignlvi.CellMouseHover += new CellMouseEventHandler(m_obtDeviceAssignlvi_CellMouseHover);
            m_obtDeviceAssignlvi.KeyDown += new KeyEventHandler(m_obtDeviceAssignlvi_OnKeyDown);
            InitColumnHeader_DeviceAssignPage();

            m_obtDeviceAssignlvi.Dock = DockStyle.Fill;

            SplitContainer sp = InitColumnHeader_DeviceAssignPageTittle();
            // The titled assigned table goes into _fpanelL_Bottom, the lower part of the left
            // split, below the host and scan tables.
            this._fpanelL_Bottom.Controls.Add(sp);
        }

        /// <summary>
        /// Builds the assigned-table columns.
        /// </summary>
        private void InitColumnHeader_DeviceAssignPage()
        {
            CheckBoxColumn col_CheckBox = new CheckBoxColumn();
            col_CheckBox.Alignment = ColumnAlignment.Center;
            col_CheckBox.DrawText = false;
            col_CheckBox.Text = "";
            col_CheckBox.Width = 30;

            ImageColumn col_Name = new ImageColumn();
            col_Name.DrawText = true;
            col_Name.Alignment = ColumnAlignment.Left;
            col_Name.Editable = false;
            col_Name.Text = PreDefine.DeviceListColItem_Name;
            col_Name.ToolTipText = PreDefine.DeviceListColItem_Name;
            col_Name.Width = 200;

            ImageColumn col_Connection = new ImageColumn();
            col_Connection.DrawText = true;
            col_Connection.Alignment = ColumnAlignment.Left;
            col_Connection.Editable = false;
            col_Connection.Text = PreDefine.DeviceListColItem_Connection;
            col_Connection.ToolTipText = PreDefine.DeviceListColItem_Connection;
            col_Connection.Width = 120;

            TextColumn col_Assignment = new TextColumn();
            col_Assignment.Alignment = ColumnAlignment.Left;
            col_Assignment.Editable = false;
            col_Assignment.Text = PreDefine.DeviceListColItem_Assignment;
            col_Assignment.ToolTipText = PreDefine.DeviceListColItem_Assignment;
            col_Assignment.Width = 120;

            TextColumn col_Location = new TextColumn();
            col_Location.Alignment = ColumnAlignment.Left;
            col_Location.Editable = false;
            col_Location.Text = PreDefine.DeviceListColItem_Location;
            col_Location.ToolTipText = PreDefine.DeviceListColItem_Location;
            col_Location.Width = 150;

            TextColumn col_MAC = new TextColumn();
            col_MAC.Alignment = ColumnAlignment.Left;
            col_MAC.Editable = false;
            col_MAC.Text = PreDefine.DeviceListColItem_MAC;
            col_MAC.ToolTipText = PreDefine.DeviceListColItem_MAC;
            col_MAC.Width = 120;

            TextColumn col_IP = new TextColumn();
            col_IP.Alignment = ColumnAlignment.Left;
            col_IP.Editable = false;
            col_IP.Text = PreDefine.DeviceListColItem_IP;
            col_IP.ToolTipText = PreDefine.DeviceListColItem_IP;
            col_IP.Width = 100;

            TextColumn col_Model = new TextColumn();
            col_Model.Alignment = ColumnAlignment.Left;
            col_Model.Editable = false;
            col_Model.Text = PreDefine.DeviceListColItem_Model;
            col_Model.ToolTipText = PreDefine.DeviceListColItem_Model;
            col_Model.Width = 120;

            TextColumn col_FWVersion = new TextColumn();
            col_FWVersion.Alignment = ColumnAlignment.Left;
            col_FWVersion.Editable = false;
            col_FWVersion.Text = PreDefine.DeviceListColItem_FWVersion;
            col_FWVersion.ToolTipText = PreDefine.DeviceListColItem_FWVersion;
            col_FWVersion.Width = 120;

            // The station column is added to the model after location, so the assigned table shows
            // ten columns, 1200 pixels wide in total, while the scan table shows nine.
            TextColumn col_Station = new TextColumn();
            col_Station.Alignment = ColumnAlignment.Left;
            col_Station.Editable = false;
            col_Station.Text = PreDefine.DeviceListColItem_Station;
            col_Station.ToolTipText = PreDefine.DeviceListColItem_Station;
            col_Station.Width = 120;

            ImageColumn col_User = new ImageColumn();
            col_User.DrawText = true;
            col_User.Alignment = ColumnAlignment.Left;
            col_User.Editable = false;
            col_User.Text = PreDefine.DeviceListColItem_User;
            col_User.ToolTipText = PreDefine.DeviceListColItem_User;
            col_User.Width = 120;

            // Column order here decides the cell index each row must fill: checkbox 0, name 1,
            // connection 2, assignment 3, location 4, station 5, MAC 6, IP 7, model 8, firmware
            // version 9.
            m_obtDeviceAssignlvi.ColumnModel = new ColumnModel(new Column[] { col_CheckBox, col_Name, col_Connection, col_Assignment, col_Location, col_Station, col_MAC, col_IP, col_Model, col_FWVersion });
        }

        /// <summary>
        /// Unlike the other two title builders, this keeps its label in the
        /// m_DeviceAssignedPageTittle field instead of a local, so its text can be set again later.
        /// </summary>
        private SplitContainer InitColumnHeader_DeviceAssignPageTittle()
        {

            m_DeviceAssignedPageTittle = new Label();
            m_DeviceAssignedPageTittle.Font = MyCustomWinformControl.m_fontHightlightBold;
            m_DeviceAssignedPageTittle.ForeColor = MyCustomWinformControl.m_colTittleForeColor;
            m_DeviceAssignedPageTittle.BackColor = Color.Transparent;
            m_DeviceAssignedPageTittle.TextAlign = ContentAlignment.MiddleCenter;
            m_DeviceAssignedPageTittle.Dock = DockStyle.Fill;
            // The title is formatted with m_ActiveHostName as its first argument, so InitializeUI
            // must have set that name before this runs.
            m_DeviceAssignedPageTittle.Text = string.Format(PreDefine.Page_AssignedClients, m_ActiveHostName);
            m_DeviceAssignedPageTittle.BorderStyle = BorderStyle.Fixed3D; 

            SplitContainer Tittle = new SplitContainer();
            Tittle.Dock = DockStyle.Fill;
            Tittle.SplitterWidth = 1;
            Tittle.SplitterDistance = 25;
            Tittle.IsSplitterFixed = true;
            Tittle.Orientation = Orientation.Horizontal;
            Tittle.FixedPanel = FixedPanel.Panel1;
            Tittle.Panel1.Controls.Add(m_DeviceAssignedPageTittle);
            Tittle.Panel2.Controls.Add(m_obtDeviceAssignlvi);            
            Tittle.Panel1.Paint += new PaintEventHandler(TittleLabel_OnPaint);

            return Tittle;
        }
        #endregion //Assign_Page_Init


        /////////////////////////////////////////////////////////////////////////////////
        #region Client_Service_Init
        private void InitializeServiceClientMember()
        {
            //Local lock
            m_ThreadLock = new Object();
            // m_OperationLock and m_ThreadLock are plain monitor objects; m_ThreadLock is the one
            // DeleteReceiveEventThread pulses.
            m_OperationLock = new Object();

            //kill topology Event 
            m_hKillReceiveEvent = IntPtr.Zero;
            // IntPtr.Zero marks a handle as not yet obtained; CreateServiceClient checks the kill
            // handle against zero before creating one, and DeleteReceiveEventThread resets it to
            // zero after closing.
            m_hAnnouncementEvent = IntPtr.Zero;
            m_hSuccessedEvent = IntPtr.Zero;
            m_hFailedEvent = IntPtr.Zero;
            m_nPSMSize = 0;
        }

        /// <summary>
        /// Returns true only when the service client initializes and all three event handles are
        /// obtained; any exception is shown in a message box and yields false.
        /// </summary>
        private bool CreateServiceClient()
        {
            bool bSuccess;

            CommFun.DebugTrace("CreateServiceClient");

            bSuccess = false;

            try
            {
                // The kill event is created only when none exists, so repeated calls reuse one
                // handle until DeleteReceiveEventThread closes it and sets the field back to zero.
                if (m_hKillReceiveEvent == IntPtr.Zero)
                {
                    // Creates an unnamed event with default security that starts unsignaled and
                    // auto-resets after releasing one waiter.
                    m_hKillReceiveEvent = Win32API.CreateEvent(IntPtr.Zero, false, false, null);
                }

                int iRet;

                // The && chain stops at the first call that returns 0 or less, so a failed
                // est_init leaves the three event handles untouched and bSuccess stays false; only
                // four positive returns in a row set it true.
                if (ServiceClientAPI.est_init(out iRet) > 0 &&
                    ServiceClientAPI.est_get_annoucement_event(ref m_hAnnouncementEvent) > 0 &&
                    ServiceClientAPI.est_get_set_config_return_successed_event(ref m_hSuccessedEvent) > 0 &&
                    ServiceClientAPI.est_get_set_config_return_failed_event(ref m_hFailedEvent) > 0)
                {
                    bSuccess = true;
                }

            }
            catch (Exception ee)
            {
                MessageBoxEx.Show(string.Format("Exception = {0}", ee), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return bSuccess;
        }

        /// <summary>
        /// Starts ReceiveEventThread on a new thread stored in the static m_ReceiveThread; it stays
        /// a foreground thread, so it keeps the process alive until DeleteReceiveEventThread ends
        /// it.
        /// </summary>
        private void CreateReceiveEventThread()
        {
            //create new thread
            m_ReceiveThread = new Thread(new ThreadStart(ReceiveEventThread));
            m_ReceiveThread.Start();
        }

        public static void DeleteReceiveEventThread()
        {
            bool bIsLockTaken = false;

            try {
                // Pulses the thread lock first so a receive thread still in its startup
                // Monitor.Wait stops waiting early instead of running out its five-second timeout.
                // This method is static, so it reaches the lock through
                // TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl, and that chain
                // must be non-null when it is called.
                Monitor.Enter(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_ThreadLock, ref bIsLockTaken);
                Monitor.Pulse( TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_ThreadLock);                
            }            
            finally {
                if (bIsLockTaken) {
                    Monitor.Exit(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_ThreadLock);
                }
            }


            try {
                // Setting the kill event wakes WaitForMultipleObjects at index 0 in
                // ReceiveEventThread, which ends its loop. The handle is then closed and zeroed so
                // CreateServiceClient makes a fresh event next time.
                if (m_hKillReceiveEvent != IntPtr.Zero) {
                    Win32API.SetEvent(m_hKillReceiveEvent);
                    Win32API.CloseHandle(m_hKillReceiveEvent);
                    m_hKillReceiveEvent = IntPtr.Zero;
                }

                // Release thread and destroy service client
                if (m_ReceiveThread != null) {
                    // Gives the receive thread one second to leave its wait loop after the kill
                    // event is set; only if it has not returned by then is it interrupted and
                    // aborted, and est_destroy runs in either case.
                    if (!m_ReceiveThread.Join(1000)) {
                        // The thread is blocked.
                        m_ReceiveThread.Interrupt();
                        m_ReceiveThread.Abort();
                    }
                }
                CommFun.DebugTrace("est_destroy");
                ServiceClientAPI.est_destroy();                
            }
            catch (Exception e) {
                MessageBoxEx.Show(string.Format("Exception = {0}", e), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion //Client_Service_Init

#endregion //Member Function

        /// <summary>
        /// Resets per-session state and then builds the UI. InitializeUI runs after the PowerShell
        /// helper and the two locks are created, and InitializeServiceClientMember runs last, after
        /// the UI is in place.
        /// </summary>
        private void InitializeMember() {
            // Each of these flags records that its message box is currently closed. Starting them
            // all true lets the first busy, timeout or firmware event show its message.
            m_bShowServiceBusyMessageIsClosed = true;
            m_bShowNetworkBusyMessageIsClosed = true;
            m_bShowOperationTimeoutMessageIsClosed = true;
            m_bShowRemoteHostBusyMessageIsClosed = true;
            m_bShowLocalHostBusyMessageIsClosed = true;
            m_bShowFWUpdatingMessageIsClose = true;
            // Empty strings mean no hotkey has been read yet, for either the registry default or
            // the local value.
            m_sLocalDefRegHotkey = string.Empty;
            m_sLocalHotkey = string.Empty;
            
            // This only creates the helper. The runspace is opened and the module imported later,
            // in InitializePowerShell.
            m_CommPowerShell = new CommPowerShell();
            
            // One lock covers the got-server state and the other covers the active-server state.
            // They let many readers in at once but give a writer sole access.
            m_rwGotNetSvrLock = new System.Threading.ReaderWriterLock();
            m_rwActiveSvrLock = new System.Threading.ReaderWriterLock();
            // Automatic firmware update starts off on both paths, the plain one and the GUI one.
            m_bAutomationFWUpdate = false;
            m_bGUIAutomationFWUpdate = false;
            m_bExtensionOfTimeToCheckIsExistNetUSBServer = false;
            InitializeUI();
            InitializeServiceClientMember();
        }

        /// <summary>
        /// Runs on the dedicated receive thread. It first waits under m_ThreadLock for up to five
        /// seconds, or until DeleteReceiveEventThread pulses the lock, then reads the local
        /// hostname and hotkey settings. After that it loops on the four service events until the
        /// kill event is signalled.
        /// </summary>
        private void ReceiveEventThread()
        {
            
            bool bIsStop = false;
            uint dRet = 99;
            
            int HandleCount = 4;
            // The order here sets the return index of WaitForMultipleObjects: 0 = kill, 1 =
            // announcement, 2 = config succeeded, 3 = config failed. Reordering the array means
            // the switch below must change with it.
            IntPtr[] deviceEventsArray = new IntPtr[HandleCount];
            // Handles are copied when the thread starts, so CreateServiceClient must have filled
            // all four fields before CreateReceiveEventThread is called.
            deviceEventsArray[0] = m_hKillReceiveEvent;
            deviceEventsArray[1] = m_hAnnouncementEvent;
            deviceEventsArray[2] = m_hSuccessedEvent;
            deviceEventsArray[3] = m_hFailedEvent;


            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, ">>>>");


            bool bIsLockTaken = false;
            
            try {
                Monitor.Enter(m_ThreadLock, ref bIsLockTaken);

                // Waiting for rebuild UI...
                Monitor.Wait(m_ThreadLock, TimeSpan.FromSeconds(5d));

                IsUnderlineInLocalHostname();

                // Get Local Hotkey from Registry
                GetLocalHotkeyFromReg();
            }
            finally {
                if (bIsLockTaken) {
                    Monitor.Exit(m_ThreadLock);
                }
            }
            
            
            while(!bIsStop) {
                // Waits for any one of the handles (waitAll false) with an infinite timeout. A
                // return outside 0..3, such as a failed wait, is skipped by the range check and
                // the loop waits again.
                dRet = Win32API.WaitForMultipleObjects(HandleCount, deviceEventsArray, false, -1);
                
                // dRet is unsigned, so dRet >= 0 always holds and only the upper bound filters
                // anything.
                if (dRet >= 0 && dRet <= HandleCount -1) {
                    switch (dRet)
                    {
                        case 0:
                            bIsStop = true;
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Stop");
                            break;

                        case 1:
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got Announcement");
                            // Work is handed to a background task so this thread can go straight
                            // back to waiting.
                            StartBackgroundTask_UpdateStations();
                            break;

                        case 2:
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got SuccessedEvent");
                            // true reports a successful set-config result and false a failed one.
                            // Both outcomes remove the progress bar.
                            StartBackgroundTask_DeleteProgressBar(true);
                            break;

                        case 3:
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "Got FailedEvent");
                            StartBackgroundTask_DeleteProgressBar(false);
                            break;

                        default:
                            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "default");
                            break;
                    }
                }
            }

            CommFun.DebugTrace(DEBUG_TAG.RECEIVEEVENT, "<<<<");
            
        }

        /// <summary>
        /// Announce PSM to do USB device searching. This command is an asynchronous function.
        /// </summary>
        private void SearchStations()
        {
            int nRet = -1;
            int nErrorCode = 0;
            string sMessege = string.Empty;

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....>");
                // The search only starts the operation and returns at once; the stations found are
                // reported later through the announcement event handled by the receive thread.
                nRet = ServiceClientAPI.est_search( out nErrorCode);
                if (nRet < 0)
                {
                    sMessege = string.Format("est_search, nRet = {0}, nErrorCode = {1}", nRet,nErrorCode);
                    // Only the -3 result carries a meaningful nErrorCode, which is used as an
                    // index into EST_ERROR_CODE_LIST_STR to add readable text to the message.
                    if (nRet == -3)
                    {
                        sMessege = string.Format("est_search, nRet = {0}, nErrorCode = {1}\n{2}", nRet, nErrorCode,
                            ServiceClientAPI.EST_ERROR_CODE_LIST_STR[nErrorCode]);
                    }
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, "est_search.....<");
            }
            catch (Exception ex)
            {
                sMessege = string.Format("SearchStations Exception = {0}", ex);
                MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }

        /// <summary>
        /// Get server count.
        /// </summary>
        private uint GetServerCount()
        {
            int nRet = -1;
            string sMessege = string.Empty;

            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                // Stores the count in m_nPSMSize as well as returning it; ShowServerInfo bounds
                // its loop on that field, not on the return value.
                nRet = ServiceClientAPI.est_get_server_count(out m_nPSMSize);
                if (nRet < 0)
                {
                    sMessege = string.Format("est_get_server_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                CommFun.DebugTrace(string.Format("Server Count = {0}, nRet = {1}", m_nPSMSize, nRet));
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
            catch (Exception ex)
            {
                sMessege = string.Format("GetServerCount Exception = {0}", ex);
                MessageBoxEx.Show(sMessege, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After a failed call or an exception, the current value of m_nPSMSize is returned.
            return m_nPSMSize;
        }
    }
}
