using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static VelraNia.MyCustomWinformControl;

namespace VelraNia
{
    /// <summary>
    /// set the location of the station.
    /// </summary>
    public class Dlg_SetLocation : Form
    {
        #region "fields"
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// form button - Submit
        /// </summary>
        private Button _fBtn_Submit;
        /// <summary>
        /// form button - Cancel
        /// </summary>
        private Button _fBtn_Cancel;
        /// <summary>
        /// label - name
        /// </summary>
        private Label _flabName;
        /// <summary>
        /// textbox - name
        /// </summary>
        private TextBox _ftxtName;
        /// <summary>
        /// label - message
        /// </summary>
        private Label _flabMessage;
        private NetUSBServers m_businessObj;
        private string m_shownLocation;
        #endregion

        #region "override method"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed;
        /// otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing; base.Dispose always runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
      
        #region "form control component setting"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this._fBtn_Submit.Location = new System.Drawing.Point(235, 65);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(335, 65);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _flabName
            // 
            this._flabName.Location = new System.Drawing.Point(2, 19);
            this._flabName.Name = "_flabName";
            this._flabName.Size = new System.Drawing.Size(120, 13);
            this._flabName.TabIndex = 0;
            this._flabName.Text = "Location Name:";
            this._flabName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _ftxtName
            // 
            this._ftxtName.Location = new System.Drawing.Point(130, 16);
            this._ftxtName.MaxLength = 20;
            this._ftxtName.Name = "_ftxtName";
            this._ftxtName.Size = new System.Drawing.Size(280, 20);
            this._ftxtName.TabIndex = 1;
            this._ftxtName.TextChanged += new System.EventHandler(this._ftxtName_TextChanged);
            this._ftxtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._ftxtName_KeyPress);
            // 
            // _flabMessage
            // 
            this._flabMessage.AutoSize = true;
            this._flabMessage.ForeColor = System.Drawing.Color.Red;
            this._flabMessage.Location = new System.Drawing.Point(98, 39);
            this._flabMessage.Name = "_flabMessage";
            this._flabMessage.Size = new System.Drawing.Size(16, 13);
            this._flabMessage.TabIndex = 3;
            this._flabMessage.Text = "...";
            // 
            // Dlg_SetLocation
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
            this.Name = "Dlg_SetLocation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_Location";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_Rename_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
        #region "method"
        /// <summary>
        /// Public constructor.
        /// </summary>
        public Dlg_SetLocation()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// On load the dialog box, pass some parameters.
        /// </summary>
        /// <param name="businessObj">business object for each station.</param>
        /// <returns>user's choice.</returns>
        public DialogResult OnShowDialog(NetUSBServers businessObj)
        {
            this.m_businessObj = businessObj;
            // Must run after m_businessObj is set, because InitializeMember reads its Location.
            this.InitializeMember();
            DialogResult result = this.ShowDialog();
            return result;
        }

        /// <summary>
        /// submit the new location.
        /// </summary>
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            // Ordinal, case-sensitive comparison: a change in letter case alone counts as a new
            // name and is sent. Since the shown Location was cut to 20 characters on load, an
            // untouched box always compares equal and nothing is sent.
            if (String.Compare(this.m_shownLocation, this._ftxtName.Text) != 0) {
                // The progress bar is created before the request is sent, so the task item exists
                // when the set-location work reports on it.
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar
                (PreDefine.TASKITEM_SETLOCATION, this.m_businessObj);

                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetServerSetLocation
                (this.m_businessObj, this._ftxtName.Text);
            }
            // OK is returned whether or not the name changed, so the caller cannot tell from the
            // result if anything was sent.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// cancel.
        /// </summary>
        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// method to initialize the member
        /// </summary>
        void InitializeMember()
        {
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.DLG_SETLOCATION_TXT;
            // Cuts only the text shown, so the stored Location on the business object stays whole.
            // The limit matches the textbox MaxLength of 20; e.g. a 25-character name keeps
            // characters 0 to 19.
            this.m_shownLocation = this.m_businessObj.Location;
            if (this.m_shownLocation.Length > 20) {
                this.m_shownLocation = this.m_shownLocation.Substring(0, 20);
            }
            this._ftxtName.Text = this.m_shownLocation;
            this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            this._flabName.Text = PreDefine.STR_LOCATION_NAME + " :";
            this._flabMessage.Text = String.Empty;
        }
        /// <summary>
        /// handle some button key.
        /// </summary>
        private void Dlg_Rename_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape and Enter before the textbox does; Enter
            // therefore submits from inside the textbox.
            if (e.KeyCode == Keys.Escape) {
                this._fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Enter) {
                this._fBtn_Submit.PerformClick();
            }
        }

    #endregion

        private void _ftxtName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void _ftxtName_TextChanged(object sender, EventArgs e)
        {
            
        }
    }
}
