using System;

namespace Fenvitra.TrueFalse
{
	/// <summary>
	/// Can store one true false statement.
	/// </summary>
	[Serializable()]
	public class TrueFalseStatement
	{
		public string StatementText
		{
			set { statementText = value; }
			get { return statementText; }
		}

		public bool StatementTrue
		{
			set { statementTrue = value; }
			get { return statementTrue; }
		}

		/// <summary>
		/// Starts as an empty string so a statement built without text never reads as null.
		/// </summary>
		private string statementText = "";
		private bool statementTrue = false;

		/// <summary>
		/// Create an statement with certain values
		/// </summary>
		/// <param name="statementText">The statement text</param>
		/// <param name="statementTrue">If statement is true</param>
		public TrueFalseStatement(string statementText, bool statementTrue)
		{
			// Assigns through the properties, so the setters apply to construction as well.
			StatementText = statementText;
			StatementTrue = statementTrue;
		}
	}
}
