namespace Fenvitra.TextToSpeech.Interfaces.General
{
    /// <summary>
    /// Unlike the file and text object interfaces, this one does not extend IFenvitraSentenceObject.
    /// </summary>
    public interface IFenvitraSentenceLinkObject
    {
        IFenvitraSentenceLink Link { get; set; }
    }
}
