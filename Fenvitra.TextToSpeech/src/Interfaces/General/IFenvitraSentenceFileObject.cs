/*
 * A sentence part naming a file. IFenvitraSentenceObject resolves through the enclosing Interfaces
 * namespace.
 */
namespace Fenvitra.TextToSpeech.Interfaces.General
{
    public interface IFenvitraSentenceFileObject : IFenvitraSentenceObject
    {
        string Filename { get; set; }
    }
}
