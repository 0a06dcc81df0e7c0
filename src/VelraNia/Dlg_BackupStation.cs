/*
 * Lets the user pick which stations act as backup stations. OnShowDialog first fills the shared
 * static table from two sources: the server's current backup MAC list and the shared
 * m_NetUSBServers list. It then shows the form modally. Column 0 of each row is the checkbox and
 * cell 5 holds the MAC text; the rest of the class relies on those positions. Submit collects the
 * checked MACs, compares them with the list fetched when the dialog opened and sends them only if
 * they differ, while Cancel and Escape refresh the host info view before closing. A background
 * polling thread can also close the form once a shared flag turns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObjectTable;
using System.Threading;

namespace VelraNia
{
    public partial class Dlg_BackupStation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance of the dialog shares this one table. Each showing gives it a
        /// new TableModel, and the table is moved into the current dialog's panel.
        /// </summary>
        public static ObjectTable.Models.Table m_obtStationEditlvi = new ObjectTable.Models.Table();
        /// <summary>
        /// Matches a parameterless void method, which lets ShowWMSHostInfo be passed to
        /// Control.Invoke.
        /// </summary>
        delegate void InvokeMethodDelegate();
        delegate void InvokeMethodUpdateBackupStationListDelegate();

        /// <summary>
        /// MACs the server reported as backup stations when the dialog opened. Submit compares
        /// against it, so it stays null until UpdateBackupStationList runs; the dialog must be
        /// opened through OnShowDialog or Submit will fail.
        /// </summary>
        private List<string> m_listGotBackupStationMAC;
        /// <summary>
        /// Static, so the polling thread started by any instance is tracked in this one field.
        /// </summary>
        static Thread m_WaitReplyThread;

        /// <summary>
        /// Only builds the designer controls; the table and its rows are set up each time in
        /// OnShowDialog.
        /// </summary>
        public Dlg_BackupStation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters. InitializeBackupStationListView creates the TableModel and columns that
        /// UpdateBackupStationList then fills. Calling them the other way round would put the rows
        /// into a model that is then replaced. Returns OK after Submit and Cancel after the Cancel
        /// button or Escape. Closing with the title-bar box also gives Cancel, but then
        /// ShowWMSHostInfo does not run.
        /// </summary>
        public DialogResult OnShowDialog()
        {
            //set member's initial value
            InitializeMember();
            //init station list view
            InitializeBackupStationListView();
            //update station list view
            UpdateBackupStationList();
            //get backup station mac list
            GetBackupStationMacList();
            DialogResult result = this.ShowDialog();
            m_obtStationEditlvi.BeginEditing -= m_obtStationEditlvi_BeginEditing;
            m_obtStationEditlvi.CellClick -= m_obtStationEditlvi_CellClick;

            return result;
        }

        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            // Each row is read for its checkbox state, its cell 3 text (the Assignment column) and
            // its cell 5 MAC.
            bool bCheck = false;
            string sDeviceState = string.Empty;
            List<string> listStationMAC = new List<string>();
            StringBuilder sbStationMAC = new StringBuilder();
            string sMAC = string.Empty;

            listStationMAC.Clear();
            for (int index = 0; index < m_obtStationEditlvi.TableModel.Rows.Count; index++)
            {
                bCheck = m_obtStationEditlvi.TableModel.Rows[index].Cells[0].Checked;
                sDeviceState = m_obtStationEditlvi.TableModel.Rows[index].Cells[3].Text;
                //skip this machine, it can not be backup-station of itself.
                if ((bCheck == true) && (sDeviceState != CommFun.GetLocalHostName()))
                {
                    sMAC = m_obtStationEditlvi.TableModel.Rows[index].Cells[5].Text;
                    listStationMAC.Add(sMAC);
                }
            }

            // The two lists count as equal when they have the same length and no old MAC is
            // missing from the new list, so order is ignored. Example: old [A,B] with new [B,A] is
            // equal, so nothing is sent; old [A,B] with new [A,C] leaves B in Except, so the new
            // list is sent.
            bool bEqual = m_listGotBackupStationMAC.Count() == listStationMAC.Count() && !m_listGotBackupStationMAC.Except(listStationMAC).Any();
            if (bEqual == false)
            {
                // MACs are joined with no separator. The count passed next is how the receiver can
                // tell how many entries the string holds; for example, two checked MACs are sent
                // as count 2 and their two texts back to back.
                listStationMAC.ForEach(index => 
                    sbStationMAC.Append(index));

                string sStationMAC = sbStationMAC.ToString();
                int nStationMACCount = listStationMAC.Count;
                // The task name is stored on m_RunTask before the set call is made.
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_RunTask.Fullname = PreDefine.TASKITEM_BACKUP_STATION;
     
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetWMSBackupStation(nStationMACCount, sStationMAC);
                CommFun.DebugTrace(String.Format("SetWMSBackupStation MAC count = {0}\nList = {1}", nStationMACCount, sStationMAC));
            }

            this.DialogResult = DialogResult.OK;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The click runs on the UI thread, so Invoke runs ShowWMSHostInfo synchronously, and the
        /// host view is refreshed before the dialog closes.
        /// </summary>
        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            this.Invoke(new InvokeMethodDelegate(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.ShowWMSHostInfo));

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control
        /// does. Escape and Enter then go through the buttons' click handlers. PerformClick raises
        /// Click only when the button can be selected, so Enter does nothing while Submit is
        /// disabled.
        /// </summary>
        private void Dlg_BackupStation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                _fBtn_Submit.PerformClick();
            }            
        }

        /// <summary>
        /// Replaces the designer's placeholder caption and label text with the PreDefine strings,
        /// then re-enables the controls in case a previous use left them disabled.
        /// </summary>
        private void InitializeMember()
        {
            //set member's text by UI framework item
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.TASKITEM_BACKUP_STATION;
            _flab_desc.Text = PreDefine.STR_BACKUP_STATION_DESC;
            _fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            _fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            //enable UI
            SetUIEnable(true);
        }

        /// <summary>
        /// Toggles the Submit button and the shared table together. Cancel stays usable, so the
        /// user can still leave while input is disabled.
        /// </summary>
        private void SetUIEnable(bool bEnable)
        {
            _fBtn_Submit.Enabled = bEnable;
            m_obtStationEditlvi.Enabled = bEnable;
        }

        /// <summary>
        /// Reads the server's backup list in two steps: first the count, then one MAC per index. If
        /// the count call throws, nBackupStationCount stays 0 and the loop does not run. A negative
        /// return only shows an error; the loop still runs for whatever count came back.
        /// </summary>
        private List<string> GetBackupStationMacList()
        {
            int nRet = -1;
            int nBackupStationCount = 0;
            string sErrMsg = string.Empty;
            string sMAC = string.Empty;
            ServiceClientAPI.StationMAC ZeroClientMAC;
            List<string> backupStationMacList = new List<string>();

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

            //get wms backup station count
            try
            {
                nRet = ServiceClientAPI.est_get_wms_backup_station_count(out nBackupStationCount);
                if (nRet < 0)
                {
                    sErrMsg = String.Format("est_get_wms_backup_station_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(sErrMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CommFun.DebugTrace(String.Format("Backup StationMAC Count = {0}, nRet = {1}", nBackupStationCount, nRet));
                }
            }
            catch (Exception ex)
            {
                sErrMsg = String.Format("est_get_wms_backup_station_count Exception = {0}", ex);
                MessageBoxEx.Show(sErrMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
   
            //get wms backup station
            backupStationMacList.Clear();
            // Each index is fetched on its own. A failed or throwing index shows a message and is
            // skipped, so the returned list can be shorter than the count.
            for (int index = 0; index < nBackupStationCount; index++)
            {
                try
                {

                    nRet = ServiceClientAPI.est_get_wms_backup_station(index, out ZeroClientMAC);
                    if (nRet < 0)
                    {
                        sErrMsg = String.Format("est_get_wms_backup_station, nRet = {0}", nRet);
                        MessageBoxEx.Show(sErrMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Decodes the fixed byte buffer with the system's default ANSI code page
                        // and strips NUL padding. Without the trim the string would keep trailing
                        // NULs and never equal the MAC text in the table cells.
                        sMAC = System.Text.Encoding.Default.GetString(ZeroClientMAC.ch_MAC_str_name).Trim('\0');
                        backupStationMacList.Add(sMAC);
                        CommFun.DebugTrace(String.Format("Backup StatiomMAC = {0} | {1}", index, sMAC));
                    }
                }
                catch (Exception ex)
                {
                    sErrMsg = String.Format("est_get_wms_backup_host Exception = {0}", ex);
                    MessageBoxEx.Show(sErrMsg, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            CommFun.TraceMethodInfo(METHOD_STATUS.END);

            return backupStationMacList;
        }

        /// <summary>
        /// The table is configured from code rather than the designer because it is a static field
        /// shared across dialogs.
        /// </summary>
        private void InitializeBackupStationListView()
        {
            //init deivce edit listview
            m_obtStationEditlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;
            m_obtStationEditlvi.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            m_obtStationEditlvi.EnableToolTips = true;
            m_obtStationEditlvi.HeaderFont = MyCustomWinformControl.m_fontTableHeader;
            m_obtStationEditlvi.Font = MyCustomWinformControl.m_fontTableHeader;
            m_obtStationEditlvi.Location = new System.Drawing.Point(4, 4);
            m_obtStationEditlvi.Name = "m_obtStationEditlvi";
            m_obtStationEditlvi.SelectionBackColor = MyCustomWinformControl.m_colSelectionBackColor;
            m_obtStationEditlvi.SelectionForeColor = MyCustomWinformControl.m_colSelectionForeColor;
            m_obtStationEditlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
            m_obtStationEditlvi.SelectionStyle = ObjectTable.Models.SelectionStyle.ListView;
            m_obtStationEditlvi.Size = new System.Drawing.Size(584 , 254);
            m_obtStationEditlvi.SortedColumnBackColor = System.Drawing.Color.Transparent;
            m_obtStationEditlvi.FullRowSelect = true;
            // A fresh TableModel drops any rows left from an earlier showing of the dialog.
            m_obtStationEditlvi.TableModel = new ObjectTable.Models.TableModel();
            m_obtStationEditlvi.TableModel.RowHeight = 18;
            m_obtStationEditlvi.FocusedCell = new ObjectTable.Models.CellPos(0, 0);
            m_obtStationEditlvi.BeginEditing +=
               new ObjectTable.Events.CellEditEventHandler(m_obtStationEditlvi_BeginEditing);
            m_obtStationEditlvi.CellClick += new ObjectTable.Events.CellMouseEventHandler(m_obtStationEditlvi_CellClick);

            // Columns are built before the table is docked and filled, so the rows added later
            // line up with this column model.
            InitColumnHeader_BackupStationPage();
            m_obtStationEditlvi.Dock = DockStyle.Fill;
            //add table to control
            _fpanelBackupStation.Controls.Add(m_obtStationEditlvi);
        }
       
       

        /// <summary>
        /// Column order fixes the cell indexes used elsewhere: 0 is the checkbox read on Submit and
        /// click, 3 is Assignment and 5 is the MAC. Location is hidden but still takes index 4, so
        /// the MAC stays at 5.
        /// </summary>
        private void InitColumnHeader_BackupStationPage()
        {
            #region Station page
            //checkbox
            ObjectTable.Models.CheckBoxColumn CheckBox_Index = new ObjectTable.Models.CheckBoxColumn();
            CheckBox_Index.Alignment = ObjectTable.Models.ColumnAlignment.Center;
            CheckBox_Index.DrawText = false;
            CheckBox_Index.Text = "";
            CheckBox_Index.Width = 30;
            
            //name
            ObjectTable.Models.ImageColumn Text_Column_Name = new ObjectTable.Models.ImageColumn();
            Text_Column_Name.DrawText = true;
            Text_Column_Name.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_Name.Editable = false;
            Text_Column_Name.Text = PreDefine.DeviceListColItem_Name;
            Text_Column_Name.ToolTipText = PreDefine.DeviceListColItem_Name;
            Text_Column_Name.Width = 120;
            //connect status
            ObjectTable.Models.ImageColumn conn = new ObjectTable.Models.ImageColumn();
            conn.DrawText = true;
            conn.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            conn.Editable = false;
            conn.Text = PreDefine.DeviceListColItem_Connection;
            conn.ToolTipText = PreDefine.DeviceListColItem_Connection;
            conn.Width = 100;

            //Assignment
            ObjectTable.Models.TextColumn Text_Column_Assignment = new ObjectTable.Models.TextColumn();
            Text_Column_Assignment.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_Assignment.Editable = false;
            Text_Column_Assignment.Text = PreDefine.DeviceListColItem_Assignment;
            Text_Column_Assignment.ToolTipText = PreDefine.DeviceListColItem_Assignment;
            Text_Column_Assignment.Width = 100;
            //location
            ObjectTable.Models.TextColumn Text_Column_Location = new ObjectTable.Models.TextColumn();
            Text_Column_Location.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_Location.Editable = false;
            Text_Column_Location.Text = PreDefine.DeviceListColItem_Location;
            Text_Column_Location.ToolTipText = PreDefine.DeviceListColItem_Location;
            Text_Column_Location.Width = 150;
            Text_Column_Location.Visible = false;   //hide column
            //mac
            ObjectTable.Models.TextColumn Text_Column_MAC = new ObjectTable.Models.TextColumn();
            Text_Column_MAC.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_MAC.Editable = false;
            Text_Column_MAC.Text = PreDefine.DeviceListColItem_MAC;
            Text_Column_MAC.ToolTipText = PreDefine.DeviceListColItem_MAC;
            Text_Column_MAC.Width = 120;
            //ip
            ObjectTable.Models.TextColumn Text_Column_IP = new ObjectTable.Models.TextColumn();
            Text_Column_IP.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_IP.Editable = false;
            Text_Column_IP.Text = PreDefine.DeviceListColItem_IP;
            Text_Column_IP.ToolTipText = PreDefine.DeviceListColItem_IP;
            Text_Column_IP.Width = 100;
            //Model
            ObjectTable.Models.TextColumn Text_Column_Model = new ObjectTable.Models.TextColumn();
            Text_Column_Model.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_Model.Editable = false;
            Text_Column_Model.Text = PreDefine.DeviceListColItem_Model;
            Text_Column_Model.ToolTipText = PreDefine.DeviceListColItem_Model;
            Text_Column_Model.Width = 80;
            //version
            ObjectTable.Models.TextColumn Text_Column_FWVersion = new ObjectTable.Models.TextColumn();
            Text_Column_FWVersion.Alignment = ObjectTable.Models.ColumnAlignment.Left;
            Text_Column_FWVersion.Editable = false;
            Text_Column_FWVersion.Text = PreDefine.DeviceListColItem_FWVersion;
            Text_Column_FWVersion.ToolTipText = PreDefine.DeviceListColItem_FWVersion;
            Text_Column_FWVersion.Width = 120;
                        
            m_obtStationEditlvi.ColumnModel = new ObjectTable.Models.ColumnModel(new ObjectTable.Models.Column[] {
                     CheckBox_Index,
                     Text_Column_Name,
                     conn,
                     Text_Column_Assignment,
                     Text_Column_Location,
                     Text_Column_MAC,
                     Text_Column_IP,
                     Text_Column_Model,
                     Text_Column_FWVersion});
            #endregion
        }

        private void m_obtStationEditlvi_BeginEditing(object sender, ObjectTable.Events.CellEditEventArgs e)
        {
            ObjectTable.Editors.ComboBoxCellEditor comboEditor = e.Editor as ObjectTable.Editors.ComboBoxCellEditor;

            if (comboEditor != null)
            {
                int column = e.Column;
            }
        }


        /// <summary>
        /// For the checkbox column this only traces the clicked row and its check state. Any
        /// exception, for example from a row index the table does not have, is traced and not shown
        /// to the user.
        /// </summary>
        private void m_obtStationEditlvi_CellClick(object sender, ObjectTable.Events.CellMouseEventArgs e)
        {
            try
            {
                if (e.Column == 0)
                {
                    int nIndex = e.Row;
                    bool bCheckValue = m_obtStationEditlvi.TableModel.Rows[e.Row].Cells[0].Checked;
                    CommFun.DebugTrace(String.Format("selection nIndex = {0}, {1}", nIndex, bCheckValue.ToString()));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Copies one station record into a DeviceObject, keeping both the converted text forms and
        /// the raw uint values of the IP, MAC and subnet. An empty owner or location is shown as
        /// "N/A".
        /// </summary>
        private DeviceObject SetNetUSBServersToDeviceObject(MyCustomWinformControl.NetUSBServers _sNetServer)
        {
            DeviceObject MyData = new DeviceObject();
            MyData.Item_Name = _sNetServer.Name;
            MyData.Item_IP = CommFun.Uint2IPaddress(_sNetServer.IP);
            MyData.Item_MAC = CommFun.Uint2MacAddress(_sNetServer.MAC);
            MyData.Item_Subnet = CommFun.Uint2IPaddress(_sNetServer.Subnet);
            MyData.Item_UseDHCP = _sNetServer.use_dhcp;
            MyData.Item_unSubnet = _sNetServer.Subnet;
            MyData.Item_Server_Status = _sNetServer.Server_status;
            MyData.Item_Device_Status = _sNetServer.Device_status;
            MyData.Item_Device_PortNum = _sNetServer.Device_port_number;
            MyData.Item_unIP = _sNetServer.IP;
            MyData.Item_unMAC = _sNetServer.MAC;
            MyData.Item_unSubnet = _sNetServer.Subnet;
            MyData.Item_Same_segment = _sNetServer.Same_segment;
            MyData.Item_Model = _sNetServer.Model;
            MyData.Item_Assignment = _sNetServer.OwnerName == string.Empty ? "N/A" : _sNetServer.OwnerName;
            MyData.Item_Connection = _sNetServer.Connection;
            MyData.Item_FWVersion = _sNetServer.FWVersion;
            MyData.Item_Password = _sNetServer.Password;
            MyData.Item_Location = _sNetServer.Location == string.Empty ? "N/A" : _sNetServer.Location;
            MyData.Item_Board_Type = _sNetServer.BoardType;
            MyData.Item_InUpdatingFW = _sNetServer.in_updating_fw;
            MyData.Item_NameUseUnicode = _sNetServer.name_use_unicode;
            MyData.Item_LocationUnicode = _sNetServer.location_use_unicode;
            MyData.Item_DeivceConnection_status = _sNetServer.device_connection_status;
            return MyData;
        }

        /// <summary>
        /// Returns the DeviceObject's full cell array, in which index 5 carries the MAC text that
        /// UpdateBackupStationList matches against the server list.
        /// </summary>
        private ObjectTable.Models.Cell[] GetBackupStationCellArray(MyCustomWinformControl.NetUSBServers _sNetServer)
        {
            DeviceObject MyData = new DeviceObject();
            MyData = SetNetUSBServersToDeviceObject(_sNetServer);
            ObjectTable.Models.Cell[] arCellDevice = MyData.Item_AllScanCell;
            return arCellDevice;            
        }

        /// <summary>
        /// Builds a cell array for a station known only by its MAC, with empty name and IP.
        /// </summary>
        private ObjectTable.Models.Cell[] GetEmptyBackupStationCellArray(string sMAC)
        {
            DeviceObject MyData = new DeviceObject();
            MyData.Item_Name =  string.Empty;
            MyData.Item_IP =  string.Empty;
            MyData.Item_MAC = sMAC;

            ObjectTable.Models.Cell[] arCellDevice = MyData.Item_AllScanCell;

            return arCellDevice;
        }

        /// <summary>
        /// Fetches the server's backup MACs first and keeps them for Submit's comparison. It then
        /// builds a row for every known station while holding the reader lock. The -1 timeout means
        /// it waits with no limit, and the finally block always releases the lock.
        /// </summary>
        private void UpdateBackupStationList()
        {
            string sCellMAC = string.Empty;

            try
            {
                m_listGotBackupStationMAC = GetBackupStationMacList();

                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                MyCustomWinformControl.m_rwGotNetSvrLock.AcquireReaderLock(-1);
                for (int i = 0; i < TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_NetUSBServers.Count; i++)
                {
                    ObjectTable.Models.Cell[] arrayCell =
                        GetBackupStationCellArray(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_NetUSBServers[i]);

                    sCellMAC = arrayCell[5].Text;
                    //check if exist in backup station list                    
                    int nFindIndex = m_listGotBackupStationMAC.FindIndex(sMAC => sMAC == sCellMAC);
                    bool bChecked = false;
                    if (nFindIndex != -1)
                    {
                        bChecked = true;
                    }
                    arrayCell[0].Checked = bChecked;

                    ObjectTable.Models.Row row = new ObjectTable.Models.Row();
                    row.Cells.AddRange(arrayCell);


                    // Every station gets a row built, but only those whose Server_status equals 8,
                    // or that are already backup stations, are added to the table. The others are dropped.
                    if (TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_NetUSBServers[i].Server_status == 8u || bChecked)
                    {
                        m_obtStationEditlvi.TableModel.Rows.Add(row);
                    }
                }
                foreach (string sGotMAC in m_listGotBackupStationMAC)
                {
                    if (!m_obtStationEditlvi.TableModel.Rows.Cast<ObjectTable.Models.Row>().Any(r => r.Cells[5].Text == sGotMAC))
                    {
                        ObjectTable.Models.Cell[] arrayEmptyCell = GetEmptyBackupStationCellArray(sGotMAC);
                        arrayEmptyCell[0].Checked = true;
                        ObjectTable.Models.Row emptyRow = new ObjectTable.Models.Row();
                        emptyRow.Cells.AddRange(arrayEmptyCell);
                        m_obtStationEditlvi.TableModel.Rows.Add(emptyRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception only gets traced; rows already added stay in the table.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
            finally
            {
                MyCustomWinformControl.m_rwGotNetSvrLock.ReleaseReaderLock();
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }

        #region Wait reply Dialog
        /// <summary>
        /// Disables input first, then starts a polling thread that closes the dialog when
        /// MyCustomWinformControl.m_bContinueMultiThread becomes true.
        /// </summary>
        private void CreateWaitReplyThread()
        {
            this.SetUIEnable(false);
            m_WaitReplyThread = new Thread(new ThreadStart(WaitReplyThread));
            m_WaitReplyThread.Start();
        }

        /// <summary>
        /// Gives the thread 100 ms to end on its own before interrupting and aborting it.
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
        /// Waits one second, then checks the shared flag every 300 ms. Close is marshalled through
        /// Invoke because the form must be closed on the thread that created it. Invoke is
        /// synchronous, so this thread ends only after Close has run.
        /// </summary>
        private void WaitReplyThread()
        {
            Thread.Sleep(1000);

            while (!MyCustomWinformControl.m_bContinueMultiThread)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                Thread.Sleep(300);
            }
            
            this.Invoke(new Action(Close));
        }
        #endregion

    }
}
