/*
 * Shows a borderless, always-on-top month calendar. The constructor fills month names and tooltip
 * texts for two languages, scales the designer layout by 96/DPI and places the form at the
 * bottom-right of the primary screen. On Load, SetControls builds a 6x7 grid of CalendarItem
 * cells, and SetCalendar fills it for the current month. The grid puts Monday in column 0 and
 * Sunday in column 6, and moves to the next row after each Sunday. The month buttons step the year
 * and month and refill the grid, and hover handlers swap button images and send tips to the owning
 * MainForm, whose calendarEvents array decides day colours and schedule shading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class CalendarForm : Form
    {
        // Variables.
        // Private constants.
        private const int STR_PER_LANG = 10;
        /// <summary>
        /// Tip ids are offsets inside one language's block of STR_PER_LANG entries, so a tip's
        /// index is SID + STR_PER_LANG * language; any new id must stay below STR_PER_LANG or it
        /// spills into the next block.
        /// </summary>
        private const int SID_DEFAULT = 0;
        private const int SID_CLOSE = 1;
        private const int SID_CUR_MONTH = 2;
        private const int SID_PREV_MONTH = 3;
        private const int SID_NEXT_MONTH = 4;
        private const int SID_DESCR = 5;

        // Private variables.
        private CalendarItem[,] monthDays;
        /// <summary>
        /// Twelve names per language, the first block at 0 and the second at 12, looked up as month
        /// - 1 + 12 * language; for example March with language index 1 gives 2 + 12 = 14.
        /// </summary>
        private string[] strMonths;
        private string[] strTips;
        private MainForm mainForm;
        /// <summary>
        /// Year and month of the page on screen, starting at today; the month buttons change them,
        /// and SetCalendar's day count and the month label read them.
        /// </summary>
        private int year;
        private int month;
        private int day;

        // Constructors.
        public CalendarForm(MainForm p_mainForm)
        {
            // Set strings.
            this.strMonths = new string[12 * 2];
            this.strMonths[0] = "Январь";
            this.strMonths[1] = "Февраль";
            this.strMonths[2] = "Март";
            this.strMonths[3] = "Апрель";
            this.strMonths[4] = "Май";
            this.strMonths[5] = "Июнь";
            this.strMonths[6] = "Июль";
            this.strMonths[7] = "Август";
            this.strMonths[8] = "Сентябрь";
            this.strMonths[9] = "Октябрь";
            this.strMonths[10] = "Ноябрь";
            this.strMonths[11] = "Декабрь";
            this.strMonths[12] = "January";
            this.strMonths[13] = "February";
            this.strMonths[14] = "March";
            this.strMonths[15] = "April";
            this.strMonths[16] = "May";
            this.strMonths[17] = "June";
            this.strMonths[18] = "July";
            this.strMonths[19] = "August";
            this.strMonths[20] = "September";
            this.strMonths[21] = "October";
            this.strMonths[22] = "November";
            this.strMonths[23] = "December";
            
            // Only slots 0-5 and 10-15 are filled and the rest stay null, so a tip id above
            // SID_DESCR would give a null text.
            this.strTips = new string[STR_PER_LANG * 2];
            this.strTips[0] = "Календарь";
            this.strTips[1] = "Закрыть календарь";
            this.strTips[2] = "Текущий месяц";
            this.strTips[3] = "Предыдущий месяц";
            this.strTips[4] = "Следующий месяц";
            this.strTips[5] = "Описание даты";
            this.strTips[STR_PER_LANG] = "Calendar";
            this.strTips[11] = "Close the calendar";
            this.strTips[12] = "Current month";
            this.strTips[13] = "Previous month";
            this.strTips[14] = "Next month";
            this.strTips[15] = "Date description";

            // InitializeComponent must run before AdjustFormSize, which reads and rescales the
            // sizes and positions the designer code sets.
            InitializeComponent();
            this.AdjustFormSize();
            this.mainForm = p_mainForm;
            // Allocated here but filled only by CreateCalendar during Load, so every cell is null
            // until the form has loaded; only rows 0-5 are ever populated.
            this.monthDays = new CalendarItem[7, 7];
            this.year = DateTime.Now.Year;
            this.month = DateTime.Now.Month;
            this.day = DateTime.Now.Day;
        }

        // Event handlers.
        private void CalendarForm_Load(object sender, EventArgs e)
        {
            // Builds and fills the grid; SetCalendar, UpdateCalendar and the month steps all
            // dereference cells that exist only after this runs.
            this.SetControls();
        }

        // Private methods.
        private void AdjustFormSize()
        {
            // Declare variables.
            float dpiX = 96;
            float dpiY = 96;
            float adjustRatioX = 1;
            float adjustRatioY = 1;

            // The Graphics is used only to read the screen DPI and is disposed at the end of the
            // method.
            System.Drawing.Graphics graphics = this.CreateGraphics();

            // Calculate adjustment ratio.
            dpiX = graphics.DpiX;
            dpiY = graphics.DpiY;
            // Multiplying by 96 / DPI scales sizes down as DPI rises; at 120 DPI the ratio is 0.8,
            // so a 250-pixel width becomes 200.
            adjustRatioX = 96 / dpiX;
            adjustRatioY = 96 / dpiY;

            int w = (int)(adjustRatioX * this.Width);
            int h = (int)(adjustRatioY * this.Height);
            // Anchors the right and bottom edges to the primary working area, lifted by the height
            // of the application's first open form; with a 1040-pixel-high working area, h = 320
            // and a 100-pixel form, the top lands at 620.
            this.SetBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - w, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - (h + Application.OpenForms[0].Height), w, h);

            // Every child is rescaled by the same ratios, position and size alike, so the layout
            // keeps its proportions; casting to int truncates, which can move an edge by a pixel.
            this.closeButton.SetBounds(
                (int)(this.closeButton.Location.X * adjustRatioX),
                (int)(this.closeButton.Location.Y * adjustRatioY),
                (int)(this.closeButton.Width * adjustRatioX),
                (int)(this.closeButton.Height * adjustRatioY));

            this.descriptionBox.SetBounds(
                (int)(this.descriptionBox.Location.X * adjustRatioX),
                (int)(this.descriptionBox.Location.Y * adjustRatioY),
                (int)(this.descriptionBox.Width * adjustRatioX),
                (int)(this.descriptionBox.Height * adjustRatioY));

            this.daysOfWeekPicture.SetBounds(
                (int)(this.daysOfWeekPicture.Location.X * adjustRatioX),
                (int)(this.daysOfWeekPicture.Location.Y * adjustRatioY),
                (int)(this.daysOfWeekPicture.Width * adjustRatioX),
                (int)(this.daysOfWeekPicture.Height * adjustRatioY));

            this.prevMonthButton.SetBounds(
                (int)(this.prevMonthButton.Location.X * adjustRatioX),
                (int)(this.prevMonthButton.Location.Y * adjustRatioY),
                (int)(this.prevMonthButton.Width * adjustRatioX),
                (int)(this.prevMonthButton.Height * adjustRatioY));

            this.nextMonthButton.SetBounds(
                (int)(this.nextMonthButton.Location.X * adjustRatioX),
                (int)(this.nextMonthButton.Location.Y * adjustRatioY),
                (int)(this.nextMonthButton.Width * adjustRatioX),
                (int)(this.nextMonthButton.Height * adjustRatioY));

            this.monthLabel.SetBounds(
                (int)(this.monthLabel.Location.X * adjustRatioX),
                (int)(this.monthLabel.Location.Y * adjustRatioY),
                (int)(this.monthLabel.Width * adjustRatioX),
                (int)(this.monthLabel.Height * adjustRatioY));

            // Fonts are rebuilt at the scaled size, using only the horizontal ratio.
            this.descriptionBox.Font = new Font(this.descriptionBox.Font.FontFamily, this.descriptionBox.Font.Size * adjustRatioX, this.descriptionBox.Font.Style);
            this.monthLabel.Font = new Font(this.monthLabel.Font.FontFamily, this.monthLabel.Font.Size * adjustRatioX, this.monthLabel.Font.Style);

            graphics.Dispose();
        }

        private void SetControls()
        {
            // Image indices follow the lists' key order: in monthButtons 0-2 are the previous
            // button's normal, hover and pressed images and 3-5 the next button's; the close
            // button uses MainForm's tray list, 0 normal and 1 hover.
            this.closeButton.Image = this.mainForm.trayImageList.Images[0];
            this.daysOfWeekPicture.Image = this.daysOfWeekPictures.Images[MainForm.GetLanguage()];
            this.prevMonthButton.Image = this.monthButtons.Images[0];
            this.nextMonthButton.Image = this.monthButtons.Images[3];
            this.monthLabel.Text = this.strMonths[this.month - 1 + 12 * MainForm.GetLanguage()];
            // CreateCalendar must come before SetCalendar, which dereferences each cell it fills.
            this.CreateCalendar();
            this.SetCalendar(this.year, this.month);
        }

        /// <summary>
        /// Creates 42 cells for rows 0-5 and columns 0-6; each cell adds its own label and picture
        /// to this form's Controls and starts hidden until a month shows it.
        /// </summary>
        private void CreateCalendar()
        {
            // Create changeable calendar.
            for (int col = 0; col < 7; col++)
            {
                for (int row = 0; row < 6; row++)
                {
                    this.monthDays[row, col] = new CalendarItem(this.mainForm, this, col, row);
                    this.monthDays[row, col].SetVisible(false);
                }
            }
            this.monthLabel.Text = this.strMonths[this.month - 1 + 12 * MainForm.GetLanguage()];
        }

        /// <summary>
        /// Lays out one month. Each day's column comes from its weekday and the row advances after
        /// each Sunday, then colours are applied in a fixed order where the later call wins. Six
        /// rows always suffice: a 31-day month starting on Sunday puts day 1 at row 0, column 6,
        /// and days 30-31 in row 5.
        /// </summary>
        private void SetCalendar(int p_year, int p_month)
        {
            // Declare variables
            int col = 0;
            int row = 0;
            DateTime date;
            
            int daysInMonth = DateTime.DaysInMonth(this.year, this.month);
            for (int i = 0; i < daysInMonth; i++)
            {
                // Monday maps to column 0 and Sunday to 6; for example a Wednesday gives 3 - 1 =
                // column 2.
                date = new DateTime(p_year, p_month, i + 1);

                // Calculate day of week.
                if (date.DayOfWeek == DayOfWeek.Sunday) col = 6;
                else col = (int)date.DayOfWeek - 1;

                // Columns 5 and 6 are Saturday and Sunday, drawn red, and weekdays are white; both
                // branches reset the plain background so a highlight left from another month is
                // cleared.
                if (col > 4)
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetForeColor(Color.Red);
                    this.monthDays[row, col].SetBackColor(Color.Transparent);
                    this.monthDays[row, col].SetBackgroundState(0);
                }
                else
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetForeColor(Color.White);
                    this.monthDays[row, col].SetBackColor(Color.Transparent);
                    this.monthDays[row, col].SetBackgroundState(0);
                }

                // Today's cell gets the highlighted background image but keeps its text colour.
                if(date == DateTime.Today)
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetBackgroundState(1);
                }

                // calendarEvents is indexed by day of year (1 January is 1), so an active entry
                // there turns the day pink, overriding red or white.
                if (this.mainForm.calendarEvents[date.DayOfYear].IsActive())
                {
                    this.monthDays[row, col].SetForeColor(Color.Pink);
                }

                // When the entry at SHEDULE_INDEX is active, each day shown gets a label
                // background from the working/off cycle in CalendarItem.SetShedule.
                if (this.mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
                {
                    this.monthDays[row, col].SetShedule(this.mainForm.calendarEvents[MainForm.SHEDULE_INDEX]);
                }

                // Yellow is applied last, so a day whose edit dialog is still undisposed stays
                // marked above every other colour.
                if (this.monthDays[row,col].IsEditing())
                {
                    this.monthDays[row, col].SetForeColor(Color.Yellow);
                }

                this.monthDays[row, col].SetVisible(true);
                // The row advances only after Sunday, so row 0 may be partly empty; a month
                // starting on Friday fills only columns 4-6 of row 0.
                if (col == 6) row++;
            }
            this.monthLabel.Text = this.strMonths[p_month - 1 + 12 * MainForm.GetLanguage()] + " " + this.year.ToString();
        }

        /// <summary>
        /// Repeats SetCalendar's pass for the stored year and month without changing them, so the
        /// page on screen is recoloured from the current calendarEvents in place.
        /// </summary>
        public void UpdateCalendar()
        {
            // Declare variables
            int col = 0;
            int row = 0;
            DateTime date;

            int daysInMonth = DateTime.DaysInMonth(this.year, this.month);
            for (int i = 0; i < daysInMonth; i++)
            {
                date = new DateTime(this.year, this.month, i + 1);

                // Calculate day of week.
                if (date.DayOfWeek == DayOfWeek.Sunday) col = 6;
                else col = (int)date.DayOfWeek - 1;

                if (col > 4)
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetForeColor(Color.Red);
                    this.monthDays[row, col].SetBackColor(Color.Transparent);
                    this.monthDays[row, col].SetBackgroundState(0);
                }
                else
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetForeColor(Color.White);
                    this.monthDays[row, col].SetBackColor(Color.Transparent);
                    this.monthDays[row, col].SetBackgroundState(0);
                }

                if (date == DateTime.Today)
                {
                    this.monthDays[row, col].SetDate(date.Year, date.Month, date.Day);
                    this.monthDays[row, col].SetBackgroundState(1);
                }

                if (this.mainForm.calendarEvents[date.DayOfYear].IsActive())
                {
                    this.monthDays[row, col].SetForeColor(Color.Pink);
                }

                if (this.mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
                {
                    this.monthDays[row, col].SetShedule(this.mainForm.calendarEvents[MainForm.SHEDULE_INDEX]);
                }

                if (this.monthDays[row, col].IsEditing())
                {
                    this.monthDays[row, col].SetForeColor(Color.Yellow);
                }
                
                
                this.monthDays[row, col].SetVisible(true);
                if (col == 6) row++;
            }
            this.monthLabel.Text = this.strMonths[this.month - 1 + 12 * MainForm.GetLanguage()] + " " + this.year.ToString();
        }

        /// <summary>
        /// Row 1 starts between day 2 and day 8, so row 3 ends by day 28, which every month
        /// reaches; rows 1-3 are therefore always refilled, and only rows 0, 4 and 5 can keep cells
        /// the new month does not use, so only those are hidden first.
        /// </summary>
        private void NextMonth()
        {
            // Set previous month items invisible.
            for (int i = 0; i < 7; i++)
            {
                this.monthDays[0, i].SetVisible(false);
                this.monthDays[4, i].SetVisible(false);
                this.monthDays[5, i].SetVisible(false);
            }

            // Calculate next month.
            if (this.month < 12) this.month++;
            else
            {
                // December wraps to January of the following year.
                this.month = 1;
                this.year++;
            }

            // Set calendar for next month.
            this.SetCalendar(this.year, this.month);
        }

        /// <summary>
        /// Works like NextMonth in reverse: it hides the rows that may be partly used, steps back
        /// one month, wrapping January to December of the previous year, and refills.
        /// </summary>
        private void PrevMonth()
        {
            // Set previous month items invisible.
            for (int i = 0; i < 7; i++)
            {
                this.monthDays[0, i].SetVisible(false);
                this.monthDays[4, i].SetVisible(false);
                this.monthDays[5, i].SetVisible(false);
            }

            // Calculate previous month.
            if (this.month > 1) this.month--;
            else
            {
                this.month = 12;
                this.year--;
            }

            // Set calendar for previous month.
            this.SetCalendar(this.year, this.month);
        }

        /// <summary>
        /// CalendarItem hover handlers call this to show a day's event text or to clear it.
        /// </summary>
        public void SetDescription(string text)
        {
            this.descriptionBox.Text = text;
        }

        // Event handlers.
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Disposing the form also disposes the cell controls CreateCalendar added to its
            // Controls.
            this.Close();
            this.Dispose();
        }

        private void closeButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover shows image 1, MouseLeave restores image 0, and the matching tip goes to
            // MainForm's help text.
            this.closeButton.Image = this.mainForm.trayImageList.Images[1];
            this.mainForm.SetContextHelpText(this.strTips[SID_CLOSE + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            this.closeButton.Image = this.mainForm.trayImageList.Images[0];
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void prevMonthButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image; the next MouseMove over the button replaces it with the hover image.
            this.prevMonthButton.Image = this.monthButtons.Images[2];
        }

        private void prevMonthButton_MouseMove(object sender, MouseEventArgs e)
        {
            this.prevMonthButton.Image = this.monthButtons.Images[1];
            this.mainForm.SetContextHelpText(this.strTips[SID_PREV_MONTH + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void nextMonthButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Index 5 is the next button's pressed image, the counterpart of index 2 for the
            // previous button.
            this.nextMonthButton.Image = this.monthButtons.Images[5];
        }

        private void nextMonthButton_MouseMove(object sender, MouseEventArgs e)
        {
            this.nextMonthButton.Image = this.monthButtons.Images[4];
            this.mainForm.SetContextHelpText(this.strTips[SID_NEXT_MONTH + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void prevMonthButton_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image and the default tip once the pointer leaves.
            this.prevMonthButton.Image = this.monthButtons.Images[0];
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void nextMonthButton_MouseLeave(object sender, EventArgs e)
        {
            this.nextMonthButton.Image = this.monthButtons.Images[3];
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void prevMonthButton_Click(object sender, EventArgs e)
        {
            this.PrevMonth();
        }

        private void nextMonthButton_Click(object sender, EventArgs e)
        {
            this.NextMonth();
        }

        private void monthLabel_MouseMove(object sender, MouseEventArgs e)
        {
            this.mainForm.SetContextHelpText(this.strTips[SID_CUR_MONTH + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void monthLabel_MouseLeave(object sender, EventArgs e)
        {
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void descriptionBox_Enter(object sender, EventArgs e)
        {
            // Clears the selection and moves focus to prevMonthButton, so the box only shows text
            // and does not keep the caret.
            this.descriptionBox.SelectionLength = 0;
            this.prevMonthButton.Focus();
        }

        private void descriptionBox_MouseMove(object sender, MouseEventArgs e)
        {
            this.mainForm.SetContextHelpText(this.strTips[SID_DESCR + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void descriptionBox_MouseLeave(object sender, EventArgs e)
        {
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }

        private void CalendarForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over bare form area restores the default tip, because only the controls set
            // tips of their own.
            this.mainForm.SetContextHelpText(this.strTips[SID_DEFAULT + STR_PER_LANG * MainForm.GetLanguage()]);
        }
    }
}
