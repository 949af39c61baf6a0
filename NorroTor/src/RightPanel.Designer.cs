namespace NorroTor
{
    partial class RightPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.penStatusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // penStatusLabel
            // 
            this.penStatusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.penStatusLabel.Location = new System.Drawing.Point(0, 0);
            this.penStatusLabel.Name = "penStatusLabel";
            this.penStatusLabel.Padding = new System.Windows.Forms.Padding(5);
            this.penStatusLabel.Size = new System.Drawing.Size(197, 40);
            this.penStatusLabel.TabIndex = 0;
            this.penStatusLabel.Text = "Dock a pen to read it";
            // 
            // RightPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.penStatusLabel);
            this.Name = "RightPanel";
            this.Size = new System.Drawing.Size(197, 577);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label penStatusLabel;
    }
}
