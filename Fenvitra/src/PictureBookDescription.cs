/*
 * Holds a point on a picture book page together with a Text built from a string, and turns text
 * sections into display strings.
 */
using System;
using System.Drawing;

namespace Fenvitra {
	[Serializable()]

	public class PictureBookDescription {
		private Point location;
		public Point Location {
			get { return this.location; }
			set { this.location = value; }
		}
		
		private Text text;
		public Text Text {
			get { return this.text; }
			set { this.text = value; }
		}
		
		public PictureBookDescription(Point location, string text) {
			this.location = location;
			this.text = new Fenvitra.Text(text);
		}
		
		/// <summary>
		/// Uses only the given section: normal text stays as is, wave and MP3 files go in brackets
		/// with an extra marker for MP3, voice changes become fixed slash pairs, and any other type
		/// becomes an empty string.
		/// </summary>
		public string GetSectionString(Section section) {
			string sectionString = section.GetSectionTextNoDot();
			switch(section.SectionType) {
				case Section.SpecialSectionType.stNormal:
					break;
				case Section.SpecialSectionType.stWaveFile:
					sectionString = "[" + sectionString + "]";
					break;
				case Section.SpecialSectionType.stMP3File:
					sectionString = "[³" + sectionString + "]";
					break;
				case Section.SpecialSectionType.stChangeToVoice1:
					sectionString = "\\\\";
					break;
				case Section.SpecialSectionType.stChangeToVoice2:
					sectionString = "//";
					break;
				default:
					sectionString = "";
					break;
			}
			return sectionString;
		}
	}
}
