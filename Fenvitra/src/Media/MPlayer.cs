/*
 * Plays, records and saves audio by sending Windows MCI command strings through winmm's
 * mciSendString. Every command targets the single alias CurrentFile, so opening a file, starting a
 * recording or querying a length replaces whatever was open before. isOpen and isRecorder track
 * whether the alias is held and whether it is a recording device. A recording runs from
 * StartRecording to StopRecording, which saves it to the remembered fileName; PlayRecorded and
 * SaveRecording then reopen that file. Status replies come back as text and are parsed to numbers,
 * with 0 used when parsing fails. MPlayList is a plain list of file paths.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace Fenvitra.Media
{
	public class MPlayer
	{
		#region Various needed variables
			/// <summary>
			/// When a StringBuilder is passed, it receives the text reply, up to the given length;
			/// the fourth argument is 0 in every call.
			/// </summary>
			[DllImport("winmm.dll")]
			private static extern long mciSendString( string strCommand, StringBuilder strReturn, int iReturnLength, int bla);

            /// <summary>
            /// Forward adds this many position units to the current position and Rewind subtracts
            /// them.
            /// </summary>
            private int seekSpeed = 5000;
			private bool isOpen = false;
            private bool isRecorder = false;
            private string fileName = "";
            /// <summary>
            /// Play and PlayRecorded multiply the speed the device currently reports by this
            /// factor. A reported speed of 1000 with factor 1.5 is set to 1500, and a second Play
            /// then reads 1500 and sets 2250.
            /// </summary>
            private double speedFactor = 1.0;

            public int SeekSpeed { get { return seekSpeed; } set { seekSpeed = value; } }
            public double SpeedFactor { get { return speedFactor; } set { speedFactor = value; } }
		#endregion

		public MPlayer()
		{

		}

		public void Open( string fileName )
		{
			// The path is quoted so that names with spaces reach MCI as one argument.
			string command = "open \"" + fileName + "\" type mpegvideo alias CurrentFile";
			mciSendString(command, null, 0, 0);
			command = "set CurrentFile time format hms";
			isOpen = true;
			isRecorder = false;
		}

		public void Close()
		{
			string command = "close CurrentFile";
			mciSendString(command, null, 0, 0);
			isOpen = false;
        }

		public bool Play()
		{
			// Returns false without sending anything when nothing is open.
			if(isOpen)
			{
				int bufferSize = 128;
            
				System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
				mciSendString("status CurrentFile speed", sb, bufferSize, 0);
				string tmpTicks = sb.ToString();
                if (tmpTicks == "") tmpTicks = "0";
				double ticks = Convert.ToDouble(tmpTicks);
                ticks *= speedFactor;
                // Convert.ToInt32 rounds to the nearest integer, with halves going to even: 1000 ×
                // 0.75 gives 750, and 2.5 gives 2.
                int goticks = Convert.ToInt32(ticks);
				
				string command = "set CurrentFile speed " + goticks.ToString();
				mciSendString(command, null, 0, 0);
			
				command = "play CurrentFile";
				mciSendString(command, null, 0, 0);
			
				return true;
			}
			else
				return false;
		}

		public void Stop()
		{
			string command = "stop CurrentFile";
			mciSendString(command, null, 0, 0);

			// Seeking back to the start means the next Play begins at the beginning, not where
			// playback stopped.
			command = "seek CurrentFile to start";
			mciSendString(command, null, 0, 0);
		}

		public void Resume()
		{
			string command = "resume CurrentFile";
			mciSendString(command, null, 0, 0);
		}

		public void Pause()
		{
			string command = "pause CurrentFile";
			mciSendString(command, null, 0, 0);
		}

        public void Forward()
        {
            // "play from" also starts playback when the device is paused. With position 58000,
            // length 60000 and seekSpeed 5000, the target of 63000 is clamped to 60000.
            int curPos = GetPosition() + seekSpeed;
            if(curPos > GetLength()) curPos = GetLength();
			string command = "play CurrentFile from " + curPos;
			mciSendString(command, null, 0, 0);
        }

        public void Rewind()
        {
            int curPos = GetPosition() - seekSpeed;
            // With position 3000 and seekSpeed 5000, the target of -2000 is clamped to 0.
            if(curPos < 0) curPos = 0;
			string command = "play CurrentFile from " + curPos;
			mciSendString(command, null, 0, 0);
        }

		public void SetVolume( int volume )
		{
			// The input is scaled by 10 and clamped to 1..1000: 55 gives 550, 150 gives 1000, and
			// 0 or less gives 1.
			int setTo = 10 * volume;
			if(setTo > 1000)
                setTo = 1000;
            else if(setTo < 1)
                setTo = 1;

            string command = "setaudio CurrentFile volume to " + setTo;
			mciSendString(command, null, 0, 0);
		}

        public void OpenNew()
        {
            string command = "";
            // The alias must be closed before it can be opened again, so an open player or
            // recorder is closed first.
            if(isOpen)
            {
                command = "close CurrentFile";
			    mciSendString(command, null, 0, 0);
            }
            
            command = "open new type waveaudio alias CurrentFile";
            mciSendString(command, null, 0, 0);

            // 16-bit stereo PCM at 11025 Hz: bytespersec is 11025 × 2 channels × 2 bytes = 44100,
            // and alignment is 2 × 2 = 4. The wait flag makes the call block until the format is
            // applied.
            command = "set CurrentFile format tag pcm bitspersample 16 samplespersec 11025 channels 2 bytespersec 44100 alignment 4 wait";
            mciSendString(command, null, 0, 0);

            isOpen = true;
            isRecorder = true;
        }

        public void StartRecording(string fileName)
        {
            // The file name is kept for StopRecording, PlayRecorded and SaveRecording, which use
            // it later.
            this.fileName = fileName;
			string command = "";
            // Opens a new recording device unless a recording device is already open; an open
            // playback file is replaced.
            if(!isOpen || !isRecorder) OpenNew(); 

            // Cueing for input prepares the device before record starts capturing.
            command = "cue CurrentFile input";
			mciSendString(command, null, 0, 0);

            command = "record CurrentFile";
			mciSendString(command, null, 0, 0);
        }

        /// <summary>
        /// Expects that StopRecording has already saved the file. It closes the alias, reopens the
        /// saved file for playback, and applies the same speed scaling as Play.
        /// </summary>
        public void PlayRecorded()
        {
            string command;
            if(isOpen)
            {
                command = "close CurrentFile";
			    mciSendString(command, null, 0, 0);
            }

            command = "open \"" + fileName + "\" type mpegvideo alias CurrentFile";   
            mciSendString(command, null, 0, 0);
            isOpen = true;
            isRecorder = false;

            int bufferSize = 128;
            
			System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
			mciSendString("status CurrentFile speed", sb, bufferSize, 0);
			string tmpTicks = sb.ToString();
            if (tmpTicks == "") tmpTicks = "0";
			double ticks = Convert.ToDouble(tmpTicks);
            ticks *= speedFactor;
            int goticks = Convert.ToInt32(ticks);

			command = "set CurrentFile speed " + goticks.ToString();
			mciSendString(command, null, 0, 0);
			
            command = "play CurrentFile";
			mciSendString(command, null, 0, 0);
        }

        public void StopRecording()
        {
			string command = "stop CurrentFile";
			mciSendString(command, null, 0, 0);
            // The order is fixed: the device must be stopped and still open to save its contents,
            // and it is closed only after saving.
            command = "save CurrentFile \"" + fileName + "\"";
            mciSendString(command, null, 0, 0);
            command = "close CurrentFile";
			mciSendString(command, null, 0, 0);
            // isRecorder stays true after this, but StartRecording also checks isOpen, so the next
            // recording opens a new device.
            isOpen = false;
        }

        /// <summary>
        /// Opens the file saved under fileName and saves it again as recordingName. Any open player
        /// or recorder is closed first, and nothing is left open afterwards.
        /// </summary>
        public void SaveRecording(string recordingName)
        {
            string command;

            if(isOpen)
            {
                command = "close CurrentFile";
			    mciSendString(command, null, 0, 0);
            }

            command = "open \"" + fileName + "\" type mpegvideo alias CurrentFile";           
            mciSendString(command, null, 0, 0);

            command = "save CurrentFile \"" + recordingName + "\"";
            mciSendString(command, null, 0, 0);
            
            command = "close CurrentFile";
			mciSendString(command, null, 0, 0);
            isOpen = false;
        }

        public void Restart()
        {
        }

        public int GetLength( string filename )
        {
            string command;
            // Querying another file takes over the shared alias, so current playback or recording
            // is ended and isOpen is false on return.
            if(isOpen)
            {
                command = "close CurrentFile";
			    mciSendString(command, null, 0, 0);
            }

            command = "open \"" + filename + "\" type mpegvideo alias CurrentFile";           
            mciSendString(command, null, 0, 0);

			int bufferSize = 128;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
			mciSendString("status CurrentFile length", sb, bufferSize, 0);
			string rtn = sb.ToString();
			int leeg = 0;
            // A reply that is empty or not a whole number leaves the result at 0.
            try
            {
                leeg = Convert.ToInt32(rtn);
            }
            catch{}

            command = "close CurrentFile";
			mciSendString(command, null, 0, 0);
            isOpen = false;

			return leeg;
        }

        /// <summary>
        /// Reads the length of whatever is open under the alias, in the device's time format; the
        /// result is 0 when nothing is open or the reply does not parse.
        /// </summary>
        public int GetLength()
        {
			int bufferSize = 128;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
			mciSendString("status CurrentFile length", sb, bufferSize, 0);
			string rtn = sb.ToString();
			int leeg = 0;
            try
            {
                leeg = Convert.ToInt32(rtn);
            }
            catch{}

			return leeg;
        }

        /// <summary>
        /// Forward and Rewind use this value; it is 0 when nothing is open or the reply does not
        /// parse.
        /// </summary>
        public int GetPosition()
        {
			int bufferSize = 128;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
			mciSendString("status CurrentFile position", sb, bufferSize, 0);
			string rtn = sb.ToString();
			int leeg = 0;
            try
            {
                leeg = Convert.ToInt32(rtn);
            }
            catch{}

			return leeg;
        }

        public string GetStatus()
        {
			int bufferSize = 128;
          
			System.Text.StringBuilder sb = new System.Text.StringBuilder(bufferSize);
            mciSendString("status CurrentFile mode", sb, bufferSize, 0);
            // Returns the raw mode text from MCI without parsing it; it is empty when there is no
            // reply.
            return sb.ToString();
        }
    }

    public class MPlayList
    {
        /// <summary>
        /// Paths are stored as given, duplicates included, in the order they were added.
        /// </summary>
        private ArrayList list = new ArrayList();
        
        public MPlayList()
        {
        }
        
        ~MPlayList()
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i] = "";
            }
            list.Clear();
        }

        public void AddToList(string file)
        {
            list.Add(file);
        }

        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        /// <summary>
        /// Gives only the last part of the path, without its directory; FileInfo does not need the
        /// file to exist. An index outside 0..Count-1 throws from the ArrayList.
        /// </summary>
        public string GetName(int index)
        {
            System.IO.FileInfo file = new System.IO.FileInfo((string)list[index]);
            return file.Name;
        }

        public string GetFullName(int index)
        {
            return (string)list[index];
        }
    }
}
