namespace VelraNia
{
    partial class Dlg_UpdateFW
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._flabUpdating = new System.Windows.Forms.Label();
            this._fBtn_Browse = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._ftxtFileName = new System.Windows.Forms.TextBox();
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._flabName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _flabUpdating
            // 
            this._flabUpdating.AutoSize = true;
            this._flabUpdating.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this._flabUpdating.ForeColor = System.Drawing.Color.Red;
            this._flabUpdating.Location = new System.Drawing.Point(114, 46);
            this._flabUpdating.Name = "_flabUpdating";
            this._flabUpdating.Size = new System.Drawing.Size(68, 12);
            this._flabUpdating.TabIndex = 4;
            this._flabUpdating.Text = "Updating...";
            this._flabUpdating.Visible = false;
            // 
            // _fBtn_Browse
            // 
            this._fBtn_Browse.Location = new System.Drawing.Point(522, 23);
            this._fBtn_Browse.Name = "_fBtn_Browse";
            this._fBtn_Browse.Size = new System.Drawing.Size(29, 25);
            this._fBtn_Browse.TabIndex = 2;
            this._fBtn_Browse.Text = "...";
            this._fBtn_Browse.UseVisualStyleBackColor = true;
            this._fBtn_Browse.Click += new System.EventHandler(this._fBtn_Browse_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(476, 60);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 4;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _ftxtFileName
            // 
            this._ftxtFileName.Location = new System.Drawing.Point(116, 23);
            this._ftxtFileName.Name = "_ftxtFileName";
            this._ftxtFileName.Size = new System.Drawing.Size(400, 20);
            this._ftxtFileName.TabIndex = 1;
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(368, 60);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 3;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _flabName
            // 
            this._flabName.Location = new System.Drawing.Point(2, 27);
            this._flabName.Name = "_flabName";
            this._flabName.Size = new System.Drawing.Size(110, 13);
            this._flabName.TabIndex = 0;
            this._flabName.Text = "Update File:";
            this._flabName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Dlg_UpdateFW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 97);
            this.Controls.Add(this._flabUpdating);
            this.Controls.Add(this._fBtn_Browse);
            this.Controls.Add(this._ftxtFileName);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._flabName);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_UpdateFW";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_UpdateFW";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_UpdateFW_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox _ftxtFileName;
        private System.Windows.Forms.Label _flabName;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
        private System.Windows.Forms.Button _fBtn_Browse;
        private System.Windows.Forms.Label _flabUpdating;
    }
}
