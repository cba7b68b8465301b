using System;
using Fenvitra.TextCreator;

namespace Fenvitra.Communication
{
	/// <summary>
	/// SpeakThread for WinSpeechFootnoteService: speaks a FootnoteText, and reports a question's
	/// answer together with the footnote text and the question file it came from.
	/// </summary>
	public class SpeakThreadFootnote : SpeakThread
	{
		public new delegate void AfterExecuteQuestionHandler(string feedback, FootnoteText fTxt, int start, int length, string filename);
		public new event AfterExecuteQuestionHandler AfterExecuteQuestion;

		private FootnoteText footnoteText;

		public SpeakThreadFootnote(IntPtr owner, IntPtr winspeechWindow, string userName)
			: base(owner, winspeechWindow, userName, null, null)
		{
		}

		public void SpeakText(FootnoteText fTxt, int startIndex, wsMessages.mMessages msg, bool speakAllSections)
		{
			footnoteText = fTxt;
			SpeakText(fTxt.Text.Substring(startIndex), startIndex, msg, speakAllSections);
		}

		protected override void OnQuestionAnswered(string answer, int start, int length, string fileName)
		{
			if (AfterExecuteQuestion != null) AfterExecuteQuestion(answer, footnoteText, start, length, fileName);
		}
	}
}
