using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Fenvitra.Lantaro
{


#region StandardRooms Rev. 1.2
	// a Room is the most basic unit of content in a Fenvitra presentation.
	// At the core of a room is a media object which is the media content of the room.
	// Several media objects and user interactions (such as text messages) may form a FeedbackExpression.
	// A room may be entered either automatically or manually depending upon how the Loop property is set for the parent Scene (presentation).
	[Serializable]
	public class Room
	{
		// The name of the media object that will be shown upon the entry of this room.
		public string presentation;

		// The feedback expression that will be displayed when a room is entered.  
		// Feedback expressions are composed of media objects and user interactions.
		public FeedbackType feedback;

		// The constructor
		// Room
		// PRE
		// presentation is the name of a media object to display after this room is entered
		// feedback is the feedback to be played on the entry of this room
		// POST
		// This room is initialized to its default values
		public Room(string presentation, FeedbackType feedback)
		{
			this.presentation = presentation;
			this.feedback = feedback;
		}

	};

	[Serializable]
	public class MacroRoom: Room
	{
		// Specifies the Macro Scene file.  Macro scenes are scenes that play other scenes.  
		public string macro;

		// A description of this room for generating a map.  Can be set with the FileSettings.xml file of type ShowMedia
		// or through ShowMedia's CreateMedia() function.
		public string description;

		// The constructor
		// MacroRoom
		// PRE
		// macro is the name of the macro scene to run upon entry of this room.  
		// description is a short description used in the showing of a map
		// POST
		// A MacroRoom of the type Macro is initialized
		public MacroRoom(FeedbackType feedback, string macro, string description): base(macro, feedback)
		{
			// The macro name is also passed to the base as the room's presentation.
			this.macro = macro;
			this.description = description;
		}

	};

	[Serializable]
	public class QuestionRoom: Room
	{
		// the text of the question to ask
		public string question;

		// the answer array length should be the number of answers
		public string[] answer;

		// comment array length should be the number of comments, which should be the same as the number of answers. 
		// Comments like Correct! or Incorrect! should be added so the user has immediate feedback.
		public string[] comment;

		// the array of correct answers must be declared like {1, 3, 0, 0}, where all answer choices that are correct are indicated
		// in the array, and all others are zeroes.  So if answers 1, 3, and 4 are correct, the array should be {0, 1, 3, 4}.
		public int[] correct;


		public QuestionRoom( FeedbackType feedback, string question, string[] answer, string[] comment, int[] correct)
			:base(question, feedback)
		{
			// The question text is also passed to the base as the room's presentation.
			this.question = question;
			this.answer = answer;
			this.comment = comment;
			this.correct = correct;
		}

	};
#endregion

#region PictureBook
	[Serializable]
	public class PictureBookRoom: Room
	{
		// the file name to open and display upon entry of this room
		public string fileName;

		// A description of this room for generating a map.  Can be set with the FileSettings.xml file of type ShowMedia
		// or through ShowMedia's CreateMedia() function.
		public string description;

		//text and picture frame position
		public int xPos;
		public int yPos;

		// The constructor
		// PictureBookRoom
		// PRE
		// fileName is the name of a media file to show upon entry of this room
		// presentation is the name of the media object to show upon entry of this room.  Can be just sound.
		// POST
		// A PictureBookRoom is initialized
		public PictureBookRoom(string presentation, FeedbackType feedback, string fileName, string description, int xPos, int yPos): base(presentation, feedback)
		{
			this.fileName = fileName;
			this.description = description;
			this.xPos = xPos;
			this.yPos = yPos;
		}
	};
#endregion

#region LANTARO
	[Serializable]
	public class LantaroRoom: Room
	{
		public EventType roomEvent;
		public string onConfirm;
		public string onReturn;
		public string fileName;
		public string parameter;
		public string swsFile;
		/// <summary>
		/// OptionalField lets rooms serialized before this field existed still load, leaving the
		/// field unset by the data.
		/// </summary>
		[OptionalField]
		public string textToRTB;

		[OptionalField]
		public string pictureFile = "";

		/// <summary>
		/// These layout fields are protected and reached through the properties below; old data
		/// without them leaves default enum and numeric values, not these initializers.
		/// </summary>
		[OptionalField]
		protected ContentAlignment textAlignment = ContentAlignment.MiddleLeft;
		[OptionalField]
		protected int textSizePercent = 40;
		[OptionalField]
		protected LantaroGridItemImageFormEnum imageForm = LantaroGridItemImageFormEnum.JaggedEllipse;
		[OptionalField]
		protected bool showText = true;

		public ContentAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; }
		}
		public int TextSizePercent
		{
			get { return textSizePercent; }
			set 
			{ 
				// Only 0 to 100 inclusive is accepted; the field itself is not range-checked when
				// it comes from deserialization.
				if (value<0 || value>100) 
					throw new ArgumentOutOfRangeException("TextSizePercent", "Must be between 0 and 100");
				textSizePercent = value; 
			}
		}

		public LantaroGridItemImageFormEnum ImageForm
		{
			get { return imageForm; }
			set { imageForm = value; }
		}

		public bool ShowText
		{
			get { return showText; }
			set { showText = value; }
		}

		/// <summary>
		/// Chains to the full constructor with empty text and picture file.
		/// </summary>
		public LantaroRoom(string presentation, FeedbackType feedback, EventType roomEvent, 
			string onConfirm, string onReturn, string fileName,
			string parameter, string swsFile): this(presentation, feedback, roomEvent, 
													onConfirm, onReturn, fileName, parameter, swsFile, "", "")
        {}

        /// <summary>
        /// Chains to the full constructor with an empty picture file.
        /// </summary>
        public LantaroRoom(string presentation, FeedbackType feedback, EventType roomEvent, 
            string onConfirm, string onReturn, string fileName,
            string parameter, string swsFile, string textToRTB): this(presentation, feedback, roomEvent, 
                onConfirm, onReturn, fileName, parameter, swsFile, textToRTB, "")
        {}

        public LantaroRoom(string presentation, FeedbackType feedback, EventType roomEvent, 
                           string onConfirm, string onReturn, string fileName,
                           string parameter, string swsFile, string textToRTB, string pictureFile)
			:base(presentation, feedback)
		{
			this.roomEvent = roomEvent;
			this.onConfirm = onConfirm;
			this.onReturn = onReturn;
			this.fileName = fileName;
			this.parameter = parameter;
			this.swsFile = swsFile;
			this.textToRTB = textToRTB;
            this.pictureFile = pictureFile;
		}
	};
#endregion


}
