/*
 * Modal dialog that renames one device server. OnShowDialog stores a copy of the server record,
 * fills the form from it and shows it. Submit rejects a blank or whitespace-only name. Only when
 * the name differs from the record's does Submit start a rename progress bar and send the new name
 * through the shared control on the sub tab page. Enter and Escape reach the form first and click
 * Submit or Cancel, each of which sets DialogResult and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObjectTable.Models;

namespace VelraNia
{
    public class Dlg_Rename : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.Label _flabName;
        private System.Windows.Forms.TextBox _ftxtName;
        private System.Windows.Forms.Label _flabMessage;

        /// <summary>
        /// Holds a value copy of the record passed to OnShowDialog, because NetUSBServers is a
        /// struct, so changes made here, such as the truncation in InitializeMember, do not reach
        /// the caller's copy.
        /// </summary>
        private MyCustomWinformControl.NetUSBServers m_businessObj;

        #region "note: the following procedure is required by the windows form designer"
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._flabName = new System.Windows.Forms.Label();
            this._ftxtName = new System.Windows.Forms.TextBox();
            this._flabMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(237, 65);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(337, 65);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _flabName
            // 
            this._flabName.Location = new System.Drawing.Point(2, 21);
            this._flabName.Name = "_flabName";
            this._flabName.Size = new System.Drawing.Size(100, 13);
            this._flabName.TabIndex = 0;
            this._flabName.Text = "Client Name:";
            this._flabName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _ftxtName
            // 
            this._ftxtName.Location = new System.Drawing.Point(111, 18);
            this._ftxtName.MaxLength = 12;
            this._ftxtName.Name = "_ftxtName";
            this._ftxtName.Size = new System.Drawing.Size(300, 20);
            this._ftxtName.TabIndex = 1;
            this._ftxtName.TextChanged += new System.EventHandler(this._ftxtName_TextChanged);
            this._ftxtName.KeyPress += new KeyPressEventHandler(_ftxtName_KeyPress);
            // 
            // _flabMessage
            // 
            this._flabMessage.AutoSize = true;
            this._flabMessage.ForeColor = System.Drawing.Color.Red;
            this._flabMessage.Location = new System.Drawing.Point(108, 41);
            this._flabMessage.Name = "_flabMessage";
            this._flabMessage.Size = new System.Drawing.Size(16, 13);
            this._flabMessage.TabIndex = 4;
            this._flabMessage.Text = "...";
            // 
            // Dlg_Rename
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 102);
            this.Controls.Add(this._flabMessage);
            this.Controls.Add(this._ftxtName);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._flabName);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_Rename";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_Rename";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_Rename_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region "Local Function"
        public Dlg_Rename()
        {
            this.InitializeComponent();
        }

        public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers businessObj)
        {
            
            // store the boarder infomation
            this.m_businessObj = businessObj;
            
            // it IS a good practice for a dialog box to init itself.
            this.InitializeMember();

            // Blocks until the form closes. The result is OK only after Submit, and Cancel after
            // Cancel, Escape or closing the window from its title bar.
            DialogResult ret = this.ShowDialog();
            return ret;
        }
        #endregion

        #region "UI event procedure"
        private void _fBtn_Submit_Click(object sender, System.EventArgs e)
        {
            String strMessage = String.Empty;

            if (String.IsNullOrEmpty(_ftxtName.Text.Trim()))
            {
                MessageBoxEx.Show(PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR,
                                PreDefine.STR_ERROR,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return;
            }

            // String.Compare is culture-sensitive and case-sensitive here, so a change of letter
            // case alone counts as a rename. The untrimmed text box contents are sent, not the
            // trimmed string tested above.
            if (String.Compare(this.m_businessObj.Name, _ftxtName.Text) != 0)
            {
                VelraNia.TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar(PreDefine.TASKITEM_RENAME, this.m_businessObj);

                VelraNia.TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetServerName(this.m_businessObj, _ftxtName.Text);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _fBtn_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region "internal function "
        private void InitializeMember()
        {            
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.DLG_RENAME_TXT;
            
            // Cuts the name to the text box's MaxLength of 12, so a 15-character name keeps its
            // first 12. This is needed because MaxLength only limits typing, not text assigned in
            // code.
            if (this.m_businessObj.Name.Length > 12)
            {
                this.m_businessObj.Name = this.m_businessObj.Name.Substring(0, 12);
            }

            this._ftxtName.Text  = this.m_businessObj.Name;

            this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            this._flabName.Text = PreDefine.STR_CLIENT_NAME + " :";
            // Clears the "..." placeholder set by the designer.
            this._flabMessage.Text = String.Empty;
        }
        #endregion

        /// <summary>
        /// Runs before the focused text box handles the key because KeyPreview is true.
        /// </summary>
        private void Dlg_Rename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this._fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                this._fBtn_Submit.PerformClick();
            }
        }

        private void _ftxtName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void _ftxtName_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
