using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fenvitra.Conversation.Interfaces;

namespace Fenvitra.Conversation
{
	public enum ConversationPageControlTypeEnum { ChoiceButton, PlayBackButton }

	/// <summary>
	/// The pages of a conversation, stored in a .cpc file (serialized with the BinaryFormatter, as
	/// the library's other lists).
	/// </summary>
	[Serializable]
	public class ConversationPageCollection : IConversationPageCollection
	{
		private ArrayList conversationPages = new ArrayList();

		public ArrayList ConversationPages
		{
			get { return conversationPages; }
		}

		public static IConversationPageCollection FromFile(string filename)
		{
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				return (IConversationPageCollection)new BinaryFormatter { Binder = new Utilities.ListBinder() }.Deserialize(fs);
			}
		}
	}
}
