using System.IO;

namespace Fenvitra.Media
{
	//------------------------------------------------------------------
	// WaveHeader class 
	//-------------------------------------------------------------------
	internal class WaveHeader
	{
		/// <summary>
		/// These defaults give 44100 Hz, 16-bit, mono PCM. Only Stereo and NoOfSamples can be
		/// changed.
		/// </summary>
		private bool stereo=false; // Mono by default
		private int sampleRate    = 44100; // Default to 44100Hz
		private int bitsPerSample = 16;	   // Currently we only support 16bits recordings in this class
		private int noOfSamples = 0;

		#region Constructors
		public WaveHeader()
		{


		}
	
		#endregion Constructors
		public bool Stereo {
			get { return stereo; }
			set { stereo = value; }
		}

		public int NoOfSamples {
			get { return noOfSamples; }
			set { noOfSamples = value; }
		}

		public int Size {
			get { 
				if (this.stereo) { 
					// The RIFF chunk size is the 44-byte header plus the data, minus the 8 bytes
					// of "RIFF" and the size field. For example, 1000 stereo samples give 44 +
					// 2*16*1000/8 - 8 = 4036.
					return 44 + 2 * this.bitsPerSample * this.noOfSamples / 8 - 8; // Stereo
				} else { 
					return 44 + this.bitsPerSample * this.noOfSamples / 8 - 8; // Default to mono
				}
			}
		}

		/// <summary>
		/// This writes the 44-byte canonical PCM WAV header in little-endian order. NoOfSamples
		/// must be set beforehand, since both length fields depend on it.
		/// </summary>
		public void WriteHeader(BinaryWriter writer) {
			short numberOfChannels=1;
		
			if (this.stereo) {
					numberOfChannels = 2;
			}
		
			//see wav format for more info about is
			writer.Write((int)0x46464952);	// RIFF
			int header_size = 44 + numberOfChannels * this.bitsPerSample * this.noOfSamples / 8 - 8;
			writer.Write((int)header_size);					// File length minus first 8 bytes RIFF describer
			writer.Write((int)0x45564157);	// WAVE
			writer.Write((int)0x20746D66);	// "fmt "
			writer.Write((int)16);			// Format length
			writer.Write((short)1);			// Audio format 1=PCM,6=mulaw,7=alaw,     257=IBM Mu-Law, 258=IBM A-Law, 259=ADPCM
			writer.Write(numberOfChannels);  // Number of channels 1=Mono 2=Stereo
			writer.Write(this.sampleRate);    // Sample rate
			// This is the number of bytes per sample frame: 2 for mono and 4 for stereo at 16
			// bits.
			short block_align = (short)(this.bitsPerSample/8*numberOfChannels);
			int av_bytes_sec =  this.sampleRate * block_align;
			writer.Write(av_bytes_sec);                        // for buffer estimation
			writer.Write(block_align);					// Block align
			writer.Write((short)this.bitsPerSample);     // Sample bits
			writer.Write((int)0x61746164);	// "data"
			// data length:
			writer.Write((int)(numberOfChannels*this.noOfSamples*this.bitsPerSample/8)); // Data length 
		}

	}
}
