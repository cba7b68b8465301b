using SpeechLib;

namespace Fenvitra.TextToSpeech
{
	public partial class TTSService
	{
		/// <summary>
		/// Creates the voice that the service speaks with and subscribes to the engine's events.
		/// </summary>
		void InitVoices()
		{
			spVoice = new SpVoice();
			spVoice.StartStream += spVoice_StartStream;
			spVoice.EndStream += spVoice_EndStream;
			spVoice.Word += spVoice_Word;
			spVoice.VoiceChange += spVoice_VoiceChange;
			spVoice.Viseme += spVoice_Viseme;
			spVoice.Phoneme += spVoice_Phoneme;
		}
	}
}
