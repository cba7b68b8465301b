/*
 * Computes and holds, in public static fields, the file and folder paths the program's modules
 * read and write, plus a set of fixed string values. InitStrings takes a user name, a language,
 * two version labels and a data root, then fills the fields in a fixed order: first the shared
 * root and per-user folders, then module folders and settings files built from those, then
 * external tool locations found by probing the disk. A non-empty user name adds a per-user
 * subfolder to the user data and settings paths, and the language picks the help and voice-sound
 * subfolders. Last, CreateFolders makes a subset of the folders on disk. The state is
 * process-wide, so a second InitStrings call overwrites the fields for all readers, except tool
 * paths whose probes find nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Fenvitra.Conversation;
using System.Management;

namespace Fenvitra.ProgramStrings
{
    /// <summary>
    /// A class for storing program strings.
    /// </summary>
    public static class LantaroProgramStrings
    {
        #region Properties and variables
        /// <summary>
        /// InitStrings first sets this to the default install folder under Program Files and, if no
        /// file is there, switches to a copy next to the running executable. The second path is not
        /// checked, so the field ends up holding one of those two paths either way.
        /// </summary>
        public static string WinspeechFilename;
        public static string WinspeechPath;
        public static string BeepSoundsFilePath;
        public static string IReadFilename;
        public static string IReadSettingsFilename;
        public static string IReadOutputFilename;
        /// <summary>
        /// Resource folders such as this one, ResourceFilesPath and ProgramImagesPath sit under the
        /// folder the executable started from. They are the same for every user, unlike the data
        /// folders under LantaroPath.
        /// </summary>
        public static string SamiRecordedSoundsPath;
        public static string ResourceFilesPath;
        public static string ProgramExePath;
        /// <summary>
        /// The data root passed to InitStrings. Nearly every data folder and settings path is this
        /// value plus a suffix, so it must end with a backslash.
        /// </summary>
        public static string LantaroPath;
        /// <summary>
        /// Per-user settings folder: SettingsPath plus the user name and a backslash, or
        /// SettingsPath itself when no user name is given. In that case per-user and shared
        /// settings files share one folder.
        /// </summary>
        public static string UserSettingsPath;
        /// <summary>
        /// Always LantaroPath + "Settings\", whatever the user name. Files built from it
        /// (TimeTableStringsFilename, LantaroLastCloseTimeFilename, GeneralLanguageFilename) are
        /// therefore shared by every user of the same data root.
        /// </summary>
        public static string SettingsPath;
        /// <summary>
        /// Subfolder of UserSettingsPath. CreateFolders makes it after UserSettingsPath.
        /// </summary>
        public static string FormSettingsPath;
        public static string ExampleWavFilesPath;

        /// <summary>
        /// CalendarFilename is a single per-user file in UserSettingsPath, while CalendarFilePath
        /// is a folder under the shared LantaroPath.
        /// </summary>
        public static string CalendarFilename;
        public static string CalendarFilePath;
        public static string CalendarSettingsFilename;

        public static string VideoFilePath;
        public static string MemoryFilePath;
        public static string MemorySettingsFilename;
        public static string MemoryCardsGroupFilename;
        public static string DiaryPath;
        public static string QuizPath;

        public static string TrueFalsePath;
        public static string TrueFalseSettingsFilename;
        public static string TypeRightFilePath;
        public static string TypeRightSoundFilePath;
        public static string TypeRightSettingsFilename;

        /// <summary>
        /// The only module folder under LantaroPath with a per-user level: with user "Anna" it
        /// becomes ...\TimeTableFile\Anna\.
        /// </summary>
        public static string TimeTableFilePath;
        public static string TimeTableStringsFilename;
        public static string TimeTableSettingsFilename;

        public static string TextViewerSettingsFilename;
        public static string ConversationSettingsFilename;

        public static string DialerContactsPath;
        public static string DialerSettingsFilename;

        public static string QuestionFilePath;
        public static string HelpFilePath;
        public static string StructureFilePath;
        public static string TextFilePath;
        public static string SwitchSendPath;
        public static string WavFilePath;
        public static string MP3FilePath;
        public static string ConversationPageCollectionsFilePath;
        public static string PictureFilePath;
        public static string ExamplePicturesFilePath;
        public static string TalkSettingsFilename;
        public static string TalkSettingsFilePath;
        public static string FemaleSoundPath;
        public static string MaleSoundPath;
        /// <summary>
        /// Built from UserPath, not LantaroPath. Creating it in CreateFolders is also what brings
        /// UserPath itself into existence.
        /// </summary>
        public static string UserTextFilePath;
        public static string LatestTextsFilePath;
        public static string MacroFilePath;
        public static string PlaylistFilePath;
        public static string MediaPlayerSettingsFilename;
        public static string VersionInformationFilename;
        public static string PlayFilePath;
        public static string PlaySettingsFilename;
        public static string ExportedFilesPath;
        public static string TalkFilePath;
        public static string TalkModuleSettingsFilename;
        public static string PhrasesFilename;
        /// <summary>
        /// IReadOutputFilename is built from this folder, so the assignment here must come before
        /// that one in InitStrings.
        /// </summary>
        public static string TemporaryFilesPath;
        public static string ProgramImagesPath;
        /// <summary>
        /// Root of per-user data. Only UserTextFilePath and BookAboutFilePath are built from it.
        /// The other module folders hang off the shared LantaroPath, so users who share a data root
        /// also share those folders.
        /// </summary>
        public static string UserPath;
        public static string CommentsFilename;
        public static string QuestionSettingsFilename;
        /// <summary>
        /// Taken from the Program Files special folder, independent of where the executable
        /// actually started (ProgramExePath). Which Program Files folder the runtime returns
        /// depends on the process's bitness.
        /// </summary>
        public static string LantaroProgramFilesFolder;
        public static string PrintSettingsFilename;
        public static string DingSoundPath;
        /// <summary>
        /// These three start as "" rather than null, so reading them before InitStrings yields an
        /// empty string. With no user name, UserLanguageFilename and GeneralLanguageFilename become
        /// the same file, because UserSettingsPath then equals SettingsPath.
        /// </summary>
        public static string UserLanguageFilename = "";
        public static string GeneralLanguageFilename = "";
        public static string WinSpeechLanguageFilename = "";

        // Shop
        public static string ListSettingsFileName;
        public static string ShopFilePath;
        public static string QuantityFileName;

        /// <summary>
        /// All nine image file names are ProgramImagesPath plus a file name, and several field
        /// names differ from the files they point to. For example, ToGroceryListImageFilename holds
        /// "OpenOtherStructureFile.png" and NewListImageFilename holds "Caption.png".
        /// </summary>
        public static string NewListImageFilename;
        public static string CloseProgramImageFilename;
        public static string OtherItemListImageFilename;
        public static string PrintListImageFilename;
        public static string ToGroceryListImageFilename;
        public static string TotalSumImageFilename;
        public static string BackToItemListImageFilename;
        public static string PreviousImageFilename;
        public static string NextImageFilename;
        public static string SwitchSendSettingsFileName;
        public static string ReporterSettingsFileName;
        /// <summary>
        /// Subfolder of WavFilePath, as is ParrotFilePath. CreateFolders creates WavFilePath but
        /// neither of these subfolders.
        /// </summary>
        public static string ReporterPath;
        public static string PuzzleFilePath;

        /// <summary>
        /// CreateFolders makes only this parent folder. The Texts, Pictures, Sounds and Other
        /// subfolders below are named but not created there.
        /// </summary>
        public static string AttachedFilesPath;
        public static string AttachedTextFilesPath;
        public static string AttachedImageFilesPath;
        public static string AttachedSoundFilesPath;
        public static string AttachedOtherFilesPath;

        public static string PictureBookFilePath;

        public static string VideoListFilePath;

        public static string BookAboutFilePath;

        public static string ParrotFilePath;

        /// <summary>
        /// Shared folder under LantaroPath. Like QuestionFilePath, TextFilePath, MacroFilePath and
        /// ExportedFilesPath, it is not among the folders CreateFolders makes.
        /// </summary>
        public static string SocialStoriesPath;
        #endregion


        /// <summary>
        /// Call this before any path or file name field is read. Until then most of them are null
        /// and a few are "". Paths are built by plain concatenation, so lantaroPath must end with a
        /// backslash. For example, "C:\Users\A\Documents\Lantaro2\" with user "Anna" gives UserPath
        /// "...\Lantaro2\Anna\" and UserSettingsPath "...\Lantaro2\Settings\Anna\". The folders are
        /// created at the very end, so a path that cannot be created makes
        /// Directory.CreateDirectory throw out of this method after every field has already been
        /// set.
        /// </summary>
        public static void InitStrings(string userName, string language, string marking, string currentVersion, string lantaroPath)
        {
            // UserName has to be stored before the path code below reads it. HelpFilePath and the
            // sound paths use the language parameter directly, not the Language field set on the
            // next line.
            UserName = userName;
            Language = language;
            ProgramMarking = marking;
            CurrentVersion = currentVersion;

            // Resets the setting-name strings it covers. It reads none of the path fields, so
            // calling it before them does not affect any path.
            InitSettingsStrings();

            // The path to where the Lantaro program is installed.
            ProgramExePath = Application.StartupPath + "\\";
            // LantaroPath is the path that is chosen when the program is started for the first time. It is by default My Documents for the user logged into Windows. 
            // If more than one user logs in with the same Lantaro program, one main Lantaro directory is created and each new user is added to this main path as a subdirectory.
            LantaroPath = lantaroPath;
            // The path to the program's resource files
            ResourceFilesPath = ProgramExePath + "Resources\\";

            // With no user name, the user's data goes straight into the shared Lantaro folder
            // instead of a subfolder.
            if (string.IsNullOrEmpty(UserName))
                UserPath = LantaroPath;
            else
                UserPath = LantaroPath + UserName + "\\";

            // Shared settings folder, built from LantaroPath only. The per-user variant is derived
            // from it in the next statement.
            SettingsPath = LantaroPath + "Settings\\";

            if (string.IsNullOrEmpty(UserName))
                UserSettingsPath = SettingsPath;
            else
                UserSettingsPath = SettingsPath + UserName + "\\";

            // Shared across users because it sits directly under LantaroPath. It is the first
            // folder CreateFolders makes.
            StructureFilePath = LantaroPath + "MessageFile\\";
            // WinSpeech files live in the Windows user's roaming application data folder. This
            // does not depend on LantaroPath or the Lantaro user name.
            WinspeechPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\WinSpeech\\";
            UserLanguageFilename = UserSettingsPath + "Language.txt";
            GeneralLanguageFilename = SettingsPath + "Language.txt";
            WinSpeechLanguageFilename = WinspeechPath + "Language.txt";
            // Per-user list file in UserSettingsPath. It is only named here; no file is created.
            LatestTextsFilePath = UserSettingsPath + "LatestTexts.txt";
            LantaroProgramFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Fenvitra\\Lantaro2\\";
            PictureFilePath = LantaroPath + "PictureFile\\";
            ExamplePicturesFilePath = ResourceFilesPath + "Pictures\\";
            SamiRecordedSoundsPath = ResourceFilesPath + "SamiSounds\\";
            ExampleWavFilesPath = ResourceFilesPath + "Sounds\\WavFile";
            MP3FilePath = LantaroPath + "MP3File\\";
            WavFilePath = LantaroPath + "WavFile\\";
            // Must come after WavFilePath: ReporterPath, ParrotFilePath and TypeRightSoundFilePath
            // take its value at this point, so a later change to WavFilePath would not move them.
            ReporterPath = WavFilePath + "Reporter\\";
            ParrotFilePath = WavFilePath + "Parrot\\";
            DingSoundPath = ResourceFilesPath + "Sounds\\Ding.wav";
            QuestionFilePath = LantaroPath + "QuestionFile\\";
            PictureBookFilePath = LantaroPath + "PictureBookFile\\";
            VideoListFilePath = LantaroPath + "VideoListFile\\";
            SocialStoriesPath = LantaroPath + "SocialStoriesFile\\";
            TalkFilePath = LantaroPath + "TalkFile\\";
            VideoFilePath = LantaroPath + "VideoFile\\";
            TrueFalsePath = LantaroPath + "TrueFalseFile\\";
            DiaryPath = LantaroPath + "DiaryFiles\\";
            QuizPath = LantaroPath + "QuizFiles\\";
            TypeRightFilePath = LantaroPath + "TypeRightFile\\";
            // With user "Anna" and root C:\D\ this gives C:\D\TimeTableFile\Anna\. CreateFolders
            // creates both that folder and its TimeTableFile parent.
            TimeTableFilePath = LantaroPath + "TimeTableFile\\" + UserName + "\\";
            TypeRightSoundFilePath = WavFilePath + "TypeRight\\";
            DialerContactsPath = LantaroPath + "DialerContactsFile\\";
            ShopFilePath = LantaroPath + "ShopFile\\";
            MemoryFilePath = LantaroPath + "MemoryFile\\";
            PlayFilePath = LantaroPath + "PlayFile\\";
            CalendarFilePath = LantaroPath + "CalendarFile\\";
            PuzzleFilePath = LantaroPath + "PuzzleFile\\";
            TextFilePath = LantaroPath + "TextFile\\";
            SwitchSendPath = LantaroPath + "SwitchSend\\";
            PlaylistFilePath = LantaroPath + "Playlistfile\\";
            ExportedFilesPath = LantaroPath + "ExportedFiles\\";
            TemporaryFilesPath = LantaroPath + "TemporaryFiles\\";
            // Sits under the install folder (ProgramExePath), not the data root. It is unrelated
            // to TalkSettingsFilename, which lives in UserSettingsPath.
            TalkSettingsFilePath = ProgramExePath + "TalkSettings\\";
            MacroFilePath = LantaroPath + "MacroFile\\";
            ConversationPageCollectionsFilePath = LantaroPath + "ConversationPageCollections\\";
            CommentsFilename = UserSettingsPath + "CommentFiles.dat";
            QuestionSettingsFilename = UserSettingsPath + "QuestionSettings.dat";
            PlaySettingsFilename = UserSettingsPath + "PlaySettings.dat";
            PrintSettingsFilename = UserSettingsPath + "PrintSettings.dat";
            // With language "en" this is <startup folder>\Help\en\. FemaleSoundPath and
            // MaleSoundPath on the next lines follow the same pattern under ResourceFilesPath.
            HelpFilePath = ProgramExePath + "Help\\" + language + "\\";
            FemaleSoundPath = ResourceFilesPath + "SoundFemale\\" + language + "\\";
            MaleSoundPath = ResourceFilesPath + "SoundMale\\" + language + "\\";
            // The images that are used in the different programs
            ProgramImagesPath = ResourceFilesPath + "ProgramImages\\";
            // ProgramImagesPath was assigned on the line before; these nine assignments depend on
            // that order.
            NewListImageFilename = ProgramImagesPath + "Caption.png";
            CloseProgramImageFilename = ProgramImagesPath + "Exit.png";
            OtherItemListImageFilename = ProgramImagesPath + "List.png";
            PrintListImageFilename = ProgramImagesPath + "Print.png";
            ToGroceryListImageFilename = ProgramImagesPath + "OpenOtherStructureFile.png";
            TotalSumImageFilename = ProgramImagesPath + "MoneyPile.png";
            BackToItemListImageFilename = ProgramImagesPath + "Home.png";
            PreviousImageFilename = ProgramImagesPath + "Back.png";
            NextImageFilename = ProgramImagesPath + "Forward.png";
            // The user's own texts sit under UserPath, while TextFilePath sits under the shared
            // LantaroPath. Without a user name both resolve to folders under LantaroPath.
            UserTextFilePath = UserPath + "TextFile\\";
            QuantityFileName = UserSettingsPath + "\\ShopQuantities.txt";
            // One calendar file per user, in the per-user settings folder.
            CalendarFilename = UserSettingsPath + "calendar.cld";
            FormSettingsPath = UserSettingsPath + "FormSettings\\";
            AttachedFilesPath = LantaroPath + "AttachedFiles\\";
            AttachedTextFilesPath = AttachedFilesPath + "Texts\\";
            AttachedImageFilesPath = AttachedFilesPath + "Pictures\\";
            AttachedSoundFilesPath = AttachedFilesPath + "Sounds\\";
            AttachedOtherFilesPath = AttachedFilesPath + "Other\\";
            // Like UserTextFilePath, this is per-user through UserPath, and CreateFolders creates
            // it.
            BookAboutFilePath = UserPath + "BookAboutFile\\";
            // These per-user settings files start as "" in their field initializers and get real
            // paths only here. They are named, not created, so readers must handle a missing file.
            EmailSettingsFileName = UserSettingsPath + "EmailSettings.dat";
            PuzzleSettingsFileName = UserSettingsPath + "PuzzleSettings.dat";
            SwitchSendSettingsFileName = UserSettingsPath + "SwitchSendSettings.dat";
            ReporterSettingsFileName = UserSettingsPath + "ReporterSettings.dat";
            ParrotSettingsFileName = UserSettingsPath + "ParrotSettings.dat";
            PictureBookSettingsFileName = UserSettingsPath + "PicturebookSettings.dat";
            VideoPlayerSettingsFileName = UserSettingsPath + "VideoPlayerSettings.dat";
            BookAboutSettingsFileName = UserSettingsPath + "BookAboutSettings.dat";
            CalendarSettingsFilename = UserSettingsPath + "CalendarSettings.dat";
            TypeRightSettingsFilename = UserSettingsPath + "TypeRightSettings.dat";
            // The timetable strings file uses the shared SettingsPath, while the timetable
            // settings file on the next line uses UserSettingsPath. One copy serves all users; the
            // other is separate per user.
            TimeTableStringsFilename = SettingsPath + "TPLSTR.dat";
            TimeTableSettingsFilename = UserSettingsPath + "TPL.DAT";
            TrueFalseSettingsFilename = UserSettingsPath + "TrueFalseSettings.dat";
            MemorySettingsFilename = UserSettingsPath + "MemorySettings.dat";
            // Lives in per-user settings even though MemoryFilePath itself is shared under
            // LantaroPath.
            MemoryCardsGroupFilename = UserSettingsPath + "MemoryCardsGroup.dat";
            TextViewerSettingsFilename = UserSettingsPath + "TextViewerSettings.dat";
            ConversationSettingsFilename = UserSettingsPath + "ConversationSettings.dat";
            DialerSettingsFilename = UserSettingsPath + "DialerSettings.dat";
            ListSettingsFileName = UserSettingsPath + "ListSettings.dat";
            MediaPlayerSettingsFilename = UserSettingsPath + "MediaplayerSettings.dat";
            TalkModuleSettingsFilename = UserSettingsPath + "TalkModuleSettings.dat";

            // With user "Anna" this gives ...\Settings\Anna\Anna.tlk. With no user name it gives
            // ...\Settings\TalkSettings.tlk, because UserSettingsPath then equals SettingsPath.
            if (string.IsNullOrEmpty(UserName))
                TalkSettingsFilename = UserSettingsPath + "TalkSettings.tlk";
            else
                TalkSettingsFilename = UserSettingsPath + UserName + ".tlk";



            // The default path is the program files folder
            string programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Local default folder. It is reused below for BeepSoundsFilePath, so the beep files
            // are looked up here even when WinspeechFilename falls back to the program folder.
            string winspeechFolder = programFilesFolder + "\\Fenvitra\\Winspeech2\\"; // Default path
            WinspeechFilename = winspeechFolder + "Winspeech.exe"; // Default path

            // The fallback path is assigned without an existence check, so after this line
            // WinspeechFilename is always one of the two candidates.
            if (!File.Exists(WinspeechFilename)) // If Winspeech is not installed, do not use it
                WinspeechFilename = ProgramExePath + "Winspeech.exe";  // Use the winspeech executable in the program folder instead

            // A fixed path under the resource folder; unlike WinspeechFilename it is not probed.
            IReadFilename = ResourceFilesPath + "iRead\\iRead.exe";

            IReadSettingsFilename = UserSettingsPath + "iReadSettings.dat";
            // Depends on TemporaryFilesPath having been set earlier in this method. CreateFolders
            // makes that folder, but not the file.
            IReadOutputFilename = TemporaryFilesPath + "iReadOutput.txt";
            // Derived from the default folder in winspeechFolder, not from the chosen
            // WinspeechFilename. The five Beep file names below are all built from this value.
            BeepSoundsFilePath = winspeechFolder + "Resources\\";
            Beep1Filename = BeepSoundsFilePath + "Beep1.wav";
            Beep2Filename = BeepSoundsFilePath + "Beep2.wav";
            Beep3Filename = BeepSoundsFilePath + "Beep3.wav";
            Beep4Filename = BeepSoundsFilePath + "Beep4.wav";
            Beep5Filename = BeepSoundsFilePath + "Beep5.wav";

            // Phrase module variable
            PhrasesFilename = UserSettingsPath + "PhraseList.txt";

            // Last close time of lantaro kept in a general location
            LantaroLastCloseTimeFilename = SettingsPath + "SLCT.dat";

            // Software for converting audio CDs to audio files
            if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Audiograbber\\Audiograbber.exe"))
                AudioGrabberPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Audiograbber\\Audiograbber.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audiograbber\\Audiograbber.exe"))
                AudioGrabberPath = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audiograbber\\Audiograbber.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Audiograbber\\Audiograbber.exe"))
                AudioGrabberPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Audiograbber\\Audiograbber.exe";

            // Same probing as AudioGrabberPath: SystemDrive\Multimedia\..., then the ProgramFiles
            // environment folder, then the root of the system drive, and the first existing file
            // wins. If none exists the field is left unchanged: "" on the first call, or the
            // previous value on a later call.
            if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Irfanview\\i_view32.exe"))
                IrfanviewPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Irfanview\\i_view32.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\Irfanview\\i_view32.exe"))
                IrfanviewPath = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Irfanview\\i_view32.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Irfanview\\i_view32.exe"))
                IrfanviewPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Irfanview\\i_view32.exe";

            // Probes four candidates, the last a differently named folder under ProgramFiles.
            // GetEnvironmentVariable returns null for an unset variable and string concatenation
            // treats null as empty, so such a probe checks a path like \Multimedia\... on the
            // current drive.
            if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Audacity\\audacity.exe"))
                AudacityPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Multimedia\\Audacity\\audacity.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audacity\\audacity.exe"))
                AudacityPath = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audacity\\audacity.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\Audacity\\audacity.exe"))
                AudacityPath = Environment.GetEnvironmentVariable("SystemDrive") + "\\Audacity\\audacity.exe";
            else if (File.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audacity 1.3 Beta (Unicode)\\audacity.exe"))
                AudacityPath = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Audacity 1.3 Beta (Unicode)\\audacity.exe";

            // Runs after every field is assigned. Only the folders it lists exist afterwards; the
            // settings and data files named above are never created by this class.
            CreateFolders();
        }

        /// <summary>
        /// This overload uses the default storage area, the user's My Documents\Lantaro2\, which
        /// already ends with the backslash the other overload needs.
        /// </summary>
        public static void InitStrings(string userName, string language, string marking, string currentVersion, bool newStorageArea)
        {
            // Personal is the My Documents folder of the Windows user running the process. All
            // rules of the main overload apply; only the data root differs.
            InitStrings(userName, language, marking, currentVersion, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Lantaro2\\");
        }

        /// <summary>
        /// Each Exists check skips folders already present. Directory.CreateDirectory also builds
        /// missing parent folders, so LantaroPath and UserPath come into being through their
        /// subfolders. An exception from any call stops the remaining creations but leaves earlier
        /// folders in place.
        /// </summary>
        private static void CreateFolders()
        {
            // Messagefiles
            if (!Directory.Exists(StructureFilePath)) Directory.CreateDirectory(StructureFilePath);
            if (!Directory.Exists(MP3FilePath)) Directory.CreateDirectory(MP3FilePath);
            if (!Directory.Exists(PictureBookFilePath)) Directory.CreateDirectory(PictureBookFilePath);
            if (!Directory.Exists(VideoFilePath)) Directory.CreateDirectory(VideoFilePath);
            if (!Directory.Exists(SwitchSendPath)) Directory.CreateDirectory(SwitchSendPath);
            if (!Directory.Exists(WavFilePath)) Directory.CreateDirectory(WavFilePath);
            if (!Directory.Exists(TemporaryFilesPath)) Directory.CreateDirectory(TemporaryFilesPath);
            // Because CreateDirectory makes parents, this call is what creates UserPath for a
            // named user.
            if (!Directory.Exists(UserTextFilePath)) Directory.CreateDirectory(UserTextFilePath);
            if (!Directory.Exists(BookAboutFilePath)) Directory.CreateDirectory(BookAboutFilePath);

            // Settings
            if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
            // With no user name UserSettingsPath equals SettingsPath, so this check finds the
            // folder just made and skips it.
            if (!Directory.Exists(UserSettingsPath)) Directory.CreateDirectory(UserSettingsPath);
            if (!Directory.Exists(FormSettingsPath)) Directory.CreateDirectory(FormSettingsPath);

            // Databases
            if (!Directory.Exists(ConversationPageCollectionsFilePath)) Directory.CreateDirectory(ConversationPageCollectionsFilePath);
            if (!Directory.Exists(ShopFilePath)) Directory.CreateDirectory(ShopFilePath);
            if (!Directory.Exists(CalendarFilePath)) Directory.CreateDirectory(CalendarFilePath);

            // True and False
            if (!Directory.Exists(PlaylistFilePath)) Directory.CreateDirectory(PlaylistFilePath);
            if (!System.IO.Directory.Exists(TrueFalsePath)) Directory.CreateDirectory(TrueFalsePath);

            // Diary and quiz
            if (!System.IO.Directory.Exists(DiaryPath)) Directory.CreateDirectory(DiaryPath);
            if (!System.IO.Directory.Exists(QuizPath)) Directory.CreateDirectory(QuizPath);

            // Memory
            if (!Directory.Exists(MemoryFilePath)) Directory.CreateDirectory(MemoryFilePath);

            // TimeTable
            if (!Directory.Exists(LantaroPath + "TimeTableFile\\")) Directory.CreateDirectory(LantaroPath + "TimeTableFile\\");
            // With a user name, the line above creates the shared TimeTableFile folder and this
            // one adds the per-user level. With no user name both checks refer to the same folder.
            if (!Directory.Exists(TimeTableFilePath)) Directory.CreateDirectory(TimeTableFilePath);
            if (!Directory.Exists(TalkFilePath)) Directory.CreateDirectory(TalkFilePath);

            // Puzzle
            if (!Directory.Exists(PuzzleFilePath)) Directory.CreateDirectory(PuzzleFilePath);

            // Dialere
            if (!Directory.Exists(DialerContactsPath)) Directory.CreateDirectory(DialerContactsPath);

            // Picture
            if (!Directory.Exists(PictureFilePath)) Directory.CreateDirectory(PictureFilePath);

            // Play path
            if (!Directory.Exists(PlayFilePath)) Directory.CreateDirectory(PlayFilePath);

            // Attached files
            if (!Directory.Exists(AttachedFilesPath)) Directory.CreateDirectory(AttachedFilesPath);

            // Videolist files
            if (!Directory.Exists(VideoListFilePath)) Directory.CreateDirectory(VideoListFilePath);
        }

        /// <summary>
        /// Assigns each covered field the same literal its initializer gives, so after a call those
        /// fields hold their defaults again even if other code reassigned them. Fields in the
        /// region that are not listed here keep whatever they last held. Examples are
        /// ShowNavigationWindowStr, BasicGUIInEasyDialogueStr, ShowOpenLatestTextToolButtonStr,
        /// ShowDiaryStr, UseDoubleRowsWhenPrintingStr, EscapeSequenceWhenPrintingStr and the two
        /// LantaroGridShow fields.
        /// </summary>
        private static void InitSettingsStrings()
        {
            UseDigitalTimeStr = "UseDigitalTime";
            UseCalculatorStr = "UseCalculator";
            UseDecimalsStr = "UseDecimals";
            GoBackInMessageStr = "GoBackInMessage";
            UseVerticalScrollStr = "UseVerticalScroll";
            GetSoundStr = "GetSound";
            UseBrailleStr = "UseBraille";
            UseNumbersStr = "UseNumbers";
            UseAutoSaveStr = "UseAutoSave";
            AutoSaveTimeStr = "AutoSaveTime";
            GoFromTextEndToMessageStr = "GoFromTextEndToMessage";
            UseSideWidthStr = "UseSideWidth";
            GoToMenuStr = "GoToMenu";
            DeleteTextfileStr = "DeleteTextfile";
            AddSpaceStr = "AddSpace";
            ShowPrevNextRoomStr = "ShowPrevNextRoom";
            ShowMessageImageStr = "ShowMessageImage";
            CloseProgramWithF2Str = "CloseProgramWithF2";
            HideSettingsStr = "HideSettings";
            SettingsShortcutStr = "SettingsShortcut";
            UsePhraselistStr = "UsePhraselist";
            PhraselistShortcutStr = "PhraselistShortcut";
            GetSoundShortcutStr = "GetSoundShortcut";
            GoToTextFromMenuStr = "GoToTextFromMenu";
            // The value is not derived from the field name, so code matching on it must use the
            // literal.
            SocialStoriesStr = "SocialaHistorier";
            StartWithInputStr = "StartaMedInput";
            LastActiveInputStr = "SenastAktivaInput";
            ShowCreateTextButtonStr = "ShowCreateTextButton";
            ShowCreatePBookButtonStr = "ShowCreatePBookButton";
            ShowCreateQuestionsButtonStr = "ShowCreateQuestionsButton";
            ShowCreateMacroButtonStr = "ShowCreateMacroButton";
            ShowCreatePlayButtonStr = "ShowCreatePlayButton";
            ShowCreateTypeRightButtonStr = "ShowCreateTypeRightButton";
            ShowCreatePlaylistButtonStr = "ShowCreatePlaylistButton";
            ShowCreateTrueFalseButtonStr = "ShowCreateTrueFalseButton";
            ShowCreateShopButtonStr = "ShowCreateShopButton";
            ShowCreateMemoryButtonStr = "ShowCreateMemoryButton";
            ShowCreateTimetableButtonStr = "ShowCreateTimetableButton";
            ShowCreateCalendarButtonStr = "ShowCreateCalendarButton";
            ShowCreateDialerButtonStr = "ShowCreateDialerButton";
            ShowCreateEmailButtonStr = "ShowCreateEmailButton";
            ShowCreateTalkButtonStr = "ShowCreateTalkButton";
            ShowExportImportButtonStr = "ShowExportImportButton";
            ShowCDPlayerButtonStr = "ShowCDPlayerButton";
            ShowReporterButtonStr = "ShowReporterButton";
            ShowParrotButtonStr = "ShowParrotButton";
            ShowAudioGrabberButtonStr = "ShowAudioGrabberButton";
            ShowIrfanviewButtonStr = "ShowIrfanviewButton";
            ShowAudacityButtonStr = "ShowAudacityButton";
            ShowSwitchSendButtonStr = "ShowSwitchSendButton";
            // Unlike most keys, this value keeps the "Str" suffix of its field name. The same
            // holds for the next two assignments and for StartStructureStr.
            ShowRegisteredProgramsStr = "ShowRegisteredProgramsStr";
            ShowConversationPageCollectionStr = "ShowConversationPageCollectionStr";
            ShowPuzzleStr = "ShowPuzzleStr";
            MessageFontStr = "MessageFont";
            MessageForeColorStr = "MessageForeColor";
            MessageBackColorStr = "MessageBackColor";
            EditorFontStr = "EditorFont";
            EditorForeColorStr = "EditorForeColor";
            EditorBackColorStr = "EditorBackColor";
            RegisteredProgramsStr = "RegistreredPrograms";
            CloseProgramStr = "AvslutaProgramInställning";
            CloseComputerStr = "AvslutaDatorInställning";
            VolumesStr = "VolymInställningar";
            PrinterStr = "Skrivarnamn";
            BraillePrinterStr = "BrailleSkrivarnamn";
            PaperStandingStr = "StåendePapperInställning";
            ProgramImagesStr = "Programbilder";
            LantaroLayoutStr = "LantaroLayout";
            LantaroGridNavigationPanelSizeStr = "LantaroGridNavigationPanelSize";
            AudioRecorderStr = "AudioRecorder";
            MacroFileStr = "Makrofil";
            WelcomeMessageStr = "WelcomeMessage";
            ShowWelcomeMessageStr = "ShowWelcomeMessage";
            ShowWelcomeClockStr = "ShowWelcomeClock";
            ShowWelcomeTimeStr = "ShowWelcomeTime";
            ShowWelcomeDateStr = "ShowWelcomeDate";
            SpeakWelcomeMessageStr = "SpeakWelcomeMessage";
            SpeakWelcomeTimeStr = "SpeakWelcomeTime";
            SpeakWelcomeDateStr = "SpeakWelcomeDate";
            WelcomeForeColorStr = "WelcomeForeColor";
            WelcomeBackColorStr = "WelcomeBackColor";
            WelcomeFontStr = "WelcomeFont";
            WelcomeContinueAutomaticStr = "WelcomeContinueAutomatic";
            WelcomeClockSizeStr = "WelcomeClockSize";
            StartStructureStr = "StartStructureStr";
            LanguageStr = "Language";
        }


        #region Settings Strings
        /// <summary>
        /// Public, static and not readonly, so any code can reassign these. Code that compares or
        /// stores them receives the literal values, several of which differ from their field names.
        /// For example, RegisteredProgramsStr holds "RegistreredPrograms" and PrinterStr holds
        /// "Skrivarnamn".
        /// </summary>
        public static string UseDigitalTimeStr = "UseDigitalTime";
        public static string UseCalculatorStr = "UseCalculator";
        public static string UseDecimalsStr = "UseDecimals";
        public static string GoBackInMessageStr = "GoBackInMessage";
        public static string UseVerticalScrollStr = "UseVerticalScroll";
        public static string GetSoundStr = "GetSound";
        public static string UseBrailleStr = "UseBraille";
        public static string UseNumbersStr = "UseNumbers";
        public static string UseAutoSaveStr = "UseAutoSave";
        public static string AutoSaveTimeStr = "AutoSaveTime";
        public static string GoFromTextEndToMessageStr = "GoFromTextEndToMessage";
        public static string UseSideWidthStr = "UseSideWidth";
        public static string GoToMenuStr = "GoToMenu";
        public static string DeleteTextfileStr = "DeleteTextfile";
        public static string AddSpaceStr = "AddSpace";
        public static string ShowPrevNextRoomStr = "ShowPrevNextRoom";
        public static string ShowMessageImageStr = "ShowMessageImage";
        public static string CloseProgramWithF2Str = "CloseProgramWithF2";
        public static string HideSettingsStr = "HideSettings";
        public static string SettingsShortcutStr = "SettingsShortcut";
        public static string UsePhraselistStr = "UsePhraselist";
        public static string PhraselistShortcutStr = "PhraselistShortcut";
        public static string GetSoundShortcutStr = "GetSoundShortcut";
        public static string GoToTextFromMenuStr = "GoToTextFromMenu";
        public static string SocialStoriesStr = "SocialaHistorier";
        public static string StartWithInputStr = "StartaMedInput";
        public static string LastActiveInputStr = "SenastAktivaInput";
        /// <summary>
        /// Not reset by InitSettingsStrings, unlike most fields in this region.
        /// </summary>
        public static string ShowNavigationWindowStr = "VisaNavigationsFönster";
        public static string BasicGUIInEasyDialogueStr = "BasicGUIInEasyDialogue";
        public static string ShowOpenLatestTextToolButtonStr = "ShowOpenLatestTextToolButton";
        public static string ShowCreateTextButtonStr = "ShowCreateTextButton";
        public static string ShowCreatePBookButtonStr = "ShowCreatePBookButton";
        public static string ShowCreateQuestionsButtonStr = "ShowCreateQuestionsButton";
        public static string ShowCreateMacroButtonStr = "ShowCreateMacroButton";
        public static string ShowCreatePlayButtonStr = "ShowCreatePlayButton";
        public static string ShowCreateTypeRightButtonStr = "ShowCreateTypeRightButton";
        public static string ShowCreatePlaylistButtonStr = "ShowCreatePlaylistButton";
        public static string ShowCreateTrueFalseButtonStr = "ShowCreateTrueFalseButton";
        public static string ShowCreateShopButtonStr = "ShowCreateShopButton";
        public static string ShowCreateMemoryButtonStr = "ShowCreateMemoryButton";
        public static string ShowCreateTimetableButtonStr = "ShowCreateTimetableButton";
        public static string ShowCreateCalendarButtonStr = "ShowCreateCalendarButton";
        public static string ShowCreateDialerButtonStr = "ShowCreateDialerButton";
        public static string ShowCreateEmailButtonStr = "ShowCreateEmailButton";
        public static string ShowCreateTalkButtonStr = "ShowCreateTalkButton";
        public static string ShowExportImportButtonStr = "ShowExportImportButton";
        public static string ShowCDPlayerButtonStr = "ShowCDPlayerButton";
        public static string ShowReporterButtonStr = "ShowReporterButton";
        public static string ShowParrotButtonStr = "ShowParrotButton";
        public static string ShowAudioGrabberButtonStr = "ShowAudioGrabberButton";
        public static string ShowIrfanviewButtonStr = "ShowIrfanviewButton";
        public static string ShowAudacityButtonStr = "ShowAudacityButton";
        public static string ShowSwitchSendButtonStr = "ShowSwitchSendButton";
        public static string ShowRegisteredProgramsStr = "ShowRegisteredProgramsStr";
        public static string ShowConversationPageCollectionStr = "ShowConversationPageCollectionStr";
        public static string ShowPuzzleStr = "ShowPuzzleStr";
        public static string ShowDiaryStr = "ShowDiaryStr";
        public static string MessageFontStr = "MessageFont";
        public static string MessageForeColorStr = "MessageForeColor";
        public static string MessageBackColorStr = "MessageBackColor";
        public static string EditorFontStr = "EditorFont";
        public static string EditorForeColorStr = "EditorForeColor";
        public static string EditorBackColorStr = "EditorBackColor";
        public static string RegisteredProgramsStr = "RegistreredPrograms";
        public static string CloseProgramStr = "AvslutaProgramInställning";
        public static string CloseComputerStr = "AvslutaDatorInställning";
        public static string VolumesStr = "VolymInställningar";
        public static string PrinterStr = "Skrivarnamn";
        public static string BraillePrinterStr = "BrailleSkrivarnamn";
        public static string PaperStandingStr = "StåendePapperInställning";
        public static string ProgramImagesStr = "Programbilder";
        public static string LantaroLayoutStr = "LantaroLayout";
        public static string LantaroGridNavigationPanelSizeStr = "LantaroGridNavigationPanelSize";
        /// <summary>
        /// This field and the next three are set only by their initializers; InitSettingsStrings
        /// does not touch them.
        /// </summary>
        public static string UseDoubleRowsWhenPrintingStr = "DubblaRaderVidUtskrift";
        public static string EscapeSequenceWhenPrintingStr = "Skrivarparameter";
        public static string LantaroGridShowNavigationPanelStr = "LantaroGridShowNavigationPanel";
        public static string LantaroGridShowMessageTextStr = "LantaroGridShowMessageText";
        public static string AudioRecorderStr = "AudioRecorder";
        public static string MacroFileStr = "Makrofil";
        public static string WelcomeMessageStr = "WelcomeMessage";
        public static string ShowWelcomeMessageStr = "ShowWelcomeMessage";
        public static string ShowWelcomeClockStr = "ShowWelcomeClock";
        public static string ShowWelcomeTimeStr = "ShowWelcomeTime";
        public static string ShowWelcomeDateStr = "ShowWelcomeDate";
        public static string SpeakWelcomeMessageStr = "SpeakWelcomeMessage";
        public static string SpeakWelcomeTimeStr = "SpeakWelcomeTime";
        public static string SpeakWelcomeDateStr = "SpeakWelcomeDate";
        public static string WelcomeForeColorStr = "WelcomeForeColor";
        public static string WelcomeBackColorStr = "WelcomeBackColor";
        public static string WelcomeFontStr = "WelcomeFont";
        public static string WelcomeContinueAutomaticStr = "WelcomeContinueAutomatic";
        public static string WelcomeClockSizeStr = "WelcomeClockSize";
        public static string StartStructureStr = "StartStructureStr";
        public static string LanguageStr = "Language";
        #endregion

        /// <summary>
        /// Empty until InitStrings builds them from BeepSoundsFilePath. They point to the default
        /// install folder's Resources subfolder.
        /// </summary>
        public static string Beep1Filename = "";
        public static string Beep2Filename = "";
        public static string Beep3Filename = "";
        public static string Beep4Filename = "";
        public static string Beep5Filename = "";

        public static string DBTString = "DBT (Duxbury Braille Translator)";
        public static string WinBraille5String = "WinBraille 5";

        public static string IReadOnlineActivationCode = "<ONLINE_ACTIVATION_CODE>";
        public static string IReadOfflineActivationCode = "<OFFLINE_ACTIVATION_CODE>";

        /// <summary>
        /// Built from the shared SettingsPath, so there is one file for all users of a data root.
        /// </summary>
        public static string LantaroLastCloseTimeFilename = "";
        /// <summary>
        /// CurrentVersion and ProgramMarking are stored by InitStrings from its arguments and not
        /// used in any path it builds.
        /// </summary>
        public static string CurrentVersion = "";
        public static string ProgramMarking = "";
        /// <summary>
        /// InitStrings overwrites this with its argument. Null and "" give the same paths: the
        /// branches test string.IsNullOrEmpty, and concatenating null adds nothing.
        /// </summary>
        public static string UserName = "";
        /// <summary>
        /// The three tool paths stay "" until one of their probes in InitStrings finds the
        /// executable, and a failed probe on a later call leaves the old value.
        /// </summary>
        public static string AudacityPath = "";
        public static string AudioGrabberPath = "";
        public static string IrfanviewPath = "";
        public static string Language = ""; // Language is the current choice, not the default or the user choice

        /// <summary>
        /// Initialized to "" and set to files in UserSettingsPath by InitStrings, like the other
        /// per-user settings file names.
        /// </summary>
        public static string PuzzleSettingsFileName = "";
        public static string EmailSettingsFileName = "";

        public static string PictureBookSettingsFileName = "";
        public static string VideoPlayerSettingsFileName = "";
        public static string BookAboutSettingsFileName = "";
        public static string ParrotSettingsFileName = "";
    }
}
