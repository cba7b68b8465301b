using System;
using System.Drawing;
using System.IO;

using Fenvitra;

namespace Fenvitra
{
	/// <summary>
	/// Summary description for MemoryCard.
	/// </summary>
	[Serializable]
	public class MemoryCard
	{		
		private string soundFilePath = "";
		private string imageFilePath = "";
		private Image image = null;

		public string SoundFilePath
		{			
			set{soundFilePath = value;}
			get{return soundFilePath;}
		}

		public string ImageFilePath
		{			
			set{imageFilePath = value;}
			get{return imageFilePath;}
		}

		public Image Image
		{
			set{image = value;}
			get
			{				
				//if no image is set it has to be read from the disk
				//else return image
				try
				{
					// Without a set image, each call loads a new Image from the file rather than
					// caching it.
					if(image == null)
					{
						if(File.Exists(imageFilePath))
							return Image.FromFile(imageFilePath);
					}
					else
						return image;
				}
				catch{}
				// Reached when the file is missing or loading throws, so callers must handle null.
				return null;
			}
		}

		public MemoryCard(string soundfile, string imagefile)
		{
			SoundFilePath = soundfile;
			ImageFilePath = imagefile;
		}
	}
}
