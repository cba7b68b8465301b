/*
 * Serializable display settings for a time table: colors, the task font, which task details to
 * show, a show mode, and the visible range of day hours. The start and end hours clamp against
 * each other, so the start stays below the end within 0 to 24.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenvitra.TimeTable
{
	/// <summary>
	/// Summary description for TimeTableSettings.
	/// </summary>
	[Serializable]
	public class TimeTableSettings
	{
		private Color taskBackColor = Color.White;
		private Color taskForeColor = Color.Black;
		private Font taskFont = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

		private Color timebarBackColor =  Color.White;
		private Color timebarForeColor =  Color.LightBlue;

		private Color timelineSelectedTaskColor = Color.Green;
		private Color timelineTaskColor = Color.LightGray;

		private bool showTime = false;
		private bool showLength = false;
		private bool showRemaining = false;

		/// <summary>
		/// Optional so data without these fields still loads. A missing field gets its type default
		/// rather than the initializer, so a missing endOfDayHour comes back as 0.
		/// </summary>
		[OptionalField]
		private bool showNavigationWindow = false;

		[OptionalField]
		private int startOfDayHour = 0;

		[OptionalField]
		private int endOfDayHour = 24;

		public Color TaskBackColor
		{
			set{taskBackColor = value;}
			get{return taskBackColor;}
		}

		public Color TaskForeColor
		{
			set{taskForeColor = value;}
			get{return taskForeColor;}
		}

		public Font TaskFont
		{
			set{taskFont = value;}
			get{return taskFont;}
		}

		public Color TimebarBackColor
		{
			set{timebarBackColor = value;}
			get{return timebarBackColor;}
		}

		public Color TimebarForeColor
		{
			set{timebarForeColor = value;}
			get{return timebarForeColor;}
		}

		public Color TimelineSelectedTaskColor
		{
			set{timelineSelectedTaskColor = value;}
			get{return timelineSelectedTaskColor;}
		}

		public Color TimelineTaskColor
		{
			set{timelineTaskColor = value;}
			get{return timelineTaskColor;}
		}
	
		public bool ShowTime
		{
			set{showTime = value;}
			get{return showTime;}
		}

		public bool ShowLength
		{
			set{showLength = value;}
			get{return showLength;}
		}

		public bool ShowRemaining
		{
			set{showRemaining = value;}
			get{return showRemaining;}
		}

		public bool ShowNavigationWindow
		{
			set{showNavigationWindow = value;}
			get{return showNavigationWindow;}
		}

		/// <summary>
		/// Clamped to the range 0 through endOfDayHour - 1, so the result depends on the current
		/// end. With end at 24, setting 30 gives 23 and setting -2 gives 0.
		/// </summary>
		public int StartOfDayHour
		{
			set
			{
				if(value < 0)
					startOfDayHour = 0;
				else if(value > endOfDayHour - 1)
					startOfDayHour = endOfDayHour - 1;
				else
					startOfDayHour = value;
			}
			get{return startOfDayHour;}
		}

		/// <summary>
		/// Clamped to the range startOfDayHour + 1 through 24. Because each setter checks the
		/// other's current value, order matters. To move from 8–12 to 20–22, set the end first.
		/// Setting the start first clips it to 11.
		/// </summary>
		public int EndOfDayHour
		{
			set
			{
				if(value > 24)
					endOfDayHour = 24;
				else if(value < startOfDayHour + 1)
					endOfDayHour = startOfDayHour + 1;
				else
					endOfDayHour = value;
			}
			get{return endOfDayHour;}
		}

		public enum TimeTableShowMode{Time, Text};
		
		private TimeTableShowMode showMode = TimeTableShowMode.Time;

		public TimeTableShowMode ShowMode
		{
			set{showMode = value;}
			get{return showMode;}
		}

		public TimeTableSettings()
		{		
		}		
	}
}
