using System;
using System.Collections;

namespace Fenvitra.Puzzle
{
	/// <summary>
	/// A picture puzzle: the picture, the number of pieces that cover it and the text spoken when all
	/// pieces are gone. A puzzle file is a list of these three values in that order.
	/// </summary>
	[Serializable]
	public class Puzzle
	{
		private string imageFilename = "";
		private int noOfPuzzlePieces = 4;
		private string feedback = "";

		public string ImageFilename { get { return imageFilename; } set { imageFilename = value; } }
		public int NoOfPuzzlePieces { get { return noOfPuzzlePieces; } set { noOfPuzzlePieces = value; } }
		public string Feedback { get { return feedback; } set { feedback = value; } }

		public bool LoadPuzzle(string filename)
		{
			ArrayList list = new ArrayList();
			if (!Utilities.LoadList(filename, ref list) || list.Count < 3)
				return false;
			imageFilename = (string)list[0];
			noOfPuzzlePieces = (int)list[1];
			feedback = (string)list[2];
			return true;
		}
	}
}
