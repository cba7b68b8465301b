/*
 * Holds an email program's settings as one serializable object, together with a serializable
 * contact group and a name-and-path Shortcut record. EmailSettings keeps each setting in a private
 * field behind a property, and stores the two passwords only in encrypted form. SaveSettings
 * writes the whole object with BinaryFormatter. LoadSettings reads a file into a separate instance
 * and copies its fields into this one, falling back to Utilities.LoadList when the file is not a
 * single serialized object. LoadContactList and LoadSubjects refill the contacts and subjects
 * lists in place from their own files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;

namespace Fenvitra
{
    #region Dialer contact group

    /// <summary>
    /// A named group of DialerContact objects, marked Serializable so BinaryFormatter can store it;
    /// anything put in its list must then be serializable too.
    /// </summary>
    [Serializable()]
	public class DialerContactGroup
	{
		private string name = "";
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The list is private, so contacts are reached only through the methods below. The cast in
		/// GetContact holds because AddContact accepts only DialerContact.
		/// </summary>
		private ArrayList contacts = new ArrayList();
		public int Count
		{
			get { return contacts.Count; }
		}

		public DialerContactGroup(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Returning the name lets a list control that displays items by ToString show the group by
		/// name.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Null is ignored, and nothing checks for duplicates, so the same contact can be added
		/// twice.
		/// </summary>
		public void AddContact(DialerContact contact)
		{
			if (contact != null)
				contacts.Add(contact);
		}

		/// <summary>
		/// ArrayList.Remove takes out only the first equal item, so a contact added twice needs two
		/// calls. A contact that is not present is ignored.
		/// </summary>
		public void RemoveContact(DialerContact contact)
		{
			if (contact != null)
				contacts.Remove(contact);
		}

		/// <summary>
		/// Returns null instead of throwing for an index outside 0..Count-1; for example,
		/// GetContact(3) on a 3-contact group gives null.
		/// </summary>
		public DialerContact GetContact(int index)
		{
			if (index >= 0 && index < contacts.Count)
				return (DialerContact)contacts[index];

			return null;
		}
	}
	#endregion

    #region Email settings

    /// <summary>
    /// Deserialization runs neither constructors nor field initializers, so the defaults shown here
    /// apply only to objects made with new. An OptionalField missing from an older file keeps its
    /// type's default (false for the Show flags, Keys.None for the keys, null for strings and
    /// lists), and LoadSettings then copies that value in.
    /// </summary>
    [Serializable()]
	public class EmailSettings
	{
        /// <summary>
        /// Saved files store these values by their number, so inserting a value before others
        /// changes how existing files read.
        /// </summary>
        public enum CloseSetting                { cpsCloseInstantly, cpsConfirmClose, cpsDontClose };

        private bool useBraille = false;
        public bool UseBraille
        {
            get { return useBraille; } 
            set { useBraille = value; } 
        }

        private bool useNumbers = false;
        public bool UseNumbers
        {
            get { return useNumbers; } 
            set { useNumbers = value;  } 
        }

        private bool useSSLPOP3 = false;
        public bool UseSSLPOP3
        {
            get { return useSSLPOP3; } 
            set { useSSLPOP3 = value;  } 
        }

        private bool useSSLSMTP = false;
        public bool UseSSLSMTP
        {
            get { return useSSLSMTP; } 
            set { useSSLSMTP = value;  } 
        }

        private bool authenticateLoginSMTP = false;
        public bool AuthenticateLoginSMTP
        {
            get { return authenticateLoginSMTP; } 
            set { authenticateLoginSMTP = value;  } 
        }

        /// <summary>
        /// Font is serializable in System.Drawing, so the editor font is stored whole with the rest
        /// of the settings.
        /// </summary>
        private Font editorFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular, 
            System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
        public Font EditorFont
        {
            get { return editorFont; } 
            set { editorFont = value;  } 
        }

        /// <summary>
        /// Colors are System.Drawing.Color structs, so they are serialized by value.
        /// </summary>
        private Color pgmBackColor = Color.LightGray;
        public Color PgmBackColor
        {
            get { return pgmBackColor; }
            set { pgmBackColor = value; }
        }

        private Color editorBackColor = Color.White;
        public Color EditorBackColor
        {
            get { return editorBackColor; }
            set { editorBackColor = value; }
        }

        private Color focusColor = System.Drawing.Color.White;
        public Color FocusColor
        {
            get { return focusColor; }
            set { focusColor = value; }
        }

        /// <summary>
        /// No initializer, so on a new object this and the other unset strings (servers, user
        /// names, early paths) are null until set or loaded.
        /// </summary>
        private string emailAddress;
        public string EmailAddress
        {
            get { return emailAddress; } 
            set { emailAddress = value;  } 
        }

        private string serverPOP3;
        public string ServerPOP3
        {
            get { return serverPOP3; }
            set { serverPOP3 = value; }
        }

        private string userNamePOP3;
        public string UserNamePOP3
        {
            get { return userNamePOP3; }
            set { userNamePOP3 = value; }
        }

        /// <summary>
        /// Holds only the encrypted text. The property encrypts on set and decrypts on get, using
        /// the same fixed key as the SMTP password.
        /// </summary>
        private string passwordPOP3;
        public string PasswordPOP3
        {
            // Any exception from DecryptString becomes an empty string, so a caller cannot tell a
            // failed decrypt from an empty password.
            get { try { return Marking.DecryptString(passwordPOP3, "ENCRYPTION_KEY_PLACEHOLDER"); } catch { return ""; } }
            set 
            { 
                // The plain value sits in the field only until the next line overwrites it with
                // the encrypted form.
                passwordPOP3 = value;
                passwordPOP3 = Marking.EncryptString(passwordPOP3, "ENCRYPTION_KEY_PLACEHOLDER");
            }
        }

        private string serverSMTP;
        public string ServerSMTP
        {
            get { return serverSMTP; }
            set { serverSMTP = value; }
        }

        private string userNameSMTP;
        public string UserNameSMTP
        {
            get { return userNameSMTP; }
            set { userNameSMTP = value; }
        }

        private string passwordSMTP;
        public string PasswordSMTP
        {
            // Same rule as PasswordPOP3: a failed decrypt reads as an empty string.
            get { try { return Marking.DecryptString(passwordSMTP, "ENCRYPTION_KEY_PLACEHOLDER"); } catch { return ""; } }
            set
            {
                passwordSMTP = value;
                passwordSMTP = Marking.EncryptString(passwordSMTP, "ENCRYPTION_KEY_PLACEHOLDER");
            }
        }

        /// <summary>
        /// 110 and 25 are the standard plain POP3 and SMTP ports. Nothing here changes them when
        /// UseSSLPOP3 or UseSSLSMTP is set.
        /// </summary>
        private int portPOP3 = 110;
        public int PortPOP3
        {
            get { return portPOP3; }
            set { portPOP3 = value; }
        }

        private int portSMTP = 25;
        public int PortSMTP
        {
            get { return portSMTP; }
            set { portSMTP = value; }
        }

        private string textsToAttachPath;
        public string TextsToAttachPath
        {
            get { return textsToAttachPath; }
            set { textsToAttachPath = value; }
        }

        private string emailAsTextPath;
        public string EmailAsTextPath
        {
            get { return emailAsTextPath; }
            set { emailAsTextPath = value; }
        }

        /// <summary>
        /// View is the WinForms ListView view enum; the default here is the detail view.
        /// </summary>
        private View viewStyle = View.Details;
        public View ViewStyle
        {
            get { return viewStyle; }
            set { viewStyle = value; }
        }

        private bool brailleActivated = false;
        public bool BrailleActivated
        {
            get { return brailleActivated; }
            set { brailleActivated = value; }
        }

        private string printerName = "";
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        private string braillePrinterName = "";
        public string BraillePrinterName
        {
            get { return braillePrinterName; }
            set { braillePrinterName = value; }
        }

        /// <summary>
        /// From here on each field is an OptionalField, so files saved without these fields still
        /// deserialize (see the class comment for the value such a field then takes).
        /// </summary>
        [OptionalField]
        private ProgramLanguage language;
        public ProgramLanguage Language
        {
            get { return language; }
            set { language = value; }
        }

        [OptionalField]
        private Keys keyUp = Keys.F1;
        public Keys KeyUp
        {
            get { return keyUp; }
            set { keyUp = value; }
        }

        [OptionalField]
        private Keys keyDown = Keys.F2;
        public Keys KeyDown
        {
            get { return keyDown; }
            set { keyDown = value; }
        }

        [OptionalField]
        private Keys keyRepeat = Keys.F3;
        public Keys KeyRepeat
        {
            get { return keyRepeat; }
            set { keyRepeat = value; }
        }

        [OptionalField]
        private Keys keyForward = Keys.F4;
        public Keys KeyForward
        {
            get { return keyForward; }
            set { keyForward = value; }
        }

        [OptionalField]
        private Keys keyConfirm = Keys.F5;
        public Keys KeyConfirm
        {
            get { return keyConfirm; }
            set { keyConfirm = value; }
        }

        [OptionalField]
        private Keys keyToggleKeyboard = Keys.F8;
        public Keys KeyToggleKeyboard
        {
            get { return keyToggleKeyboard; }
            set { keyToggleKeyboard = value; }
        }

        [OptionalField]
        private Keys keyPhraselist = Keys.F6;
        public Keys KeyPhraselist
        {
            get { return keyPhraselist; }
            set { keyPhraselist = value; }
        }

        [OptionalField]
        private bool usePhraselist = false;
        public bool UsePhraselist
        {
            get { return usePhraselist; }
            set { usePhraselist = value; }
        }

        /// <summary>
        /// Unlike the path fields below, which start as empty strings, this one has no initializer
        /// and is null on a new object.
        /// </summary>
        [OptionalField]
        private string attachedFilesPath;
        public string AttachedFilesPath
        {
            get { return attachedFilesPath;  }
            set { attachedFilesPath = value;  }
        }

        [OptionalField]
        private bool hideSettings = false;
        public bool HideSettings
        {
            get { return hideSettings; }
            set { hideSettings = value;  }
        }

        [OptionalField]
        private bool alwaysGetMails = false;
        public bool AlwaysGetMails
        {
            get { return alwaysGetMails; }
            set { alwaysGetMails = value;  }
        }

        [OptionalField]
        private string predefinedText = "";
        public string PredefinedText
        {
            get { return predefinedText; }
            set { predefinedText = value; }
        }

        [OptionalField]
        private string predefinedSubject = "";
        public string PredefinedSubject
        {
            get { return predefinedSubject; }
            set { predefinedSubject = value; }
        }

        [OptionalField]
        private string inboxPath = "";
        public string InboxPath
        {
            get { return inboxPath; }
            set { inboxPath = value; }
        }

        [OptionalField]
        private string outboxPath = "";
        public string OutboxPath
        {
            get { return outboxPath; }
            set { outboxPath = value; }
        }

        [OptionalField]
        private string attachedTextFilesPath = "";
        public string AttachedTextFilesPath
        {
            get { return attachedTextFilesPath; }
            set { attachedTextFilesPath = value; }
        }

        [OptionalField]
        private string attachedImageFilesPath = "";
        public string AttachedImageFilesPath
        {
            get { return attachedImageFilesPath; }
            set { attachedImageFilesPath = value; }
        }

        [OptionalField]
        private string attachedSoundFilesPath = "";
        public string AttachedSoundFilesPath
        {
            get { return attachedSoundFilesPath; }
            set { attachedSoundFilesPath = value; }
        }

        [OptionalField]
        private string attachedOtherFilesPath = "";
        public string AttachedOtherFilesPath
        {
            get { return attachedOtherFilesPath; }
            set { attachedOtherFilesPath = value; }
        }

        /// <summary>
        /// The getter hands out the live list, so a caller that adds to it changes these settings
        /// and what SaveSettings writes. The setter also accepts null, which LoadContactList
        /// replaces with an empty list.
        /// </summary>
        [OptionalField]
        private ArrayList contacts = new ArrayList();
        public ArrayList Contacts
        {
            get { return contacts; }
            set { contacts = value; }
        }

        /// <summary>
        /// Shares its list with callers in the same way as Contacts, and is refilled by
        /// LoadSubjects.
        /// </summary>
        [OptionalField]
        private ArrayList subjects = new ArrayList();
        public ArrayList Subjects
        {
            get { return subjects; }
            set { subjects = value; }
        }

        [OptionalField]
        private bool useSoundMail = false;
        public bool UseSoundMail
        {
            get { return useSoundMail; }
            set { useSoundMail = value; }
        }

        [OptionalField]
        private bool replyQuestion = false;
        public bool ReplyQuestion
        {
            get { return replyQuestion; }
            set { replyQuestion = value; }
        }

        [OptionalField]
        private bool attachmentsQuestion = false;
        public bool AttachmentsQuestion
        {
            get { return attachmentsQuestion; }
            set { attachmentsQuestion = value; }
        }

        [OptionalField]
        private bool showWriteMailButton = true;
        public bool ShowWriteMailButton
        {
            get { return showWriteMailButton; }
            set { showWriteMailButton = value; }
        }

        [OptionalField]
        private bool showInboxButton = true;
        public bool ShowInboxButton
        {
            get { return showInboxButton; }
            set { showInboxButton = value; }
        }

        [OptionalField]
        private bool showOutboxButton = true;
        public bool ShowOutboxButton
        {
            get { return showOutboxButton; }
            set { showOutboxButton = value; }
        }

        [OptionalField]
        private bool showAttachmentsButton = true;
        public bool ShowAttachmentsButton
        {
            get { return showAttachmentsButton; }
            set { showAttachmentsButton = value; }
        }

        [OptionalField]
        private bool showSaveMailToTextButton = true;
        public bool ShowSaveMailToTextButton
        {
            get { return showSaveMailToTextButton; }
            set { showSaveMailToTextButton = value; }
        }

        [OptionalField]
        private bool showGetMailDeleteButton = true;
        public bool ShowGetMailDeleteButton
        {
            get { return showGetMailDeleteButton; }
            set { showGetMailDeleteButton = value; }
        }

        [OptionalField]
        private bool showGetMailSaveAddressButton = true;
        public bool ShowGetMailSaveAddressButton
        {
            get { return showGetMailSaveAddressButton; }
            set { showGetMailSaveAddressButton = value; }
        }

        [OptionalField]
        private bool showPrinterButton = true;
        public bool ShowPrinterButton
        {
            get { return showPrinterButton; }
            set { showPrinterButton = value; }
        }

        [OptionalField]
        private bool showBraillePrinterButton = true;
        public bool ShowBraillePrinterButton
        {
            get { return showBraillePrinterButton; }
            set { showBraillePrinterButton = value; }
        }

        [OptionalField]
        private bool showWriteAttachButton = true;
        public bool ShowWriteAttachButton
        {
            get { return showWriteAttachButton; }
            set { showWriteAttachButton = value; }
        }

        [OptionalField]
        private bool showWriteAddTextButton = true;
        public bool ShowWriteAddTextButton
        {
            get { return showWriteAddTextButton; }
            set { showWriteAddTextButton = value; }
        }

        [OptionalField]
        private bool showInboxDeleteButton = true;
        public bool ShowInboxDeleteButton
        {
            get { return showInboxDeleteButton; }
            set { showInboxDeleteButton = value; }
        }

        [OptionalField]
        private bool showInboxSaveAddressButton = true;
        public bool ShowInboxSaveAddressButton
        {
            get { return showInboxSaveAddressButton; }
            set { showInboxSaveAddressButton = value; }
        }

        [OptionalField]
        private bool showOutboxDeleteButton = true;
        public bool ShowOutboxDeleteButton
        {
            get { return showOutboxDeleteButton; }
            set { showOutboxDeleteButton = value; }
        }

        [OptionalField]
        private bool showOutboxSaveAddressButton = true;
        public bool ShowOutboxSaveAddressButton
        {
            get { return showOutboxSaveAddressButton; }
            set { showOutboxSaveAddressButton = value; }
        }

        [OptionalField]
        private bool showReadSentDeleteButton = true;
        public bool ShowReadSentDeleteButton
        {
            get { return showReadSentDeleteButton; }
            set { showReadSentDeleteButton = value; }
        }

        [OptionalField]
        private bool showReadMailDeleteButton = true;
        public bool ShowReadMailDeleteButton
        {
            get { return showReadMailDeleteButton; }
            set { showReadMailDeleteButton = value; }
        }

        [OptionalField]
        private bool showSendToDeleteButton = true;
        public bool ShowSendToDeleteButton
        {
            get { return showSendToDeleteButton; }
            set { showSendToDeleteButton = value; }
        }

        [OptionalField]
        private bool showSendToNewAddressButton = true;
        public bool ShowSendToNewAddressButton
        {
            get { return showSendToNewAddressButton; }
            set { showSendToNewAddressButton = value; }
        }

        [OptionalField]
        private bool showSendToEditContactButton = true;
        public bool ShowSendToEditContactButton
        {
            get { return showSendToEditContactButton; }
            set { showSendToEditContactButton = value; }
        }

        [OptionalField]
        private bool showNavigationWindow = true;
        public bool ShowNavigationWindow
        {
            get { return showNavigationWindow; }
            set { showNavigationWindow = value; }
        }

        [OptionalField]
        private bool useAdvancedSettings = false;
        public bool UseAdvancedSettings
        {
            get { return useAdvancedSettings; }
            set { useAdvancedSettings = value; }
        }

        [OptionalField]
        private string audioRecorderPath = "";
        public string AudioRecorderPath
        {
            get { return audioRecorderPath; }
            set { audioRecorderPath = value; }
        }

        /// <summary>
        /// A new object closes the program at once but leaves the computer running. A file without
        /// these two fields loads both as cpsCloseInstantly, the enum's zero value.
        /// </summary>
        [OptionalField]
        private CloseSetting closeProgramSetting = CloseSetting.cpsCloseInstantly;
        public CloseSetting CloseProgramSetting
        {
            get { return closeProgramSetting; }
            set { closeProgramSetting = value; }
        }

        [OptionalField]
        private CloseSetting closeComputerSetting = CloseSetting.cpsDontClose;
        public CloseSetting CloseComputerSetting
        {
            get { return closeComputerSetting; }
            set { closeComputerSetting = value; }
        }

        [OptionalField]
        private bool usePaperLandscape = false;
        public bool UsePaperLandscape
        {
            get { return usePaperLandscape; }
            set { usePaperLandscape = value; }
        }

        [OptionalField]
        private Color editorForeColor = Color.Black;
        public Color EditorForeColor
        {
            get { return editorForeColor; }
            set { editorForeColor = value; }
        }

        /// <summary>
        /// Stored apart from UseSSLSMTP, and nothing here stops both from being true.
        /// </summary>
        [OptionalField]
        private bool useTLSSMTP = false;
        public bool UseTLSSMTP
        {
            get { return useTLSSMTP; }
            set { useTLSSMTP = value; }
        }

        [OptionalField]
        private bool sendMailWithConfirmKey = true;
        public bool SendMailWithConfirmKey
        {
            get { return sendMailWithConfirmKey; }
            set { sendMailWithConfirmKey = value; }
        }

        #region Settings files functions

        /// <summary>
        /// Reads settings from filename into this object. If the file is missing, it returns
        /// quietly and the current values stay.
        /// </summary>
        public void LoadSettings(string filename)
        {
            // no settings file found.. end procedure
            if (!File.Exists(filename))
                return;

            // Declared outside try so that finally can close the stream whether or not
            // deserializing succeeds.
            FileStream settingsFile = null;      // picture of a settings file

            // Stays null unless one of the two readers succeeds; the copy below is then skipped.
            EmailSettings oldSettings = null;

            // BinaryFormatter rebuilds the whole object graph, including the contacts and subjects
            // lists, as a new instance.
            try
            {
                // open stream
                settingsFile = new FileStream(filename, FileMode.Open, FileAccess.Read);

                // create formatter
                BinaryFormatter binFormatter = new BinaryFormatter();

                // deserialize
                oldSettings = (EmailSettings)binFormatter.Deserialize(settingsFile);
            }
            catch
            {
                // Fallback for a file that is not one serialized EmailSettings: the file is read
                // as a list and its first item taken. An empty list leaves oldSettings null, so
                // nothing changes; a first item of another type throws InvalidCastException.
                ArrayList list = new ArrayList();

                try
                {
                    Fenvitra.Utilities.LoadList(filename, ref list);

                    if (list.Count > 0)
                        oldSettings = (EmailSettings)list[0];
                }
                catch (Exception e)
                {
                    // Passes any error of the fallback on, so a file that neither reader
                    // understands reaches the caller as an exception. The finally block still
                    // closes the stream.
                    throw e;
                }
            }
            finally
            {
                // Runs after either catch path, so the stream is closed even when the exception
                // leaves the method.
                if (settingsFile != null)
                    settingsFile.Close();
            }

            // assign loaded settings to EmailSettings object
            if (oldSettings != null)
            {
                // Copies field by field instead of replacing the object, so references to this
                // instance stay valid. A field added to the class survives a load only if it is
                // also copied here.
                alwaysGetMails = oldSettings.alwaysGetMails;
                attachedFilesPath = oldSettings.attachedFilesPath;
                authenticateLoginSMTP = oldSettings.authenticateLoginSMTP;
                brailleActivated = oldSettings.brailleActivated;
                braillePrinterName = oldSettings.braillePrinterName;
                editorBackColor = oldSettings.editorBackColor;
                editorFont = oldSettings.editorFont;
                emailAddress = oldSettings.emailAddress;
                emailAsTextPath = oldSettings.emailAsTextPath;
                focusColor = oldSettings.focusColor;
                hideSettings = oldSettings.hideSettings;
                keyConfirm = oldSettings.keyConfirm;
                keyDown = oldSettings.keyDown;
                keyForward = oldSettings.keyForward;
                keyPhraselist = oldSettings.keyPhraselist;
                keyRepeat = oldSettings.keyRepeat;
                keyToggleKeyboard = oldSettings.keyToggleKeyboard;
                keyUp = oldSettings.keyUp;
                language = oldSettings.language;
                // Fields are copied rather than properties, so the passwords stay in encrypted
                // form; going through PasswordPOP3 would encrypt them a second time.
                passwordPOP3 = oldSettings.passwordPOP3;
                passwordSMTP = oldSettings.passwordSMTP;
                pgmBackColor = oldSettings.pgmBackColor;
                portPOP3 = oldSettings.portPOP3;
                portSMTP = oldSettings.portSMTP;
                printerName = oldSettings.printerName;
                serverPOP3 = oldSettings.serverPOP3;
                serverSMTP = oldSettings.serverSMTP;
                textsToAttachPath = oldSettings.textsToAttachPath;
                useBraille = oldSettings.useBraille;
                useNumbers = oldSettings.useNumbers;
                usePhraselist = oldSettings.usePhraselist;
                userNamePOP3 = oldSettings.userNamePOP3;
                userNameSMTP = oldSettings.userNameSMTP;
                useSSLPOP3 = oldSettings.useSSLPOP3;
                useSSLSMTP = oldSettings.useSSLSMTP;
                viewStyle = oldSettings.viewStyle;
                predefinedText = oldSettings.predefinedText;
                predefinedSubject = oldSettings.predefinedSubject;
                inboxPath = oldSettings.inboxPath;
                outboxPath = oldSettings.outboxPath;
                attachedTextFilesPath = oldSettings.attachedTextFilesPath;
                attachedImageFilesPath = oldSettings.attachedImageFilesPath;
                attachedSoundFilesPath = oldSettings.attachedSoundFilesPath;
                attachedOtherFilesPath = oldSettings.attachedOtherFilesPath;
                // Takes over the loaded lists themselves rather than copies of them.
                contacts = oldSettings.contacts;
                subjects = oldSettings.subjects;
                useSoundMail = oldSettings.useSoundMail;
                replyQuestion = oldSettings.replyQuestion;
                attachmentsQuestion = oldSettings.attachmentsQuestion;
                usePaperLandscape = oldSettings.usePaperLandscape;
                sendMailWithConfirmKey = oldSettings.sendMailWithConfirmKey;

                useAdvancedSettings = oldSettings.useAdvancedSettings;
                audioRecorderPath = oldSettings.audioRecorderPath;
                closeProgramSetting = oldSettings.closeProgramSetting;
                closeComputerSetting = oldSettings.closeComputerSetting;
                editorForeColor = oldSettings.editorForeColor;
                useTLSSMTP = oldSettings.useTLSSMTP;

                showWriteMailButton = oldSettings.showWriteMailButton;
                showInboxButton = oldSettings.showInboxButton;
                showOutboxButton = oldSettings.showOutboxButton;
                showAttachmentsButton = oldSettings.showAttachmentsButton;
                showSaveMailToTextButton = oldSettings.showSaveMailToTextButton;
                showGetMailDeleteButton = oldSettings.showGetMailDeleteButton;
                showGetMailSaveAddressButton = oldSettings.showGetMailSaveAddressButton;
                showPrinterButton = oldSettings.showPrinterButton;
                showBraillePrinterButton = oldSettings.showBraillePrinterButton;
                showWriteAttachButton = oldSettings.showWriteAttachButton;
                showWriteAddTextButton = oldSettings.showWriteAddTextButton;
                showInboxDeleteButton = oldSettings.showInboxDeleteButton;
                showInboxSaveAddressButton = oldSettings.showInboxSaveAddressButton;
                showOutboxDeleteButton = oldSettings.showOutboxDeleteButton;
                showOutboxSaveAddressButton = oldSettings.showOutboxSaveAddressButton;
                showReadSentDeleteButton = oldSettings.showReadSentDeleteButton;
                showReadMailDeleteButton = oldSettings.showReadMailDeleteButton;
                showSendToDeleteButton = oldSettings.showSendToDeleteButton;
                showSendToNewAddressButton = oldSettings.showSendToNewAddressButton;
                showSendToEditContactButton = oldSettings.showSendToEditContactButton;
                showNavigationWindow = oldSettings.showNavigationWindow;
            }
        }

        /// <summary>
        /// FileMode.Create empties an existing file, so the old settings are gone once the stream
        /// opens. The whole object is written, including both lists and the encrypted passwords.
        /// </summary>
        public void SaveSettings(string filename)
        {
            // settings_file picture
            FileStream settingsFile = null;

            try
            {
                // create and open file
                settingsFile = new FileStream(filename, FileMode.Create, FileAccess.Write);

                // create formatter
                BinaryFormatter binFormatter = new BinaryFormatter();

                // serialize
                binFormatter.Serialize(settingsFile, this);
            }
            catch (Exception e)
            {
                // The exception reaches the caller only after finally has closed the file.
                throw e;
            }
            finally
            {
                if (settingsFile != null)
                    settingsFile.Close();
            }
        }


        /// <summary>
        /// Refills the existing list in place, so a list already obtained from Contacts sees the
        /// new contents. A missing file leaves the list as it was.
        /// </summary>
        public void LoadContactList(string filename)
        {
            // no contact file found.. end procedure
            if (!File.Exists(filename))
                return;


            // clear list
            if (contacts == null)
                contacts = new ArrayList();
            else
                contacts.Clear();


            // load contacts
            Fenvitra.Utilities.LoadList(filename, ref contacts);
        }

        /// <summary>
        /// Works like LoadContactList, but for the subjects list.
        /// </summary>
        public void LoadSubjects(string filename)
        {
            // no subject file found... end procedure
            if (!File.Exists(filename))
                return;


            // clear list
            if (subjects == null)
                subjects = new ArrayList();
            else
                subjects.Clear();


            // load subjects
            Fenvitra.Utilities.LoadList(filename, ref subjects);
        }
        #endregion
    }

    #endregion

    #region Shortcut class
    /// <summary>
    /// A serializable record of a name and a path. The public fields and the properties expose the
    /// same values.
    /// </summary>
    [Serializable()]
    public class Shortcut
    {
        public string name;
        public string path;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Stores both values as given, including null.
        /// </summary>
        public Shortcut(string name, string path)
        {
            this.name = name;
            this.path = path;
        }
    }
    #endregion
}
