using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Fenvitra.Buttons
{
    /// <summary>
    /// Holder for the four borders
    /// </summary>
    public class Border
    {
        private bool leftBorder = false;
        private bool rightBorder = false;
        private bool topBorder = false;
        private bool bottomBorder = false;

        /// <summary>
        /// Gets or sets the left border status
        /// </summary>
        public bool LeftBorder
        {
            get { return leftBorder; }
            set { leftBorder = value; }
        }

        /// <summary>
        /// Gets or sets the right border status
        /// </summary>
        public bool RightBorder
        {
            get { return rightBorder; }
            set { rightBorder = value; }
        }

        /// <summary>
        /// Gets or sets the top border status
        /// </summary>
        public bool TopBorder
        {
            get { return topBorder; }
            set { topBorder = value; }
        }

        /// <summary>
        /// Gets or sets the bottom border status
        /// </summary>
        public bool BottomBorder
        {
            get { return bottomBorder; }
            set { bottomBorder = value; }
        }

        /// <summary>
        /// Creates a new border object
        /// </summary>
        public Border()
        { }

        /// <summary>
        /// Returns the four border setings
        /// </summary>
        public bool[] GetBorders()
        {
            // Order is left, right, top, bottom. This is the same order SetBorders reads and
            // BorderEnabled exposes.
            bool[] b = new bool[4];
            b[0] = leftBorder;
            b[1] = rightBorder;
            b[2] = topBorder;
            b[3] = bottomBorder;

            return b;
        }

        /// <summary>
        /// Sets the four border settings
        /// </summary>
        public void SetBorders( bool[] b )
        {
            // Needs an array of at least four elements. Further elements are ignored, and a null
            // array throws NullReferenceException.
            leftBorder = b[0];
            rightBorder = b[1];
            topBorder = b[2];
            bottomBorder = b[3];
        }

    }

    /// <summary>
    /// A custom painted button with optional borders, text shadow and image scaling.
    /// </summary>
    public class BasicButton : System.Windows.Forms.Button
    {
        // Variables
        private System.ComponentModel.Container components = null;
        private Color borderColor = Color.Black;
        private bool stretchImage = false;
        private bool textShadow = true;
        private Border border = new Border();
        private BtnState btnState = BtnState.Normal;
        private bool CapturingMouse = false;
        private bool crossedOver = false;
        private Size textRectangleSize;
        private int padding = 5;

        /// <summary>
        /// The image on the button
        /// </summary>
        [Browsable( true )]
        public new System.Drawing.Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        /// <summary>
        /// Gets or sets the image list to get the button image from
        /// </summary>
        [Browsable( false )]
        public new ImageList ImageList
        {
            get { return base.ImageList; }
            set { base.ImageList = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image to display
        /// from the image list
        /// </summary>
        [Browsable( false )]
        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set { base.ImageIndex = value; }
        }

        /// <summary>
        /// Padding around the image
        /// </summary>
        [Browsable( true )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Category( "Appearance" )]
        [Description( "Sets the padding around the image" )]
        public new int Padding
        {
            // This is an int that hides Control.Padding. It is the image inset only, applied on
            // every side in GetImageRectangle.
            get { return padding; }
            set
            {
                padding = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the status of the text shadow
        /// </summary>
        [Browsable( true )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Category( "Appearance" )]
        [Description( "Enables the text to cast a shadow" )]
        public bool TextShadow
        {
            get { return textShadow; }
            set { textShadow = value; }
        }

        /// <summary>
        /// Gets or sets the status of the crossed-over
        /// </summary>
        [Browsable( true )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Category( "Appearance" )]
        [Description( "If true the button gets crossed over." )]
        public bool CrossedOver
        {
            get { return crossedOver; }
            set
            {
                crossedOver = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the status of the image stretching for the button
        /// </summary>
        [Browsable( true )]
        [Description( "Stretch the impage to the size of the button" )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Category( "Appearance" )]
        public bool StretchImage
        {
            get { return this.stretchImage; }
            set { this.stretchImage = value; }
        }

        /// <summary>
        /// Gets or sets the button border color
        /// </summary>
        [Browsable( true )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Category( "Appearance" )]
        [Description( "Color of button border." )]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Gets or sets the button borders
        /// </summary>
        [Category( "Appearance" )]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Browsable( true )]
        [Description( "Enables the bordering of the button" )]
        public bool[] BorderEnabled
        {
            // Index order is left, right, top, bottom. The getter returns a new array each time,
            // so changing an element of it has no effect; assign a whole array instead.
            get { return border.GetBorders(); }
            set { border.SetBorders( value ); }
        }

        /// <summary>
        /// Basic constructor for the button class
        /// </summary>
        public BasicButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // We enable some styles to make the control look more decent
            this.SetStyle( ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                true );
        }

        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion Component Designer generated code

        #region Control Override Methods

        /// <summary>
        /// Overridden onPaint message handler.  Calls a series of helper
        /// methods to draw the control content.
        /// </summary>
        /// <param name="e">The object containing the message information</param>
        protected override void OnPaint( PaintEventArgs e )
        {
            // Start by seeting the regiion to the size of the control
            this.CreateRegion( 0 );

            // Paint the background color
            this.PaintBackground( e );

            // Paint the text
            this.PaintText( e );

            // Paint the image
            this.PaintImage( e );

            // Paint button border
            this.PaintBorder( e );

            // If the control has the focus paint the focus rectangles
            if ( this.Focused )
                this.PaintFocus( e );
        }

        /// <summary>
        /// Fills the full client size with BackColor, since UserPaint leaves the background
        /// unpainted.
        /// </summary>
        private void PaintBackground( PaintEventArgs e )
        {
            if ( e == null ) return;
            if ( e.Graphics == null ) return;

            // Get the graphics object
            Graphics graphics = e.Graphics;

            // Fet a rectangle the size of the control
            Rectangle rectangle = new Rectangle( 0, 0, this.Size.Width, this.Size.Height );

            // Create a brush with the back color
            SolidBrush brush = new SolidBrush( this.BackColor );

            // Paint the background
            graphics.FillRectangle( brush, rectangle );

            // Get rid of brush object
            brush.Dispose();

        }

        private void PaintBorder( PaintEventArgs e )
        {
            if ( e == null ) return;
            if ( e.Graphics == null ) return;

            // Create pen 
            Pen pen = new Pen( BorderColor, 1 );

            // Create border points
            Point[] leftTop = new Point[2];
            leftTop[ 0 ] = new Point( 0, 0 );
            // Right and bottom lines sit at Width-2 and Height-2 so they fall inside the region
            // from CreateRegion, whose edge runs along Width-1 and Height-1.
            leftTop[ 1 ] = new Point( this.Width - 2, 0 );

            Point[] leftSide = new Point[2];
            leftSide[ 0 ] = new Point( 0, 0 );
            leftSide[ 1 ] = new Point( 0, this.Height - 2 );

            Point[] bottomSide = new Point[2];
            bottomSide[ 0 ] = new Point( 0, this.Height - 2 );
            bottomSide[ 1 ] = new Point( this.Width - 2, this.Height - 2 );

            Point[] rightSide = new Point[2];
            rightSide[ 0 ] = new Point( this.Width - 2, 0 );
            rightSide[ 1 ] = new Point( this.Width - 2, this.Height - 2 );

            // Paint the borders
            if ( border.TopBorder ) 
                e.Graphics.DrawLines( pen, leftTop );
            if ( border.LeftBorder ) 
                e.Graphics.DrawLines( pen, leftSide );
            if ( border.BottomBorder ) 
                e.Graphics.DrawLines( pen, bottomSide );
            if ( border.RightBorder ) 
                e.Graphics.DrawLines( pen, rightSide );

            // If crossed over paint a cross
            if ( crossedOver )
            {
                // The 1-pixel pen is released before it is replaced by the 3-pixel pen used for
                // both diagonals. The final Dispose then releases whichever pen is current.
                pen.Dispose();
                pen = new Pen( BorderColor, 3 );
                e.Graphics.DrawLine( pen, 0, 0, this.Width - 2, this.Height - 2 );
                e.Graphics.DrawLine( pen, this.Width - 2, 0, 0, this.Height - 2 );
            }
            
            // Clean up
            pen.Dispose();
        }

        private void PaintFocus( PaintEventArgs e )
        {
            if ( e == null ) return;
            if ( e.Graphics == null ) return;

            // Border width
            int z = 2;

            // Check that the button is big enough to support focus
            if ( ( this.Width < ( z * 2 ) ) || ( this.Height < ( z * 2 ) ) ) return;

            // Paint focus
            Pen pen = new Pen( Color.Goldenrod, 1 );
            pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Create rectangle
            Rectangle rectangle = new Rectangle( z, z, this.Width - ( z * 2 ), this.Height - ( z * 2 ) );

            // Draw rectangle
            e.Graphics.DrawRectangle( pen, rectangle );

            // Clean up
            pen.Dispose();

        }

        private void PaintText( PaintEventArgs e )
        {
            if ( e == null ) return;
            if ( e.Graphics == null ) return;

            // Get space for text
            Rectangle textRectangle = new Rectangle( 0, 0, 0, 0 );
            textRectangle.Width = this.Width;
            textRectangle.Height = this.Height;


            // If pushed offset text rectangle
            if ( btnState == BtnState.Pushed )
                textRectangle.Offset( 1, 1 );

            // Get string input
            StringFormat stringFormat = GetTextStringFormat();

            // Get the size of the textrectangle
            textRectangleSize = e.Graphics.MeasureString( this.Text, this.Font, textRectangle.Size, stringFormat ).ToSize();

            // Create a relative text rectangle
            Rectangle relativeTextRectangle = textRectangle;

            // Create brushes
            Brush brush, shadowBrush;

            // If inactive (disabled) then print inactive color
            if ( btnState == BtnState.Inactive )
            {
                // Move it one point down to get the right color
                // of the text
                relativeTextRectangle.Y += 1;
                relativeTextRectangle.X += 1;

                // Paint the highlight text
                e.Graphics.DrawString( this.Text, this.Font, new SolidBrush( Color.White ), relativeTextRectangle, stringFormat );

                // Paint the background text
                e.Graphics.DrawString( this.Text, this.Font, new SolidBrush( Color.FromArgb( 50, 50, 50 ) ), textRectangle, stringFormat );

            }
            else
            {
                // If the paiting of the shadow is selected - do it
                if ( this.TextShadow )
                {
                    // Create shadow paint
                    brush = new SolidBrush( Color.FromArgb( 50, Color.Black ) );
                    shadowBrush = new SolidBrush( Color.FromArgb( 20, Color.Black ) );

                    // Create an offset text rectangle
                    relativeTextRectangle.Y += 1;
                    e.Graphics.DrawString( this.Text, this.Font, brush, relativeTextRectangle, stringFormat );

                    relativeTextRectangle.Y -= 1;
                    relativeTextRectangle.X += 1;
                    e.Graphics.DrawString( this.Text, this.Font, brush, relativeTextRectangle, stringFormat );

                    // After these steps the rectangle sits at (+1,+1) from the text.
                    relativeTextRectangle.X -= 1;
                    relativeTextRectangle.Y += 1;
                    relativeTextRectangle.X += 1;
                    e.Graphics.DrawString( this.Text, this.Font, shadowBrush, relativeTextRectangle, stringFormat );

                    // After these steps the rectangle sits at (+2,0) from the text.
                    relativeTextRectangle.Y -= 1;
                    relativeTextRectangle.X -= 1;
                    relativeTextRectangle.X += 2;
                    e.Graphics.DrawString( this.Text, this.Font, shadowBrush, relativeTextRectangle, stringFormat );

                    // After these steps the rectangle sits at (0,+2) from the text.
                    relativeTextRectangle.X -= 2;
                    relativeTextRectangle.Y += 2;
                    e.Graphics.DrawString( this.Text, this.Font, shadowBrush, relativeTextRectangle, stringFormat );

                    // Clean up
                    brush.Dispose();
                    shadowBrush.Dispose();

                }

                // Paint normal text
                e.Graphics.DrawString( this.Text, this.Font, new SolidBrush( ForeColor ), textRectangle, stringFormat );

            }

        }

        /// <summary>
        /// Vertical placement goes into LineAlignment and horizontal placement into Alignment. Both
        /// keep their Near default if TextAlign matches none of the listed values.
        /// </summary>
        private System.Drawing.StringFormat GetTextStringFormat()
        {
            StringFormat stringFormat = new StringFormat();

            // Setup the text alignment
            if ( this.TextAlign == ContentAlignment.BottomCenter || this.TextAlign == ContentAlignment.BottomLeft || this.TextAlign == ContentAlignment.BottomRight )
                stringFormat.LineAlignment = StringAlignment.Far;
            else if ( this.TextAlign == ContentAlignment.MiddleCenter || this.TextAlign == ContentAlignment.MiddleLeft || this.TextAlign == ContentAlignment.MiddleRight )
                stringFormat.LineAlignment = StringAlignment.Center;
            else if ( this.TextAlign == ContentAlignment.TopCenter || this.TextAlign == ContentAlignment.TopLeft || this.TextAlign == ContentAlignment.TopRight )
                stringFormat.LineAlignment = StringAlignment.Near;

            if ( this.TextAlign == ContentAlignment.TopRight || this.TextAlign == ContentAlignment.MiddleRight || this.TextAlign == ContentAlignment.BottomRight )
                stringFormat.Alignment = StringAlignment.Far;
            else if ( this.TextAlign == ContentAlignment.MiddleCenter || this.TextAlign == ContentAlignment.TopCenter || this.TextAlign == ContentAlignment.BottomCenter )
                stringFormat.Alignment = StringAlignment.Center;
            else if ( this.TextAlign == ContentAlignment.BottomLeft || this.TextAlign == ContentAlignment.TopLeft || this.TextAlign == ContentAlignment.MiddleLeft )
                stringFormat.Alignment = StringAlignment.Near;

            return stringFormat;

        }

        private Point GetLeftTop( ContentAlignment alignment, Rectangle rectangle, Size subSize )
        {
            Size size = rectangle.Size;
            Point result = new Point( 0, 0 );

            // Vertical alignment
            switch ( alignment )
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopRight:
                    // y-value is on the top
                    result.Y = 0;
                    break;

                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.MiddleLeft:
                    // y-value is on the middle
                    result.Y = ( size.Height - subSize.Height ) / 2;
                    break;

                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    // y-value is at bottom
                    result.Y = size.Height - subSize.Height;
                    break;
            }

            // Horizontal alignment
            switch ( alignment )
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    // x-value is in center
                    result.X = ( size.Width - subSize.Width ) / 2;
                    break;

                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    // x-value is on left
                    result.X = 0;
                    break;

                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    result.X = size.Width - subSize.Width;
                    break;
            }

            // Add offsets of rectangle
            result.X += rectangle.Left;
            result.Y += rectangle.Top;

            return result;
        }

        private void PaintImage( PaintEventArgs e )
        {
            if ( e == null ) return;
            if ( e.Graphics == null ) return;

            // Get the image
            Image image = this.Image;

            // If an image exists draw it
            if ( image != null )
            {
                Graphics graphics = e.Graphics;

                Rectangle sourceRectangle = GetImageRectangle( graphics );

                // Shifts by one pixel while pushed, the same offset PaintText applies to the text,
                // so image and text move together.
                if ( btnState == BtnState.Pushed )
                    sourceRectangle.Offset( 1, 1 );

                // Finally Paint the image
                graphics.DrawImage( image, sourceRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel );

            }
        }

        /// <summary>
        /// Reads textRectangleSize, which only PaintText sets, so PaintText must run before
        /// PaintImage in OnPaint or the image is fitted around the previous paint's text size.
        /// </summary>
        private Rectangle GetImageRectangle( Graphics g )
        {
            Rectangle newImageRectangle = new Rectangle( 0, 0, 0, 0 );

            // Get the image
            Image image = this.Image;

            // Get the size of the main text to fie aroun it
            SizeF size = textRectangleSize;

            // Calculate how to fit the image
            if ( image != null )
            {
                // Set the image placement to the proper size if 
                // the image is streched
                if ( StretchImage )
                {
                    // Set proper size
                    newImageRectangle.Width = this.Width;
                    newImageRectangle.Height = this.Height;

                    // Set the proper size if there is a text
                    switch ( this.TextAlign )
                    {
                        case ContentAlignment.BottomLeft:
                        case ContentAlignment.BottomCenter:
                        case ContentAlignment.BottomRight:
                            newImageRectangle.Height = this.Height - ( int ) size.Height;
                            break;
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.TopRight:
                            newImageRectangle.Y = ( int ) size.Height;
                            newImageRectangle.Height = this.Height - ( int ) size.Height;
                            break;
                    }

                    switch ( this.TextAlign )
                    {
                        case ContentAlignment.MiddleLeft:
                            newImageRectangle.Width = this.Width - ( int ) size.Width;
                            newImageRectangle.X = ( int ) size.Width;
                            break;
                        case ContentAlignment.MiddleRight:
                            newImageRectangle.Width = this.Width - ( int ) size.Width;
                            break;

                    }

                    // Fit whole image
                    // Insert pictures sides        
                    double imageSizeRatio = Convert.ToDouble( this.Image.Width ) / Convert.ToDouble( this.Image.Height );

                    // Calc which side should be used selectively
                    double destinationWidth = newImageRectangle.Width;
                    double destinationHeigth = destinationWidth / imageSizeRatio;
                    double destinationTopLeftY = ( Convert.ToDouble( newImageRectangle.Height ) - destinationHeigth ) / 2;
                    double destinationTopLeftX = 0;
                    if ( destinationHeigth > newImageRectangle.Height )
                    {
                        destinationHeigth = newImageRectangle.Height;
                        destinationWidth = destinationHeigth * imageSizeRatio;
                        destinationTopLeftY = 0;
                        destinationTopLeftX = ( newImageRectangle.Width - destinationWidth ) / 2;
                    }

                    newImageRectangle.Y += ( int ) destinationTopLeftY;
                    newImageRectangle.X += ( int ) destinationTopLeftX;
                    newImageRectangle.Width = ( int ) destinationWidth;
                    newImageRectangle.Height = ( int ) destinationHeigth;

                }
                else
                {
                    newImageRectangle.Width = image.Width;
                    newImageRectangle.Height = image.Height;
                }

                // Decrease the size with the padding to avoid cross over border
                newImageRectangle.Width -= 2 * padding;
                newImageRectangle.Height -= 2 * padding;

                // Set room for the borders
                newImageRectangle.X += padding;
                newImageRectangle.Y += padding;
            }
            return newImageRectangle;
        }

        /// <summary>
        /// Rebuilt on every paint so the region follows the current size. The outline runs through
        /// Width-1 and Height-1, which keeps the last pixel column and row outside the filled area.
        /// </summary>
        private void CreateRegion( int nContract )
        {
            // Create an array of points that defines a region
            // which is the form of a parallelogram.
            Point[] points = new Point[ 5 ];

            points[ 0 ] = new Point( 0, 0 );
            points[ 1 ] = new Point( this.Width - 1, 0 );
            points[ 2 ] = new Point( this.Width - 1, this.Height - 1 );
            points[ 3 ] = new Point( 0, this.Height - 1 );
            points[ 4 ] = new Point( 0, 0 );

            // Create a graphics path which defines the paralleogram.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddLines( points );

            // Set the parallelogram as the controls region.
            this.Region = new Region( path );
        }

        #endregion Control Override Methods

        #region Mouse event overrides

        /// <summary>
        /// Capturing keeps mouse moves coming while the pointer is outside, so OnMouseMove can
        /// switch between Pushed and Normal until the button is released.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );
            this.Capture = true;
            CapturingMouse = true;
            btnState = BtnState.Pushed;
            this.Invalidate();
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );

            btnState = BtnState.Normal;
            this.Invalidate();
            CapturingMouse = false;
            this.Capture = false;
            this.Invalidate();
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            // While the button is held, leaving does not reset the state, so the pressed look is
            // decided only by OnMouseMove and OnMouseUp.
            if ( !CapturingMouse )
            {
                btnState = BtnState.Normal;
                this.Invalidate();
            }
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            if ( CapturingMouse )
            {
                Rectangle pt = new Rectangle( 0, 0, this.Width, this.Height );

                btnState = BtnState.Normal;
                // Right and Bottom equal Width and Height, one past the last pixel, so a pointer
                // exactly on that edge still counts as inside.
                if ( e.X >= pt.Left && e.X <= pt.Right )
                    if ( e.Y >= pt.Top && e.Y <= pt.Bottom )
                    {
                        btnState = BtnState.Pushed;
                    }
                this.Capture = true;
                this.Invalidate();
            }
            else
            {
                // Invalidates only on the change into MouseOver. The painting code draws MouseOver
                // the same as Normal.
                if ( !( btnState == BtnState.MouseOver ) )
                {
                    btnState = BtnState.MouseOver;
                    this.Invalidate();
                }
            }
        }

        #endregion

        protected override void OnEnabledChanged( EventArgs e )
        {
            base.OnEnabledChanged( e );

            // Inactive is the only state that selects the embossed disabled text in PaintText.
            if ( this.Enabled )
            {
                btnState = BtnState.Normal;
            }
            else
            {
                btnState = BtnState.Inactive;
            }
            this.Invalidate();
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );

            // A disabled button keeps Inactive when it loses focus.
            if ( this.Enabled ) { btnState = BtnState.Normal; }
            this.Invalidate();
        }

    }
}
