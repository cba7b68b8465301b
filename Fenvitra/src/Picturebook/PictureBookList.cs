using System;
using System.Collections;

namespace Fenvitra.Picturebook
{
	/// <summary>
	/// A list of picture books (PictureBookListItem), kept in a .pbl file.
	/// </summary>
	[Serializable]
	public class PictureBookList : IEnumerable
	{
		private ArrayList pictureBooks = new ArrayList();

		public ArrayList PictureBooks
		{
			get { return pictureBooks; }
		}

		public int Count
		{
			get { return pictureBooks.Count; }
		}

		public bool LoadList(string filename)
		{
			return Utilities.LoadList(filename, ref pictureBooks);
		}

		public IEnumerator GetEnumerator()
		{
			return pictureBooks.GetEnumerator();
		}
	}
}
