/*
 * Persists text-to-speech settings to a file as the raw bytes the settings object produces, and
 * loads them by passing the whole file back to it. The byte layout is decided entirely by the
 * settings implementation.
 */
using System.Text;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.General;
using System.IO;
using NAudio.Wave;
using System.Windows.Forms;

namespace Fenvitra.TextToSpeech
{
    public class TTSDataAccess : ITTSDataAccess
    {
        public bool FileExists(string filename)
        {
            return File.Exists(filename);
        }

        public TTSDataAccess()
        {
        }

        public void SaveTTSSettings(string filename, ITextToSpeechSettings settings)
        {
            FileStream stream = null;
            BinaryWriter writer = null;
            try
            {
                // FileMode.Create truncates an existing file, so if GetBytes throws the file is
                // left empty.
                stream = new FileStream(filename, FileMode.Create);
                writer = new BinaryWriter(stream);
                writer.Write(settings.GetBytes());
            }
            finally
            {
                // The writer is closed first so its buffered bytes are flushed before the stream
                // is released.
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
        }

        public void LoadTTSSettings(string filename, ITextToSpeechSettings settings)
        {
            // Reads the whole file at once. A missing or unreadable file throws here, as on
            // save.
            var binFile = File.ReadAllBytes(filename);
            settings.SetFromBytes(binFile);
        }
    }
}
