using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Security.AccessControl;
using System.Management.Automation;
using ObjectTable.Renderers;
using ObjectTable.Models;
using DeviceType;

namespace VelraNia
{
	public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
            this._fpanelStatusBar = new System.Windows.Forms.Panel();
            this._fComboBox_Language = new System.Windows.Forms.ComboBox();
            this._fBTN_PowerEventOn = new System.Windows.Forms.Button();
            this._fStatusBar = new System.Windows.Forms.StatusStrip();
            this._ftoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._fpanelMain = new System.Windows.Forms.Panel();
            this._fpanelLeft = new System.Windows.Forms.Panel();
            this.splitContainerL_TopBottom = new System.Windows.Forms.SplitContainer();
            this._fpanelL_Top = new System.Windows.Forms.Panel();
            this.splitContainerLT_LeftRight = new System.Windows.Forms.SplitContainer();
            this._fpanelL_Bottom = new System.Windows.Forms.Panel();
            this._fpanelRight = new System.Windows.Forms.Panel();
            this._fpanelR_Top = new System.Windows.Forms.Panel();
            this._fpnT_BTN_9 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_8 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_7 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_6 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_5 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_4 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_3 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_2 = new System.Windows.Forms.Panel();
            this._fpnT_BTN_1 = new System.Windows.Forms.Panel();
            this._fpanelDeviceTaskItemLabel = new System.Windows.Forms.Panel();
            this._fpanelR_Bottom = new System.Windows.Forms.Panel();
            this._fpnB_BTN_5 = new System.Windows.Forms.Panel();
            this._fpnB_InfoText = new System.Windows.Forms.Panel();
            this._fpnB_BTN_1 = new System.Windows.Forms.Panel();
            this._fpnB_BTN_4 = new System.Windows.Forms.Panel();
            this._fpnB_BTN_3 = new System.Windows.Forms.Panel();
            this._fpnB_BTN_2 = new System.Windows.Forms.Panel();
            this._fpanelGeneralTaskItemLabel = new System.Windows.Forms.Panel();
            this._fLabCtrlClientTask = new System.Windows.Forms.Label();
            this._fLabGeneralTask = new System.Windows.Forms.Label();
            this._fpanelStatusBar.SuspendLayout();
            this._fStatusBar.SuspendLayout();
            this._fpanelMain.SuspendLayout();
            this._fpanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerL_TopBottom)).BeginInit();
            this.splitContainerL_TopBottom.Panel1.SuspendLayout();
            this.splitContainerL_TopBottom.Panel2.SuspendLayout();
            this.splitContainerL_TopBottom.SuspendLayout();
            this._fpanelL_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLT_LeftRight)).BeginInit();
            this.splitContainerLT_LeftRight.SuspendLayout();
            this._fpanelRight.SuspendLayout();
            this._fpanelR_Top.SuspendLayout();
            this._fpanelR_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fpanelStatusBar
            // 
            this._fpanelStatusBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this._fpanelStatusBar.Controls.Add(this._fComboBox_Language);
            this._fpanelStatusBar.Controls.Add(this._fBTN_PowerEventOn);
            this._fpanelStatusBar.Controls.Add(this._fStatusBar);
            this._fpanelStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._fpanelStatusBar.Location = new System.Drawing.Point(0, 630);
            this._fpanelStatusBar.Name = "_fpanelStatusBar";
            this._fpanelStatusBar.Size = new System.Drawing.Size(800, 20);
            this._fpanelStatusBar.TabIndex = 1;
            // 
            // _fComboBox_Language
            // 
            this._fComboBox_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fComboBox_Language.FormattingEnabled = true;
            this._fComboBox_Language.Location = new System.Drawing.Point(353, 0);
            this._fComboBox_Language.Name = "_fComboBox_Language";
            this._fComboBox_Language.Size = new System.Drawing.Size(168, 21);
            this._fComboBox_Language.TabIndex = 2;
            this._fComboBox_Language.Visible = false;
            this._fComboBox_Language.SelectedIndexChanged += new System.EventHandler(this._fComboBox_Language_SelectedIndexChanged);
            // 
            // _fBTN_PowerEventOn
            // 
            this._fBTN_PowerEventOn.Location = new System.Drawing.Point(165, 0);
            this._fBTN_PowerEventOn.Name = "_fBTN_PowerEventOn";
            this._fBTN_PowerEventOn.Size = new System.Drawing.Size(181, 20);
            this._fBTN_PowerEventOn.TabIndex = 1;
            this._fBTN_PowerEventOn.Text = "PowerEventOff";
            this._fBTN_PowerEventOn.UseVisualStyleBackColor = true;
            this._fBTN_PowerEventOn.Visible = false;
            this._fBTN_PowerEventOn.Click += new System.EventHandler(this._fBTN_PowerEventOn_Click);
            // 
            // _fStatusBar
            // 
            this._fStatusBar.BackColor = System.Drawing.Color.White;
            this._fStatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fStatusBar.GripMargin = new System.Windows.Forms.Padding(0);
            this._fStatusBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._fStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ftoolStripStatusLabel});
            this._fStatusBar.Location = new System.Drawing.Point(0, 0);
            this._fStatusBar.Name = "_fStatusBar";
            this._fStatusBar.Size = new System.Drawing.Size(800, 20);
            this._fStatusBar.SizingGrip = false;
            this._fStatusBar.TabIndex = 0;
            this._fStatusBar.Text = "statusStrip1";
            // 
            // _ftoolStripStatusLabel
            // 
            this._ftoolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._ftoolStripStatusLabel.Name = "_ftoolStripStatusLabel";
            this._ftoolStripStatusLabel.Size = new System.Drawing.Size(38, 15);
            this._ftoolStripStatusLabel.Text = "0 Item";
            // 
            // _fpanelMain
            // 
            this._fpanelMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this._fpanelMain.Controls.Add(this._fpanelLeft);
            this._fpanelMain.Controls.Add(this._fpanelRight);
            this._fpanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpanelMain.Location = new System.Drawing.Point(0, 0);
            this._fpanelMain.Name = "_fpanelMain";
            this._fpanelMain.Size = new System.Drawing.Size(800, 630);
            this._fpanelMain.TabIndex = 0;
            // 
            // _fpanelLeft
            // 
            this._fpanelLeft.BackColor = System.Drawing.Color.AliceBlue;
            this._fpanelLeft.Controls.Add(this.splitContainerL_TopBottom);
            this._fpanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpanelLeft.Location = new System.Drawing.Point(0, 0);
            this._fpanelLeft.Name = "_fpanelLeft";
            this._fpanelLeft.Size = new System.Drawing.Size(525, 630);
            this._fpanelLeft.TabIndex = 0;
            // 
            // splitContainerL_TopBottom
            // 
            this.splitContainerL_TopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerL_TopBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerL_TopBottom.Name = "splitContainerL_TopBottom";
            this.splitContainerL_TopBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerL_TopBottom.Panel1
            // 
            this.splitContainerL_TopBottom.Panel1.Controls.Add(this._fpanelL_Top);
            this.splitContainerL_TopBottom.Panel1MinSize = 100;
            // 
            // splitContainerL_TopBottom.Panel2
            // 
            this.splitContainerL_TopBottom.Panel2.Controls.Add(this._fpanelL_Bottom);
            this.splitContainerL_TopBottom.Panel2MinSize = 100;
            this.splitContainerL_TopBottom.Size = new System.Drawing.Size(525, 630);
            this.splitContainerL_TopBottom.SplitterDistance = 493;
            this.splitContainerL_TopBottom.TabIndex = 0;
            // 
            // _fpanelL_Top
            // 
            this._fpanelL_Top.BackColor = System.Drawing.Color.WhiteSmoke;
            this._fpanelL_Top.Controls.Add(this.splitContainerLT_LeftRight);
            this._fpanelL_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpanelL_Top.Location = new System.Drawing.Point(0, 0);
            this._fpanelL_Top.Name = "_fpanelL_Top";
            this._fpanelL_Top.Size = new System.Drawing.Size(525, 493);
            this._fpanelL_Top.TabIndex = 0;
            // 
            // splitContainerLT_LeftRight
            // 
            this.splitContainerLT_LeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLT_LeftRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLT_LeftRight.Name = "splitContainerLT_LeftRight";
            this.splitContainerLT_LeftRight.Panel1MinSize = 100;
            this.splitContainerLT_LeftRight.Panel2MinSize = 100;
            this.splitContainerLT_LeftRight.Size = new System.Drawing.Size(525, 493);
            this.splitContainerLT_LeftRight.SplitterDistance = 260;
            this.splitContainerLT_LeftRight.TabIndex = 0;
            // 
            // _fpanelL_Bottom
            // 
            this._fpanelL_Bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this._fpanelL_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpanelL_Bottom.Location = new System.Drawing.Point(0, 0);
            this._fpanelL_Bottom.Name = "_fpanelL_Bottom";
            this._fpanelL_Bottom.Size = new System.Drawing.Size(525, 133);
            this._fpanelL_Bottom.TabIndex = 0;
            // 
            // _fpanelRight
            // 
            this._fpanelRight.BackColor = System.Drawing.Color.AliceBlue;
            this._fpanelRight.Controls.Add(this._fpanelR_Top);
            this._fpanelRight.Controls.Add(this._fpanelR_Bottom);
            this._fpanelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._fpanelRight.Location = new System.Drawing.Point(525, 0);
            this._fpanelRight.Name = "_fpanelRight";
            this._fpanelRight.Size = new System.Drawing.Size(275, 630);
            this._fpanelRight.TabIndex = 0;
            // 
            // _fpanelR_Top
            // 
            this._fpanelR_Top.BackColor = System.Drawing.Color.AliceBlue;
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_9);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_8);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_7);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_6);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_5);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_4);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_3);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_2);
            this._fpanelR_Top.Controls.Add(this._fpnT_BTN_1);
            this._fpanelR_Top.Controls.Add(this._fpanelDeviceTaskItemLabel);
            this._fpanelR_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this._fpanelR_Top.Location = new System.Drawing.Point(0, 0);
            this._fpanelR_Top.Name = "_fpanelR_Top";
            this._fpanelR_Top.Size = new System.Drawing.Size(275, 390);
            this._fpanelR_Top.TabIndex = 0;
            // 
            // _fpnT_BTN_9
            // 
            this._fpnT_BTN_9.Location = new System.Drawing.Point(0, 268);
            this._fpnT_BTN_9.Name = "_fpnT_BTN_9";
            this._fpnT_BTN_9.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_9.TabIndex = 17;
            // 
            // _fpnT_BTN_8
            // 
            this._fpnT_BTN_8.Location = new System.Drawing.Point(0, 238);
            this._fpnT_BTN_8.Name = "_fpnT_BTN_8";
            this._fpnT_BTN_8.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_8.TabIndex = 16;
            // 
            // _fpnT_BTN_7
            // 
            this._fpnT_BTN_7.Location = new System.Drawing.Point(0, 208);
            this._fpnT_BTN_7.Name = "_fpnT_BTN_7";
            this._fpnT_BTN_7.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_7.TabIndex = 15;
            // 
            // _fpnT_BTN_6
            // 
            this._fpnT_BTN_6.Location = new System.Drawing.Point(0, 178);
            this._fpnT_BTN_6.Name = "_fpnT_BTN_6";
            this._fpnT_BTN_6.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_6.TabIndex = 14;
            // 
            // _fpnT_BTN_5
            // 
            this._fpnT_BTN_5.Location = new System.Drawing.Point(0, 148);
            this._fpnT_BTN_5.Name = "_fpnT_BTN_5";
            this._fpnT_BTN_5.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_5.TabIndex = 13;
            // 
            // _fpnT_BTN_4
            // 
            this._fpnT_BTN_4.Location = new System.Drawing.Point(0, 118);
            this._fpnT_BTN_4.Name = "_fpnT_BTN_4";
            this._fpnT_BTN_4.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_4.TabIndex = 12;
            // 
            // _fpnT_BTN_3
            // 
            this._fpnT_BTN_3.Location = new System.Drawing.Point(0, 88);
            this._fpnT_BTN_3.Name = "_fpnT_BTN_3";
            this._fpnT_BTN_3.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_3.TabIndex = 11;
            // 
            // _fpnT_BTN_2
            // 
            this._fpnT_BTN_2.Location = new System.Drawing.Point(0, 58);
            this._fpnT_BTN_2.Name = "_fpnT_BTN_2";
            this._fpnT_BTN_2.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_2.TabIndex = 10;
            // 
            // _fpnT_BTN_1
            // 
            this._fpnT_BTN_1.Location = new System.Drawing.Point(0, 28);
            this._fpnT_BTN_1.Name = "_fpnT_BTN_1";
            this._fpnT_BTN_1.Size = new System.Drawing.Size(275, 30);
            this._fpnT_BTN_1.TabIndex = 9;
            // 
            // _fpanelDeviceTaskItemLabel
            // 
            this._fpanelDeviceTaskItemLabel.BackColor = System.Drawing.Color.LightBlue;
            this._fpanelDeviceTaskItemLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._fpanelDeviceTaskItemLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fpanelDeviceTaskItemLabel.Location = new System.Drawing.Point(0, 0);
            this._fpanelDeviceTaskItemLabel.Margin = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this._fpanelDeviceTaskItemLabel.Name = "_fpanelDeviceTaskItemLabel";
            this._fpanelDeviceTaskItemLabel.Size = new System.Drawing.Size(275, 25);
            this._fpanelDeviceTaskItemLabel.TabIndex = 8;
            this._fpanelDeviceTaskItemLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.TaskItemLabel_OnPaint);
            // 
            // _fpanelR_Bottom
            // 
            this._fpanelR_Bottom.BackColor = System.Drawing.Color.AliceBlue;
            this._fpanelR_Bottom.Controls.Add(this._fpnB_BTN_5);
            this._fpanelR_Bottom.Controls.Add(this._fpnB_InfoText);
            this._fpanelR_Bottom.Controls.Add(this._fpnB_BTN_1);
            this._fpanelR_Bottom.Controls.Add(this._fpnB_BTN_4);
            this._fpanelR_Bottom.Controls.Add(this._fpnB_BTN_3);
            this._fpanelR_Bottom.Controls.Add(this._fpnB_BTN_2);
            this._fpanelR_Bottom.Controls.Add(this._fpanelGeneralTaskItemLabel);
            this._fpanelR_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._fpanelR_Bottom.Location = new System.Drawing.Point(0, 410);
            this._fpanelR_Bottom.Name = "_fpanelR_Bottom";
            this._fpanelR_Bottom.Size = new System.Drawing.Size(275, 220);
            this._fpanelR_Bottom.TabIndex = 1;
            // 
            // _fpnB_BTN_5
            // 
            this._fpnB_BTN_5.Location = new System.Drawing.Point(0, 148);
            this._fpnB_BTN_5.Name = "_fpnB_BTN_5";
            this._fpnB_BTN_5.Size = new System.Drawing.Size(275, 30);
            this._fpnB_BTN_5.TabIndex = 20;
            // 
            // _fpnB_InfoText
            // 
            this._fpnB_InfoText.Location = new System.Drawing.Point(7, 203);
            this._fpnB_InfoText.Name = "_fpnB_InfoText";
            this._fpnB_InfoText.Size = new System.Drawing.Size(260, 180);
            this._fpnB_InfoText.TabIndex = 19;
            // 
            // _fpnB_BTN_1
            // 
            this._fpnB_BTN_1.Location = new System.Drawing.Point(0, 28);
            this._fpnB_BTN_1.Name = "_fpnB_BTN_1";
            this._fpnB_BTN_1.Size = new System.Drawing.Size(275, 30);
            this._fpnB_BTN_1.TabIndex = 18;
            // 
            // _fpnB_BTN_4
            // 
            this._fpnB_BTN_4.Location = new System.Drawing.Point(0, 118);
            this._fpnB_BTN_4.Name = "_fpnB_BTN_4";
            this._fpnB_BTN_4.Size = new System.Drawing.Size(275, 30);
            this._fpnB_BTN_4.TabIndex = 17;
            // 
            // _fpnB_BTN_3
            // 
            this._fpnB_BTN_3.Location = new System.Drawing.Point(0, 88);
            this._fpnB_BTN_3.Name = "_fpnB_BTN_3";
            this._fpnB_BTN_3.Size = new System.Drawing.Size(275, 30);
            this._fpnB_BTN_3.TabIndex = 16;
            // 
            // _fpnB_BTN_2
            // 
            this._fpnB_BTN_2.Location = new System.Drawing.Point(0, 58);
            this._fpnB_BTN_2.Name = "_fpnB_BTN_2";
            this._fpnB_BTN_2.Size = new System.Drawing.Size(275, 30);
            this._fpnB_BTN_2.TabIndex = 15;
            // 
            // _fpanelGeneralTaskItemLabel
            // 
            this._fpanelGeneralTaskItemLabel.BackColor = System.Drawing.Color.LightBlue;
            this._fpanelGeneralTaskItemLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._fpanelGeneralTaskItemLabel.Location = new System.Drawing.Point(0, 0);
            this._fpanelGeneralTaskItemLabel.Margin = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this._fpanelGeneralTaskItemLabel.Name = "_fpanelGeneralTaskItemLabel";
            this._fpanelGeneralTaskItemLabel.Size = new System.Drawing.Size(275, 25);
            this._fpanelGeneralTaskItemLabel.TabIndex = 2;
            this._fpanelGeneralTaskItemLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.TaskItemLabel_OnPaint);
            // 
            // _fLabCtrlClientTask
            // 
            this._fLabCtrlClientTask.BackColor = System.Drawing.Color.LightSkyBlue;
            this._fLabCtrlClientTask.Dock = System.Windows.Forms.DockStyle.Top;
            this._fLabCtrlClientTask.Location = new System.Drawing.Point(0, 0);
            this._fLabCtrlClientTask.Name = "_fLabCtrlClientTask";
            this._fLabCtrlClientTask.Size = new System.Drawing.Size(270, 25);
            this._fLabCtrlClientTask.TabIndex = 0;
            this._fLabCtrlClientTask.Text = "Devices Task Item";
            this._fLabCtrlClientTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _fLabGeneralTask
            // 
            this._fLabGeneralTask.BackColor = System.Drawing.Color.LightSkyBlue;
            this._fLabGeneralTask.Dock = System.Windows.Forms.DockStyle.Top;
            this._fLabGeneralTask.Location = new System.Drawing.Point(0, 0);
            this._fLabGeneralTask.Name = "_fLabGeneralTask";
            this._fLabGeneralTask.Size = new System.Drawing.Size(270, 25);
            this._fLabGeneralTask.TabIndex = 0;
            this._fLabGeneralTask.Text = "General Task Item";
            this._fLabGeneralTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MyCustomWinformControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fpanelMain);
            this.Controls.Add(this._fpanelStatusBar);
            this.Location = new System.Drawing.Point(0, 2);
            this.Name = "MyCustomWinformControl";
            this.Size = new System.Drawing.Size(800, 650);
            this.Load += new System.EventHandler(this.MyCustomWinformControl_Load);
            this._fpanelStatusBar.ResumeLayout(false);
            this._fpanelStatusBar.PerformLayout();
            this._fStatusBar.ResumeLayout(false);
            this._fStatusBar.PerformLayout();
            this._fpanelMain.ResumeLayout(false);
            this._fpanelLeft.ResumeLayout(false);
            this.splitContainerL_TopBottom.Panel1.ResumeLayout(false);
            this.splitContainerL_TopBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerL_TopBottom)).EndInit();
            this.splitContainerL_TopBottom.ResumeLayout(false);
            this._fpanelL_Top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLT_LeftRight)).EndInit();
            this.splitContainerLT_LeftRight.ResumeLayout(false);
            this._fpanelRight.ResumeLayout(false);
            this._fpanelR_Top.ResumeLayout(false);
            this._fpanelR_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _fpanelStatusBar;
        private System.Windows.Forms.Panel _fpanelMain;
        private System.Windows.Forms.Panel _fpanelLeft;
        private System.Windows.Forms.Panel _fpanelRight;
        private System.Windows.Forms.Panel _fpanelL_Top;
        private System.Windows.Forms.Panel _fpanelL_Bottom;
        private System.Windows.Forms.SplitContainer splitContainerL_TopBottom;
        private System.Windows.Forms.Panel _fpanelR_Top;
        private System.Windows.Forms.Panel _fpanelR_Bottom;
        private System.Windows.Forms.SplitContainer splitContainerLT_LeftRight;
        private System.Windows.Forms.Label _fLabGeneralTask;
        private System.Windows.Forms.Label _fLabCtrlClientTask;
        private System.Windows.Forms.Panel _fpanelDeviceTaskItemLabel;
        private System.Windows.Forms.Panel _fpanelGeneralTaskItemLabel;
        private System.Windows.Forms.Panel _fpnT_BTN_1;
        private System.Windows.Forms.Panel _fpnT_BTN_3;
        private System.Windows.Forms.Panel _fpnT_BTN_2;
        private System.Windows.Forms.Panel _fpnT_BTN_6;
        private System.Windows.Forms.Panel _fpnT_BTN_5;
        private System.Windows.Forms.Panel _fpnT_BTN_4;
        private System.Windows.Forms.Panel _fpnB_BTN_2;
        private System.Windows.Forms.Panel _fpnB_BTN_4;
        private System.Windows.Forms.Panel _fpnB_BTN_3;
        private System.Windows.Forms.Panel _fpnT_BTN_7;
        private System.Windows.Forms.Panel _fpnB_BTN_1;
        private System.Windows.Forms.Panel _fpnT_BTN_8;
        private System.Windows.Forms.Panel _fpnB_InfoText;
        private System.Windows.Forms.ToolStripStatusLabel _ftoolStripStatusLabel;
        private System.Windows.Forms.StatusStrip _fStatusBar;
        private System.Windows.Forms.Panel _fpnB_BTN_5;
        private System.Windows.Forms.Button _fBTN_PowerEventOn;
        private System.Windows.Forms.ComboBox _fComboBox_Language;
        private System.Windows.Forms.Panel _fpnT_BTN_9;

        protected override void Dispose(bool disposing)
        {
            DeleteMultiTaskThread();
            DeleteReceiveEventThread();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
