/*
 * Holds a page's image path and its descriptions in insertion order, and finds neighbouring
 * descriptions by reference.
 */
using System;
using System.Collections;

namespace Fenvitra {
	[Serializable()]

	public class PictureBookPage {
		private string image = null;
		
		public string Image {
			get { return this.image; }
			set { this.image = value; }
		}
		
		ArrayList descriptions = new ArrayList();
		
		public PictureBookPage() {
		}
		
		public void AddDescription(PictureBookDescription description) {
			this.descriptions.Add(description);
		}
		
		public int DescriptionCount {
			get { return this.descriptions.Count; }
		}
		
		/// <summary>
		/// An out-of-range index gives null rather than an exception.
		/// </summary>
		public PictureBookDescription GetDescription(int index) {
			if(index >= this.descriptions.Count || index < 0)
				return null;
			return (PictureBookDescription)this.descriptions[index];
		}
		
		/// <summary>
		/// Returns null when the description is not on this page or is the first one.
		/// </summary>
		public PictureBookDescription GetPreviousDescription(PictureBookDescription currentDescription) {
			int indexOfCurrent = this.descriptions.IndexOf(currentDescription);
			if(indexOfCurrent == -1)
				return null;
			if((indexOfCurrent - 1) < 0)
				return null;
			return (PictureBookDescription)this.descriptions[(indexOfCurrent - 1)];
		}
		
		public PictureBookDescription GetNextDescription(PictureBookDescription currentDescription) {
			int indexOfCurrent = this.descriptions.IndexOf(currentDescription);
			if(indexOfCurrent == -1)
				return null;
			// This is the last-item check: with three descriptions, the one at index 2 gives 3,
			// which equals Count, so the result is null.
			if((indexOfCurrent + 1) == this.descriptions.Count)
				return null;
			return (PictureBookDescription)this.descriptions[(indexOfCurrent + 1)];
		}
	}
}
