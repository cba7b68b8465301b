using System.Collections;

namespace Fenvitra.Conversation.Interfaces
{
	/// <summary>
	/// A conversation: its pages, each an IConversationPage.
	/// </summary>
	public interface IConversationPageCollection
	{
		ArrayList ConversationPages { get; }
	}

	/// <summary>
	/// One page of a conversation, with its controls (IConversationPageControl).
	/// </summary>
	public interface IConversationPage
	{
		IEnumerable Controls { get; }
	}

	/// <summary>
	/// A control of a conversation page; its Type tells which of the interfaces below it also has.
	/// </summary>
	public interface IConversationPageControl
	{
		string Text { get; }
		Fenvitra.Conversation.ConversationPageControlTypeEnum Type { get; }
	}

	/// <summary>
	/// A choice button: links to another page and plays back a text.
	/// </summary>
	public interface ILinkConversationPageControl : IConversationPageControl
	{
		string TextToPlayback { get; }
	}

	/// <summary>
	/// A button that plays back a text.
	/// </summary>
	public interface IPlayBackConversationPageControl : IConversationPageControl
	{
		string TextToPlayback { get; }
	}
}
