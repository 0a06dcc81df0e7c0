namespace VelraNia
{
    partial class Dlg_Password
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._ftxtPassword = new System.Windows.Forms.TextBox();
            this._flabPwd = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(187, 52);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(60, 25);
            this._fBtn_Cancel.TabIndex = 3;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(97, 52);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(60, 25);
            this._fBtn_Submit.TabIndex = 2;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _ftxtPassword
            // 
            this._ftxtPassword.Location = new System.Drawing.Point(97, 24);
            this._ftxtPassword.MaxLength = 6;
            this._ftxtPassword.Name = "_ftxtPassword";
            this._ftxtPassword.PasswordChar = '●';
            this._ftxtPassword.Size = new System.Drawing.Size(150, 20);
            this._ftxtPassword.TabIndex = 1;
            // 
            // _flabPwd
            // 
            this._flabPwd.AutoSize = true;
            this._flabPwd.Location = new System.Drawing.Point(22, 27);
            this._flabPwd.Name = "_flabPwd";
            this._flabPwd.Size = new System.Drawing.Size(56, 13);
            this._flabPwd.TabIndex = 0;
            this._flabPwd.Text = "Password:";
            // 
            // Dlg_Password
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 89);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.Controls.Add(this._ftxtPassword);
            this.Controls.Add(this._flabPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_Password";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_Password_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox _ftxtPassword;
        private System.Windows.Forms.Label _flabPwd;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;
    }
}
