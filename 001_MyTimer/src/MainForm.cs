/*
 * Hosts the program's tray-resident main window and the state that other forms read through it.
 * The constructor loads options from a binary file in the program folder and creates ten alarm
 * slots, loading each one that has a save. It also loads the calendar slots, maps the activation
 * check result to a status number, registers a global hotkey and starts a one-second timer that
 * passes the current time to every alarm slot. Tray menu items open one reusable form each.
 * SaveFile and LoadFile handle all file access, and exiting saves every alarm slot that already
 * has a save.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class MainForm : Form
    {
        private const int MAX_EVENTS = 10;
        /// <summary>
        /// Slot 0 is never written or read. Slots 1 to 366 hold ordinary calendar entries, and the
        /// last slot, SHEDULE_INDEX, holds schedule data in a different record layout.
        /// </summary>
        private const int CALENDAR_EVENTS = 368;
        public const int SHEDULE_INDEX = 367;
        private const int LIST_WIDTH = 250;
        private const int SID_DEFAULT = 0;
        private const int SID_TRAY_BUTTON = 1;
        private const int SID_ERR_CAPTION = 0;
        private const int SID_ERR_ACCESS = 1;
        /// <summary>
        /// Win32 values: MOD_SHIFT is the Shift modifier flag for RegisterHotKey, and WM_HOTKEY is
        /// the message sent when the hotkey is pressed.
        /// </summary>
        private const int MOD_SHIFT = 0x0004;
        private const int WM_HOTKEY = 0x0312;
        private const int HOTKEY_ID = 1;

        [DllImport("user32")]
        private static extern bool RegisterHotKey(IntPtr hwnd, int id, int modifiers, int key);
        [DllImport("user32")]
        private static extern bool UnregisterHotKey(IntPtr hwnd, int id);
        [DllImport("user32")]
        private static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string in every process, so
        /// another process can post this message to make this instance exit.
        /// </summary>
        private readonly int WM_CLOSE_MESSAGE = RegisterWindowMessage("CloseTheElvoVo");

        /// <summary>
        /// 0 selects the first block of each string table and 1 selects the block at offset 10.
        /// </summary>
        private static int language = 0;
        public static bool autorun = false;
        public static bool shiftMod = false;
        public static bool alarmSoundOnly = false;
        public static Keys scKey = Keys.None;

        /// <summary>
        /// Static, so other forms reach the alarms without holding a MainForm reference.
        /// </summary>
        public static AlarmEvent[] alarmEvents = new AlarmEvent[MAX_EVENTS];
        public CalendarEvent[] calendarEvents = new CalendarEvent[CALENDAR_EVENTS];
        public bool smallResolution = false;

        private ActivationManager activationManager = new ActivationManager();
        private int statMes = 0;
        /// <summary>
        /// One slot for each menu item that opens a form, indexes 0 to 4 in menu order.
        /// </summary>
        private Form[] menuForms = new Form[5];
        private String[] strHints = new String[20];
        private String[] strMenu = new String[20];
        private String[] strErr = new String[20];

        public MainForm()
        {
            strHints[SID_DEFAULT] = "ElvoVo";
            strHints[SID_TRAY_BUTTON] = "Свернуть в трей";
            strHints[10 + SID_DEFAULT] = "ElvoVo";
            strHints[10 + SID_TRAY_BUTTON] = "Hide to the tray";

            strMenu[0] = "Список событий";
            strMenu[1] = "Календарь";
            strMenu[2] = "Настройки";
            strMenu[3] = "Pro версия";
            strMenu[4] = "О программе";
            strMenu[5] = "Выход";
            strMenu[10] = "Event list";
            strMenu[11] = "Calendar";
            strMenu[12] = "Options";
            strMenu[13] = "Pro version";
            strMenu[14] = "About";
            strMenu[15] = "Exit";

            strErr[0] = "Ошибка!";
            strErr[1] = "ElvoVo не может сохранить настройки. "
                      + "Возможно, у вас нет прав на запись в папке программы. Проверьте права доступа к папке программы, пожалуйста";
            strErr[10] = "Error!";
            strErr[11] = "ElvoVo can't save its settings. Probably you have no rights to write in the program directory. Check your access rights, please";

            InitializeComponent();
            trayIcon.Icon = Properties.Resources.icon_norm;
            AdjustFormSize();

            // Config must load before SetMenuLanguage and the help text, since both depend on the
            // loaded language.
            LoadConfig();
            SetMenuLanguage();
            contextHelpLabel.Text = strHints[SID_DEFAULT + 10 * language];

            for (int i = 0; i < MAX_EVENTS; i++)
            {
                alarmEvents[i] = new AlarmEvent(this);
                // Every slot gets an object even without a save, so the timer and other forms can
                // index all ten.
                if (AlarmEvent.SaveExists(i)) alarmEvents[i].LoadEvent(i);
            }

            // Objects must exist before LoadCalendarEvents, which fills them in place.
            for (int i = 0; i < CALENDAR_EVENTS; i++) calendarEvents[i] = new CalendarEvent();
            LoadCalendarEvents();

            // Any result other than the two listed strings gives status 0.
            switch (activationManager.Check())
            {
                case "9426": statMes = 2; break;
                case "6249": statMes = 1; break;
                default: statMes = 0; break;
            }

            // Reading Handle here creates the window handle that the hotkey is bound to.
            RegisterShortcut();
            // The timer starts last, so the first tick finds every alarm slot created.
            alarmTimer.Enabled = true;
        }

        // Состояние программы для остальных форм
        public static int GetLanguage()
        {
            return language;
        }

        public static void ChangeLanguage(int p_language)
        {
            language = p_language;
            // The menu is refreshed only when the first open form is a MainForm.
            if (Application.OpenForms.Count > 0 && Application.OpenForms[0] is MainForm)
                ((MainForm)Application.OpenForms[0]).SetMenuLanguage();
        }

        public ActivationManager GetActivationManager()
        {
            return activationManager;
        }

        public int GetStatMes()
        {
            return statMes;
        }

        public int GetDaysLeft()
        {
            return activationManager.GetDaysLeft();
        }

        public void SetContextHelpText(string text)
        {
            contextHelpLabel.Text = text;
        }

        private void SetMenuLanguage()
        {
            // With six menu items, language 0 uses strMenu 0 to 5 and language 1 uses 10 to 15.
            for (int i = 0; i < trayMenu.Items.Count; i++)
                trayMenu.Items[i].Text = strMenu[i + 10 * language];
        }

        // Настройки, события календаря: файлы в папке программы
        public void SaveConfig()
        {
            SaveFile("options.cfg", delegate(BinaryWriter writer)
            {
                // The write order must match the read order in LoadConfig.
                writer.Write(language);
                writer.Write(autorun);
                writer.Write(shiftMod);
                writer.Write(alarmSoundOnly);
                writer.Write((int)scKey);
            });
            // Re-registering applies a changed key or modifier at once.
            RegisterShortcut();
        }

        private void LoadConfig()
        {
            // If the file is missing, the static defaults stay in effect.
            LoadFile("options.cfg", delegate(BinaryReader reader)
            {
                language = reader.ReadInt32();
                autorun = reader.ReadBoolean();
                shiftMod = reader.ReadBoolean();
                alarmSoundOnly = reader.ReadBoolean();
                scKey = (Keys)reader.ReadInt32();
            });
        }

        public void SaveCalendarEvents()
        {
            SaveFile("calendar.cal", delegate(BinaryWriter writer)
            {
                for (int i = 1; i < CALENDAR_EVENTS; i++)
                {
                    writer.Write(calendarEvents[i].GetYear());
                    writer.Write(calendarEvents[i].GetMonth());
                    writer.Write(calendarEvents[i].GetDay());
                    writer.Write(calendarEvents[i].GetNote());
                    writer.Write(calendarEvents[i].IsActive());
                    // Each record holds year, month and day (read back as Int32), a note and an
                    // active flag. The schedule slot then adds its start date, working-day count
                    // and free-day count, while the other slots add a holiday name and
                    // description.
                    if (i == SHEDULE_INDEX)
                    {
                        writer.Write(calendarEvents[i].startDate.Year);
                        writer.Write(calendarEvents[i].startDate.Month);
                        writer.Write(calendarEvents[i].startDate.Day);
                        writer.Write(calendarEvents[i].workingDays);
                        writer.Write(calendarEvents[i].freeDays);
                    }
                    else
                    {
                        writer.Write(calendarEvents[i].holidayName);
                        writer.Write(calendarEvents[i].holidayDescr);
                    }
                }
            });
        }

        private void LoadCalendarEvents()
        {
            LoadFile("calendar.cal", delegate(BinaryReader reader)
            {
                for (int i = 1; i < CALENDAR_EVENTS; i++)
                {
                    int year = reader.ReadInt32(), month = reader.ReadInt32(), day = reader.ReadInt32();
                    string note = reader.ReadString();
                    bool active = reader.ReadBoolean();
                    if (i == SHEDULE_INDEX)
                        calendarEvents[i].SetCalendarEvent(year, month, day, note, active,
                            reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
                    else
                        calendarEvents[i].SetCalendarEvent(year, month, day, note, active, reader.ReadString(), reader.ReadString());
                }
            });
        }

        private void SaveFile(string fileName, Action<BinaryWriter> write)
        {
            FileStream fs = null;
            BinaryWriter writer = null;
            try
            {
                // File.Create replaces any existing file. A write denied by permissions shows the
                // localized error, while any other exception still passes the finally block and
                // propagates.
                fs = File.Create(Application.StartupPath + "\\" + fileName);
                writer = new BinaryWriter(fs);
                write(writer);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(strErr[SID_ERR_ACCESS + 10 * language], strErr[SID_ERR_CAPTION + 10 * language], MessageBoxButtons.OK);
            }
            finally
            {
                if (writer != null) writer.Close();
                if (fs != null) fs.Close();
            }
        }

        private void LoadFile(string fileName, Action<BinaryReader> read)
        {
            // A missing file is silently skipped, so the callback never runs.
            if (File.Exists(Application.StartupPath + "\\" + fileName))
            {
                BinaryReader reader = new BinaryReader(File.Open(Application.StartupPath + "\\" + fileName, FileMode.Open));
                read(reader);
                reader.Close();
            }
        }

        // Клавиши быстрого вызова и сообщение программы обновления
        private void RegisterShortcut()
        {
            // Unregistering first lets the same hotkey ID be registered again with new settings.
            UnregisterHotKey(Handle, HOTKEY_ID);
            RegisterHotKey(Handle, HOTKEY_ID, shiftMod ? MOD_SHIFT : 0, (int)scKey);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                // The hotkey brings the window back even when it is hidden to the tray.
                Show();
                Activate();
            }
            else if (m.Msg == WM_CLOSE_MESSAGE)
            {
                ExitProgram();
            }
            // Every message, handled or not, still reaches the base handler.
            base.WndProc(ref m);
        }

        private void ExitProgram()
        {
            // The timer stops first, so no alarm check runs while the alarms are being saved.
            alarmTimer.Enabled = false;
            for (int i = 0; i < MAX_EVENTS; i++)
            {
                // Only slots that already have a save are rewritten, so empty slots create no
                // files.
                if (AlarmEvent.SaveExists(i)) alarmEvents[i].SaveEvent(i);
            }
            UnregisterHotKey(Handle, HOTKEY_ID);
            // Hiding the icon before exit keeps it from staying in the tray.
            trayIcon.Visible = false;
            Application.Exit();
        }

        private void alarmTimer_Tick(object sender, EventArgs e)
        {
            // Now is read once, so every slot is checked against the same moment.
            DateTime now = DateTime.Now;
            for (int i = 0; i < MAX_EVENTS; i++)
            {
                alarmEvents[i].CheckDate(now.Minute, now.Hour, now.Day, now.Month, now.Year, i);
            }
        }

        private void AdjustFormSize()
        {
            float DpiX = 96, DpiY = 96, rateX = 1, rateY = 1;

            Graphics g = this.CreateGraphics();

            DpiX = g.DpiX;
            DpiY = g.DpiY;
            rateX = 96 / DpiX;
            rateY = 96 / DpiY;

            int width = (int)(rateX * this.Width), height = (int)(rateY * this.Height);

            // The form is placed in the bottom-right corner of the primary working area.
            this.SetBounds(Screen.PrimaryScreen.WorkingArea.Width - width, Screen.PrimaryScreen.WorkingArea.Height - height, width, height);
            trayButton.SetBounds((int)(trayButton.Location.X * rateX), (int)(trayButton.Location.Y * rateY), (int)(trayButton.Width * rateX), (int)(trayButton.Height * rateY));
            contextHelpLabel.SetBounds((int)(contextHelpLabel.Location.X * rateX), (int)(contextHelpLabel.Location.Y * rateY), (int)(contextHelpLabel.Width * rateX), (int)(contextHelpLabel.Height * rateY));
            contextHelpLabel.Font = new Font(contextHelpLabel.Font.FontFamily, contextHelpLabel.Font.Size * rateX, contextHelpLabel.Font.Style);

            // Список событий не помещается слева от главной формы - ставим его сверху
            smallResolution = Screen.PrimaryScreen.WorkingArea.Width < LIST_WIDTH + width;

            g.Dispose();
        }

        // Меню в трее
        private void ShowMenuForm(int index, Func<Form> create)
        {
            // A form that was closed is disposed, so it is recreated. Otherwise the existing form
            // is just shown and brought to the front.
            if (menuForms[index] == null || menuForms[index].IsDisposed) menuForms[index] = create();
            menuForms[index].Show();
            menuForms[index].Activate();
        }

        private void alarmListItem_Click(object sender, EventArgs e)
        {
            ShowMenuForm(0, delegate { return new AlarmListForm(this); });
        }

        private void calendarItem_Click(object sender, EventArgs e)
        {
            ShowMenuForm(1, delegate { return new CalendarForm(this); });
        }

        private void optionsItem_Click(object sender, EventArgs e)
        {
            ShowMenuForm(2, delegate { return new OptionsForm(this); });
        }

        private void proItem_Click(object sender, EventArgs e)
        {
            ShowMenuForm(3, delegate { return new ActivationForm(this); });
        }

        private void aboutItem_Click(object sender, EventArgs e)
        {
            ShowMenuForm(4, delegate { return new AboutForm(this); });
        }

        private void exitItem_Click(object sender, EventArgs e)
        {
            ExitProgram();
        }

        private void trayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click toggles the window; a right click opens the context menu assigned
            // to the tray icon.
            if (e.Button == MouseButtons.Left)
            {
                if (Visible) Hide();
                else
                {
                    Show();
                    Activate();
                }
            }
        }

        private void trayButton_Click(object sender, EventArgs e)
        {
            // Hides the window but keeps running, and it can be brought back from the tray icon or
            // the hotkey.
            Hide();
        }

        private void trayButton_MouseMove(object sender, MouseEventArgs e)
        {
            // The highlighted image shows while the pointer is over the button, and MouseLeave
            // restores the normal one.
            trayButton.Image = trayImageList.Images[1];
            SetContextHelpText(strHints[SID_TRAY_BUTTON + 10 * language]);
        }

        private void trayButton_MouseLeave(object sender, EventArgs e)
        {
            trayButton.Image = trayImageList.Images[0];
            SetContextHelpText(strHints[SID_DEFAULT + 10 * language]);
        }
    }
}
