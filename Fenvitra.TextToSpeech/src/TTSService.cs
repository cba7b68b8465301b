/*
 * Speaks text asynchronously through a SAPI SpVoice, and plays beeps and linked .wav or .mp3 files
 * through an NAudio WaveOut device, one queued piece at a time. Speak splits the text at '.', '!'
 * and '?' into sentences, queues the parts of the first sentence and hands the first part to
 * ReaderSpeak. spVoice_EndStream handles a finished piece: it removes the piece and starts the
 * next one, and it moves on to later sentences only when speakAll was given. When nothing is left,
 * an optional completion beep plays and a WinForms timer raises SpeakCompleted on a later tick.
 * The shared flags isTalking, playingBeep, speachAborted and aborting tie these paths together,
 * and ReaderStop pumps the message loop until that timer has run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Speech.Synthesis;
using SpeechLib;
using System.Threading; 
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;
using Fenvitra.TextToSpeech.Exceptions;
using NAudio.Wave;
using Fenvitra.TextToSpeech.Settings;
using Fenvitra.TextToSpeech.TTSEventArgs;
namespace Fenvitra.TextToSpeech
{
	public partial class TTSService:ITTSService
	{
		/// <summary>
		/// Gates WriteToConsole; while it is false, every trace message is dropped.
		/// </summary>
		bool OutputToConsole=false;
		/// <summary>
		/// Length of the piece now being spoken; spVoice_EndStream adds it to currentSelectionStart
		/// so that the next piece's word offsets land after this one in the text box.
		/// </summary>
		int textToSpeakLength = 0;
		/// <summary>
		/// Set by ReaderStop so the end handlers neither advance the queue nor play the completion
		/// beep; they clear it again once they have run.
		/// </summary>
		bool speachAborted = false;
		/// <summary>
		/// The plain text of each piece passed to ReaderSpeak since the last fresh start, joined
		/// together; SpeakLatest replays it.
		/// </summary>
		string latestStringSpoken = "";
		List<IFenvitraSentenceLink> latestLinkList= new List<IFenvitraSentenceLink>();		
		string activeVoiceName="";
		string beep1Filename="";
		string beep2Filename="";
		string beep3Filename="";
		string beep4Filename="";
		string beep5Filename="";
		/// <summary>
		/// True while speech or file playback runs; the Speak overloads check it to decide whether
		/// to call ReaderStop first.
		/// </summary>
		private bool isTalking;
		public bool IsTalking
		{
			get
			{
				return isTalking;
			}
		}
		private bool speakAllSentences = false;
		/// <summary>
		/// Moves SpeakCompleted and the clearing of aborting to a later tick of the UI message
		/// loop, so spVoice_EndStream returns first; the wait loop in ReaderStop depends on that
		/// tick.
		/// </summary>
		System.Windows.Forms.Timer tmrOnEndStream = new System.Windows.Forms.Timer();
		System.Windows.Forms.Timer tmrPlayBeep = new System.Windows.Forms.Timer();
		/// <summary>
		/// Tells audioOutput_PlaybackStopped whether WaveOut just finished a beep, which chains or
		/// ends, or a linked audio piece, which advances the speech queue.
		/// </summary>
		bool playingBeep = false;
		/// <summary>
		/// Second file of a double beep, played once the first stops; empty when no second file is
		/// pending.
		/// </summary>
		string nextBeepFileName = "";
		BeepStyles beepStyle = BeepStyles.NoBeep;
		private SpVoice spVoice;
		ITextToSpeechSettings settings = new TextToSpeechSettings();
		bool updateCursorPosition = false;
		string currentTextToSpeak = "";
		IWavePlayer waveOutDevice;
		AudioFileReader audioFileReader;
		string fileToPlay = "";
		/// <summary>
		/// Set by ReaderStop when it stopped speech rather than a beep; ReaderStop spins until
		/// TmrOnEndStream_Tick clears it.
		/// </summary>
		bool aborting = false;
		/// <summary>
		/// Text box offset where the current piece begins; word offsets from the engine are
		/// relative to the piece and are added to it.
		/// </summary>
		int currentSelectionStart = 0;
		TextBoxBase currentTextBox = null;
		/// <summary>
		/// Sentences still queued; index 0 is the sentence whose parts are being spoken.
		/// </summary>
		List<IFenvitraSentence> sentencesToSpeak = new List<IFenvitraSentence>();
		/// <summary>
		/// Parts of the current sentence still to finish; index 0 is the part being spoken or
		/// played.
		/// </summary>
		List<IFenvitraSentenceObject> sentenceObjectsToSpeak = new List<IFenvitraSentenceObject>();

		public string ActiveVoiceName
		{
			get
			{
				return activeVoiceName;
			}

			set
			{
				activeVoiceName = value;
			}
		}

		public string Beep1Filename
		{
			get
			{
				return beep1Filename;
			}

			set
			{
				beep1Filename = value;
			}
		}

		public string Beep2Filename
		{
			get
			{
				return beep2Filename;
			}

			set
			{
				beep2Filename = value;
			}
		}

		public string Beep3Filename
		{
			get
			{
				return beep3Filename;
			}

			set
			{
				beep3Filename = value;
			}
		}

		public string Beep4Filename
		{
			get
			{
				return beep4Filename;
			}

			set
			{
				beep4Filename = value;
			}
		}

		public string Beep5Filename
		{
			get
			{
				return beep5Filename;
			}

			set
			{
				beep5Filename = value;
			}
		}

		/// <summary>
		/// Only beep 1 is set, so the beep styles that start with file 2, 3 or 4 find no file and
		/// play nothing.
		/// </summary>
		public TTSService(string beep1Filename): this (beep1Filename, "", "", "", "") { }

		public TTSService(string beep1Filename, string beep2Filename, string beep3Filename, string beep4Filename, string beep5Filename)
		{
			this.beep1Filename = beep1Filename;
			this.beep2Filename = beep2Filename;
			this.beep3Filename = beep3Filename;
			this.beep4Filename = beep4Filename;
			this.beep5Filename = beep5Filename;
			// The timers and the playback handler are wired before InitVoices, and the voice and
			// speaking members below use spVoice.
			tmrOnEndStream.Tick += new EventHandler(TmrOnEndStream_Tick);
			tmrPlayBeep.Tick += new EventHandler(TmrPlayBeep_Tick);
			waveOutDevice = new WaveOut();
			// NAudio raises PlaybackStopped both at the end of a file and after Stop(), so both
			// kinds of stop come through here.
			waveOutDevice.PlaybackStopped += audioOutput_PlaybackStopped;
			InitVoices();
		}

		void TmrPlayBeep_Tick(object sender, EventArgs e)
		{
			// Disabling first makes each enable of the timer play the beep once.
			tmrPlayBeep.Enabled = false;
			PlayBeep(beepStyle);
		}

		void TmrOnEndStream_Tick(object sender, EventArgs e)
		{
			// Clearing aborting last releases a ReaderStop that is waiting in its DoEvents loop.
			OnSpeakCompleted(new SPVoice_SpeakCompletedEventArgs(-1, -1));
			tmrOnEndStream.Enabled = false;
			aborting = false;
		}

		void WriteToConsole(string str)
		{
			if (OutputToConsole) System.Console.WriteLine(str);
		}

		void audioOutput_PlaybackStopped(object sender, StoppedEventArgs e)
		{
			WriteToConsole("PlaybackStopped Begin");
			if (playingBeep)
			{
				// Second half of a double beep; PlayFile runs before the name is cleared, so the
				// next stop finds it empty and ends the chain.
				if (!string.IsNullOrEmpty(nextBeepFileName))
				{
					PlayFile(nextBeepFileName);
					nextBeepFileName = "";
				}
				else
				{
					playingBeep = false;
					// Speech started while the beep played keeps its talking state.
					if (sentenceObjectsToSpeak.Count == 0) isTalking = false;
				}
			}
			else
			{
				// A linked audio piece ended, so the queue advances the same way as when spoken
				// text finishes.
				spVoice_EndStream(0, 0);
				WriteToConsole("PlaybackStopped End");
			}			
		}

		private void CloseWaveOut()
        {
			// The device is stopped before the reader is disposed, so playback no longer reads
			// from the reader.
			if (waveOutDevice != null)
			{
				waveOutDevice.Stop();
			}
			if (audioFileReader != null)
			{
				// this one really closes the file and ACM conversion
				audioFileReader.Dispose();
				audioFileReader = null;
			}
			if (waveOutDevice != null)
			{
				waveOutDevice.Dispose();
				waveOutDevice = null;
			}
        }

		~TTSService()
		{
			// Clears this instance's voice; every instance has its own, so the others keep theirs.
			if (spVoice != null) spVoice = null;
			// Releases the WaveOut device and the file reader when the instance is collected.
			CloseWaveOut();
		}

		void PlayBeep(BeepStyles beepStyle)
		{
			// playingBeep is set before playing so the coming PlaybackStopped counts as a beep.
			// FirstInList uses beep 3, InTheMiddleOfList beep 2 and LastInList beep 4. Each Double
			// style plays the same file and then beep 1 through nextBeepFileName. If the first
			// file is missing, nothing plays and no second file is queued.
			playingBeep = true;
			switch (beepStyle)
			{
				case BeepStyles.NoBeep:
					playingBeep = false;
					break;
				case BeepStyles.FirstInList:					
					if (File.Exists(Beep3Filename))
					{
						PlayFile(Beep3Filename);
					}
					break;
				case BeepStyles.InTheMiddleOfList:					
					if (File.Exists(Beep2Filename))
					{
						PlayFile(Beep2Filename);
					}
					break;
				case BeepStyles.LastInList:					
					if (File.Exists(Beep4Filename))
					{
						PlayFile(Beep4Filename);
					}
					break;
				case BeepStyles.DoubleFirstInList:
					if (File.Exists(Beep3Filename))
					{
						nextBeepFileName = Beep1Filename;
						PlayFile(Beep3Filename);
					}
					break;
				case BeepStyles.DoubleInTheMiddleOfList:
					if (File.Exists(Beep2Filename))
					{
						nextBeepFileName = Beep1Filename;
						PlayFile(Beep2Filename);
					}
					break;
				case BeepStyles.DoubleLastInList:
					if (File.Exists(Beep4Filename))
					{
						nextBeepFileName = Beep1Filename;
						PlayFile(Beep4Filename);
					}
					break;
				default:
					playingBeep = false;
					break;
			}
		}

		/// <summary>
		/// Opens the file with a new AudioFileReader and starts WaveOut without waiting; the end
		/// arrives through audioOutput_PlaybackStopped. Callers set playingBeep beforehand to
		/// choose how that end is handled.
		/// </summary>
		void PlayFile(string filename)
		{
			WriteToConsole("PlayFile Begin");
			isTalking = true;
			fileToPlay = filename;
			audioFileReader = new AudioFileReader(filename);
			waveOutDevice.Init(audioFileReader);
			waveOutDevice.Play();
			WriteToConsole("PlayFile End");
		}


		public ITextToSpeechSettings Settings
		{
			get
			{
				return settings;
			}
			set
			{
				// The new settings are stored before they are applied. If SetVoice throws
				// VoiceNotFoundException for DefaultVoice, the speed and volume are already
				// applied and the object stays stored.
				settings = value;
				SetVoiceSpeed(settings.Speed);
				spVoice.Volume = settings.Volume;
				if (!string.IsNullOrEmpty(settings.DefaultVoice)) SetVoice(settings.DefaultVoice);
			}
		}

		/// <summary>
		/// Lists the description of each installed SAPI voice token, which are the names SetVoice
		/// matches. On any error it returns the names gathered so far, possibly none.
		/// </summary>
		public List<string> GetVoiceNames()
		{
			List<string> voices = new List<string>();
			try
			{
				ISpeechObjectTokens _voices;
				_voices = spVoice.GetVoices("", "");
				for (int i = 0; i < _voices.Count; i++)
				{
					voices.Add(_voices.Item(i).GetDescription(0));
				}
			}
			catch (Exception)
			{
			}
			return voices;
		}

		public void SetVoice(string voiceName)
		{
			// An empty name is ignored rather than reported.
			if (string.IsNullOrEmpty(voiceName)) return;
			int voiceNameIndex = -1;
			try
			{
                // Find the voice in the installed voices
                SpeechLib.ISpeechObjectTokens _voices = spVoice.GetVoices("", "");

                for (int i = 0; i < _voices.Count; i++)
                {
                    // Voice names are matched to token descriptions without regard to case.
                    if (string.Compare(voiceName, _voices.Item(i).GetDescription(0), true) == 0)
                    {
                        voiceNameIndex = i;
                        break;
                    }
                }

                if (voiceNameIndex > -1)
                {
                    // GetVoices is queried again, and the token at the matched index becomes the
                    // active voice.
                    spVoice.Voice = spVoice.GetVoices("", "").Item(voiceNameIndex);
                    activeVoiceName = voiceName;
                }

            }
			catch (Exception ex)
			{
				// A failure while querying or assigning is rethrown as VoiceNotFoundException,
				// with the original exception as the inner one.
				throw new VoiceNotFoundException(voiceName, ex.Message, ex);
			}
			// An unknown name leaves the voice and activeVoiceName unchanged.
			if (voiceNameIndex == -1) throw new VoiceNotFoundException(voiceName, "The voice " + voiceName + " is not installed.", null);
		}

		public void SetVoiceSpeed(int speed)
		{
			try
			{
				// If setting the rate throws, the rate falls back to 0, the engine's normal speed.
				spVoice.Rate = speed;
			}
			catch (Exception)
			{
				spVoice.Rate = 0;
			}
		}

		private void spVoice_Word(int StreamNumber, object StreamPosition, int CharacterPosition, int Length)
		{
			WriteToConsole("Word");
			// Example: reading began at box offset 120, and the engine reports a word at character
			// 7 of the piece with length 5, so characters 127 to 131 are selected.
			if (updateCursorPosition)
			{
				currentTextBox.SelectionStart = currentSelectionStart + CharacterPosition;
				currentTextBox.SelectionLength = Length;
			}
			OnWordSpoken(new SPVoice_WordSpokenEventArgs(StreamNumber, StreamPosition, CharacterPosition, Length));
		}

		private void spVoice_VoiceChange(int StreamNumber, object StreamPosition, SpObjectToken VoiceObjectToken)
		{
			WriteToConsole("VoiceChange - token: " + VoiceObjectToken);
			OnVoiceChange(new SPVoice_VoiceChangedEventArgs(StreamNumber, StreamPosition, VoiceObjectToken));
		}

		private void spVoice_Viseme(int StreamNumber, object StreamPosition, int Duration, SpeechVisemeType NextVisemeId, SpeechVisemeFeature Feature, SpeechVisemeType CurrentVisemeId)
		{
			WriteToConsole("OnVisemeReached");
			OnVisemeReached(new SPVoice_VisemeReachedEventArgs(StreamNumber, StreamPosition, Duration, NextVisemeId, Feature, CurrentVisemeId));
		}

		private void spVoice_Phoneme(int StreamNumber, object StreamPosition, int duration, short nextPhoneId, SpeechVisemeFeature feature, short currentPhoneId)
		{
			WriteToConsole("OnPhonemeReached");			
			OnPhonemeReached(new SPVoice_PhonemeReachedEventArgs(StreamNumber, StreamPosition, duration, nextPhoneId, feature, currentPhoneId));
		}

		private void spVoice_EndStream(int StreamNumber, object StreamPosition)
		{
			WriteToConsole("EndStreme - Begin; isTalking: " + isTalking.ToString() + "; speechAborted: " + speachAborted.ToString());
			IFenvitraSentenceObject object_ = null;
			// The finished piece is dropped from the front first, whether or not speech was
			// aborted; when it was aborted, nothing new is chosen and the run ends below without a
			// beep.
			if (sentenceObjectsToSpeak.Count > 0) sentenceObjectsToSpeak.RemoveAt(0);
			if (speachAborted)
			{
			}
			else
			{                
                // Picks the next piece: the next part of this sentence or, with speakAll, the
                // first part of the next sentence. Count > 1 is needed because the finished
                // sentence is still at index 0. Otherwise object_ stays null and the run ends.
                if (sentenceObjectsToSpeak.Count > 0)
				{					
					object_ = sentenceObjectsToSpeak[0];
				}
				else if (speakAllSentences && sentencesToSpeak.Count > 1)
				{
					// We remove the item we have allready spoken
					sentencesToSpeak.RemoveAt(0);
					sentenceObjectsToSpeak = sentencesToSpeak[0].SentenceParts;						
					// A sentence with no parts ends the run.
					if (sentenceObjectsToSpeak.Count > 0)
					{
						object_ = sentenceObjectsToSpeak[0];
					}
				}
				// The caret moves to the end of the finished piece, which becomes the base for the
				// next piece's offsets; a 12-character piece begun at 120 leaves both at 132.
				if (updateCursorPosition)
				{
					currentTextBox.SelectionLength = 0;
					currentTextBox.SelectionStart = currentSelectionStart + textToSpeakLength;
					currentSelectionStart = currentTextBox.SelectionStart;
				}
			}
			if (object_ != null)
			{
				// sentenceObjectsToSpeak[0] is object_, and appending keeps latestStringSpoken
				// growing. A link that plays nothing calls back here at once, so a run of such
				// links is handled by nested calls.
				ReaderSpeak(sentenceObjectsToSpeak[0], "", true, updateCursorPosition);
			}
			else
			{
				if (!speachAborted && settings.PlaySpeechCompletedSound)
				{
					PlayBeep(beepStyle);
				}
				isTalking = false;
				speachAborted = false;
				WriteToConsole("EndStreme before speakCompleted");
				tmrOnEndStream.Enabled = true;
				WriteToConsole("EndStreme after speakCompleted");
			}
			// Also cleared on the branch that went on to the next piece.
			speachAborted = false;
			WriteToConsole("EndStreme - End; isTalking: " + isTalking.ToString() + "; speechAborted: " + speachAborted.ToString());
		}

		private void spVoice_StartStream(int StreamNumber, object StreamPosition)
		{
							
		}

		/// <summary>
		/// Makes the same selection as spVoice_Word, but for System.Speech progress events, using
		/// CharacterCount as the length of the selection.
		/// </summary>
		void reader_SpeakProgress(object sender, System.Speech.Synthesis.SpeakProgressEventArgs e)
		{
			if (updateCursorPosition)
			{				
				currentTextBox.SelectionStart = currentSelectionStart + e.CharacterPosition;
				currentTextBox.SelectionLength = e.CharacterCount;
			}            
		}
		void reader_SpeakStarted(object sender, System.Speech.Synthesis.SpeakStartedEventArgs e)
		{
			
		}
		void reader_PhonemeReached(object sender, System.Speech.Synthesis.PhonemeReachedEventArgs e)
		{ 
			
		}
		private void reader_VisemeReached(object sender, System.Speech.Synthesis.VisemeReachedEventArgs e)
		{
			
		}
		void reader_VoiceChange(object sender, System.Speech.Synthesis.VoiceChangeEventArgs e)
		{
			
		}
		/// <summary>
		/// Advances the queue for System.Speech completions. Unlike spVoice_EndStream, it removes a
		/// part just after starting it, so index 0 holds the next part and not the one playing. A
		/// cancelled completion leaves the queue unchanged, and SpeakCompleted is not raised here.
		/// </summary>
		void reader_SpeakCompleted(object sender, System.Speech.Synthesis.SpeakCompletedEventArgs e)
		{
			if (sentenceObjectsToSpeak.Count > 0)
			{
				if (!e.Cancelled)
				{
					ReaderSpeak(sentenceObjectsToSpeak[0], "", true, updateCursorPosition);					
					sentenceObjectsToSpeak.RemoveAt(0);
				}
			}
			else if (speakAllSentences && !e.Cancelled && sentencesToSpeak.Count > 0)
			{
				sentenceObjectsToSpeak = sentencesToSpeak[0].SentenceParts;
				ReaderSpeak(sentenceObjectsToSpeak[0], "", true, updateCursorPosition);
				sentenceObjectsToSpeak.RemoveAt(0);
				sentencesToSpeak.RemoveAt(0);				
			}
			else
			{
				if (!speachAborted && settings.PlaySpeechCompletedSound)
				{
					PlayBeep(beepStyle);
				}					
				speachAborted = false;
				isTalking = false;
			}
            
        }

		/// <summary>
		/// Speaks one string with SAPI without waiting; an empty voiceName keeps the current voice.
		/// Any exception, including VoiceNotFoundException from SetVoice, is shown in a message box
		/// and not thrown.
		/// </summary>
		public void ReaderSpeak(string str, string voiceName, bool appendToLatestStringSpoken, bool updateCursorPosition)
		{
			WriteToConsole("ReaderSpeak STR");
			try
			{
				this.updateCursorPosition = updateCursorPosition;
				// Recorded before speaking so spVoice_EndStream can move the text box caret past
				// this piece.
				textToSpeakLength = str.Length;
				currentTextToSpeak = str;
				if (appendToLatestStringSpoken) latestStringSpoken = latestStringSpoken + str; else latestStringSpoken = str;
				isTalking = true;
				if (!string.IsNullOrEmpty(voiceName))
				{
					SetVoice(voiceName);
				}
				spVoice.Speak(str, SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("Problem with the readerSpeak");
			}
		}

		/// <summary>
		/// Text parts are spoken by SAPI, and a file link to a .wav or .mp3, in any letter case,
		/// plays through WaveOut. A voice link switches the voice for the parts that follow, and,
		/// like every other link, it finishes at once through spVoice_EndStream.
		/// </summary>
		public void ReaderSpeak(IFenvitraSentenceObject fenvitraObject, string voiceName, bool appendToLatestStringSpoken, bool updateCursorPosition)
		{
			WriteToConsole("ReaderSpeak Object");
			try
			{
				this.updateCursorPosition = updateCursorPosition;
				textToSpeakLength = fenvitraObject.PlainText.Length;					
				if (appendToLatestStringSpoken) latestStringSpoken = latestStringSpoken + fenvitraObject.PlainText; else latestStringSpoken = fenvitraObject.PlainText;
				currentTextToSpeak = fenvitraObject.PlainText;
				isTalking = true;
				if (!string.IsNullOrEmpty(voiceName))
				{
					SetVoice(voiceName);
				}

				switch (fenvitraObject.Type)
                {
					case FenvitraSentenceObjectTypeEnum.Text:
						spVoice.Speak(fenvitraObject.PlainText, SpeechVoiceSpeakFlags.SVSFlagsAsync);
						break;

					case FenvitraSentenceObjectTypeEnum.Link:
						// A Link part has to implement IFenvitraSentenceLinkObject; any other
						// object makes the cast throw, and the catch below handles it.
						IFenvitraSentenceLink link = ((IFenvitraSentenceLinkObject) fenvitraObject).Link;
						if (link != null)
						{
							switch (link.Type)
							{
								case FenvitraSentenceLinkTypesEnum.File:
									if (File.Exists(link.Link))
									{
										FileInfo fInfo = new FileInfo(link.Link);
										switch (fInfo.Extension.ToLower())
										{
											case ".wav":
											case ".mp3":
												// Cleared so the end of this file advances the queue
												// instead of ending a beep chain; the return leaves
												// completion to audioOutput_PlaybackStopped.
												playingBeep = false;
												PlayFile(fInfo.FullName);
												return;
										}
									}
									// A missing or unsupported file is skipped like an unknown link.
									spVoice_EndStream(0, 0);
									break;
								case FenvitraSentenceLinkTypesEnum.Voice:
									SetVoice(link.Link);
									spVoice_EndStream(0, 0);
									break;
								// Links of other types have nothing to play here and are skipped.
								default:
									spVoice_EndStream(0, 0);
									break;
							}
						}
						else
                        {
							spVoice_EndStream(0, 0);
						}
						break;
				}
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("Problem with the readerSpeak");
			}
		}

		public void SpeakLatest()
		{			
			// Replays latestStringSpoken with the last beep style and links; speakAll is true so
			// every sentence of it is read, and any current run is stopped first.
			Speak(latestStringSpoken, beepStyle, true, latestLinkList);
		}

		void ReaderStop()
		{
			WriteToConsole("ReaderStop - Begin");
			// Stopping WaveOut sends a linked audio piece through audioOutput_PlaybackStopped into
			// spVoice_EndStream, which, with speachAborted set, ends the run and enables
			// tmrOnEndStream.
			if (isTalking)
			{
				WriteToConsole("ReaderStop - IsTalking = True");
				speachAborted = true;
				// A beep plays after its speech has completed, so stopping it has no completion
				// to wait for, and a stopped beep does not chain to its second file.
				bool stoppingBeep = playingBeep;
				nextBeepFileName = "";
				waveOutDevice.Stop();
				aborting = !stoppingBeep;
			}
			// Purges any queued or running SAPI speech, even when nothing was talking.
			spVoice.Speak(null, SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
			// Example: after a stop in mid-sentence, the end handler enables tmrOnEndStream and
			// its tick clears aborting; DoEvents lets that tick run, so the loop ends after at
			// most one more 50 ms sleep.
			while (aborting)
            {
				Thread.Sleep(50);
				Application.DoEvents();
            }
			WriteToConsole("ReaderStop - End");
		}

		/// <summary>
		/// Overloads without a style use BeepStyles.FirstInList, and those without speakAll read
		/// only the first sentence. Those without a voice pass activeVoiceName, which the main
		/// overload replaces with settings.DefaultVoice when it is empty.
		/// </summary>
		public void Speak(string textToSpeak)
		{
			Speak(textToSpeak, null);
		}

		public void Speak(string textToSpeak, List<IFenvitraSentenceLink> links)
		{
			Speak(textToSpeak, BeepStyles.FirstInList, links);
		}

		public void Speak(string textToSpeak, bool speakAll)
		{
			Speak(textToSpeak, BeepStyles.FirstInList, speakAll, activeVoiceName, null);
		}

		public void Speak(string textToSpeak, bool speakAll, List<IFenvitraSentenceLink> links)
		{
			Speak(textToSpeak, BeepStyles.FirstInList, speakAll, links);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle)
		{
			Speak(textToSpeak, beepStyle, false, activeVoiceName, null);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, List<IFenvitraSentenceLink> links)
		{
			Speak(textToSpeak, beepStyle, false, activeVoiceName, links);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll)
		{
			Speak(textToSpeak, beepStyle, speakAll, activeVoiceName, null);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links)
		{
			Speak(textToSpeak, beepStyle, speakAll, activeVoiceName, links);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName)
		{
			Speak(textToSpeak, beepStyle, speakAll, voiceName, null);
		}

		public void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links)
		{
			// Plain text has no box to highlight, so caret tracking is switched off.
			updateCursorPosition = false;
			// Any current run is stopped first, and ReaderStop may block, so an empty textToSpeak
			// acts as a stop.
			if (isTalking) ReaderStop();
			if (string.IsNullOrEmpty(textToSpeak)) return;
			this.beepStyle = beepStyle;
			this.speakAllSentences = speakAll;
			if (string.IsNullOrEmpty(voiceName)) voiceName = settings.DefaultVoice;
			speachAborted = false;
			// Kept for SpeakLatest.
			latestLinkList = links;
			sentencesToSpeak = SplitTextIntoSentences(textToSpeak, links);
			if (sentencesToSpeak.Count == 0) ReaderSpeak(textToSpeak, voiceName, false, false);
			else
            {				
				sentenceObjectsToSpeak = sentencesToSpeak[0].SentenceParts;
				// Only the first part is started here; later parts follow from spVoice_EndStream.
				ReaderSpeak(sentenceObjectsToSpeak[0], voiceName, false, false);
			}
		}

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll)
		{
			Speak(textBox, beepStyle, speakAll, activeVoiceName, null);
		}

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links)
		{
			Speak(textBox, beepStyle, speakAll, activeVoiceName, links);
		}

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName)
		{
			Speak(textBox, beepStyle, speakAll, voiceName, null);
		}

		public void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links)
		{			
			currentTextBox = textBox;
			// Captured before ReaderStop runs. Example: with the caret at 40 in a box of 100
			// characters, characters 40 to 99 are read and each word offset is added to 40.
			currentSelectionStart = currentTextBox.SelectionStart;						
			speakAllSentences = speakAll;
			if (isTalking) ReaderStop();
			this.beepStyle = beepStyle;
			if (string.IsNullOrEmpty(voiceName)) voiceName = settings.DefaultVoice;
			latestLinkList = links;
			speachAborted = false;            
            string textToSpeak = textBox.Text.Substring(textBox.SelectionStart);
			if (!string.IsNullOrEmpty(textToSpeak))
			{
				sentencesToSpeak = SplitTextIntoSentences(textToSpeak, links);
				if (sentencesToSpeak.Count == 0) ReaderSpeak(textToSpeak, voiceName, false, true);
                else
                {
					sentenceObjectsToSpeak = sentencesToSpeak[0].SentenceParts;
					ReaderSpeak(sentenceObjectsToSpeak[0], voiceName, false, true);
				}
			}             
		}

		public void Speak(ISpeakOptions speakOptions)
		{
			Speak(speakOptions, null);
		}


		public void Speak(ISpeakOptions speakOptions, List<IFenvitraSentenceLink> links)
		{
			Speak(speakOptions.TextToSpeak, speakOptions.BeepStyle, speakOptions.SpeakAll, speakOptions.VoiceName, links);
		}
		
		void AddSentenceToSentenceList(string sentenceText, List<IFenvitraSentence> sentences, List<IFenvitraSentenceLink> links) 
		{
			sentences.Add(new FenvitraSentence(sentenceText, links));
		}
		/// <summary>
		/// Cuts after each '.', '!' or '?', keeping the mark, and adds the text after the last mark
		/// as a final sentence even when it is empty, so the list always has at least one entry.
		/// Example: "Hi! Ok." gives "Hi!", " Ok." and "". Every mark counts, so "3.5" splits into
		/// "3." and "5".
		/// </summary>
		List<IFenvitraSentence> SplitTextIntoSentences(string text, List<IFenvitraSentenceLink> links)
		{
			List<IFenvitraSentence> sentences = new List<IFenvitraSentence>();
			int pos = text.IndexOfAny(new char[] { '.', '!', '?' });
			while (pos != -1)
			{
				AddSentenceToSentenceList(text.Substring(0, pos + 1), sentences, links);
				text = text.Substring(pos + 1);
				pos = text.IndexOfAny(new char[] { '.', '!', '?' });
			}
			AddSentenceToSentenceList(text, sentences, links);
			return sentences;
		}

		public void StopSpeech()
		{
			// May block until the stop has been handled; see ReaderStop.
			ReaderStop();
		}

		
		/// <summary>
		/// Raised from spVoice_Word after any text box selection has been updated.
		/// </summary>
		public event WordSpokenEventHandler WordSpoken;

        protected virtual void OnWordSpoken(ISPVoice_WordSpokenEventArgs e)
        {
            if (WordSpoken != null)
            {
                WordSpoken(this, e);
            }
        }

		
		public event VisemeReachedEventHandler VisemeReached;

		protected virtual void OnVisemeReached(ISPVoice_VisemeReachedEventArgs e)
		{
			if (VisemeReached != null)
			{
				VisemeReached(this, e);
			}
		}


		public event VoiceChangeEventHandler VoiceChange;

		protected virtual void OnVoiceChange(SPVoice_VoiceChangedEventArgs e)
		{
			if (VoiceChange != null)
			{
				VoiceChange(this, e);
			}
		}

		
		public event PhonemeReachedEventHandler PhonemeReached;
		protected virtual void OnPhonemeReached(SPVoice_PhonemeReachedEventArgs e)
		{
			if (PhonemeReached != null)
			{
				PhonemeReached(this, e);
			}
		}
		
		/// <summary>
		/// Raised only from TmrOnEndStream_Tick, after spVoice_EndStream finds nothing left to
		/// speak.
		/// </summary>
		public event SpeakCompletedEventHandler SpeakCompleted;

		protected virtual void OnSpeakCompleted(ISPVoice_SpeakCompletedEventArgs e)
		{
			if (SpeakCompleted != null)
			{
				SpeakCompleted(this, e);
			}
		}        
	}
}
