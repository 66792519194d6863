namespace WindowsFormsApplication1
{
    partial class CalendarForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarForm));
            this.closeButton = new System.Windows.Forms.PictureBox();
            this.daysOfWeekPicture = new System.Windows.Forms.PictureBox();
            this.daysOfWeekPictures = new System.Windows.Forms.ImageList(this.components);
            this.calendarItemPictures = new System.Windows.Forms.ImageList(this.components);
            this.prevMonthButton = new System.Windows.Forms.PictureBox();
            this.nextMonthButton = new System.Windows.Forms.PictureBox();
            this.monthLabel = new System.Windows.Forms.Label();
            this.monthButtons = new System.Windows.Forms.ImageList(this.components);
            this.descriptionBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysOfWeekPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevMonthButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextMonthButton)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton.Location = new System.Drawing.Point(0, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(250, 16);
            this.closeButton.TabIndex = 0;
            this.closeButton.TabStop = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.MouseLeave += new System.EventHandler(this.closeButton_MouseLeave);
            this.closeButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.closeButton_MouseMove);
            // 
            // daysOfWeekPicture
            // 
            this.daysOfWeekPicture.Location = new System.Drawing.Point(10, 16);
            this.daysOfWeekPicture.Name = "daysOfWeekPicture";
            this.daysOfWeekPicture.Size = new System.Drawing.Size(230, 24);
            this.daysOfWeekPicture.TabIndex = 1;
            this.daysOfWeekPicture.TabStop = false;
            // 
            // daysOfWeekPictures
            // 
            this.daysOfWeekPictures.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("daysOfWeekPictures.ImageStream")));
            this.daysOfWeekPictures.TransparentColor = System.Drawing.Color.Transparent;
            this.daysOfWeekPictures.Images.SetKeyName(0, "calendar_top_ru.png");
            this.daysOfWeekPictures.Images.SetKeyName(1, "calendar_top_en.png");
            // 
            // calendarItemPictures
            // 
            this.calendarItemPictures.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("calendarItemPictures.ImageStream")));
            this.calendarItemPictures.TransparentColor = System.Drawing.Color.Transparent;
            this.calendarItemPictures.Images.SetKeyName(0, "calendar_item.png");
            this.calendarItemPictures.Images.SetKeyName(1, "calendar_item_highlight.png");
            // 
            // prevMonthButton
            // 
            this.prevMonthButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.prevMonthButton.Location = new System.Drawing.Point(30, 225);
            this.prevMonthButton.Name = "prevMonthButton";
            this.prevMonthButton.Size = new System.Drawing.Size(20, 20);
            this.prevMonthButton.TabIndex = 2;
            this.prevMonthButton.TabStop = false;
            this.prevMonthButton.Click += new System.EventHandler(this.prevMonthButton_Click);
            this.prevMonthButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.prevMonthButton_MouseDown);
            this.prevMonthButton.MouseLeave += new System.EventHandler(this.prevMonthButton_MouseLeave);
            this.prevMonthButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.prevMonthButton_MouseMove);
            // 
            // nextMonthButton
            // 
            this.nextMonthButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextMonthButton.Location = new System.Drawing.Point(200, 225);
            this.nextMonthButton.Name = "nextMonthButton";
            this.nextMonthButton.Size = new System.Drawing.Size(20, 20);
            this.nextMonthButton.TabIndex = 2;
            this.nextMonthButton.TabStop = false;
            this.nextMonthButton.Click += new System.EventHandler(this.nextMonthButton_Click);
            this.nextMonthButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nextMonthButton_MouseDown);
            this.nextMonthButton.MouseLeave += new System.EventHandler(this.nextMonthButton_MouseLeave);
            this.nextMonthButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.nextMonthButton_MouseMove);
            // 
            // monthLabel
            // 
            this.monthLabel.BackColor = System.Drawing.Color.Gray;
            this.monthLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.monthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.monthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.monthLabel.Location = new System.Drawing.Point(55, 226);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(140, 20);
            this.monthLabel.TabIndex = 3;
            this.monthLabel.Text = "текущий месяц";
            this.monthLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.monthLabel.MouseLeave += new System.EventHandler(this.monthLabel_MouseLeave);
            this.monthLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.monthLabel_MouseMove);
            // 
            // monthButtons
            // 
            this.monthButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("monthButtons.ImageStream")));
            this.monthButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.monthButtons.Images.SetKeyName(0, "month_buttons_prev_n.png");
            this.monthButtons.Images.SetKeyName(1, "month_buttons_prev_h.png");
            this.monthButtons.Images.SetKeyName(2, "month_buttons_prev_p.png");
            this.monthButtons.Images.SetKeyName(3, "month_buttons_next_n.png");
            this.monthButtons.Images.SetKeyName(4, "month_buttons_next_h.png");
            this.monthButtons.Images.SetKeyName(5, "month_buttons_next_p.png");
            // 
            // descriptionBox
            // 
            this.descriptionBox.Location = new System.Drawing.Point(15, 251);
            this.descriptionBox.Multiline = true;
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.Size = new System.Drawing.Size(220, 57);
            this.descriptionBox.TabIndex = 4;
            this.descriptionBox.TabStop = false;
            this.descriptionBox.Enter += new System.EventHandler(this.descriptionBox_Enter);
            this.descriptionBox.MouseLeave += new System.EventHandler(this.descriptionBox_MouseLeave);
            this.descriptionBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.descriptionBox_MouseMove);
            // 
            // CalendarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(250, 320);
            this.Controls.Add(this.descriptionBox);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.nextMonthButton);
            this.Controls.Add(this.prevMonthButton);
            this.Controls.Add(this.daysOfWeekPicture);
            this.Controls.Add(this.closeButton);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CalendarForm";
            this.ShowInTaskbar = false;
            this.Text = "CalendarForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CalendarForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CalendarForm_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysOfWeekPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevMonthButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextMonthButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox closeButton;
        private System.Windows.Forms.ImageList daysOfWeekPictures;
        private System.Windows.Forms.PictureBox daysOfWeekPicture;
        public System.Windows.Forms.ImageList calendarItemPictures;
        private System.Windows.Forms.PictureBox prevMonthButton;
        private System.Windows.Forms.PictureBox nextMonthButton;
        private System.Windows.Forms.Label monthLabel;
        private System.Windows.Forms.ImageList monthButtons;
        private System.Windows.Forms.TextBox descriptionBox;
    }
}
