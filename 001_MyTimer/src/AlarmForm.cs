/*
 * Lets the user edit or delete one alarm slot in a borderless, always-on-top window. The slot is
 * picked by index, and the same index is used in MainForm.alarmEvents, in the owning list form's
 * alarmItems and for the slot's save. At load the pickers, text box and check boxes are filled
 * from the alarm event, with labels chosen by the current language. Set writes the fields back to
 * the event, saves it and refreshes the list row. Delete clears the event, its save and the row.
 * Hovering the buttons sends localized hint text to the main form's help label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class AlarmForm : Form
    {
        /// <summary>
        /// Tip IDs index strTips; the label IDs below index strLabels, so the two groups share
        /// values without clashing.
        /// </summary>
        private const int SID_DEFAULT = 0;
        private const int SID_CLOSE = 1;
        private const int SID_SET = 2;
        private const int SID_DELETE = 3;

        private const int SID_DATE = 0;
        private const int SID_TIME = 1;
        private const int SID_DESCR = 2;
        private const int SID_EVERYDAY = 3;
        private const int SID_ACTIVE = 4;
        private const int SID_SET_BUTTON = 5;
        private const int SID_DELETE_BUTTON = 6;

        private IContainer components = null;

        private PictureBox closeButton;
        private Label dateLabel;
        private DateTimePicker datePicker;
        private Label timeLabel;
        private DateTimePicker timePicker;
        private Label descriptionLabel;
        private TextBox descriptionBox;
        private CheckBox everyDayBox;
        private CheckBox activeBox;
        private Button setButton;
        private Button deleteButton;

        private MainForm mainForm;
        private AlarmListForm alarmListForm;
        private int index;

        /// <summary>
        /// Both tables hold two language blocks 10 apart. For example, SID_TIME with language 1
        /// reads index 11, "Time".
        /// </summary>
        private string[] strLabels = new string[20];
        private string[] strTips = new string[20];

        /// <summary>
        /// The fields must be set before AdjustFormSize, which reads
        /// alarmListForm.alarmItems[index]. AdjustFormSize also needs InitializeComponent to have
        /// already created and sized the controls.
        /// </summary>
        public AlarmForm(MainForm p_mainForm, AlarmListForm p_alarmListForm, int p_index)
        {
            strLabels[SID_DATE] = "Дата";
            strLabels[SID_TIME] = "Время";
            strLabels[SID_DESCR] = "Описание события";
            strLabels[SID_EVERYDAY] = "Повторять каждый день";
            strLabels[SID_ACTIVE] = "Событие включено";
            strLabels[SID_SET_BUTTON] = "Установить";
            strLabels[SID_DELETE_BUTTON] = "Удалить";
            strLabels[10 + SID_DATE] = "Date";
            strLabels[10 + SID_TIME] = "Time";
            strLabels[10 + SID_DESCR] = "Event description";
            strLabels[10 + SID_EVERYDAY] = "Repeat everyday";
            strLabels[10 + SID_ACTIVE] = "Event on";
            strLabels[10 + SID_SET_BUTTON] = "Set";
            strLabels[10 + SID_DELETE_BUTTON] = "Delete";

            strTips[SID_DEFAULT] = "Редактирование события";
            strTips[SID_CLOSE] = "Закрыть без изменений";
            strTips[SID_SET] = "Сохранить событие";
            strTips[SID_DELETE] = "Удалить событие";
            strTips[10 + SID_DEFAULT] = "Event editing";
            strTips[10 + SID_CLOSE] = "Close without changes";
            strTips[10 + SID_SET] = "Save the event";
            strTips[10 + SID_DELETE] = "Delete the event";

            mainForm = p_mainForm;
            alarmListForm = p_alarmListForm;
            index = p_index;

            InitializeComponent();
            AdjustFormSize();
        }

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
            this.closeButton = new System.Windows.Forms.PictureBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timeLabel = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionBox = new System.Windows.Forms.TextBox();
            this.everyDayBox = new System.Windows.Forms.CheckBox();
            this.activeBox = new System.Windows.Forms.CheckBox();
            this.setButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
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
            // dateLabel
            // 
            this.dateLabel.ForeColor = System.Drawing.Color.White;
            this.dateLabel.Location = new System.Drawing.Point(10, 24);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(80, 20);
            // 
            // datePicker
            // 
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Location = new System.Drawing.Point(90, 22);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(150, 20);
            this.datePicker.TabIndex = 1;
            // 
            // timeLabel
            // 
            this.timeLabel.ForeColor = System.Drawing.Color.White;
            this.timeLabel.Location = new System.Drawing.Point(10, 50);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(80, 20);
            // 
            // timePicker
            // 
            this.timePicker.CustomFormat = "HH:mm";
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Location = new System.Drawing.Point(90, 48);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(150, 20);
            this.timePicker.TabIndex = 2;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.ForeColor = System.Drawing.Color.White;
            this.descriptionLabel.Location = new System.Drawing.Point(10, 76);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(230, 18);
            // 
            // descriptionBox
            // 
            this.descriptionBox.Location = new System.Drawing.Point(10, 94);
            this.descriptionBox.Multiline = true;
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.Size = new System.Drawing.Size(230, 50);
            this.descriptionBox.TabIndex = 3;
            // 
            // everyDayBox
            // 
            this.everyDayBox.ForeColor = System.Drawing.Color.White;
            this.everyDayBox.Location = new System.Drawing.Point(10, 150);
            this.everyDayBox.Name = "everyDayBox";
            this.everyDayBox.Size = new System.Drawing.Size(230, 20);
            this.everyDayBox.TabIndex = 4;
            // 
            // activeBox
            // 
            this.activeBox.ForeColor = System.Drawing.Color.White;
            this.activeBox.Location = new System.Drawing.Point(10, 172);
            this.activeBox.Name = "activeBox";
            this.activeBox.Size = new System.Drawing.Size(230, 20);
            this.activeBox.TabIndex = 5;
            // 
            // setButton
            // 
            this.setButton.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.setButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setButton.ForeColor = System.Drawing.Color.White;
            this.setButton.Location = new System.Drawing.Point(10, 198);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(110, 26);
            this.setButton.TabIndex = 6;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            this.setButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.setButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.setButton_MouseMove);
            // 
            // deleteButton
            // 
            this.deleteButton.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton.ForeColor = System.Drawing.Color.White;
            this.deleteButton.Location = new System.Drawing.Point(130, 198);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(110, 26);
            this.deleteButton.TabIndex = 7;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            this.deleteButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.deleteButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.deleteButton_MouseMove);
            // 
            // AlarmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(250, 232);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.activeBox);
            this.Controls.Add(this.everyDayBox);
            this.Controls.Add(this.descriptionBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.timeLabel);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AlarmForm";
            this.ShowInTaskbar = false;
            this.Text = "AlarmForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AlarmForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AlarmForm_Load(object sender, EventArgs e)
        {
            // The language is read on each load, so a form reopened after a language change shows
            // the new texts.
            int language = MainForm.GetLanguage();
            AlarmEvent alarmEvent = MainForm.alarmEvents[index];

            closeButton.Image = mainForm.trayImageList.Images[0];
            dateLabel.Text = strLabels[SID_DATE + 10 * language];
            timeLabel.Text = strLabels[SID_TIME + 10 * language];
            descriptionLabel.Text = strLabels[SID_DESCR + 10 * language];
            everyDayBox.Text = strLabels[SID_EVERYDAY + 10 * language];
            activeBox.Text = strLabels[SID_ACTIVE + 10 * language];
            setButton.Text = strLabels[SID_SET_BUTTON + 10 * language];
            deleteButton.Text = strLabels[SID_DELETE_BUTTON + 10 * language];

            // The stored year, month, day, hour and minute must form a valid date, or the DateTime
            // constructor throws. Seconds are always set to zero.
            datePicker.Value = new DateTime(alarmEvent.year, alarmEvent.month, alarmEvent.day);
            timePicker.Value = new DateTime(alarmEvent.year, alarmEvent.month, alarmEvent.day, alarmEvent.hour, alarmEvent.min, 0);
            descriptionBox.Text = alarmEvent.description;
            everyDayBox.Checked = alarmEvent.IsEveryDay();
            activeBox.Checked = alarmEvent.IsActive();
        }

        private void AdjustFormSize()
        {
            // A rate is 96 divided by the screen DPI. At 96 DPI it is 1 and nothing changes; at
            // 120 DPI it is 0.8, so a width of 300 becomes 240.
            float DpiX = 96, DpiY = 96, rateX = 1, rateY = 1;

            Graphics g = this.CreateGraphics();

            DpiX = g.DpiX;
            DpiY = g.DpiY;
            rateX = 96 / DpiX;
            rateY = 96 / DpiY;

            int width = (int)(rateX * this.Width), height = (int)(rateY * this.Height);
            Point itemPosition = alarmListForm.alarmItems[index].GetPosition();

            // Ставим форму слева от списка событий, напротив выбранного события
            this.SetBounds(alarmListForm.Left - width,
                Math.Min(alarmListForm.Top + itemPosition.Y, Screen.PrimaryScreen.WorkingArea.Height - height), width, height);

            foreach (Control control in this.Controls)
            {
                control.SetBounds((int)(control.Location.X * rateX), (int)(control.Location.Y * rateY), (int)(control.Width * rateX), (int)(control.Height * rateY));
                // Fonts are scaled by rateX alone, for both directions.
                control.Font = new Font(control.Font.FontFamily, control.Font.Size * rateX, control.Font.Style);
            }

            g.Dispose();
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            AlarmEvent alarmEvent = MainForm.alarmEvents[index];
            AlarmItem alarmItem = alarmListForm.alarmItems[index];

            // Minute and hour come from the time picker and the date from the date picker, in the
            // argument order minute, hour, day, month, year.
            alarmEvent.SetDateTime(timePicker.Value.Minute, timePicker.Value.Hour, datePicker.Value.Day, datePicker.Value.Month, datePicker.Value.Year,
                descriptionBox.Text, everyDayBox.Checked);
            if (activeBox.Checked) alarmEvent.On();
            else alarmEvent.Off();
            alarmEvent.ringForm = null;
            // The event is saved before the list row is refreshed, so the row reflects the stored
            // state.
            alarmEvent.SaveEvent(index);

            alarmItem.SetDescription(alarmItem.GetFullDescription());
            alarmItem.SetEveryday(alarmEvent.IsEveryDay());
            alarmItem.SetActive(alarmEvent.IsActive());

            this.Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The in-memory event, its saved copy for this slot and the list row are cleared
            // together so the three stay in step.
            MainForm.alarmEvents[index].Clear();
            MainForm.alarmEvents[index].DeleteSave(index);
            alarmListForm.alarmItems[index].Clear();

            this.Close();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closes without writing the picker values, so any edits are discarded.
            this.Close();
        }

        private void closeButton_MouseMove(object sender, MouseEventArgs e)
        {
            closeButton.Image = mainForm.trayImageList.Images[1];
            // Image 1 in the main form's image list is the highlighted button and image 0 the
            // normal one.
            mainForm.SetContextHelpText(strTips[SID_CLOSE + 10 * MainForm.GetLanguage()]);
        }

        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            closeButton.Image = mainForm.trayImageList.Images[0];
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }

        private void setButton_MouseMove(object sender, MouseEventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_SET + 10 * MainForm.GetLanguage()]);
        }

        private void deleteButton_MouseMove(object sender, MouseEventArgs e)
        {
            mainForm.SetContextHelpText(strTips[SID_DELETE + 10 * MainForm.GetLanguage()]);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            // Shared by both buttons; leaving either one restores the default editing hint.
            mainForm.SetContextHelpText(strTips[SID_DEFAULT + 10 * MainForm.GetLanguage()]);
        }
    }
}
