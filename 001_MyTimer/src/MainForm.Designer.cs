namespace WindowsFormsApplication1
{
    partial class MainForm
    {
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.trayImageList = new System.Windows.Forms.ImageList(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alarmListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trayButton = new System.Windows.Forms.PictureBox();
            this.contextHelpLabel = new System.Windows.Forms.Label();
            this.alarmTimer = new System.Windows.Forms.Timer(this.components);
            this.trayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trayButton)).BeginInit();
            this.SuspendLayout();
            // 
            // trayImageList
            // 
            this.trayImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trayImageList.ImageStream")));
            this.trayImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.trayImageList.Images.SetKeyName(0, "tray_button.png");
            this.trayImageList.Images.SetKeyName(1, "tray_button_highlight.png");
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.trayMenu;
            this.trayIcon.Text = "ElvoVo";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseClick);
            // 
            // trayMenu
            // 
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmListItem,
            this.calendarItem,
            this.optionsItem,
            this.proItem,
            this.aboutItem,
            this.exitItem});
            this.trayMenu.Name = "trayMenu";
            this.alarmListItem.Name = "alarmListItem";
            this.alarmListItem.Click += new System.EventHandler(this.alarmListItem_Click);
            this.calendarItem.Name = "calendarItem";
            this.calendarItem.Click += new System.EventHandler(this.calendarItem_Click);
            this.optionsItem.Name = "optionsItem";
            this.optionsItem.Click += new System.EventHandler(this.optionsItem_Click);
            this.proItem.Name = "proItem";
            this.proItem.Click += new System.EventHandler(this.proItem_Click);
            this.aboutItem.Name = "aboutItem";
            this.aboutItem.Click += new System.EventHandler(this.aboutItem_Click);
            this.exitItem.Name = "exitItem";
            this.exitItem.Click += new System.EventHandler(this.exitItem_Click);
            // 
            // trayButton
            // 
            this.trayButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trayButton.Image = this.trayImageList.Images[0];
            this.trayButton.Location = new System.Drawing.Point(0, 0);
            this.trayButton.Name = "trayButton";
            this.trayButton.Size = new System.Drawing.Size(250, 16);
            this.trayButton.TabIndex = 0;
            this.trayButton.TabStop = false;
            this.trayButton.Click += new System.EventHandler(this.trayButton_Click);
            this.trayButton.MouseLeave += new System.EventHandler(this.trayButton_MouseLeave);
            this.trayButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trayButton_MouseMove);
            // 
            // contextHelpLabel
            // 
            this.contextHelpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.contextHelpLabel.ForeColor = System.Drawing.Color.White;
            this.contextHelpLabel.Location = new System.Drawing.Point(0, 16);
            this.contextHelpLabel.Name = "contextHelpLabel";
            this.contextHelpLabel.Size = new System.Drawing.Size(250, 184);
            this.contextHelpLabel.TabIndex = 1;
            this.contextHelpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // alarmTimer
            // 
            this.alarmTimer.Interval = 1000;
            this.alarmTimer.Tick += new System.EventHandler(this.alarmTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(250, 200);
            this.Controls.Add(this.contextHelpLabel);
            this.Controls.Add(this.trayButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "ElvoVo";
            this.TopMost = true;
            this.trayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trayButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ImageList trayImageList;
        public System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem alarmListItem;
        private System.Windows.Forms.ToolStripMenuItem calendarItem;
        private System.Windows.Forms.ToolStripMenuItem optionsItem;
        private System.Windows.Forms.ToolStripMenuItem proItem;
        private System.Windows.Forms.ToolStripMenuItem aboutItem;
        private System.Windows.Forms.ToolStripMenuItem exitItem;
        private System.Windows.Forms.PictureBox trayButton;
        private System.Windows.Forms.Label contextHelpLabel;
        private System.Windows.Forms.Timer alarmTimer;
    }
}
