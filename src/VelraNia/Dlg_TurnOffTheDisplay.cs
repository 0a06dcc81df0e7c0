/*
 * Shows a modal dialog that reads a thin-client station's display power-saving timeout, lets the
 * user pick a preset, and sends the choice back. OnShowDialog sends the read request, opens a
 * progress bar, and starts a background thread with Submit and the list disabled. That thread
 * waits on the shared m_bContinueMultiThread flag, fetches the reply, and invokes
 * TriggerUI_ComboBoxValueList on the UI thread, which maps it to a list index and re-enables the
 * controls. Submit maps the index back to a POWERSAVING_VALUE and sends its low-order byte. Both
 * switches must follow the order of PreDefine.TURNOFF_DISPLAY_VALUE_STR.
 */
using ObjectTable.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VelraNia
{
    public class Dlg_TurnOffTheDisplay : Form
    {
        #region UI Using
        private IContainer components = null;
        private Button _fBtn_Submit;
        private Button _fBtn_Cancel;
        private ComboBox _fComboBox;
        #endregion

        /// <summary>
        /// Holds the station passed to OnShowDialog so that Submit sends the new value to the same
        /// station that was queried.
        /// </summary>
        private MyCustomWinformControl.NetUSBServers m_businessObj;
        /// <summary>
        /// Because this field is static, every instance of the dialog shares it, and opening a new
        /// dialog overwrites the reference.
        /// </summary>
        private static Thread m_WaitReplyThread;
        /// <summary>
        /// Set once the dialog has closed, so the worker stops polling and skips the UI update.
        /// </summary>
        private volatile bool m_bStopWaitReply;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form
        /// <summary>
        /// The button and window texts set here are replaced later by InitializeMember.
        /// </summary>
        private void InitializeComponent()
        {
            this._fBtn_Submit = new System.Windows.Forms.Button();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _fBtn_Submit
            // 
            this._fBtn_Submit.Location = new System.Drawing.Point(33, 46);
            this._fBtn_Submit.Name = "_fBtn_Submit";
            this._fBtn_Submit.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Submit.TabIndex = 1;
            this._fBtn_Submit.Text = "Submit";
            this._fBtn_Submit.UseVisualStyleBackColor = true;
            this._fBtn_Submit.Click += new System.EventHandler(this._fBtn_Submit_Click);
            // 
            // _fBtn_Cancel
            // 
            this._fBtn_Cancel.Location = new System.Drawing.Point(133, 46);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 2;
            this._fBtn_Cancel.Text = "Cancel";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            // 
            // _fComboBox
            // 
            this._fComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fComboBox.FormattingEnabled = true;
            this._fComboBox.Location = new System.Drawing.Point(12, 6);
            this._fComboBox.Name = "_fComboBox";
            this._fComboBox.Size = new System.Drawing.Size(196, 21);
            this._fComboBox.TabIndex = 4;
            this._fComboBox.SelectedIndexChanged += new System.EventHandler(this._fComboBox_KB_SelectedIndexChanged);
            // 
            // Dlg_TurnOffTheDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 83);
            this.Controls.Add(this._fComboBox);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fBtn_Submit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_TurnOffTheDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dlg_TurnOffTheDisplay";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_TurnOffTheDisplay_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

        public Dlg_TurnOffTheDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The request goes out before the thread starts. The list is filled after the thread
        /// starts, but the thread sleeps at least one second before reading the reply. Its Invoke
        /// also needs the window handle, which ShowDialog creates.
        /// </summary>
        public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers businessObj)
        {
            m_businessObj = businessObj;
            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SendGetDisplayPowersavingValue(businessObj);
            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBarEx(PreDefine.TASKITEM_TURN_OFF_DISPLAY);
            CreateWaitReplyThread();
            LoadComboBoxValueList();
            InitializeMember();

            // Blocks until a button handler sets DialogResult and closes the form.
            DialogResult dlgResult = this.ShowDialog();
            m_bStopWaitReply = true;
            return dlgResult;
        }

        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
            // Holds the four bytes of the chosen POWERSAVING_VALUE; only byte 0 is sent.
            byte[] byCurrentIndex = getGetCurrentIndex();
            CommFun.DebugTrace(
                DEBUG_TAG.HIGHLIGHT, string.Format(">>>>> _fBtn_Submit_Click {0}", byCurrentIndex[0]));

            // The progress bar is opened before the set command is issued.
            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar(PreDefine.TASKITEM_TURN_OFF_DISPLAY, m_businessObj);
            TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetDisplayPowersavingValue(m_businessObj, byCurrentIndex[0]);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the focused control does. PerformClick
        /// raises no Click on a disabled button, so Return does nothing until the reply re-enables
        /// Submit.
        /// </summary>
        private void Dlg_TurnOffTheDisplay_KeyDown(object sender, KeyEventArgs e)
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

        private void InitializeMember()
        {
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.TASKITEM_TURN_OFF_DISPLAY;
            this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;
            this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
        }

        /// <summary>
        /// Cancel stays enabled, so the user can leave while the reply is pending.
        /// </summary>
        private void SetUIEnable(bool bEnable)
        {
            _fBtn_Submit.Enabled = bEnable;
            _fComboBox.Enabled = bEnable;
        }

        #region Wait Reply from Thin-client
        /// <summary>
        /// The controls are disabled before the thread starts, so a reply cannot re-enable them
        /// before they have been disabled.
        /// </summary>
        private void CreateWaitReplyThread()
        {
            SetUIEnable(false);
            m_WaitReplyThread =    new Thread(new ThreadStart(WaitReplyThread));
            m_WaitReplyThread.Start();
        }

        /// <summary>
        /// Waits up to 100 ms for the thread to end, then interrupts and aborts it.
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
        /// Runs on the worker thread. It sleeps one second, then polls every 300 ms for as long as
        /// the flag stays false and the dialog is still open.
        /// </summary>
        private void WaitReplyThread()
        {
            Thread.Sleep(1000);

            while (!MyCustomWinformControl.m_bContinueMultiThread && !m_bStopWaitReply)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                Thread.Sleep(300);
            }

            if (m_bStopWaitReply)
            {
                return;
            }

            byte byValue = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.GetDisplayPowersavingValue();
            // Invoke runs the mapping on the UI thread and blocks this thread until it returns.
            try
            {
                this.Invoke(new InvokeMethodTriggerUIDelegate(TriggerUI_ComboBoxValueList), byValue);
            }
            catch (InvalidOperationException ex)
            {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Items go in array order, and those positions are the indexes both switches rely on. No
        /// item is selected until the reply arrives.
        /// </summary>
        private void LoadComboBoxValueList()
        {
            _fComboBox.Enabled = false;
            _fComboBox.Items.Clear();
            for (int index = 0; index < PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length; index++)
            {
                _fComboBox.Items.Add(PreDefine.TURNOFF_DISPLAY_VALUE_STR[index]);
            }
        }

        private void _fComboBox_KB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_fComboBox.CanSelect)
            {
            }
        }

        /// <summary>
        /// The byte always converts to an int, so the catch is not reached in practice. The switch
        /// maps each known value to its list position; for example, MIN_5 selects index 3. Any
        /// other value selects the last entry.
        /// </summary>
        private void TriggerUI_ComboBoxValueList(Byte byValue)
        {
            int nComboBoxCount = PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length;
            int nIndex = 0;
            int nValue = 0;
            int nComboBoxIndex = 0;

            try
            {
                nIndex = Convert.ToInt32(byValue);
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("TriggerUI_ComboBoxValueList nIndex {0}", nIndex));
                nValue = nIndex;
            }
            catch (Exception ex)
            {
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, ex.ToString());
            }

            CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("TriggerUI_ComboBoxValueList nValue {0}", nValue));
           
            // Order minute
            switch (nValue)
            {
                case (int)POWERSAVING_VALUE.MIN_1: // 1 mins
                    nComboBoxIndex = 0;
                    break;

                case (int)POWERSAVING_VALUE.MIN_2: // 2 mins
                    nComboBoxIndex = 1;
                    break;

                case (int)POWERSAVING_VALUE.MIN_3: // 3 mins
                    nComboBoxIndex = 2;
                    break;

                case (int)POWERSAVING_VALUE.MIN_5: // 5 mins
                    nComboBoxIndex = 3;
                    break;

                case (int)POWERSAVING_VALUE.MIN_10: // 10 mins
                    nComboBoxIndex = 4;
                    break;

                case (int)POWERSAVING_VALUE.MIN_15: // 15 mins
                    nComboBoxIndex = 5;
                    break;

                case (int)POWERSAVING_VALUE.MIN_20: // 20 mins
                    nComboBoxIndex = 6;
                    break;

                case (int)POWERSAVING_VALUE.MIN_25: // 25 mins
                    nComboBoxIndex = 7;
                    break;

                case (int)POWERSAVING_VALUE.MIN_30: // 30 mins
                    nComboBoxIndex = 8;
                    break;

                case (int)POWERSAVING_VALUE.MIN_45: // 45 mins
                    nComboBoxIndex = 9;
                    break;

                case (int)POWERSAVING_VALUE.HR_1: // 1 hr
                    nComboBoxIndex = 10;
                    break;

                case (int)POWERSAVING_VALUE.HR_2: // 2 hr
                    nComboBoxIndex = 11;
                    break;
                // Any unknown value selects the last entry of PreDefine.TURNOFF_DISPLAY_VALUE_STR.
                default: // Invalid
                    nComboBoxIndex = nComboBoxCount-1;
                    break;
            }

            // Setting SelectedIndex throws ArgumentOutOfRangeException unless the list has at
            // least twelve entries.
            _fComboBox.SelectedIndex = nComboBoxIndex;
            SetUIEnable(true);
        }

        /// <summary>
        /// Reverses the reply mapping; for example, index 4 gives MIN_10. Index 12, 13, -1 (no
        /// selection) and any other unmatched index give NEVER.
        /// </summary>
        private byte[] getGetCurrentIndex()
        {
            int nComboBoxIndex = _fComboBox.SelectedIndex;
            POWERSAVING_VALUE nPowersavingValue = POWERSAVING_VALUE.NEVER;
            byte[] byInput = new byte[4];

            switch (nComboBoxIndex)
            {
                case 0:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_1;
                    break;

                case 1:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_2;
                    break;

                case 2:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_3;
                    break;

                case 3:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_5;
                    break;

                case 4:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_10;
                    break;

                case 5:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_15;
                    break;

                case 6:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_20;
                    break;

                case 7:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_25;
                    break;

                case 8:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_30;
                    break;

                case 9:
                    nPowersavingValue = POWERSAVING_VALUE.MIN_45;
                    break;

                case 10:
                    nPowersavingValue = POWERSAVING_VALUE.HR_1;
                    break;

                case 11:
                    nPowersavingValue = POWERSAVING_VALUE.HR_2;
                    break;

                case 13:
                    nPowersavingValue = POWERSAVING_VALUE.NEVER;
                    break;

                default:
                    nPowersavingValue = POWERSAVING_VALUE.NEVER;
                    break;

            }

            // Casting to Int32 yields four bytes; on little-endian Windows, byte 0 is the
            // low-order byte.
            byInput = BitConverter.GetBytes((Int32)nPowersavingValue);
            return byInput;
        }

        #region Delegate/Invoke Fun. 
        private delegate void InvokeMethodDelegate();
        /// <summary>
        /// Its signature matches TriggerUI_ComboBoxValueList, which lets the worker pass the reply
        /// byte through Invoke.
        /// </summary>
        private delegate void InvokeMethodTriggerUIDelegate(Byte byValue);
        #endregion
    }
}
