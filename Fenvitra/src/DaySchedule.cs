/*
 * Renders one day as a vertical hour grid in a picture box, running from startOfDayHour at the top
 * to endOfDayHour at the bottom. Each task in a start-sorted list is drawn as a block, alongside a
 * separate pending span (newTask) that the user drags out with the mouse in half-hour steps. Mouse
 * handlers turn a Y position into a clock time through GetTimeFromY, which divides by
 * TimelineHeight as written by the last draw, so the control must have painted before mouse input
 * maps correctly. Selection moves between selectedTask and previousSelectedTask, with
 * BeforeSelectionChanged, TaskSelected and SelectionChanged around each change. Print queues every
 * task into tasksLeftToPrint, then the print handler draws a day overview on the first page and
 * lists the queued tasks on the following pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;

namespace Fenvitra
{
    public partial class DaySchedule : UserControl
    {
        #region Events
        /// <summary>
        /// Raised when a drag or plain press on free time ends, carrying the start and end of the
        /// pending span.
        /// </summary>
        public event SelectionChangedHandler SelectionChanged;
        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (this.SelectionChanged != null)
                this.SelectionChanged(this, e);
        }
        /// <summary>
        /// Raised after a click, SelectNextTask or SelectPreviousTask has set selectedTask; the
        /// argument is null when a click lands on no task.
        /// </summary>
        public event TaskSelectedHandler TaskSelected;
        protected virtual void OnTaskSelected(TaskSelectedEventArgs e)
        {
            if (this.TaskSelected != null)
                this.TaskSelected(this, e);
        }
        /// <summary>
        /// Raised before the selection changes, carrying the task that was selected until then,
        /// which may be null.
        /// </summary>
        public event BeforeSelectionChangedHandler BeforeSelectionChanged;
        protected virtual void OnBeforeSelectionChanged(BeforeSelectionChangedEventArgs e)
        {
            if (this.BeforeSelectionChanged != null)
                this.BeforeSelectionChanged(this, e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Hour shown at the top of the grid; every block's Y position is measured in minutes from
        /// this hour.
        /// </summary>
        [Browsable(true), Category("Appearance"), Description("Start of the day"), RefreshProperties(RefreshProperties.Repaint)]
        private int startOfDayHour = 8;
        /// <summary>
        /// Clamped to 0..EndOfDayHour-1, so with the end at 17 a value of 20 is stored as 16. The
        /// clamp uses the current end, so to move the whole day later (say 8–17 to 18–22) set
        /// EndOfDayHour first; setting 18 first would leave 16.
        /// </summary>
        public int StartOfDayHour
        {
            get 
            {
                return this.startOfDayHour;
            }
            set
            {
                if (value < 0) this.startOfDayHour = 0;
                else if (value > this.endOfDayHour-1) this.startOfDayHour = this.endOfDayHour-1;
                else this.startOfDayHour = value;
                Refresh();
            }
        }
        [Browsable(true), Category("Appearance"), Description("End of the day"), RefreshProperties(RefreshProperties.Repaint)]
        private int endOfDayHour = 17;
        /// <summary>
        /// Clamped to StartOfDayHour+1..24, where 24 lets the grid run to midnight. To move the day
        /// earlier (say 8–17 to 2–5) set StartOfDayHour first, or the lower clamp turns 5 into 9.
        /// </summary>
        public int EndOfDayHour
        {
            get
            {
                return this.endOfDayHour;
            }
            set
            {
                if (value < this.startOfDayHour + 1) this.endOfDayHour = this.startOfDayHour + 1;
                else if (value > 24) this.endOfDayHour = 24;
                else this.endOfDayHour = value;
                Refresh();
            }
        }
        /// <summary>
        /// Kept sorted by start time: AddTask, DeleteTask and ChangeTask re-sort it after each
        /// change, and ClearTasks empties it.
        /// </summary>
        private ArrayList tasks = new ArrayList();
        private TimeTableTask selectedTask = null;
        /// <summary>
        /// The setter repaints but neither records previousSelectedTask nor raises any event,
        /// unlike the mouse handlers and the Select methods.
        /// </summary>
        public TimeTableTask SelectedTask
        {
            get
            {
                return selectedTask;
            }
            set
            {
                this.selectedTask = value;
                Refresh();
            }
        }
        /// <summary>
        /// The selection active before the latest change; mouse up after a drag reports it in
        /// BeforeSelectionChanged, because mouse down has already cleared selectedTask.
        /// </summary>
        TimeTableTask previousSelectedTask = null;
        /// <summary>
        /// Gets only the PrintPage handler in the constructor and new default page settings on the
        /// second printed page; Print builds and prints its own PrintDocument.
        /// </summary>
        private PrintDocument printDoc = new PrintDocument();
        /// <summary>
        /// Pixel height of the hour area, written by pbImage_Paint and also by DrawDay while
        /// printing; GetTimeFromY divides by it, so it must be nonzero before mouse input is
        /// handled.
        /// </summary>
        private int TimelineHeight = 0;
        /// <summary>
        /// True from a press on a free half hour until the matching mouse up; mouse moves meanwhile
        /// stretch newTask. ClearTasks also ends it.
        /// </summary>
        private bool isSelecting = false;
        /// <summary>
        /// True once a span is finished by mouse up or SetSelection; together with isSelecting it
        /// makes drawing show newTask as a dark blue block. AddTask, DeleteTask, ChangeTask,
        /// ClearTasks and a press on taken time clear it.
        /// </summary>
        private bool hasSelected = false;
        /// <summary>
        /// One reused object for the pending span; it is never added to tasks here, and its times
        /// carry today's date from GetTimeFromY.
        /// </summary>
        TimeTableTask newTask; 
        /// <summary>
        /// Two-digit strings filled only during painting: first from newTask while a span is shown,
        /// then overwritten by the selected task if one is drawn. They stay null until such a paint
        /// has run.
        /// </summary>
        public string StartHourString { get { return startHourString; } }
        public string EndHourString { get { return endHourString; } }
        public string StartMinuteString { get { return startMinuteString; } }
        public string EndMinuteString { get { return endMinuteString; } }
        private string startHourString;
        private string endHourString;
        private string startMinuteString;
        private string endMinuteString;
        /// <summary>
        /// Queue of tasks still to be listed on task pages; Print fills it and PrintTasks removes
        /// each task as it is placed on a page.
        /// </summary>
        List<TimeTableTask> tasksLeftToPrint = new List<TimeTableTask>();
        /// <summary>
        /// 1 means the next page is the day overview; from 2 on it is the number printed at the
        /// foot of the task page being drawn.
        /// </summary>
        int printPageNumber = 1;
        /// <summary>
        /// The same text is the title of the overview page and the header of every task page.
        /// </summary>
        public string DayText
        {
            get { return lblDay.Text; }
            set 
            { 
                lblDay.Text = value;
                // Blank or whitespace-only text hides the label, and the Fill-docked picture box
                // then takes its space.
                lblDay.Visible = lblDay.Text.Trim() != "";
                Refresh();
            }
        }
        #endregion

        public DaySchedule()
        {
            InitializeComponent();
            // Placeholder span until a drag or SetSelection sets one; it is not drawn while
            // hasSelected and isSelecting are both false.
            newTask = new TimeTableTask(DateTime.Now, DateTime.Now, "", "");
            printDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);

        }

        #region TaskMethods

        /// <summary>
        /// Position in the sorted list, or -1 when the task is not in it.
        /// </summary>
        public int GetTaskIndex(TimeTableTask task)
        {
            return tasks.IndexOf(task);
        }
        /// <summary>
        /// Returns null rather than throwing for an index outside 0..TaskCount-1.
        /// </summary>
        public TimeTableTask GetTask(int index)
        {
            if (index >= 0 && index < tasks.Count)
                return (TimeTableTask)tasks[index];
            else
                return null;
        }
        /// <summary>
        /// Returns the live list, not a copy; tasks added through it are not sorted and skip the
        /// selection reset that AddTask does.
        /// </summary>
        public ArrayList GetTasks()
        {
            return tasks;
        }
        /// <summary>
        /// A null task is not added, but the selection and the pending span are still cleared and
        /// the control repainted.
        /// </summary>
        public void AddTask(TimeTableTask task)
        {
            if(task!=null)
                tasks.Add(task);
            SortTasks();
            hasSelected = false;
            previousSelectedTask = selectedTask;
            selectedTask = null;
            Refresh();
        }
        /// <summary>
        /// Changes the selection silently: no repaint and no events, so the caller must Refresh to
        /// show it.
        /// </summary>
        public void SelectTask(TimeTableTask task)
        {
            previousSelectedTask = selectedTask;
            selectedTask = task;
        }
        /// <summary>
        /// Unlike AddTask, a null task leaves everything untouched; a task that is not in the list
        /// still clears the selection.
        /// </summary>
        public void DeleteTask(TimeTableTask task)
        {
            if (task != null)
            {
                tasks.Remove(task);
                SortTasks();
                hasSelected = false;
                previousSelectedTask = selectedTask;
                selectedTask = null;
                Refresh();
            }
        }
        /// <summary>
        /// Puts toTask into fromTask's slot and re-sorts, so a changed start time moves it to its
        /// new place. Nothing happens when either task is null or fromTask is not found. Overlap
        /// with other tasks is not checked here; IsValidTimespan does that.
        /// </summary>
        public void ChangeTask(TimeTableTask fromTask, TimeTableTask toTask)
        {
            if (fromTask == null) return;
            if (toTask == null) return;

            int index = tasks.IndexOf(fromTask);
            if (index == -1) return;

            tasks[index] = toTask;
            SortTasks();
            hasSelected = false;
            previousSelectedTask = selectedTask;
            selectedTask = null;
            Refresh();
        }
        /// <summary>
        /// Also ends a drag in progress, so a following mouse up is handled as a plain click.
        /// </summary>
        public void ClearTasks()
        {
            tasks.Clear();
            hasSelected = false;
            isSelecting = false;
            previousSelectedTask = selectedTask;
            selectedTask = null;
            Refresh();
        }
        public int TaskCount
        {
            get { return tasks.Count; }
        }
        /// <summary>
        /// ArrayList.Sort is not stable, so tasks with the same start time may swap places on any
        /// re-sort.
        /// </summary>
        private void SortTasks()
        {
            tasks.Sort(new TaskComparer());
        }
        /// <summary>
        /// Wraps around: with three tasks and the last selected, IndexOf gives 2, 2+1 is not below
        /// 3, and index stays 0. With nothing selected, or a selection not in the list (IndexOf -1,
        /// plus 1 gives 0), the first task is chosen.
        /// </summary>
        public void SelectNextTask()
        {
            if (tasks.Count == 0) return;
            
            int index=0;
            if(selectedTask!=null)
            {
                if (tasks.IndexOf(selectedTask)+1 < tasks.Count)
                    index = tasks.IndexOf(selectedTask) + 1;
            }            

            // Raised before selectedTask changes so handlers still see the old selection;
            // TaskSelected follows after the repaint.
            BeforeSelectionChangedEventArgs e = new BeforeSelectionChangedEventArgs(selectedTask);
            OnBeforeSelectionChanged(e);

            previousSelectedTask = selectedTask;
            selectedTask = (TimeTableTask)tasks[index];	
            Refresh();

            TaskSelectedEventArgs ev = new TaskSelectedEventArgs(selectedTask);
            OnTaskSelected(ev);
        }

        /// <summary>
        /// Wraps the other way: with the first task selected, 0-1 is below 0 and the last task is
        /// chosen. Nothing selected, or a selection not in the list (IndexOf -1 gives -2), also
        /// picks the last task.
        /// </summary>
        public void SelectPreviousTask()
        {
            if (tasks.Count == 0) return;

            int index = tasks.Count - 1;
            if (selectedTask != null)
            {
                if (!(tasks.IndexOf(selectedTask) - 1 < 0))
                    index = tasks.IndexOf(selectedTask) - 1;
            }
    
            
            BeforeSelectionChangedEventArgs e = new BeforeSelectionChangedEventArgs(selectedTask);
            OnBeforeSelectionChanged(e);

            previousSelectedTask = selectedTask;
            selectedTask = (TimeTableTask)tasks[index];
            Refresh();

            TaskSelectedEventArgs ev = new TaskSelectedEventArgs(selectedTask);
            OnTaskSelected(ev);
        }
        /// <summary>
        /// Returns the first task in sorted order whose span contains time, start inclusive and end
        /// exclusive, or null. Full DateTime values are compared, date included, so a task's dates
        /// must line up with time's date, which for mouse input is today.
        /// </summary>
        public TimeTableTask GetTaskFromTime(DateTime time)
        {
            for (int i = 0; i < tasks.Count;i++ )
            {
                TimeTableTask temptask = (TimeTableTask)tasks[i];
                // A task ending at 00:00 of its own day has its stored endTime moved to the next
                // day, so the comparison below treats it as running to midnight. This changes the
                // task object itself, once.
                if (temptask.endTime.Hour == 0 && temptask.endTime.Minute == 0 && temptask.endTime <= temptask.startTime)
                    temptask.endTime = temptask.endTime.AddDays(1.0);

                // Example: a task 10:00–11:00 contains 10:59 but not 11:00, so a point on a shared
                // border belongs to the later task.
                if (temptask.startTime <= time && temptask.endTime > time)
                {
                    return (TimeTableTask)tasks[i];
                }
            }
            return null;
        }
        #endregion
        #region DayMethods
        /// <summary>
        /// Maps a Y position in the picture box to today's date at the matching clock time; only
        /// hour and minute are set, so seconds and milliseconds of DateTime.Now remain.
        /// </summary>
        private DateTime GetTimeFromY(int y)
        {
            int hours = endOfDayHour - startOfDayHour;
            // Despite the name this is pixels per minute. Example: TimelineHeight 540 for 8–17
            // gives 540 / 540 = 1 px per minute.
            float hourStep=(float)TimelineHeight / (float)(hours * 60);
            if (y > TimelineHeight) y = TimelineHeight;
            // Rounded to the nearest minute and offset by the start hour: in the example, y 135
            // gives 135 + 480 = 615 minutes, so 10:15. Y is limited only from above. While
            // TimelineHeight is 0 the step is 0, the division yields NaN or infinity, and
            // Convert.ToInt32 throws an OverflowException.
            int minutes = Convert.ToInt32(y / hourStep) + this.startOfDayHour*60;
            int hour = minutes / 60;
            minutes -= hour * 60;
            // With EndOfDayHour 24 and y at the bottom, hour is 24, so adding 24 - Now.Hour hours
            // lands on 00:00 of the next day, which IsValidTimespan and drawing treat as midnight
            // at the end of this day.
            DateTime time = DateTime.Now;
            time = time.AddHours(hour - time.Hour);
            time = time.AddMinutes(minutes - time.Minute);
            return time;
        }
        /// <summary>
        /// A span is valid when it is longer than four minutes and overlaps no listed task other
        /// than editedTask. Only clock minutes are compared, dates are ignored, and editedTask is
        /// matched with ==; null checks against every task.
        /// </summary>
        public bool IsValidTimespan(DateTime start, DateTime end, TimeTableTask editedTask)
        {
            // Example: 10:00 to 10:04 or shorter is rejected, while 10:00 to 10:05 passes this
            // check. Any end before start is rejected here too.
            if (end <= start.AddMinutes(4)) return false;
            if (end < start) 
                if(end.Hour!=0 || end.Minute!=0) return false; //not midnight

            for (int i = 0; i < tasks.Count; i++)
            {
                if (!(editedTask == (TimeTableTask)tasks[i]))
                {
                    TimeTableTask task = (TimeTableTask)tasks[i];
                    // Times as minutes since midnight, so 10:30 becomes 630.
                    int start_t = start.Hour * 60 + start.Minute;
                    int stask_t = task.startTime.Hour * 60 + task.startTime.Minute;
                    int end_t = end.Hour * 60 + end.Minute;
                    int etask_t = task.endTime.Hour * 60 + task.endTime.Minute;
                    // An existing task ending at 00:00 counts as ending at 1440, the end of the
                    // day, rather than before everything.
                    if (etask_t == 0) etask_t = 1440 + task.endTime.Minute; //midnight
                    // The same holds for a span that ends at midnight.
                    if (end_t == 0) end_t = 1440;
                    // Spans that only touch are allowed. With a task 10:00–11:00 (600–660):
                    // 09:30–10:00 passes all three tests, as 600 is not above 600; 09:30–10:30
                    // fails on its end (630); 10:00–11:00 fails on its start; 09:00–11:00 fails
                    // the enclosing test.
                    if (start_t >= stask_t && start_t < etask_t) return false;
                    if (end_t > stask_t && end_t < etask_t) return false;
                    // Catches a span that encloses an existing task, also one that ends where it ends.
                    if (start_t < stask_t && end_t >= etask_t) return false;
                }				
            }
            return true;
        }
        /// <summary>
        /// Stretches the pending span while the button is held. Pointer positions above the start
        /// fail the length check, so a span never grows upward, and a pointer over an existing task
        /// leaves the span unchanged.
        /// </summary>
        private void pbImage_MouseMove(object sender, MouseEventArgs e)
        {
            // The bottom 6 pixels are ignored by all three mouse handlers.
            if (e.Y > pbImage.Height - 6) return;
            if (isSelecting && GetTaskFromTime(GetTimeFromY(e.Y))==null)
            {
                
                // The span is checked before rounding and again after it, so the rounded end does
                // not reach into the next task's half hour either.
                if (!IsValidTimespan(newTask.startTime, GetTimeFromY(e.Y), null)) return;
                
                // Kept so the end can be restored when the rounded end is invalid.
                DateTime previousEnd = newTask.endTime;
                newTask.endTime = GetTimeFromY(e.Y);
                
                // An end of exactly 00:00 (the bottom of a grid ending at 24) is kept unrounded,
                // and the handler returns without repainting.
                if (newTask.endTime.Hour == 0 && newTask.endTime.Minute == 0) return;
                
                // Rounds the end up to the next half hour: 10:12 becomes 10:30, 10:30 and 10:45
                // become 11:00, and 10:00 becomes 10:30. Seconds stay as they were.
                if (newTask.endTime.Minute < 30)
                    newTask.endTime = newTask.endTime.AddMinutes(30 - newTask.endTime.Minute);
                else
                {
                    newTask.endTime = newTask.endTime.AddMinutes(-newTask.endTime.Minute);
                    newTask.endTime = newTask.endTime.AddHours(1.0);
                }
                if (!IsValidTimespan(newTask.startTime, newTask.endTime, null))
                {
                    newTask.endTime = previousEnd;
                    return;
                }
                Refresh();
            }
        }
        /// <summary>
        /// A press that started a drag ends it here; any other press, on a task or on taken time,
        /// selects the task under the pointer.
        /// </summary>
        private void pbImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Y > pbImage.Height - 6) return;
            if (isSelecting)
            {
                // Mouse down cleared selectedTask, so the selection from before the press is put
                // back for BeforeSelectionChanged handlers to read and cleared again afterwards.
                selectedTask = previousSelectedTask;	//to fire the event right
                BeforeSelectionChangedEventArgs e1 = new BeforeSelectionChangedEventArgs(previousSelectedTask);
                OnBeforeSelectionChanged(e1);

                selectedTask = null;
                isSelecting = false;
                hasSelected = true;
                Refresh();

                // A plain click on free time also arrives here, reporting the 30-minute span set
                // by mouse down.
                SelectionChangedEventArgs ev = new SelectionChangedEventArgs(newTask.startTime, newTask.endTime);
                OnSelectionChanged(ev);
            }
            else
            {
                BeforeSelectionChangedEventArgs e1 = new BeforeSelectionChangedEventArgs(selectedTask);
                OnBeforeSelectionChanged(e1);

                previousSelectedTask = selectedTask;
                // Null when the pointer is over free time; TaskSelected is raised with null as
                // well.
                selectedTask = GetTaskFromTime(GetTimeFromY(e.Y));
                Refresh();

                TaskSelectedEventArgs ev = new TaskSelectedEventArgs(selectedTask);
                OnTaskSelected(ev);
            }

        }
        /// <summary>
        /// Snaps the press down to its half hour and starts a drag only if that half hour is free.
        /// Example: a press at 10:47 gives 10:30–11:00, at 10:12 gives 10:00–10:30. No repaint
        /// happens here; the block appears on the next one.
        /// </summary>
        private void pbImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Y > pbImage.Height - 6) return;
            DateTime start = GetTimeFromY(e.Y);
            if(start.Minute<30)
                start = start.AddMinutes(-start.Minute);
            else
                start = start.AddMinutes(30 - start.Minute);
            DateTime end = start.AddMinutes(30);
            
            // A press on taken time also hides a finished pending span, because hasSelected is
            // cleared (visible at the next repaint).
            if (!IsValidTimespan(start, end, null))
            {
                hasSelected = false;
            }
            else
            {
                previousSelectedTask = selectedTask;
                selectedTask = null;
                isSelecting = true;
                newTask.startTime = start;
                newTask.endTime = end;
            }
        }
        /// <summary>
        /// Sets the pending span directly, without half-hour rounding, overlap check or any event.
        /// </summary>
        public void SetSelection(DateTime start, DateTime end)
        {
            newTask.startTime = start;
            newTask.endTime = end;
            hasSelected = true;
            isSelecting = false;
            Refresh();
        }
        #endregion

        #region Print
        /// <summary>
        /// Called once per printed page. Page 1 is the day overview and asks for more pages only
        /// when there are tasks to list; every later page lists tasks through PrintTasks, which
        /// decides whether another page follows.
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printPageNumber == 1)
            {
                printPageNumber++;
                DrawDay(e.Graphics, e.MarginBounds.Width, e.MarginBounds.Height, lblDay.Text);
                if (tasks.Count > 0) e.HasMorePages = true;
            }
            else
            {
                // Done once, on the first task page: printDoc's default settings become A4
                // landscape with margins of 40 hundredths of an inch.
                if (printPageNumber == 2)
                {
                    PageSettings newPage = new PageSettings();
                    newPage.Margins.Top = 40;
                    newPage.Margins.Bottom = 40;
                    newPage.Margins.Left = 40;
                    newPage.Margins.Right = 40;
                    newPage.PaperSize = new PaperSize("PaperA4", 827, 1169);
                    newPage.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                    newPage.Landscape = true;
                    printDoc.DefaultPageSettings = newPage;
                }
                e.HasMorePages = PrintTasks(e);
            }
        }
        /// <summary>
        /// Lays out one task page and returns true while tasks remain for another page. The page
        /// has a header with the day text, a footer with printPageNumber, and between them an area
        /// where tasks are stacked as caption, time range and text.
        /// </summary>
        private bool PrintTasks(PrintPageEventArgs e)
        {
            Font fontdecaptionText = new Font("Arial", 12, FontStyle.Regular);
            Font fontdecaptionCaption = new Font("Arial", 12, FontStyle.Bold | FontStyle.Underline);
            Font fontdecaptionTime = new Font("Arial", 12, FontStyle.Bold);
            Font fontdecaptionDay = new Font("Arial", 14, FontStyle.Bold);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            // Content area: the page bounds less the four margins, offset by the left and top
            // margins.
            Rectangle rectangle = e.PageSettings.Bounds;
            rectangle.Height -= e.PageSettings.Margins.Top;
            rectangle.Height -= e.PageSettings.Margins.Bottom;
            rectangle.Width -= e.PageSettings.Margins.Left;
            rectangle.Width -= e.PageSettings.Margins.Right;
            rectangle.X += e.PageSettings.Margins.Left;
            rectangle.Y += e.PageSettings.Margins.Top;

            // The header is measured as three lines with the day text in the middle; a placeholder
            // word stands in for an empty day text so the header keeps its height.
            string printDay = lblDay.Text;
            SizeF dayH;
            if (printDay == "")
                dayH = e.Graphics.MeasureString("a\nRubrik\na", fontdecaptionDay);
            else
                dayH = e.Graphics.MeasureString("a\n" + printDay + "\na", fontdecaptionDay);
            SizeF pageH = e.Graphics.MeasureString("a\nSidnummer\na", fontdecaptionDay);
            // The header takes the top of the content area and the footer its bottom, each as tall
            // as its measured three lines; the task area shrinks by both.
            Rectangle rectday = new Rectangle(rectangle.Left, rectangle.Top, rectangle.Width, Convert.ToInt32(dayH.Height));
            rectangle.Height -= Convert.ToInt32(dayH.Height);
            rectangle.Height -= Convert.ToInt32(pageH.Height);
            rectangle.Y += Convert.ToInt32(dayH.Height);
            Rectangle rectpage = new Rectangle(rectangle.Left, rectangle.Top + rectangle.Height, rectangle.Width, Convert.ToInt32(pageH.Height));
            e.Graphics.DrawString("\n" + lblDay.Text + "\n", fontdecaptionDay, Brushes.Black, rectday, format);
            e.Graphics.DrawString("\n" + printPageNumber.ToString() + "\n", fontdecaptionDay, Brushes.Black, rectpage, format);
                
                
            // Summed measured size of the tasks taken for this page; only its Height is compared.
            SizeF tempsize=SizeF.Empty;
            Rectangle proRect = rectangle;
            List<TimeTableTask> touse = new List<TimeTableTask>();
            // Tasks are taken from the front of the queue, in start order, while their summed
            // height fits. Example: an area 700 high and tasks of 300, 300 and 200 take the first
            // two (600); adding the third gives 800, so the two are drawn and the third stays
            // first in the queue for the next page.
            while (tasksLeftToPrint.Count > 0)
            {
                TimeTableTask task = tasksLeftToPrint[0];
                string caption = task.caption + "\n";
                string spridatid = task.startTime.ToShortTimeString() + " - " + task.endTime.ToShortTimeString();
                string text = task.text + "\n\n";

                // Each part is measured against the whole task area, so the sum does not depend on
                // what has been drawn.
                tempsize += e.Graphics.MeasureString(text, fontdecaptionText,proRect.Size, StringFormat.GenericTypographic);
                tempsize += e.Graphics.MeasureString(caption, fontdecaptionCaption, proRect.Size, StringFormat.GenericTypographic);
                tempsize += e.Graphics.MeasureString(spridatid, fontdecaptionTime, proRect.Size, StringFormat.GenericTypographic);

                // An entry taller than a whole page is taken alone onto its page, cut off at the
                // bottom, so printing still comes to an end.
                if (tempsize.Height > rectangle.Height && touse.Count > 0)
                {
                    // Raised after the footer was drawn, so the next page shows the next number.
                    printPageNumber++;
                    foreach (TimeTableTask tTask in touse)
                    {
                        TimeTableTask t = tTask;
                        caption = t.caption;
                        spridatid = t.startTime.ToShortTimeString() + " - " + t.endTime.ToShortTimeString();
                        text = t.text + "\n\n";
                        e.Graphics.DrawString(caption, fontdecaptionCaption, Brushes.Black, proRect);
                        SizeF usedAreaH = e.Graphics.MeasureString(caption, fontdecaptionCaption, proRect.Size, StringFormat.GenericTypographic);
                        proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                        proRect.Y += Convert.ToInt32(usedAreaH.Height);
                        e.Graphics.DrawString(spridatid, fontdecaptionTime, Brushes.Black, proRect);
                        usedAreaH = e.Graphics.MeasureString(spridatid, fontdecaptionTime, proRect.Size, StringFormat.GenericTypographic);
                        proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                        proRect.Y += Convert.ToInt32(usedAreaH.Height);
                        e.Graphics.DrawString(text, fontdecaptionText, Brushes.Black, proRect);
                        usedAreaH = e.Graphics.MeasureString(text, fontdecaptionText, proRect.Size, StringFormat.GenericTypographic);
                        proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                        proRect.Y += Convert.ToInt32(usedAreaH.Height);
                    }
                    return true;
                }
                else
                {
                    // A task leaves the queue only once it is committed to this page.
                    touse.Add(task);
                    tasksLeftToPrint.Remove(task);
                }
            }
            // The queue is empty, so the remaining tasks are drawn and false ends the job. Each
            // drawn part moves proRect down by its measured height.
            foreach (TimeTableTask tTask in touse)
            {
                TimeTableTask t = tTask;
                string caption = t.caption + "\n";
                string spridatid = t.startTime.ToShortTimeString() + " - " + t.endTime.ToShortTimeString();
                string text = t.text + "\n\n";
                e.Graphics.DrawString(caption, fontdecaptionCaption, Brushes.Black, proRect);
                SizeF usedAreaH = e.Graphics.MeasureString(caption, fontdecaptionCaption, proRect.Size, StringFormat.GenericTypographic);
                proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                proRect.Y += Convert.ToInt32(usedAreaH.Height);
                e.Graphics.DrawString(spridatid, fontdecaptionTime, Brushes.Black, proRect);
                usedAreaH = e.Graphics.MeasureString(spridatid, fontdecaptionTime, proRect.Size, StringFormat.GenericTypographic);
                proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                proRect.Y += Convert.ToInt32(usedAreaH.Height);
                e.Graphics.DrawString(text, fontdecaptionText, Brushes.Black, proRect);
                usedAreaH = e.Graphics.MeasureString(text, fontdecaptionText, proRect.Size, StringFormat.GenericTypographic);
                proRect.Height -= Convert.ToInt32(usedAreaH.Height);
                proRect.Y += Convert.ToInt32(usedAreaH.Height);
            }
            return false;
        }
        /// <summary>
        /// Draws the day overview for printing. Unlike the on-screen paint, hour steps divide the
        /// page by 24 hours; as there, rows and blocks start at startOfDayHour.
        /// </summary>
        private void DrawDay(Graphics g, float pageWidth, float pageHeight, string caption)
        {
            int top = 0;
            int left = 1;
            // A blank caption draws no title, and the grid starts at the top edge.
            if (caption.Trim() != "")
            {
                Font fontdecapt = new Font("Arial", 20, FontStyle.Bold);
                SizeF tempSize = g.MeasureString(caption, fontdecapt);
                g.DrawString(caption, fontdecapt, new SolidBrush(ForeColor), pageWidth / 2 - tempSize.Width / 2 + Convert.ToInt32(left), Convert.ToInt32(top));
                top += Convert.ToInt32(tempSize.Height);
            }

            float hours = endOfDayHour - startOfDayHour;
            // Example: a height of 960 with no title gives 40 per hour and a minuteStep of about
            // 0.67; the rows from startOfDayHour to endOfDayHour fill only the upper part of the
            // page.
            float hourStep = (pageHeight-top )/ 24.0f;

            float minuteStep = hourStep / 60.0f;

            Font fontdec = new Font(this.Font, FontStyle.Regular);
            SizeF sizedec = g.MeasureString("24", fontdec);
            // The label font shrinks one point at a time until the sample "24" fits within one
            // hour row.
            while (sizedec.Height > hourStep)
            {
                fontdec = new Font(fontdec.FontFamily, fontdec.Size - 1, FontStyle.Regular);
                sizedec = g.MeasureString("24", fontdec);
            }

            Pen pen = new Pen(System.Drawing.Color.Black);
            int swidth = 4;
            int Bwidth = 2;
            pen.Width = Bwidth;
            g.DrawLine(pen, left, top, pageWidth, top);
            g.DrawLine(pen, pageWidth, top, pageWidth, pageHeight);
            g.DrawLine(pen, pageWidth, pageHeight, left, pageHeight);
            g.DrawLine(pen, left, pageHeight, left, top);
            pen.Width = 1;
            // X of the vertical axis: one pixel, the width of the sample label, one pixel and the
            // 4-pixel tick length.
            int myleft=1 + Convert.ToInt32(sizedec.Width) + 1 + swidth;
            g.DrawLine(pen, myleft, top, myleft, pageHeight);
            // Overwrites the on-screen value with this page-scale height; the next pbImage_Paint
            // sets it again.
            TimelineHeight = Convert.ToInt32(hourStep * hours);
            string min = "00";
            sizedec = g.MeasureString(min, fontdec);

            pen.Color = System.Drawing.Color.LightGray;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, myleft+ 1, hourStep / 2 + top, pageWidth - Bwidth, hourStep / 2 + top);
            // Only interior hours get a label and a solid line, so 8–17 gives 9 through 16; dashed
            // lines mark the half hours.
            for (int i = 1; i < hours; i++)
            {
                int hour = i + this.startOfDayHour;
                min = hour.ToString();
                if (hour < 10)
                    min = min.Insert(0, "0");
                sizedec = g.MeasureString(min, fontdec);
                g.DrawString(min, fontdec, new SolidBrush(ForeColor), myleft - swidth - sizedec.Width, (i * hourStep - sizedec.Height / 2 +top));
                pen.Color = System.Drawing.Color.Black;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawLine(pen, myleft - swidth, i * hourStep+ top, pageWidth, i * hourStep + top);
                pen.Color = System.Drawing.Color.LightGray;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawLine(pen, myleft + 1, i * hourStep + hourStep / 2 + top, pageWidth - Bwidth, i * hourStep + hourStep / 2 + top);
            
                // The pending span is drawn inside the hour loop, so it is painted once per
                // interior hour, and not at all when the day spans a single hour.
                if (hasSelected || isSelecting)
                {
                    // Block height in minutes, where an end at 00:00 counts up to 24:00. Example:
                    // 22:30 to 00:00 gives 60 * (24 - 22) + (0 - 30) = 90.
                    int length = 60 * (newTask.endTime.Hour - newTask.startTime.Hour) + (newTask.endTime.Minute - newTask.startTime.Minute);
                    if (newTask.endTime.Hour == 0 && newTask.endTime.Minute == 0)
                        length = 60 * (24 - newTask.startTime.Hour) + (newTask.endTime.Minute - newTask.startTime.Minute);

                    // The top is the start's minutes after startOfDayHour times minuteStep: with
                    // start hour 8 and 0.5 per minute, 10:30 is 150 minutes down, at 75 plus top.
                    Rectangle rect = new Rectangle(myleft + 1,
                  Convert.ToInt32(minuteStep * ((60 * newTask.startTime.Hour + newTask.startTime.Minute - startOfDayHour * 60))) + 1  + top,
                  Convert.ToInt32(pageWidth) - myleft - 3, Convert.ToInt32(minuteStep * (length)));
                    rect.Height -= 1;
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.DarkBlue), rect);
                }
            }
            pen.Color = System.Drawing.Color.Black;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // Tasks are drawn after the grid so they cover its lines: each is a light gray block
            // with a black outline and its caption in the top left corner.
            for (int i = 0; i < tasks.Count; i++)
            {
                TimeTableTask temp = (TimeTableTask)tasks[i];
                int length = 60 * (temp.endTime.Hour - temp.startTime.Hour) + (temp.endTime.Minute - temp.startTime.Minute);
                if (temp.endTime.Hour == 0 && temp.endTime.Minute == 0)
                    length = 60 * (24 - temp.startTime.Hour) + (temp.endTime.Minute - temp.startTime.Minute);

                Rectangle rect = new Rectangle(myleft + 1,
                  Convert.ToInt32(minuteStep * ((60 * temp.startTime.Hour + temp.startTime.Minute - startOfDayHour * 60))) + top,
                  Convert.ToInt32(pageWidth) - myleft - 3, Convert.ToInt32(minuteStep * (length)));
                rect.Height -= 1;

                g.FillRectangle(new SolidBrush(System.Drawing.Color.LightGray), rect);
                pen.Color = System.Drawing.Color.Black;
                pen.Width = 1;
                rect.X -= 1;
                rect.Width += 1;
                g.DrawRectangle(pen, rect);
                
                pen.Color = System.Drawing.Color.Black;
                Font font = this.Font;

                // The caption is measured once at full size; each smaller size is then tested with
                // the one-line sample "24", and the caption is drawn only when the final height is
                // below the block's.
                SizeF tp = g.MeasureString(temp.caption, font);
                while (tp.Height > rect.Height && font.Size>1 && tp.Height>1)
                {
                    font = new Font(font.FontFamily, font.Size - 1, FontStyle.Regular);
                    tp=g.MeasureString("24", font);
                }
                if(tp.Height < rect.Height)
                    g.DrawString(temp.caption, font, new SolidBrush(ForeColor), rect.X, rect.Y);
            }
            pen.Dispose();
        }
        /// <summary>
        /// Resets printPageNumber and queues every task in start order before printing, so each job
        /// starts with the overview page. PaperSize is given in hundredths of an inch, and Margins
        /// takes left, right, top and bottom.
        /// </summary>
        public void Print()
        {
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
            doc.DefaultPageSettings = new PageSettings();
            doc.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", 827, 1169);
            doc.DefaultPageSettings.Margins = new Margins(25, 25, 20, 20);
            doc.DefaultPageSettings.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            doc.DefaultPageSettings.Landscape = false;
            // tasksLeftToPrint is appended to, not cleared; a completed job leaves it empty.
            printPageNumber= 1;
            foreach (TimeTableTask task in tasks)
                tasksLeftToPrint.Add(task);
            doc.Print(); 
        }
        #endregion

        /// <summary>
        /// Draws the on-screen grid over the box height, then the pending span, then every task,
        /// and records the two-digit time strings.
        /// </summary>
        private void pbImage_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            float hours = endOfDayHour - startOfDayHour;
            // Pixels per hour over the box height less 4. Example: height 350 and 8–17 give 346 /
            // 9 ≈ 38.4 px per hour and about 0.64 px per minute.
            float hourStep = (pbImage.Height - 4.0f)/ hours;
            float minuteStep = hourStep / 60.0f;

            Font fontdec = new Font(this.Font, FontStyle.Regular);
            SizeF sizedec = g.MeasureString("24", fontdec);
            while (sizedec.Height > hourStep)
            {
                fontdec = new Font(fontdec.FontFamily, fontdec.Size - 1, FontStyle.Regular);
                sizedec = g.MeasureString("24", fontdec);
            }

            Pen pen = new Pen(System.Drawing.Color.Black);
            int swidth = 4;
            // Same axis position as in DrawDay: label width plus gaps and the tick length.
            int left = 1 + Convert.ToInt32(sizedec.Width) + 1 + swidth;
            g.DrawLine(pen, left, 1, left, hourStep * hours);
            // GetTimeFromY relies on this value: the box height less 4 (346 in the example), up to
            // rounding.
            TimelineHeight = Convert.ToInt32(hourStep * hours);
            pen.Color = System.Drawing.Color.LightGray;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            string min = "00";
            sizedec = g.MeasureString(min, fontdec);

            // The first half-hour line; the first hour row carries no label.
            g.DrawLine(pen, left+1, hourStep / 2, pbImage.Width, hourStep / 2);
            
            for (int i = 1; i < hours; i++)
            {
                
                int hour = i + this.startOfDayHour;
                min = hour.ToString();
                if (hour < 10)
                    min = min.Insert(0, "0");
                sizedec = g.MeasureString(min, fontdec);
                g.DrawString(min, fontdec, new SolidBrush(ForeColor), left - swidth - sizedec.Width, i * hourStep - sizedec.Height / 2);
                pen.Color = System.Drawing.Color.Black;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawLine(pen, left - swidth, i * hourStep, pbImage.Width, i * hourStep);
                pen.Color = System.Drawing.Color.LightGray;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawLine(pen, left + 1, i * hourStep + hourStep / 2, pbImage.Width, i * hourStep + hourStep / 2);
                // As in DrawDay, the block is drawn once per interior hour and not at all for a
                // one-hour day, and the same holds for the time strings set here.
                if (hasSelected || isSelecting)
                {
                    int length = 60 * (newTask.endTime.Hour - newTask.startTime.Hour) + (newTask.endTime.Minute - newTask.startTime.Minute); 
                    if (newTask.endTime.Hour == 0 && newTask.endTime.Minute == 0)
                        length = 60 * (24 - newTask.startTime.Hour) + (newTask.endTime.Minute - newTask.startTime.Minute);

                    Rectangle rect = new Rectangle(left + 1,
                   Convert.ToInt32(minuteStep * (60 * newTask.startTime.Hour + newTask.startTime.Minute - startOfDayHour * 60)) + 1,
                    pbImage.Width - left - 3, Convert.ToInt32(minuteStep * (length)));
                    rect.Height -= 1;
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.DarkBlue), rect);
                    //selected
                    string tt = newTask.startTime.Hour.ToString();
                    if (newTask.startTime.Hour < 10) tt = tt.Insert(0, "0");
                    // Zero-padded, so 9 becomes "09".
                    startHourString = tt;
                    
                    tt = newTask.startTime.Minute.ToString();
                    if (newTask.startTime.Minute < 10) tt = tt.Insert(0, "0");
                    startMinuteString = tt;
                    
                    tt = newTask.endTime.Hour.ToString();
                    if (newTask.endTime.Hour < 10) tt = tt.Insert(0, "0");
                    endHourString = tt;
                    
                    tt = newTask.endTime.Minute.ToString();
                    if (newTask.endTime.Minute < 10) tt = tt.Insert(0, "0");
                    endMinuteString = tt;
                }
            }
            pen.Color = System.Drawing.Color.Black;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            for (int i = 0; i < tasks.Count; i++)
            {
                TimeTableTask temp = (TimeTableTask)tasks[i];
                int length = 60 * (temp.endTime.Hour - temp.startTime.Hour) + (temp.endTime.Minute - temp.startTime.Minute);
                if (temp.endTime.Hour == 0 && temp.endTime.Minute == 0)
                    length = 60 * (24 - temp.startTime.Hour) + (temp.endTime.Minute - temp.startTime.Minute);

                // A task before startOfDayHour gets a negative Y and is cut off at the top;
                // nothing limits tasks to the visible hours.
                Rectangle rect = new Rectangle(left + 1,
                  Convert.ToInt32(minuteStep * (60 * temp.startTime.Hour + temp.startTime.Minute - startOfDayHour * 60)),
                  pbImage.Width - left - 3, Convert.ToInt32(minuteStep * (length)));
                rect.Height -= 1;
                // Only the selected task is yellow with a red outline, and only its times override
                // the strings taken from the pending span.
                if (temp == selectedTask)
                {
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.Yellow), rect);
                    pen.Width = 1;
                    rect.Width -= 1;
                    pen.Color = System.Drawing.Color.Red;
                    g.DrawRectangle(pen, rect);
                    string tt = temp.startTime.Hour.ToString();
                    if (temp.startTime.Hour < 10) tt = tt.Insert(0, "0");
                    startHourString = tt;
                    tt = temp.startTime.Minute.ToString();
                    if (temp.startTime.Minute < 10) tt = tt.Insert(0, "0");
                    startMinuteString = tt;
                    tt = temp.endTime.Hour.ToString();
                    if (temp.endTime.Hour < 10) tt = tt.Insert(0, "0");
                    endHourString = tt;
                    tt = temp.endTime.Minute.ToString();
                    if (temp.endTime.Minute < 10) tt = tt.Insert(0, "0");
                    endMinuteString = tt;
                }
                else 
                {
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.LightGray), rect);
                    pen.Color = System.Drawing.Color.Black;
                    pen.Width = 1;
                    // Unselected blocks widen one pixel to the left, so their outline lies on the
                    // axis line.
                    rect.X -= 1;
                    rect.Width  += 1;
                    g.DrawRectangle(pen, rect);        
                }
                pen.Color = System.Drawing.Color.Black;
                Font font = this.Font;

                // Same caption fitting as in DrawDay.
                SizeF tp = g.MeasureString(temp.caption, font);
                while (tp.Height > rect.Height && font.Size > 1 && tp.Height > 1)
                {
                    font = new Font(font.FontFamily, font.Size - 1, FontStyle.Regular);
                    tp = g.MeasureString("24", font);
                }
                if (tp.Height < rect.Height)
                    g.DrawString(temp.caption, font, new SolidBrush(ForeColor), rect.X, rect.Y);
            }
            pen.Dispose();
        }
        /// <summary>
        /// Keeps the control at least 100 wide and 200 high; setting Height or Width here raises
        /// Resize again, which then finds the size valid.
        /// </summary>
        private void DaySchedule_Resize(object sender, EventArgs e)
        {
            if (this.Height < 200)
                this.Height = 200;
            if (this.Width < 100)
                this.Width = 100;
        }
        /// <summary>
        /// Nothing is drawn on the control itself; all drawing happens in pbImage_Paint.
        /// </summary>
        private void DaySchedule_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Orders tasks by startTime for SortTasks, with equal starts comparing as 0. Any item that
        /// is not a TimeTableTask makes the cast throw InvalidCastException.
        /// </summary>
        public class TaskComparer : IComparer
        {
            int IComparer.Compare(Object obj1, Object obj2)
            {

                TimeTableTask t1 = (TimeTableTask)obj1;
                TimeTableTask t2 = (TimeTableTask)obj2;

                if (t1.startTime < t2.startTime) return -1;
                else if (t1.startTime > t2.startTime) return 1;
                else return 0;
            }
        }
    }
}
