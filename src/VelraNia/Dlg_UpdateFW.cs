/*
 * A modal dialog that collects a firmware file path for one NetUSBServers object and hands the
 * update off to the shared custom control. OnShowDialog must be the entry point: it stores the
 * target object and sets the localized captions before showing the form. Submit checks the path,
 * locks the buttons, asks the control for a progress bar and the update, and then closes with OK.
 * Browse fills the path from a file picker and applies the same 255-character limit.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace VelraNia
{
    public partial class Dlg_UpdateFW : Form
    {
		/// <summary>
		/// Target of the update; it is set only by OnShowDialog, and Submit passes it on.
		/// </summary>
		MyCustomWinformControl.NetUSBServers	m_businessObj;
        #region Windows Code		

        #region Construct
        public Dlg_UpdateFW()
        {
            InitializeComponent();
        }
		#endregion	//	Construct

		public DialogResult OnShowDialog(
			MyCustomWinformControl.NetUSBServers businessObj
			)	
		{
			this.m_businessObj = businessObj;
			InitializeMember();

			DialogResult retVal = ShowDialog();

			return retVal;
		}
		#region Events
        private void _fBtn_Submit_Click(object sender, EventArgs e)
        {
			// The path can also be typed by hand, so the length limit Browse applies is checked
			// again here.
			if ( string.IsNullOrEmpty( _ftxtFileName.Text) || _ftxtFileName.Text.Length > 255 )
			{
				MessageBoxEx.Show(PreDefine.STR_FILENAME_ERROR,
					PreDefine.STR_ERROR, 
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			// Locks all buttons and shows the updating label so the dialog cannot be submitted
			// twice before it closes.
			SetUI_Updating(true);

			// The progress bar is created before the update call, in that order, on the shared
			// control rather than inside this dialog.
			TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar(PreDefine.TASKITEM_UPDATEFW, 
				m_businessObj);							
			TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetServerUpdateFW(
					m_businessObj, this._ftxtFileName.Text);			
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();			
        }

        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
		private void _fBtn_Browse_Click(object sender, EventArgs e)
		{
			SetBTNBrowse();
		}
		#endregion  //  Events

		#region Functions
		//	[Function]
		//	InitializeMember
		private void InitializeMember()
		{
			this.Icon = VelraNiaTopLevel.GenericIcon;
			this.Text = PreDefine.DLG_UPDATEFW_TXT;
			this._fBtn_Submit.Text = PreDefine.STR_SUBMIT;			
			this._fBtn_Cancel.Text = PreDefine.STR_CANCEL;
			this._flabName.Text = PreDefine.STR_UPDATE_FILE + " :";

			SetUI_Updating(false);
		}
		public void SetBTNBrowse()
		{
			using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
			{
			
			openFileDialog1.Filter = "Bin File (*.bin)|*.bin|All Files(*.*)|*.*||";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.AddExtension = true;

			DialogResult dlgRet = openFileDialog1.ShowDialog();
			if ( dlgRet == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					this._ftxtFileName.Text = openFileDialog1.FileName;
					CommFun.DebugTrace( string.Format("FileName {0}",
						this._ftxtFileName.Text) );
					// The path is put in the text box before the check and then cleared, so an
					// over-long pick leaves an empty field with the focus in it.
					if ( openFileDialog1.FileName.Length > 255 )
					{
						MessageBoxEx.Show(PreDefine.STR_FILEPATH_ERROR,
							PreDefine.STR_ERROR, 
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						this._ftxtFileName.Text = string.Empty;
						this._ftxtFileName.Focus();
					}
				}
				catch (Exception ex)
				{
					MessageBoxEx.Show(string.Format( "Exception = {0}", ex),
						PreDefine.STR_ERROR, 
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}				
			}
			}
		}
		private void SetUI_Updating(bool bRet)
		{
			// true disables Browse, Submit and Cancel and shows the label; false restores all
			// three buttons and hides it.
			if ( true == bRet)
			{
				this._fBtn_Browse.Enabled = false;
				this._fBtn_Submit.Enabled = false;	
				this._fBtn_Cancel.Enabled = false;
				this._flabUpdating.Visible = true;
			}
			else
			{
				this._fBtn_Browse.Enabled = true;
				this._fBtn_Submit.Enabled = true;	
				this._fBtn_Cancel.Enabled = true;
				this._flabUpdating.Visible = false;
			}
		}

		#endregion //  Functions

		/// <summary>
		/// KeyPreview lets this form see the keys before the focused control does, so Return
		/// submits even while typing in the text box.
		/// </summary>
		private void Dlg_UpdateFW_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Escape )
			{
				this._fBtn_Cancel.PerformClick();
			}
			if ( e.KeyCode == Keys.Return )
			{
				this._fBtn_Submit.PerformClick();
			}
		}
		#region Data

		#endregion //  Data

        #endregion //  Windows Code

    }
}
