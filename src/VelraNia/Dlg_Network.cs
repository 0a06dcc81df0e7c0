/*
 * Edits the DHCP flag, IP address and subnet mask of one network server object. The dialog uses
 * four three-character boxes for each address. OnShowDialog stores the object, loads the check box
 * and the boxes from it, and then shows the dialog modally. Key-press handlers filter characters,
 * check each three-digit octet against its box's limit and move focus across the boxes.
 * Text-changed handlers recheck the whole text and reset out-of-range values. Submit joins the
 * boxes and converts them to numbers. When something changed, it writes them into the object,
 * checks a static address for clashes, and either passes the object on to be applied or restores
 * the old values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelraNia
{
  /// <summary>
  /// Zero Client Manager's network settings dialog.
  /// </summary>
  public class Dlg_Network : Form
  {
    private IContainer components;
    private Button _fBtn_Submit;
    private Button _fBtn_Cancel;
    private CheckBox _fChkBox_dhcp;
    private Label _flab_Subnet;
    private Label _flab_IP;
    private TextBox _ftxtSubnetBox4;
    private TextBox _ftxtSubnetBox3;
    private TextBox _ftxtSubnetBox2;
    private TextBox _ftxtSubnetBox1;
    private TextBox _ftxtIPBox4;
    private TextBox _ftxtIPBox3;
    private TextBox _ftxtIPBox2;
    private TextBox _ftxtIPBox1;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label3;
    private Label label2;
    private Label label1;
    /// <summary>
    /// Set by OnShowDialog before any other method reads it; every handler reads or writes through
    /// this field, so it is null until that call.
    /// </summary>
    private MyCustomWinformControl.NetUSBServers m_businessObj;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// The four IP boxes share one TextChanged/KeyPress pair, and the four subnet boxes share
    /// another. The handlers tell boxes apart only by their Name string, so a box's Name must stay
    /// in step with those comparisons. KeyPreview lets Dlg_Network_KeyDown see Escape and Enter
    /// whichever control has focus.
    /// </summary>
    private void InitializeComponent()
    {
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this._ftxtSubnetBox4 = new System.Windows.Forms.TextBox();
      this._ftxtSubnetBox3 = new System.Windows.Forms.TextBox();
      this._ftxtSubnetBox2 = new System.Windows.Forms.TextBox();
      this._ftxtSubnetBox1 = new System.Windows.Forms.TextBox();
      this._ftxtIPBox4 = new System.Windows.Forms.TextBox();
      this._ftxtIPBox3 = new System.Windows.Forms.TextBox();
      this._ftxtIPBox2 = new System.Windows.Forms.TextBox();
      this._ftxtIPBox1 = new System.Windows.Forms.TextBox();
      this._flab_Subnet = new System.Windows.Forms.Label();
      this._flab_IP = new System.Windows.Forms.Label();
      this._fChkBox_dhcp = new System.Windows.Forms.CheckBox();
      this._fBtn_Submit = new System.Windows.Forms.Button();
      this._fBtn_Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point( 233, 95 );
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size( 10, 13 );
      this.label4.TabIndex = 16;
      this.label4.Text = ".";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point( 193, 95 );
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size( 10, 13 );
      this.label5.TabIndex = 15;
      this.label5.Text = ".";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point( 153, 96 );
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size( 10, 13 );
      this.label6.TabIndex = 14;
      this.label6.Text = ".";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point( 233, 56 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 10, 13 );
      this.label3.TabIndex = 13;
      this.label3.Text = ".";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point( 193, 56 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 10, 13 );
      this.label2.TabIndex = 12;
      this.label2.Text = ".";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 153, 55 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 10, 13 );
      this.label1.TabIndex = 11;
      this.label1.Text = ".";
      // 
      // _ftxtSubnetBox4
      // 
      this._ftxtSubnetBox4.Location = new System.Drawing.Point( 243, 84 );
      this._ftxtSubnetBox4.MaxLength = 3;
      this._ftxtSubnetBox4.Name = "_ftxtSubnetBox4";
      this._ftxtSubnetBox4.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtSubnetBox4.TabIndex = 10;
      this._ftxtSubnetBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtSubnetBox4.TextChanged += new System.EventHandler( this._txtSubnetBox_TextChanged );
      this._ftxtSubnetBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._fxtSubnetBox_KeyPress );
      // 
      // _ftxtSubnetBox3
      // 
      this._ftxtSubnetBox3.Location = new System.Drawing.Point( 203, 84 );
      this._ftxtSubnetBox3.MaxLength = 3;
      this._ftxtSubnetBox3.Name = "_ftxtSubnetBox3";
      this._ftxtSubnetBox3.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtSubnetBox3.TabIndex = 9;
      this._ftxtSubnetBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtSubnetBox3.TextChanged += new System.EventHandler( this._txtSubnetBox_TextChanged );
      this._ftxtSubnetBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._fxtSubnetBox_KeyPress );
      // 
      // _ftxtSubnetBox2
      // 
      this._ftxtSubnetBox2.Location = new System.Drawing.Point( 163, 84 );
      this._ftxtSubnetBox2.MaxLength = 3;
      this._ftxtSubnetBox2.Name = "_ftxtSubnetBox2";
      this._ftxtSubnetBox2.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtSubnetBox2.TabIndex = 8;
      this._ftxtSubnetBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtSubnetBox2.TextChanged += new System.EventHandler( this._txtSubnetBox_TextChanged );
      this._ftxtSubnetBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._fxtSubnetBox_KeyPress );
      // 
      // _ftxtSubnetBox1
      // 
      this._ftxtSubnetBox1.Location = new System.Drawing.Point( 123, 85 );
      this._ftxtSubnetBox1.MaxLength = 3;
      this._ftxtSubnetBox1.Name = "_ftxtSubnetBox1";
      this._ftxtSubnetBox1.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtSubnetBox1.TabIndex = 7;
      this._ftxtSubnetBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtSubnetBox1.TextChanged += new System.EventHandler( this._txtSubnetBox_TextChanged );
      this._ftxtSubnetBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._fxtSubnetBox_KeyPress );
      // 
      // _ftxtIPBox4
      // 
      this._ftxtIPBox4.Location = new System.Drawing.Point( 243, 43 );
      this._ftxtIPBox4.MaxLength = 3;
      this._ftxtIPBox4.Name = "_ftxtIPBox4";
      this._ftxtIPBox4.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtIPBox4.TabIndex = 6;
      this._ftxtIPBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtIPBox4.TextChanged += new System.EventHandler( this._ftxtIPBox_TextChanged );
      this._ftxtIPBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._ftxtIPBox_KeyPres );
      // 
      // _ftxtIPBox3
      // 
      this._ftxtIPBox3.Location = new System.Drawing.Point( 203, 43 );
      this._ftxtIPBox3.MaxLength = 3;
      this._ftxtIPBox3.Name = "_ftxtIPBox3";
      this._ftxtIPBox3.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtIPBox3.TabIndex = 5;
      this._ftxtIPBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtIPBox3.TextChanged += new System.EventHandler( this._ftxtIPBox_TextChanged );
      this._ftxtIPBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._ftxtIPBox_KeyPres );
      // 
      // _ftxtIPBox2
      // 
      this._ftxtIPBox2.Location = new System.Drawing.Point( 163, 43 );
      this._ftxtIPBox2.MaxLength = 3;
      this._ftxtIPBox2.Name = "_ftxtIPBox2";
      this._ftxtIPBox2.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtIPBox2.TabIndex = 4;
      this._ftxtIPBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtIPBox2.TextChanged += new System.EventHandler( this._ftxtIPBox_TextChanged );
      this._ftxtIPBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._ftxtIPBox_KeyPres );
      // 
      // _ftxtIPBox1
      // 
      this._ftxtIPBox1.Location = new System.Drawing.Point( 123, 43 );
      this._ftxtIPBox1.MaxLength = 3;
      this._ftxtIPBox1.Name = "_ftxtIPBox1";
      this._ftxtIPBox1.Size = new System.Drawing.Size( 30, 20 );
      this._ftxtIPBox1.TabIndex = 3;
      this._ftxtIPBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this._ftxtIPBox1.TextChanged += new System.EventHandler( this._ftxtIPBox_TextChanged );
      this._ftxtIPBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this._ftxtIPBox_KeyPres );
      // 
      // _flab_Subnet
      // 
      this._flab_Subnet.Location = new System.Drawing.Point( 2, 88 );
      this._flab_Subnet.Name = "_flab_Subnet";
      this._flab_Subnet.Size = new System.Drawing.Size( 115, 20 );
      this._flab_Subnet.TabIndex = 2;
      this._flab_Subnet.Text = "Subnet:";
      this._flab_Subnet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _flab_IP
      // 
      this._flab_IP.Location = new System.Drawing.Point( 2, 43 );
      this._flab_IP.Name = "_flab_IP";
      this._flab_IP.Size = new System.Drawing.Size( 115, 20 );
      this._flab_IP.TabIndex = 1;
      this._flab_IP.Text = "IP Address:";
      this._flab_IP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _fChkBox_dhcp
      // 
      this._fChkBox_dhcp.AutoSize = true;
      this._fChkBox_dhcp.Location = new System.Drawing.Point( 15, 15 );
      this._fChkBox_dhcp.Name = "_fChkBox_dhcp";
      this._fChkBox_dhcp.Size = new System.Drawing.Size( 56, 17 );
      this._fChkBox_dhcp.TabIndex = 3;
      this._fChkBox_dhcp.Text = "DHCP";
      this._fChkBox_dhcp.UseVisualStyleBackColor = true;
      this._fChkBox_dhcp.CheckedChanged += new System.EventHandler( this._fChkBox_dhcp_CheckedChanged );
      // 
      // _fBtn_Submit
      // 
      this._fBtn_Submit.Location = new System.Drawing.Point( 122, 132 );
      this._fBtn_Submit.Name = "_fBtn_Submit";
      this._fBtn_Submit.Size = new System.Drawing.Size( 75, 25 );
      this._fBtn_Submit.TabIndex = 1;
      this._fBtn_Submit.Text = "Submit";
      this._fBtn_Submit.UseVisualStyleBackColor = true;
      this._fBtn_Submit.Click += new System.EventHandler( this._fBtn_Submit_Click );
      // 
      // _fBtn_Cancel
      // 
      this._fBtn_Cancel.Location = new System.Drawing.Point( 203, 132 );
      this._fBtn_Cancel.Name = "_fBtn_Cancel";
      this._fBtn_Cancel.Size = new System.Drawing.Size( 75, 25 );
      this._fBtn_Cancel.TabIndex = 2;
      this._fBtn_Cancel.Text = "Cancel";
      this._fBtn_Cancel.UseVisualStyleBackColor = true;
      this._fBtn_Cancel.Click += new System.EventHandler( this._fBtn_Cancel_Click );
      // 
      // Dlg_Network
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 294, 169 );
      this.Controls.Add( this.label4 );
      this.Controls.Add( this._fBtn_Cancel );
      this.Controls.Add( this.label5 );
      this.Controls.Add( this._fBtn_Submit );
      this.Controls.Add( this.label6 );
      this.Controls.Add( this.label3 );
      this.Controls.Add( this._fChkBox_dhcp );
      this.Controls.Add( this.label2 );
      this.Controls.Add( this._flab_IP );
      this.Controls.Add( this.label1 );
      this.Controls.Add( this._flab_Subnet );
      this.Controls.Add( this._ftxtSubnetBox4 );
      this.Controls.Add( this._ftxtIPBox1 );
      this.Controls.Add( this._ftxtSubnetBox3 );
      this.Controls.Add( this._ftxtIPBox2 );
      this.Controls.Add( this._ftxtSubnetBox2 );
      this.Controls.Add( this._ftxtIPBox3 );
      this.Controls.Add( this._ftxtSubnetBox1 );
      this.Controls.Add( this._ftxtIPBox4 );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Dlg_Network";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Dlg_Network";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.Dlg_Network_KeyDown );
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    /// <summary>
    /// Constructs a new <c>Dlg_Network</c>
    /// </summary>    
    public Dlg_Network()
    {
      // Only builds the controls; the fields come from the server object, so the dialog is meant
      // to be opened through OnShowDialog.
      InitializeComponent();
    }

    /// <summary>
    /// Show the dialog.
    /// </summary>
    public DialogResult OnShowDialog(MyCustomWinformControl.NetUSBServers businessObj)
    {
      // Must come first, because InitializeMember reads use_dhcp from this object.
      m_businessObj = businessObj;

      InitializeMember();

      // Called explicitly because CheckedChanged fires only when the value actually changes, so an
      // unchanged check box would otherwise leave the boxes' enabled state unset.
      SetIPBoxUIStyle();
      // Filling the boxes raises their TextChanged checks. A stored first octet of "0" therefore
      // shows an error and becomes 223 before the dialog appears, while "0" in the second or third
      // IP box is accepted.
      SetIPAddreadBox();
      DialogResult dres = ShowDialog();
      return dres;
    }
    private void _fBtn_Submit_Click(object sender, EventArgs e)
    {
      // Snapshot of the object's values so they can be put back if the new static address is
      // rejected.
      uint oldIP = 0;
      uint oldSubnet = 0;
      uint oldDHCP = 0;

      // This runs even with DHCP checked, because the disabled boxes still hold the text loaded by
      // SetIPAddreadBox.
      if (( string.IsNullOrEmpty( _ftxtIPBox1.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtIPBox2.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtIPBox3.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtIPBox4.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtSubnetBox1.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtSubnetBox2.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtSubnetBox3.Text ) ) ||
          ( string.IsNullOrEmpty( _ftxtSubnetBox4.Text ) ))
      {
        MessageBoxEx.Show(PreDefine.STR_IP_IS_NOT_VALID_ERROR, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      uint unDHCP = 0, unIP = 0, unSubnet = 0;

      string ip = _ftxtIPBox1.Text + "." + _ftxtIPBox2.Text + "." + _ftxtIPBox3.Text + "." + _ftxtIPBox4.Text;
      string subnetIP = _ftxtSubnetBox1.Text + "." + _ftxtSubnetBox2.Text + "." + _ftxtSubnetBox3.Text + "." + _ftxtSubnetBox4.Text;

      if( _fChkBox_dhcp.Checked )
      {
        unDHCP = 1;
      }
      unIP = CommFun.IPAddress2Uint( ip );
      unSubnet = CommFun.IPAddress2Uint( subnetIP );

      oldIP = m_businessObj.IP;
      oldSubnet = m_businessObj.Subnet;
      oldDHCP = m_businessObj.use_dhcp;
      // If none of the three values differs, nothing is written or sent, yet the dialog still
      // closes with OK.
      if( ( m_businessObj.use_dhcp != unDHCP ) || ( m_businessObj.IP != unIP ) || ( m_businessObj.Subnet != unSubnet ) )
      {
        // Written before verification because IPVerify reads the new IP from this object; the
        // failure branch restores the snapshot.
        m_businessObj.use_dhcp = unDHCP;
        m_businessObj.IP = unIP;
        m_businessObj.Subnet = unSubnet;
        bool bDWORD = true;
        // The clash check runs only for a static address; with DHCP on, the boxes' address is
        // stored without it.
        if( unDHCP == 0 )
        {
          bDWORD = IPVerify( oldIP, m_businessObj );
        }
        if( bDWORD == true )
        {
          // The progress bar is created for the same object before SetServerNetwork is asked to
          // apply it.
          TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.CreateProgressBar( PreDefine.TASKITEM_NETWORK, m_businessObj );
          TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.SetServerNetwork( m_businessObj );
        }
        else
        {
          // Returning here keeps the dialog open with the user's entries, so they can correct the
          // address.
          MessageBoxEx.Show(PreDefine.STR_IP_OCCUPIED_ERROR, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
          m_businessObj.use_dhcp = oldDHCP;
          m_businessObj.IP = oldIP;
          m_businessObj.Subnet = oldSubnet;
          return;
        }
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void _fBtn_Cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void _fChkBox_dhcp_CheckedChanged(object sender, EventArgs e)
    {
      SetIPBoxUIStyle();
    }

    /// <summary>
    /// With no selection, "." jumps to the next box even when this box is empty; any other key, or
    /// any key over a selection, goes through digit filtering. The "." is not marked handled, so it
    /// may still land in the box; the TextChanged handler trims trailing dots.
    /// </summary>
    private void _fxtSubnetBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      if( ( (TextBox)sender ).SelectionLength == 0 )
      {
        if( e.KeyChar.ToString() == "." )
        {
          SetNextFocus( (TextBox)sender );
        }
        else
        {
          MaskSubnetAddr( (TextBox)sender, e );
        }
      }
      else
      {
        MaskSubnetAddr( (TextBox)sender, e );
      }
    }

    private void _ftxtIPBox_KeyPres(object sender, KeyPressEventArgs e)
    {
      // Unlike the subnet boxes, a "." only advances when the box already has text; in an empty
      // box it reaches MaskIPAddr, which rejects it.
      if( ( ( (TextBox)sender ).SelectionLength == 0 ) && ( ( (TextBox)sender ).TextLength > 0 ) )
      {
        if( e.KeyChar.ToString() == "." )
        {
          SetNextFocus( (TextBox)sender );
        }
        else
        {
          MaskIPAddr( (TextBox)sender, e );
        }
      }
      else
      {
        MaskIPAddr( (TextBox)sender, e );
      }
    }

    private bool checkkey(Keys key)
    {
      if( ( (int)key >= 48 && (int)key <= 57 ) || ( (int)key >= 96 && (int)key <= 105 ) )
        return true;
      else
        return false;
    }

    private void _txtSubnetBox_TextChanged(object sender, EventArgs e)
    {
      TextBox box = (TextBox)sender;
      // Strips the trailing dot that the "." key can leave behind, before the range check runs.
      box.Text = box.Text.TrimEnd( '.' );

      MaskSubnetAddr2( (TextBox)sender, e );
    }

    private void _ftxtIPBox_TextChanged(object sender, EventArgs e)
    {
      TextBox box = (TextBox)sender;
      box.Text = box.Text.TrimEnd( '.' );
      MaskIPAddr2( (TextBox)sender, e );
    }

    /// <summary>
    /// Whole-text check after any change. Box 1 must be 1–223, boxes 2 and 3 must be 0–255
    /// excluding "00", and box 4 must be 1–254; non-numeric text also fails. An empty box passes
    /// here and is caught only by Submit.
    /// </summary>
    private void MaskIPAddr2(TextBox textBox, EventArgs e)
    {
      if( textBox.Text.Length == 0 )
      {
        return;
      }
      else
      {
        int nValue;
        if( textBox.Name == "_ftxtIPBox1" )
        {
          if( !int.TryParse( textBox.Text, out nValue ) || nValue > 223 || nValue == 0 )
          {
            MessageBoxEx.Show( textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
            // On failure the box is reset to its upper limit and selected. For example, "224" in
            // box 1 becomes "223".
            textBox.Text = "223";
            textBox.Focus();
            textBox.SelectAll();
          }
        }
        else if( textBox.Name == "_ftxtIPBox2" || textBox.Name == "_ftxtIPBox3" )
        {
          if( !int.TryParse( textBox.Text, out nValue ) || nValue > 255 || textBox.Text == "00" )
          {
            MessageBoxEx.Show( textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
            textBox.Text = "255";
            textBox.Focus();
            textBox.SelectAll();
          }
        }
        else if( textBox.Name == "_ftxtIPBox4" )
        {
          if( !int.TryParse( textBox.Text, out nValue ) || nValue > 254 || nValue == 0 )
          {
            MessageBoxEx.Show( textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
            textBox.Text = "254";
            textBox.Focus();
            textBox.SelectAll();
          }
        }
      }
    }

    /// <summary>
    /// Runs before the key reaches the box. Digits and backspace (8) pass, and anything else is
    /// swallowed via e.Handled. The prospective octet is checked only when the box already holds
    /// two characters.
    /// </summary>
    private void MaskIPAddr(TextBox textBox, KeyPressEventArgs e)
    {
      if( Char.IsDigit( e.KeyChar ) || e.KeyChar == 8 )
      {
        if( ( e.KeyChar != 8 ) && ( textBox.Text.Length == 2 ) )  //8 = backspace
        {
          string tmpText;
          // If text is selected, the typed digit replaces it, so the prospective value is that
          // single digit and can neither exceed a limit nor complete an octet.
          if( textBox.SelectionLength > 0 )
          {
            tmpText = "" + e.KeyChar;
          }
          else
          {
            tmpText = textBox.Text + e.KeyChar;
          }


          if( textBox.Name == "_ftxtIPBox1" )
          {
            // For example, "22" plus "4" gives 224, which is over 223: an error is shown and the
            // box is set to 223. "19" plus "2" gives a valid three-digit value, and focus moves on
            // to box 2.
            if( int.Parse( tmpText ) > 223 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "223";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtIPBox2.Focus();
              _ftxtIPBox2.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtIPBox2" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtIPBox3.Focus();
              _ftxtIPBox3.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtIPBox3" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtIPBox4.Focus();
              _ftxtIPBox4.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtIPBox4" )
          {
            // Box 4 is the last IP box, so a valid third digit does not move focus anywhere.
            if( int.Parse( tmpText ) > 254 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "254";
              textBox.Focus();
            }
          }
        }
        else if( e.KeyChar == 8 ) //back space
        {
          // Backspace in an already empty box steps focus back one box; box 1 has nothing before
          // it.
          if( ( textBox.Name == "_ftxtIPBox4" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtIPBox3.Focus();
          }
          else if( ( textBox.Name == "_ftxtIPBox3" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtIPBox2.Focus();
          }
          else if( ( textBox.Name == "_ftxtIPBox2" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtIPBox1.Focus();
          }
        }
      }
      else
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// The same rule as IP boxes 2 and 3 applies to all four subnet boxes: 0–255, with "00"
    /// rejected. Unlike the IP check, the reset value is not selected.
    /// </summary>
    private void MaskSubnetAddr2(TextBox textBox, EventArgs e)
    {
      if( textBox.Text.Length == 0 )
      {
        return;
      }
      else
      {
        int nValue;
        if( !int.TryParse( textBox.Text, out nValue ) || nValue > 255 || textBox.Text == "00" )
        {
          MessageBoxEx.Show( textBox.Text + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
          textBox.Text = "255";
          textBox.Focus();
        }
      }
    }

    /// <summary>
    /// Mirrors MaskIPAddr for the subnet row, but every box has the limit 255. Focus advances from
    /// box 1 to box 3 only; box 4 has no successor.
    /// </summary>
    private void MaskSubnetAddr(TextBox textBox, KeyPressEventArgs e)
    {
      if( Char.IsDigit( e.KeyChar ) || e.KeyChar == 8 )
      {
        if( ( e.KeyChar != 8 ) && ( textBox.Text.Length == 2 ) )  //BACKSPACE
        {
          string tmpText;
          if (textBox.SelectionLength > 0)
          {
            tmpText = "" + e.KeyChar;
          }
          else
          {
            tmpText = textBox.Text + e.KeyChar;
          }
          
          if( textBox.Name == "_ftxtSubnetBox1" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtSubnetBox2.Focus();
              _ftxtSubnetBox2.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtSubnetBox2" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtSubnetBox3.Focus();
              _ftxtSubnetBox3.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtSubnetBox3" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }
            else if( tmpText.Length == 3 )
            {
              _ftxtSubnetBox4.Focus();
              _ftxtSubnetBox4.SelectAll();
            }
          }
          else if( textBox.Name == "_ftxtSubnetBox4" )
          {
            if( int.Parse( tmpText ) > 255 )
            {
              MessageBoxEx.Show( tmpText + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
              textBox.Text = "255";
              textBox.Focus();
            }

          }
        }
        else if( e.KeyChar == 8 ) //back space
        {
          if( ( textBox.Name == "_ftxtSubnetBox4" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtSubnetBox3.Focus();
          }
          else if( ( textBox.Name == "_ftxtSubnetBox3" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtSubnetBox2.Focus();
          }
          else if( ( textBox.Name == "_ftxtSubnetBox2" ) && ( textBox.Text.Length == 0 ) )
          {
            _ftxtSubnetBox1.Focus();
          }
        }
      }
      else
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Captions come from PreDefine strings. Setting Checked from the stored use_dhcp may raise
    /// CheckedChanged, which updates the boxes' enabled state.
    /// </summary>
    private void InitializeMember()
    {
      Icon = VelraNiaTopLevel.GenericIcon;
      Text = PreDefine.DLG_NETWORK_TXT;

      _fBtn_Submit.Text = PreDefine.STR_SUBMIT;
      _fBtn_Cancel.Text = PreDefine.STR_CANCEL;
      _fChkBox_dhcp.Text = PreDefine.STR_USE_DHCP;
      _flab_IP.Text = PreDefine.STR_IP + " :";
      _flab_Subnet.Text = PreDefine.STR_SUBNET + " :";

      _fChkBox_dhcp.Checked = CommFun.SetUintToBool( m_businessObj.use_dhcp );
    }

    /// <summary>
    /// DHCP on disables all eight boxes without clearing them, so their text is still checked and
    /// converted by Submit.
    /// </summary>
    private void SetIPBoxUIStyle()
    {
      if( _fChkBox_dhcp.Checked )
      {
        _fChkBox_dhcp.Checked = true;
        _ftxtIPBox1.Enabled = false;
        _ftxtIPBox2.Enabled = false;
        _ftxtIPBox3.Enabled = false;
        _ftxtIPBox4.Enabled = false;
        _ftxtSubnetBox1.Enabled = false;
        _ftxtSubnetBox2.Enabled = false;
        _ftxtSubnetBox3.Enabled = false;
        _ftxtSubnetBox4.Enabled = false;
      }
      else
      {
        _fChkBox_dhcp.Checked = false;
        _ftxtIPBox1.Enabled = true;
        _ftxtIPBox2.Enabled = true;
        _ftxtIPBox3.Enabled = true;
        _ftxtIPBox4.Enabled = true;
        _ftxtSubnetBox1.Enabled = true;
        _ftxtSubnetBox2.Enabled = true;
        _ftxtSubnetBox3.Enabled = true;
        _ftxtSubnetBox4.Enabled = true;
      }
    }

    private void SetIPAddreadBox()
    {
      // The stored number is turned into dotted text and then split into four parts, one per box.
      string strIPAddr = CommFun.Uint2IPaddress( m_businessObj.IP );
      IPAddressBox ipAddr = CommFun.GetIPAddressBox( strIPAddr );
      _ftxtIPBox1.Text = ipAddr.IPBox1;
      _ftxtIPBox2.Text = ipAddr.IPBox2;
      _ftxtIPBox3.Text = ipAddr.IPBox3;
      _ftxtIPBox4.Text = ipAddr.IPBox4;

      string strSubnetAddr = CommFun.Uint2IPaddress( m_businessObj.Subnet );
      IPAddressBox subnetAddr = CommFun.GetIPAddressBox( strSubnetAddr );
      _ftxtSubnetBox1.Text = subnetAddr.IPBox1;
      _ftxtSubnetBox2.Text = subnetAddr.IPBox2;
      _ftxtSubnetBox3.Text = subnetAddr.IPBox3;
      _ftxtSubnetBox4.Text = subnetAddr.IPBox4;
    }

    /// <summary>
    /// Keys go through PerformClick so that Escape and Enter run exactly the button logic. Because
    /// of KeyPreview, Enter inside any box submits.
    /// </summary>
    private void Dlg_Network_KeyDown(object sender, KeyEventArgs e)
    {
      if( e.KeyCode == Keys.Escape )
      {
        _fBtn_Cancel.PerformClick();
      }

      if(e.KeyCode == Keys.Return)
      {
        _fBtn_Submit.PerformClick();
      }
    }

    private bool IPVerify(uint unOldIP, MyCustomWinformControl.NetUSBServers obj)
    {
      bool bRet = true;

      MyCustomWinformControl.NetUSBServers item = default( MyCustomWinformControl.NetUSBServers );

      string newipaddr = CommFun.Uint2IPaddress(obj.IP);

      foreach(string strIp in CommFun.GetLocalIPAddress())
      {
        if(string.Compare(strIp, newipaddr) == 0)
        {
          return false;
        }
      }

      try
      {
        CommFun.TraceMethodInfo( METHOD_STATUS.BEGIN );
        
        // A timeout of -1 waits without limit. The reader lock is held while the shared server
        // list is scanned and is released in finally.
        MyCustomWinformControl.m_rwGotNetSvrLock.AcquireReaderLock(-1);

        for( int i = 0; i < TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_NetUSBServers.Count; i++ )
        {

          item = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_NetUSBServers[i];
          if( unOldIP != item.IP )
          {
            if( obj.IP == item.IP )
            {
              bRet = false;
              break;
            }
          }
        }
      }
      catch( Exception ex )
      {
        // An exception during the scan is only traced, and bRet keeps the value it had reached.
        CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
        CommFun.DebugTrace( string.Format ( "Exception = {0}", ex )  );
      }
      finally
      {
        MyCustomWinformControl.m_rwGotNetSvrLock.ReleaseReaderLock();
        CommFun.TraceMethodInfo( METHOD_STATUS.END );
      }

      return bRet;
    }

    private void _ftxtIPBox_MouseUp(object sender, MouseEventArgs e)
    {
      TextBox textBox = (TextBox)sender;
    }

    private void _ftxtSubnetBox_MouseUp(object sender, MouseEventArgs e)
    {
      TextBox textBox = (TextBox)sender;
    }

    /// <summary>
    /// Focus order for "." runs IP 1–4 and then subnet 1–4; subnet box 4 has no successor, so focus
    /// stays there.
    /// </summary>
    private void SetNextFocus(TextBox textBox)
    {
      if( textBox.Name == "_ftxtIPBox1" )
      {
        _ftxtIPBox2.Focus();
        _ftxtIPBox2.SelectAll();
      }
      else if( textBox.Name == "_ftxtIPBox2" )
      {
        _ftxtIPBox3.Focus();
        _ftxtIPBox3.SelectAll();
      }
      else if( textBox.Name == "_ftxtIPBox3" )
      {
        _ftxtIPBox4.Focus();
        _ftxtIPBox4.SelectAll();
      }
      else if( textBox.Name == "_ftxtIPBox4" )
      {
        _ftxtSubnetBox1.Focus();
        _ftxtSubnetBox1.SelectAll();
      }
      else if( textBox.Name == "_ftxtSubnetBox1" )
      {
        _ftxtSubnetBox2.Focus();
        _ftxtSubnetBox2.SelectAll();
      }
      else if( textBox.Name == "_ftxtSubnetBox2" )
      {
        _ftxtSubnetBox3.Focus();
        _ftxtSubnetBox3.SelectAll();
      }
      else if( textBox.Name == "_ftxtSubnetBox3" )
      {
        _ftxtSubnetBox4.Focus();
        _ftxtSubnetBox4.SelectAll();
      }
    }

    private void BoxVerify(TextBox textBox)
    {
      string strBlock = textBox.Text;
      
      textBox.Text = strBlock.TrimEnd( '.' );
      
      if( textBox.Text.Length == 0 ) 
      {
        
        if( textBox.Name == "_ftxtIPBox1" )
        {
          MessageBoxEx.Show ( "." + PreDefine.STR_IP_OUT_RANGE_BOX1, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
          textBox.Text = "223";
          textBox.Focus();
        }
        else if( textBox.Name == "_ftxtIPBox2" || textBox.Name == "_ftxtIPBox3" )
        {
          MessageBoxEx.Show ( "." + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
          textBox.Text = "255";
          textBox.Focus();
        }
        else if( textBox.Name == "_ftxtIPBox4" )
        {
          MessageBoxEx.Show ( "." + PreDefine.STR_IP_OUT_RANGE_BOX4, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
          textBox.Text = "254";
          textBox.Focus();
        }
        else if( textBox.Name == "_ftxtSubnetBox1" || textBox.Name == "_ftxtSubnetBox2" || textBox.Name == "_ftxtSubnetBox3" )
        {
          MessageBoxEx.Show ( "." + PreDefine.STR_IP_OUT_RANGE_BOX2, PreDefine.STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
          textBox.Text = "255";
          textBox.Focus();
        }
      }
    }
  }
}
