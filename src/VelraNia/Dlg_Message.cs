/*
 * The identify dialog: while a station is being identified it shows which one and a Cancel
 * button. Cancel (or Esc, or closing the window) ends with DialogResult.Cancel, on which the
 * caller sends the stop-identify task. OnClose closes it from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraNia
{
    public class Dlg_Message : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _flabMessage;
        private System.Windows.Forms.Button _fBtn_Cancel;

        #region "note: the following procedure is required by the windows form designer"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._flabMessage = new System.Windows.Forms.Label();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _flabMessage
            // 
            this._flabMessage.Location = new System.Drawing.Point(12, 12);
            this._flabMessage.Name = "_flabMessage";
            this._flabMessage.Size = new System.Drawing.Size(320, 80);
            this._flabMessage.TabIndex = 0;
            this._flabMessage.Text = "...";
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._fBtn_Cancel.Location = new System.Drawing.Point(257, 100);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 1;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            // 
            // Dlg_Message
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._fBtn_Cancel;
            this.ClientSize = new System.Drawing.Size(344, 137);
            this.Controls.Add(this._flabMessage);
            this.Controls.Add(this._fBtn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_Message";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_Message";
            this.ResumeLayout(false);
        }
        #endregion

        #region "Local Function"
        public Dlg_Message()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the station's name, IP and MAC modally until Cancel or OnClose.
        /// </summary>
        public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers station)
        {
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.TASKITEM_IDENTIFY_CLIENT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            this._flabMessage.Text = String.Format(PreDefine.STR_CANCEL_IDENTIFY_CLIENT,
                                                   station.Name.Trim(),
                                                   CommFun.Uint2IPaddress(station.IP),
                                                   CommFun.Uint2MacAddress(station.MAC));

            return this.ShowDialog();
        }

        /// <summary>
        /// Closes the dialog from code with the result of the identify request (the failure path
        /// passes false). It ends as Cancel all the same, so the caller sends the stop-identify
        /// task: only that task gives the rows and check boxes back (StopProgressBar).
        /// </summary>
        public void OnClose(bool bResult)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
