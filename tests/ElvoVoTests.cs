/*
 * Drives MainForm and the forms it opens, one test per user job: saving alarm events, calendar
 * notes and options and reading them back, ringing, the event list, the calendar view, the hot-key
 * and close messages, activation and the About box. Each test inherits ElvoVoFixture, whose SetUp
 * deletes the save files and starts a fresh MainForm and whose TearDown disposes every open form,
 * so a test sees only what it writes itself. A modal dialog is handled by arming OnForm before the
 * click that opens it, because that click returns only after the armed timer has acted on the form
 * and the form has closed. Restart disposes the running MainForm and builds a new one, which is
 * how the tests prove that state was read back from disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ElvoVo.Tests
{
    // One test a job, through the forms as the program joins them.
    [TestFixture, RequiresSTA]
    public class JobTests : ElvoVoFixture
    {
        [Test]
        public void StartLoadsSavedStateAndReportsTheTrial()
        {
            // SetDateTime takes minute, hour, day, month, year, description and the every-day
            // flag, so this is a one-time event at 7:30 on 2 March 2027.
            MainForm.alarmEvents[3].SetDateTime(30, 7, 2, 3, 2027, "Dentist", false);
            MainForm.alarmEvents[3].On();
            MainForm.alarmEvents[3].SaveEvent(3);
            // Index 45 is the day of year of 14 February 2027 (31 days of January plus 14); the
            // caption "Valentine" comes back as holidayName after the restart.
            mainForm.calendarEvents[45].SetCalendarEvent(2027, 2, 14, "", true, "Valentine", "Flowers");
            mainForm.SaveCalendarEvents();
            // The static is set only to be written by SaveConfig and is then cleared, so the later
            // assert can pass only if the new MainForm reads options.cfg.
            MainForm.alarmSoundOnly = true;
            mainForm.SaveConfig();
            MainForm.alarmSoundOnly = false;
            // Slot 8 gets a copy of event_3.ev missing its last three bytes, so the loader meets a
            // file that ends too early.
            byte[] cutOff = File.ReadAllBytes(Path.Combine(startupPath, "event_3.ev"));
            Array.Resize(ref cutOff, cutOff.Length - 3);
            File.WriteAllBytes(Path.Combine(startupPath, "event_8.ev"), cutOff);

            // The new MainForm loads every event file, calendar.cal and options.cfg found in the
            // startup folder.
            Restart();

            Assert.AreEqual("Dentist", MainForm.alarmEvents[3].description);
            Assert.AreEqual(7, MainForm.alarmEvents[3].hour);
            Assert.IsTrue(MainForm.alarmEvents[3].IsActive());
            Assert.AreEqual("Valentine", mainForm.calendarEvents[45].holidayName);
            Assert.IsTrue(mainForm.calendarEvents[45].IsActive());
            Assert.IsTrue(MainForm.alarmSoundOnly);
            // With no activation the status is the one the test labels evaluation, and the days
            // left lie between 1 and 30.
            Assert.AreEqual(1, mainForm.GetStatMes(), "evaluation");
            Assert.That(mainForm.GetDaysLeft(), Is.InRange(1, 30));
            // The truncated file must not throw during start-up; slot 8 ends up off and with an
            // empty description.
            Assert.IsFalse(MainForm.alarmEvents[8].IsActive(), "a cut-off event file loads as an empty event");
            Assert.AreEqual("", MainForm.alarmEvents[8].description);
            MainForm.alarmEvents[8].SaveEvent(8);   // the cut-off file is not left open
        }

        [Test]
        public void EventListShowsASavedEvent()
        {
            MainForm.alarmEvents[2].SetDateTime(5, 9, 1, 6, 2027, "Standup", true);
            MainForm.alarmEvents[2].On();
            MainForm.alarmEvents[2].SaveEvent(2);
            Restart();

            // The tray menu item opens the list without a dialog loop, so OpenFromMenu can return
            // the form at once.
            AlarmListForm list = OpenFromMenu<AlarmListForm>("alarmListItem");
            AlarmItem item = list.alarmItems[2];

            // Expected text is built with the current culture's short time for 9:05 on 1 June
            // 2027, followed by " - " and the description, so the test holds under any locale.
            Assert.AreEqual(new DateTime(2027, 6, 1, 9, 5, 0).ToShortTimeString() + " - Standup", item.itemDescription.Text);
            Assert.AreEqual(Color.Green, item.itemDescription.BackColor, "on");
            // Image objects are not compared by reference; the top-left pixel tells which image of
            // buttonsItemList was assigned, index 3 for on and 1 for every day.
            Assert.AreEqual(Pixel(list.buttonsItemList.Images[3]), Pixel(item.activeButton.Image));
            Assert.AreEqual(Pixel(list.buttonsItemList.Images[1]), Pixel(item.everyDayButton.Image), "every day");
            // A slot with no saved event shows an empty line.
            Assert.AreEqual("", list.alarmItems[3].itemDescription.Text);
        }

        [Test]
        public void AlarmFormSetsAndDeletesAnEvent()
        {
            AlarmListForm list = OpenFromMenu<AlarmListForm>("alarmListItem");
            // OnForm is armed before the click because clicking the item opens AlarmForm modally
            // and the Click call returns only once that dialog closes, so both the set and the
            // delete button must close it.
            using (OnForm<AlarmForm>(form =>
            {
                // The date comes from one picker and the time of day from the other; the saved
                // event combines them into 20 August 2027, 18:45.
                Get<DateTimePicker>(form, "datePicker").Value = new DateTime(2027, 8, 20);
                Get<DateTimePicker>(form, "timePicker").Value = new DateTime(2027, 8, 20, 18, 45, 0);
                Get<TextBox>(form, "descriptionBox").Text = "Train";
                Get<CheckBox>(form, "activeBox").Checked = true;
                Click(Get<Button>(form, "setButton"));
            }))
                Click(list.alarmItems[1].itemDescription);

            // A separate AlarmEvent loads slot 1 from disk, proving that the set button wrote the
            // file and not only the in-memory event.
            AlarmEvent saved = new AlarmEvent(mainForm);
            saved.LoadEvent(1);
            // Comparing the fields as one array reports every field in a single failure message.
            Assert.AreEqual(new[] { 2027, 8, 20, 18, 45 }, new[] { saved.year, saved.month, saved.day, saved.hour, saved.min });
            Assert.AreEqual("Train", saved.description);
            Assert.IsTrue(saved.IsActive());
            Assert.IsFalse(saved.IsEveryDay());
            StringAssert.EndsWith(" - Train", list.alarmItems[1].itemDescription.Text);

            using (OnForm<AlarmForm>(form => Click(Get<Button>(form, "deleteButton"))))
                Click(list.alarmItems[1].itemDescription);

            // Delete removes the file, empties the list line and turns the in-memory event off.
            Assert.IsFalse(AlarmEvent.SaveExists(1));
            Assert.AreEqual("", list.alarmItems[1].itemDescription.Text);
            Assert.IsFalse(MainForm.alarmEvents[1].IsActive());
        }

        [Test]
        public void AlarmRingsAtItsMinuteAndItsClickTurnsItOff()
        {
            // Past second 55 the minute could roll over before the alarm timer ticks, so the test
            // waits six seconds for the next minute.
            if (DateTime.Now.Second > 55) System.Threading.Thread.Sleep(6000);
            DateTime now = DateTime.Now;
            // The event is set to the current minute, so the running alarmTimer rings it on its
            // next tick.
            MainForm.alarmEvents[4].SetDateTime(now.Minute, now.Hour, now.Day, now.Month, now.Year, "Tea", false);
            MainForm.alarmEvents[4].On();
            string shown = null;

            // WaitFor pumps messages for up to five seconds so the timer can tick and show
            // RingForm, where OnForm reads the shown description and clicks the ring button.
            using (OnForm<RingForm>(ring =>
            {
                shown = Get<TextBox>(ring, "descriptionBox").Text;
                Click(Get<PictureBox>(ring, "ringButton"));
            }))
                WaitFor(() => shown != null, 5);

            Assert.AreEqual("Tea", shown);
            // Clicking the ring form turns a one-time event off.
            Assert.IsFalse(MainForm.alarmEvents[4].IsActive(), "a one-time event is off after it rang");
        }

        [Test]
        public void CalendarShowsMonthsTodayWeekendsAndNotes()
        {
            DateTime today = DateTime.Today;
            // The noted day is the next weekday after today: Friday plus 3 and Saturday plus 1
            // more land on Monday, any other day plus 1 is Monday to Friday, so pink never
            // competes with weekend red.
            DateTime noted = today.AddDays(today.DayOfWeek == DayOfWeek.Friday ? 3 : today.DayOfWeek == DayOfWeek.Saturday ? 2 : 1);
            // When that day falls into next month, today is near the month's end, so a week back
            // stays in this month; for Friday 31 January the note moves from 3 February to 24
            // January.
            if (noted.Month != today.Month) noted = today.AddDays(-7);
            // Calendar notes are indexed by day of year.
            mainForm.calendarEvents[noted.DayOfYear].SetActive(true);
            CalendarForm calendar = OpenFromMenu<CalendarForm>("calendarItem");
            // Language 0, set in SetUp, gives these month names in monthLabel.
            string[] months = { "Январь", "Февраль", "Март", "Апрель", "Май", "Июнь", "Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь" };
            Label monthLabel = Get<Label>(calendar, "monthLabel");

            Assert.AreEqual(months[today.Month - 1] + " " + today.Year, monthLabel.Text);
            // The month grid may hold null slots and items whose label is hidden; both are
            // skipped.
            foreach (object item in Get<Array>(calendar, "monthDays"))
            {
                if (item == null || !Get<Label>(item, "dayLabel").Visible) continue;
                DateTime date = Get<DateTime>(item, "date");
                Color color = Get<Label>(item, "dayLabel").ForeColor;
                // A noted day is pink before the weekend check, Saturday and Sunday are red, every
                // other day is white.
                if (date == noted) Assert.AreEqual(Color.Pink, color, "noted day");
                else if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday) Assert.AreEqual(Color.Red, color, "weekend");
                else Assert.AreEqual(Color.White, color, date.ToString());
                Image background = Get<PictureBox>(item, "backgroundPicture").Image;
                // Background image 1 marks today, image 0 every other day.
                Assert.AreEqual(Pixel(calendar.calendarItemPictures.Images[date == today ? 1 : 0]), Pixel(background), "today");
            }

            // Clicking next 13 minus the current month times reaches January of next year; in
            // October the loop clicks for 10, 11 and 12, three times.
            for (int i = today.Month; i <= 12; i++) Click(Get<PictureBox>(calendar, "nextMonthButton"));
            Assert.AreEqual("Январь " + (today.Year + 1), monthLabel.Text);
            // One step back crosses the year to December again.
            Click(Get<PictureBox>(calendar, "prevMonthButton"));
            Assert.AreEqual("Декабрь " + today.Year, monthLabel.Text);
        }

        [Test]
        public void CalendarNoteAndScheduleComeBackAfterRestart()
        {
            CalendarForm calendar = OpenFromMenu<CalendarForm>("calendarItem");
            object firstDay = null;
            // The last visible item labelled "1" is taken as the first day of the shown month.
            foreach (object item in Get<Array>(calendar, "monthDays"))
                if (item != null && Get<Label>(item, "dayLabel").Text == "1" && Get<Label>(item, "dayLabel").Visible) firstDay = item;
            // The note made on that day is expected at the day-of-year index of the 1st of the
            // current month.
            int dayOfYear = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).DayOfYear, typedWorkingDays = 0;

            // Clicking a day opens CalendarEditForm modally, so OnForm fills it and closes it
            // inside that dialog's loop.
            using (OnForm<CalendarEditForm>(edit =>
            {
                Get<TextBox>(edit, "captionBox").Text = "Payday";
                Get<TextBox>(edit, "descriptionBox").Text = "Salary";
                Click(Get<PictureBox>(edit, "holidayButton"));
                Get<NumericUpDown>(edit, "freeDaysBox").Value = 3;
                Click(Get<PictureBox>(edit, "sheduleButton"));
                // typed or stepped, not clicked or picked from the drop-down
                Get<NumericUpDown>(edit, "workingDaysBox").Value = 2;
                // Read while the editor is still open, this shows whether a typed working-days
                // value reaches the schedule event at once.
                typedWorkingDays = mainForm.calendarEvents[MainForm.SHEDULE_INDEX].workingDays;
                Get<DateTimePicker>(edit, "startDatePicker").Value = new DateTime(2026, 1, 5);
                Click(Get<PictureBox>(edit, "closeButton"));
            }))
                Click(Get<Label>(firstDay, "dayLabel"));
            Assert.AreEqual(2, typedWorkingDays);

            Restart();

            // Slot 367 is read back as the schedule after the restart.
            CalendarEvent note = mainForm.calendarEvents[dayOfYear], shedule = mainForm.calendarEvents[367];
            Assert.AreEqual(new object[] { "Payday", "Salary", true }, new object[] { note.holidayName, note.holidayDescr, note.IsActive() });
            Assert.AreEqual(new object[] { new DateTime(2026, 1, 5), 2, 3, true },
                new object[] { shedule.startDate, shedule.workingDays, shedule.freeDays, shedule.IsActive() });

            decimal[] shown = null;
            // Opening the calendar again and clicking one grid item brings up the editor, whose
            // boxes must be filled from the reloaded schedule.
            using (OnForm<CalendarEditForm>(edit =>
            {
                shown = new[] { Get<NumericUpDown>(edit, "workingDaysBox").Value, Get<NumericUpDown>(edit, "freeDaysBox").Value };
                Click(Get<PictureBox>(edit, "closeButton"));
            }))
                Click(Get<Label>(Get<Array>(OpenFromMenu<CalendarForm>("calendarItem"), "monthDays").GetValue(2, 0), "dayLabel"));
            Assert.AreEqual(new decimal[] { 2, 3 }, shown, "the editor shows the saved schedule");
        }

        [Test]
        public void OptionsAreSavedAndChangeTheLanguage()
        {
            // Windows always has the startup key; Mono's registry gets it here.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            // Options opens from the tray menu without a dialog loop.
            OptionsForm options = OpenFromMenu<OptionsForm>("optionsItem");
            // Index 1 switches the interface to English, which the label and menu texts below
            // show.
            Get<ComboBox>(options, "languageCheck").SelectedIndex = 1;
            // Checking the box writes the Run key at once, which CheckAutorun then confirms.
            Get<CheckBox>(options, "autorunBox").Checked = true;
            Assert.IsTrue(OptionsForm.CheckAutorun());
            // Mono's registry writes a key's values to disk when the key is closed, else seconds later.
            StringAssert.Contains("ElvoVo", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run/values.xml")), "the Run key is closed");
            Get<CheckBox>(options, "alarmSoundOnly").Checked = true;
            Get<CheckBox>(options, "shiftModBox").Checked = true;
            // OnKeyDown is protected, so reflection raises the key event; with the Shift box
            // checked, F9 is shown as "Shift + F9" and stored as scKey.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Get<TextBox>(options, "shortcutCatcher"), new object[] { new KeyEventArgs(Keys.F9) });

            Assert.AreEqual("Shortcuts", Get<Label>(options, "shortcutLabel").Text);
            Assert.AreEqual("Event list", Get<ToolStripMenuItem>(mainForm, "alarmListItem").Text);
            Assert.AreEqual("Shift + F9", Get<TextBox>(options, "shortcutCatcher").Text);
            Click(Get<PictureBox>(options, "optCloseButton"));

            // The statics are reset to their defaults before the restart, so the asserts after it
            // prove the values came from options.cfg.
            MainForm.ChangeLanguage(0);
            MainForm.autorun = MainForm.alarmSoundOnly = MainForm.shiftMod = false;
            MainForm.scKey = Keys.None;
            Restart();

            Assert.AreEqual(1, MainForm.GetLanguage());
            Assert.IsTrue(MainForm.alarmSoundOnly);
            Assert.IsTrue(MainForm.shiftMod);
            Assert.AreEqual(Keys.F9, MainForm.scKey);
            Assert.AreEqual("Calendar", Get<ToolStripMenuItem>(mainForm, "calendarItem").Text);

            // Opened with autorun on, then turned off.
            Assert.IsTrue(MainForm.autorun);
            // Unchecking the box in a newly opened OptionsForm removes the Run entry again.
            Get<CheckBox>(OpenFromMenu<OptionsForm>("optionsItem"), "autorunBox").Checked = false;
            Assert.IsFalse(OptionsForm.CheckAutorun());
        }

        [Test]
        public void AboutShowsTheTrialWithItsDaysLeft()
        {
            // The built ElvoVo.exe is copied into the startup folder for this test only; the
            // finally deletes it.
            File.Copy(Path.Combine(top, "bin/ElvoVo.exe"), Path.Combine(startupPath, "ElvoVo.exe"), true);
            try
            {
                AboutForm about = OpenFromMenu<AboutForm>("aboutItem");
                string info = Get<Label>(about, "infoLabel").Text;

                // SetUp chose language 0, so the info text is in that language and ends with the
                // days left.
                StringAssert.StartsWith("Это оценочная версия ElvoVo", info);
                StringAssert.EndsWith("Осталось дней:  " + mainForm.GetDaysLeft(), info);
                // The version shown matches the AssemblyVersion of the ElvoVo assembly.
                Assert.AreEqual("ElvoVo ver. 3.0.0.0", Get<Label>(about, "productLabel").Text);
            }
            finally
            {
                File.Delete(Path.Combine(startupPath, "ElvoVo.exe"));
            }
        }

        /// <summary>
        /// RegisterWindowMessage returns the same message id for the same string, so the test
        /// obtains the id MainForm uses for that name.
        /// </summary>
        [DllImport("user32")]
        static extern int RegisterWindowMessage(string message);

        // Hands a window message to MainForm's window procedure, as Windows would.
        void Send(int message)
        {
            // WndProc is protected, so reflection calls it directly and synchronously; the asserts
            // can follow without pumping messages.
            object[] args = { Message.Create(mainForm.Handle, message, IntPtr.Zero, IntPtr.Zero) };
            typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, args);
        }

        [Test]
        public void QuickCallKeyShowsTheHiddenMainWindow()
        {
            // A hot-key message must show the main window again after it was hidden.
            mainForm.Hide();
            Send(0x0312);   // WM_HOTKEY
            Assert.IsTrue(mainForm.Visible);
        }

        [Test]
        public void UpdatersCloseMessageSavesTheEventsAndEndsElvoVo()
        {
            // The event is saved as on and then turned off only in memory, so a file that reads
            // back as off proves the close message saved the events again.
            MainForm.alarmEvents[6].SetDateTime(0, 8, 1, 1, 2027, "Gym", true);
            MainForm.alarmEvents[6].On();
            MainForm.alarmEvents[6].SaveEvent(6);
            MainForm.alarmEvents[6].Off();

            Send(RegisterWindowMessage("CloseTheElvoVo"));

            AlarmEvent saved = new AlarmEvent(mainForm);
            saved.LoadEvent(6);
            Assert.IsFalse(saved.IsActive(), "saved again");
            // Ending ElvoVo also hides the tray icon.
            Assert.IsFalse(mainForm.trayIcon.Visible);
        }

        [Test]
        public void ActivationRefusesAShortKeyWithoutAskingAndA19CharacterKeyAfterAsking()
        {
            // Language 1 makes the warnings English, matching the expected strings.
            MainForm.ChangeLanguage(1);
            ActivationForm activation = OpenFromMenu<ActivationForm>("proItem");
            Label warning = Get<Label>(activation, "warningLabel");
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                // Nothing listens here: a request would end in "Connection ... failed".
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18739");
                // With the proxy pointing at a closed port, getting the incorrect-key warning
                // rather than the connection warning shows this short key was refused without a
                // request.
                Get<TextBox>(activation, "keyEdit").Text = "1234-5678";
                Click(Get<PictureBox>(activation, "activateButton"));
                Assert.AreEqual("Activation key is incorrect", warning.Text);

                // The licence-server stub runs on port 18731, and StartStub returns once the port
                // answers.
                Process licenceServer = StartStub("licence-server", "18731", 18731);
                try
                {
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18731");
                    // A 19-character key passes the local check, so the request goes through the
                    // proxy and the server's answer yields the incorrect-key warning.
                    Get<TextBox>(activation, "keyEdit").Text = "ABCD-EFGH-IJKL-MNOP";
                    Click(Get<PictureBox>(activation, "activateButton"));
                    Assert.AreEqual("Activation key is incorrect", warning.Text);
                }
                finally
                {
                    // Killing and awaiting the stub closes the port before the same key is tried
                    // again.
                    licenceServer.Kill();
                    licenceServer.WaitForExit();
                }
                // Now the same key fails with the connection warning, proving the earlier refusal
                // came from the server.
                Get<TextBox>(activation, "keyEdit").Text = "ABCD-EFGH-IJKL-MNOP";
                Click(Get<PictureBox>(activation, "activateButton"));
                Assert.AreEqual("Connection with activation server failed. Try later, please.", warning.Text, "the stand-in was asked");
                Assert.AreEqual("6249", new ActivationManager().Check(), "still evaluation");
            }
            finally
            {
                // DefaultWebProxy is process-wide, so it is restored even when an assert fails.
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
