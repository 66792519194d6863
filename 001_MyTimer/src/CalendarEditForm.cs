/*
 * Edits one calendar day in a borderless, always-on-top popup: the Event tab toggles and names an
 * event stored at mainForm.calendarEvents[dayOfYear], and the Schedule tab toggles and edits a
 * working/free-day rotation kept in the separate slot MainForm.SHEDULE_INDEX of the same array.
 * The constructor fills the two-language string tables and keeps the owning forms, then the Load
 * handler runs SetData to copy stored values into the controls and AdjustFormSize to rescale and
 * place the form. Text and value change handlers write every edit straight into calendarEvents,
 * click handlers toggle activation and refresh calendarForm, and the close button saves through
 * mainForm. Picture boxes act as buttons, swapping images on hover, press and leave.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class CalendarEditForm : Form
    {

        // Контейнер компонентов
        private System.ComponentModel.IContainer components = null;

        // Строки

        const int STR_PER_LANG = 15; // кол-во строк для одного языка

        /// <summary>
        /// String IDs: 0–7 select label texts in strLabels and 8–11 select tooltip texts in
        /// strTips; the final index always adds STR_PER_LANG times the number returned by
        /// MainForm.GetLanguage().
        /// </summary>
        const int SID_DATE       =  0;
        const int SID_HOL_CAP    =  1;
        const int SID_HOL_DESCR  =  2;
        const int SID_HOL_PAGE   =  3;
        const int SID_SHED_PAGE  =  4;
        const int SID_START_DATE =  5;
        const int SID_WORKING_DAYS = 6;
        const int SID_FREE_DAYS  =  7;
        const int SID_DEFAULT    =  8;
        const int SID_HOL_BUT    =  9;
        const int SID_SHED_BUT   = 10;
        const int SID_CLOSE      = 11;

        /// <summary>
        /// Each table holds two blocks of STR_PER_LANG entries, Russian at 0–14 and English at
        /// 15–29, so 30 slots hold exactly two languages; slots the constructor does not fill stay
        /// null.
        /// </summary>
        string[] strLabels = new string[30];
        string[] strTips   = new string[30];


        // Объявления элементов

        private PictureBox closeButton;
        private TabControl dataTab;
        private TabPage holydayPage;
        private TabPage shedulePage;
        
        private Label dateLabel;
        
        private Label descriptionLabel;
        private TextBox descriptionBox;
        private Label captionLabel;
        private TextBox captionBox;
        private PictureBox holidayButton;
        /// <summary>
        /// Six images: 0, 1 and 2 are the inactive look for idle, hover and pressed, 3, 4 and 5 the
        /// same three looks for an active event or schedule; every handler picks from one triple or
        /// the other by IsActive().
        /// </summary>
        private ImageList calEditButtonList;
        private PictureBox sheduleButton;
        private Label freeDaysLabel;
        private Label workingDaysLabel;
        private Label startDateLabel;
        private DateTimePicker startDatePicker;
        private NumericUpDown freeDaysBox;
        private NumericUpDown workingDaysBox;


        // Привязанные к форме объекты
        private MainForm mainForm;
        /// <summary>
        /// Redrawn after each change that can affect shown dates, and its Width and Height decide
        /// where AdjustFormSize places this popup.
        /// </summary>
        private CalendarForm calendarForm;  

        // Дата этой формы
        DateTime date;
        /// <summary>
        /// Index of this date's own entry in mainForm.calendarEvents, from 1 to 366; it is computed
        /// once, so the form keeps editing the day it was opened for.
        /// </summary>
        int dayOfYear;





        // Конструктор ---------------------------------------------------
        public CalendarEditForm( MainForm p_mainForm, CalendarForm p_calendarForm, DateTime p_date )
        {
            // Заполнение языковых строк
            // Русский
            strLabels[SID_DATE]        = "Установки для ";
            strLabels[SID_HOL_CAP]     = "Название события";
            strLabels[SID_HOL_DESCR]   = "Описание события";
            strLabels[SID_HOL_PAGE]    = "Событие";
            strLabels[SID_SHED_PAGE]   = "Расписание";
            strLabels[SID_START_DATE]  = "Дата первого рабочего дня";
            strLabels[SID_WORKING_DAYS]= "Количество рабочих дней";
            strLabels[SID_FREE_DAYS]   = "Количество выходных";
            // Английский
            strLabels[STR_PER_LANG+SID_DATE]        = "Settings for ";
            // English entries use the same IDs shifted by STR_PER_LANG, so SID_HOL_CAP (1) is
            // stored at 15 + 1 = 16 and read there when GetLanguage() returns 1.
            strLabels[STR_PER_LANG+SID_HOL_CAP]     = "Event name";
            strLabels[STR_PER_LANG+SID_HOL_DESCR]   = "Event description";
            strLabels[STR_PER_LANG+SID_HOL_PAGE]    = "Event";
            strLabels[STR_PER_LANG+SID_SHED_PAGE]   = "Shedule";
            strLabels[STR_PER_LANG+SID_START_DATE]  = "First working day";
            strLabels[STR_PER_LANG+SID_WORKING_DAYS]= "Count of the working days";
            strLabels[STR_PER_LANG+SID_FREE_DAYS]   = "Count of the free days";

            // Русский
            strTips[SID_DEFAULT]  = "Редактирование даты";
            strTips[SID_HOL_BUT]  = "Активация / деактивация события";
            strTips[SID_SHED_BUT] = "Активация / деактивация расписания";
            strTips[SID_CLOSE]    = "Закрыть форму редактирования";
            // Английский
            strTips[STR_PER_LANG+SID_DEFAULT] = "Date editing";
            strTips[STR_PER_LANG+SID_HOL_BUT] = "Event activate / deactivate";
            strTips[STR_PER_LANG+SID_SHED_BUT]= "Shedule activate / deactivate";
            strTips[STR_PER_LANG+SID_CLOSE]   = "Close the form";

            // The handlers wired up by InitializeComponent read mainForm, calendarForm and
            // dayOfYear, so these are stored before the controls are created.
            mainForm     = p_mainForm;
            calendarForm = p_calendarForm;
            date         = p_date;
            dayOfYear    = date.DayOfYear;

            InitializeComponent();
        }




        // Функции -------------------------------------------------------

        /*
         * Функция происходит при загрузке формы.
         * Устанавливаем данные, подгоняем под размер монитора.
         */
        private void CalendarEditForm_Load(object sender, EventArgs e)
        {
            SetData();
            AdjustFormSize();
        }


        /*
         * Заполнение данных о дне
         */
        private void SetData()
        {
            
            // Заполнение языковых строк
            // Картинка закрытия формы
            closeButton.Image = mainForm.trayImageList.Images[0];

            // Заголовок
            dateLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_DATE] + date.ToShortDateString();

            // Название события
            captionLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_HOL_CAP];

            // Описание события
            descriptionLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_HOL_DESCR];

            // Начало рабочего дня
            startDateLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_START_DATE];

            // Количество рабочих дней
            workingDaysLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_WORKING_DAYS];

            // Количество выходных
            freeDaysLabel.Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_FREE_DAYS];

            // Вкладка события
            dataTab.TabPages[0].Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_HOL_PAGE];

            // Вкладка расписания
            dataTab.TabPages[1].Text = strLabels[STR_PER_LANG * MainForm.GetLanguage() + SID_SHED_PAGE];
            
            
            // Данные о расписании (рабочие дни и выходные берутся до того, как обработчики ValueChanged перепишут расписание)
            int workingDays = mainForm.calendarEvents[MainForm.SHEDULE_INDEX].workingDays;
            // Setting the picker below fires startDatePicker_ValueChanged when the date differs,
            // and that handler calls SetShedule with the boxes' current values, 1 and 1 from the
            // designer, overwriting the stored counts. Example: stored 5/2 becomes 1/1 after the
            // picker, 5/1 after the next line and 5/2 again after the last one.
            int freeDays = mainForm.calendarEvents[MainForm.SHEDULE_INDEX].freeDays;
            startDatePicker.Value = mainForm.calendarEvents[MainForm.SHEDULE_INDEX].startDate;
            // Both boxes accept only 1 to 365; a stored count outside that range makes the Value
            // assignment throw ArgumentOutOfRangeException.
            workingDaysBox.Value = workingDays;
            freeDaysBox.Value = freeDays;

            // Данные о событии
            captionBox.Text = mainForm.calendarEvents[dayOfYear].holidayName;
            // Filling the boxes fires their TextChanged handlers, which write the same text back
            // into the event, so loading leaves the stored data unchanged.
            descriptionBox.Text = mainForm.calendarEvents[dayOfYear].holidayDescr;


            // Кнопка события
            if (mainForm.calendarEvents[dayOfYear].IsActive())
            {
                // Idle look at load time: image 3 when the item is active, image 0 when it is not;
                // the schedule button below follows the same rule.
                holidayButton.Image = calEditButtonList.Images[3];
            }
            else
            {
                holidayButton.Image = calEditButtonList.Images[0];
            }

            // Кнопка расписания
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
            {
                sheduleButton.Image = calEditButtonList.Images[3];
            }
            else
            {
                sheduleButton.Image = calEditButtonList.Images[0];
            }
        }


        /*
         * Подгоняем форму под любой монитор
         * 
         * В исходном проекте определения размеров Form и контролов производилась в дизайнере Visual Studio
         * Для корректного вписания формы на мониторах с разными разрешениями необходимо определять размер рабочей области монитора как
         * пропорцию разрешения
         *
         * Что тут происходит:
         * 1. Определяется текущее разрешение монитора
         * 2. Рассчитываются соотношения итоговых размеров Form
         * 3. Вычисляются размеры Form
         * 4. Задаем новые размеры формы
         * 5. Масштабируем контролы и шрифты
         */
        private void AdjustFormSize()
        {
            // Start values for the design DPI and a neutral scale; both are overwritten below with
            // the display's values.
            float cx = 96.0F;   // Значения DPI с которыми была создана форма
            float cy = 96.0F;
            float x =  1.0F;    // Масштабный коэффициент по оси X
            float y =  1.0F;    // Масштабный коэффициент по оси Y

            // CreateGraphics gives a Graphics for this form's window, whose DpiX and DpiY report
            // the display DPI; it is disposed at the end of the method.
            Graphics g = this.CreateGraphics();
            {
                cx = g.DpiX;        // Получаем текущие значения DPI для монитора
                cy = g.DpiY;
            }

			// x and y are inverse DPI ratios: at 96 DPI both are 1 and nothing moves, at 144 DPI
			// both are 96/144 ≈ 0.667, so a width of 375 becomes (int)(0.667 × 375) = 250; the int
			// casts truncate.
			x = 96.0F / cx;
            y = 96.0F / cy;

            // Вычисляем размеры формы
            int fw, fh;
            {
                // fw and fh are the scaled form size. The form is then placed so its right edge
                // sits calendarForm.Width left of the working area's right edge and its top sits
                // calendarForm.Height plus the height of Application.OpenForms[0] above the
                // working area's bottom. Example: working area 1920×1040, fw 250, calendar
                // 300×250, first open form 100 high give left 1920 − 550 = 1370 and top 1040 − 350
                // = 690.
                fw = (int)(x * this.Width);
                fh = (int)(y * this.Height);
            }

            // Задаем размер формы
            {
                // Ставим над главной формой
                this.SetBounds
                (
                    Screen.PrimaryScreen.WorkingArea.Width - (fw + calendarForm.Width),
                    Screen.PrimaryScreen.WorkingArea.Height - (calendarForm.Height + Application.OpenForms[0].Height),
                    fw,
                    fh
                );
            }

            // Масштабируем все контролы
            dataTab.SetBounds((int)(dataTab.Location.X*x), (int)(dataTab.Location.Y*y), (int)(dataTab.Width*x), (int)(dataTab.Height*y));
            // Every control's location and size get the same x (horizontal) and y (vertical)
            // factors as the form, so the controls keep their layout relative to each other.
            closeButton.SetBounds((int)(closeButton.Location.X*x), (int)(closeButton.Location.Y*y), (int)(closeButton.Width*x),(int)(closeButton.Height*y));
            holidayButton.SetBounds((int)(holidayButton.Location.X*x), (int)(holidayButton.Location.Y*y), (int)(holidayButton.Width*x), (int)(holidayButton.Height*y));
            sheduleButton.SetBounds((int)(sheduleButton.Location.X*x), (int)(sheduleButton.Location.Y*y), (int)(sheduleButton.Width*x), (int)(sheduleButton.Height*y));

            dateLabel.SetBounds((int)(dateLabel.Location.X * x), (int)(dateLabel.Location.Y * y), (int)(dateLabel.Width * x), (int)(dateLabel.Height * y));
            captionLabel.SetBounds((int)(captionLabel.Location.X * x), (int)(captionLabel.Location.Y * y), (int)(captionLabel.Width * x), (int)(captionLabel.Height * y));
            descriptionLabel.SetBounds((int)(descriptionLabel.Location.X * x), (int)(descriptionLabel.Location.Y * y), (int)(descriptionLabel.Width * x), (int)(descriptionLabel.Height * y));
            startDateLabel.SetBounds((int)(startDateLabel.Location.X * x), (int)(startDateLabel.Location.Y * y), (int)(startDateLabel.Width * x), (int)(startDateLabel.Height * y));
            workingDaysLabel.SetBounds((int)(workingDaysLabel.Location.X * x), (int)(workingDaysLabel.Location.Y * y), (int)(workingDaysLabel.Width * x), (int)(workingDaysLabel.Height * y));
            freeDaysLabel.SetBounds((int)(freeDaysLabel.Location.X * x), (int)(freeDaysLabel.Location.Y * y), (int)(freeDaysLabel.Width * x), (int)(freeDaysLabel.Height * y));

            captionBox.SetBounds((int)(captionBox.Location.X * x), (int)(captionBox.Location.Y * y), (int)(captionBox.Width * x), (int)(captionBox.Height * y));
            descriptionBox.SetBounds((int)(descriptionBox.Location.X * x), (int)(descriptionBox.Location.Y * y), (int)(descriptionBox.Width * x), (int)(descriptionBox.Height * y));
            startDatePicker.SetBounds((int)(startDatePicker.Location.X * x), (int)(startDatePicker.Location.Y * y), (int)(startDatePicker.Width * x), (int)(startDatePicker.Height * y));
            workingDaysBox.SetBounds((int)(workingDaysBox.Location.X * x), (int)(workingDaysBox.Location.Y * y), (int)(workingDaysBox.Width * x), (int)(workingDaysBox.Height * y));
            freeDaysBox.SetBounds((int)(freeDaysBox.Location.X * x), (int)(freeDaysBox.Location.Y * y), (int)(freeDaysBox.Width * x), (int)(freeDaysBox.Height * y));

            // Изменение шрифтов
            dateLabel.Font = new System.Drawing.Font(dateLabel.Font.FontFamily, dateLabel.Font.Size*x, dateLabel.Font.Style);
            // Font sizes are scaled by x alone, and a new Font is built each time because an
            // existing Font's size cannot be changed.
            captionLabel.Font = new System.Drawing.Font(captionLabel.Font.FontFamily, captionLabel.Font.Size*x, captionLabel.Font.Style);
            descriptionLabel.Font = new System.Drawing.Font(descriptionLabel.Font.FontFamily, descriptionLabel.Font.Size*x, descriptionLabel.Font.Style);
            startDateLabel.Font = new System.Drawing.Font(startDateLabel.Font.FontFamily, startDateLabel.Font.Size*x, startDateLabel.Font.Style);
            workingDaysLabel.Font = new System.Drawing.Font(workingDaysLabel.Font.FontFamily, workingDaysLabel.Font.Size * x, workingDaysLabel.Font.Style);
            freeDaysLabel.Font = new System.Drawing.Font(freeDaysLabel.Font.FontFamily, freeDaysLabel.Font.Size * x, freeDaysLabel.Font.Style);

            captionBox.Font = new System.Drawing.Font(captionBox.Font.FontFamily, captionBox.Font.Size * x, captionBox.Font.Style);
            descriptionBox.Font = new System.Drawing.Font(descriptionBox.Font.FontFamily, descriptionBox.Font.Size * x, descriptionBox.Font.Style);
            workingDaysBox.Font = new System.Drawing.Font(workingDaysBox.Font.FontFamily, workingDaysBox.Font.Size * x, workingDaysBox.Font.Style);
            freeDaysBox.Font = new System.Drawing.Font(freeDaysBox.Font.FontFamily, freeDaysBox.Font.Size * x, freeDaysBox.Font.Style);
            dataTab.Font = new System.Drawing.Font(dataTab.Font.FontFamily, dataTab.Font.Size*x, dataTab.Font.Style);

            // Releases the Graphics that was only needed to read the DPI.
            g.Dispose();
        }


        /*
         * Кнопка закрытия формы
         */
        private void closeButton_MouseMove(object sender, MouseEventArgs e)
        {
            // The close button takes its idle (0) and hover (1) images from
            // mainForm.trayImageList, not from calEditButtonList, and passes its tooltip to
            // mainForm.SetContextHelpText.
            closeButton.Image = mainForm.trayImageList.Images[1];

            // ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_CLOSE]);
        }
        
        
        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving any button of this form sets the SID_DEFAULT help text again.
            closeButton.Image = mainForm.trayImageList.Images[0];
            
            //ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_DEFAULT]);
        }
        
        
        /*
         * Форма закрывается и сохраняются данные о расписании
         */
        private void closeButton_Click(object sender, EventArgs e)
        {

            
            // Close and Dispose run first; the refresh and save after them use only the mainForm
            // and calendarForm fields. Event and schedule edits were already written into
            // calendarEvents by the change handlers, so SaveCalendarEvents stores them as they
            // stand.
            Close();
            this.Dispose();
            calendarForm.UpdateCalendar();                    //  необходимо для обновления данных где выводится инфо о расписании, иначе надо закрывать календарь чтобы увидеть изменения
            mainForm.SaveCalendarEvents();
        }



        // ---- - Кнопка события - -------- - - - --- -
        private void holidayButton_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image is chosen from the current IsActive() state on every mouse move, so
            // after a click toggles the event the next move already shows the new look.
            if (mainForm.calendarEvents[dayOfYear].IsActive())
            {
                holidayButton.Image = calEditButtonList.Images[4];      // выбранный день, харакатеризируется как событие, и курсор над ним
            }
            else
            {
                holidayButton.Image = calEditButtonList.Images[1];      // день не является событием, и над ним курсор
            }
            // ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_HOL_BUT]);                  // подсказка
        }

        private void holidayButton_MouseLeave(object sender, EventArgs e)
        {            
            // Idle look chosen from the state at the moment the pointer leaves.
            if (mainForm.calendarEvents[dayOfYear].IsActive())
            {
                holidayButton.Image = calEditButtonList.Images[3];                              // день является событием
            }
            else
            {
                holidayButton.Image = calEditButtonList.Images[0];                          // день не является событием
            }

            //ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_DEFAULT]);
        }


        /// <summary>
        /// Only the pressed look is set here; the state change itself happens in
        /// holidayButton_Click.
        /// </summary>
        private void holidayButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (mainForm.calendarEvents[dayOfYear].IsActive())
            {
                holidayButton.Image = calEditButtonList.Images[5];                          // выбранный день является событием, нажата указатель мыши
            }
            else
            {
                holidayButton.Image = calEditButtonList.Images[2];                          // день не является событием, нажат указатель мыши
            }
        }
        // ---- - - - - - - - - - -- - - - - - -.-  - - - - .- - - - -- - -- - --- --
        

        // ---- - Кнопка расписания - -------- - - - --- -
        private void sheduleButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Same three-state image scheme as the event button, read from the schedule slot
            // instead of this day's entry.
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
            {
                sheduleButton.Image = calEditButtonList.Images[4];
            }
            else
            {
                sheduleButton.Image = calEditButtonList.Images[1];
            }

            // ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_SHED_BUT]);
        }

        private void sheduleButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed look only; sheduleButton_Click does the toggling.
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
            {
                sheduleButton.Image = calEditButtonList.Images[5];
            }
            else
            {
                sheduleButton.Image = calEditButtonList.Images[2];
            }
        }

        private void sheduleButton_MouseLeave(object sender, EventArgs e)
        {
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
            {
                sheduleButton.Image = calEditButtonList.Images[3];
            }
            else
            {
                sheduleButton.Image = calEditButtonList.Images[0];
            }

            //ContextHelp
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_DEFAULT]);
        }
        // ---- - - - - - - - - - -- - - - - - - - - - - - - - - - - - - - - - -- - --- -



        private void sheduleButton_Click(object sender, EventArgs e)
        {
            // Deactivating keeps the stored start date and counts; activating first writes the
            // current picker and box values, so the rotation matches what the form shows. Here the
            // image is set directly to the new idle look.
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive())
            {
                mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetActive(false);
                sheduleButton.Image = calEditButtonList.Images[0];
            }
            else
            {
                mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetShedule(startDatePicker.Value, (int)workingDaysBox.Value, (int)freeDaysBox.Value);
                mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetActive(true);
                sheduleButton.Image = calEditButtonList.Images[3];
            }                                    
            
            // для обновления информации с датами в календаре
            calendarForm.UpdateCalendar();
        }


        private void startDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // Each edit is stored even while the schedule is inactive, so it is kept for the next
            // activation; calendarForm is redrawn only while the schedule is active.
            mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetShedule(startDatePicker.Value, (int)workingDaysBox.Value, (int)freeDaysBox.Value);
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive()) calendarForm.UpdateCalendar();
        }

        private void workingDaysBox_ValueChanged(object sender, EventArgs e)
        {
            // Both count boxes run the same update with all three current values, so the stored
            // rotation reflects every control at once, e.g. the chosen start date with 5 working
            // and 2 free days.
            mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetShedule(startDatePicker.Value, (int)workingDaysBox.Value, (int)freeDaysBox.Value);
            if(mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive()) calendarForm.UpdateCalendar();
        }

        private void freeDaysBox_ValueChanged(object sender, EventArgs e)
        {
            mainForm.calendarEvents[MainForm.SHEDULE_INDEX].SetShedule(startDatePicker.Value, (int)workingDaysBox.Value, (int)freeDaysBox.Value);
            if (mainForm.calendarEvents[MainForm.SHEDULE_INDEX].IsActive()) calendarForm.UpdateCalendar();
        }


        // сохранение данных из формы
        private void holidayButton_Click(object sender, EventArgs e)
        {
            // Activation copies both text boxes into the event, and deactivation leaves the name
            // and description stored. The image is not changed here; the next MouseMove or
            // MouseLeave redraws it from the new state.
            if (mainForm.calendarEvents[dayOfYear].IsActive())
            {
                mainForm.calendarEvents[dayOfYear].SetActive(false);
            }
            else
            {
                mainForm.calendarEvents[dayOfYear].SetActive(true);
                mainForm.calendarEvents[dayOfYear].holidayName = captionBox.Text;
                mainForm.calendarEvents[dayOfYear].holidayDescr = descriptionBox.Text;
            }

            // для обновления информации с датами в календаре
            calendarForm.UpdateCalendar();
        }



        private void captionBox_TextChanged(object sender, EventArgs e)
        {
            // Written on every change of the text, whether or not the event is active, so a
            // deactivated event keeps its latest name.
            mainForm.calendarEvents[dayOfYear].holidayName = captionBox.Text;
        }

        private void descriptionBox_TextChanged(object sender, EventArgs e)
        {
            // Same live write for the description text.
            mainForm.calendarEvents[dayOfYear].holidayDescr = descriptionBox.Text;
        }

        // Подсказка для вкладки
        private void dataTab_MouseMove(object sender, MouseEventArgs e)
        {
            // While the pointer moves over dataTab, the help text shows the default SID_DEFAULT
            // tooltip.
            mainForm.SetContextHelpText(strTips[STR_PER_LANG * MainForm.GetLanguage() + SID_DEFAULT]);
        }


    }
}
