/*
 * Checks the rules beneath the jobs directly: when AlarmEvent.CheckDate opens a RingForm, how a
 * day item colours a work-schedule day, and the full text an event-list item builds. Check arms
 * OnForm before calling CheckDate, so a ring form is read and dismissed inside its modal loop. The
 * alarm test disables alarmTimer, so only the explicit calls can ring event 5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ElvoVo.Tests
{
    // The rules that the jobs rest on.
    [TestFixture, RequiresSTA]
    public class RuleTests : ElvoVoFixture
    {
        // CheckDate for event 5: the RingForm's TopMost where it rang (its click turns it off), null where it did not.
        bool? Check(int min, int hour, int day, int month, int year)
        {
            // rang stays null unless a RingForm appears; otherwise it holds whether the form was
            // shown on top.
            bool? rang = null;
            using (OnForm<RingForm>(ring =>
            {
                rang = ring.TopMost;
                Click(Get<PictureBox>(ring, "ringButton"));
            }))
                MainForm.alarmEvents[5].CheckDate(min, hour, day, month, year, 5);
            return rang;
        }

        [Test]
        public void CheckDateRingsOnlyArmedEventsAtTheirMinute()
        {
            // With the timer off, the real clock cannot ring event 5 between checks.
            Get<Timer>(mainForm, "alarmTimer").Enabled = false;
            AlarmEvent alarm = MainForm.alarmEvents[5];

            // A one-time event at 10:30 on 15 March 2027 rings only on that exact date and minute.
            alarm.SetDateTime(30, 10, 15, 3, 2027, "Once", false);
            alarm.On();
            Assert.IsNull(Check(30, 10, 14, 3, 2027), "not on another date");
            Assert.IsNull(Check(31, 10, 15, 3, 2027), "not at another minute");
            Assert.AreEqual(true, Check(30, 10, 15, 3, 2027), "rings on its date, TopMost");
            Assert.IsFalse(alarm.IsActive(), "a one-time event is off after it rang");
            alarm.ringForm = null;
            Assert.IsNull(Check(30, 10, 15, 3, 2027), "off");

            // An every-day event ignores the date and matches on hour and minute only.
            alarm.SetEveryDay(true);
            alarm.On();
            Assert.IsNotNull(Check(30, 10, 1, 1, 2030), "every day");
            Assert.IsTrue(alarm.IsActive(), "an every-day event stays on");
            // A second check in the same minute stays silent; a check at another minute arms the
            // event again, as IsRingOn then shows.
            Assert.IsNull(Check(30, 10, 1, 1, 2030), "not again within its minute");
            Assert.IsNull(Check(31, 10, 1, 1, 2030));
            Assert.IsTrue(alarm.IsRingOn(), "armed again once its minute has passed");
            Assert.IsNotNull(Check(30, 10, 2, 1, 2030), "the next day");

            // The check at minute 31 arms the event again after the ring on day 2, so day 3 rings
            // with alarmSoundOnly on and the form is not TopMost.
            MainForm.alarmSoundOnly = true;
            Check(31, 10, 2, 1, 2030);
            Assert.AreEqual(false, Check(30, 10, 3, 1, 2030), "game mode: not TopMost");

            alarm.Off();
            Assert.IsNull(Check(30, 10, 4, 1, 2030), "an event that is off never rings");
        }

        [Test]
        public void WorkScheduleCountsWorkingAndFreeDaysBeforeAndAfterItsStart()
        {
            CalendarForm calendar = OpenFromMenu<CalendarForm>("calendarItem");
            // One grid item serves as a probe: SetDate and SetShedule recolour its label for any
            // date.
            object item = Get<Array>(calendar, "monthDays").GetValue(0, 0);
            CalendarEvent shedule = new CalendarEvent();
            // Start 5 January 2026 with 5 working and 2 free days gives a 7-day cycle: offsets
            // whose remainder modulo 7 is 0 to 4 are working and 5 or 6 free, so -3 is working (4)
            // and -8 is free (6).
            shedule.SetShedule(new DateTime(2026, 1, 5), 5, 2);
            int[] working = { 0, 4, 7, -3, -7 }, free = { 5, 6, 12, -1, -2, -8 };

            foreach (int[] days in new[] { working, free })
                foreach (int offset in days)
                {
                    DateTime date = new DateTime(2026, 1, 5).AddDays(offset);
                    item.GetType().GetMethod("SetDate").Invoke(item, new object[] { date.Year, date.Month, date.Day });
                    item.GetType().GetMethod("SetShedule").Invoke(item, new object[] { shedule });
                    // Working days get a black background, free days green.
                    Assert.AreEqual(days == working ? Color.Black : Color.Green, Get<Label>(item, "dayLabel").BackColor, date.ToString());
                }
        }

        [Test]
        public void FullDescriptionIsEmptyWithoutADescriptionAndHasTheDateForAOneTimeEvent()
        {
            // The events are set without saving, so the list must read them from
            // MainForm.alarmEvents in memory.
            MainForm.alarmEvents[6].SetDateTime(15, 8, 3, 4, 2027, "", true);
            MainForm.alarmEvents[7].SetDateTime(15, 8, 3, 4, 2027, "Visa", false);
            AlarmListForm list = OpenFromMenu<AlarmListForm>("alarmListItem");
            DateTime date = new DateTime(2027, 4, 3, 8, 15, 0);

            // An empty description gives an empty full text even though a time is set.
            Assert.AreEqual("", list.alarmItems[6].GetFullDescription());
            // A one-time event adds its long date before the short time; both are formatted by the
            // current culture.
            Assert.AreEqual(date.ToLongDateString() + " " + date.ToShortTimeString() + " - Visa", list.alarmItems[7].GetFullDescription());
        }
    }
}
