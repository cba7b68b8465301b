/*
 * Values 0 to 3 for ITextToSpeechSettings.InputCharOutput; NotDefined is the default.
 */
namespace Fenvitra.TextToSpeech.Enums
{
    public enum InputCharOutputSettingsEnum : int
    {
        NotDefined,
        TextToSpeech,
        SoundMale,
        SoundFemale
    }
}
