/*
 * Holds one calendar entry: a date, a note and an active flag, an optional holiday name and
 * description, and a shift schedule given as a start date with counts of working and free days.
 * The SetCalendarEvent overloads and SetShedule each overwrite only their own fields, and every
 * other field keeps its value.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class CalendarEvent
    {
        private DateTime date;
        private string note;
        private bool active;
		/// <summary>
		/// Set only by the holiday overload of SetCalendarEvent; otherwise they stay empty.
		/// </summary>
		private string _holidayDescr;
        private string _holidayName;
        /// <summary>
        /// The schedule fields, changed only by SetShedule and the ten-argument overload.
        /// </summary>
        private DateTime _startDate;
        private int _workingDays;
        private int _freeDays;

		public string holidayDescr
		{
			get { return _holidayDescr; }
			set { _holidayDescr = value; }
		}

        public string holidayName
        {
            get { return _holidayName; }
            set { _holidayName = value; }
        } 

        public DateTime startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        } 

        public int workingDays
        {
            get { return _workingDays; }
            set { _workingDays = value; }
        } 

        public int freeDays
        {
            get { return _freeDays; }
            set { _freeDays = value; }
        } 

        /// <summary>
        /// Defaults: today for both dates, a 5-on, 2-off schedule, empty texts and inactive.
        /// </summary>
        public CalendarEvent()
	    {			
			date = DateTime.Today;
            startDate = DateTime.Today;
            workingDays = 5;
            freeDays = 2;
			note = "";
			holidayName = "";
            holidayDescr = "";
			active = false;
	    }
	    
	    public void SetCalendarEvent(DateTime p_date, string p_note, bool p_active)
	    {
			date = p_date;
	        note = p_note;
	        active = p_active;
	    }
	    
	    /// <summary>
	    /// new DateTime throws ArgumentOutOfRangeException for an impossible date such as month 13
	    /// or day 30 of February, and then no field changes.
	    /// </summary>
	    public void SetCalendarEvent(int p_year, int p_month, int p_day, string p_note, bool p_active)
	    {
	        date = new DateTime(p_year, p_month, p_day);
	        note = p_note;
	        active = p_active;
	    }
        /// <summary>
        /// The start date is checked after the event date, so an invalid start throws after date
        /// has already been changed.
        /// </summary>
        public void SetCalendarEvent(int p_year, int p_month, int p_day, string p_note, bool p_active, int p_startYear, int p_startMonth, int p_startDay, int p_workingDays, int p_freeDays)
        {
            date = new DateTime(p_year, p_month, p_day);
            startDate = new DateTime(p_startYear, p_startMonth, p_startDay);
            workingDays = p_workingDays;
            freeDays = p_freeDays;
            note = p_note;
            active = p_active;
        }
		/// <summary>
		/// The schedule fields are left as they are.
		/// </summary>
		public void SetCalendarEvent(int p_year, int p_month, int p_day, string p_note, bool p_active, string p_holidayName, string p_holidayDescr)		
		{
			date = new DateTime(p_year, p_month, p_day);
			holidayName = p_holidayName;
            holidayDescr = p_holidayDescr;
			note = p_note;
			active = p_active;
		}

        /// <summary>
        /// No check is made here; zero or negative day counts are stored as given.
        /// </summary>
        public void SetShedule(DateTime p_startDate, int p_workingDays, int p_freeDays)
        {
            startDate = p_startDate;
            workingDays = p_workingDays;
            freeDays = p_freeDays;
        }

		public int GetYear()
	    {
	        return date.Year;
	    }

	    public int GetMonth()
	    {
	        return date.Month;
	    }
	    
	    public int GetDay()
	    {
	        return date.Day;
	    }
	    
	    public string GetNote()
	    {
	        return note;
	    }

	    public bool IsActive()
	    {
	        return active;
	    }
	    
	    public void SetActive(bool p_active)
	    {
	        active = p_active;
	    }
	    
	    private static string[] strErr = new string[20];	    
    }
}
