using System;

namespace Fenvitra.Notes
{
	/// <summary>
	/// One piece of information kept in an InfoNote: a caption and the kind of content.
	/// </summary>
	[Serializable]
	public abstract class InformationEntry
	{
		private string caption = "";
		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		private InformationFormat format;
		public InformationFormat Format
		{
			get { return format; }
			protected set { format = value; }
		}

		protected InformationEntry(string caption, InformationFormat format)
		{
			this.caption = caption;
			this.format = format;
		}
	}
}
