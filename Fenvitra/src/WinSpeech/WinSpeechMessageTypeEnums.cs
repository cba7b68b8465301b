namespace Fenvitra.WinSpeech.Enums
{
	/// <summary>
	/// What kind of text the v2 speech client is given; the speech program decides from its
	/// settings whether and how to speak each kind. WinSpeechPipeServerService.ToMessage gives the
	/// wsMessages.mMessages code that each one is sent as.
	/// </summary>
	public enum WinSpeechMessageTypeEnums
	{
		MessageTypeNone,
		MessageTypeLowPriority,
		MessageTypeMediumPriority,
		MessageTypeHighPriority,
		MessageTypeHighestPriority,
		Char,
		CharM,
		CharF,
		Word,
		Sentence,
		Edit,
		Text,
		Content,
		INFORMATION,
		CheckStatus,
		FirstInList,
		INCHAR,
		ONCHAR,
		NAMEORTIME,
		WORDORCHAR,
		READWORDORCHAR,
		READBOLDWORDORCHAR,
		READWORDINCHARS,
		READROW,
		READSENTENCE,
		READLATESTSENTENCE,
		READSTRING,
		READBLOCK,
		MSG_TYPE_PLAY_CHARACTER,
		MSG_TYPE_PLAY_WORD,
		MSG_TYPE_PLAY_SPELLWORD,
		MSG_TYPE_PLAY_SENTENCE,
		MSG_TYPE_PLAY_EDIT,
		MSG_TYPE_PLAY_MOVEWORD,
		MSG_TYPE_PLAY_BLOCKWORD,
		MSG_TYPE_PLAY_ROW,
		MSG_TYPE_PLAY_MOVESENTENCE,
		MSG_TYPE_PLAY_READSENTENCE,
		MSG_TYPE_PLAY_BLOCKSENTENCE,
		MSG_TYPE_PLAY_TEXT,
		MSG_TYPE_PLAY_HOVER,
		MSG_TYPE_PLAY_COMAND,
		WM_WINSPEECH_NORMAL,
		GeneralService,
		MouseTooltip,
		ListItemshort,
		FrmCustomFileDialog,
		NotificationMessage,
		SpeakLogAllButHomeAndConfirm
	}

	/// <summary>The beeps the v2 screens ask for; the same values as Fenvitra.BeepStyle.</summary>
	public enum BeepStyle
	{
		NoBeep,
		FirstInList
	}
}
