/*
 * Represents one day cell in CalendarForm's grid. The constructor places a label over a background
 * picture at a position taken from its column and row and adds both to the calendar form.
 * CalendarForm then sets its date, colours and background each time it shows a month. Hovering
 * shows the day's event text from MainForm.calendarEvents in the calendar's description box,
 * clicking opens a modal CalendarEditForm for the date, and SetShedule shades the label by a
 * repeating cycle of working and off days counted from an event's start date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    class CalendarItem
    {
        // Variables.
        // Private constants.
        private const int ITEM_WIDTH = 30;
        /// <summary>
        /// Grid geometry: column c starts at x = 20 + 30c and row r at y = 40 + 30r, so column 6,
        /// row 5 lands at (200, 190).
        /// </summary>
        private const int ITEM_HEIGHT = 30;
        private const int OFFSET_X = 20;
        private const int OFFSET_Y = 40;
        private const int LABEL_OFFSET = 2;
        /// <summary>
        /// Tip ids are offsets into blocks of STR_PER_LANG entries; only slots 0-1 and 5-6 of
        /// strTips are filled.
        /// </summary>
        private const int STR_PER_LANG = 5;
        private const int SID_DEFAULT = 0;
        private const int SID_EDIT = 1;

        // Private variables.
        private string[] strTips;
        private DateTime date;
        private Label dayLabel;
        private PictureBox backgroundPicture;
        private int weekOfMonth;
        private int dayOfWeek;
        private int posX;
        private int posY;
        private MainForm mainForm;
        private CalendarForm calendarForm;
        /// <summary>
        /// Kept after its dialog opens so IsEditing can tell whether the dialog is still
        /// undisposed.
        /// </summary>
        private CalendarEditForm calEditForm;

        // Constructors.
        public CalendarItem(MainForm p_mainForm, CalendarForm p_calendarForm, int p_dayOfWeek, int p_weekOfMonth)
        {
            this.strTips = new string[10];
            this.strTips[0] = "Календарь";
            this.strTips[1] = "Кликните для редактирования даты";
            this.strTips[5] = "Calendar";
            this.strTips[6] = "Click for editing the date";

            this.mainForm = p_mainForm;
            this.calendarForm = p_calendarForm;
            this.weekOfMonth = p_weekOfMonth;
            this.dayOfWeek = p_dayOfWeek;
            this.posX = OFFSET_X + this.dayOfWeek * ITEM_WIDTH;
            this.posY = OFFSET_Y + this.weekOfMonth * ITEM_HEIGHT;

            this.dayLabel = new Label();
            // date still holds its default value here, so the label reads 1 until SetDate replaces
            // it.
            this.dayLabel.Text = this.date.Day.ToString();
            // The label is inset 2 pixels on each side, which gives a 26x26 box inside the 30x30
            // cell.
            this.dayLabel.SetBounds(this.posX + LABEL_OFFSET, this.posY + LABEL_OFFSET, 
                ITEM_WIDTH - 2 * LABEL_OFFSET, ITEM_HEIGHT - 2 * LABEL_OFFSET);
            this.dayLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.dayLabel.Font = new Font(this.dayLabel.Font, FontStyle.Bold);
            this.dayLabel.Cursor = Cursors.Hand;
            this.dayLabel.Click += new EventHandler(dayLabel_Click);
            this.dayLabel.MouseMove += new MouseEventHandler(dayLabel_MouseMove);
            this.dayLabel.MouseLeave += new EventHandler(dayLabel_MouseLeave);
            this.dayLabel.MouseDown += new MouseEventHandler(dayLabel_MouseDown);

            this.backgroundPicture = new PictureBox();
            this.backgroundPicture.Image = this.calendarForm.calendarItemPictures.Images[0];
            this.backgroundPicture.SetBounds(this.posX, this.posY, ITEM_WIDTH, ITEM_HEIGHT);

            this.AdjustSize();

            // The label is added first so it sits in front of the background picture in z-order;
            // adding them the other way round would hide the number.
            this.calendarForm.Controls.Add(this.dayLabel);
            this.calendarForm.Controls.Add(this.backgroundPicture);
        }

        // Public methods.
        public void AdjustSize()
        {
            // Declare variables.
            float dpiX = 96;
            float dpiY = 96;
            float adjustRatioX = 1;
            float adjustRatioY = 1;

            System.Drawing.Graphics graphics = this.mainForm.CreateGraphics();

            // Calculate adjustment ratio.
            dpiX = graphics.DpiX;
            dpiY = graphics.DpiY;
            // Uses the same 96 / DPI ratio as CalendarForm.AdjustFormSize, taken from MainForm's
            // graphics; only the font is scaled here, not the bounds.
            adjustRatioX = 96 / dpiX;
            adjustRatioY = 96 / dpiY;

            this.dayLabel.Font = new Font(this.dayLabel.Font.FontFamily, this.dayLabel.Font.Size * adjustRatioX, this.dayLabel.Font.Style);

            graphics.Dispose();
        }

        public void SetDate(int p_year, int p_month, int p_day)
        {
            this.date = new DateTime(p_year, p_month, p_day);
            this.dayLabel.Text = p_day.ToString();
        }

        public void SetForeColor(Color p_foreColor)
        {
            this.dayLabel.ForeColor = p_foreColor;
        }

        public void SetBackColor(Color p_backColor)
        {
            this.dayLabel.BackColor = p_backColor;
        }

        /// <summary>
        /// 0 selects the plain image and 1 the highlight; any other value leaves the image
        /// unchanged.
        /// </summary>
        public void SetBackgroundState(int state)
        {
            switch (state)
            {
                case 0: 
                    this.backgroundPicture.Image = this.calendarForm.calendarItemPictures.Images[0];
                    break;
                case 1:
                    this.backgroundPicture.Image = this.calendarForm.calendarItemPictures.Images[1];
                    break;
            }
        }

        public void SetVisible(bool p_value)
        {
            this.dayLabel.Visible = p_value;
            this.backgroundPicture.Visible = p_value;
        }

        private void dayLabel_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes; the form is kept in calEditForm for
            // IsEditing.
            this.calEditForm = new CalendarEditForm(mainForm, calendarForm, this.date);
            this.calEditForm.ShowDialog();
        }

        private void dayLabel_MouseMove(object sender, MouseEventArgs e)
        {
            string description = "";
            // Text is set only when the day has an active event; otherwise the box keeps its
            // previous text, which MouseLeave clears.
            if (this.mainForm.calendarEvents[this.date.DayOfYear].IsActive())
            {
                description = this.mainForm.calendarEvents[this.date.DayOfYear].holidayName +
                        "\r\n" + this.mainForm.calendarEvents[this.date.DayOfYear].holidayDescr;
                this.calendarForm.SetDescription(description);
            }
            
            this.mainForm.SetContextHelpText(this.strTips[SID_EDIT + MainForm.GetLanguage() * STR_PER_LANG]);
        }

        private void dayLabel_MouseLeave(object sender, EventArgs e)
        {
            this.calendarForm.SetDescription("");
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + MainForm.GetLanguage() * STR_PER_LANG]);
        }

        private void dayLabel_MouseDown(object sender, EventArgs e)
        {

        }

        public void SetShedule(CalendarEvent p_calendarEvent)
        {
            // Working days get a black label background and off days green.
            if (this.IsWorkingDay(p_calendarEvent))
            {
                this.SetBackColor(Color.Black);
            }
            else
            {
                this.SetBackColor(Color.Green);
            }
        }

        private System.Int64 DaysBetweenDates(DateTime date1, DateTime date2)
        {
            // ToOADate counts days as a double; truncating both to whole days drops the time of
            // day, so a start of 1 March and a date of 5 March give 4.
            Int64 Days1 = (Int64)date1.ToOADate();
            Int64 Days2 = (Int64)date2.ToOADate();

            return Days2 - Days1;
        }

        /// <summary>
        /// The pattern repeats every workingDays + freeDays days from startDate, and that sum must
        /// be nonzero. Forward, with 2 working and 2 free days, diff 5 gives 5 % 4 = 1, below 2, so
        /// a working day. Backward, the day before startDate counts as the last off day: diff -1
        /// gives |0| % 4 = 0, below 2, so off; diff -3 gives 2, not below 2, so working.
        /// </summary>
        private bool IsWorkingDay(CalendarEvent p_calendarEvent)
        {
            long diff = DaysBetweenDates(p_calendarEvent.startDate, this.date);
            if(diff >= 0)
                if (diff % (p_calendarEvent.workingDays + p_calendarEvent.freeDays) < p_calendarEvent.workingDays)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            else
                if (Math.Abs(diff + 1) % (p_calendarEvent.workingDays + p_calendarEvent.freeDays) < p_calendarEvent.freeDays)
                {
                    return false;
                }
                else
                {
                    return true;
                }
        }

        /// <summary>
        /// True while an edit dialog opened from this cell exists and has not been disposed.
        /// </summary>
        public bool IsEditing()
        {
            if (this.calEditForm != null)
            {
                if (!this.calEditForm.IsDisposed)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
