/*
 * Runs a modeless find dialog that searches one of two device tables held as static members of
 * MyCustomWinformControl, by a column picked from that table's headers. The search control in the
 * panel follows the column: a free-text box, a connection-status drop-down, or four octet boxes
 * with an optional second row for an address range. Each input or option change writes the search
 * text to m_sSearchSTR and hides the status bar, which sets m_bFindAll. The next Next click then
 * runs FindAll, which either selects every match or stores them in m_FindItemList for FindNext and
 * FindPrevious to walk with m_nFindIndex. SetUIStyle keeps the buttons in step with the current
 * position, and SetTableColorStyle changes the table highlight, which FormClosing resets.
 * OnShowDialog must run first, because it sets the table, the member state and every list before
 * showing the window.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Globalization;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

namespace VelraNia
{
/// <summary>
/// Modeless find dialog over one of two device tables, chosen by m_ActiveTable. Each input change
/// marks the search stale (m_bFindAll), so the next Next click runs a fresh FindAll.
/// </summary>
public class Dlg_SearchClient : Form
{
    //Flag to know the active table
    private TABLE_ID m_ActiveTable;
    //Flag to indicate select all toggle is on/off
    private bool m_bSelectAll;
    //Flag to indicate match case toggle is on/off
    private bool m_bMatchCase;
    //Find all item list
    private List<FindCellItem> m_FindItemList;
    //Find index
        private int m_nFindIndex;

	/// <summary>
	/// This class sets it to the window handle right after Show in OnShowDialog, and back to zero
	/// in InitializeMember and when the form closes. A nonzero value therefore marks a dialog whose
	/// window has been shown and not yet closed.
	/// </summary>
	public IntPtr m_Handle;

	//Flag to display the first match.
    private bool m_bFindAll;
    //Searching string
    private String m_sSearchSTR;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button _fBtn_Previous;
    private System.Windows.Forms.Button _fBtn_Next;
    private System.Windows.Forms.TextBox _ftxtInput;
    private System.Windows.Forms.ComboBox _fComboBox_Column;
    private System.Windows.Forms.Label _flabColName;
    private System.Windows.Forms.CheckBox _fChkBox_SelectAll;
    private System.Windows.Forms.Button _fBtn_Cancel;
    private System.Windows.Forms.CheckBox _fChkBox_MatchCase;
    private System.Windows.Forms.StatusStrip _fStatusBar;
    /// <summary>
    /// This label has Spring set, so it absorbs the spare width of the status strip and pushes the
    /// count label to the right edge.
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel _ftoolStripStatusLabel_null;
    /// <summary>
    /// Holds the result text written by SetStatusBarSafe: either a position such as "2/5" with the
    /// match label, or the not-found message.
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel _ftoolStripStatusLabel;
    private System.Windows.Forms.Label _flab_Test;
    private System.Windows.Forms.Label _flabLookIn;
    private System.Windows.Forms.ComboBox _fComboBox_LookIn;
    private System.Windows.Forms.RichTextBox _fRichTextBox;
    /// <summary>
    /// The panel holds the one search control chosen by AddSeachUIControl. It is cleared and
    /// refilled with _ftxtInput, _fComboBox_SvrStatus or _fpanIPAddrBox each time the column
    /// changes.
    /// </summary>
    private System.Windows.Forms.Panel _fpanSearchItem;
    /// <summary>
    /// Used for the connection column. Its selected text is copied as-is into m_sSearchSTR.
    /// </summary>
    private System.Windows.Forms.ComboBox _fComboBox_SvrStatus;
    /// <summary>
    /// Holds the single/range selector and two rows of four octet boxes. The second row and its dot
    /// labels are shown only when InitializeIPAddrBox runs in range mode.
    /// </summary>
    private System.Windows.Forms.Panel _fpanIPAddrBox;
    private System.Windows.Forms.Label _flabToP3;
    private System.Windows.Forms.Label _flabToP2;
    private System.Windows.Forms.Label _flabToP1;
    /// <summary>
    /// These are the upper-bound octets of a range. Their KeyPress and TextChanged events go to the
    /// To handlers, which apply the same limits as the first row but move focus only within this
    /// row.
    /// </summary>
    private System.Windows.Forms.TextBox _ftxtIPBoxTo1;
    private System.Windows.Forms.TextBox _ftxtIPBoxTo2;
    private System.Windows.Forms.TextBox _ftxtIPBoxTo3;
    private System.Windows.Forms.TextBox _ftxtIPBoxTo4;
    private System.Windows.Forms.Label _flabTo;
    private System.Windows.Forms.Label _flabP3;
    private System.Windows.Forms.Label _flabP2;
    private System.Windows.Forms.Label _flabP1;
    /// <summary>
    /// These are the octets of a single address, or the lower bound of a range. Focus and masking
    /// logic tells them apart by their Name strings, so those names must stay as they are.
    /// </summary>
    private System.Windows.Forms.TextBox _ftxtIPBox1;
    private System.Windows.Forms.TextBox _ftxtIPBox2;
    private System.Windows.Forms.TextBox _ftxtIPBox3;
    private System.Windows.Forms.TextBox _ftxtIPBox4;
    private System.Windows.Forms.Label _flabIP;
    private System.Windows.Forms.ComboBox _fComboBox_IPSearchType;
    private System.Windows.Forms.Button _fBtn_Test;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the designer container is released here, and only on the disposing path. The base
        // call runs on both paths.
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
            this._fBtn_Previous = new System.Windows.Forms.Button();
            this._fBtn_Next = new System.Windows.Forms.Button();
            this._ftxtInput = new System.Windows.Forms.TextBox();
            this._fComboBox_Column = new System.Windows.Forms.ComboBox();
            this._flabColName = new System.Windows.Forms.Label();
            this._fChkBox_SelectAll = new System.Windows.Forms.CheckBox();
            this._fBtn_Cancel = new System.Windows.Forms.Button();
            this._fChkBox_MatchCase = new System.Windows.Forms.CheckBox();
            this._fStatusBar = new System.Windows.Forms.StatusStrip();
            this._ftoolStripStatusLabel_null = new System.Windows.Forms.ToolStripStatusLabel();
            this._ftoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._flab_Test = new System.Windows.Forms.Label();
            this._flabLookIn = new System.Windows.Forms.Label();
            this._fComboBox_LookIn = new System.Windows.Forms.ComboBox();
            this._fRichTextBox = new System.Windows.Forms.RichTextBox();
            this._fpanSearchItem = new System.Windows.Forms.Panel();
            this._fpanIPAddrBox = new System.Windows.Forms.Panel();
            this._flabToP3 = new System.Windows.Forms.Label();
            this._flabToP2 = new System.Windows.Forms.Label();
            this._flabToP1 = new System.Windows.Forms.Label();
            this._ftxtIPBoxTo1 = new System.Windows.Forms.TextBox();
            this._ftxtIPBoxTo2 = new System.Windows.Forms.TextBox();
            this._ftxtIPBoxTo3 = new System.Windows.Forms.TextBox();
            this._ftxtIPBoxTo4 = new System.Windows.Forms.TextBox();
            this._flabTo = new System.Windows.Forms.Label();
            this._flabP3 = new System.Windows.Forms.Label();
            this._flabP2 = new System.Windows.Forms.Label();
            this._flabP1 = new System.Windows.Forms.Label();
            this._ftxtIPBox1 = new System.Windows.Forms.TextBox();
            this._ftxtIPBox2 = new System.Windows.Forms.TextBox();
            this._ftxtIPBox3 = new System.Windows.Forms.TextBox();
            this._ftxtIPBox4 = new System.Windows.Forms.TextBox();
            this._flabIP = new System.Windows.Forms.Label();
            this._fComboBox_IPSearchType = new System.Windows.Forms.ComboBox();
            this._fComboBox_SvrStatus = new System.Windows.Forms.ComboBox();
            this._fBtn_Test = new System.Windows.Forms.Button();
            this._fStatusBar.SuspendLayout();
            this._fpanSearchItem.SuspendLayout();
            this._fpanIPAddrBox.SuspendLayout();
            this.SuspendLayout(); 
            //_fBtn_Previous
            this._fBtn_Previous.Location = new System.Drawing.Point(233, 130);
            this._fBtn_Previous.Name = "_fBtn_Previous";
            this._fBtn_Previous.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Previous.TabIndex = 7;
            this._fBtn_Previous.Text = "Previous";
            this._fBtn_Previous.UseVisualStyleBackColor = true;
            this._fBtn_Previous.Click += new System.EventHandler(this._fBtn_Previous_Click);
            //_fBtn_Next
            this._fBtn_Next.Location = new System.Drawing.Point(314, 130);
            this._fBtn_Next.Name = "_fBtn_Next";
            this._fBtn_Next.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Next.TabIndex = 6;
            this._fBtn_Next.Text = "Next";
            this._fBtn_Next.UseVisualStyleBackColor = true;
            this._fBtn_Next.Click += new System.EventHandler(this._fBtn_Next_Click);
            //_ftxtInput
            this._ftxtInput.Location = new System.Drawing.Point(3, 3);
            this._ftxtInput.MaxLength = 65;
            this._ftxtInput.Name = "_ftxtInput";
            this._ftxtInput.Size = new System.Drawing.Size(283, 20);
            this._ftxtInput.TabIndex = 3;
            this._ftxtInput.TextChanged += new System.EventHandler(this._ftxtInput_TextChanged);
            this._ftxtInput.KeyDown += new KeyEventHandler(_ftxtInput_KeyDown);
            //_fComboBox_Column
            this._fComboBox_Column.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fComboBox_Column.FormattingEnabled = true;
            this._fComboBox_Column.Location = new System.Drawing.Point(103, 42);
            this._fComboBox_Column.Name = "_fComboBox_Column";
            this._fComboBox_Column.Size = new System.Drawing.Size(117, 21);
            this._fComboBox_Column.TabIndex = 2;
            this._fComboBox_Column.SelectedIndexChanged += new System.EventHandler(this._fComboBox_Column_SelectedIndexChanged);
            //_flabColName
            this._flabColName.AutoSize = true;
            this._flabColName.Location = new System.Drawing.Point(10, 45);
            this._flabColName.Name = "_flabColName";
            this._flabColName.Size = new System.Drawing.Size(82, 13);
            this._flabColName.TabIndex = 4;
            this._flabColName.Text = "Search Column:";
            //_fChkBox_SelectAll
            this._fChkBox_SelectAll.AutoSize = true;
            this._fChkBox_SelectAll.Location = new System.Drawing.Point(105, 136);
            this._fChkBox_SelectAll.Name = "_fChkBox_SelectAll";
            this._fChkBox_SelectAll.Size = new System.Drawing.Size(69, 17);
            this._fChkBox_SelectAll.TabIndex = 5;
            this._fChkBox_SelectAll.Text = "Select all";
            this._fChkBox_SelectAll.UseVisualStyleBackColor = true;
            this._fChkBox_SelectAll.CheckedChanged += new System.EventHandler(this._fChkBox_SelectAll_CheckedChanged);
            //_fBtn_Cancel
            this._fBtn_Cancel.Location = new System.Drawing.Point(439, 130);
            this._fBtn_Cancel.Name = "_fBtn_Cancel";
            this._fBtn_Cancel.Size = new System.Drawing.Size(75, 25);
            this._fBtn_Cancel.TabIndex = 8;
            this._fBtn_Cancel.Text = "Close";
            this._fBtn_Cancel.UseVisualStyleBackColor = true;
            this._fBtn_Cancel.Click += new System.EventHandler(this._fBtn_Cancel_Click);
            //_fChkBox_MatchCase
            this._fChkBox_MatchCase.AutoSize = true;
            this._fChkBox_MatchCase.Location = new System.Drawing.Point(17, 136);
            this._fChkBox_MatchCase.Name = "_fChkBox_MatchCase";
            this._fChkBox_MatchCase.Size = new System.Drawing.Size(82, 17);
            this._fChkBox_MatchCase.TabIndex = 4;
            this._fChkBox_MatchCase.Text = "Match case";
            this._fChkBox_MatchCase.UseVisualStyleBackColor = true;
            this._fChkBox_MatchCase.CheckedChanged += new System.EventHandler(this._fChkBox_MatchCase_CheckedChanged);
            //_fStatusBar
            this._fStatusBar.Items.AddRange(new ToolStripItem[] 
            {
                this._ftoolStripStatusLabel_null,
                this._ftoolStripStatusLabel
            });
            this._fStatusBar.Location = new System.Drawing.Point(0, 160);
            this._fStatusBar.Name = "_fStatusBar";
            this._fStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._fStatusBar.Size = new System.Drawing.Size(524, 22);
            this._fStatusBar.SizingGrip = false;
            this._fStatusBar.TabIndex = 9;
            this._fStatusBar.Text = "statusStrip1";
            //_ftoolStripStatusLabel_null
            this._ftoolStripStatusLabel_null.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this._ftoolStripStatusLabel_null.Name = "_ftoolStripStatusLabel_null";
            this._ftoolStripStatusLabel_null.RightToLeft = RightToLeft.No;
            this._ftoolStripStatusLabel_null.Size = new System.Drawing.Size(474, 17);
            this._ftoolStripStatusLabel_null.Spring = true;
            //_ftoolStripStatusLabel
            this._ftoolStripStatusLabel.Margin = new Padding(0, 4, 0, 0);
            this._ftoolStripStatusLabel.Name = "_ftoolStripStatusLabel";
            this._ftoolStripStatusLabel.Size = new System.Drawing.Size(35, 18);
            this._ftoolStripStatusLabel.Text = "0 Item";
            //_flab_Test
            this._flab_Test.AutoSize = true;
            this._flab_Test.Location = new System.Drawing.Point(238, 71);
            this._flab_Test.Name = "_flab_Test";
            this._flab_Test.Size = new System.Drawing.Size(0, 13);
            this._flab_Test.TabIndex = 10;
            //_flabLookIn
            this._flabLookIn.AutoSize = true;
            this._flabLookIn.Location = new System.Drawing.Point(12, 20);
            this._flabLookIn.Name = "_flabLookIn";
            this._flabLookIn.Size = new System.Drawing.Size(42, 13);
            this._flabLookIn.TabIndex = 11;
            this._flabLookIn.Text = "Look in";
            //_fComboBox_LookIn
            this._fComboBox_LookIn.DropDownStyle = ComboBoxStyle.DropDownList;
            this._fComboBox_LookIn.FormattingEnabled = true;
            this._fComboBox_LookIn.Location = new System.Drawing.Point(103, 12);
            this._fComboBox_LookIn.Name = "_fComboBox_LookIn";
            this._fComboBox_LookIn.Size = new System.Drawing.Size(409, 21);
            this._fComboBox_LookIn.TabIndex = 1;
            this._fComboBox_LookIn.SelectedIndexChanged+= new EventHandler(_fComboBox_LookIn_SelectedIndexChanged);
            //_fRichTextBox
            this._fRichTextBox.Location = new System.Drawing.Point(15, 68);
            this._fRichTextBox.Name = "_fRichTextBox";
            this._fRichTextBox.Size = new System.Drawing.Size(77, 36);
            this._fRichTextBox.TabIndex = 12;
            this._fRichTextBox.Text = "";
            this._fRichTextBox.Visible = false;
            //_fpanIPAddrBox
            this._fpanIPAddrBox.Controls.Add(this._flabToP3);
            this._fpanIPAddrBox.Controls.Add(this._flabToP2);
            this._fpanIPAddrBox.Controls.Add(this._flabToP1);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBoxTo1);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBoxTo2);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBoxTo3);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBoxTo4);
            this._fpanIPAddrBox.Controls.Add(this._flabTo);
            this._fpanIPAddrBox.Controls.Add(this._flabP3);
            this._fpanIPAddrBox.Controls.Add(this._flabP2);
            this._fpanIPAddrBox.Controls.Add(this._flabP1);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBox1);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBox2);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBox3);
            this._fpanIPAddrBox.Controls.Add(this._ftxtIPBox4);
            this._fpanIPAddrBox.Controls.Add(this._flabIP);
            this._fpanIPAddrBox.Controls.Add(_fComboBox_IPSearchType);
            this._fpanIPAddrBox.Location = new System.Drawing.Point(15, 10);
            this._fpanIPAddrBox.Name = "_fpanIPAddrBox";
            this._fpanIPAddrBox.Size = new System.Drawing.Size(286, 77);
            this._fpanIPAddrBox.TabIndex = 17;            
            //_fComboBox_IPSearchType
            this._fComboBox_IPSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._fComboBox_IPSearchType.FormattingEnabled = true;
            this._fComboBox_IPSearchType.Location = new System.Drawing.Point(0, 0);
            this._fComboBox_IPSearchType.Name = "_fComboBox_IPSearchType";
            this._fComboBox_IPSearchType.Size = new System.Drawing.Size(286, 21);
            this._fComboBox_IPSearchType.TabIndex = 0;
            this._fComboBox_IPSearchType.SelectedIndexChanged += new EventHandler(_fComboBox_IPSearchType_SelectedIndexChanged); 
            //_flabToP3
            this._flabToP3.AutoSize = true;
            this._flabToP3.Location = new System.Drawing.Point(246, 52);
            this._flabToP3.Name = "_flabToP3";
            this._flabToP3.Size = new System.Drawing.Size(10, 13);
            this._flabToP3.TabIndex = 28;
            this._flabToP3.Text = ".";          
            //_flabToP2
            this._flabToP2.AutoSize = true;
            this._flabToP2.Location = new System.Drawing.Point(206, 52);
            this._flabToP2.Name = "_flabToP2";
            this._flabToP2.Size = new System.Drawing.Size(10, 13);
            this._flabToP2.TabIndex = 27;
            this._flabToP2.Text = ".";
            //_flabToP1
            this._flabToP1.AutoSize = true;
            this._flabToP1.Location = new System.Drawing.Point(166, 51);
            this._flabToP1.Name = "_flabToP1";
            this._flabToP1.Size = new System.Drawing.Size(10, 13);
            this._flabToP1.TabIndex = 26;
            this._flabToP1.Text = ".";
            //_ftxtIPBoxTo1
            this._ftxtIPBoxTo1.Location = new System.Drawing.Point(136, 47);
            this._ftxtIPBoxTo1.MaxLength = 3;
            this._ftxtIPBoxTo1.Name = "_ftxtIPBoxTo1";
            this._ftxtIPBoxTo1.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBoxTo1.TabIndex = 22;
            this._ftxtIPBoxTo1.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBoxTo1.TextChanged +=new EventHandler(_ftxtIPBoxTo_TextChanged);
            this._ftxtIPBoxTo1.KeyPress += new KeyPressEventHandler(_ftxtIPBoxTo_KeyPres);
            //_ftxtIPBoxTo2
            this._ftxtIPBoxTo2.Location = new System.Drawing.Point(176, 47);
            this._ftxtIPBoxTo2.MaxLength = 3;
            this._ftxtIPBoxTo2.Name = "_ftxtIPBoxTo2";
            this._ftxtIPBoxTo2.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBoxTo2.TabIndex = 23;
            this._ftxtIPBoxTo2.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBoxTo2.TextChanged +=new EventHandler(_ftxtIPBoxTo_TextChanged);
            this._ftxtIPBoxTo2.KeyPress += new KeyPressEventHandler(_ftxtIPBoxTo_KeyPres);
            //_ftxtIPBoxTo3
            this._ftxtIPBoxTo3.Location = new System.Drawing.Point(216, 47);
            this._ftxtIPBoxTo3.MaxLength = 3;
            this._ftxtIPBoxTo3.Name = "_ftxtIPBoxTo3";
            this._ftxtIPBoxTo3.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBoxTo3.TabIndex = 24;
            this._ftxtIPBoxTo3.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBoxTo3.TextChanged +=new EventHandler(_ftxtIPBoxTo_TextChanged);
            this._ftxtIPBoxTo3.KeyPress += new KeyPressEventHandler(_ftxtIPBoxTo_KeyPres);
            //_ftxtIPBoxTo4
            this._ftxtIPBoxTo4.Location = new System.Drawing.Point(256, 47);
            this._ftxtIPBoxTo4.MaxLength = 3;
            this._ftxtIPBoxTo4.Name = "_ftxtIPBoxTo4";
            this._ftxtIPBoxTo4.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBoxTo4.TabIndex = 25;
            this._ftxtIPBoxTo4.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBoxTo4.TextChanged +=new EventHandler(_ftxtIPBoxTo_TextChanged);
            this._ftxtIPBoxTo4.KeyPress += new KeyPressEventHandler(_ftxtIPBoxTo_KeyPres);
            //_flabTo
            this._flabTo.Location = new System.Drawing.Point(3, 53);
            this._flabTo.Name = "_flabTo";
            this._flabTo.Size = new System.Drawing.Size(120, 13);
            this._flabTo.TabIndex = 21;
            this._flabTo.Text = "label1";
            this._flabTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //_flabP3
            this._flabP3.AutoSize = true;
            this._flabP3.Location = new System.Drawing.Point(246, 31);
            this._flabP3.Name = "_flabP3";
            this._flabP3.Size = new System.Drawing.Size(10, 13);
            this._flabP3.TabIndex = 20;
            this._flabP3.Text = ".";
            //_flabP2
            this._flabP2.AutoSize = true;
            this._flabP2.Location = new System.Drawing.Point(206, 31);
            this._flabP2.Name = "_flabP2";
            this._flabP2.Size = new System.Drawing.Size(10, 13);
            this._flabP2.TabIndex = 19;
            this._flabP2.Text = ".";
            //_flabP1
            this._flabP1.AutoSize = true;
            this._flabP1.Location = new System.Drawing.Point(166, 30);
            this._flabP1.Name = "_flabP1";
            this._flabP1.Size = new System.Drawing.Size(10, 13);
            this._flabP1.TabIndex = 18;
            this._flabP1.Text = ".";            
            //_ftxtIPBox1
            this._ftxtIPBox1.Location = new System.Drawing.Point(136, 26);
            this._ftxtIPBox1.MaxLength = 3;
            this._ftxtIPBox1.Name = "_ftxtIPBox1";
            this._ftxtIPBox1.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBox1.TabIndex = 3;
            this._ftxtIPBox1.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBox1.TextChanged +=new EventHandler(_ftxtIPBox_TextChanged);
            this._ftxtIPBox1.KeyPress += new KeyPressEventHandler(_ftxtIPBox_KeyPres);            
            //_ftxtIPBox2
            this._ftxtIPBox2.Location = new System.Drawing.Point(176, 26);
            this._ftxtIPBox2.MaxLength = 3;
            this._ftxtIPBox2.Name = "_ftxtIPBox2";
            this._ftxtIPBox2.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBox2.TabIndex = 15;
            this._ftxtIPBox2.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBox2.TextChanged +=new EventHandler(_ftxtIPBox_TextChanged);
            this._ftxtIPBox2.KeyPress += new KeyPressEventHandler(_ftxtIPBox_KeyPres);
            //_ftxtIPBox3
            this._ftxtIPBox3.Location = new System.Drawing.Point(216, 26);
            this._ftxtIPBox3.MaxLength = 3;
            this._ftxtIPBox3.Name = "_ftxtIPBox3";
            this._ftxtIPBox3.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBox3.TabIndex = 16;
            this._ftxtIPBox3.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBox3.TextChanged +=new EventHandler(_ftxtIPBox_TextChanged);
            this._ftxtIPBox3.KeyPress += new KeyPressEventHandler(_ftxtIPBox_KeyPres);
            //_ftxtIPBox4
            this._ftxtIPBox4.Location = new System.Drawing.Point(256, 26);
            this._ftxtIPBox4.MaxLength = 3;
            this._ftxtIPBox4.Name = "_ftxtIPBox4";
            this._ftxtIPBox4.Size = new System.Drawing.Size(30, 20);
            this._ftxtIPBox4.TabIndex = 17;
            this._ftxtIPBox4.TextAlign = HorizontalAlignment.Center;
            this._ftxtIPBox4.TextChanged +=new EventHandler(_ftxtIPBox_TextChanged); 
            this._ftxtIPBox4.KeyPress += new KeyPressEventHandler(_ftxtIPBox_KeyPres);            
            //_flabIP
            this._flabIP.Location = new System.Drawing.Point(3, 30);
            this._flabIP.Name = "_flabIP";
            this._flabIP.Size = new System.Drawing.Size(120, 13);
            this._flabIP.TabIndex = 1;
            this._flabIP.Text = "label1";
            this._flabIP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //_fComboBox_SvrStatus
            this._fComboBox_SvrStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this._fComboBox_SvrStatus.FormattingEnabled = true;
            this._fComboBox_SvrStatus.Location = new System.Drawing.Point(3, 25);
            this._fComboBox_SvrStatus.Name = "_fComboBox_SvrStatus";
            this._fComboBox_SvrStatus.Size = new System.Drawing.Size(283, 21);
            this._fComboBox_SvrStatus.TabIndex = 3;
            this._fComboBox_SvrStatus.SelectedIndexChanged += new EventHandler(_fComboBox_SvrStatus_SelectedIndexChanged);
            //_fpanSearchItem
            this._fpanSearchItem.Controls.Add(this._fpanIPAddrBox);
            this._fpanSearchItem.Controls.Add(this._fComboBox_SvrStatus);
            this._fpanSearchItem.Controls.Add(this._ftxtInput);
            this._fpanSearchItem.Location = new System.Drawing.Point(226, 42);
            this._fpanSearchItem.Name = "_fpanSearchItem";
            this._fpanSearchItem.Size = new System.Drawing.Size(286, 75);
            this._fpanSearchItem.TabIndex = 3;
            //_fBtn_Test
            this._fBtn_Test.Location = new System.Drawing.Point(15, 106);
            this._fBtn_Test.Name = "_fBtn_Test";
            this._fBtn_Test.Size = new System.Drawing.Size(75, 23);
            this._fBtn_Test.TabIndex = 14;
            this._fBtn_Test.Text = "Test";
            this._fBtn_Test.UseVisualStyleBackColor = true;
            this._fBtn_Test.Visible = false;
            this._fBtn_Test.Click += new System.EventHandler(this._fBtn_Test_Click);
            //Dlg_SearchClient
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 182);
            this.Controls.Add(this._fBtn_Test);
            this.Controls.Add(this._fpanSearchItem);
            this.Controls.Add(this._fRichTextBox);
            this.Controls.Add(this._fComboBox_LookIn);
            this.Controls.Add(this._flabLookIn);
            this.Controls.Add(this._flab_Test);
            this.Controls.Add(this._fStatusBar);
            this.Controls.Add(this._fChkBox_MatchCase);
            this.Controls.Add(this._fBtn_Cancel);
            this.Controls.Add(this._fChkBox_SelectAll);
            this.Controls.Add(this._flabColName);
            this.Controls.Add(this._fComboBox_Column);
            this.Controls.Add(this._fBtn_Next);
            this.Controls.Add(this._fBtn_Previous);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg_SearchClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dlg_SearchClient";
            this.TopMost = true;
            this.FormClosing +=new FormClosingEventHandler(Dlg_SearchClient_FormClosing);
            this.Load += new EventHandler(Dlg_SearchClient_Load);
            this.KeyDown +=new KeyEventHandler(Dlg_SearchClients_KeyDown);
            this._fStatusBar.ResumeLayout(false);
            this._fStatusBar.PerformLayout();
            this._fpanSearchItem.ResumeLayout(false);
            this._fpanSearchItem.PerformLayout();
            this._fpanIPAddrBox.ResumeLayout(false);
            this._fpanIPAddrBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

#region UIStyle Method(UI style of SearchDlg)
    private void SetStatusBarSafe(Boolean bShow, int nMatchingcount, int nFindIndex, String sMsg)
    {
        // When bShow is false, the count, index and message arguments are ignored, which is why
        // every caller that hides the bar passes 0, 0 and null.
        if (bShow)
        {
            // A zero count together with a zero index is the not-found case, and sMsg is formatted
            // into that message.
            if (nMatchingcount == 0 && nFindIndex == 0)
            {
                _ftoolStripStatusLabel.Text = String.Format(PreDefine.STR_TEXT_NOT_FOUND, sMsg);
            }
            else
            {
                // Shows the position within the matches, e.g. index 3 of 5 gives "3/5". The plural
                // label is chosen only when the count is above 1.
                _ftoolStripStatusLabel.Text = String.Format("{0}/{1}  {2}", nFindIndex, nMatchingcount, ((nMatchingcount > 1) ? PreDefine.STR_MATCHING_ITEMS : PreDefine.STR_MATCHING_ITEM));
            }
            // The bar is shown only from this method, so its visibility and the form height change
            // together.
            _fStatusBar.Visible = true;
            // The form grows by 20 pixels while the status bar is shown and shrinks back when it
            // is hidden.
            this.Height = 210;
        }
        else
        {
            _fStatusBar.Visible = false;
            this.Height = 190;
            // Hiding the status bar means the previous result no longer applies. Setting this flag
            // makes the next Next click search again from the start instead of stepping through
            // the old list.
            m_bFindAll = true;//for update response after user modify device column list
        }
    }

    private void SetTableColorStyle(TableStyle style)
    {
        // Each case changes only UnfocusedSelectionBackColor on the shared static tables. The
        // highlight therefore stays after this dialog stops using it, until a reset case runs.
        // FormClosing uses AllToDefault so neither table keeps the find colour.
        switch (style)
        {
            case TableStyle.AllToDefault:
                MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                break;
            case TableStyle.ScanToDefault:
                MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                break;
            case TableStyle.AssignToDefault:
                MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                break;
            case TableStyle.ScanToFindStyle:
                MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colFindFocusColor;
                break;
            case TableStyle.AssignToFindStyle:
                MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colFindFocusColor;
                break;
            case TableStyle.ActiveTableToDefault:
                // Any table other than SCAN is treated as ASSIGNMENT.
                if (m_ActiveTable == TABLE_ID.SCAN)
                    MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                else
                    MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                break;
            case TableStyle.ActiveTableToFindStyle:
                if (m_ActiveTable == TABLE_ID.SCAN)
                    MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colFindFocusColor;
                else
                    MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colFindFocusColor;
                break;
            // Any style not listed resets both tables, the same as AllToDefault.
            default:
                MyCustomWinformControl.m_obtDeviceScanlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                MyCustomWinformControl.m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = MyCustomWinformControl.m_colUnFocusBackColor;
                break;
        }

    }

    /// <summary>
    /// Maps each named state to a set of Enabled, Visible and Checked values. Several states set
    /// only the navigation buttons and leave the check boxes as they were, so the resulting dialog
    /// depends on the state before the call as well as on the style passed.
    /// </summary>
    private void SetUIStyle(UIStyle style)
    {
        switch (style)
        {
            // Nothing to search yet. Match case is shown but disabled, both navigation buttons are
            // off, and hiding the status bar sets m_bFindAll, so whatever is searched next starts
            // from scratch.
            case UIStyle.Default:
                _fChkBox_MatchCase.Visible = true;
                _fChkBox_MatchCase.Enabled = false;
                _fChkBox_SelectAll.Enabled = false;
                _fBtn_Next.Enabled = false;
                _fBtn_Previous.Enabled = false;
                _fBtn_Cancel.Enabled = true;
                SetStatusBarSafe(false, 0, 0, null);
                break;
            // Unchecking match case here goes through _fChkBox_MatchCase_CheckedChanged when the
            // box was checked, and that handler flips m_bMatchCase back to false, so the flag and
            // the box stay equal.
            case UIStyle.DefaultNoMatchCase:
                _fChkBox_MatchCase.Visible = false;
                _fChkBox_MatchCase.Checked = false;
                _fBtn_Next.Enabled = false;
                _fBtn_Previous.Enabled = false;
                _fBtn_Cancel.Enabled = true;
                SetStatusBarSafe(false, 0, 0, null);
                break;
            // Used for status and IP searches, where case plays no part. Both options are
            // unchecked, and each real change goes through its CheckedChanged handler to clear its
            // flag. Next is enabled, Previous is disabled, and hiding the status marks the result
            // stale.
            case UIStyle.InitFindNextNoMatchCase:
                _fChkBox_MatchCase.Checked = false;
                _fChkBox_SelectAll.Checked = false;
                _fChkBox_MatchCase.Visible = false;
                _fChkBox_MatchCase.Enabled = false;
                _fChkBox_SelectAll.Enabled = true;
                _fBtn_Next.Enabled = true;
                _fBtn_Previous.Enabled = false;
                _fBtn_Cancel.Enabled = true;
                SetStatusBarSafe(false, 0, 0, null);
                break;
            // Used at the first match, or after a text or option change. Only Next is enabled. The
            // status bar is left alone, so a shown result stays visible.
            case UIStyle.FindNextBehavior:
                _fChkBox_MatchCase.Enabled = true;
                _fChkBox_SelectAll.Enabled = true;
                _fBtn_Next.Enabled = true;
                _fBtn_Previous.Enabled = false;
                _fBtn_Cancel.Enabled = true;
                break;
            // Set by FindNext when the index reaches the last stored match. Only Previous can move
            // from there.
            case UIStyle.FindPreviousBehavior:
                _fChkBox_MatchCase.Enabled = true;
                _fChkBox_SelectAll.Enabled = true;
                _fBtn_Next.Enabled = false;
                _fBtn_Previous.Enabled = true;
                _fBtn_Cancel.Enabled = true;
                break;
            // Both directions are open, as for a position strictly inside the match list.
            case UIStyle.FindBothBehavior:
                _fChkBox_MatchCase.Enabled = true;
                _fChkBox_SelectAll.Enabled = true;
                _fBtn_Next.Enabled = true;
                _fBtn_Previous.Enabled = true;
                _fBtn_Cancel.Enabled = true;
                break;
            // After a select-all search, every match is already selected, so there is no position
            // to step from. The check boxes stay enabled, so an option can be changed to search
            // again.
            case UIStyle.MatchSelectAll:
                _fBtn_Next.Enabled = false;
                _fBtn_Previous.Enabled = false;
                break;
            // Besides disabling navigation, hiding the status bar sets m_bFindAll. Any later Next
            // click then runs a new FindAll rather than stepping past the end.
            case UIStyle.MatchNoItem:
                _fBtn_Next.Enabled = false;
                _fBtn_Previous.Enabled = false;
                SetStatusBarSafe(false, 0, 0, null);
                break;
            // Enables both navigation buttons without touching the options or the status bar.
            case UIStyle.MatchMoreThanOneItem:
                _fBtn_Next.Enabled = true;
                _fBtn_Previous.Enabled = true;
                break;
            default:
                SetStatusBarSafe(false, 0, 0, null);
                break;
        }
    }
#endregion

    /// <summary>
    /// FindAll from the begin to the tail.
    /// </summary>
    private void FindAll()
    {
        // bRet becomes true only when the table reports a successful select-all, or when the first
        // match is focused. It decides between showing the count and showing not-found.
        Boolean bRet = false;
        int nCnt = 0;
        String sSearchStr = String.Empty;
        
        try
        {
            // The not-found message below reports this local copy, the exact text that was
            // searched.
            sSearchStr = m_sSearchSTR;
            // Cleared at the start, so that later Next clicks step through this result with
            // FindNext instead of searching again.
            m_bFindAll = false;
            // Every fresh search starts at the first match, shown to the user as position 1.
            m_nFindIndex = 0;
            // In select-all mode the list stays empty, so a later FindNext finds no stored match
            // to step to.
            m_FindItemList.Clear();         
            if (m_bSelectAll)
            {
                // The combo index is shifted by 1 because LoadComboBoxColumnList leaves out table
                // column 0. Combo entry i therefore maps to table column i+1.
                bRet = MyCustomWinformControl.SearchClient_SelectAll(m_ActiveTable, (_fComboBox_Column.SelectedIndex + 1), sSearchStr, m_bMatchCase, true, out nCnt);
                // The find colour is applied before the outcome is known. The not-found branch
                // below switches the active table back to the default colour.
                SetTableColorStyle(TableStyle.ActiveTableToFindStyle);
                SetUIStyle(UIStyle.MatchSelectAll);
            }
            else
            {
                // The old list is replaced, not filled in place. FindNext and FindPrevious index
                // into whichever list is stored here.
                m_FindItemList = MyCustomWinformControl.SearchClient_FindItems(m_ActiveTable, (_fComboBox_Column.SelectedIndex + 1), sSearchStr, m_bMatchCase);
                SetTableColorStyle(TableStyle.ActiveTableToFindStyle);
                // With no matches the focus call is skipped, bRet stays false, and control reaches
                // the not-found branch.
                if (m_FindItemList.Count > 0)
                {
                    // m_nFindIndex is 0 here, so the first stored match is selected and scrolled
                    // to by SearchClient_FocusItem.
                    bRet = MyCustomWinformControl.SearchClient_FocusItem(m_FindItemList, m_nFindIndex, m_ActiveTable);
                }
                // Next is enabled only when a second match exists to step to.
                if (m_FindItemList.Count > 1)
                    SetUIStyle(UIStyle.FindNextBehavior);
                // A single match leaves nothing to step to, so both navigation buttons are
                // disabled. With zero matches this test is false, and the not-found branch below
                // handles that case.
                if (m_nFindIndex + 1 == m_FindItemList.Count)
                    SetUIStyle(UIStyle.MatchNoItem);
            }
            // bRet comes from SearchClient_SelectAll in select-all mode, or from the focus of the
            // first match otherwise. nCnt is filled only by the select-all call.
            if (bRet)
            {
                SetTableColorStyle(TableStyle.ActiveTableToFindStyle);
                if (m_bSelectAll)
                {
                    // In select-all mode every match is selected at once, so the status reads
                    // count/count, e.g. "4/4".
                    SetStatusBarSafe(true, nCnt, nCnt, null);
                }
                else
                {
                    // The status shows a 1-based position. For example, 5 matches with the index
                    // at 0 show "1/5" with the plural label.
                    SetStatusBarSafe(true, m_FindItemList.Count, m_nFindIndex + 1, null);
                }
            }
            else
            {
                // After a miss, the active table drops the find colour so no stale highlight stays
                // on screen.
                SetTableColorStyle(TableStyle.ActiveTableToDefault);                               
                MessageBoxEx.Show(String.Format(PreDefine.STR_TEXT_NOT_FOUND, sSearchStr), PreDefine.STR_INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // UIStyle.Default disables both check boxes. They are re-enabled here so the user
                // can change options after a miss without retyping.
                if (_fChkBox_MatchCase.Visible)
                {
                    SetUIStyle(UIStyle.Default);
                    _fChkBox_MatchCase.Enabled = true;
                    _fChkBox_SelectAll.Enabled = true;
                }
                else
                {
                    // A hidden match case box means a status or IP search is active.
                    // DefaultNoMatchCase keeps it hidden and unchecked, while Default would show
                    // it again.
                    SetUIStyle(UIStyle.DefaultNoMatchCase);
                }
                // Passing 0/0 makes SetStatusBarSafe show the not-found text containing the
                // searched string.
                SetStatusBarSafe(true, 0, 0, sSearchStr);
            }
        }
        catch (Exception Ex)
        {
            // Errors are only traced and are not rethrown. The dialog stays in whatever state the
            // search had reached when it failed.
            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            CommFun.DebugTrace(String.Format("Exception= {0}", Ex));
        }
    }

    /// <summary>
    /// Find the next item from current selected cell.
    /// </summary>
    private void FindNext()
    {        
        // Stays false when the step passes the end of the list, which sends control to the
        // MatchNoItem branch.
        Boolean bResult = false;
        try
        {          
            // After a forward step there is always an earlier match to return to, so Previous is
            // enabled before anything else runs.
            _fBtn_Previous.Enabled = true;

            // The index moves before the bounds check. Past the last match no focus call is made,
            // and the navigation buttons are disabled.
            if (++m_nFindIndex < m_FindItemList.Count)
            {
                // Selects the match at the new index in the active table. A false return is
                // handled like running past the end.
                bResult = MyCustomWinformControl.SearchClient_FocusItem(m_FindItemList, m_nFindIndex, m_ActiveTable);
            }

            if (bResult)
            {
                SetTableColorStyle(TableStyle.ActiveTableToFindStyle);
                // The position is shown 1-based. For example, stepping from index 1 to 2 among 5
                // matches shows "3/5".
                SetStatusBarSafe(true, m_FindItemList.Count, m_nFindIndex + 1, null);
                // Reaching the last match leaves only Previous enabled.
                if (m_nFindIndex + 1 == m_FindItemList.Count)
                    SetUIStyle(UIStyle.FindPreviousBehavior);
            }
            else
            {
                // This branch also hides the status bar, which sets m_bFindAll, so the next Next
                // click searches again from the first match.
                SetUIStyle(UIStyle.MatchNoItem);//No Next Item Hide Next
            }
        }
        catch (Exception Ex)
        {
            // On failure the dialog falls back to UIStyle.Default: navigation off and the result
            // marked stale, so the next action starts a new search.
            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            CommFun.DebugTrace(String.Format("Exception= {0}", Ex));
            SetUIStyle(UIStyle.Default);
        }
    }

    /// <summary>
    /// Find the previous item from current selected cell.
    /// </summary>
    private void FindPrevious()
    {       
        // Stays false when the step goes below index 0, which sends control to MatchNoItem.
        Boolean bResult = false;
        try
        {           
            // After a backward step there is always a later match to go to, so Next is enabled
            // first.
            _fBtn_Next.Enabled = true;

            // Stepping below the first match makes no focus call and disables navigation.
            if (--m_nFindIndex >= 0)
            {
                // m_nFindIndex has already been decremented, so for example going back from index
                // 2 selects stored match 1, which is shown as "2/n".
                bResult = MyCustomWinformControl.SearchClient_FocusItem(m_FindItemList, m_nFindIndex, m_ActiveTable);
            }

            if (bResult)
            {
                SetTableColorStyle(TableStyle.ActiveTableToFindStyle);
                // For example, stepping back from index 1 to 0 among 4 matches shows "1/4", and
                // the test below then leaves only Next enabled.
                SetStatusBarSafe(true, m_FindItemList.Count, m_nFindIndex + 1, null);
                // Back at the first match, only Next stays enabled.
                if (m_nFindIndex + 1 == 1)
                    SetUIStyle(UIStyle.FindNextBehavior);
            }
            else
            {
                // Hiding the status bar here also sets m_bFindAll, so the next Next click runs a
                // fresh FindAll.
                SetUIStyle(UIStyle.MatchNoItem);
            }
        }
        catch (Exception Ex)
        {
            CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
            CommFun.DebugTrace(String.Format("Exception= {0}", Ex));
            SetUIStyle(UIStyle.Default);
        }
    }

    /// <summary>
    /// Handles KeyPress for the four first-row octet boxes. It runs before the typed character is
    /// inserted, so it sees the text without the new key.
    /// </summary>
    private void _ftxtIPBox_KeyPres(object sender, KeyPressEventArgs e)
    {
        // A "." typed while the box holds text and nothing is selected jumps to the next octet
        // box. Any other key, or a key typed over a selection, goes through digit masking.
        if (((TextBox)sender).SelectionLength == 0 && ((TextBox)sender).TextLength > 0)
        {
            if (e.KeyChar.ToString() == ".")
            {
                // Handled is not set on this path, so a dot that still lands in the box is removed
                // by the TrimEnd in _ftxtIPBox_TextChanged.
                SetNextFocus((TextBox)sender);
            }
            else
            {
                MaskIPAddr((TextBox)sender, e);
            }
        }
        else
        {
            // In an empty box, or one with a selection, a dot is not a jump. MaskIPAddr then
            // swallows it as a non-digit.
            MaskIPAddr((TextBox)sender, e);
        }
    }

    /// <summary>
    /// Handles TextChanged for the first row, whatever produced the change: typing, paste, drop or
    /// code. The values MaskIPAddr2 writes back are inside the limits, so the nested TextChanged
    /// they raise passes without a second message.
    /// </summary>
    private void _ftxtIPBox_TextChanged(object sender, EventArgs e)
    {
        TextBox theTextBox = (TextBox)sender;
        // Dots that arrive by paste or drop are stripped before the value is range-checked.
        theTextBox.Text = theTextBox.Text.TrimEnd(new char[] { '.' });
        // The range check runs after the trim, so for example a pasted "12." is checked as "12".
        MaskIPAddr2((TextBox)sender, e);

        // IsIPBoxEmpty also stores the assembled address in m_sSearchSTR when every required box
        // is filled. That is why a search can start only once the address is complete.
        if (!IsIPBoxEmpty())
            SetUIStyle(UIStyle.InitFindNextNoMatchCase);
    }

    /// <summary>
    /// Handles KeyPress for the upper-bound boxes, with the same dot-jump and digit rules as the
    /// first row, sent to MaskIPAddrTo.
    /// </summary>
    private void _ftxtIPBoxTo_KeyPres(object sender, KeyPressEventArgs e)
    {
        if (((TextBox)sender).SelectionLength == 0 && ((TextBox)sender).TextLength > 0)
        {
            if (e.KeyChar.ToString() == ".")
            {
                // SetNextFocus has no target for _ftxtIPBoxTo4, so a dot typed there leaves focus
                // where it is.
                SetNextFocus((TextBox)sender);
            }
            else
            {
                MaskIPAddrTo((TextBox)sender, e);
            }
        }
        else
        {
            MaskIPAddrTo((TextBox)sender, e);
        }
    }

    /// <summary>
    /// Handles TextChanged for the upper-bound boxes. It mirrors _ftxtIPBox_TextChanged, using
    /// MaskIPAddrTo2 for the range checks.
    /// </summary>
    private void _ftxtIPBoxTo_TextChanged(object sender, EventArgs e)
    {
        TextBox theTextBox = (TextBox)sender;
        theTextBox.Text = theTextBox.Text.TrimEnd(new char[] { '.' });
        MaskIPAddrTo2((TextBox)sender, e);

        // In range mode IsIPBoxEmpty needs all eight boxes filled, so Next comes on only after the
        // upper bound is also complete.
        if (!IsIPBoxEmpty())
            SetUIStyle(UIStyle.InitFindNextNoMatchCase);
    }

    /// <summary>
    /// Focus moves in field order: From1..From4, then To1..To4. To4 is the last box, so it has no
    /// successor.
    /// </summary>
    private void SetNextFocus(TextBox textBox)
    {
        // Boxes are matched by their Name strings rather than by reference, so a renamed control
        // silently drops out of this chain.
        if (textBox.Name == "_ftxtIPBox1")
        {
            // SelectAll after the focus change lets the next digit typed replace the existing
            // octet rather than append to it.
            this._ftxtIPBox2.Focus();
            this._ftxtIPBox2.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBox2")
        {
            this._ftxtIPBox3.Focus();
            this._ftxtIPBox3.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBox3")
        {
            this._ftxtIPBox4.Focus();
            this._ftxtIPBox4.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBox4")
        {
            this._ftxtIPBoxTo1.Focus();
            this._ftxtIPBoxTo1.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBoxTo1")
        {
            this._ftxtIPBoxTo2.Focus();
            this._ftxtIPBoxTo2.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBoxTo2")
        {
            this._ftxtIPBoxTo3.Focus();
            this._ftxtIPBoxTo3.SelectAll();
        }
        else if (textBox.Name == "_ftxtIPBoxTo3")
        {
            this._ftxtIPBoxTo4.Focus();
            this._ftxtIPBoxTo4.SelectAll();
        }
    }

    /// <summary>
    /// KeyPress filter for the first-row boxes. Only digits and backspace pass. A range check runs
    /// when a third digit is typed, and auto-advance happens once an octet has three digits.
    /// </summary>
    private void MaskIPAddr(TextBox textBox, KeyPressEventArgs e)
    {
        // Only digits and backspace (char 8) get through. Every other key is swallowed by setting
        // Handled.
        if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            // The check runs as the third digit is typed. newIP is the value the box would hold
            // afterwards, e.g. "25" plus "6" gives 256, which is over 255, so the box is clamped
            // to 255. When text is selected, the typed digit replaces it, so only that single
            // digit is checked.
            if (e.KeyChar != 8 && textBox.Text.Length == 2)
            {
                String newIP;
                // Digits typed into a box with fewer than two characters get no check here, since
                // one or two digits cannot go over a limit. A digit typed over a selection in a
                // full three-character box also skips this block, and MaskIPAddr2 checks the
                // result on TextChanged.
                if (textBox.SelectionLength > 0)
                   newIP = String.Empty + e.KeyChar;
                else
                    newIP = textBox.Text + e.KeyChar;

                if (textBox.Name == "_ftxtIPBox1")
                {
                    // The first octet is capped at 223, the middle octets at 255 and the last at
                    // 254.
                    if (Int32.Parse(newIP) > 223)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "223";
                        textBox.Focus();
                    }
                    else
                    {
                        // A third digit fills the octet, so focus moves on as if a dot had been
                        // typed. For example, typing "1","9","2" in the first box moves to the
                        // second box.
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBox2.Focus();
                            this._ftxtIPBox2.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBox2")
                {
                    if (Int32.Parse(newIP) > 255)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "255";
                        textBox.Focus();
                    }
                    else
                    {
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBox3.Focus();
                            this._ftxtIPBox3.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBox3")
                {
                    if (Int32.Parse(newIP) > 255)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "255";
                        textBox.Focus();
                    }
                    else
                    {
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBox4.Focus();
                            this._ftxtIPBox4.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBox4")
                {
                    // The fourth octet has no auto-advance. The upper-bound row is reached only by
                    // typing a dot, through SetNextFocus.
                    if (Int32.Parse(newIP) > 254)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "254";
                        textBox.Focus();
                    }
                }
            }
            else if (e.KeyChar == 8)
            {
                // Backspace in an empty box moves focus back to the previous octet. The first box
                // has no predecessor.
                if ((textBox.Name == "_ftxtIPBox4") && (textBox.Text.Length == 0))
                {
                    // Backspace in the empty fourth box moves focus back to the third. The same
                    // pattern applies to boxes 3 and 2.
                    this._ftxtIPBox3.Focus();
                }
                else if ((textBox.Name == "_ftxtIPBox3") && (textBox.Text.Length == 0))
                {
                    this._ftxtIPBox2.Focus();
                }
                else if ((textBox.Name == "_ftxtIPBox2") && (textBox.Text.Length == 0))
                {
                    this._ftxtIPBox1.Focus();
                }
            }
        }
        else
        {
            // Letters, dots that reach this point and all other keys are discarded before they
            // reach the box.
            e.Handled = true;
        }
    }

    //for mouse drop input event
    private void MaskIPAddr2(TextBox textBox, EventArgs e)
    {
        // This path covers text that did not come through KeyPress, such as a paste or drop. Here
        // zero is also rejected for the first and last octets, and "00" is rejected for the middle
        // ones, while a single "0" is still accepted there.
        int nOctet;
        // NumberStyles.None accepts plain digits only, so pasted text with a sign, spaces or an
        // inner dot, such as "1.2", empties the box instead of being parsed.
        if (textBox.Text.Length != 0 && !Int32.TryParse(textBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out nOctet))
        {
            textBox.Text = String.Empty;
            // Writing empty text raises TextChanged once more. Empty text passes every check, so
            // the chain ends there.
            return;
        }
        if (textBox.Text.Length != 0)
        {
            if ((textBox.Name == "_ftxtIPBox1"))
            {
                // For example, pasting "0" or "224" into the first box shows the message and
                // writes 223, and SelectAll lets the next input replace it.
                if ((Int32.Parse(textBox.Text) > 223) || Int32.Parse(textBox.Text) == 0)
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "223";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
            else if ((textBox.Name == "_ftxtIPBox2") || (textBox.Name == "_ftxtIPBox3"))
            {
                // For example, "256" becomes 255. Parsing already succeeded above, so only the
                // numeric limit and the literal "00" are tested here.
                if ((Int32.Parse(textBox.Text) > 255) || (textBox.Text == "00"))
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "255";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
            else if ((textBox.Name == "_ftxtIPBox4"))
            {
                // For example, pasting "0" or "255" into the fourth box shows the message and
                // writes 254.
                if ((Int32.Parse(textBox.Text) > 254) || Int32.Parse(textBox.Text) == 0)
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "254";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
        }
    }

    /// <summary>
    /// Same masking rules as MaskIPAddr, applied to the upper bound of a range.
    /// </summary>
    private void MaskIPAddrTo(TextBox textBox, KeyPressEventArgs e)
    {
        // Same filter as MaskIPAddr for the upper-bound row. Only digits and backspace pass, and
        // the range check runs when a third digit is typed.
        if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            // As in MaskIPAddr, only the third digit in a two-character box is checked. Shorter
            // input cannot pass a limit.
            if (e.KeyChar != 8 && textBox.Text.Length == 2)
            {
                String newIP;
                if (textBox.SelectionLength > 0)
                    newIP = String.Empty + e.KeyChar;
                else
                    newIP = textBox.Text + e.KeyChar;

                if (textBox.Name == "_ftxtIPBoxTo1")
                {
                    if (Int32.Parse(newIP) > 223)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "223";
                        textBox.Focus();
                    }
                    else
                    {
                        // For example, "10" followed by "0" gives 100, which is within 223, so
                        // focus moves to _ftxtIPBoxTo2 with its text selected.
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBoxTo2.Focus();
                            this._ftxtIPBoxTo2.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBoxTo2")
                {
                    if (Int32.Parse(newIP) > 255)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "255";
                        textBox.Focus();
                    }
                    else
                    {
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBoxTo3.Focus();
                            this._ftxtIPBoxTo3.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBoxTo3")
                {
                    if (Int32.Parse(newIP) > 255)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "255";
                        textBox.Focus();
                    }
                    else
                    {
                        if (newIP.Length == 3)
                        {
                            this._ftxtIPBoxTo4.Focus();
                            this._ftxtIPBoxTo4.SelectAll();
                        }
                    }
                }
                else if (textBox.Name == "_ftxtIPBoxTo4")
                {
                    // The last upper-bound octet is capped at 254, the same as the fourth box of
                    // the first row, and has no auto-advance.
                    if (Int32.Parse(newIP) > 254)
                    {
                        MessageBoxEx.Show(newIP + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textBox.Text = "254";
                        textBox.Focus();
                    }
                }
            }
            else if (e.KeyChar == 8)
            {
                // Backspace in an empty upper-bound box steps back within this row only. It never
                // moves into the first row.
                if ((textBox.Name == "_ftxtIPBoxTo4") && (textBox.Text.Length == 0))
                {
                    this._ftxtIPBoxTo3.Focus();
                }
                else if ((textBox.Name == "_ftxtIPBoxTo3") && (textBox.Text.Length == 0))
                {
                    this._ftxtIPBoxTo2.Focus();
                }
                else if ((textBox.Name == "_ftxtIPBoxTo2") && (textBox.Text.Length == 0))
                {
                    this._ftxtIPBoxTo1.Focus();
                }
            }
        }
        else
        {
            // Non-digit keys other than backspace are dropped, including a dot typed into an empty
            // box or over a selection.
            e.Handled = true;
        }
    }

    //for mouse drop input event
    private void MaskIPAddrTo2(TextBox textBox, EventArgs e)
    {
        // Same paste and drop checks as MaskIPAddr2, applied to the upper-bound boxes.
        int nOctet;
        // Pasted or dropped text that is not plain digits empties the box, and the TextChanged
        // this raises then finds nothing to check.
        if (textBox.Text.Length != 0 && !Int32.TryParse(textBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out nOctet))
        {
            textBox.Text = String.Empty;
            return;
        }
        if (textBox.Text.Length != 0)
        {
            if ((textBox.Name == "_ftxtIPBoxTo1"))
            {
                // For example, "0" or "230" in _ftxtIPBoxTo1 shows the message and is replaced by
                // 223.
                if ((Int32.Parse(textBox.Text) > 223) || Int32.Parse(textBox.Text) == 0)
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "223";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
            else if ((textBox.Name == "_ftxtIPBoxTo2") || (textBox.Name == "_ftxtIPBoxTo3"))
            {
                if ((Int32.Parse(textBox.Text) > 255) || (textBox.Text == "00"))
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "255";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
            else if ((textBox.Name == "_ftxtIPBoxTo4"))
            {
                // For example, "0" or "300" in _ftxtIPBoxTo4 becomes 254.
                if ((Int32.Parse(textBox.Text) > 254) || Int32.Parse(textBox.Text) == 0)
                {
                    MessageBoxEx.Show(textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox.Text = "254";
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }
        }
    }

    /// <summary>
    /// Verify the IP address in range.
    /// </summary>
    private Boolean IPRangeVerify()
    {
        // Returns false, after telling the user, when the start of the range is above its end.
        // Only then does _fBtn_Next_Click stop before searching.
        Boolean bRet = true;
        String FromIPaddr = String.Empty;
        String ToIPaddr = String.Empty;

        // Both addresses are built from the raw box texts joined with dots, in the same form
        // IsIPBoxEmpty uses for m_sSearchSTR.
        FromIPaddr = _ftxtIPBox1.Text + "." + _ftxtIPBox2.Text + "." + _ftxtIPBox3.Text + "." + _ftxtIPBox4.Text;
        ToIPaddr = _ftxtIPBoxTo1.Text + "." + _ftxtIPBoxTo2.Text + "." + _ftxtIPBoxTo3.Text + "." + _ftxtIPBoxTo4.Text;

        // Both ends are compared as unsigned integers, so the comparison is numeric, not textual.
        // An equal start and end is allowed.
        if (CommFun.IPAddress2Uint(FromIPaddr) > CommFun.IPAddress2Uint(ToIPaddr))
        {
            bRet = false;
            MessageBoxEx.Show(String.Format(PreDefine.STR_INVALID_IP_RANGE, FromIPaddr, ToIPaddr), PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return bRet;
        }

        return bRet;
    }

    /// <summary>
    /// Determine whether the text boxs is empty.
    /// </summary>
    private Boolean IsIPBoxEmpty()
    {
        // Returns true while any required box is empty, and leaves m_sSearchSTR unchanged in that
        // case. A false return means the search string has just been rebuilt from the boxes.
        Boolean bRet = false;
        // Any type other than Single is treated as a range, which also requires all four
        // upper-bound boxes.
        if (String.Compare(_fComboBox_IPSearchType.Text, PreDefine.STR_SINGLE) == 0)
        {
            if (String.IsNullOrEmpty(_ftxtIPBox1.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox2.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox3.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox4.Text))
            {
                bRet = true;
            }
            else
            {
                m_sSearchSTR = _ftxtIPBox1.Text + "." + _ftxtIPBox2.Text + "." + _ftxtIPBox3.Text + "." + _ftxtIPBox4.Text;
            }
        }
        else
        {
            if (String.IsNullOrEmpty(_ftxtIPBox1.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox2.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox3.Text) ||
                String.IsNullOrEmpty(_ftxtIPBox4.Text) ||
                String.IsNullOrEmpty(_ftxtIPBoxTo1.Text) ||
                String.IsNullOrEmpty(_ftxtIPBoxTo2.Text) ||
                String.IsNullOrEmpty(_ftxtIPBoxTo3.Text) ||
                String.IsNullOrEmpty(_ftxtIPBoxTo4.Text))
            {
                bRet = true;
            }
            else
            {
                m_sSearchSTR = _ftxtIPBox1.Text + "." + _ftxtIPBox2.Text + "." + _ftxtIPBox3.Text + "." + _ftxtIPBox4.Text + "-" +
                _ftxtIPBoxTo1.Text + "." + _ftxtIPBoxTo2.Text + "." + _ftxtIPBoxTo3.Text + "." + _ftxtIPBoxTo4.Text;
            }
        }
        return bRet;
    }
   
    /// <summary>
    /// Test for Microsoft INTL
    /// </summary>
    private void _fBtn_Test_Click(object sender, EventArgs e)
    {
        // The text plus a terminating null character is encoded as UTF-16, two bytes per
        // character, so bytes.Length is twice the character count.
        Byte[] bytes = System.Text.Encoding.Unicode.GetBytes("محطات الشبكة" + '\0');
        // The unmanaged buffer is sized to the exact byte count, and the bytes are copied in and
        // straight back out.
        IntPtr intptr = Marshal.AllocHGlobal(bytes.Length);
        Marshal.Copy(bytes, 0, intptr, bytes.Length);

        Byte[] newbytes = new Byte[bytes.Length];
        Marshal.Copy(intptr, newbytes, 0, bytes.Length);
        // Decoding the copied bytes as UTF-16 again gives back the original text, which is what
        // the message box shows.
        String ShadowName = String.Format("OwerName = {0}", System.Text.Encoding.Unicode.GetString(newbytes));
        String ShadowName2 = String.Format("OwerName = {0}", System.Text.Encoding.ASCII.GetString(newbytes));
        MessageBoxEx.Show(ShadowName, PreDefine.STR_INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

	/// <summary>
	/// Enter in the input box is handled by the form-level KeyDown through KeyPreview, not here.
	/// </summary>
	private void _ftxtInput_KeyDown(object sender, KeyEventArgs e)
	{
	}

    #endregion Windows Form Designer generated code
    
        /// <summary>
        /// Find highlighting is reset on both tables, since the dialog may have switched tables
        /// while it was open.
        /// </summary>
        private void Dlg_SearchClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Reset ClientStatus TableStyle
            SetTableColorStyle(TableStyle.AllToDefault);
            // Clearing the handle tells the holder of m_Handle that the dialog is no longer open.
            m_Handle = IntPtr.Zero;
        }

        /// <summary>
        /// Load runs during the first Show in OnShowDialog, after every list has been filled. This
        /// Default state therefore replaces whatever the column, status and IP-type selection
        /// handlers had set.
        /// </summary>
        private void Dlg_SearchClient_Load(object sender, EventArgs e)
        { 
            SetUIStyle(UIStyle.Default);
        }

        /// <summary>
        /// Runs both on user clicks and when code sets Checked, for example in
        /// UIStyle.InitFindNextNoMatchCase. Because the event fires only on a real change, flipping
        /// the flag keeps it equal to the box.
        /// </summary>
        private void _fChkBox_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is flipped and then written back to the box. Assigning a value Checked
            // already holds raises no further CheckedChanged, so this does not recurse.
            m_bSelectAll = !m_bSelectAll;
            _fChkBox_SelectAll.Checked = m_bSelectAll;
            // m_sSearchSTR must not be null here; InitializeMember sets it to empty. Any option
            // change ends the current result (see SetStatusBarSafe).
            if (!String.IsNullOrEmpty(m_sSearchSTR.Trim()))
                SetUIStyle(UIStyle.FindNextBehavior);
            SetStatusBarSafe(false, 0, 0, null);
        }

        /// <summary>
        /// m_bMatchCase reaches the search only in FindAll, which passes it to both the select-all
        /// and the find-items calls.
        /// </summary>
        private void _fChkBox_MatchCase_CheckedChanged(object sender, EventArgs e)
        {
            // Same toggle pattern as select all.
            m_bMatchCase = !m_bMatchCase;
            _fChkBox_MatchCase.Checked = m_bMatchCase;
            if (!String.IsNullOrEmpty(m_sSearchSTR.Trim()))
                SetUIStyle(UIStyle.FindNextBehavior);
            SetStatusBarSafe(false, 0, 0, null);
        }

        private void _ftxtInput_TextChanged(object sender, System.EventArgs e)
        {
            // On the MAC column the text is cleaned in place. The caret is then moved to the end
            // because replacing Text resets it.
            if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_MAC)
            {
                // If cleaning changes the text, this assignment raises TextChanged again, and the
                // handler runs once more on the cleaned value before this call continues.
                _ftxtInput.Text = CommFun.CleanInvalidCharactesByMACFormat(((TextBox)sender).Text);
                _ftxtInput.Select(_ftxtInput.TextLength, 0);
            }            
            // The search string follows the box on every edit. Hiding the status below sets
            // m_bFindAll, so the edited text is searched from the start.
            m_sSearchSTR = _ftxtInput.Text;
            SetUIStyle(UIStyle.FindNextBehavior);
            SetStatusBarSafe(false, 0, 0, null);
        }

        private void _fComboBox_LookIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            if (cmb == null)
                return;

            TABLE_ID tableID;

            // During OnShowDialog the index set by LoadComboBoxLookInList already matches
            // m_ActiveTable, so the block below is skipped and the column list is not loaded
            // twice.
            if (cmb.SelectedIndex == 0) //selected ClientsTable
                tableID = TABLE_ID.SCAN;
            else
                tableID = TABLE_ID.ASSIGNMENT;

            // Switching tables resets both tables' highlighting and reloads the columns.
            // Reselecting the same table keeps the current state.
            if (tableID != m_ActiveTable)
            {
                m_ActiveTable = tableID;
                SetTableColorStyle(TableStyle.AllToDefault);
                SetUIStyle(UIStyle.Default);
                // Selecting the first column of the new table rebuilds the search control through
                // _fComboBox_Column_SelectedIndexChanged.
                LoadComboBoxColumnList();
            }
        }

        private void _fComboBox_Column_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Columns are told apart by header text, so the table headers must match the
            // predefined column names for the status and IP controls to appear.
            String sSelItem = _fComboBox_Column.Text;
            // The search control follows the column: the connection column gets a status
            // drop-down, the IP column gets octet boxes, and all others get free text.
            if (String.Compare(sSelItem, PreDefine.DeviceListColItem_Connection) == 0)
            {
                AddSeachUIControl(UIControl.ComboBox);
            }
            else if (String.Compare(sSelItem, PreDefine.DeviceListColItem_IP) == 0)
            {
                AddSeachUIControl(UIControl.IPAddressBox);
            }
            else
            {
                AddSeachUIControl(UIControl.TextBox);
            }
        }

        private void _fComboBox_SvrStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen status text itself is used as the search string.
            m_sSearchSTR = _fComboBox_SvrStatus.Text;
            // A new status needs a fresh search. InitFindNextNoMatchCase hides the status bar,
            // which sets m_bFindAll, and enables Next at once, since the drop-down always holds a
            // complete value.
            SetUIStyle(UIStyle.InitFindNextNoMatchCase);
        }

        /// <summary>
        /// Triggers when combobox_searchType selection changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _fComboBox_IPSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            String sSelItem = _fComboBox_IPSearchType.Text;

            if ((String.Compare(sSelItem, PreDefine.STR_SINGLE) == 0))
            {
                InitializeIPAddrBox(IP_SearchType.Single);
            }
            else
            {
                // Any entry other than Single is treated as a range, which shows the upper-bound
                // row.
                InitializeIPAddrBox(IP_SearchType.Range);
            }
            // Changing between single and range clears every octet box.
            SetUIStyle(UIStyle.InitFindNextNoMatchCase);
        }

        /// <summary>
        /// Add search value control into the panel.
        /// </summary>
        /// <param name="uiControl"></param>
        private void AddSeachUIControl(UIControl uiControl)
        {
            // The panel holds exactly one search control at a time. It is emptied before the one
            // for the current column is added.
            _fpanSearchItem.Controls.Clear();
            if (uiControl == UIControl.ComboBox)
            {
                // Docking to the top gives the chosen control the full panel width without fixed
                // coordinates.
                _fComboBox_SvrStatus.Dock = DockStyle.Top;
                _fpanSearchItem.Controls.Add(_fComboBox_SvrStatus);
                // The drop-down keeps its last selection, so its text becomes the search string at
                // once and a search can start without another pick.
                m_sSearchSTR = _fComboBox_SvrStatus.Text;
                SetUIStyle(UIStyle.InitFindNextNoMatchCase);
            }
            else if (uiControl == UIControl.IPAddressBox)
            {
                _fpanIPAddrBox.Dock = DockStyle.Top;
                _fpanSearchItem.Controls.Add(_fpanIPAddrBox);
                // This also empties every octet box and moves focus to the first one. Those clears
                // raise TextChanged, and with empty boxes that changes nothing further.
                InitializeIPAddrBox(IP_SearchType.Single);
                m_sSearchSTR = String.Empty;
                SetUIStyle(UIStyle.InitFindNextNoMatchCase);
                // InitFindNextNoMatchCase turns Next on, so it is switched off again here. The box
                // TextChanged handlers turn it back on once IsIPBoxEmpty finds the address
                // complete.
                _fBtn_Next.Enabled = false;
            }
            else
            {
                // If the box held text, clearing it raises TextChanged, whose handler enables
                // Next. UIStyle.Default below turns it off again.
                _ftxtInput.Text = String.Empty;
                _ftxtInput.Dock = DockStyle.Top;
                // The free-text limit depends on the column, e.g. 17 for MAC and 7 for firmware
                // version. Unknown columns get 65.
                if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_Name)
                    _ftxtInput.MaxLength = 32;
                else if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_Assignment)
                    _ftxtInput.MaxLength = 65;
                else if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_Location)
                    _ftxtInput.MaxLength = 32;
                else if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_Model)
                    _ftxtInput.MaxLength = 33;
                else if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_FWVersion)
                    _ftxtInput.MaxLength = 7;
                else if (_fComboBox_Column.SelectedItem.ToString() == PreDefine.DeviceListColItem_MAC)
                    _ftxtInput.MaxLength = 17;
                else
                    _ftxtInput.MaxLength = 65;
                _fpanSearchItem.Controls.Add(_ftxtInput);
                // The box was cleared above, so this resets the search string to empty for the new
                // column.
                m_sSearchSTR = _ftxtInput.Text;
                // Default keeps Next disabled until text is typed, since the box was just cleared.
                SetUIStyle(UIStyle.Default);
            }
        }

        /// <summary>
        /// Initialize member value.
        /// </summary>
        private void InitializeMember()
        {
            // Fills every visible caption from the predefined strings and resets all search state.
            // OnShowDialog calls it before any list is loaded.
            this.Icon = VelraNiaTopLevel.GenericIcon;
            this.Text = PreDefine.DLG_SEARCH_CLIENT_TXT;
            _ftxtInput.Text = String.Empty;
            _flabLookIn.Text = PreDefine.STR_LOOK_IN + " :";
            _flabColName.Text = PreDefine.STR_SEARCH_COLUMN + " :";
            _fBtn_Previous.Text = PreDefine.STR_PREVIOUS;
            _fBtn_Next.Text = PreDefine.STR_NEXT;
            _fBtn_Cancel.Text = PreDefine.STR_CLOSE;
            _fChkBox_SelectAll.Text = PreDefine.STR_SELECT_ALL;        
            _fChkBox_MatchCase.Text = PreDefine.STR_MATCH_CASE;

            // True so that the first Next click runs a full search.
            m_bFindAll = true;
            m_bSelectAll = false;
            m_bMatchCase = false;
                   
            _fChkBox_SelectAll.Checked = m_bSelectAll;
            _fChkBox_MatchCase.Checked = m_bMatchCase;
            // A new empty list; FindAll replaces it with the result of each non-select-all search.
            m_FindItemList = new List<FindCellItem>();

            m_nFindIndex = 0;

	        // Zeroed here and set to the real handle only after Show in OnShowDialog.
	        m_Handle = IntPtr.Zero;
	        
	        // Initialised to empty because the check-box handlers call Trim on it.
	        m_sSearchSTR = String.Empty;
            // The count label is fixed at 8 points in the status bar's font family.
            _ftoolStripStatusLabel.Font = new Font(_ftoolStripStatusLabel.Font.FontFamily, 8F);

        }

        private void InitializeIPAddrBox(IP_SearchType type)
        {
            // Every octet box is emptied in both modes, so switching between single and range
            // never carries old octets over.
            _ftxtIPBox1.Text = String.Empty;
            _ftxtIPBox2.Text = String.Empty;
            _ftxtIPBox3.Text = String.Empty;
            _ftxtIPBox4.Text = String.Empty;

            _ftxtIPBoxTo1.Text = String.Empty;
            _ftxtIPBoxTo2.Text = String.Empty;
            _ftxtIPBoxTo3.Text = String.Empty;
            _ftxtIPBoxTo4.Text = String.Empty;

            // The upper-bound label text is set in both modes; only its visibility depends on the
            // type.
            _flabTo.Text = PreDefine.STR_TO + " :";
            if (type == IP_SearchType.Single)
            {
                _flabIP.Text = PreDefine.STR_IP + " :";
                _ftxtIPBoxTo1.Visible = false;
                _ftxtIPBoxTo2.Visible = false;
                _ftxtIPBoxTo3.Visible = false;
                _ftxtIPBoxTo4.Visible = false;
                _flabToP1.Visible = false;
                _flabToP2.Visible = false;
                _flabToP3.Visible = false;
                _flabTo.Visible = false;
            }
            else
            {
                _flabIP.Text = PreDefine.STR_IP_RANGE + " :";
                _ftxtIPBoxTo1.Visible = true;
                _ftxtIPBoxTo2.Visible = true;
                _ftxtIPBoxTo3.Visible = true;
                _ftxtIPBoxTo4.Visible = true;
                _flabToP1.Visible = true;
                _flabToP2.Visible = true;
                _flabToP3.Visible = true;
                _flabTo.Visible = true;
            }
            // Focus starts at the first octet after every reset.
            _ftxtIPBox1.Focus();
        }

        /// <summary>
        /// Initialize Combobox LookIn List
        /// </summary>
        private void LoadComboBoxLookInList()
        {
            // Entry 0 is the scan list and entry 1 the assigned list, the same order
            // _fComboBox_LookIn_SelectedIndexChanged uses to choose the table.
            _fComboBox_LookIn.Items.Clear();

            _fComboBox_LookIn.Items.Add(PreDefine.Page_Clients);
            // The assigned-list entry is formatted with the active host name, so its text depends
            // on which host is active when the dialog opens.
            _fComboBox_LookIn.Items.Add(String.Format(PreDefine.Page_AssignedClients, MyCustomWinformControl.m_ActiveHostName));

            // Index 1 is the assigned-to-host list; every other table maps to index 0.
            if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                _fComboBox_LookIn.SelectedIndex = 1;
            else
                _fComboBox_LookIn.SelectedIndex = 0;
        }

        /// <summary>
        /// Initialize Combobox Column List
        /// </summary>
        private void LoadComboBoxColumnList()
        {
            // Clearing resets SelectedIndex to -1, so setting index 0 below always counts as a
            // change and raises the selection handler, even when the first column was already
            // selected.
            _fComboBox_Column.Items.Clear();
            if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                // Starts at 1 so table column 0 is never offered. This is the counterpart of the
                // +1 in FindAll.
                for (int i = 1; i < MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns.Count; i++)
                {
                    _fComboBox_Column.Items.Add(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[i].Text);
                }
            }
            else
            {
                for (int i = 1; i < MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns.Count; i++)
                {
                    _fComboBox_Column.Items.Add(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[i].Text);
                }
            }
            // Selecting index 0 raises SelectedIndexChanged, which builds the matching search
            // control. This needs the table to have at least two columns.
            _fComboBox_Column.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Initialize Combobox Status List
        /// </summary>
        private void LoadComboBoxSvrStatusList()
        {
            // Clearing resets the selection, so setting index 0 below always raises
            // _fComboBox_SvrStatus_SelectedIndexChanged, even when the status combo is not the
            // control in the panel.
            _fComboBox_SvrStatus.Items.Clear();
            _fComboBox_SvrStatus.Items.Add(PreDefine.STR_CONNECTED);
            _fComboBox_SvrStatus.Items.Add(PreDefine.STR_NOT_CONNECTED);
            // Selecting index 0 raises SelectedIndexChanged, which seeds m_sSearchSTR with the
            // first status.
            _fComboBox_SvrStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Initialize Combobox IPSearchType List
        /// </summary>
        private void LoadComboBoxIPSearchTypeList()
        {
            // As with the status list, clearing and reselecting index 0 always raises the handler,
            // which resets the octet boxes to single mode.
            _fComboBox_IPSearchType.Items.Clear();
            _fComboBox_IPSearchType.Items.Add(PreDefine.STR_SINGLE);
            _fComboBox_IPSearchType.Items.Add(PreDefine.STR_RANGE);
            // Selecting index 0 raises SelectedIndexChanged, which sets up the boxes for a single
            // address.
            _fComboBox_IPSearchType.SelectedIndex = 0;
        }

        /// <summary>
        /// Next is enabled only with more than one match and select all off, since select all takes
        /// every match at once.
        /// </summary>
        private void TriggerBtnNext(int nFindCount)
        {
            // This only enables Next and never disables it, so the caller must turn Next off in
            // other cases.
            if (nFindCount > 1 && !m_bSelectAll)
            {
                _fBtn_Next.Enabled = true;
            }
        }


        /// <summary>
        /// Prepares and shows the dialog for the given table. Its OK result only means the window
        /// was shown; searches then run through the dialog's own events.
        /// </summary>
        public System.Windows.Forms.DialogResult OnShowDialog(TABLE_ID table)
        {
            // An EMPTY table argument falls back to the scan list.
            if (table == TABLE_ID.EMPTY)
                table = TABLE_ID.SCAN;

            // Set before the lists load, because LoadComboBoxLookInList and LoadComboBoxColumnList
            // both read it to pick the entry and the columns.
            m_ActiveTable = table;//ASSIGNMENT or SCAN
            //Initialize
            InitializeMember();

            //Load ComboBoxes;
            LoadComboBoxLookInList();
            // The column list must be loaded before the status and IP lists, because its selection
            // event picks which control those lists feed.
            LoadComboBoxColumnList();
            // These selections raise their handlers even when their control is not the one in the
            // panel, and they can change m_sSearchSTR and the buttons. Load's UIStyle.Default,
            // which runs at Show, then resets the buttons.
            LoadComboBoxSvrStatusList();
            LoadComboBoxIPSearchTypeList();

            // The dialog is shown modeless and OK is returned at once. The handle is stored only
            // after Show, once the window exists.
            Show(); m_Handle = this.Handle; return System.Windows.Forms.DialogResult.OK;
        }


        /// <summary>
        /// Only builds the controls. Captions, state and lists are set later by OnShowDialog, which
        /// the handlers rely on, for example m_sSearchSTR being non-null.
        /// </summary>
        public Dlg_SearchClient()
        {
            InitializeComponent();
        }

        #region CustormBotton
        private void _fBtn_Previous_Click(object sender, EventArgs e)
        {
            // Previous steps back through the list stored by the last FindAll. It does not check
            // m_bFindAll.
            FindPrevious();
        }

        private void _fBtn_Next_Click(object sender, EventArgs e)
        {
            //Verify IP
            if (String.Compare(_fComboBox_Column.Text, PreDefine.DeviceListColItem_IP) == 0
                && (String.Compare(_fComboBox_IPSearchType.Text, PreDefine.STR_RANGE) == 0
                && !IPRangeVerify()))
            {
                // A reversed range stops here. IPRangeVerify has already shown the message, and
                // the search state is left unchanged.
                return;
            }

            // A stale or new search runs FindAll from the first match; otherwise Next steps
            // through the stored list.
            if (m_bFindAll)
                FindAll();
            else
                FindNext();
        }


        private void _fBtn_Cancel_Click(object sender, EventArgs e)
        {
            // DialogResult is set for callers that read it. Close then raises FormClosing, which
            // resets both tables' colours and clears m_Handle.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Dlg_SearchClients_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes without setting DialogResult. FormClosing still runs, so the table
                // highlight is reset either way.
                this.Close();
            }
            //KeyDown 
            if (e.KeyCode == Keys.Enter)
            {
                // KeyPreview lets Enter anywhere in the dialog act as Next, so the Next checks and
                // enabling rules still apply.
                this._fBtn_Next.PerformClick();
            }
        }
        #endregion


    }
}
