/*
 * Storage for ITextToSpeechSettings; LoadTTSSettings fills a settings object the caller supplies
 * rather than returning one.
 */
namespace Fenvitra.TextToSpeech.Interfaces
{
    public interface ITTSDataAccess
    {
        bool FileExists(string filename);
        void SaveTTSSettings(string filename, ITextToSpeechSettings settings);
        void LoadTTSSettings(string filename, ITextToSpeechSettings settings);
    }
}
