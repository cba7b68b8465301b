/*
 * Defines the cell control that LantaroGrid places in its table panel, forwarding most appearance
 * and hint settings to the child parts pictureFrame, tcItem and tsCell, while keeping the sound,
 * fade and recurse settings in its own fields. LantaroGrid marks the current cell by setting
 * Selected, which repaints the item. The main constructor takes text, an optional image and a text
 * hint definition. The media-player constructor chains to it, then looks for a .png thumbnail
 * named after the player's current file and scales it so its longer side is 70 pixels. Helper
 * methods scale an image file, with a transparent bitmap when loading fails, and rotate a bitmap
 * about its centre.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace Fenvitra.Lantaro
{
    /// <summary>
    /// Represents an item ion the LantaroGrid control.
    /// </summary>
    public partial class LantaroGridItem : UserControl
    {
        /// <summary>
        /// Holds only the selection flag; LantaroGrid clears it on the previously selected item and
        /// sets it on the new one whenever its selection moves, including when paging.
        /// </summary>
        private bool selected = false;
        /// <summary>
        /// Written once by the static constructor and shared by every item.
        /// </summary>
        private static Assembly lantaroLibrary = null;

        /// <summary>
        /// Determines if the item is selected.
        /// </summary>
        public bool Selected
        {
            get 
            { 
                return selected;
            }
            set 
            {
                // Assigning the current value skips the Refresh, so marking an already selected
                // item again causes no repaint.
                if (selected != value) 
                {
                    selected = value;
                    // Refresh invalidates and repaints at once, so the new selection state shows
                    // before control returns to the grid.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Represents the image of the item. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Represents the image of the LantaroGridItem.")]
        public Image Image
        {
            // The image lives only on pictureFrame, so this getter returns whatever pictureFrame
            // holds, including the one the media-player constructor assigns.
            get
            {
                return pictureFrame.Image;
            }
            set
            {
                pictureFrame.Image = value;
            }
        }

        /// <summary>
        /// Determines the form of the image, either round or rectangle. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines the form of the image, either round or rectangle.")]
        public LantaroGridItemImageFormEnum ImageForm
        {
            get
            {
                return pictureFrame.ImageForm;
            }
            set
            {
                pictureFrame.ImageForm = value;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines if the bounding border should be painted around the picture inside the LantaroGridItem.")]
        public bool DrawPictureFrame
        {
            get
            {
                return pictureFrame.DrawFrame;
            }
            set
            {
                pictureFrame.DrawFrame = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines if the corner style of the bounding border around an image, if visible.")]
        public LantaroGridItemPictureFrameCorner PictureFrameCorner
        {
            get
            {
                return pictureFrame.PictureFrameCorner;
            }
            set
            {
                pictureFrame.PictureFrameCorner = value;
                // After the corner style changes, the value of pictureFrameSize is passed to
                // pictureFrame again through PictureFrameSize.
                PictureFrameSize = pictureFrameSize;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines if the spacing of the bounding border around an image.")]
        public int PictureFrameSize
        {
            get
            {
                return pictureFrame.PictureFrameSize;
            }
            set
            {
                pictureFrame.PictureFrameSize = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines if the image should be ignored as a base for the color of the picture-background, when ImageForm is of the type LantaroGridItemImageFormEnum.Round.")]
        public bool IgnoreImageColor
        {
            get
            {
                return pictureFrame.IgnoreImageColor;
            }
            set
            {
                pictureFrame.IgnoreImageColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines the color of the background-behind the image, when ImageForm is of the type LantaroGridItemImageFormEnum.Round.")]
        public Color ImageBackgroundColor
        {
            get
            {
                return pictureFrame.ImageBackgroundColor;
            }
            set
            {
                pictureFrame.ImageBackgroundColor = value;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines the color of the PictureFrame, when ImageForm is of the type LantaroGridItemImageFormEnum.Round.")]
        public Color ImagePictureFrameColor
        {
            get
            {
                return pictureFrame.ImagePictureFrameColor;
            }
            set
            {
                pictureFrame.ImagePictureFrameColor = value;
            }
        }

        /// <summary>
        /// Represents the text of the item.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Represents the text of the LantaroGridItem.")]
        public override string Text
        {
            // The text is held by tcItem.ButtonText, not by Control.Text, so setting it leaves the
            // base control's own text as it was.
            get
            {
                return tcItem.ButtonText;
            }
            set
            {
                tcItem.ButtonText = value;
            }
        }
        /// <summary>
        /// Represent the text style of the item. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines the pixel size to display the text in. This overrides textsize.")]
        public new int TextFontSize
        {
            get
            {
                return tcItem.ButtonTextFontSize;
            }
            set
            {
                // tcItem is refreshed right after the size changes so the text is redrawn at the
                // new size; most other forwarding setters here leave repainting to their target.
                tcItem.ButtonTextFontSize = value;
                tcItem.Refresh();
            }
        }

        /// <summary>
        /// Determines if the text should be visible or not. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Determines if the text should be visible or not.")]
        public bool TextVisible
        {
            get
            {
                return tcItem.ButtonTextVisible;
            }
            set
            {
                tcItem.ButtonTextVisible = value;
            }
        }

        /// <summary>
        /// This hides Control.Size with an int. Through a LantaroGridItem reference, it sizes
        /// tcItem as a square, setting width and height to the same value. Through a Control
        /// reference, the control's own Size is used instead. The getter reports only tcItem.Width.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the pixel size of the item.")]
        public new int Size
        {
            get
            {
                return tcItem.Width;
            }
            set
            {
                tcItem.Width = value;
                tcItem.Height = value;
            }
        }
        /// <summary>
        /// Determines what hintcellcolor defintion is associated with the TextCell.
        /// </summary>
        [TypeConverter(typeof(LantaroGridItemNamesTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines what hintcellcolordefintion is associated with the TextCell. Currently using value: ")]
        public string HintTextCellHintDef
        {
            get
            {
                return tcItem.HintTextCellHintDef;
            }
            set
            {
                // Both an empty string and null reach tcItem as null: null fails the comparison
                // with "" and passes through unchanged, while "" is turned into null.
                if (value != "")
                {
                    tcItem.HintTextCellHintDef = value;
                }
                else
                {
                    tcItem.HintTextCellHintDef = null;
                }

            }
        }

        /// <summary>
        /// Determines what hintcellcolor defintion is associated with the ImageCell.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(LantaroGridItemNamesTypeConverter))]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines what hintcellcolordefintion is associated with the ImageCell. Currently using value: ")]
        public string HintImageCellHintDef
        {
            get
            {
                return pictureFrame.HintImageCellHintDef;
            }
            set
            {
                // Same rule as HintTextCellHintDef: an empty string or null ends up as null on
                // pictureFrame.
                if (value != "")
                {
                    pictureFrame.HintImageCellHintDef = value;
                }
                else
                {
                    pictureFrame.HintImageCellHintDef = null;
                }
            }
        }

        /// <summary>
        /// Determines what hintcellcolor defintion is associated with the BorderCell.
        /// </summary>
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("Determines what hintcellcolordefintion is associated with the BorderCell.")]
        [TypeConverter(typeof(LantaroGridItemNamesTypeConverter))]
        public string HintBorderCellHintDef
        {
            get
            {
                return tsCell.HintBorderCellHintDef;
            }
            set
            {
                // Same rule again, applied to tsCell: an empty value is stored as null.
                if (value != "")
                {
                    tsCell.HintBorderCellHintDef = value;
                }
                else
                {
                    tsCell.HintBorderCellHintDef = null;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(FileProtocolConverter))]
        [Category("Behavior")]
		[Browsable(true)]
        [Description("Determines if the LantaroGridItem should use a sound when loosing focus.")]
        public string SoundOnLosingFocus
        {
            get
            {
                return soundOnLosingFocus;
            }
            // The path is stored as given, with no check that the file exists.
            set
            {
                soundOnLosingFocus = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(FileProtocolConverter))]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines if the LantaroGridItem should use a sound when gaining focus.")]
        public string SoundOnGainingFocus
        {
            get
            {
                return soundOnGainingFocus;
            }
            set
            {
                soundOnGainingFocus = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines fading of the color set with the ColorFader.")]
        public double FadePercentageInHintColor
        {
            get
            {
                return fadePercentageInHintColor;
            }
            set
            {
                // The range 0 to 1 is inclusive, so 0 and 1.0 are accepted while 1.01 or -0.1
                // throw. NaN passes, because both comparisons with NaN are false.
                if (value < 0 || value > 1)
                    throw new ArgumentException("The fade percentage must be between 0 and 1");

                fadePercentageInHintColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the width in pixels of the sound entering dotted rectangle. Default is 50.")]
        public int SoundEnteringDottedRectangleWidthSize
        {
            get
            {
                return soundEnteringDottedRectangleWidthSize;
            }
            set
            {
                soundEnteringDottedRectangleWidthSize = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the height in pixels of the sound enter dotted rectangle. Default is 50.")]
        public int SoundEnteringDottedRectangleHeightSize
        {
            get
            {
                return soundEnteringDottedRectangleHeightSize;
            }
            set
            {
                soundEnteringDottedRectangleHeightSize = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines if the borderline around the ItemGrid should be visible when selected or not. Visible can be set in aspecial cases when BackColor not equals to the BackColor of the LantaroGrid.")]
        public bool BorderVisible
        {
            get
            {
                return pictureFrame.BorderVisible;
            }
            set
            {
                pictureFrame.BorderVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines if the text background should be visible or not.")]
        public bool TextBackgroundVisible
        {
            get
            {
                return tsCell.TextSuperCellBackgroundVisible;
            }
            set
            {
                tsCell.TextSuperCellBackgroundVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the height in pixels when fading in LantaroGridItem.")]
        public int FadeInHeightPixelSizeAmount
        {
            get
            {
                return fadeInHeightPixelSizeAmount;
            }
            // The fade settings are only stored here, with no range checks, so zero or negative
            // values are kept as given.
            set
            {
                fadeInHeightPixelSizeAmount = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the width in pixels when fading in LantaroGridItem.")]
        public int FadeInWidthPixelSizeAmount
        {
            get
            {
                return fadeInWidthPixelSizeAmount;
            }
            set
            {
                fadeInWidthPixelSizeAmount = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines the amount of frames it should use to fade in.")]
        public int FadeInFrames
        {
            get
            {
                return fadeInFrames;
            }
            set
            {
                fadeInFrames = value;
            }
        }

        /// <summary>
        /// Taken from the inherited Control classes EnabledChanged. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Occurs when the Enabled property value has changed.")]
        public new event EventHandler EnabledChanged;


        /// <summary>
        /// Taken from the inherited TextChanged
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Occurs when the Text property value of the LantaroGridItem has changed.")]
        public new event EventHandler TextChanged;

        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines how many times the exit items should recurse before giving up.")]
        public int ExitItemRecurseCount
        {
            get
            {
                return navigationItemRecurseCount;
            }
            set
            {
                // Zero and negative values are ignored without an exception, so the previous count
                // stays in force.
                if (value > 0)
                {
                    navigationItemRecurseCount = value;
                }
            }
        }
        
        /// <summary>
        /// Occurs when the Text property value of the LantaroGridItem has changed.
        /// Create your own custom event or use this inside the custom event to take advantage of the delegates.  
        /// </summary>
        /// <param name="e">The arguments of EventArgs</param>
        protected new virtual void OnTextChanged(EventArgs e)
        {
            
            // This hides Control.OnTextChanged rather than overriding it. Calls made through
            // Control still reach the base method and raise the base event, so this TextChanged
            // fires only when this method is called on a LantaroGridItem reference.
            if (TextChanged != null)
                TextChanged(this, e);
        }

        /// <summary>
        /// Occurs when the Enabled property value has changed.
        /// Create your own custom event or use this inside the custom event to take advantage of the delegates.  
        /// </summary>
        /// <param name="e">The eventArgs</param>
        protected new virtual void OnEnabledChanged(EventArgs e)
        {
            // Hides Control.OnEnabledChanged; the constructor forwards the base EnabledChanged
            // here, so a change of Enabled raises this EnabledChanged.
            if (EnabledChanged != null)
                EnabledChanged(this, e);
        }

        static LantaroGridItem()
        {
            // Type initialization runs once per application domain, before the first item is
            // created or a static member is used, so every item shares the assembly recorded here.
            lantaroLibrary = Assembly.GetCallingAssembly();
        }
  

        public LantaroGridItem(string text, Image image, string hintTextCellHintDef) 
            : base()
        {
            // InitializeComponent runs before anything below touches tcItem, pictureFrame or the
            // hint properties.
            InitializeComponent();

            // Needed because EnabledChanged is hidden with new: Control raises only its own event,
            // and this handler relays it. The media-player constructor chains here, so it gets the
            // relay too.
            base.EnabledChanged += (sender, args) => OnEnabledChanged(args);
            
            // Set through the property rather than on tcItem, so an empty string becomes null.
            HintTextCellHintDef = hintTextCellHintDef;

            // Written straight to tcItem, which is where the Text property reads and writes as
            // well.
            tcItem.ButtonText = text;


            // A null image leaves pictureFrame's image as InitializeComponent set it. The
            // media-player constructor relies on this and assigns its own image afterwards.
            if (image != null)
            {
                pictureFrame.Image = image;
            }
        }

        /// <summary>
        /// The chained constructor has already run, so the text and text hint are in place before
        /// the thumbnail search starts. Any failure below only shows a message, and the item keeps
        /// that earlier state.
        /// </summary>
        public LantaroGridItem(string text, AxWMPLib.AxWindowsMediaPlayer mediaPlayer, int imageSize, string hintTextCellHintDef)
            : this(text, null, hintTextCellHintDef)
        {
            try
            {
                // -1 means default, so the size becomes 32 pixels. Other values, including 0, are
                // used as given.
                if (imageSize == -1)
                    imageSize = 32;

                string filepath = mediaPlayer.URL;

                FileInfo wmpInfo = new FileInfo(filepath);
                string wmpFilename = wmpInfo.Name;

                // For a URL ending in clip.wmv, Name is clip.wmv, Extension is .wmv and
                // pngFilename becomes clip.png.
                string pngFilename = wmpFilename.Replace(wmpInfo.Extension, ".png");
              
                
                // Candidates are tried in order under Image\Thumbnails in the application base
                // directory: the URL's file name, then the media item's name, each first with
                // backslash and then with forward-slash separators. The first one File.Exists
                // finds is used.
                string filename = AppDomain.CurrentDomain.BaseDirectory + @"\Image\Thumbnails\" + pngFilename;
                
                
                if (!File.Exists(filename))
                filename = AppDomain.CurrentDomain.BaseDirectory + @"\Image\Thumbnails\"+mediaPlayer.newMedia.name+".png";


                if (!File.Exists(filename))
                {
                    filename = AppDomain.CurrentDomain.BaseDirectory + @"/Image/Thumbnails/" + pngFilename;


                    if (!File.Exists(filename))
                        filename = AppDomain.CurrentDomain.BaseDirectory + @"/Image/Thumbnails/" + mediaPlayer.newMedia.name + ".png";

                    if (!File.Exists(filename))
                    {
                        // No candidate exists, so the name is cleared before GetScaledImage is
                        // tried.
                        filename = "";
                    }
                }

                // The thumbnail is fitted to 70 pixels on its longer side whatever imageSize is.
                // imageSize sizes only the bitmap made when img is null.
                int resizedImageSize = 70;
                
                Image img = GetScaledImage(filename, resizedImageSize, resizedImageSize);

                // Round form and IgnoreImageColor false are set before either branch, so they hold
                // whether or not a thumbnail was found.
                ImageForm = LantaroGridItemImageFormEnum.Round;
                IgnoreImageColor = false;

                if (img == null)
                {
                    // A new bitmap, imageSize pixels square, becomes the image. It is then read
                    // back through Image to set its pixels.
                    Image = new Bitmap(imageSize, imageSize);
                    
                    Bitmap bmp = ((Bitmap)Image);

                    bmp.SetPixel(0, 0, Color.Transparent);
                    for (int i = 1; i < imageSize; i++)
                    {
                        for (int j = 1; j < imageSize; j++)
                        {                          
                            bmp.SetPixel(i, j, Color.Transparent);
                        }
                    }
                }
                else
                {
                    Image = img;
                }
            }
            catch (Exception e)
            {
                // Any exception is reported in a message box with its stack trace, not rethrown,
                // so the constructor still completes. This includes a null player or a URL that
                // FileInfo rejects.
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Scales the file so its longer side equals width, keeping the aspect ratio. height is
        /// used only by the fallback bitmap. If loading or scaling throws, the result is a
        /// transparent bitmap of width by height, so the method returns a bitmap in every case.
        /// </summary>
        private Image GetScaledImage(string filename, int width, int height)
        {
            Image image;
            Bitmap scaledImage;

            try //scale image
            {
                image = System.Drawing.Image.FromFile(filename);

                // The longer side is the divisor, so both ratios below are at most 1 and neither
                // scaled side exceeds width.
                int originalImageSize = image.Width > image.Height ? image.Width : image.Height;

                int smallestsize = width;

                // For a 200 by 100 image and width 70: originalImageSize is 200, height becomes
                // (100/200)*70 = 35 and width becomes 70. A 1 by 300 image gives width 0, and the
                // Bitmap constructor then throws, which leads to the fallback.
                int resizedImageHeight = (int)((image.Height / (double)originalImageSize) * smallestsize);
                int resizedImageWidth = (int)((image.Width / (double)originalImageSize) * smallestsize);

                //create a resized version of the image
                scaledImage = new Bitmap(image, resizedImageWidth, resizedImageHeight);
            }
            catch
            {
                // Reached for a missing or unreadable file, an empty name, or a scaled side of 0.
                // Every pixel of the width by height bitmap is set to transparent.
                scaledImage = new Bitmap(width, height);

                for (int i=0; i<width; i++)
                {
                    for (int j=0; j<height; j++)
                    {
                        scaledImage.SetPixel(i, j, Color.Transparent);
                    }
                }
            }

            return scaledImage;
        }


        /// <summary>
        /// Draws oldBitmap rotated by angle degrees about its centre onto a new bitmap with width
        /// and height swapped. That canvas fits the result exactly at 90 or 270 degrees; at other
        /// angles, parts that fall outside it are clipped. The old bitmap is only read.
        /// </summary>
        public Bitmap RotateBitmapByDegree(Bitmap oldBitmap, int angle)
        {
            int height = oldBitmap.Height;
            int width = oldBitmap.Width;

            // Bitmap takes width first, so passing height then width makes the swapped canvas; a
            // 100 by 40 source gives a 40 by 100 canvas.
            Bitmap newBitmap = new Bitmap(height, width);
            using (Graphics graphics = Graphics.FromImage(newBitmap))
            {
                // Moves the origin to the new canvas's centre, (20, 50) in the 100 by 40 example,
                // so the rotation turns around that point.
                graphics.TranslateTransform((float)height / 2, (float)width / 2);

                graphics.RotateTransform(angle);

                // Shifts back by half the old size, (50, 20) in the example, so drawing at (0, 0)
                // puts the old image's centre on the canvas centre.
                graphics.TranslateTransform(-(float)width / 2, -(float)height / 2);

                graphics.DrawImage(oldBitmap, new Point(0, 0));
            }

            return newBitmap;
        }
    }
}
