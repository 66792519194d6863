namespace ElvoVoUpdater
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.informationBox = new System.Windows.Forms.TextBox();
            this.updaterIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // informationBox
            // 
            this.informationBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.informationBox.Location = new System.Drawing.Point(0, 0);
            this.informationBox.Multiline = true;
            this.informationBox.Name = "informationBox";
            this.informationBox.Size = new System.Drawing.Size(244, 126);
            this.informationBox.TabIndex = 0;
            this.informationBox.Visible = false;
            this.informationBox.Enter += new System.EventHandler(this.informationBox_Enter);
            // 
            // updaterIcon
            // 
            this.updaterIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("updaterIcon.Icon")));
            this.updaterIcon.Text = "ElvoVo Updater";
            this.updaterIcon.Visible = true;
            this.updaterIcon.BalloonTipClicked += new System.EventHandler(this.updaterIcon_BalloonTipClicked);
            this.updaterIcon.BalloonTipClosed += new System.EventHandler(this.updaterIcon_BalloonTipClosed);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(244, 126);
            this.Controls.Add(this.informationBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ElvoVoUpdater";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox informationBox;
        private System.Windows.Forms.NotifyIcon updaterIcon;
    }
}
