/*
 * Holds one alarm's target minute, date, description and flags, decides on each CheckDate call
 * whether to ring, and stores itself in a binary file named after its index in the program folder.
 * CheckDate opens a RingForm through Alarm when the minute matches. The form's dismissal calls
 * RingOff, which disarms the event, and a later CheckDate with a different minute re-arms
 * repeating events. SaveEvent and LoadEvent share one field order, so changing either needs the
 * same change in the other.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace WindowsFormsApplication1
{
    public class AlarmEvent
    {
        /// <summary>
        /// Message slots: the caption and text for language n sit at index SID + 10 * n.
        /// </summary>
        private const int SID_ERR_CAPTION = 0;
        private const int SID_ERR_ACCESS = 1;

        private MainForm mainForm;
        public RingForm ringForm;

        /// <summary>
        /// Target date and time of the alarm; repeating events compare only hour and min.
        /// </summary>
        public int min = 0;
        public int hour = 0;
        public int day = 0;
        public int month = 0;
        public int year = 0;
        /// <summary>
        /// active means the event is enabled at all; ringOn means it is currently armed to ring. On
        /// sets both, while RingOff clears ringOn and, for a one-off event, active too.
        /// </summary>
        private bool everyDay = false;
        private bool active = false;
        private bool ringOn = false;
        public String description = "";

        /// <summary>
        /// Only slots 0, 1, 10 and 11 are filled by the constructors; any other index yields null.
        /// </summary>
        private string[] strErr = new string[20];

        /// <summary>
        /// Default event: midnight on 1 January 2014, disabled and not armed.
        /// </summary>
        public AlarmEvent(MainForm p_mainForm)
        {
            strErr[0] = "Ошибка!";
            strErr[1] = "ElvoVo не может сохранить событие. "
                      + "Возможно, у вас нет прав на запись в папке программы. Проверьте права доступа к папке программы, пожалуйста";
            strErr[10] = "Error!";
            strErr[11] = "ElvoVo can't save event info. Probably you have no rights to write in the program directory. Check your access rights, please";

            mainForm = p_mainForm;

            year = 2014;
            month = 1;
            day = 1;
            hour = 0;
            min = 0;

            everyDay = false;
            active = false;
            ringOn = false;
            description = "";
        }

        /// <summary>
        /// Creates a disabled, unarmed event; On must be called before CheckDate can ring it.
        /// </summary>
        public AlarmEvent(MainForm p_mainForm, int p_min, int p_hour, int p_day, int p_month, int p_year, String p_description, bool p_everyDay)
        {
            strErr[0] = "Ошибка!";
            strErr[1] = "ElvoVo не может сохранить событие. "
                      + "Возможно, у вас нет прав на запись в папке программы. Проверьте права доступа к папке программы, пожалуйста";
            strErr[10] = "Error!";
            strErr[11] = "ElvoVo can't save event info. Probably you have no rights to write in the program directory. Check your access rights, please";

            mainForm = p_mainForm;

            min = p_min;
            hour = p_hour;
            day = p_day;
            month = p_month;
            year = p_year;
            description = p_description;
            everyDay = p_everyDay;
            active = false;
            ringOn = false;
        }

        /// <summary>
        /// Changes the schedule but leaves active and ringOn as they are.
        /// </summary>
        public void SetDateTime(int p_min, int p_hour, int p_day, int p_month, int p_year, String p_description, bool p_everyDay)
        {
            min = p_min;
            hour = p_hour;
            day = p_day;
            month = p_month;
            year = p_year;
            description = p_description;
            everyDay = p_everyDay;
        }

        /// <summary>
        /// Called with the current minute and date; index identifies this event for the RingForm.
        /// An armed repeating event rings whenever hour and minute match, and a one-off event needs
        /// the full date too. An enabled but disarmed event is re-armed only once the given minute
        /// differs from the alarm minute, so dismissing it during its own minute doesn't ring it
        /// again. Example: a daily 7:30 alarm dismissed at 7:30 is re-armed at the first check at
        /// 7:31 and rings next day at 7:30.
        /// </summary>
        public void CheckDate(int p_min, int p_hour, int p_day, int p_month, int p_year, int index)
        {
            if (active)
            {
                if (ringOn)
                {
                    if (everyDay)
                    {
                        if ((p_min == min) && (p_hour == hour)) Alarm(index);
                    }
                    else if ((p_min == min) && (p_hour == hour) && (p_day == day) && (p_month == month) && (p_year == year)) Alarm(index);
                }
                else
                {
                    // Dropping the form reference here lets Alarm open a new form at the next
                    // ring; while it is set, Alarm does nothing.
                    if (ringForm != null) ringForm = null;
                    if (!((p_min == min) && (p_hour == hour))) RingOn();
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks the caller until the form closes.
        /// </summary>
        private void Alarm(int p_index)
        {
            if (ringForm == null)
            {
                ringForm = new RingForm( mainForm, p_index );
                // When alarmSoundOnly is true the form is still shown, just not kept above other
                // windows.
                if ( MainForm.alarmSoundOnly == false )  {
                ringForm.TopMost = true;
                }
                ringForm.ShowDialog();

            }
        }

        public bool IsEveryDay()
        {
            return everyDay;
        }

        public void SetEveryDay(bool val)
        {
            everyDay = val;
        }

        public bool IsActive()
        {
            return active;
        }

        public void On()
        {
            active = true;
            ringOn = true;
        }

        public void Off()
        {
            active = false;
            ringOn = false;
        }

        public void RingOn()
        {
            ringOn = true;
        }

        /// <summary>
        /// Repeating events stay enabled and re-arm through CheckDate; a one-off event is switched
        /// off entirely.
        /// </summary>
        public void RingOff()
        {
            if (everyDay)
            {
                ringOn = false;
            }
            else {
                ringOn = false;
                active = false;
            }
        }

        public bool IsRingOn()
        {
            return ringOn;
        }

        // В этой версии у событий нет выключения и перезагрузки компьютера (их вызывает ShutdownForm версии 5.0)
        public bool IsShutdown()
        {
            return false;
        }

        public bool IsReset()
        {
            return false;
        }

        /// <summary>
        /// Leaves the date and time fields untouched.
        /// </summary>
        public void Clear()
        {
            active = false;
            everyDay = false;
            ringOn = false;
            description = "";
        }

        /// <summary>
        /// Writes five Int32 values (year, month, day, hour, min), three booleans (active,
        /// everyDay, ringOn) and the length-prefixed description to event_&lt;index&gt;.ev in the
        /// startup folder, e.g. event_3.ev, replacing any previous file. Only
        /// UnauthorizedAccessException is reported to the user; other IO errors propagate.
        /// </summary>
        public void SaveEvent(int index)
        {
            FileStream fs = null;
            BinaryWriter writer = null;
            try
            {
                fs = File.Create(Application.StartupPath + "\\event_" + index + ".ev");
                writer = new BinaryWriter(fs);

                writer.Write(year);
                writer.Write(month);
                writer.Write(day);
                writer.Write(hour);
                writer.Write(min);

                writer.Write(active);
                writer.Write(everyDay);
                writer.Write(ringOn);

                writer.Write(description);
            }
            catch (UnauthorizedAccessException)
            {
                // The message is chosen by MainForm.GetLanguage(): a result of 1 selects slots 11
                // and 10.
                MessageBox.Show(strErr[SID_ERR_ACCESS + 10 * MainForm.GetLanguage()], strErr[SID_ERR_CAPTION + 10 * MainForm.GetLanguage()], MessageBoxButtons.OK);
            }
            finally
            {
                // Closing the writer first flushes its buffered data before the stream is closed.
                if (writer != null) writer.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Reads the fields in exactly SaveEvent's order; if no file exists, the object keeps its
        /// current values.
        /// </summary>
        public void LoadEvent(int index)
        {
            if (File.Exists(Application.StartupPath + "\\event_" + index + ".ev"))
            {

                // Failures while opening, or read errors other than end of stream, are not caught
                // here and propagate to the caller.
                FileStream fs = File.Open(Application.StartupPath + "\\event_" + index + ".ev", FileMode.Open);
                BinaryReader reader = new BinaryReader(fs);
                try
                {
                    year = reader.ReadInt32();
                    month = reader.ReadInt32();
                    day = reader.ReadInt32();
                    hour = reader.ReadInt32();
                    min = reader.ReadInt32();

                    active = reader.ReadBoolean();
                    everyDay = reader.ReadBoolean();
                    ringOn = reader.ReadBoolean();

                    description = reader.ReadString();
                }
                catch (EndOfStreamException)
                {
                    // Файл события обрезан: событие выключено и пусто
                    Clear();
                }

                reader.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Lets callers check for a stored event without creating an instance.
        /// </summary>
        public static bool SaveExists(int index)
        {
            if (File.Exists(Application.StartupPath + "\\event_" + index + ".ev")) return true;
            else return false;
        }

        public void DeleteSave(int index)
        {
            if (File.Exists(Application.StartupPath + "\\event_" + index + ".ev")) File.Delete(Application.StartupPath + "\\event_" + index + ".ev");
        }
    }
}
