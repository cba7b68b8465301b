using System;

namespace Fenvitra
{
	/// <summary>
	/// A class represinting a selectable language
	/// </summary>
	[Serializable]
	public class ProgramLanguage
	{

		/// <summary>
		/// The name of the language
		/// </summary>
		public string LanguageName
		{
			get { return languageName; }
		}

		/// <summary>
		/// The term code for the language, 
		/// e.g. "en-US"
		/// </summary>
		public string LanguageTerm
		{
			get { return languageTerm; }
		}

		// Variables 
		private string languageName = "";
		private string languageTerm = "";

		/// <summary>
		/// Creates a new progrem language with the provided
		/// settings
		/// </summary>
		/// <param name="languageName">The readable name of the language</param>
		/// <param name="languageTerm">THe term code of the language</param>
		public ProgramLanguage( string languageName ,string languageTerm )
		{
			// Both values are fixed after construction, since the properties have no setters.
			this.languageName = languageName;
			this.languageTerm = languageTerm;
		}

		/// <summary>
		/// Returns the languagename as a string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// List and combo controls show an item's ToString, so they display the readable name
			// rather than the term code.
			return LanguageName;
		}

	}


}
