/*
 * Collects a new password twice and, when the entries agree, hands it to the shared station
 * control, which first shows a progress indicator and then sends the password for the stored
 * server object. Callers must use OnShowDialog, which stores that object and clears the boxes
 * before the modal loop starts. Submit runs the check and closes only on success; on failure the
 * dialog stays open with the first box selected. Because KeyPreview is set, the form sees Escape
 * and Return before the text boxes do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraNia
{
    public partial class Dlg_ChangePassword : Form
    {
        /// <summary>
        /// Server object the password is applied to; only OnShowDialog sets it, so calling
        /// ShowDialog directly leaves it null.
        /// </summary>
        MyCustomWinformControl.NetUSBServers m_businessObj;

        public Dlg_ChangePassword()
        {
            InitializeComponent();
        }

        public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers businessObj)
        {
            m_businessObj = businessObj;

            // Runs before ShowDialog so each opening starts with empty boxes and the localized
            // captions.
            InitializeMember();

            DialogResult result = this.ShowDialog();
            return result;
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            if (ComparePasswordBox())
            {
                // The progress indicator is created before the password is sent, so it exists
                // while the send runs.
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar(PreDefine.TASKITEM_CHANGEPWD, m_businessObj);
                TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetServerPassword(m_businessObj, this._ftxtPassword.Text);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this._ftxtPassword.SelectAll();
                this._ftxtPassword.Focus();
                // Returning here skips Close, so the user can correct the entries and submit
                // again.
                return;
            }

            this.Close();
        }

        private void InitializeMember()
        {
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.DLG_CHANGEPASSWORD_TXT;
            this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            this._flabPwd.Text = PreDefine.STR_NEW_PASSWORD + " :";
            this._flabConfirmPwd.Text = PreDefine.STR_CONFIRM_PASSWORD + " :";
            this._ftxtPassword.Text = string.Empty;
            this._ftxtConfirmPassword.Text = string.Empty;

            this._ftxtPassword.Focus();
        }

        private bool ComparePasswordBox()
        {
            string newPassword = this._ftxtPassword.Text;
            string confirmPassword = this._ftxtConfirmPassword.Text;

            // Both boxes empty asks whether to reset; answering Yes falls through to the
            // comparison, where "" equals "" and the empty password is accepted. If only one box
            // is empty, no prompt appears and the mismatch error follows.
            if (string.IsNullOrEmpty(newPassword) && string.IsNullOrEmpty(confirmPassword))
            {
                DialogResult answer = MessageBoxEx.Show(PreDefine.STR_RESET_PASSWORD, PreDefine.STR_WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (answer == DialogResult.No)
                {
                    _ftxtPassword.SelectAll();
                    _ftxtPassword.Focus();
                    return false;
                }
            }
            // Case-sensitive, so "abc" and "abC" count as different and raise the error.
            if (string.Compare(newPassword, confirmPassword) == 0)
            {
                return true;
            }

            MessageBoxEx.Show(PreDefine.STR_COMPARE_PASSWORD_ERROR, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void Dlg_ChangePassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this._fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Return && !this._ftxtPassword.Focused)
            {
                this._fBtn_Submit.PerformClick();
            }
        }

        private void _ftxtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the first box moves to the confirmation box.
            if (e.KeyCode == Keys.Return)
            {
                _ftxtConfirmPassword.SelectAll();
                _ftxtConfirmPassword.Focus();
            }
        }

        private void _ftxtConfirmPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _fBtn_Cancel.PerformClick();
            }
            if (e.KeyCode == Keys.Return)
            {
                _fBtn_Submit.PerformClick();
            }
        }
    }
}
