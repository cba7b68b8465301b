using System;
using Fenvitra;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Fenvitra.Mediaplayer;

namespace Fenvitra.Mediaplayer
{
	/// <summary>
	/// A class for storing the mediaplayer settings
	/// </summary>
	[Serializable()]
	public class MediaPlayerSettings : Settings
	{
		/// <summary>
		/// True if the list will be repeated indefinately
		/// </summary>
		public bool RepeatList
		{
			get { return repeatList; }
			set { repeatList = value; }
		}

		/// <summary>
		/// True if the files will be played in a random order
		/// </summary>
		public bool RandomOrder
		{
			get { return randomOrder; }
			set { randomOrder = value; }
		}

		/// <summary>
		/// An arraylist with integers that determines
		/// the order of the side buttons in the mediaplayer
		/// module. eg.:
		/// 
		/// 1,2,3,4,5,6 or 
		/// 6,5,4,3,2,1
		/// </summary>
		public ArrayList ButtonOrder
		{
			// Returns the stored list itself, so changes made through it change these settings.
			get { return buttonOrder; }
			set { buttonOrder = value; }
		}

		// Variables
		private bool repeatList = true;
		private bool randomOrder = false;

		/// <summary>
		/// Lets a stream without this field deserialize. In that case buttonOrder is null, because
		/// field initializers do not run during deserialization.
		/// </summary>
		[OptionalField]
		private ArrayList buttonOrder = new ArrayList();

		/// <summary>
		/// Creates the mediaplayer settings object
		/// </summary>
		public MediaPlayerSettings()
		{ }

		/// <summary>
		/// Creates a new mediaplayer settings object with the specified
		/// settings for the mediaplayer
		/// </summary>
		/// <param name="backgroundColor">Background color of the module</param>
		/// <param name="font">The font to use</param>
		/// <param name="foreColor">The foreground color of the module</param>
		/// <param name="repeatList">True if the list will be repeated indefinatelt</param>
		/// <param name="randomOrder">True if the files will be played in a random order</param>
		public MediaPlayerSettings( Color backgroundColor, Font font, Color foreColor, bool repeatList, bool randomOrder )
			: base( backgroundColor, font, foreColor )
		{
			// The base constructor handles background color, font and foreground color. Button
			// order keeps its empty default.
			this.repeatList = repeatList;
			this.randomOrder = randomOrder;
		}
	}
}
