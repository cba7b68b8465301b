using System;
using System.Drawing.Printing;

namespace Fenvitra.Picturebook
{
	/// <summary>
	/// How a picture book is printed: with pictures (1-8 per page) or text only, file name and page
	/// number lines, paper orientation, margins (hundredths of an inch) and printers.
	/// </summary>
	[Serializable]
	public class PictureBookPrintSettings
	{
		private PictureBookPrintModeEnum pictureBookPrintMode = PictureBookPrintModeEnum.Normal;
		private bool includeFilename = false;
		private bool includePageNumber = false;
		private int noOfImagesPerPage = 1;
		private bool landscape = false;
		private Margins margins = new Margins(100, 100, 100, 100);
		private string printerName = "";
		private string braillePrinterName = "";

		public PictureBookPrintModeEnum PictureBookPrintMode { get { return pictureBookPrintMode; } set { pictureBookPrintMode = value; } }
		public bool IncludeFilename { get { return includeFilename; } set { includeFilename = value; } }
		public bool IncludePageNumber { get { return includePageNumber; } set { includePageNumber = value; } }
		public int NoOfImagesPerPage { get { return noOfImagesPerPage; } set { noOfImagesPerPage = value; } }
		public bool Landscape { get { return landscape; } set { landscape = value; } }
		public Margins Margins { get { return margins; } set { margins = value; } }
		public string PrinterName { get { return printerName; } set { printerName = value; } }
		public string BraillePrinterName { get { return braillePrinterName; } set { braillePrinterName = value; } }
	}
}
