namespace WindowsFormsApplication1
{
    partial class CalendarEditForm : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarEditForm));
            this.closeButton = new System.Windows.Forms.PictureBox();
            this.dataTab = new System.Windows.Forms.TabControl();
            this.holydayPage = new System.Windows.Forms.TabPage();
            this.holidayButton = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionBox = new System.Windows.Forms.TextBox();
            this.captionLabel = new System.Windows.Forms.Label();
            this.captionBox = new System.Windows.Forms.TextBox();
            this.shedulePage = new System.Windows.Forms.TabPage();
            this.freeDaysBox = new System.Windows.Forms.NumericUpDown();
            this.workingDaysBox = new System.Windows.Forms.NumericUpDown();
            this.sheduleButton = new System.Windows.Forms.PictureBox();
            this.freeDaysLabel = new System.Windows.Forms.Label();
            this.workingDaysLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.dateLabel = new System.Windows.Forms.Label();
            this.calEditButtonList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.dataTab.SuspendLayout();
            this.holydayPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holidayButton)).BeginInit();
            this.shedulePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.freeDaysBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingDaysBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheduleButton)).BeginInit();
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
            // dataTab
            // 
            this.dataTab.Controls.Add(this.holydayPage);
            this.dataTab.Controls.Add(this.shedulePage);
            this.dataTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dataTab.ItemSize = new System.Drawing.Size(120, 18);
            this.dataTab.Location = new System.Drawing.Point(0, 50);
            this.dataTab.Name = "dataTab";
            this.dataTab.Padding = new System.Drawing.Point(0, 0);
            this.dataTab.SelectedIndex = 0;
            this.dataTab.Size = new System.Drawing.Size(250, 250);
            this.dataTab.TabIndex = 1;
            this.dataTab.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataTab_MouseMove);
            // 
            // holydayPage
            // 
            this.holydayPage.BackColor = System.Drawing.Color.Black;
            this.holydayPage.Controls.Add(this.holidayButton);
            this.holydayPage.Controls.Add(this.descriptionLabel);
            this.holydayPage.Controls.Add(this.descriptionBox);
            this.holydayPage.Controls.Add(this.captionLabel);
            this.holydayPage.Controls.Add(this.captionBox);
            this.holydayPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.holydayPage.ForeColor = System.Drawing.Color.Silver;
            this.holydayPage.Location = new System.Drawing.Point(4, 22);
            this.holydayPage.Name = "holydayPage";
            this.holydayPage.Padding = new System.Windows.Forms.Padding(3);
            this.holydayPage.Size = new System.Drawing.Size(242, 224);
            this.holydayPage.TabIndex = 0;
            this.holydayPage.Text = "Событие";
            // 
            // holidayButton
            // 
            this.holidayButton.Location = new System.Drawing.Point(71, 191);
            this.holidayButton.Name = "holidayButton";
            this.holidayButton.Size = new System.Drawing.Size(100, 20);
            this.holidayButton.TabIndex = 2;
            this.holidayButton.TabStop = false;
            this.holidayButton.Click += new System.EventHandler(this.holidayButton_Click);
            this.holidayButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.holidayButton_MouseDown);
            this.holidayButton.MouseLeave += new System.EventHandler(this.holidayButton_MouseLeave);
            this.holidayButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.holidayButton_MouseMove);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(21, 58);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(200, 13);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "Описание события";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // descriptionBox
            // 
            this.descriptionBox.Location = new System.Drawing.Point(27, 74);
            this.descriptionBox.Multiline = true;
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.Size = new System.Drawing.Size(188, 102);
            this.descriptionBox.TabIndex = 0;
            this.descriptionBox.TextChanged += new System.EventHandler(this.descriptionBox_TextChanged);
            // 
            // captionLabel
            // 
            this.captionLabel.Location = new System.Drawing.Point(21, 10);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(200, 13);
            this.captionLabel.TabIndex = 1;
            this.captionLabel.Text = "Название события";
            this.captionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // captionBox
            // 
            this.captionBox.Location = new System.Drawing.Point(33, 26);
            this.captionBox.Name = "captionBox";
            this.captionBox.Size = new System.Drawing.Size(176, 20);
            this.captionBox.TabIndex = 0;
            this.captionBox.TextChanged += new System.EventHandler(this.captionBox_TextChanged);
            // 
            // shedulePage
            // 
            this.shedulePage.BackColor = System.Drawing.Color.Black;
            this.shedulePage.Controls.Add(this.freeDaysBox);
            this.shedulePage.Controls.Add(this.workingDaysBox);
            this.shedulePage.Controls.Add(this.sheduleButton);
            this.shedulePage.Controls.Add(this.freeDaysLabel);
            this.shedulePage.Controls.Add(this.workingDaysLabel);
            this.shedulePage.Controls.Add(this.startDateLabel);
            this.shedulePage.Controls.Add(this.startDatePicker);
            this.shedulePage.ForeColor = System.Drawing.Color.Silver;
            this.shedulePage.Location = new System.Drawing.Point(4, 22);
            this.shedulePage.Name = "shedulePage";
            this.shedulePage.Padding = new System.Windows.Forms.Padding(3);
            this.shedulePage.Size = new System.Drawing.Size(242, 224);
            this.shedulePage.TabIndex = 1;
            this.shedulePage.Text = "Расписание";
            // 
            // freeDaysBox
            // 
            this.freeDaysBox.Location = new System.Drawing.Point(95, 134);
            this.freeDaysBox.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.freeDaysBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.freeDaysBox.Name = "freeDaysBox";
            this.freeDaysBox.Size = new System.Drawing.Size(42, 20);
            this.freeDaysBox.TabIndex = 6;
            this.freeDaysBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.freeDaysBox.ValueChanged += new System.EventHandler(this.freeDaysBox_ValueChanged);
            // 
            // workingDaysBox
            // 
            this.workingDaysBox.Location = new System.Drawing.Point(95, 83);
            this.workingDaysBox.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.workingDaysBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.workingDaysBox.Name = "workingDaysBox";
            this.workingDaysBox.Size = new System.Drawing.Size(42, 20);
            this.workingDaysBox.TabIndex = 5;
            this.workingDaysBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.workingDaysBox.ValueChanged += new System.EventHandler(this.workingDaysBox_ValueChanged);
            // 
            // sheduleButton
            // 
            this.sheduleButton.Location = new System.Drawing.Point(71, 180);
            this.sheduleButton.Name = "sheduleButton";
            this.sheduleButton.Size = new System.Drawing.Size(100, 20);
            this.sheduleButton.TabIndex = 4;
            this.sheduleButton.TabStop = false;
            this.sheduleButton.Click += new System.EventHandler(this.sheduleButton_Click);
            this.sheduleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sheduleButton_MouseDown);
            this.sheduleButton.MouseLeave += new System.EventHandler(this.sheduleButton_MouseLeave);
            this.sheduleButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sheduleButton_MouseMove);
            // 
            // freeDaysLabel
            // 
            this.freeDaysLabel.Location = new System.Drawing.Point(21, 108);
            this.freeDaysLabel.Name = "freeDaysLabel";
            this.freeDaysLabel.Size = new System.Drawing.Size(200, 23);
            this.freeDaysLabel.TabIndex = 3;
            this.freeDaysLabel.Text = "Количество выходных дней";
            this.freeDaysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // workingDaysLabel
            // 
            this.workingDaysLabel.Location = new System.Drawing.Point(21, 57);
            this.workingDaysLabel.Name = "workingDaysLabel";
            this.workingDaysLabel.Size = new System.Drawing.Size(200, 23);
            this.workingDaysLabel.TabIndex = 3;
            this.workingDaysLabel.Text = "Количество рабочих дней";
            this.workingDaysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // startDateLabel
            // 
            this.startDateLabel.Location = new System.Drawing.Point(17, 10);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(200, 23);
            this.startDateLabel.TabIndex = 3;
            this.startDateLabel.Text = "Дата первого рабочего дня";
            this.startDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // startDatePicker
            // 
            this.startDatePicker.Location = new System.Drawing.Point(17, 34);
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Size = new System.Drawing.Size(200, 20);
            this.startDatePicker.TabIndex = 1;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.startDatePicker_ValueChanged);
            // 
            // dateLabel
            // 
            this.dateLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateLabel.Location = new System.Drawing.Point(0, 20);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(250, 27);
            this.dateLabel.TabIndex = 2;
            this.dateLabel.Text = "Установки для даты";
            this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calEditButtonList
            // 
            this.calEditButtonList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("calEditButtonList.ImageStream")));
            this.calEditButtonList.TransparentColor = System.Drawing.Color.Transparent;
            this.calEditButtonList.Images.SetKeyName(0, "caledit_button_off_n.png");
            this.calEditButtonList.Images.SetKeyName(1, "caledit_button_off_h.png");
            this.calEditButtonList.Images.SetKeyName(2, "caledit_button_off_p.png");
            this.calEditButtonList.Images.SetKeyName(3, "caledit_button_on_n.png");
            this.calEditButtonList.Images.SetKeyName(4, "caledit_button_on_h.png");
            this.calEditButtonList.Images.SetKeyName(5, "caledit_button_on_p.png");
            // 
            // CalendarEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(250, 300);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.dataTab);
            this.Controls.Add(this.closeButton);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CalendarEditForm";
            this.ShowInTaskbar = false;
            this.Text = "CalendarEditForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CalendarEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.dataTab.ResumeLayout(false);
            this.holydayPage.ResumeLayout(false);
            this.holydayPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holidayButton)).EndInit();
            this.shedulePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.freeDaysBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingDaysBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheduleButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
