namespace VelraNia
{
    partial class VelraNiaTopLevel
    {
        private System.Windows.Forms.TextBox machineNameTextBox;
        private System.Windows.Forms.TextBox IPTextBox;

        private void InitializeComponent()
        {
            this.machineNameTextBox = new System.Windows.Forms.TextBox();
            this.IPTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // machineNameTextBox
            //
            this.machineNameTextBox.Location = new System.Drawing.Point(3, 3);
            this.machineNameTextBox.Name = "machineNameTextBox";
            //
            // IPTextBox
            //
            this.IPTextBox.Location = new System.Drawing.Point(3, 29);
            this.IPTextBox.Name = "IPTextBox";
            //
            // VelraNiaTopLevel
            //
            this.Controls.Add(this.machineNameTextBox);
            this.Controls.Add(this.IPTextBox);
            this.Name = "VelraNiaTopLevel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
