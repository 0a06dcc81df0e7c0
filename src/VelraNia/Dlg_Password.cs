/*
 * Prompts for a password and checks it against the Password of the device object passed to
 * OnShowDialog. OnShowDialog stores that object, sets the localized captions and shows the form
 * modally. The result is OK when the text matches, No when it does not, and Cancel from the Cancel
 * button or Esc. A mismatch closes the prompt with no second try, while empty input shows an error
 * and keeps it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraNia
{
    /// <summary>
    /// Dlg_Password : 口令校验
    /// </summary>
    public partial class Dlg_Password : Form
    {
        #region // Member

        private MyCustomWinformControl.NetUSBServers m_businessObj;


        #endregion

        #region // Methods

        public Dlg_Password()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnShowDialog - 显示窗口
        /// </summary>
        public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers businessObj)
        {
            // This must be stored before ShowDialog, because the Submit handler reads its
            // Password.
            m_businessObj = businessObj;
            InitializeMember();
            DialogResult diaRlt = ShowDialog();
            return diaRlt;
        }

    
        /// <summary>
        /// Submit按钮的响应函数，验证委密码与窗口上的密码是否相同，如果相同，则返回OK，否则返回No。
        /// </summary>
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_ftxtPassword.Text))
            {
                MessageBoxEx.Show(PreDefine.STR_PASSWORD_EMPTY_ERROR, PreDefine.STR_ERROR,
                  MessageBoxButtons.OK, MessageBoxIcon.Error);

                _ftxtPassword.Text = String.Empty;
                _ftxtPassword.Focus();
                return; 
            }

            // String.Compare with no options is case-sensitive and returns 0 only for equal
            // strings, so "abc" against "ABC" gives No.
            if (String.Compare(_ftxtPassword.Text, m_businessObj.Password) == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBoxEx.Show(PreDefine.STR_PASSWORD_ILLEGAL_ERROR, PreDefine.STR_ERROR,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);

                DialogResult = DialogResult.No;
                Close();
            }
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 初始化成员
        /// </summary>
        private void InitializeMember()
        {
            Icon = VelraNiaTopLevel.GenericIcon;
            Text = PreDefine.DLG_PASSWORD_TXT;
            this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
            _flabPwd.Text = PreDefine.STR_PASSWORD + " :"; ;
            this._ftxtPassword.Text = String.Empty;
            this._ftxtPassword.Focus();
        }

        //Dlg_Password上的响应键盘函数，用来响应Esc键
        private void Dlg_Password_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys typed in child controls reach this handler because the form sets KeyPreview,
            // and PerformClick reuses the button handlers so the keyboard gives the same results
            // as the mouse.
            if (e.KeyCode == Keys.Escape)
            {
                _fBtn_Cancel.PerformClick();   //Esc.
            }
            
            if (e.KeyCode == Keys.Return)
            {
                _fBtn_Submit.PerformClick(); 
            }

        }
        #endregion

    }
}
