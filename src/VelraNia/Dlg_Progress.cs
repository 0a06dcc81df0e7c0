/*
 * Drives one shared progress-bar dialog through static methods, so only one can exist at a time.
 * StartProgress builds the form on the page's thread and sets its title and maximum. It then
 * starts a background thread whose LoadForm creates the window handle, which makes that thread the
 * form's owner. SetValue and SetProgressStop use Invoke to run on the owner thread when needed.
 * Call them in the order StartProgress, SetValue any number of times, then SetProgressStop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
namespace VelraNia
{
    public class Dlg_Progress : System.Windows.Forms.Form
    {
        /// <summary>
        /// StartProgress replaces this and SetProgressStop clears it.
        /// </summary>
        private static System.Threading.Thread m_tProcessThread = null;
        private delegate void InvokeMethodDelegate();
        public delegate void SetValueCallback(int value);
        public delegate void StopCallback();

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region // Data


        private System.Windows.Forms.ProgressBar _xfProgressBar;

        public static bool m_bClose = false;

        /// <summary>
        /// This is null before StartProgress and after a completed SetProgressStop, and SetValue
        /// assumes it is set.
        /// </summary>
        private static Dlg_Progress m_ProgressBarDlg = null;
        #endregion

        #region // Form Initialisation

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this._xfProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // _xfProgressBar
            // 
            this._xfProgressBar.Location = new System.Drawing.Point(13, 13);
            this._xfProgressBar.Name = "_xfProgressBar";
            this._xfProgressBar.Size = new System.Drawing.Size(417, 23);
            this._xfProgressBar.TabIndex = 0;
            // 
            // Dlg_Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 68);
            this.ControlBox = false;
            this.Controls.Add(this._xfProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_Progress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dlg_Progress";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        private Dlg_Progress()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// 初始化成员.
        /// </summary>
        private void InitializeMember()
        {
            // Minimum and Value are set to 0, so the bar starts empty against the Maximum that
            // StartProgress already set; failures are only traced, never rethrown.
            try
            {
                this._xfProgressBar.Minimum = 0;
                this._xfProgressBar.Value = 0;
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// 设置进度条的值
        /// </summary>
        public static void SetValue(int value)
        {
            // Called from any other thread, the method queues itself on the owner thread with
            // Invoke; there InvokeRequired is false and the else branch runs.
            if (m_ProgressBarDlg.InvokeRequired)
            {
                SetValueCallback d = new SetValueCallback(SetValue);
                m_ProgressBarDlg.Invoke(d, new object[] { value });
            }
            else
            {
                // The value must lie between 0 and nMax, or ProgressBar throws; with nMax 10,
                // SetValue(5) fills half the bar.
                m_ProgressBarDlg._xfProgressBar.Value = value;
            }
        }

        /// <summary>
        /// 创建对话框所在的线程
        /// </summary>
        private static void LoadForm()
        {
            // Reading Handle forces the handle to be created on this background thread, and later
            // InvokeRequired checks are made against that thread, which runs them until the
            // progress is closed.
            Dlg_Progress dlg = m_ProgressBarDlg;
            IntPtr handle = m_ProgressBarDlg.Handle;
            m_ProgressBarDlg.InitializeMember();
            m_ProgressBarDlg.Show();
            while (!m_bClose)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // The owner thread removes its own window before it ends. Dispose, not Close: a
            // message box opened meanwhile disables the window, and Close leaves a disabled form.
            dlg.Dispose();

        }

        /// <summary>
        /// 线程开始前的初始化
        /// </summary>
        public static void StartProgress(String sTittle,int nMax)
        {
            // A new form measures its font, which Mono must not do while another thread draws text,
            // so the page's thread, which redraws the tables meanwhile, makes it.
            Control page = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl;
            m_ProgressBarDlg = page.InvokeRequired
                ? (Dlg_Progress)page.Invoke(new Func<Dlg_Progress>(() => new Dlg_Progress()))
                : new Dlg_Progress();
            m_ProgressBarDlg.Text = sTittle;
            m_ProgressBarDlg._xfProgressBar.Maximum = nMax;

            //Create a thread to load this form 
            m_tProcessThread = new System.Threading.Thread(new ThreadStart(LoadForm));
            // As a background thread it never keeps the process alive.
            m_tProcessThread.IsBackground = true;
            m_tProcessThread.Start();
        }

        /// <summary>
        /// 关闭进度条窗口
        /// </summary>
        public static void SetProgressStop()
        {
            if (m_ProgressBarDlg != null)
            {
                if (m_ProgressBarDlg.InvokeRequired)
                {
                    StopCallback d = new StopCallback(SetProgressStop);
                    m_ProgressBarDlg.Invoke(d);
                }
                else
                {
                    // If the handle was never created, the dialog is neither closed nor cleared.
                    if (m_ProgressBarDlg.IsHandleCreated)
                    {
                        m_ProgressBarDlg.Close();
                        m_ProgressBarDlg.Dispose();
                        m_ProgressBarDlg = null;
                    }
                }
            }

            // The loader thread is stopped and cleared even when the branch above did nothing.
            if (m_tProcessThread != null)
            {
                m_tProcessThread.Interrupt();
                m_tProcessThread.Abort();
                m_tProcessThread = null;
            }
        }
        /// <summary>
        /// 设置是否关闭进度条
        /// </summary>
        public static void SetProgressClose(bool bClose)
        {
            m_bClose = bClose;
        }
    }//Class Dlg_Progress END
}
