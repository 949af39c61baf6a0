namespace NorroTor
{
    partial class NorroTorGUI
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorroTorGUI));
            this.penDocumentListContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openInViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabImages = new System.Windows.Forms.ImageList(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.noDocumentsInListLabel = new System.Windows.Forms.Label();
            this.penDocumentsListBox = new ImageListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.connectionStatusBlendPanel = new BlendPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rightPanel1 = new RightPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.apcsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.penActivityProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemTrayNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.systemTrayContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.quitStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.apcsServiceController = new System.ServiceProcess.ServiceController();
            this.connectionStatusImageList = new System.Windows.Forms.ImageList(this.components);
            this.apcsStatusCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.evmetixLivePenServiceController = new System.ServiceProcess.ServiceController();
            this.penDocumentListContextMenuStrip.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.systemTrayContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // penDocumentListContextMenuStrip
            // 
            this.penDocumentListContextMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.penDocumentListContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resendToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.historyToolStripMenuItem,
            this.openInViewerToolStripMenuItem});
            this.penDocumentListContextMenuStrip.Name = "contextMenuStrip1";
            this.penDocumentListContextMenuStrip.Size = new System.Drawing.Size(155, 92);
            this.penDocumentListContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.penDocumentListContextMenuStrip_Opening);
            this.penDocumentListContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.penDocumentListContextMenuStrip_ItemClicked);
            // 
            // resendToolStripMenuItem
            // 
            this.resendToolStripMenuItem.Name = "resendToolStripMenuItem";
            this.resendToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.resendToolStripMenuItem.Text = "Resend";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // historyToolStripMenuItem
            // 
            this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
            this.historyToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.historyToolStripMenuItem.Text = "History";
            // 
            // openInViewerToolStripMenuItem
            // 
            this.openInViewerToolStripMenuItem.Name = "openInViewerToolStripMenuItem";
            this.openInViewerToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.openInViewerToolStripMenuItem.Text = "Open in Viewer";
            // 
            // tabImages
            // 
            this.tabImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabImages.ImageStream")));
            this.tabImages.TransparentColor = System.Drawing.Color.Transparent;
            this.tabImages.Images.SetKeyName(0, "hire me.png");
            this.tabImages.Images.SetKeyName(1, "author-24.png");
            this.tabImages.Images.SetKeyName(2, "Transfer.png");
            this.tabImages.Images.SetKeyName(3, "Service.png");
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.splitContainer1);
            this.flowLayoutPanel1.Controls.Add(this.statusStrip1);
            this.flowLayoutPanel1.Controls.Add(this.mainMenuStrip);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(692, 623);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.noDocumentsInListLabel);
            this.splitContainer1.Panel1.Controls.Add(this.penDocumentsListBox);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer1.Panel2.Controls.Add(this.rightPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(692, 577);
            this.splitContainer1.SplitterDistance = 491;
            this.splitContainer1.TabIndex = 4;
            // 
            // noDocumentsInListLabel
            // 
            this.noDocumentsInListLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDocumentsInListLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noDocumentsInListLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noDocumentsInListLabel.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.noDocumentsInListLabel.Location = new System.Drawing.Point(0, 38);
            this.noDocumentsInListLabel.Margin = new System.Windows.Forms.Padding(5);
            this.noDocumentsInListLabel.Name = "noDocumentsInListLabel";
            this.noDocumentsInListLabel.Size = new System.Drawing.Size(491, 539);
            this.noDocumentsInListLabel.TabIndex = 3;
            this.noDocumentsInListLabel.Text = "No documents in list";
            this.noDocumentsInListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.noDocumentsInListLabel.Visible = false;
            // 
            // penDocumentsListBox
            // 
            this.penDocumentsListBox.ContextMenuStrip = this.penDocumentListContextMenuStrip;
            this.penDocumentsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penDocumentsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.penDocumentsListBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.penDocumentsListBox.FormattingEnabled = true;
            this.penDocumentsListBox.ItemHeight = 14;
            this.penDocumentsListBox.Location = new System.Drawing.Point(0, 38);
            this.penDocumentsListBox.Name = "penDocumentsListBox";
            this.penDocumentsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.penDocumentsListBox.Size = new System.Drawing.Size(491, 539);
            this.penDocumentsListBox.TabIndex = 2;
            this.penDocumentsListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.penDocumentsListBox_KeyUp);
            this.penDocumentsListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.penDocumentsListBox_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.connectionStatusBlendPanel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 38);
            this.panel1.TabIndex = 0;
            // 
            // connectionStatusBlendPanel
            // 
            this.connectionStatusBlendPanel.Blend = 0F;
            this.connectionStatusBlendPanel.Image1 = global::NorroTor.Properties.Resources.logo_on;
            this.connectionStatusBlendPanel.Image2 = global::NorroTor.Properties.Resources.logo_off;
            this.connectionStatusBlendPanel.Location = new System.Drawing.Point(9, 6);
            this.connectionStatusBlendPanel.Name = "connectionStatusBlendPanel";
            this.connectionStatusBlendPanel.Size = new System.Drawing.Size(25, 25);
            this.connectionStatusBlendPanel.TabIndex = 3;
            this.connectionStatusBlendPanel.Click += new System.EventHandler(this.connectionStatusBlendPanel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::NorroTor.Properties.Resources.norrotor_top;
            this.pictureBox1.Location = new System.Drawing.Point(33, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(230, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // rightPanel1
            // 
            this.rightPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rightPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel1.Location = new System.Drawing.Point(0, 0);
            this.rightPanel1.Name = "rightPanel1";
            this.rightPanel1.Size = new System.Drawing.Size(197, 577);
            this.rightPanel1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.apcsStatusLabel,
            this.penActivityProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 601);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(692, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // apcsStatusLabel
            // 
            this.apcsStatusLabel.Name = "apcsStatusLabel";
            this.apcsStatusLabel.Size = new System.Drawing.Size(118, 17);
            this.apcsStatusLabel.Text = "toolStripStatusLabel1";
            this.apcsStatusLabel.Visible = false;
            // 
            // penActivityProgressBar
            // 
            this.penActivityProgressBar.ForeColor = System.Drawing.Color.FromArgb(19, 125, 146);
            this.penActivityProgressBar.Name = "penActivityProgressBar";
            this.penActivityProgressBar.Size = new System.Drawing.Size(100, 16);
            this.penActivityProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.penActivityProgressBar.Visible = false;
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.BackColor = System.Drawing.SystemColors.Menu;
            this.mainMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainMenuStrip.Size = new System.Drawing.Size(692, 24);
            this.mainMenuStrip.TabIndex = 1;
            this.mainMenuStrip.Text = "Main menu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userSettingsToolStripMenuItem,
            this.penSettingsToolStripMenuItem,
            this.generalSettingsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // userSettingsToolStripMenuItem
            // 
            this.userSettingsToolStripMenuItem.Name = "userSettingsToolStripMenuItem";
            this.userSettingsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.userSettingsToolStripMenuItem.Text = "User settings";
            this.userSettingsToolStripMenuItem.Click += new System.EventHandler(this.serverSettingsToolStripMenuItem_Click);
            // 
            // penSettingsToolStripMenuItem
            // 
            this.penSettingsToolStripMenuItem.Name = "penSettingsToolStripMenuItem";
            this.penSettingsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.penSettingsToolStripMenuItem.Text = "Pen settings";
            this.penSettingsToolStripMenuItem.Click += new System.EventHandler(this.penSettingsToolStripMenuItem_Click);
            // 
            // generalSettingsToolStripMenuItem
            // 
            this.generalSettingsToolStripMenuItem.Name = "generalSettingsToolStripMenuItem";
            this.generalSettingsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.generalSettingsToolStripMenuItem.Text = "General settings";
            this.generalSettingsToolStripMenuItem.Click += new System.EventHandler(this.NorroTorSettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // systemTrayNotifyIcon
            // 
            this.systemTrayNotifyIcon.ContextMenuStrip = this.systemTrayContextMenuStrip;
            this.systemTrayNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("systemTrayNotifyIcon.Icon")));
            this.systemTrayNotifyIcon.Text = "Evmetix Live™ Forms";
            this.systemTrayNotifyIcon.Visible = true;
            this.systemTrayNotifyIcon.Click += new System.EventHandler(this.systemTrayNotifyIcon_Click);
            // 
            // systemTrayContextMenuStrip
            // 
            this.systemTrayContextMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.systemTrayContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitStripMenuItem});
            this.systemTrayContextMenuStrip.Name = "systemTrayContextMenuStrip";
            this.systemTrayContextMenuStrip.Size = new System.Drawing.Size(98, 26);
            // 
            // quitStripMenuItem
            // 
            this.quitStripMenuItem.Name = "quitStripMenuItem";
            this.quitStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.quitStripMenuItem.Text = "Quit";
            this.quitStripMenuItem.Click += new System.EventHandler(this.quitStripMenuItem_Click);
            // 
            // apcsServiceController
            // 
            this.apcsServiceController.ServiceName = "APCS";
            // 
            // connectionStatusImageList
            // 
            this.connectionStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("connectionStatusImageList.ImageStream")));
            this.connectionStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.connectionStatusImageList.Images.SetKeyName(0, "logo_on.png");
            this.connectionStatusImageList.Images.SetKeyName(1, "logo_off.png");
            // 
            // apcsStatusCheckTimer
            // 
            this.apcsStatusCheckTimer.Enabled = true;
            this.apcsStatusCheckTimer.Interval = 5000;
            this.apcsStatusCheckTimer.Tick += new System.EventHandler(this.apcsStatusCheckTimer_Tick);
            // 
            // evmetixLivePenServiceController
            // 
            this.evmetixLivePenServiceController.ServiceName = "Evmetix.Live.PenAccess.WindowsService";
            // 
            // NorroTorGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 623);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(700, 650);
            this.Name = "NorroTorGUI";
            this.Text = "NorroTor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NorroTorGUI_FormClosing);
            this.Shown += new System.EventHandler(this.NorroTorGUI_Shown);
            this.Resize += new System.EventHandler(this.NorroTorGUI_Resize);
            this.penDocumentListContextMenuStrip.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.systemTrayContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ImageList tabImages;
        private System.Windows.Forms.NotifyIcon systemTrayNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip penDocumentListContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem resendToolStripMenuItem;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private ImageListBox penDocumentsListBox;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem penSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userSettingsToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip systemTrayContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem quitStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historyToolStripMenuItem;
        private System.ServiceProcess.ServiceController apcsServiceController;
        private System.Windows.Forms.Label noDocumentsInListLabel;
        private System.Windows.Forms.ToolStripMenuItem generalSettingsToolStripMenuItem;
        private RightPanel rightPanel1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ImageList connectionStatusImageList;
        private BlendPanel connectionStatusBlendPanel;
        private System.Windows.Forms.ToolStripStatusLabel apcsStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar penActivityProgressBar;
        private System.Windows.Forms.Timer apcsStatusCheckTimer;
        private System.ServiceProcess.ServiceController evmetixLivePenServiceController;
        private System.Windows.Forms.ToolStripMenuItem openInViewerToolStripMenuItem;
    }
}
