/*
 * Pairs a book file path with a display caption; ToString shows the caption, or else the file name
 * without its extension.
 */
using System;
using System.IO;
namespace Fenvitra.Picturebook
{
	[Serializable]
	public class PictureBookListItem
	{

		public string Text 
		{get{return text;} set{text = value;} }

		public string BookFilename 
		{get{return bookFilename;} set{bookFilename = value;} }

		private string text = "";
		private string bookFilename = "";
              
		public PictureBookListItem(string bookFilename, string text)
		{
              this.text = text;
			this.bookFilename = bookFilename;
		}

		public PictureBookListItem(string bookFilename) : this(bookFilename, "")
		{
		}

		public override string ToString() 
		{
			if (text.Trim() != "")
				return text;
			else
			{
				try 
				{
					FileInfo fi = new FileInfo(bookFilename);
					// For "books/cat.pb" this yields "cat"; with no dot, LastIndexOf gives -1,
					// Substring throws, and the catch returns the whole path.
					return fi.Name.Substring(0, fi.Name.LastIndexOf('.'));
				} 
				catch 
				{
					return bookFilename;
				}
			}
		}
	}
}
