/*
 * Draws a 24-hour day as a horizontal scale on a docked picture box, with each added task shown as
 * a bar placed by its start and end time. Tasks are kept in an untyped list in the order they were
 * added. The paint handler reads that list and the selected task on every repaint, so changes show
 * on the next paint. The width is split into 24 hour slots, and each of those into 60 minute
 * slots.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Fenvitra.TimeTable {
	public partial class TimeLine : System.Windows.Forms.UserControl {
		private System.Windows.Forms.PictureBox pbTimeline;

		public TimeLine() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Gets and sets the vaule of the currently selected task
		public TimeTableTask SelectedTask {
			get {return this.selectedTask;}
			set {this.selectedTask = value;}
		}

		public int TaskCount {
			get {return tasks.Count;}
		}

		private ArrayList tasks = new ArrayList();
		private TimeTableTask selectedTask = null;

		public void AddTask(TimeTableTask task) {
			if (task != null)
				tasks.Add(task);
		}

		/// <summary>
		/// Out-of-range indexes, including negative ones, give null rather than throwing.
		/// </summary>
		public TimeTableTask GetTask(int index) {
			if ((index >= 0) && (index < tasks.Count))
				return (TimeTableTask)tasks[index];
			else
				return null;
		}

		private void pbTimeline_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Get the graphics object to draw with
			Graphics canvas = e.Graphics;

			// How wide is the current wide of a hour,minute
			float hourWidth = (float)pbTimeline.Width / (float)24.0;
			float minuteWidth = (float)hourWidth / (float)60.0;
			SizeF textSize = canvas.MeasureString("1", this.Font);
			int grapHeight = 20;
			int markHeight = 5;
			int offset = markHeight + grapHeight;

			// The boarder pen
			Pen pen = new Pen(System.Drawing.Color.Black);

			// Resizes the box so the labels drawn below the axis line at offset 25 fit.
			pbTimeline.Height = Convert.ToInt32(textSize.Height) + offset;

			// A line over the whole of the control for expanded control
			canvas.DrawLine(pen, 0, offset, pbTimeline.Width, offset);
			
			// draw the 0h text...
			textSize = canvas.MeasureString("0", this.Font);
			canvas.DrawString("0", this.Font, new SolidBrush(this.ForeColor), 0, offset+1);
			canvas.DrawLine(pen, 0, offset, 0, offset-markHeight);

			// draw the 24h text
			textSize = canvas.MeasureString("24", this.Font);
			canvas.DrawString("24", this.Font, new SolidBrush(this.ForeColor), pbTimeline.Width - textSize.Width, offset+1);
			canvas.DrawLine(pen, pbTimeline.Width - 1, offset, pbTimeline.Width - 1, offset-markHeight);

			// draw the other hours
			for (int hour = 1; hour < 24; hour++) {
				textSize = canvas.MeasureString(hour.ToString(), this.Font);
				// Subtracting half the label width centres each number on its tick.
				canvas.DrawString(hour.ToString(), this.Font, new SolidBrush(this.ForeColor), ((float)hour*hourWidth) - textSize.Width/2, offset+1);
				canvas.DrawLine(pen, ((float)hour*hourWidth), offset, ((float)hour*hourWidth), offset-markHeight);

			}

			// Draw the tasks
			for (int i = 0; i < tasks.Count; i++) {
				TimeTableTask task = (TimeTableTask)tasks[i];

				int taskLength = ((60 * (task.endTime.Hour - task.startTime.Hour)) + (task.endTime.Minute - task.startTime.Minute));

				// An end of 00:00 counts as midnight at the end of the day, so 22:30 to 00:00
				// gives 60*(24-22)+(0-30) = 90 minutes instead of a negative length.
				if (task.endTime.Hour == 0 && task.endTime.Minute == 0)
					taskLength = ((60 * (24 - task.startTime.Hour)) + (task.endTime.Minute - task.startTime.Minute));

				// Bars sit above the axis, starting at y 0 with height 18; at the designer width
				// of 770 a minute is about 0.535 pixels, so a 22:30 start lands near x 722.
				Rectangle taskRect = new Rectangle(Convert.ToInt32(minuteWidth * ((60 * task.startTime.Hour) + task.startTime.Minute)), 0, Convert.ToInt32(minuteWidth * taskLength), grapHeight - 2);

				if (task == selectedTask) {
					canvas.FillRectangle(new SolidBrush(System.Drawing.Color.Green), taskRect);
					// The one pen is reused for every task border, so its colour and width are set
					// again on each pass.
					pen.Color = System.Drawing.Color.Red;
					pen.Width = 2;
				}
				else {
					canvas.FillRectangle(new SolidBrush(System.Drawing.Color.LightGray), taskRect);
					pen.Color = System.Drawing.Color.White;
					pen.Width = 1;
				}
				canvas.DrawRectangle(pen, taskRect);

			}
			pen.Dispose();
		}

		private void Timeline_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

		}
	}
}
