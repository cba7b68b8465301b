using System;

namespace Fenvitra
{
    ///<summary>
    ///Used to provide a task when a task was selected from an object.
    ///</summary>
    public class TaskSelectedEventArgs : EventArgs
    {
        private TimeTableTask selectedTask;

        ///<summary>
        ///The selected task.
        ///</summary>
        public TimeTableTask SelectedTask { get { return selectedTask; } }

        /// <summary>
        /// Carries the task exactly as passed in; the constructor does not check it for null.
        /// </summary>
        public TaskSelectedEventArgs(TimeTableTask selectedTask)
        {
            this.selectedTask = selectedTask;
        }
    }

    ///<summary>
    ///Used to provide information about when the selection should be changed.
    ///</summary>
    public class BeforeSelectionChangedEventArgs : EventArgs
    {
        private TimeTableTask selectedTask;

        ///<summary>
        ///The task to be selected on behalf of.
        ///</summary>
        public TimeTableTask SelectedTask { get { return selectedTask; } }

        /// <summary>
        /// Raised before the selection moves, carrying the task the selection is about to change
        /// to.
        /// </summary>
        public BeforeSelectionChangedEventArgs(TimeTableTask selectedTask)
        {
            this.selectedTask = selectedTask;
        }
    }

    ///<summary>
    ///Provides the new start and end times of the selection.
    ///</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        private DateTime startTime;
        private DateTime endTime;

        ///<summary>
        ///The start time of the selection.
        ///</summary>
        public DateTime StartTime { get { return startTime; } }
        ///<summary>
        ///The end time of the selection.
        ///</summary>
        public DateTime EndTime { get { return endTime; } }

        /// <summary>
        /// The times are stored as given; nothing checks that start comes before end.
        /// </summary>
        public SelectionChangedEventArgs(DateTime start, DateTime end)
        {
            startTime = start;
            endTime = end;
        }
    }
}
