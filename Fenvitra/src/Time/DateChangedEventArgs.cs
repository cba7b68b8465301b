/*
 * Carries the previous and new date of a change, both read-only after construction.
 */
using System;

namespace Fenvitra.Time
{
    public class DateChangedEventArgs : EventArgs
    {
        private DateTime oldDate;
        public DateTime OldDate
        {
            get { return oldDate; }
        }
        private DateTime currentDate;
        public DateTime CurrentDate
        {
            get { return currentDate; }
        }
        /// <summary>
        /// Takes the new date first, then the old one.
        /// </summary>
        public DateChangedEventArgs(DateTime newDate, DateTime oldDate)
        {
            this.oldDate = oldDate;
            currentDate = newDate;
        }
    }
}
