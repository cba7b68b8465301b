/*
 * A WinForms user control that paints one grid cell itself: a background colour chosen from
 * selection, focus and hover state, an image clipped to a chosen shape, and a caption placed
 * beside, above, below or over that image. The Paint handler passes the control's size and padding
 * to DrawItem. DrawItem first splits the padded area into a text rectangle and an image rectangle
 * according to TextAlignment and TextSizeInPercent, then fills a GraphicsPath shape with a resized
 * copy of the image, and then measures, shortens and draws the text. Mouse enter and leave only
 * trigger repaints, because hover is worked out from the cursor position during painting. Clicks
 * are passed on as ItemClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Drawing2D = System.Drawing.Drawing2D;

namespace Fenvitra.Lantaro
{
    /// <summary>
    /// Represents an item in a Lantaro grid.
    /// </summary>
    public class LantaroGridItem : UserControl
    {
        /// <summary>
        /// Container released in Dispose only when it is not null; InitializeComponent here never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // Instance variables

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The text of the item.")]
        private string text = "";

        /// <summary>
        /// Drawn clipped to the shape chosen by imageForm; when null, the whole padded area goes to
        /// the text.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The image of the item.")]
        private Image image = null;

        /// <summary>
        /// Opaque payload that DrawItem never draws; it only counts as content for the early
        /// return, so an item holding just data still gets its background cleared.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The item data object.")]
        private object data = null;

        /// <summary>
        /// Selects the branch of the shape switch in DrawItem that builds the clip path the resized
        /// image is painted through.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The imageform of the item.")]
        private LantaroGridItemImageFormEnum imageForm
            = LantaroGridItemImageFormEnum.RoundedRectangle;

        /// <summary>
        /// Width is the share of the cell given to text for MiddleLeft and MiddleRight, and Height
        /// is the share for the Top and Bottom alignments. Both values are percentages from 0 to
        /// 100, as the property setter requires.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The size that the textrectangle will take of the whole item rectangle in percent.")]
        private Size textSizeInPercent = new Size(40, 20);

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("Determines if a frame around the image should be drawn.")]
        private bool drawPictureFrame = true;

        /// <summary>
        /// Colour of the pen that outlines the image shape when drawPictureFrame is set.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("Determines if a frame around the image should be drawn.")]
        private Color pictureFrameColor = Color.Red;

        /// <summary>
        /// Decides both where the image and text areas are split in the measure step and how the
        /// measured string is positioned inside its area.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The alignment of the text.")]
        private ContentAlignment textAlignment
            = ContentAlignment.MiddleRight;

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("If the text should be visible.")]
        private bool showText = true;

        /// <summary>
        /// Read only for the two jagged shapes; the jagged circle path throws below 3 and the
        /// jagged ellipse path throws below 2, and that exception comes from inside painting.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The number of tops in the jagged forms.")]
        private int noOfTopsInJaggedCircle = 20;

        /// <summary>
        /// Ratio of valley depth to peak distance from the centre, used directly as a fraction, so
        /// 0.8 puts valleys at 80 percent of the outer radius.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The size in percent of the full length of the valleys in the jagged forms.")]
        private double bottomSizeInPercentOfTopDistance = 0.8;

        /// <summary>
        /// Highest-priority background state in DrawItem; setting it through the property does not
        /// repaint by itself.
        /// </summary>
        private bool selected = false;

        /// <summary>
        /// Background colour used when the control has focus and is not selected.
        /// </summary>
        private Color focusedColor
            = Color.LightBlue;

        /// <summary>
        /// Background colour used when the cursor is over this control and it is neither selected
        /// nor focused.
        /// </summary>
        private Color mouseOverColor
            = Color.Goldenrod;

        /// <summary>
        /// Background colour for a selected item and the pen colour of the dashed border in
        /// DrawSelectedBorder.
        /// </summary>
        private Color selectedColor
            = Color.Gold;

        /// <summary>
        /// Inset of the dashed selection rectangle from each edge of the control, 12 pixels on
        /// every side.
        /// </summary>
        private Padding selectedRectanglePadding = new Padding(12);

        /// <summary>
        /// Represents the method that will handle the ItemClicked event.
        /// </summary>
        public delegate void ItemClickedHandler(object sender, EventArgs e);

        /// <summary>
        /// Occurs when the item is clicked by the user.
        /// </summary>
        public event ItemClickedHandler ItemClicked;

        /// <summary>
        /// Raises the ItemClicked event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemClicked(EventArgs e)
        {
            // Handlers are checked for null before the call because raising an event with no
            // subscribers would throw.
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        /// <summary>
        /// Gets or sets the text of the item.
        /// </summary>
        public string Text
        {
            get { return text; }
            // Does not repaint, so a new text appears only at the next paint, for example on
            // hover.
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets the image of the item.
        /// </summary>
        public Image Image
        {
            get { return image; }
            // Like Text, the new image is shown only at the next repaint; DrawItem resizes a
            // private copy on every paint and never changes this instance.
            set { image = value; }
        }

        /// <summary>
        /// Gets or sets the data object of the item.
        /// </summary>
        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Gets or sets a image-form to wrap around the image which cannot exceed the bounds of the item.
        /// </summary>
        public LantaroGridItemImageFormEnum ImageForm
        {
            get { return imageForm; }
            // Refresh invalidates and repaints at once, so the new shape shows without waiting for
            // a later paint.
            set { imageForm = value; this.Refresh(); }
        }

        /// <summary>
        /// Gets or sets the size of the textrectangle as percent of the whole rectangle.
        /// </summary>
        public Size TextSizeInPercent
        {
            get { return textSizeInPercent; }
            set
            {
                // Both axes are checked separately, and a value outside 0 to 100 on either one
                // throws before anything is stored, so the field is never left half updated.
                if (value.Height < 0 || value.Height > 100)
                    throw new ArgumentOutOfRangeException("TextSizeInPercent.Height", "Value must be between 0 and 100.");
                if (value.Width < 0 || value.Width > 100)
                    throw new ArgumentOutOfRangeException("TextSizeInPercent.Width", "Value must be between 0 and 100.");
                // No repaint is triggered here; the new proportions apply from the next paint.
                textSizeInPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets a value determining wether or not the frame around the image form should be drawn.
        /// </summary>
        public bool DrawPictureFrame
        {
            get { return drawPictureFrame; }
            set { drawPictureFrame = value; }
        }

        /// <summary>
        /// The color of the frame (if drawPictureFrame is true).
        /// </summary>
        public Color PictureFrameColor
        {
            get { return pictureFrameColor; }
            set { pictureFrameColor = value; }
        }

        /// <summary>
        /// Gets or sets the alignment of the text.
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; }
        }

        /// <summary>
        /// Gets or sets a value determining wether or not the text of the item should be shown.
        /// </summary>
        public bool ShowText
        {
            get { return showText; }
            set { showText = value; }
        }

        /// <summary>
        /// Gets or sets a number determining the number of tops in the jagged forms.
        /// </summary>
        public int NoOfTopsInJaggedCircle
        {
            get { return noOfTopsInJaggedCircle; }
            // Repaints straight away, so a value the jagged path builders reject throws during
            // this Refresh when a jagged form is active.
            set { noOfTopsInJaggedCircle = value; this.Refresh(); }
        }

        /// <summary>
        /// Gets or sets the size of the valleys in the jagged forms as a percent of the length of a top in full length.
        /// </summary>
        public double BottomSizeInPercentOfTopDistance
        {
            get { return bottomSizeInPercentOfTopDistance; }
            set { bottomSizeInPercentOfTopDistance = value; this.Refresh(); }
        }
         
        /// <summary>
        /// Gets or sets a boolean deciding wether or not the item is selected.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            // Only stored; DrawItem reads it on the next paint to pick selectedColor.
            set { selected = value; }
        }

        #region Constructors

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        public LantaroGridItem() : this("", null, null) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="text">Some arbitrary text you want in your item.</param>
        public LantaroGridItem(string text) : this(text, null, null) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="text">Some arbitrary text you want in your item.</param>
        /// <param name="image">The image of the item.</param>
        public LantaroGridItem(string text, Image image) : this(text, image, null) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="data">Some data you want in your item.</param>
        public LantaroGridItem(string text, object data) : this(text, null, data) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="image">Some image to use as your item's image.</param>
        public LantaroGridItem(Image image) : this("", image, null) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="image">Some image to use as your item's image.</param>
        /// <param name="data">Some data you want in your item.</param>
        public LantaroGridItem(Image image, object data) : this("", image, data) { }

        /// <summary>
        /// Creates a new instance of the LantaroGridItem class.
        /// </summary>
        /// <param name="text">Some arbitrary text you want in your item.</param>
        /// <param name="image">Some image to use as your item's image.</param>
        /// <param name="data">Some data you want in your item.</param>
        public LantaroGridItem(string text, Image image, object data)
        {
            // Init instance variables
            this.text = text;
            this.image = image;
            this.data = data;

            // Registers the Click, Paint, MouseEnter and MouseLeave handlers and turns on double
            // buffering, which together drive all drawing and event raising.
            InitializeComponent();

            // In some cases, this is necessary due to some weird problem.
            this.Dock = DockStyle.Fill;
        }

        #endregion

        /// <summary>
        /// Hit-tests in the parent's coordinates: the screen cursor position is turned into parent
        /// client coordinates and compared with the child control found there. This relies on
        /// Parent being set, and a sibling on top at that point counts as not over.
        /// </summary>
        private bool MouseOver()
        {
            Point cursorPosition = System.Windows.Forms.Cursor.Position;
            return Parent.GetChildAtPoint(Parent.PointToClient(cursorPosition)) == this;
        }

        /// <summary>
        /// Draws the item in the specified Graphics object at the specified
        /// bounding rectangles (modified by the padding, also specified).
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <param name="padding"></param>
        public void DrawItem(
            Graphics g, Rectangle bounds, Padding padding)
        {
            // With no text, no image and no data, the method returns before clearing, so none of
            // the state colours are painted.
            if (string.IsNullOrEmpty(text) && image == null && data == null)
                return;

            // Clear the graphics with the correct backgroundcolor
            if (selected)
                g.Clear(selectedColor);
            else if (Focused)
                g.Clear(focusedColor);
            else
            {
                // Hover has the lowest priority: selected wins over focused, and focused wins over
                // mouse over; only when none applies is the control's own BackColor used.
                if(MouseOver())
                    g.Clear(mouseOverColor);
                else
                    g.Clear(this.BackColor);
            }

            Rectangle textArea = Rectangle.Empty;
            Rectangle imageArea = Rectangle.Empty;
            // Built from the padding alone, not from bounds.X or bounds.Y, so drawing stays in the
            // control's own client coordinates. The extra minus one keeps the right and bottom
            // edges, and a path frame drawn on them, inside the visible area. For example, 200 by
            // 100 with no padding gives (0, 0, 199, 99).
            Rectangle fullBounds =
                new Rectangle(padding.Left, padding.Top,
                                bounds.Width - padding.Left - padding.Right - 1,
                                bounds.Height - padding.Top - padding.Bottom - 1);
            Rectangle fittedImageBounds = Rectangle.Empty;
            // Margin in pixels passed to Utilities.FitImage and subtracted again when the text
            // area is widened into the unused image space, keeping a small gap between image and
            // caption.
            int offsetFactor = 4;

            #region Measure

            // Without an image the text gets the whole padded area and imageArea stays empty.
            if (image == null)
            {
                textArea = fullBounds;
            }
            else
            {
                // Hidden or empty text lets the image take the whole area, so no space is set
                // aside for a caption.
                if (string.IsNullOrEmpty(text) || !showText)
                {
                    imageArea = fullBounds;
                    fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                }
                else
                {
                    switch (textAlignment)
                    {
                        case ContentAlignment.BottomCenter:
                        case ContentAlignment.BottomLeft:
                        case ContentAlignment.BottomRight:
                            {
                                // The image keeps the top (100 minus Height) percent; with the
                                // default Height of 20 and a 99-pixel area, it gets
                                // Convert.ToInt32(79.2) = 79 pixels and the text the remaining 20.
                                imageArea = new Rectangle(fullBounds.Left, fullBounds.Top,
                                    fullBounds.Width,
                                    Convert.ToInt32(
                                        fullBounds.Height *
                                        (100 - textSizeInPercent.Height) / 100.0));
                                textArea = new Rectangle(fullBounds.Left, imageArea.Top + imageArea.Height,
                                    fullBounds.Width,
                                    fullBounds.Height - imageArea.Height);
                                fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                                // Half the vertical space the fitted image leaves unused, less the
                                // offset, is handed to the text by moving its top up. Height grows
                                // by the same amount on the next line, so the text's bottom edge
                                // stays put.
                                textArea.Y -= Convert.ToInt32((imageArea.Height - fittedImageBounds.Height)/2.0 - offsetFactor);
                                textArea.Height += Convert.ToInt32((imageArea.Height - fittedImageBounds.Height) / 2.0 - offsetFactor);
                            } break;
                        case ContentAlignment.MiddleLeft:
                            {
                                // Text takes the left Width percent; the image fills the rest to
                                // its right.
                                textArea = new Rectangle(fullBounds.Left, fullBounds.Top,
                                    Convert.ToInt32(
                                        fullBounds.Width *
                                        textSizeInPercent.Width / 100.0),
                                    fullBounds.Height);
                                imageArea = new Rectangle(textArea.Left + textArea.Width, fullBounds.Top,
                                    fullBounds.Width - textArea.Width,
                                    fullBounds.Height);
                                fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                                // Widens the text area rightwards into half the empty margin
                                // beside the fitted image, less the offset, so the caption can run
                                // up to the image's visible edge.
                                textArea.Width += Convert.ToInt32((imageArea.Width - fittedImageBounds.Width) / 2.0 - offsetFactor);
                            } break;
                        case ContentAlignment.MiddleRight:
                            {
                                // Image on the left with (100 minus Width) percent. With Width 40
                                // and a 199-pixel area, Convert.ToInt32(119.4) = 119 for the image
                                // and 80 for the text, which starts at x 119.
                                imageArea = new Rectangle(fullBounds.Left, fullBounds.Top,
                                    Convert.ToInt32(
                                        fullBounds.Width *
                                        (100 - textSizeInPercent.Width) / 100.0),
                                    fullBounds.Height);
                                textArea = new Rectangle(imageArea.Left + imageArea.Width, fullBounds.Top,
                                    fullBounds.Width - imageArea.Width,
                                    fullBounds.Height);
                                fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                                // Moves the text's left edge back over the image's unused right
                                // margin and widens it by the same amount. If FitImage returned
                                // width 80 of 119, the shift is Convert.ToInt32(15.5) = 16 with
                                // banker's rounding, so the text spans x 103 with width 96.
                                textArea.X -= Convert.ToInt32((imageArea.Width - fittedImageBounds.Width) / 2.0 - offsetFactor);
                                textArea.Width += Convert.ToInt32((imageArea.Width - fittedImageBounds.Width) / 2.0 - offsetFactor);
                            } break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.TopRight:
                            {
                                // Text takes the top Height percent and the image sits below it.
                                textArea = new Rectangle(fullBounds.Left, fullBounds.Top,
                                    fullBounds.Width,
                                    Convert.ToInt32(
                                        fullBounds.Height *
                                        textSizeInPercent.Height / 100.0));
                                imageArea = new Rectangle(fullBounds.Left, textArea.Top + textArea.Height,
                                    fullBounds.Width,
                                    fullBounds.Height - textArea.Height);
                                fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                                // Only the height grows here, so the text area reaches down into
                                // half the empty band above the fitted image.
                                textArea.Height += Convert.ToInt32((imageArea.Height - fittedImageBounds.Height) / 2.0 - offsetFactor);
                            } break;
                        default:
                        case ContentAlignment.MiddleCenter:
                            {
                                // Any other value, including MiddleCenter, overlays the text on
                                // the image, using the same rectangle for both.
                                textArea = imageArea = fullBounds;
                                fittedImageBounds = Utilities.FitImage(imageArea, image, true, offsetFactor);
                            } break;
                    }
                }
            }

                #endregion

            #region Image

            // Uses fittedImageBounds as set in the measure step, with every branch that has an
            // image calling FitImage.
            if (image != null)
            {
                // Returns null if resizing throws, for example for a zero-sized target, and then
                // the image step is skipped entirely.
                Image resizedImage = ResizeImage(image, fittedImageBounds.Size);
                if (resizedImage != null)
                {

                    ImageAttributes imageAttributes = new ImageAttributes();
                    imageAttributes.SetWrapMode(Drawing2D.WrapMode.Clamp);
                    // The brush paints with the resized bitmap's pixels. Its translation to the
                    // fitted rectangle's top-left corner makes the bitmap's origin line up with
                    // the shape built below.
                    TextureBrush tb = new TextureBrush(resizedImage,
                        new Rectangle(0, 0, resizedImage.Width, resizedImage.Height));

                    tb.TranslateTransform(fittedImageBounds.X, fittedImageBounds.Y);
                    Drawing2D.GraphicsPath gp = new Drawing2D.GraphicsPath();

                    switch (imageForm)
                    {
                        case LantaroGridItemImageFormEnum.Circle:
                            {
                                int minSize;
                                // Uses the shorter side of the fitted rectangle as the diameter,
                                // centred along the longer side. For 120 by 80 at (10, 10), the
                                // circle is 80 wide at (30, 10).
                                if (fittedImageBounds.Width < fittedImageBounds.Height)
                                    minSize = fittedImageBounds.Width;
                                else minSize = fittedImageBounds.Height;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - minSize) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - minSize) / 2;

                                gp.AddEllipse(new Rectangle(left, top, minSize, minSize));
                            } break;
                        case LantaroGridItemImageFormEnum.Ellipse:
                            {
                                // Takes the full fitted rectangle, so the ellipse follows the
                                // image's aspect ratio.
                                gp.AddEllipse(fittedImageBounds);
                            } break;
                        case LantaroGridItemImageFormEnum.Rectangle:
                            {
                                gp.AddRectangle(fittedImageBounds);
                            } break;
                        case LantaroGridItemImageFormEnum.Square:
                            {
                                int minSize;
                                if (fittedImageBounds.Width < fittedImageBounds.Height)
                                    minSize = fittedImageBounds.Width;
                                else minSize = fittedImageBounds.Height;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - minSize) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - minSize) / 2;

                                gp.AddRectangle(new Rectangle(left, top, minSize, minSize));
                            } break;
                        case LantaroGridItemImageFormEnum.StandingEllipse:
                            {
                                int width, height;
                                width = fittedImageBounds.Width;
                                height = fittedImageBounds.Height;
                                // Width is capped at the height, so a wide rectangle gives a
                                // circle and a tall one keeps its taller ellipse; the result is
                                // centred horizontally.
                                if (width > height)
                                    width = height;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - width) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - height) / 2;

                                gp.AddEllipse(new Rectangle(left, top, width, height));
                            } break;
                        case LantaroGridItemImageFormEnum.LayingEllipse:
                            {
                                int width, height;
                                width = fittedImageBounds.Width;
                                height = fittedImageBounds.Height;
                                // The mirror of the standing case: height is capped at the width
                                // and centred vertically.
                                if (height > width)
                                    height = width;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - width) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - height) / 2;

                                gp.AddEllipse(new Rectangle(left, top, width, height));
                            } break;
                        case LantaroGridItemImageFormEnum.StandingRectangle:
                            {
                                int width, height;
                                width = fittedImageBounds.Width;
                                height = fittedImageBounds.Height;
                                if (width > height)
                                    width = height;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - width) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - height) / 2;

                                gp.AddRectangle(new Rectangle(left, top, width, height));
                            } break;
                        case LantaroGridItemImageFormEnum.LayingRectangle:
                            {
                                int width, height;
                                width = fittedImageBounds.Width;
                                height = fittedImageBounds.Height;
                                // Same clamp as the laying ellipse, written as width less than
                                // height; a tall rectangle becomes a centred square.
                                if (width < height)
                                    height = width;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - width) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - height) / 2;

                                gp.AddRectangle(new Rectangle(left, top, width, height));
                            } break;
                        case LantaroGridItemImageFormEnum.JaggedCircle:
                            {
                                int minSize;
                                if (fittedImageBounds.Width < fittedImageBounds.Height)
                                    minSize = fittedImageBounds.Width;
                                else minSize = fittedImageBounds.Height;

                                int left = fittedImageBounds.X
                                    + (fittedImageBounds.Width - minSize) / 2;
                                int top = fittedImageBounds.Y
                                    + (fittedImageBounds.Height - minSize) / 2;

                                // Outer radius is half the shorter side and the valley radius is
                                // that times the ratio. For example, minSize 80 with 0.8 gives
                                // peaks at 40 pixels and valleys at 32 pixels around the centred
                                // square's middle.
                                gp.AddPath(
                                    GetJaggedCirclePath(noOfTopsInJaggedCircle, minSize / 2,
                                    Convert.ToInt32(minSize * bottomSizeInPercentOfTopDistance / 2), new Point(left + minSize / 2, top + minSize / 2)), true);
                            } break;
                        case LantaroGridItemImageFormEnum.JaggedEllipse:
                            {
                                // Works on the full fitted rectangle, so peaks follow an ellipse
                                // with the rectangle's half-width and half-height.
                                gp.AddPath(GetJaggedEllipsePath(
                                    noOfTopsInJaggedCircle, bottomSizeInPercentOfTopDistance,
                                    fittedImageBounds), true);
                            } break;
                        case LantaroGridItemImageFormEnum.RoundedSquare:
                            {
                                Rectangle r = fittedImageBounds;
                                int minSize;
                                if (r.Width < r.Height)
                                    minSize = r.Width;
                                else minSize = r.Height;

                                int left = r.X + (r.Width - minSize) / 2;
                                int top = r.Y + (r.Height - minSize) / 2;

                                r = new Rectangle(left, top,
                                    minSize, minSize);

                                // Corner arcs have a diameter of a quarter of the side, so an
                                // 80-pixel square gets 20-pixel arcs. Each arc is followed by a
                                // straight edge between the corners, going clockwise from the
                                // top-left.
                                int d = Convert.ToInt32(r.Width * 0.25);

                                gp.AddArc(r.X, r.Y, d, d, 180, 90);
                                gp.AddLine(r.X + d, r.Y, r.X + r.Width - d, r.Y);
                                gp.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                                gp.AddLine(r.X + r.Width, r.Y + d, r.X + r.Width, r.Y + r.Height - d);
                                gp.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
                                gp.AddLine(r.X + r.Width - d, r.Y + r.Height, r.X + d, r.Y + r.Height);
                                gp.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
                                // Ends the left edge at half the arc diameter from the top rather
                                // than at the first arc's start; FillPath fills each figure as if
                                // closed, so the fill is still complete.
                                gp.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
                            } break;
                        case LantaroGridItemImageFormEnum.RoundedRectangle:
                            {
                                Rectangle r = fittedImageBounds;
                                // The corner size comes from the width only, so on a very flat
                                // rectangle the arcs can be taller than the sides between them.
                                int d = Convert.ToInt32(r.Width * 0.25);

                                gp.AddArc(r.X, r.Y, d, d, 180, 90);
                                gp.AddLine(r.X + d, r.Y, r.X + r.Width - d, r.Y);
                                gp.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                                gp.AddLine(r.X + r.Width, r.Y + d, r.X + r.Width, r.Y + r.Height - d);
                                gp.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
                                gp.AddLine(r.X + r.Width - d, r.Y + r.Height, r.X + d, r.Y + r.Height);
                                gp.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
                                gp.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
                            } break;
                        case LantaroGridItemImageFormEnum.RoundedLayingRectangle:
                            {
                                Rectangle r = fittedImageBounds;
                                int width = r.Width;
                                int height = r.Height;
                                // Height is capped at the width and centred, then rounded like the
                                // other rounded forms, with corners a quarter of the width.
                                if (height > width)
                                    height = width;

                                int left = r.X + (r.Width - width) / 2;
                                int top = r.Y + (r.Height - height) / 2;

                                r = new Rectangle(left, top, width, height);

                                int d = Convert.ToInt32(r.Width * 0.25);

                                gp.AddArc(r.X, r.Y, d, d, 180, 90);
                                gp.AddLine(r.X + d, r.Y, r.X + r.Width - d, r.Y);
                                gp.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                                gp.AddLine(r.X + r.Width, r.Y + d, r.X + r.Width, r.Y + r.Height - d);
                                gp.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
                                gp.AddLine(r.X + r.Width - d, r.Y + r.Height, r.X + d, r.Y + r.Height);
                                gp.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
                                gp.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
                            } break;
                        case LantaroGridItemImageFormEnum.RoundedStandingRectangle:
                            {
                                Rectangle r = fittedImageBounds;
                                int width = r.Width;
                                int height = r.Height;
                                // Width is capped at the height and centred, then rounded with
                                // corners a quarter of the reduced width.
                                if (width > height)
                                    width = height;
                                
                                int left = r.X + (r.Width - width) / 2;
                                int top = r.Y + (r.Height - height) / 2;

                                r = new Rectangle(left, top, width, height);

                                int d = Convert.ToInt32(r.Width * 0.25);

                                gp.AddArc(r.X, r.Y, d, d, 180, 90);
                                gp.AddLine(r.X + d, r.Y, r.X + r.Width - d, r.Y);
                                gp.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
                                gp.AddLine(r.X + r.Width, r.Y + d, r.X + r.Width, r.Y + r.Height - d);
                                gp.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
                                gp.AddLine(r.X + r.Width - d, r.Y + r.Height, r.X + d, r.Y + r.Height);
                                gp.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
                                gp.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
                            } break;
                    }

                    // Fills the shape with the translated image brush, so the shape acts as the
                    // clip outline of the picture.
                    g.FillPath(tb, gp);


                    // The outline uses the same path as the fill, so the frame always matches the
                    // chosen shape.
                    if (drawPictureFrame)
                        g.DrawPath(new Pen(pictureFrameColor), gp);

                    // Disposal of the bitmap, brush and path comes after the fill and frame, which
                    // both still use them.
                    resizedImage.Dispose();
                    tb.Dispose();
                    gp.Dispose();
                    GC.Collect();
                }
            }

                #endregion

            #region Text

            // The text is measured and drawn only when showText is set, even if the measure step
            // gave the whole area to the image.
            if (showText)
            {
                string drawString = text ?? "";

                #region Contain

                // LineLimit makes the measurement count only whole lines that fit, so charsFitted
                // shows how much of the string can be displayed in the area.
                SizeF measurement = g.MeasureString(drawString, Font, 
                    new SizeF(textArea.Width, textArea.Height),
                    new StringFormat(StringFormatFlags.LineLimit),
                    out int charsFitted, out int linesFilled);
                
                if(charsFitted < drawString.Length)
                {
                    if (charsFitted > 4)
                    {
                        // Keeps four characters fewer than fit and adds an ellipsis, then measures
                        // again for placement. With 30 characters and 12 fitting, the result is
                        // the first 8 plus "...". At 4 or fewer fitting, the string is left whole
                        // and clipped by DrawString.
                        drawString = drawString.Substring(0, charsFitted - 4) + "...";
                        measurement = g.MeasureString(drawString, Font,
                            new SizeF(textArea.Width, textArea.Height),
                            new StringFormat(StringFormatFlags.LineLimit),
                            out charsFitted, out linesFilled);
                    }
                }

                #endregion

                // ContentAlignment has no member with value zero, so an unset value is written
                // back to the field as MiddleCenter; later measure steps see it too.
                if (textAlignment == 0)
                    textAlignment = ContentAlignment.MiddleCenter;

                switch (textAlignment)
                {
                    case ContentAlignment.TopLeft:
                        // The top alignments place the measured block at the bottom of the text
                        // area, against the image below it.
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X,
                            textArea.Y + textArea.Height - measurement.Height,
                            measurement.Width,
                            measurement.Height));
                        break;
                    case ContentAlignment.TopCenter:
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + textArea.Width / 2 - measurement.Width / 2f,
                            textArea.Y + textArea.Height - measurement.Height,
                            measurement.Width,
                            measurement.Height));
                        break;
                    case ContentAlignment.TopRight:
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + textArea.Width - measurement.Width,
                            textArea.Y + textArea.Height - measurement.Height,
                            measurement.Width,
                            measurement.Height));
                        break;
                    case ContentAlignment.BottomLeft:
                        // The bottom alignments start at the top of the text area, directly under
                        // the image.
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X,
                            textArea.Y,
                            textArea.Width,
                            textArea.Height));
                        break;
                    case ContentAlignment.BottomCenter:
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + (textArea.Width - measurement.Width) / 2f,
                            textArea.Y,
                            textArea.Width,
                            textArea.Height));
                        break;
                    case ContentAlignment.BottomRight:
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + textArea.Width - measurement.Width,
                            textArea.Y,
                            textArea.Width,
                            textArea.Height));
                        break;
                    case ContentAlignment.MiddleLeft:
                        // Text to the left of the image is right-aligned in its area, so the
                        // caption sits next to the picture; it is centred vertically.
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + textArea.Width - measurement.Width,
                            textArea.Y + (textArea.Height - measurement.Height) / 2f,
                            textArea.Width,
                            textArea.Height));
                        break;
                    case ContentAlignment.MiddleRight:
                        // Text to the right of the image starts at the area's left edge, next to
                        // the picture, and is centred vertically.
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X,
                            textArea.Y + (textArea.Height - measurement.Height) / 2f,
                            textArea.Width,
                            textArea.Height));
                        break;
                    case ContentAlignment.MiddleCenter:
                        // Centres the measured block in both directions over the shared text and
                        // image rectangle.
                        g.DrawString(drawString, Font,
                            new SolidBrush(ForeColor),
                            new RectangleF(textArea.X + (textArea.Width - measurement.Width) / 2f,
                            textArea.Y + (textArea.Height - measurement.Height) / 2f,
                            textArea.Width,
                            textArea.Height));
                        break;
                }
            }

                #endregion
            }

        /// <summary>
        /// Draws a 1-pixel dashed rectangle in selectedColor, inset by selectedRectanglePadding. A
        /// 100 by 80 control gives (12, 12, 76, 56). Null arguments or a control smaller than the
        /// padding make it return without drawing.
        /// </summary>
        private void DrawSelectedBorder(PaintEventArgs e)
        {
            if (e == null)
                return;
            if (e.Graphics == null)
                return;
            if (this.Width < selectedRectanglePadding.Left + selectedRectanglePadding.Right ||
                this.Height < selectedRectanglePadding.Top + selectedRectanglePadding.Right)
                return;

            Pen p = new Pen(selectedColor, 1);
            p.DashCap = Drawing2D.DashCap.Round;
            p.DashStyle = Drawing2D.DashStyle.Dash;

            Rectangle rect = new Rectangle(selectedRectanglePadding.Left, selectedRectanglePadding.Top,
                this.Width - selectedRectanglePadding.Left - selectedRectanglePadding.Right,
                this.Height - selectedRectanglePadding.Top - selectedRectanglePadding.Bottom);

            e.Graphics.DrawRectangle(p, rect);
            p.Dispose();
        }

        #region Draw Methods

        /// <summary>
        /// Builds a star-like outline that alternates outer peaks and inner valleys, twice as many
        /// points as tops, with angles measured clockwise from straight up (sine for x, minus
        /// cosine for y). With 20 tops there are 40 vertices 9 degrees apart. Even indices are
        /// peaks and odd indices are valleys, each joined to the previous point, and the last
        /// valley is joined back to the first peak. Fewer than 3 tops throws.
        /// </summary>
        private Drawing2D.GraphicsPath GetJaggedCirclePath(
            int noOfTops, int topDistanceFromCenter, int bottomDistanceFromCenter, Point center)
        {
            if (noOfTops < 3)
                throw new ArgumentOutOfRangeException("noOfTops",
                    "Value must be greater than 2.");

            Drawing2D.GraphicsPath path = new Drawing2D.GraphicsPath();

            int needed = noOfTops * 2;
            double angle = 2 * Math.PI / needed;
            // Added to each valley's angle only, so valleys are offset slightly from their exact
            // midpoints between peaks.
            double angleAdd = angle * Math.PI / 360;

            double x = center.X + topDistanceFromCenter * Math.Sin(0);
            double y = center.Y - topDistanceFromCenter * Math.Cos(0);
            Point first = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
            Point p1 = first;
            Point p2 = new Point();

            for (int i = 1; i < needed; i++)
            {
                if (i % 2 == 0)
                {
                    x = center.X + topDistanceFromCenter * Math.Sin(angle * i);
                    y = center.Y - topDistanceFromCenter * Math.Cos(angle * i);
                    p1 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p2, p1);
                }
                else
                {
                    x = center.X + bottomDistanceFromCenter * Math.Sin((angleAdd + angle * i));
                    y = center.Y - bottomDistanceFromCenter * Math.Cos((angleAdd + angle * i));
                    p2 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p1, p2);
                }
            }
            // Because the count is even, the loop always ends on a valley, and this line closes
            // the outline back to the starting peak.
            path.AddLine(p2, first);
            return path;
        }

        /// <summary>
        /// The elliptical version of the jagged outline. Peaks lie on the ellipse inscribed in
        /// bounds and valleys on one scaled by the ratio. It starts at the rightmost point and
        /// steps counter-clockwise on screen, using cosine for x and minus sine for y. Fewer than 2
        /// tops throws.
        /// </summary>
        private Drawing2D.GraphicsPath GetJaggedEllipsePath(
            int noOfTops, double bottomDistanceFromCenterInPercent,
            Rectangle bounds)
        {
            if (noOfTops < 2)
                throw new ArgumentOutOfRangeException("noOfTops",
                    "Value must be greater than 1.");

            Drawing2D.GraphicsPath path = new Drawing2D.GraphicsPath();

            int needed = noOfTops * 2;
            double angle = 2 * Math.PI / needed;
            double angleAdd = angle * Math.PI / 360;

            int width = bounds.Width / 2;
            int height = bounds.Height / 2;
            // The ratio applies to the half-axes directly; for a 100 by 60 rectangle with 0.8,
            // peaks use 50 and 30 and valleys use 40 and 24.
            int reducedWidth = Convert.ToInt32(width * bottomDistanceFromCenterInPercent);
            int reducedHeight = Convert.ToInt32(height * bottomDistanceFromCenterInPercent);

            Point orgin = new Point(bounds.Left + width, bounds.Top + height);

            double x = orgin.X + width * Math.Cos(0);
            double y = orgin.Y - height * Math.Sin(0);
            Point first = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
            Point temp = first;
            Point p = new Point();

            for (int i = 1; i < needed; i++)
            {
                if (i % 2 == 0)
                {
                    x = orgin.X + width * Math.Cos(angle * i);
                    y = orgin.Y - height * Math.Sin(angle * i);

                    temp = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p, temp);

                }
                else
                {
                    x = orgin.X + reducedWidth * Math.Cos(angleAdd + angle * i);
                    y = orgin.Y - reducedHeight * Math.Sin(angleAdd + angle * i);

                    p = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(temp, p);
                }
            }
            path.AddLine(p, first);

            return path;
        }

        #endregion

        /// <summary>
        /// Scales to fit inside size while keeping the aspect ratio, by taking the smaller of the
        /// two ratios. A 400 by 200 source fitted to 80 by 60 uses ratios 0.2 and 0.3 and so
        /// becomes 80 by 40. Truncation to int can shave a pixel. Any exception returns null, and
        /// the caller owns and disposes the returned bitmap.
        /// </summary>
        private static Image ResizeImage(Image imgToResize, Size size)
        {
            try
            {
                int sourceWidth = imgToResize.Width;
                int sourceHeight = imgToResize.Height;

                float nPercent = 0;
                float nPercentW = 0;
                float nPercentH = 0;

                nPercentW = ((float)size.Width / (float)sourceWidth);
                nPercentH = ((float)size.Height / (float)sourceHeight);

                if (nPercentH < nPercentW)
                    nPercent = nPercentH;
                else
                    nPercent = nPercentW;

                int destWidth = (int)(sourceWidth * nPercent);
                int destHeight = (int)(sourceHeight * nPercent);

                Bitmap b = new Bitmap(destWidth, destHeight);
                Graphics g = Graphics.FromImage((Image)b);
                g.InterpolationMode =
                    Drawing2D.InterpolationMode.HighQualityBicubic;

                g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                g.Dispose();

                return b;
            }
            catch (Exception) { return null; }
        }

        private void LantaroGridItem_Paint(object sender, PaintEventArgs e)
        {
            // Passes the control's own bounds, but DrawItem uses only their width and height, so
            // the parent-relative location has no effect.
            DrawItem(e.Graphics, Bounds, Padding);
        }

        private void LantaroGridItem_Click(object sender, EventArgs e)
        {
            // Turns the control's Click into ItemClicked with empty event data, and the item
            // itself as the sender.
            OnItemClicked(new EventArgs());
        }

        private void LantaroGridItem_MouseEnter(object sender, EventArgs e)
        {
            // Repaints on entry so DrawItem's cursor hit test can switch to the hover colour.
            this.Refresh();
        }

        private void LantaroGridItem_MouseLeave(object sender, EventArgs e)
        {
            // Repaints on exit so the hover colour is replaced, since no hover flag is stored
            // between paints.
            this.Refresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when called from Dispose rather than a finaliser, then
            // lets the base class release the control's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LantaroGridItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DoubleBuffered = true;
            this.Name = "LantaroGridItem";
            this.Click += new System.EventHandler(this.LantaroGridItem_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LantaroGridItem_Paint);
            this.MouseEnter += new System.EventHandler(this.LantaroGridItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.LantaroGridItem_MouseLeave);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
