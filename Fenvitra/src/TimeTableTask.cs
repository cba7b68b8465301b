/*
 * Holds one timetable entry with start, end, caption and text, and formats its span as zero-padded
 * hours and minutes, optionally with a resource word replacing the dash.
 */
using System;
using System.Resources;
namespace Fenvitra
{
    /// <summary>
    /// Sammanställer program för TalandeKlocka3, Dagbok3 och Dagbok4
    /// </summary>
    public class TimeTableTask
    {
        public DateTime startTime;
        public DateTime endTime;
        public string caption;
        public string text;

        public TimeTableTask(DateTime startTime, DateTime endTime, string caption, string text)
        {
            this.startTime = startTime;
            this.endTime = endTime;
            this.caption = caption;
            this.text = text;
        }
        public string GetTimeString()
        {
            // Null selects the dash form, for example 09:05 - 10:30.
            return GetTimeString(null);
        }

        public string GetTimeString(ResourceManager resources)
        {
            string startHour = startTime.Hour.ToString();
            // Pads single digits with a leading zero: hour 9 becomes 09; the minutes below work
            // the same way.
            if (startTime.Hour < 10) startHour = startHour.Insert(0, "0");

            string startMinute = startTime.Minute.ToString();
            if (startTime.Minute < 10) startMinute = startMinute.Insert(0, "0");

            string endHour = endTime.Hour.ToString();
            if (endTime.Hour < 10) endHour = endHour.Insert(0, "0");

            string endMinute = endTime.Minute.ToString();
            if (endTime.Minute < 10) endMinute = endMinute.Insert(0, "0");

            // Only hour and minute are shown, so a span crossing midnight reads like 23:00 -
            // 01:00.
            string startAndEndTime = startHour + ":" + startMinute + " - " + endHour + ":" + endMinute;
            if (resources != null)
                startAndEndTime = startHour + ":" + startMinute + " " + resources.GetString("s_To") + " " + endHour + ":" + endMinute;
            return startAndEndTime;
            
        }
    }

    
}
