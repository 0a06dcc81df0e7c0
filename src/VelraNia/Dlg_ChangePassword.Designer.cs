namespace VelraNia
{
    partial class Dlg_ChangePassword
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this._flabPwd = new System.Windows.Forms.Label();
            this._flabConfirmPwd = new System.Windows.Forms.Label();
            this._ftxtPassword = new System.Windows.Forms.TextBox();
            this._ftxtConfirmPassword = new System.Windows.Forms.TextBox();
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _flabPwd
            // 
            this._flabPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._flabPwd.Location = new System.Drawing.Point(8, 18);
            this._flabPwd.Name = "_flabPwd";
            this._flabPwd.Size = new System.Drawing.Size(120, 13);
            this._flabPwd.TabIndex = 0;
            this._flabPwd.Text = "New Password:";
            this._flabPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _flabConfirmPwd
            // 
            this._flabConfirmPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._flabConfirmPwd.Location = new System.Drawing.Point(8, 46);
            this._flabConfirmPwd.Name = "_flabConfirmPwd";
            this._flabConfirmPwd.Size = new System.Drawing.Size(120, 13);
            this._flabConfirmPwd.TabIndex = 1;
            this._flabConfirmPwd.Text = "Confirm New Password:";
            this._flabConfirmPwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _ftxtPassword
            // 
            this._ftxtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._ftxtPassword.Location = new System.Drawing.Point(129, 18);
            this._ftxtPassword.MaxLength = 6;
            this._ftxtPassword.Name = "_ftxtPassword";
            this._ftxtPassword.PasswordChar = '*';
            this._ftxtPassword.Size = new System.Drawing.Size(123, 20);
            this._ftxtPassword.TabIndex = 1;
            this._ftxtPassword.UseSystemPasswordChar = true;
            this._ftxtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ftxtPassword_KeyDown);
            // 
            // _ftxtConfirmPassword
            // 
            this._ftxtConfirmPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._ftxtConfirmPassword.Location = new System.Drawing.Point(129, 46);
            this._ftxtConfirmPassword.MaxLength = 6;
            this._ftxtConfirmPassword.Name = "_ftxtConfirmPassword";
            this._ftxtConfirmPassword.PasswordChar = '*';
            this._ftxtConfirmPassword.Size = new System.Drawing.Size(123, 20);
            this._ftxtConfirmPassword.TabIndex = 2;
            this._ftxtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(130, 84);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(51, 23);
            this._fBtn_Submit.TabIndex = 3;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(199, 84);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(51, 23);
            this._fBtn_Cancel.TabIndex = 4;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // Dlg_ChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(261, 118);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.Controls.Add(this._ftxtPassword);
            this.Controls.Add(this._ftxtConfirmPassword);
            this.Controls.Add(this._flabPwd);
            this.Controls.Add(this._flabConfirmPwd);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_ChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_ChangePassword";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_ChangePassword_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _flabPwd;
        private System.Windows.Forms.Label _flabConfirmPwd;
        private System.Windows.Forms.TextBox _ftxtPassword;
        private System.Windows.Forms.TextBox _ftxtConfirmPassword;
        private System.Windows.Forms.Button _fBtn_Submit;
        private System.Windows.Forms.Button _fBtn_Cancel;

    }
}
