/*
 * Holds a picture book as an ordered list of pages plus style values, saves and loads it with
 * BinaryFormatter, and prints it through one PrintDocument. Print and PrintPage put the pages to
 * print into a queue, set the page settings and start the job. The PrintPage handler wired in the
 * constructor then chooses the text-only or the picture layout from the stored settings. Each
 * layout call draws one sheet, removes the pages it placed from the front of the queue and returns
 * whether any remain. Saving appends the font, the font colour and two back colours after the
 * pages in one serialized list, and loading takes them off again in reverse order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenvitra {
	[Serializable()]
	public class PictureBook {
		/// <summary>
		/// The page handler is attached to this instance only, in the constructor; a PrintDocument
		/// assigned through the setter gets no handler from this class.
		/// </summary>
		private PrintDocument printDocument = new PrintDocument();
		
		public PrintDocument PrintDocument {
			get { return this.printDocument; }
			set { this.printDocument = value; }
		}
		
		/// <summary>
		/// OptionalField lets a serialized PictureBook that lacks this field still be read. Field
		/// initializers do not run during deserialization, so in that case the field keeps its
		/// type's default value.
		/// </summary>
		[System.Runtime.Serialization.OptionalField]
		private Color messageBackColor = Color.White;
		
		public Color MessageBackColor{
			get { return messageBackColor; }
			set { messageBackColor = value; }
		}
		
		[System.Runtime.Serialization.OptionalField]
		private Color bookBackColor = Color.White;
		
		public Color BookBackColor{
			get { return bookBackColor; }
			set { bookBackColor = value; }
		}
		
		[System.Runtime.Serialization.OptionalField]
		private Color fontColor = Color.Black;
		
		public Color FontColor{
			get { return fontColor; }
			set { fontColor = value; }
		}
		
		[System.Runtime.Serialization.OptionalField]
		private Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		
		public Font Font{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// Queue of pages still to print, null until Print or PrintPage fills it. The layout
		/// methods take entries from index 0 and remove each one once it is drawn, so across
		/// several PrintPage events the queue marks where the next sheet starts.
		/// </summary>
		ArrayList pagesToPrint = null;
		/// <summary>
		/// Number drawn in the footer band. Print sets it to 1, and a layout method raises it by
		/// one each time it ends a sheet early.
		/// </summary>
		int printPageNumber = 1;
		Picturebook.PictureBookPrintSettings printSettings = new Picturebook.PictureBookPrintSettings();
		
		/// <summary>
		/// Holds PictureBookPage objects; while SavePictureBook runs it also carries four trailing
		/// style values for a short time.
		/// </summary>
		ArrayList pages = new ArrayList();
		
		public int PageCount {
			get { return pages.Count; }
		}
		
		bool		firstLoop = true;
		
		string name = "";
		
		/// <summary>
		/// The setter also makes the name the print job's DocumentName, so after a load or save,
		/// later print jobs carry the file path.
		/// </summary>
		public string Name{
			get { return name; }
			set {
				name = value;
				this.PrintDocument.DocumentName = name;
			}
		}
		
		public PictureBook() {
			// Every PrintPage event of this document goes to the layout that the stored print
			// settings choose.
			printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
		}
		
		/// <summary>
		/// Appends the page without checking for null or duplicates; the order of calls sets the
		/// order used for navigation and printing.
		/// </summary>
		public void AddPage(PictureBookPage page) {
			this.pages.Add(page);
		}
		
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e) {
			// TextOnly goes to the list layout, while Normal and any other mode value go to the
			// picture layout. The returned bool becomes HasMorePages, so the event fires again
			// while the queue still holds pages.
			switch(printSettings.PictureBookPrintMode) {
				case Picturebook.PictureBookPrintModeEnum.TextOnly:
					e.HasMorePages = this.PrintTextOnly(e);
					break;
				case Picturebook.PictureBookPrintModeEnum.Normal:
				default:
					e.HasMorePages = this.PrintWithPictures(e);
					break;
			}
		}
		
		// libgdiplus places text in points whatever the page unit (and drops it outside the clip): the file name and
		// page number are drawn in points, hundredths of an inch times 0.72, so they print on Mono as on Windows.
		private static void DrawInPoints(Graphics g, string text, Font font, Rectangle area, StringFormat sf) {
			// Example: a band at Y = 500 hundredths of an inch is drawn at 360 points. The unit
			// goes back to Display afterwards because the callers keep drawing frames, images and
			// text in Display units.
			g.PageUnit = GraphicsUnit.Point;
			g.DrawString(text, font, Brushes.Black, new RectangleF(area.X * 0.72f, area.Y * 0.72f, area.Width * 0.72f, area.Height * 0.72f), sf);
			g.PageUnit = GraphicsUnit.Display;
		}
		
		/// <summary>
		/// Lays out one sheet: an optional name band at the top, an optional page number band at
		/// the bottom, then a column of square image cells with a framed text box beside each.
		/// Returns true when it stops because the sheet is full, and false when the queue is empty.
		/// </summary>
		private bool PrintWithPictures(PrintPageEventArgs e) {
			Font normalFont = new Font("Arial", 12, FontStyle.Regular);
			Font headerFont = new Font("Arial", 14, FontStyle.Bold);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			RectangleF printableArea = e.PageSettings.PrintableArea;

			// In landscape the printable width and height are swapped to match the turned page,
			// and the origin is kept.
			if(e.PageSettings.Landscape)
				printableArea = new RectangleF(printableArea.Location, new SizeF(e.PageSettings.PrintableArea.Height, e.PageSettings.PrintableArea.Width));
			// Mono reports no printable area: the paper, turned as the page is, stands in for it.
			if(printableArea.IsEmpty)
				printableArea = e.PageSettings.Landscape ? new RectangleF(0, 0, e.PageSettings.PaperSize.Height, e.PageSettings.PaperSize.Width) : new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);

			// The usable area is the printable area shrunk by the page margins and rounded to
			// whole units.
			System.Drawing.Rectangle useableArea = new Rectangle(Convert.ToInt32(printableArea.Location.X + e.PageSettings.Margins.Left)
															, Convert.ToInt32(printableArea.Location.Y + e.PageSettings.Margins.Top)
															, Convert.ToInt32(printableArea.Width - e.PageSettings.Margins.Left - e.PageSettings.Margins.Right)
															, Convert.ToInt32(printableArea.Height - e.PageSettings.Margins.Top - e.PageSettings.Margins.Bottom));
			
			// --- FILENAME ---
			if(printSettings.IncludeFilename) {
				string printname = this.Name;
				SizeF rotyMeasure;
				// The band is three lines high: a padding line, the name, then another padding
				// line. With no name, a placeholder word is measured so the band keeps the same
				// height, while the drawn text is only blank lines.
				if(printname == "")
					rotyMeasure = e.Graphics.MeasureString("a\nRubrik\na", headerFont);
				else
					rotyMeasure = e.Graphics.MeasureString("a\n" + printname + "\na", headerFont);
				// The band takes the top of the usable area, which then starts below it.
				Rectangle roty = new Rectangle(useableArea.Left, useableArea.Top, useableArea.Width, Convert.ToInt32(rotyMeasure.Height));
				useableArea.Height -= Convert.ToInt32(rotyMeasure.Height);
				useableArea.Y += Convert.ToInt32(rotyMeasure.Height);
				DrawInPoints(e.Graphics, "\n" + printname + "\n", headerFont, roty, sf);
			}
			
			// --- PAGENUMBER ---
			if(printSettings.IncludePageNumber) {
				SizeF siduMeasure = e.Graphics.MeasureString("a\nSidnummer\na", headerFont);
				// The band is placed at the current lower edge of the usable area, and the usable
				// height then shrinks by the band's height.
				Rectangle sidu = new Rectangle(useableArea.Left, useableArea.Top + useableArea.Height, useableArea.Width, Convert.ToInt32(siduMeasure.Height));
				useableArea.Height -= Convert.ToInt32(siduMeasure.Height);
				DrawInPoints(e.Graphics, "\n" + printPageNumber.ToString() + "\n", headerFont, sidu, sf);
			}
			
			// Each image cell is a square whose side is the usable height divided by the images
			// per page. For example, a height of 900 with 3 per page gives 300 by 300 cells
			// stacked down the left. The text box fills the rest of the width, and its inner box
			// is inset by space (8) on every side.
			int noOfImagesPerPage = printSettings.NoOfImagesPerPage;
			int space = 8;
			// --- Image area ---
			Rectangle imageArea = new Rectangle(useableArea.Left, useableArea.Top, useableArea.Height / noOfImagesPerPage, useableArea.Height / noOfImagesPerPage);
			// --- Text area ---
			Rectangle	textArea = new Rectangle(imageArea.Left + imageArea.Width, useableArea.Top, useableArea.Width - imageArea.Width, imageArea.Height);
			// --- Text area with margins ---
			Rectangle textAreaMargin = new Rectangle(textArea.X + space, textArea.Y + space, textArea.Width - 2 * space, textArea.Height - 2 * space);
			
			int count = 0;
			while(pagesToPrint.Count > 0) {
				++count;
				// The head of the queue is always the next page to draw; it is removed only after
				// it has been drawn.
				PictureBookPage currentPage = (PictureBookPage)pagesToPrint[0];
				Image currentImage = Image.FromFile(currentPage.Image);
				
				string description = "";
				PictureBookDescription desc = currentPage.GetDescription(0);
				// Descriptions are followed from index 0 through GetNextDescription until null,
				// and each one ends in a newline.
				while(desc != null) {
					description += desc.Text.GetFullText() + "\n";
					desc = currentPage.GetNextDescription(desc);
				}

				int charsFitted = 0;
				int linesFitted = 0;
				SizeF textMeasure = e.Graphics.MeasureString(description, normalFont
											, new SizeF(textAreaMargin.Width, textAreaMargin.Height)
											, new StringFormat(), out charsFitted, out linesFitted);

				// When the measured fit leaves characters out, the text is cut three characters
				// before the fit point and ends with an ellipsis, so it stays inside the box.
				if(charsFitted < description.Length){
					description = description.Substring(0,charsFitted - 3) + "...";
				}
				
				// The page one past the per-sheet limit stays at the head of the queue, so the
				// next PrintPage event starts with it. Its image and text were already prepared
				// here and are built again then.
				if(count > noOfImagesPerPage) {
					++printPageNumber;
					return true;
				}
				
				Rectangle currentImageArea = Utilities.FitImage(imageArea, currentImage, true, space);
				e.Graphics.DrawRectangle(new Pen(Color.Black), imageArea);
				e.Graphics.DrawImage(currentImage, currentImageArea);
				
				e.Graphics.DrawRectangle(new Pen(Color.Black), textArea);
				e.Graphics.DrawString(description, normalFont, Brushes.Black, textAreaMargin);
				
				// Moving down one cell height keeps the image cell, text box and inner box aligned
				// on the next row.
				imageArea.Y += imageArea.Height;
				textArea.Y = imageArea.Y;
				textAreaMargin.Y = textArea.Y + space;
				
				pagesToPrint.Remove(currentPage);
			}

			return false;
		}
		
		private bool PrintPicture(PrintPageEventArgs e) {
			Font normalFont = new Font("Arial", 12, FontStyle.Regular);
			Font headerFont = new Font("Arial", 14, FontStyle.Bold);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			RectangleF printableArea = e.PageSettings.PrintableArea;
			
			if(e.PageSettings.Landscape)
				printableArea = new RectangleF(printableArea.Location, new SizeF(e.PageSettings.PrintableArea.Height, e.PageSettings.PrintableArea.Width));
			// Mono reports no printable area: the paper, turned as the page is, stands in for it.
			if(printableArea.IsEmpty)
				printableArea = e.PageSettings.Landscape ? new RectangleF(0, 0, e.PageSettings.PaperSize.Height, e.PageSettings.PaperSize.Width) : new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
			
			Rectangle useableArea = new Rectangle(Convert.ToInt32(printableArea.Location.X)
										 , Convert.ToInt32(printableArea.Location.Y)
										 , Convert.ToInt32(printableArea.Width)
										 , Convert.ToInt32(printableArea.Height));
			string printname = this.Name;

			SizeF rotyMeasure;
			if(printname == "")
				rotyMeasure = e.Graphics.MeasureString("a\nRubrik\na", headerFont);
			else
				rotyMeasure = e.Graphics.MeasureString("a\n" + printname + "\na", headerFont);
			
			SizeF textLinMeasure = e.Graphics.MeasureString("a\na\na\na", headerFont);
			Rectangle roty = new Rectangle(useableArea.Left, useableArea.Top, useableArea.Width, Convert.ToInt32(rotyMeasure.Height));
			int space = 8;
			
			useableArea.Height -= Convert.ToInt32(rotyMeasure.Height);
			useableArea.Height -= Convert.ToInt32(textLinMeasure.Height + (2 * space));
			useableArea.Y += Convert.ToInt32(rotyMeasure.Height);
			
			Rectangle areaText = new Rectangle(useableArea.Left, useableArea.Top + useableArea.Height, useableArea.Width, Convert.ToInt32(textLinMeasure.Height + (space * 2)));
			Rectangle areaTextMargin = new Rectangle(areaText.Left + space, areaText.Top + space, areaText.Width - (2 * space), areaText.Height - (2 * space));
			
			DrawInPoints(e.Graphics, "\n" + printname + "\n", headerFont, roty, sf);
			
			// --- Image + Desc ---
			PictureBookPage currentPage = (PictureBookPage)pagesToPrint[0];
			pagesToPrint.RemoveAt(0);

			Image currentImage = Image.FromFile(currentPage.Image);
			
			// --- Desc-text ---
			string description = "";
			PictureBookDescription desc = currentPage.GetDescription(0);
			while(desc != null) {
				description += desc.Text.GetFullText() + "\n";
				desc = currentPage.GetNextDescription(desc);
			}
			int charsFitted = 0;
			int linesFitted = 0;
			rotyMeasure = e.Graphics.MeasureString(description, headerFont
										, new SizeF(areaTextMargin.Width, areaTextMargin.Height)
										, new StringFormat(), out charsFitted, out linesFitted);
			if(charsFitted < description.Length) {
				description = description.Substring(0,charsFitted - 3) + "...";
			}
			
			Rectangle currentImageArea = Utilities.FitImage(useableArea, currentImage, true, space);
			e.Graphics.DrawImage(currentImage, currentImageArea);
			e.Graphics.DrawRectangle(new Pen(Color.Black), areaText);
			e.Graphics.DrawString(description, normalFont, Brushes.Black, areaTextMargin, sf);

			return (pagesToPrint.Count > 0);
		}
		
		/// <summary>
		/// Prints the pages as a text list: each entry gives the image file path and its
		/// descriptions, and a dashed line separates entries. As many whole entries as fit are
		/// drawn on each sheet.
		/// </summary>
		private bool PrintTextOnly(PrintPageEventArgs e) {
			Font normalFont = new Font("Arial", 12, FontStyle.Regular);
			Font headerFont = new Font("Arial", 14, FontStyle.Bold);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			RectangleF printableArea = e.PageSettings.PrintableArea;
			
			if(e.PageSettings.Landscape)
				printableArea = new RectangleF(printableArea.Location, new SizeF(e.PageSettings.PrintableArea.Height, e.PageSettings.PrintableArea.Width));
			// Mono reports no printable area: the paper, turned as the page is, stands in for it.
			if(printableArea.IsEmpty)
				printableArea = e.PageSettings.Landscape ? new RectangleF(0, 0, e.PageSettings.PaperSize.Height, e.PageSettings.PaperSize.Width) : new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
			
			System.Drawing.Rectangle useableArea = new Rectangle(Convert.ToInt32(printableArea.Location.X + e.PageSettings.Margins.Left)
										 , Convert.ToInt32(printableArea.Location.Y + e.PageSettings.Margins.Top)
										 , Convert.ToInt32(printableArea.Width - e.PageSettings.Margins.Left - e.PageSettings.Margins.Right)
										 , Convert.ToInt32(printableArea.Height - e.PageSettings.Margins.Top  - e.PageSettings.Margins.Bottom));
			
			if(printSettings.IncludeFilename) {
				string printname = this.Name;
				SizeF rotyMeasure;
				if(printname == "")
					rotyMeasure = e.Graphics.MeasureString("a\nRubrik\na", headerFont);
				else
					rotyMeasure = e.Graphics.MeasureString("a\n" + printname + "\na", headerFont);
				Rectangle roty = new Rectangle(useableArea.Left, useableArea.Top, useableArea.Width, Convert.ToInt32(rotyMeasure.Height));
				useableArea.Height -= Convert.ToInt32(rotyMeasure.Height);
				useableArea.Y += Convert.ToInt32(rotyMeasure.Height);
				DrawInPoints(e.Graphics, "\n" + printname + "\n", headerFont, roty, sf);
			}
			
			if(printSettings.IncludePageNumber) {
				SizeF siduMeasure = e.Graphics.MeasureString("a\nSidnummer\na", headerFont);
				Rectangle sidu = new Rectangle(useableArea.Left, useableArea.Top + useableArea.Height, useableArea.Width, Convert.ToInt32(siduMeasure.Height));
				useableArea.Height -= Convert.ToInt32(siduMeasure.Height);
				DrawInPoints(e.Graphics, "\n" + printPageNumber.ToString() + "\n", headerFont, sidu, sf);
			}
			
			// The text starts with one separator, and comparing against that starting value tells
			// whether any entry has been added to this sheet yet.
			string totalTextToPrint = "----------\n";
			while(pagesToPrint.Count > 0) {
				PictureBookPage currentPage = (PictureBookPage)pagesToPrint[0];
				string currentListItem = "Bildfilnamn: " + currentPage.Image + "\n";
				currentListItem += "Beskrivning:\n";
				
				PictureBookDescription currentDescription = currentPage.GetDescription(0);
				while(currentDescription != null) {
					currentListItem +=  currentDescription.Text.GetFullText() + "\n";
					currentDescription = currentPage.GetNextDescription(currentDescription);
				}
				
				currentListItem += "----------\n";

				// The height of the sheet so far plus this entry decides whether the entry still
				// fits.
				SizeF textMeasure = e.Graphics.MeasureString(totalTextToPrint + currentListItem, normalFont);
				
				// No more room? An entry taller than a whole page is printed alone, cut at the bottom.
				if(textMeasure.Height > useableArea.Height && totalTextToPrint != "----------\n") {
					
					// The entry that did not fit stays at the head of the queue for the next
					// sheet. The number is raised after this sheet's footer was already drawn with
					// the old value.
					++printPageNumber;
					
					e.Graphics.DrawString(totalTextToPrint, normalFont, Brushes.Black, useableArea);
					return true;
					
				} else {
					totalTextToPrint += currentListItem;
				}
				
				pagesToPrint.Remove(currentPage);
			}
			
			// With the queue empty, the last sheet gets everything gathered so far and printing
			// ends.
			e.Graphics.DrawString(totalTextToPrint, normalFont, Brushes.Black, useableArea);
			return false;
		}
		
		/// <summary>
		/// Starts a print job of every page. It resets the page number, stores the settings that
		/// the layout methods read, and copies the page list into a new queue so that printing
		/// never removes pages from the book.
		/// </summary>
		public void Print(Picturebook.PictureBookPrintSettings settings) {
			this.printPageNumber = 1;
			this.printSettings = settings;
			firstLoop = true;
			if(this.pages.Count != 0)
				this.pagesToPrint = new ArrayList(this.pages);
			else
				return;	// an empty book has nothing to print
	
			// An empty printer name keeps the document's current printer.
			if(!string.IsNullOrEmpty(settings.PrinterName))
				this.printDocument.PrinterSettings.PrinterName = settings.PrinterName;
			this.printDocument.DefaultPageSettings.Landscape = settings.Landscape;
			// The margins go to both the document's and the printer's default page settings; the
			// layout methods subtract e.PageSettings.Margins.
			this.printDocument.PrinterSettings.DefaultPageSettings.Margins = this.printDocument.DefaultPageSettings.Margins = settings.Margins;
			this.printDocument.Print();
		}
		
		public void PrintPage(PictureBookPage page) {
			
			// Shorthand that prints the page in landscape.
			PrintPage(page, true);
			
		}
		
		/// <summary>
		/// Prints one page on its own: the queue holds only this page, and the stored settings are
		/// set to one image per page. The print mode and the page number stay as they were left,
		/// and a null page prints nothing.
		/// </summary>
		public void PrintPage(PictureBookPage page, bool landscape){
			if(page == null)
				return;
			
			this.printDocument.DefaultPageSettings.Landscape = landscape;
			
			this.pagesToPrint = new ArrayList();
			this.pagesToPrint.Add(page);
			this.printSettings.NoOfImagesPerPage = 1;
			this.printDocument.Print();
		}

		public PictureBookPage GetPage(int index) {
			// Returns null for any index outside 0 to PageCount - 1 instead of throwing.
			if(index >= this.pages.Count || index < 0)
				return null;
			return (PictureBookPage)this.pages[index];
		}
		
		public PictureBookPage GetNextPage(PictureBookPage currentPage) {
			// IndexOf finds the first equal entry, so a page added twice always moves on from its
			// first position. Returns null for an unknown page or the last page.
			int indexOfCurrent = this.pages.IndexOf(currentPage);
			if(indexOfCurrent == -1)
				return null;
			if((indexOfCurrent + 1) == this.pages.Count)
				return null;
			return (PictureBookPage)this.pages[(indexOfCurrent + 1)];
		}
		
		public PictureBookPage GetPreviousPage(PictureBookPage currentPage) {
			// IndexOf finds the first equal entry; returns null for an unknown page or the first
			// page.
			int indexOfCurrent = this.pages.IndexOf(currentPage);
			if(indexOfCurrent == -1)
				return null;
			if(indexOfCurrent == 0)
				return null;
			return (PictureBookPage)this.pages[(indexOfCurrent - 1)];
		}
		
		/// <summary>
		/// Reads a book written by SavePictureBook, where the file holds one ArrayList of pages.
		/// When the list's last item is a Color, the four style values saved after the pages are
		/// taken off its end. Returns false if the file is missing or reading fails.
		/// </summary>
		public bool LoadPictureBook(string filename) {
			if(!File.Exists(filename))
				return false;
			
			FileStream stream = null;
			
			try {
				stream = new FileStream(filename,FileMode.Open, FileAccess.Read);
				BinaryFormatter f = new BinaryFormatter();
				f.Binder = new Utilities.ListBinder();
				// pages is replaced only after Deserialize and the cast both succeed, so a failed
				// read keeps the old pages.
				this.pages = (ArrayList)f.Deserialize(stream);
				this.Name = filename;
				// With one item or none in the list, the style fields keep their current values.
				if(pages.Count > 1) {
					// The save order is font, font colour, message back colour, book back colour,
					// so they come off the end in reverse. Example: 3 pages plus 4 style values
					// make 7 items; indexes 6, 5, 4 and 3 are removed, leaving the 3 pages.
					if(this.pages[pages.Count-1] is Color) {
						// Load backcolor of book
						try {
							// A cast failure stops the unpacking silently: values already taken
							// stay set, and the rest remain in pages.
							bookBackColor = (Color)pages[pages.Count-1];
							pages.RemoveAt(pages.Count - 1);
							// Load backcolor of messages
							messageBackColor = (Color)pages[pages.Count-1];
							pages.RemoveAt(pages.Count - 1);
							// Load Font color
							fontColor = (Color)pages[pages.Count-1];
							pages.RemoveAt(pages.Count - 1);
							// Load font
							font = (Font)pages[pages.Count-1];
							pages.RemoveAt(pages.Count - 1);
							// A null font falls back to 12 point Arial; Byte.Parse of "0" gives
							// character set 0, as in the field initializer.
							if(font == null)
								font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, System.Byte.Parse("0",System.Globalization.NumberStyles.AllowDecimalPoint));
						} catch { }
					} else {
						// A list without the style values gets these fixed styles; the book back
						// colour here is LightGray, not the initializer's White.
						bookBackColor = Color.LightGray;
						font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, System.Byte.Parse("0",System.Globalization.NumberStyles.AllowDecimalPoint));
						fontColor = Color.Black;
						messageBackColor = Color.White;
					}
				}
				return true;
			}
			catch (Exception e) {
				// The error text is shown to the user and the name is cleared; false is returned
				// after the finally block closes the stream.
				System.Windows.Forms.MessageBox.Show(e.Message, "Fel vid läsning");
				this.Name = "";
			}
			finally {
				if(stream != null)
				    stream.Close();
			}
			return false;
		}
		
		/// <summary>
		/// Writes the pages and the four style values as one ArrayList with BinaryFormatter,
		/// overwriting any existing file, then uses the file name as the book name.
		/// </summary>
		public bool SavePictureBook(string filename) {
			FileStream stream = null;
			// The original count lets the catch remove exactly what was appended. Example: 5 pages
			// with a failure after two appends gives 7 items, and RemoveRange(5, 2) restores 5.
			int pageCount = pages.Count;
			
			try {
				// LoadPictureBook relies on this order when it takes values off the end.
				pages.Add(font);
				pages.Add(fontColor);
				pages.Add(messageBackColor);
				pages.Add(bookBackColor);
				
				stream = new System.IO.FileStream(filename, FileMode.Create, FileAccess.Write);
				BinaryFormatter f = new BinaryFormatter();
				f.Serialize(stream,pages);
				this.Name = filename;
				
				// The style values are removed again, so after a successful save pages holds only
				// pages.
				pages.RemoveAt(pages.Count - 1);
				pages.RemoveAt(pages.Count - 1);
				pages.RemoveAt(pages.Count - 1);
				pages.RemoveAt(pages.Count - 1);
				
				return true;
			}
			catch (Exception e) {
				pages.RemoveRange(pageCount, pages.Count - pageCount);
				System.Windows.Forms.MessageBox.Show(e.Message, "Fel vid lagring");
				this.Name = "";
			}
			finally {
				if(stream != null)
				    stream.Close();
			}
			return false;
		}
		
		/// <summary>
		/// Divides every description location on every page by ten and converts it to whole
		/// numbers, e.g. (1230, 560) becomes (123, 56); each call divides again. A page whose image
		/// cannot be loaded, or whose data throws, is skipped and keeps its coordinates.
		/// </summary>
		public static void ConvertCoordinates(PictureBook pictureBook) {
			if(pictureBook == null)
				return;
			for(int i = 0; i < pictureBook.PageCount; i++) {
				PictureBookPage currPage = pictureBook.GetPage(i);
				try {
					// Loading the image makes a missing or unreadable file throw here, before any
					// coordinate on that page changes.
					Image currImage = Image.FromFile(currPage.Image);
					for(int j = 0; j < currPage.DescriptionCount; j++) {
						PictureBookDescription currDesc = currPage.GetDescription(j);
						int newX = Convert.ToInt32(currDesc.Location.X / 10);
						int newY = Convert.ToInt32(currDesc.Location.Y / 10);
						currDesc.Location = new Point(newX,newY);
					}
				} catch { }
				
			}
		}
		
		/// <summary>
		/// Replaces every occurrence of pathToReplace in each page's image path. Exceptions for a
		/// page, such as from an empty pathToReplace, are swallowed, and the loop goes on with the
		/// next page.
		/// </summary>
		public static void ReplacePaths(PictureBook pictureBook, string pathToReplace, string replaceWith) {
			if(pictureBook == null)
				return;
			for(int i = 0; i < pictureBook.PageCount; i++) {
				PictureBookPage currPage = pictureBook.GetPage(i);
				try {
					currPage.Image = currPage.Image.Replace(pathToReplace,replaceWith);
				} catch { }
			}
		}
	}
}
