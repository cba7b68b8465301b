/*
 * A borderless, top-most splash form that shows a caption and a progress bar and closes itself
 * once a delay has passed. ShowDialog(caption, delayTime) records the start time and enables the
 * timer before blocking in the modal loop. On each tick the timer turns the elapsed time into a
 * percentage of DelayTime for the bar. The Minimum, Maximum and Value properties wrap the bar and
 * keep its value in range when either bound moves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra
{
	public class SplashScreen : Form
	{
		private Panel pnlMain;
		private ProgressBar pbProgress;
		private Label lblCaption;
		private Timer tmrStart;
		private System.ComponentModel.IContainer components = null;

		private DateTime timerStartTime; 

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.lblCaption = new System.Windows.Forms.Label();
			this.tmrStart = new System.Windows.Forms.Timer(this.components);
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMain.Controls.Add(this.pbProgress);
			this.pnlMain.Controls.Add(this.lblCaption);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(463, 106);
			this.pnlMain.TabIndex = 0;
			// 
			// pbProgress
			// 
			this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbProgress.Location = new System.Drawing.Point(3, 78);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(455, 15);
			this.pbProgress.TabIndex = 1;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaption.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaption.Location = new System.Drawing.Point(0, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(461, 75);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.Text = "Programmet håller på att ladda...";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tmrStart
			// 
			this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
			// 
			// SplashScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(463, 106);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.SplashScreen_Shown);
			this.TextChanged += new System.EventHandler(this.SplashScreen_TextChanged);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void SplashScreen_TextChanged(object sender, EventArgs e)
		{
			// Keeps the label in step with the form's Text, which both Caption and ShowDialog set.
			lblCaption.Text = this.Text;
		}

		public void ShowDialog(string caption, int delayTime)
		{
			this.Text = caption;
			this.delayTime = delayTime;
			timerStartTime = DateTime.Now;
			// The timer must be running before ShowDialog is called, because ShowDialog does not
			// return until the form closes.
			tmrStart.Enabled = true;
			this.ShowDialog();
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true),
			Category("Behaviour"),
			Description("Sets the delaytime in milliseconds for the splashscreen")
		]
		public int DelayTime
		{
			get {return delayTime;}
			set {delayTime = value;}
		}
		/// <summary>
		/// The delay in milliseconds. ShowDialog(caption, delayTime) overwrites it, so a plain
		/// ShowDialog call uses 6000 or whatever DelayTime was last given.
		/// </summary>
		private int delayTime = 6000;

		public string Caption
		{
			get {return this.Text;}
			set {this.Text = value;}
		}
	
		public int Maximum
		{
			get {return pbProgress.Maximum;}
			set
			{
				// A maximum below the minimum becomes minimum + 1. With Minimum 0, setting -5
				// gives Maximum 1 and Value 0.
				if (value < pbProgress.Minimum)
				{
					pbProgress.Value = pbProgress.Minimum;
					pbProgress.Maximum = pbProgress.Minimum + 1;
				}
				else
				{
					// Value is lowered before Maximum, so the bar never holds a value above its
					// new maximum.
					if (pbProgress.Value > value) pbProgress.Value = value;
					pbProgress.Maximum = value;
				}
			}
		}

		public int Minimum
		{
			get {return pbProgress.Minimum;}
			set
			{
				if (value > pbProgress.Maximum)
				{
					// Both take Maximum - 1. With Maximum 100, setting 150 gives Minimum 99 and
					// Value 99.
					pbProgress.Value = pbProgress.Minimum = pbProgress.Maximum - 1;
				}
				else
				{
					if (pbProgress.Value < value) pbProgress.Value = value;
					pbProgress.Minimum = value;
				}
			}
		}

		public int Value
		{
			get {return pbProgress.Value;}
			set
			{
				if (value > pbProgress.Maximum) pbProgress.Value = pbProgress.Maximum;
				else if (value < pbProgress.Minimum) pbProgress.Value = pbProgress.Minimum;
				else pbProgress.Value = value;
				// Refresh repaints at once instead of waiting for the message loop.
				this.Refresh();
			}
		}

		private void tmrStart_Tick(object sender, EventArgs e)
		{
			TimeSpan elapsedTime = DateTime.Now - timerStartTime;
			// This is the percentage of the delay that has passed, with 100 meaning done. For
			// example, 1500 ms of 6000 gives 25. Only the upper bound is clamped.
			int val = Convert.ToInt32(elapsedTime.TotalMilliseconds * 100 / DelayTime);
			if (val > pbProgress.Maximum) pbProgress.Value = pbProgress.Maximum;
			else pbProgress.Value = val;
			// The form closes on the first tick after the full delay, and the timer is stopped
			// first so no further ticks arrive.
			if (DateTime.Now - timerStartTime > TimeSpan.FromMilliseconds(DelayTime))
			{
				tmrStart.Enabled = false;
				this.Close();
			}
		}

		private void SplashScreen_Shown(object sender, EventArgs e)
		{
			lblCaption.Focus();
		}
	}
}
