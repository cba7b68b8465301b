using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Fenvitra
{
//-------------------------------------------------------------------------------------------------
	public class AnalogueClock : System.Windows.Forms.UserControl
	{
		private Hand hourHand,minuteHand,secondHand;
		/// <summary>
		/// 360 degrees over 60 ticks gives 6 degrees per tick, shared by the hour, minute and
		/// second angle calculations.
		/// </summary>
		private float degreesPerTick = 6;
		private DateTime currentTime;
		/// <summary>
		/// Hands are drawn in the coordinates of the 100x100 face image, which the picture box
		/// stretches to the control size.
		/// </summary>
		private Point clockMiddle = new Point(50, 50);
		private Color hourColor = Color.Black;	
		private Color minuteColor = Color.Black;	
		private Color secondColor = Color.Red;	
		private bool showHands=true;
		private ClockImages imageIndex=ClockImages.White;
		private System.Windows.Forms.PictureBox pbClock;
		private System.Windows.Forms.ImageList ILClocks;
		private System.ComponentModel.IContainer components = null;

		public enum  ClockImages {Plain, Gold, Roman,Dots,Earth,White,Black,Color}

		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public DateTime Time
		{
			// Setting Time does not redraw by itself; the hands move on the next paint or Refresh.
			get{return this.currentTime;}
			set{this.currentTime=value; }
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public bool ShowHands
		{
			get{return this.showHands;}
			// Hiding the hands takes effect on the next paint or Refresh.
			set{ this.showHands=value;}
		}
		[Browsable(true),RefreshProperties(RefreshProperties.Repaint)]
		public ClockImages Clock
		{
			get{
				return this.imageIndex;}
			set{this.imageIndex=value;
				// The face index is the enum value, so enum order must match the image list order
				// set in InitializeComponent.
				pbClock.Image=ILClocks.Images[Convert.ToInt32(this.imageIndex)];
				this.DrawHand(hourHand,this.GetHourEnd());
				this.DrawHand(minuteHand,this.GetMinuteEnd());
				this.DrawHand(secondHand,this.GetSecondEnd());
				this.Refresh();}
		}
		//---------------------------------------------------------------------------------------------
		public AnalogueClock()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Bitmap bmp;
			// Each image list entry is replaced by a copy whose colour at pixel (1,1) is made
			// transparent, so the face background shows through the control.
			for(int i=0; i<ILClocks.Images.Count;i++)
			{    bmp=new Bitmap(ILClocks.Images[i]);
				 bmp.MakeTransparent(bmp.GetPixel(1,1));
				 ILClocks.Images[i]=bmp;
			 }

			// set parameters of the hands in the clock
			hourHand=new AnalogueClock.Hand(hourColor,4,25);
			minuteHand=new AnalogueClock.Hand(minuteColor,2,35);
			secondHand=new AnalogueClock.Hand(secondColor,1,35);
			currentTime= DateTime.Now;
			// Assigning through the property loads the default face image and draws the initial
			// hands.
			this.Clock=imageIndex;
		}
		//--------------------------------------------------------------------------------------------
		private void analogueClock_Resize(object sender, System.EventArgs e)
		{
			this.Refresh();
		}
		//--------------------------------------------------------------------------------------------
		private void DrawHand(Hand hand, Point end)
		{
			// Draws a line from the clock's center to the hand's end point
			Graphics g = Graphics.FromImage(pbClock.Image);
			g.DrawLine(new Pen(hand.color, hand.width),
				clockMiddle.X, clockMiddle.Y, end.X, end.Y);
			g.Dispose();
		}
		//--------------------------------------------------------------------------------------------
		private Point GetHourEnd()
		{
			// compute the hour hand's end coordinates
			int hour = currentTime.Hour;
			int minute = currentTime.Minute;

			// Folds 0-23 into 0-11 so hour 15 lands at the same angle as hour 3.
			if (hour > 11)
				hour -= 12;		// 24 hour to 12 hour time

			// compute the angle between the 12 o'clock line and the hour hand
			double angle = hour*5*degreesPerTick;	// 5 ticks by hour
			// Advances the hour hand between hour marks by minute fraction; at 3:30 the angle is
			// 3*30 + 30*0.5 = 105 degrees.
			angle += (5*degreesPerTick)*(minute/60f);

			angle = (angle*Math.PI)/180;	// Angle in radians

			// convert polar coordinates to rectangular coordinates
			int xEnd = Convert.ToInt32(Math.Round(hourHand.length*Math.Sin(angle)));
			// Sine gives x and cosine gives y because the angle is measured clockwise from 12
			// o'clock rather than from the x axis.
			int yEnd = Convert.ToInt32(Math.Round(hourHand.length*Math.Cos(angle)));

			// adjust the end coordinates to fit a clock located in "clockMiddle"
			xEnd += clockMiddle.X;
			// Screen y grows downward, so the offset is subtracted; at 12:00 the hour hand ends at
			// (50, 25).
			yEnd = clockMiddle.Y - yEnd;

			return new Point(xEnd, yEnd);
		}
		//--------------------------------------------------------------------------------------------
		private Point GetMinuteEnd()
		{
			// compute the minutes hand end coordinates
			int minute = currentTime.Minute;

			// compute the angle between the 12 o'clock line and the minutes hand
			double angle = minute*degreesPerTick;	// 1 tick by minute
			angle = (angle*Math.PI)/180;	// Angle in radians

			// convert polar coordinates to rectangular coordinates	
			int xEnd = Convert.ToInt32(Math.Round(minuteHand.length*Math.Sin(angle)));
			int yEnd = Convert.ToInt32(Math.Round(minuteHand.length*Math.Cos(angle)));

			// adjust the end coordinates to fit a clock located in "clockMiddle"
			xEnd += clockMiddle.X;
			yEnd = clockMiddle.Y - yEnd;

			return new Point(xEnd, yEnd);
		}
		//--------------------------------------------------------------------------------------------
		private Point GetSecondEnd()
		{
			// compute the seconds hand end coordinates
			int second = currentTime.Second;

			// compute the angle between the 12 o'clock line and the seconds hand
			double angle = second*degreesPerTick;	// 1 tick by second
			angle = (angle*Math.PI)/180;	// Angle in radians

			// convert polar coordinates to rectangular coordinates	
			int xEnd = Convert.ToInt32(Math.Round(secondHand.length*Math.Sin(angle)));
			int yEnd = Convert.ToInt32(Math.Round(secondHand.length*Math.Cos(angle)));

			// adjust the end coordinates to fit a clock located in "clockMiddle"
			xEnd += clockMiddle.X;
			yEnd = clockMiddle.Y - yEnd;

			return new Point(xEnd, yEnd);
		}
		//--------------------------------------------------------------------------------------------
		private void DrawLine(Point start, Point end, Color color, int width)
		{ // draw line
			Graphics g=Graphics.FromImage(pbClock.Image);
			g.DrawLine(new Pen(color,width),start.X,start.Y,end.X,end.Y);
			g.Dispose();

			}
		//--------------------------------------------------------------------------------------------
		private void analogueClock_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{ // paint hour, minute and second hands
			// The previous face image is disposed before it is replaced on each paint.
			if(pbClock.Image!=null)
				pbClock.Image.Dispose();
			// The face is reloaded from the image list on each paint so hands from the previous
			// time are not left on the image.
			pbClock.Image=ILClocks.Images[Convert.ToInt32(this.imageIndex)];
			if(showHands==true)
			{   this.DrawHand(hourHand,this.GetHourEnd());
				this.DrawHand(minuteHand,this.GetMinuteEnd());
				this.DrawHand(secondHand,this.GetSecondEnd());
				
			}
			// Each paint ends with a forced collection and a wait for pending finalizers.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		private void analogueClock_Load(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		private void pbClock_Click(object sender, System.EventArgs e)
		{
			// Forwards clicks on the picture box as clicks on the clock control, since the picture
			// box covers the whole control.
			base.OnClick(e);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueClock));
			this.pbClock = new System.Windows.Forms.PictureBox();
			this.ILClocks = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pbClock)).BeginInit();
			this.SuspendLayout();
			// 
			// pbClock
			// 
			this.pbClock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbClock.Location = new System.Drawing.Point(0, 0);
			this.pbClock.Name = "pbClock";
			this.pbClock.Size = new System.Drawing.Size(100, 100);
			this.pbClock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbClock.TabIndex = 0;
			this.pbClock.TabStop = false;
			this.pbClock.Click += new System.EventHandler(this.pbClock_Click);
			// 
			// ILClocks
			// 
			this.ILClocks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ILClocks.ImageStream")));
			this.ILClocks.TransparentColor = System.Drawing.Color.Transparent;
			this.ILClocks.Images.SetKeyName(0, "clock0.bmp");
			this.ILClocks.Images.SetKeyName(1, "clock1b.bmp");
			this.ILClocks.Images.SetKeyName(2, "clock2b.bmp");
			this.ILClocks.Images.SetKeyName(3, "clock3b.bmp");
			this.ILClocks.Images.SetKeyName(4, "clock4b.bmp");
			this.ILClocks.Images.SetKeyName(5, "clock5b.bmp");
			this.ILClocks.Images.SetKeyName(6, "clock6b.bmp");
			this.ILClocks.Images.SetKeyName(7, "clock7.bmp");
			// 
			// AnalogueClock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pbClock);
			this.Name = "AnalogueClock";
			this.Size = new System.Drawing.Size(100, 100);
			this.Load += new System.EventHandler(this.analogueClock_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.analogueClock_Paint);
			this.Resize += new System.EventHandler(this.analogueClock_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pbClock)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Length is in pixels of the face image, measured from clockMiddle.
		/// </summary>
		public class Hand 
		{
			public Color color;
			public int width;
			public int length;

			//' <summary> Initializes the properties of the hand </summary>
			public Hand(Color color, int width, int length)
			{
				this.color = color;
				this.width = width;
				this.length = length;
			}
		}
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
