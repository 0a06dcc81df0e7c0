/*
 * Shows a modal table of computers that can serve as backup hosts and applies the administrator's
 * changes on submit. OnShowDialog fills the table by merging the online hosts that
 * ServiceClientAPI reports (minus the local machine) with the hosts already chosen as backup
 * hosts. It records each row's starting state in m_defHostCell. On Submit every row is matched by
 * name against that record, and only rows whose checkbox changed lead to an add or remove call on
 * the shared console control. Cancel has that control show its host info and then closes. A helper
 * thread can also disable the controls and close the form once
 * MyCustomWinformControl.m_bContinueMultiThread becomes true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using ObjectTable.Models;
using ObjectTable.Events;
using ObjectTable.Editors;

namespace VelraNia
{
    public class Dlg_BackupHost : Form
    {
        #region DELEGAT
        private delegate void InvokeMethodUpdateHostPCListDelegate();
        private delegate void InvokeMethodDelegate();
        #endregion

        #region MEMBER
        /// <summary>
        /// Static, so every instance of the dialog shares this one table control.
        /// </summary>
        public static Table m_obtHostPCEditlvi = new Table(); 
        /// <summary>
        /// Record of each row's checkbox, name and online state as first loaded; Submit compares
        /// the live checkboxes against it to find the rows the administrator changed.
        /// </summary>
        private List<BACKUP_HOST> m_defHostCell = new List<BACKUP_HOST>();
        /// <summary>
        /// Static, so only one wait thread is tracked across all instances; a second
        /// CreateWaitReplyThread call overwrites the reference.
        /// </summary>
        private static Thread m_WaitReplyThread = null;
        /// <summary>
        /// Column indexes into each row's Cells; InitColumnHeader_HostPC and UpdateHostPCList must
        /// create their columns and cells in this same order.
        /// </summary>
        private enum CELL_ID_BACKUPHOST_ENUM
        {
            ID_ENABLE = 0,
            ID_COMPUTER,
            ID_ALIVE,
        }
        private struct BACKUP_HOST
        {
            public bool bCheck;
            public string Computer;
            public bool IsAlive;
        }
        #endregion

        #region CONTROLS
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.Panel _fpanelBackupHost;
        private System.Windows.Forms.Label _flab_desc;
        #endregion

        public Dlg_BackupHost()
        {
            InitializeComponent();
        }

        #region PUBLIC FUNCTION
        /// <summary>
        /// Order matters: labels are set first, then the table is configured and placed in the
        /// panel, then the rows and m_defHostCell are filled before the modal loop starts. Returns
        /// the DialogResult that the button handlers set.
        /// </summary>
        public DialogResult OnShowDialog()
        {
            InitializeMember();
            InitializeHostPCListView();
            UpdateHostPCList();
            
            DialogResult rtn = ShowDialog();
            m_obtHostPCEditlvi.BeginEditing -= new CellEditEventHandler(m_obtHostPCEditlvi_BeginEditing);
            m_obtHostPCEditlvi.CellClick -= new CellMouseEventHandler(m_obtHostPCEditlvi_CellClick);
            return rtn;
        }
        #endregion

        #region GUI EVENT
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            bool bChecked = false;
            string strName = string.Empty;
            for(int i = 0 ; i < m_obtHostPCEditlvi.TableModel.Rows.Count ; i++)
            {
                // Reads the checkbox as it stands now, after any clicks by the user.
                bChecked = m_obtHostPCEditlvi.TableModel.Rows[i].Cells[(int)CELL_ID_BACKUPHOST_ENUM.ID_ENABLE].Checked;
                strName = m_obtHostPCEditlvi.TableModel.Rows[i].Cells[(int)CELL_ID_BACKUPHOST_ENUM.ID_COMPUTER].Text;

                // Names match ignoring case, and a row is acted on only when its checkbox differs
                // from the recorded state, so unchanged rows make no calls. Example: a host loaded
                // unchecked and now checked triggers AddWMSBackupHost; one loaded checked and now
                // unchecked triggers RemoveWMSBackupHost.
                foreach (BACKUP_HOST hostCell in m_defHostCell)
                {
                    if (string.Compare(hostCell.Computer, strName, true) == 0 &&
                        hostCell.bCheck != bChecked)
                    {
                        if( bChecked )
                        {
                            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_RunTask.Fullname = PreDefine.TASKITEM_BACKUP_HOST;

                            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.AddWMSBackupHost(strName);

                            CommFun.DebugTrace(string.Format("AddWMSBackupHost PC Name = {0}", strName));
                        }
                        else
                        {
                            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_RunTask.Fullname = PreDefine.TASKITEM_BACKUP_HOST;

                            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.RemoveWMSBackupHost(strName);

                            CommFun.DebugTrace(string.Format("RemoveWMSBackupHost PC Name = {0}", strName));
                        }
                    }
                }
            }
            // OK is set before Close so that ShowDialog hands it back to OnShowDialog.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            // Invoke called from the UI thread runs ShowWMSHostInfo synchronously, before the
            // dialog closes.
            this.Invoke(new InvokeMethodDelegate(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.ShowWMSHostInfo));

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control does. Escape
        /// acts as Cancel and Return acts as Submit, including Submit's add and remove calls.
        /// </summary>
        private void Dlg_BackupHost_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this._fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Return)
            {
                this._fBtn_Submit.PerformClick();
            }
        }
        #endregion

        private void InitializeMember()
        {
            Icon = VelraNiaTopLevel.GenericIcon;

            Text = PreDefine.TASKITEM_BACKUP_HOST;
            _flab_desc.Text = PreDefine.STR_BACKUP_HOST_DESC;
            _fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            _fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            // Starts with Submit and the table enabled.
            SetUIEnable(true);
        }

        /// <summary>
        /// Switches only Submit and the table; Cancel stays usable whatever bEnable is.
        /// </summary>
        private void SetUIEnable(bool bEnable)
        {
            _fBtn_Submit.Enabled = bEnable;
            m_obtHostPCEditlvi.Enabled = bEnable;
        }

        private void InitializeHostPCListView()
        {
            m_obtHostPCEditlvi.NoItemsText = PreDefine.STR_TABLE_NO_ITEM;
            m_obtHostPCEditlvi.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right;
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
            // A fresh TableModel each time drops any rows left in the shared static table from an
            // earlier showing.
            m_obtHostPCEditlvi.TableModel = new ObjectTable.Models.TableModel();
            m_obtHostPCEditlvi.TableModel.RowHeight = 18;
            m_obtHostPCEditlvi.BeginEditing += new CellEditEventHandler(m_obtHostPCEditlvi_BeginEditing);
            m_obtHostPCEditlvi.CellClick += new CellMouseEventHandler(m_obtHostPCEditlvi_CellClick);

            InitColumnHeader_HostPC();

            // Dock Fill makes the table fill _fpanelBackupHost, so the Location and Size set above
            // do not decide its final bounds.
            m_obtHostPCEditlvi.Dock = DockStyle.Fill;
            this._fpanelBackupHost.Controls.Add(m_obtHostPCEditlvi);
        }

        private void InitColumnHeader_HostPC()
        {
            // Column 0 is a bare checkbox with no caption; the two text columns below are
            // read-only, so this checkbox is what the user changes.
            CheckBoxColumn colEnable = new CheckBoxColumn();
            colEnable.Alignment = ColumnAlignment.Center;
            colEnable.CheckStyle = CheckBoxColumnStyle.CheckBox;
            colEnable.DrawText = false;
            colEnable.Text = string.Empty;
            colEnable.Width = 30;

            TextColumn colHostName = new TextColumn();
            colHostName.Alignment = ColumnAlignment.Left;
            colHostName.Editable = false;
            colHostName.Text = PreDefine.HostListColItem_Name;
            colHostName.ToolTipText = PreDefine.HostListColItem_Name;
            colHostName.Width = 300;

            TextColumn colIsAlive = new TextColumn();
            colIsAlive.Alignment = ColumnAlignment.Left;
            colIsAlive.Editable = false;
            colIsAlive.Text = "Alive";
            colIsAlive.ToolTipText = "Alive";
            colIsAlive.Width = 80;

            m_obtHostPCEditlvi.ColumnModel = new ColumnModel(new Column[] {
                                                                            colEnable,
                                                                            colHostName,
                                                                            colIsAlive});
        }

        private void m_obtHostPCEditlvi_BeginEditing(object sender, CellEditEventArgs e)
        {
            if (e.Editor is ComboBoxCellEditor)
            {
                int selectedRow = e.Column;
            }
        }

        /// <summary>
        /// Reacts only to clicks in the checkbox column. When the clicked row's box reads
        /// unchecked, every row's box is set unchecked; when it reads checked, the other rows are
        /// left as they are. Exceptions are only traced.
        /// </summary>
        void m_obtHostPCEditlvi_CellClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                if (e.Column == (int)CELL_ID_BACKUPHOST_ENUM.ID_ENABLE)
                {
                    int nIndex = e.Row;
                    bool bChk = m_obtHostPCEditlvi.TableModel.Rows[nIndex].Cells[(int)CELL_ID_BACKUPHOST_ENUM.ID_ENABLE].Checked;
                    CommFun.DebugTrace(string.Format("selection nIndex = {0}, {1}", nIndex, bChk.ToString()));

                    if(false == bChk)
                    {
                        for (int i = 0 ; i < m_obtHostPCEditlvi.TableModel.Rows.Count ; ++i)
                        {                        
                            m_obtHostPCEditlvi.TableModel.Rows[i].Cells[(int)CELL_ID_BACKUPHOST_ENUM.ID_ENABLE].Checked = bChk;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", err));
            }
        }
        
        /// <summary>
        /// Returns the names of the online hosts that ServiceClientAPI reports, leaving out this
        /// machine. An error from either call shows a message box and does not stop the method: a
        /// failed entry is skipped and the rest are still read. The loop runs over whatever count
        /// is in uAliveHostCount, which starts at 0.
        /// </summary>
        public List<string> DisplayAliveHost()
        {
            int nRet = -1;
            uint uAliveHostCount = 0;
            string strLogContent = string.Empty;
            string strHostName = string.Empty;
            ServiceClientAPI.HostName cAliveHost;
            List<string> pcList = new List<string>();

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                nRet = ServiceClientAPI.est_get_wms_host_info_count(out uAliveHostCount);
                if (nRet < 0)
                {
                    strLogContent = string.Format("est_get_wms_host_info_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CommFun.DebugTrace(string.Format("Alive Host PC Count = {0}, nRet = {1}", uAliveHostCount, nRet));
                }
            }
            catch (Exception ee)
            {
                strLogContent = string.Format("est_get_wms_host_info_count Exception = {0}", ee);
                MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            pcList.Clear();
            for (uint uIndex = 0; uIndex < uAliveHostCount; ++uIndex)
            {
                try
                {
                    byte bIsSelected = 0;
                    nRet = ServiceClientAPI.est_get_wms_host_info(uIndex, out cAliveHost, out bIsSelected);
                    if (nRet < 0)
                    {
                        strLogContent = string.Format("est_get_wms_host_info, nRet = {0}", nRet);
                        MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Decodes the fixed-size name buffer with the system's default ANSI code
                        // page and strips NUL padding from both ends.
                        strHostName = Encoding.Default.GetString(cAliveHost.ch_host_name);
                        strHostName = strHostName.Trim('\0');
                        // Compares with the local host name exactly and case-sensitively; a
                        // matching name is never added.
                        if(true != (strHostName == CommFun.GetLocalHostName()) )
                        {
                            pcList.Add(strHostName);
                            CommFun.DebugTrace(string.Format("Alive Host PC Name = {0} | {1}", uIndex, strHostName));
                        }
                    }
                }
                catch (Exception ee)
                {
                    strLogContent = string.Format("est_get_wms_host_info Exception = {0}", ee);
                    MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
            return pcList;
        }
        
        /// <summary>
        /// Returns the hosts currently chosen as backup hosts. It handles errors and decodes names
        /// the same way as DisplayAliveHost, but it does not leave out the local machine.
        /// </summary>
        private List<string> DisplayBackupHost()
        {
            int nRet = -1;
            uint uWMSBackupHostCount = 0;
            string strLogContent = string.Empty;
            string strHostName = string.Empty;
            ServiceClientAPI.HostName cWMSBackupHost;
            List<string> pcList = new List<string>();

            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                nRet = ServiceClientAPI.est_get_wms_backup_host_count(out uWMSBackupHostCount);
                if (nRet < 0)
                {
                    strLogContent = string.Format("est_get_wms_backup_host_count, nRet = {0}", nRet);
                    MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CommFun.DebugTrace(string.Format("Backup Host PC Count = {0}, nRet = {1}", uWMSBackupHostCount, nRet));
                }
            }
            catch (Exception ee)
            {
                strLogContent = string.Format("est_get_wms_backup_host_count Exception = {0}", ee);
                MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            pcList.Clear();
            for (uint uIndex = 0; uIndex < uWMSBackupHostCount; ++uIndex)
            {
                try
                {
                    nRet = ServiceClientAPI.est_get_wms_backup_host(uIndex, out cWMSBackupHost);
                    if (nRet < 0)
                    {
                        strLogContent = string.Format("est_get_wms_backup_host, nRet = {0}", nRet);
                        MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        strHostName = Encoding.Default.GetString(cWMSBackupHost.ch_host_name);
                        strHostName = strHostName.Trim('\0');
                        pcList.Add(strHostName);

                        CommFun.DebugTrace(string.Format("Backup Host PC Name = {0} | {1}", uIndex, strHostName));
                    }
                }
                catch (Exception ee)
                {
                    strLogContent = string.Format("est_get_wms_backup_host Exception = {0}", ee);
                    MessageBoxEx.Show(strLogContent, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
            return pcList;
        }

        /// <summary>
        /// Builds the table rows and m_defHostCell from the union of online and backup hosts. A
        /// row's checkbox starts checked when its host is already a backup host, and its Alive cell
        /// reads True or False depending on whether the host is in the online list.
        /// </summary>
        private void UpdateHostPCList()
        {
            string Mac = string.Empty,
                IP = string.Empty,
                Mask = string.Empty,
                Computer = string.Empty;            
            bool Check = false,
                IsAlive = false;
            List<string> MergeComputers = new List<string>();
            
            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
            try
            {
                List<string> AliveComputers = DisplayAliveHost();
                List<string> AddedComputers = DisplayBackupHost();

                m_obtHostPCEditlvi.BeginUpdate();

                MergeComputers = AliveComputers.Concat(AddedComputers).ToList();
                // Removes repeated names using exact, case-sensitive matching and keeps the first
                // occurrence. Example: online [A, B] and backup [B, C] merge to [A, B, B, C]; at i
                // = 1, B's first index 1 differs from its last index 2, so index 2 is removed,
                // leaving [A, B, C].
                for (int i = 0; i < MergeComputers.Count ; ++i)
                {
                    if (MergeComputers.IndexOf(MergeComputers[i]) != MergeComputers.LastIndexOf(MergeComputers[i]))
                    {
                        MergeComputers.RemoveAt(MergeComputers.LastIndexOf(MergeComputers[i]));
                    }
                }

                for (int i = 0; i < MergeComputers.Count; i++)
                {
                    // In that example A is alive and unchecked, B is alive and checked, and C is
                    // checked but shown as not alive.
                    IsAlive = AliveComputers.Contains(MergeComputers[i]);
                    Check   = AddedComputers.Contains(MergeComputers[i]);

                    // Cells follow CELL_ID_BACKUPHOST_ENUM order: a checkbox holding Check with no
                    // text, the name, then the True/False text.
                    Cell[] cells = 
                        {
                            new Cell(null, Check),
                            new Cell(MergeComputers[i]),
                            new Cell(IsAlive.ToString())
                        };

                    Row row = new Row();
                    row.Cells.AddRange(cells);
                    m_obtHostPCEditlvi.TableModel.Rows.Add(row);

                    BACKUP_HOST hostCell;
                    hostCell = new BACKUP_HOST();
                    hostCell.bCheck = Check;
                    hostCell.Computer = MergeComputers[i];
                    hostCell.IsAlive = IsAlive;
                    m_defHostCell.Add(hostCell);

                    CommFun.DebugTrace(string.Format("Merge Host PC Name = {0} | {1} | {2} | {3}", i, Check.ToString(), MergeComputers[i], IsAlive.ToString()));
                }

                m_obtHostPCEditlvi.EndUpdate();
            }
            catch(Exception ee)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ee));
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }

        /// <summary>
        /// Disables Submit and the table first, then starts WaitReplyThread, which closes the
        /// dialog once the console control's flag is set.
        /// </summary>
        private void CreateWaitReplyThread()
        {
            SetUIEnable(false);

            m_WaitReplyThread = new Thread(this.WaitReplyThread);
            m_WaitReplyThread.Start();
        }

        /// <summary>
        /// Gives the thread 100 ms to finish; if it has not finished, interrupts it and then aborts
        /// it. Does nothing when no thread was ever started.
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
        /// Runs off the UI thread. It waits one second, then polls
        /// MyCustomWinformControl.m_bContinueMultiThread every 300 ms until it is true. It then
        /// passes Close to the UI thread through Invoke, because the form must be closed on the
        /// thread that owns it.
        /// </summary>
        private void WaitReplyThread()
        {
            Thread.Sleep(1 * 1000);
            while (MyCustomWinformControl.m_bContinueMultiThread == false)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                Thread.Sleep(300);
            }
            this.Invoke(new Action(this.Close));//Auto Close Window
        }

        #region DESIGNER
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: wires the button Click handlers and KeyDown, and turns on KeyPreview
        /// for KeyDown. InitializeMember later replaces the form, label and button texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fpanelBackupHost = new System.Windows.Forms.Panel();
            this._flab_desc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(257, 385);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(357, 385);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _fpanelBackupHost
            // 
            this._fpanelBackupHost.Location = new System.Drawing.Point(12, 35);
            this._fpanelBackupHost.Name = "_fpanelBackupHost";
            this._fpanelBackupHost.Size = new System.Drawing.Size(420, 342);
            this._fpanelBackupHost.TabIndex = 3;
            // 
            // _flab_desc
            // 
            this._flab_desc.AutoSize = true;
            this._flab_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._flab_desc.Location = new System.Drawing.Point(12, 12);
            this._flab_desc.Name = "_flab_desc";
            this._flab_desc.Size = new System.Drawing.Size(46, 13);
            this._flab_desc.TabIndex = 5;
            this._flab_desc.Text = "desc...";
            // 
            // Dlg_BackupHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 422);
            this.Controls.Add(this._flab_desc);
            this.Controls.Add(this._fpanelBackupHost);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_BackupHost";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_BackupHost";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_BackupHost_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
