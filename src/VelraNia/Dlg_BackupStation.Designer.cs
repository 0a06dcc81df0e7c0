namespace VelraNia
{
    partial class Dlg_BackupStation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.Panel _fpanelBackupStation;
        private System.Windows.Forms.Label _flab_desc;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fpanelBackupStation = new System.Windows.Forms.Panel();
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
            this._fBtn_Submit.Click +=  _fBtn_Submit_Click;
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(357, 385);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += _fBtn_Cancel_Click;
            // 
            // _fpanelBackupStation
            // 
            this._fpanelBackupStation.Location = new System.Drawing.Point(12, 35);
            this._fpanelBackupStation.Name = "_fpanelBackupStation";
            this._fpanelBackupStation.Size = new System.Drawing.Size(420, 342);
            this._fpanelBackupStation.TabIndex = 3;
            // 
            // _flab_desc
            // 
            this._flab_desc.AutoSize = true;
            this._flab_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._flab_desc.Location = new System.Drawing.Point(12, 12);
            this._flab_desc.Name = "_flab_desc";
            this._flab_desc.Size = new System.Drawing.Size(46, 13);
            this._flab_desc.TabIndex = 4;
            this._flab_desc.Text = "desc...";
            // 
            // Dlg_BackupStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 422);
            this.Controls.Add(this._flab_desc);
            this.Controls.Add(this._fpanelBackupStation);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_BackupStation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_BackupStation";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_BackupStation_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
