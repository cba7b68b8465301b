/*
 * A Windows Forms month calendar control. It draws six Monday-first rows of day labels with a week
 * number beside each row, and it keeps a list of notes and, optionally, name days. SetCalendar
 * rebuilds the whole label grid from currentDate. Navigation either calls SetCalendar or only
 * moves focus to another label. Day labels send mouse and focus changes back through Day_Enter,
 * which moves the selection and sets CurrentDate, raising DateChanged. Notes are matched to dates
 * by repeat style and are saved or loaded as one binary-serialized ArrayList, with a binder that
 * limits which types a load may create.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace Fenvitra.Time {

    #region		Delegater and Eventklasser

    /// <summary>
    /// Carries the newly set date in Date and the date it replaced in OrigDate. Both are writable,
    /// but the calendar does not read them back after raising the event.
    /// </summary>
    public class DateChangedEventArgs : EventArgs {
        private DateTime date;
        private DateTime origDate;

        public DateChangedEventArgs(DateTime date, DateTime origDate) {
            this.date = date;
            this.origDate = origDate;
        }

        public DateTime Date {
            get { return date; }
            set { date = value; }
        }

        public DateTime OrigDate {
            get { return origDate; }
            set { origDate = value; }
        }
    }

    /// <summary>
    /// Signature of Calendar.DateChanged; sender is the Calendar that raised it.
    /// </summary>
    public delegate void DateChangedHandler(object sender, DateChangedEventArgs e);

    #endregion

    /// <summary>
    /// Holds the state for one displayed month. currentDate drives the grid, selectedDay is the
    /// selected label of the latest build, and notes and nameDays are separate lists that
    /// SetCalendar and GetNameDays query.
    /// </summary>
    public class Calendar : UserControl {
        /// <summary>
        /// Every field of Note is written by BinaryFormatter in SaveNotesToFile, so renaming or
        /// retyping a field changes the stored format that LoadNotesFromFile reads.
        /// </summary>
        [Serializable]
        public class Note {
            /// <summary>
            /// OptionalField lets BinaryFormatter read streams that lack these four fields. Field
            /// initializers do not run during deserialization, so a missing field comes back as its
            /// type's default (0, null or false), not the values shown here.
            /// </summary>
            [OptionalField]
            private int birthyear = 1985;
            [OptionalField]
            private string name = "";
            [OptionalField]
            private bool isBirthday = false;
            [OptionalField]
            public bool ShowAutomatic = false;

            /// <summary>
            /// Sets only the five public fields. The birthday members and ShowAutomatic keep their
            /// initial values until assigned.
            /// </summary>
            public Note(DateTime date, string caption, string text, NoteType type, RepeatStyle style) {
                this.date = date;
                this.caption = caption;
                this.text = text;
                noteType = type;
                repeatStyle = style;
            }

            /// <summary>
            /// The result is a prefix followed by text, so text always ends the string. When
            /// caption is not blank, the prefix is the caption and a colon.
            /// </summary>
            public override string ToString() {
                string res = "";
                if (IsBirthday && Name.Trim() != "")
                res = name + ": " + birthyear.ToString() + "; ";

                if (caption.Trim() != "")
                    res = caption + ": ";

                res += text;
                return res;
            }

            public int Birthyear {
                get { return birthyear; }
                set { birthyear = value; }
            }

            public string Name {
                get { return name; }
                set { name = value; }
            }

            public bool IsBirthday {
                get { return isBirthday; }
                set { isBirthday = value; }
            }

            public DateTime date;
            public string caption;
            public string text;
            public NoteType noteType;
            public RepeatStyle repeatStyle;
        }

        /// <summary>
        /// Keeps at most one NameDay per month-and-day pair. Matching ignores the year, and the
        /// list stays in insertion order until SortByDate runs.
        /// </summary>
        public class NameDays {
            private ArrayList nameDays = new ArrayList();

            public int Count {
                get { return nameDays.Count; }
            }

            /// <summary>
            /// Merges by month and day, so a second name for 3 March joins the existing 3 March
            /// entry; NameDay.AddName skips a name the day already has.
            /// </summary>
            public void AddName(DateTime date, string name) {
                NameDay nd = GetNameDay(date);
                if (nd == null) {
                    nd = new NameDay(date);
                    nd.AddName(name);
                    nameDays.Add(nd);
                } else {
                    nd.AddName(name);
                }
            }

            /// <summary>
            /// Linear search by month and day; the public overload below takes a list index
            /// instead.
            /// </summary>
            private NameDay GetNameDay(DateTime date) {
                foreach (NameDay nd in nameDays)
                    if (nd.Date.Month == date.Month && nd.Date.Day == date.Day)
                        return nd;

                return null;
            }

            /// <summary>
            /// Index access used by Calendar.GetNameDays to walk every entry; an out-of-range index
            /// gives null rather than an exception.
            /// </summary>
            public NameDay GetNameDay(int index) {
                if (index < 0 || index >= nameDays.Count)
                    return null;

                return (NameDay) nameDays[index];
            }

            /// <summary>
            /// In-place exchange sort with O(n²) comparisons. It compares whole DateTime values,
            /// which orders by month and day because LoadNameDays gives every entry the same year.
            /// </summary>
            public void SortByDate() {
                // First sort dates. No Year
                for (int i = 0; i < nameDays.Count; i++) {
                    for (int j = i + 1; j < nameDays.Count; j++) {
                        if (((NameDay) nameDays[i]).Date > ((NameDay) nameDays[j]).Date) {
                            NameDay tmp = (NameDay) nameDays[i];
                            nameDays[i] = nameDays[j];
                            nameDays[j] = tmp;
                        }
                    }
                }
            }
        }

        ///	<summary>
        ///	namnsdagar per datum
        ///	</summary>
        public class NameDay {
            private DateTime date;
            private ArrayList names = new ArrayList();

            public NameDay(DateTime date) {
                this.date = date;
            }

            public int NameCount {
                get { return names.Count; }
            }

            public DateTime Date {
                get { return date; }
            }

            /// <summary>
            /// ArrayList.IndexOf uses string equality, so the duplicate check is case-sensitive:
            /// the same name with different casing is stored twice.
            /// </summary>
            public void AddName(string name) {
                if (names.IndexOf(name) == -1)
                    names.Add(name);
            }

            /// <summary>
            /// Returns null for an index outside 0..NameCount-1.
            /// </summary>
            public string GetName(int index) {
                if (index < 0 || index >= names.Count)
                    return null;

                return (string) names[index];
            }
        }

        /// <summary>
        /// Used by LoadNotesFromFile. It resolves a type only by its full name, whatever assembly
        /// name the stream records, and only for these five types. Any other type name in the
        /// stream throws SerializationException, which ends the load.
        /// </summary>
        private sealed class NotesBinder : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                if (typeName == typeof(ArrayList).FullName) return typeof(ArrayList);
                if (typeName == typeof(Note).FullName) return typeof(Note);
                if (typeName == typeof(NoteType).FullName) return typeof(NoteType);
                if (typeName == typeof(RepeatStyle).FullName) return typeof(RepeatStyle);
                if (typeName == typeof(DateTime).FullName) return typeof(DateTime);
                throw new SerializationException("Otillåten typ: " + typeName);
            }
        }

        /// <summary>
        /// These two arrays are static, so they are shared by every Calendar. Each constructor's
        /// SetStrings, and each Set…Strings call, overwrites them for all instances. They are
        /// indexed by the enum values of RepeatStyle and NoteType.
        /// </summary>
        private static string[] repeatStyleStrings = new string[5];
        private static string[] noteTypeStrings = new string[3];

        #region		-- Public Delegates ----
        /// <summary>
        /// Raised only from the CurrentDate setter. Methods that assign the currentDate field
        /// directly do not raise it unless a later focus change reaches Day_Enter.
        /// </summary>
        public event DateChangedHandler DateChanged;
        #endregion

        #region		Protected methods

        protected virtual void OnDateChanged(DateChangedEventArgs e) {
            if (DateChanged != null) DateChanged(this, e);
        }

        #endregion

        #region		private member vars

        private Container components = null;

        private Panel pnlTopLeft;
        private Panel pnlWeeks;
        private Panel pnlDays;
        private Panel pnlLeft;
        private Panel pnlMain;
        private Panel pnlTopMain;
        private Panel pnlTop;
        private Button btnNextMonth;
        private Button btnPreviousMonth;
        private Panel pnlTopDays;
        private Label lblMonthYear;
        private string[] dayStrings = new string[7];
        private string[] monthStrings = new string[12];

        private Color[] dayColors = new Color[7];
        /// <summary>
        /// Six rows of seven give 42 cells. The grid starts at most six days before the 1st, and 6
        /// + 31 = 37 fits.
        /// </summary>
        private int showNoOfWeeks = 6;
        /// <summary>
        /// Reassigned by each SetCalendar to the week number of the grid's first row.
        /// </summary>
        private int startWeek = 15;

        private Color selectedBackColor = Color.Gold;
        /// <summary>
        /// Keeps a time of day. SetCalendar compares cells to it as a full DateTime, which works
        /// because the grid dates are derived from the date passed in and keep that time.
        /// </summary>
        private DateTime currentDate = DateTime.Now;
        /// <summary>
        /// Set by SetCalendar to the cell equal to currentDate and moved by Day_Enter. After a
        /// rebuild it refers to a label of the new grid.
        /// </summary>
        private Label selectedDay = null;
        /// <summary>
        /// Static, so setting HoverBackColor on one Calendar changes the hover color of all of
        /// them.
        /// </summary>
        private static Color hoverBackColor = Color.Goldenrod;

        /// <summary>
        /// LoadNotesFromFile assigns a new list here, so a list obtained earlier from GetAllNotes
        /// no longer belongs to the calendar after a load.
        /// </summary>
        private ArrayList notes = new ArrayList();

        /// <summary>
        /// Stays null until LoadNameDays finds its file; GetNameDays returns null while it is null.
        /// </summary>
        private NameDays nameDays;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Calendar() {
            // Must run first, because SetCalendar below reads the panel sizes and fills the panels
            // this creates.
            InitializeComponent();

            // Set default names for days and months
            SetStrings();

            // Column backgrounds default to the control's own BackColor until SetDayColor changes
            // one.
            for (int i = 0; i < dayColors.Length; i++)
                dayColors[i] = this.BackColor;

            currentDate = DateTime.Now;
            SetCalendar(currentDate);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The arrow keys are input to the focused day, not dialog navigation, so the form's KeyUp
        /// can move the day.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down) return false;
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// WinForms docks children in reverse order of adding. In pnlMain, pnlLeft (added last)
        /// takes the full height on the left, pnlTopMain then takes the top of what remains, and
        /// pnlDays fills the rest. Reordering the Controls.Add calls changes this layout.
        /// </summary>
        private void InitializeComponent() {
            pnlTopLeft = new Panel();
            pnlWeeks = new Panel();
            pnlDays = new Panel();
            pnlLeft = new Panel();
            pnlMain = new Panel();
            pnlTopMain = new Panel();
            pnlTopDays = new Panel();
            pnlTop = new Panel();
            lblMonthYear = new Label();
            btnNextMonth = new Button();
            btnPreviousMonth = new Button();
            pnlLeft.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlTopMain.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTopLeft
            // 
            pnlTopLeft.Dock = DockStyle.Top;
            pnlTopLeft.Location = new Point(0, 0);
            pnlTopLeft.Name = "pnlTopLeft";
            pnlTopLeft.Size = new Size(54, 68);
            pnlTopLeft.TabIndex = 0;
            // 
            // pnlWeeks
            // 
            pnlWeeks.BorderStyle = BorderStyle.Fixed3D;
            pnlWeeks.Dock = DockStyle.Fill;
            pnlWeeks.Location = new Point(0, 68);
            pnlWeeks.Name = "pnlWeeks";
            pnlWeeks.Size = new Size(54, 359);
            pnlWeeks.TabIndex = 2;
            // 
            // pnlDays
            // 
            pnlDays.BorderStyle = BorderStyle.Fixed3D;
            pnlDays.Dock = DockStyle.Fill;
            pnlDays.Location = new Point(54, 68);
            pnlDays.Name = "pnlDays";
            pnlDays.Size = new Size(430, 359);
            pnlDays.TabIndex = 3;
            // 
            // pnlLeft
            // 
            pnlLeft.Controls.Add(pnlWeeks);
            pnlLeft.Controls.Add(pnlTopLeft);
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(54, 427);
            pnlLeft.TabIndex = 4;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlDays);
            pnlMain.Controls.Add(pnlTopMain);
            pnlMain.Controls.Add(pnlLeft);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(484, 427);
            pnlMain.TabIndex = 5;
            // 
            // pnlTopMain
            // 
            pnlTopMain.BorderStyle = BorderStyle.Fixed3D;
            pnlTopMain.Controls.Add(pnlTopDays);
            pnlTopMain.Controls.Add(pnlTop);
            pnlTopMain.Dock = DockStyle.Top;
            pnlTopMain.Location = new Point(54, 0);
            pnlTopMain.Name = "pnlTopMain";
            pnlTopMain.Size = new Size(430, 68);
            pnlTopMain.TabIndex = 5;
            // 
            // pnlTopDays
            // 
            pnlTopDays.Dock = DockStyle.Fill;
            pnlTopDays.Location = new Point(0, 30);
            pnlTopDays.Name = "pnlTopDays";
            pnlTopDays.Size = new Size(426, 34);
            pnlTopDays.TabIndex = 5;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(lblMonthYear);
            pnlTop.Controls.Add(btnNextMonth);
            pnlTop.Controls.Add(btnPreviousMonth);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(426, 30);
            pnlTop.TabIndex = 2;
            // 
            // lblMonthYear
            // 
            lblMonthYear.Dock = DockStyle.Fill;
            lblMonthYear.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            lblMonthYear.Location = new Point(67, 0);
            lblMonthYear.Name = "lblMonthYear";
            lblMonthYear.Size = new Size(284, 30);
            lblMonthYear.TabIndex = 6;
            lblMonthYear.Text = "Månad År";
            lblMonthYear.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnNextMonth
            // 
            btnNextMonth.Dock = DockStyle.Right;
            btnNextMonth.FlatAppearance.BorderSize = 0;
            btnNextMonth.FlatStyle = FlatStyle.Flat;
            btnNextMonth.Font = new Font("Symbol", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (2)));
            btnNextMonth.Location = new Point(351, 0);
            btnNextMonth.Name = "btnNextMonth";
            btnNextMonth.Size = new Size(75, 30);
            btnNextMonth.TabIndex = 5;
            btnNextMonth.TabStop = false;
            btnNextMonth.Text = "Þ";
            btnNextMonth.UseVisualStyleBackColor = true;
            btnNextMonth.Click += new EventHandler(btnNextMonth_Click);
            // 
            // btnPreviousMonth
            // 
            btnPreviousMonth.Dock = DockStyle.Left;
            btnPreviousMonth.FlatAppearance.BorderSize = 0;
            btnPreviousMonth.FlatStyle = FlatStyle.Flat;
            btnPreviousMonth.Font = new Font("Symbol", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (2)));
            btnPreviousMonth.Location = new Point(0, 0);
            btnPreviousMonth.Name = "btnPreviousMonth";
            btnPreviousMonth.Size = new Size(67, 30);
            btnPreviousMonth.TabIndex = 4;
            btnPreviousMonth.TabStop = false;
            btnPreviousMonth.Text = "Ü";
            btnPreviousMonth.UseVisualStyleBackColor = true;
            btnPreviousMonth.Click += new EventHandler(btnPreviousMonth_Click);
            // 
            // Calendar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "Calendar";
            Size = new Size(484, 427);
            Resize += new EventHandler(Calendar_Resize);
            pnlLeft.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlTopMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the first line of Resources\Language.txt under the application's start folder,
        /// or null if opening or reading fails; the reader is closed in every case.
        /// </summary>
        private string GetLanguageFromFile() {
            TextReader tr = null;
            try {
                tr = new StreamReader(Application.StartupPath + "\\Resources\\Language.txt");
                string lang = tr.ReadLine();
                return lang;
            } catch {
                return null;
            } finally {
                if (tr != null) tr.Close();
            }
        }

        /// <summary>
        /// Gör så att muspekaren hamnar på aktuell dag
        /// </summary>
        public void MoveMouseCursorToCurrentDay() {
            // Does nothing when no day is selected.
            if (selectedDay != null) Utilities.MoveMouseCursor(selectedDay);
        }


        /// <summary>
        /// The values index noteTypeStrings through GetTypeString, so the order and the count of
        /// three must match that array.
        /// </summary>
        public enum NoteType {
            school,
            work,
            sparetime
        } ;

        /// <summary>
        /// The values index repeatStyleStrings through GetRepeatStyleString, and GetNotes switches
        /// on them. The five members must stay in step with that array.
        /// </summary>
        public enum RepeatStyle {
            none,
            daily,
            weekly,
            monthly,
            yearly
        } ;

        /// <summary>
        /// The grid is not rebuilt here, so the new note's green marking appears at the next
        /// SetCalendar.
        /// </summary>
        public void AddNote(Note note) {
            notes.Add(note);
        }

        /// <summary>
        /// ArrayList.Remove removes the first entry equal to note; Note does not override Equals,
        /// so this is by reference.
        /// </summary>
        public void RemoveNote(Note note) {
            notes.Remove(note);
        }

        /// <summary>
        /// Keeps the list position. Example: with notes [a, b, c], replacing b by d gives [a, d,
        /// c]; if oldNote is absent, nothing changes.
        /// </summary>
        public void ReplaceNote(Note oldNote, Note newNote) {
            int pos = notes.IndexOf(oldNote);
            if (pos == -1) return;

            notes.Remove(oldNote);
            notes.Insert(pos, newNote);
        }

        #region		Public Properties
        [
            Browsable(true),
            Description("Sets the color for the selected day in the calendar."),
            Category("Appearance"),
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public Color SelectedBackColor {
            get { return selectedBackColor; }
            set { selectedBackColor = value; }
        }

        [
            Browsable(true),
            Description("Sets the color for the day that the mouse cursor hovers over in the calendar."),
            Category("Appearance"),
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public Color HoverBackColor {
            get { return hoverBackColor; }
            set { hoverBackColor = value; }
        }

        [
            Browsable(true),
            Description("Sets the current date for the calendar."),
            Category("Appearance"),
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public DateTime CurrentDate {
            get { return currentDate; }
            // The old value is captured before assignment, so OrigDate holds the previous date and
            // Date the new one when handlers run.
            set {
                DateChangedEventArgs e = new DateChangedEventArgs(value, currentDate);
                currentDate = value;
                OnDateChanged(e);
            }
        }
        #endregion

        /// <summary>
        /// Set names of days and months
        /// </summary>
        private void SetStrings() {
            // Weekdays start with Monday, which matches the grid columns and the dayColors
            // indexes. The last two arrays follow the enum member order.
            dayStrings[0] = "Måndag";
            dayStrings[1] = "Tisdag";
            dayStrings[2] = "Onsdag";
            dayStrings[3] = "Torsdag";
            dayStrings[4] = "Fredag";
            dayStrings[5] = "Lördag";
            dayStrings[6] = "Söndag";

            monthStrings[0] = "Januari";
            monthStrings[1] = "Februari";
            monthStrings[2] = "Mars";
            monthStrings[3] = "April";
            monthStrings[4] = "Maj";
            monthStrings[5] = "Juni";
            monthStrings[6] = "Juli";
            monthStrings[7] = "Augusti";
            monthStrings[8] = "September";
            monthStrings[9] = "Oktober";
            monthStrings[10] = "November";
            monthStrings[11] = "December";

            repeatStyleStrings[0] = "En gång";
            repeatStyleStrings[1] = "Varje dag";
            repeatStyleStrings[2] = "Varje vecka";
            repeatStyleStrings[3] = "Varje månad";
            repeatStyleStrings[4] = "Varje år";

            noteTypeStrings[0] = "Skola";
            noteTypeStrings[1] = "Arbete";
            noteTypeStrings[2] = "Fritid";

        }

        /// <summary>
        /// Set the names of the day
        /// </summary>
        /// <param name="days">String array with the days of the week. FIRST MONDAY!</param>
        public void SetDayStrings(string[] days) {
            // An array of the wrong length is ignored without error. New names show only after the
            // next rebuild.
            if (days.Length != dayStrings.Length) return;

            for (int i = 0; i < days.Length; i++) dayStrings[i] = days[i];
        }

        /// <summary>
        /// Sätter färg på vilken dag i uppsättningen som helst
        /// </summary>
        /// <param name="index"></param>
        /// <param name="color"></param>
        public void SetDayColor(int index, Color color) {
            // Index 0 is Monday's column, so 6 is Sunday. An index outside 0..6 is ignored, and
            // the color shows at the next rebuild.
            if (index >= 0 && index < dayColors.Length) {
                dayColors[index] = color;
            }
        }

        /// <summary>
        /// Set the names of the months
        /// </summary>
        /// <param name="months">String array with the month of the year.</param>
        public void SetMonthStrings(string[] months) {
            // Index 0 is January. SetCalendar reads monthStrings[month - 1], so the array must
            // keep exactly 12 entries.
            if (months.Length != monthStrings.Length) return;

            for (int i = 0; i < months.Length; i++) monthStrings[i] = months[i];
        }

        /// <summary>
        /// Writes the static array, so it changes the strings for every Calendar instance.
        /// </summary>
        public void SetRepeatStyleStrings(string[] repeatStyles) {
            if (repeatStyles.Length != repeatStyleStrings.Length) return;

            for (int i = 0; i < repeatStyles.Length; i++)
                repeatStyleStrings[i] = repeatStyles[i];
        }

        /// <summary>
        /// Also static and shared. The parameter named notes shadows the instance field within this
        /// method only.
        /// </summary>
        public void SetNoteTypeStrings(string[] notes) {
            if (notes.Length != noteTypeStrings.Length) return;

            for (int i = 0; i < notes.Length; i++)
                noteTypeStrings[i] = notes[i];
        }

        /// <summary>
        /// Notes that match currentDate, using the repeat rules of GetNotes(DateTime).
        /// </summary>
        public ArrayList GetNotes() {
            return GetNotes(currentDate);

        }

        /// <summary>
        /// Convert.ToInt32 gives the enum's underlying value. A note of type work (1) returns
        /// noteTypeStrings[1]; a null note gives an empty string.
        /// </summary>
        public static string GetTypeString(Note n) {
            if (n != null)
                return noteTypeStrings[Convert.ToInt32(n.noteType)];
            else return "";
        }

        public static string GetRepeatStyleString(Note n) {
            if (n != null)
                return repeatStyleStrings[Convert.ToInt32(n.repeatStyle)];
            else return "";
        }

        /// <summary>
        /// A blank name is ignored. FileMode.Create truncates an existing file. Failures are shown
        /// in a message box and not thrown, and the stream is closed either way.
        /// </summary>
        public void SaveNotesToFile(string fileName) {
            if (fileName.Trim() == "") return;

            FileStream fs = null;
            try {
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, notes);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Fel vid lagring");
            } finally {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// A missing file is ignored. notes is replaced only after Deserialize succeeds, so a
        /// failed load keeps the previous list. The finally block rebuilds the grid in both cases
        /// so the green note marks match the list.
        /// </summary>
        public void LoadNotesFromFile(string fileName) {
            if (!File.Exists(fileName)) return;

            FileStream fs = null;
            try {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new NotesBinder();
                notes = (ArrayList) bf.Deserialize(fs);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Fel vid läsning");
            } finally {
                if (fs != null) fs.Close();
                SetCalendar(currentDate);
            }
        }

        /// <summary>
        /// Public access to the private week rule below.
        /// </summary>
        public static int GetWeek(DateTime date) {
            return WeekNumber_Entire4DayWeekRule(date);
        }

        /// <summary>
        /// Returns the calendar's own list, not a copy, so a caller's changes affect what GetNotes
        /// and SetCalendar see.
        /// </summary>
        public ArrayList GetAllNotes() {
            return notes;
        }

        /// <summary>
        /// Matching ignores whether the date is before the note's date. A daily note matches every
        /// date, and a weekly note matches every date with the same weekday. A monthly note on day
        /// 31 matches only 31-day months, and a note with no repeat needs the same year, month and
        /// day.
        /// </summary>
        public ArrayList GetNotes(DateTime date) {
            ArrayList retNotes = new ArrayList();
            for (int i = 0; i < notes.Count; i++) {
                Note n = (Note) notes[i];

                switch (n.repeatStyle) {
                    case RepeatStyle.daily:
                        retNotes.Add(notes[i]);
                        break;
                    case RepeatStyle.weekly:
                        if (date.DayOfWeek == n.date.DayOfWeek) retNotes.Add(notes[i]);
                        break;
                    case RepeatStyle.monthly:
                        if (date.Day == n.date.Day) retNotes.Add(notes[i]);
                        break;
                    case RepeatStyle.yearly:
                        if (date.Month == n.date.Month && date.Day == n.date.Day) retNotes.Add(notes[i]);
                        break;
                    case RepeatStyle.none:
                        if (date.Year == n.date.Year && date.Month == n.date.Month && date.Day == n.date.Day) retNotes.Add(notes[i]);
                        break;
                }
            }

            return retNotes;

        }

        /// <summary>
        /// Visa nästa månad
        /// </summary>
        public void ShowNextMonth() {
            // AddMonths clamps the day to the target month's length, so from 31 January the
            // calendar shows the last day of February.
            currentDate = currentDate.AddMonths(1);
            SetCalendar(currentDate);
        }

        /// <summary>
        /// Finds the first day of the date's year that belongs to week 1. That is 1 January when it
        /// falls Monday–Thursday, otherwise the first Monday. It then steps by seven days within
        /// the year until the week matches. If the requested week is not found in that year, date
        /// is returned unchanged.
        /// </summary>
        public DateTime GetDateOfFirstDayOfWeek(int week, DateTime date) {
            DateTime firstDateOfYear = date.AddDays(1 - date.DayOfYear);
            int weekOfFirstDateOfYear = GetWeek(firstDateOfYear);

            // search for the first day of week 1
            while (weekOfFirstDateOfYear != 1) {
                firstDateOfYear = firstDateOfYear.AddDays(1);
                weekOfFirstDateOfYear = GetWeek(firstDateOfYear);
            }

            // and see if it is the correct week
            while (firstDateOfYear.Year == date.Year) {
                if (weekOfFirstDateOfYear == week) {
                    // The candidate is always Monday–Thursday, so subtracting (DayOfWeek - 1)
                    // lands on Monday. Example: a Thursday 1 January (DayOfWeek 4) moves back 3
                    // days to the Monday in the previous December.
                    firstDateOfYear = firstDateOfYear.AddDays(1 - Convert.ToDouble(firstDateOfYear.DayOfWeek));
                    return firstDateOfYear;
                }

                firstDateOfYear = firstDateOfYear.AddDays(7);
                weekOfFirstDateOfYear = GetWeek(firstDateOfYear);
            }

            // If none found, return original date
            return date;
        }

        /// <summary>
        /// Same search as GetDateOfFirstDayOfWeek, but on success it shows the grid at that Monday
        /// and returns true; otherwise currentDate is unchanged and it returns false.
        /// </summary>
        public bool ShowWeek(int week, DateTime date) {
            DateTime firstDateOfYear = date.AddDays(1 - date.DayOfYear);
            int weekOfFirstDateOfYear = GetWeek(firstDateOfYear);

            // search for the first day of week 1
            while (weekOfFirstDateOfYear != 1) {
                firstDateOfYear = firstDateOfYear.AddDays(1);
                weekOfFirstDateOfYear = GetWeek(firstDateOfYear);
            }

            // and see if it is the correct week
            while (firstDateOfYear.Year == date.Year) {
                if (weekOfFirstDateOfYear == week) {
                    firstDateOfYear = firstDateOfYear.AddDays(1 - Convert.ToDouble(firstDateOfYear.DayOfWeek));
                    currentDate = firstDateOfYear;
                    SetCalendar(currentDate);
                    return true;
                }

                firstDateOfYear = firstDateOfYear.AddDays(7);
                weekOfFirstDateOfYear = GetWeek(firstDateOfYear);
            }

            return false;
        }

        /// <summary>
        /// Cells are added row by row, seven per row, so index - 7 is the same weekday one row up.
        /// The grid is rebuilt when the selection is in the first row or the step crosses a month
        /// boundary. Otherwise focusing that cell lets Day_Enter update the selection.
        /// </summary>
        public void ShowPreviousWeek() {
            currentDate = currentDate.AddDays(-7);

            // currentDate.AddDays(7) below is the date before the step, so the month test detects
            // crossing into the previous month.
            if ((pnlDays.Controls.IndexOf(selectedDay) - 7) < 0) {
                SetCalendar(currentDate);
            } else if (currentDate.Month != currentDate.AddDays(7).Month) {
                SetCalendar(currentDate);
            } else {
                pnlDays.Controls[pnlDays.Controls.IndexOf(selectedDay) - 7].Focus();
            }
        }

        public void ShowNextWeek() {
            currentDate = currentDate.AddDays(7);

            // The mirror case: the last row has no cell seven places ahead, and leaving the month
            // also forces a rebuild.
            if ((pnlDays.Controls.IndexOf(selectedDay) + 7) >= pnlDays.Controls.Count) {
                SetCalendar(currentDate);
            } else if (currentDate.Month != currentDate.AddDays(-7).Month) {
                SetCalendar(currentDate);
            } else {
                pnlDays.Controls[pnlDays.Controls.IndexOf(selectedDay) + 7].Focus();
            }
        }

        /// <summary>
        /// With a selection, the next label is found with GetNextControl. The last cell, or
        /// reaching day 1 of the next month, rebuilds the grid; any other step just focuses the
        /// next cell.
        /// </summary>
        public void ShowNextDay() {
            if (selectedDay != null) {
                if (pnlDays.GetNextControl(selectedDay, true) == null) {
                    currentDate = currentDate.AddDays(1);
                    SetCalendar(currentDate);
                } else {
                    currentDate = currentDate.AddDays(1);
                    if (currentDate.Day == 1) SetCalendar(currentDate);
                    else pnlDays.GetNextControl(selectedDay, true).Focus();
                }
            } else {
                // With no selection, focus goes to the first cell whose day is 1. The grid starts
                // at most six days before the 1st, so that cell is the displayed month's first
                // day.
                if (pnlDays.Controls.Count > 0) {
                    int i = 0;
                    while (((DateTime) pnlDays.Controls[i].Tag).Day != 1) // Controls are in the correct order
                        i++;
                    pnlDays.Controls[i].Focus();
                }
            }
        }

        /// <summary>
        /// DateTime.Now includes the time of day, which the grid's dates then carry.
        /// </summary>
        public void ShowToday() {
            currentDate = DateTime.Now;
            SetCalendar(currentDate);
        }

        public void ShowDate(DateTime date) {
            currentDate = date;
            SetCalendar(currentDate);
        }

        /// <summary>
        /// Mirrors ShowNextDay. Stepping back into the previous month is detected by the day number
        /// growing, for example 1 March to 28 February (28 &gt; 1), which triggers a rebuild.
        /// </summary>
        public void ShowPreviousDay() {
            int days;

            if (selectedDay != null) {
                if (pnlDays.GetNextControl(selectedDay, false) == null) {
                    currentDate = currentDate.AddDays(-1);
                    SetCalendar(currentDate);
                } else {
                    days = currentDate.Day;
                    currentDate = currentDate.AddDays(-1);
                    if (currentDate.Day > days) SetCalendar(currentDate);
                    else pnlDays.GetNextControl(selectedDay, false).Focus();
                }
            } else {
                if (pnlDays.Controls.Count > 0) {
                    days = 0;
                    while (((DateTime) pnlDays.Controls[days].Tag).Day != 1) // Controls are in the correct order
                        days++;
                    pnlDays.Controls[days].Focus();
                }
            }
        }

        /// <summary>
        /// Visa föregående månad
        /// </summary>
        public void ShowPreviousMonth() {
            // Also clamps: from 31 March it goes to the last day of February.
            currentDate = currentDate.AddMonths(-1);
            SetCalendar(currentDate);
        }

        /// <summary>
        /// Clears all notes 
        /// </summary>
        public void ClearNotes() {
            // Rebuilds so green note marks disappear from the grid.
            notes.Clear();
            SetCalendar(currentDate);
        }

        /// <summary>
        /// Handle layout
        /// </summary>
        /// <param name="date"></param>
        private void SetCalendar(DateTime date) {
            // Rebuilds all three label panels from date: the header, six week numbers, seven
            // weekday captions, then 42 day cells starting on the Monday of the week that holds
            // the previous month's last day. It ends by focusing selectedDay, which reaches
            // Day_Enter and so CurrentDate.
            pnlMain.SuspendLayout();
            // The labels of the last build and the fonts made for them are released first.
            foreach (Control panel in new Control[] { pnlWeeks, pnlDays, pnlTopDays })
                while (panel.Controls.Count > 0) {
                    Control old = panel.Controls[0];
                    Font font = old.Font;
                    old.Dispose();
                    font.Dispose();
                }
            pnlWeeks.Controls.Clear();
            pnlDays.Controls.Clear();
            pnlTopDays.Controls.Clear();

            int month = date.Month;

            // Set header
            lblMonthYear.Text = monthStrings[month - 1];
            lblMonthYear.Text += " " + date.Year.ToString();

            // Finds the previous month's last day. Example: date 15 March, AddMonths(-1) gives 15
            // February; February with 28 days adds 28 - 15 = 13 days, giving 28 February.
            DateTime tmpDate = date.AddMonths(-1);
            int days = DateTime.DaysInMonth(tmpDate.Year, tmpDate.Month);

            tmpDate = tmpDate.AddDays(days - tmpDate.Day);

            // The DayOfWeek value runs from Sunday as 0 to Saturday as 6; the day cells below use
            // it to step back to Monday.
            int offsetWeekDay = (int) tmpDate.DayOfWeek;

            // Set start week
            if (tmpDate.DayOfWeek != DayOfWeek.Sunday) {
                // When the previous month ends on a Sunday, the month starts on a Monday. tmpDate
                // moves to the 1st so the first row is the month's own first week.
                startWeek = WeekNumber_Entire4DayWeekRule(tmpDate);
            } else {
                tmpDate = tmpDate.AddDays(1);
                startWeek = WeekNumber_Entire4DayWeekRule(tmpDate);
            }

            int offset = 5;
            // The row height leaves five-pixel gaps above, between and below the six rows.
            // Example: a height of 359 gives (359 - 35) / 6 = 54.
            int height = (pnlWeeks.Height - offset * (1 + showNoOfWeeks)) / showNoOfWeeks;

            for (int i = 0; i < showNoOfWeeks; i++) {
                Label lbl = new Label();
                lbl.Font = new Font("Arial", 12, FontStyle.Bold);
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Size = new Size(pnlWeeks.Width, height);
                lbl.Location = new Point(0, offset + i * (height + offset));
                // Each row's number is taken from a date in that row's Monday–Sunday week, so it
                // matches the cells drawn beside it.
                lbl.Text = WeekNumber_Entire4DayWeekRule(tmpDate).ToString();
                tmpDate = tmpDate.AddDays(7);

                pnlWeeks.Controls.Add(lbl);
            }

            // Undoes the six seven-day steps so tmpDate is back at the first row's reference day.
            tmpDate = tmpDate.AddDays(showNoOfWeeks * -7);

            // Set days of the week
            offset = 5;
            int topHeight = pnlTop.Height;
            // Seven columns with nine five-pixel gaps. Example: a width of 426 gives (426 - 45) /
            // 7 = 54, and the day cells reuse this width.
            int width = (pnlTopDays.Width - offset * 9) / 7;

            for (int i = 0; i < 7; i++) {
                Label lbl = new Label();
                lbl.Font = new Font("Arial", 12, FontStyle.Bold);
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Size = new Size(width, topHeight);
                lbl.Location = new Point(offset + i * (width + offset), 0);
                lbl.Text = dayStrings[i];
                lbl.BackColor = dayColors[i];

                pnlTopDays.Controls.Add(lbl);
            }

            // Set offset for day
            if (offsetWeekDay > 0) tmpDate = tmpDate.AddDays(1 - offsetWeekDay);

            // Set days in the month
            for (int i = 0; i < showNoOfWeeks; i++) {
                for (int j = 0; j < 7; j++) {
                    Label lbl = new Label();
                    lbl.Enabled = true;
                    lbl.TabStop = true;

                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.Size = new Size(width, height);
                    lbl.Location = new Point(offset + j * (width + offset), offset + i * (height + offset));
                    lbl.MouseDown += new MouseEventHandler(Day_MouseDown);
                    lbl.MouseUp += new MouseEventHandler(Day_MouseUp);
                    lbl.MouseEnter += new EventHandler(Day_MouseEnter);
                    lbl.MouseLeave += new EventHandler(Day_MouseLeave);
                    lbl.Enter += new EventHandler(Day_Enter);
                    lbl.DoubleClick += new EventHandler(Day_DoubleClick);

                    // Cells outside currentDate's month are grey in a regular font.
                    if (tmpDate.Month != currentDate.Month) {
                        lbl.ForeColor = Color.Gray;
                        lbl.Font = new Font("Arial", 12, FontStyle.Regular);
                    } else {
                        // A full DateTime comparison; it matches because tmpDate keeps the time of
                        // day of the date passed in, which callers take from currentDate.
                        if (tmpDate == currentDate) {
                            selectedDay = lbl;
                            selectedDay.BackColor = SelectedBackColor;
                        }
                        lbl.ForeColor = ForeColor;

                        // Today's date is compared without time and is shown bold and underlined.
                        if (tmpDate.Date == DateTime.Today) lbl.Font = new Font("Arial", 12, FontStyle.Bold | FontStyle.Underline);
                        else lbl.Font = new Font("Arial", 12, FontStyle.Bold);
                    }

                    // Search for notes
                    // Result: green
                    if (GetNotes(tmpDate).Count > 0) lbl.ForeColor = Color.Green;

                    // The cell's date; the mouse, focus and navigation code read it back from Tag.
                    lbl.Tag = tmpDate;
                    lbl.Text = tmpDate.Day.ToString();
                    // The background comes from the column's color. This also replaces
                    // SelectedBackColor set above, so the selected cell is colored again when it
                    // gets focus.
                    lbl.BackColor = dayColors[j];

                    pnlDays.Controls.Add(lbl);
                    tmpDate = tmpDate.AddDays(1);
                }
            }

            pnlMain.ResumeLayout();
            Refresh();
            selectedDay.Focus();
        }

        #region		Day button handling

        /// <summary>
        /// Maps DayOfWeek to a column index. Sunday's 0 - 1 = -1 becomes 6, and Monday becomes 0,
        /// matching dayColors.
        /// </summary>
        private void Day_MouseLeave(object sender, EventArgs e) {
            int dayPos = Convert.ToInt32(((DateTime) ((Label) sender).Tag).DayOfWeek) - 1;
            if (dayPos == -1) dayPos = 6;

            // Leaving the selected cell restores the selection color; any other cell gets its
            // column color back.
            if (selectedDay != (Label) sender) ((Label) sender).BackColor = dayColors[dayPos];
            else ((Label) sender).BackColor = SelectedBackColor;
        }

        private void Day_MouseEnter(object sender, EventArgs e) {
            ((Label) sender).BackColor = HoverBackColor;
        }

        /// <summary>
        /// Focusing the label leads to Day_Enter, which makes the clicked day the selection.
        /// </summary>
        private void Day_MouseUp(object sender, MouseEventArgs e) {
            ((Label) sender).Focus();
        }

        /// <summary>
        /// Raises the Calendar's own MouseDown with the label's event arguments, so coordinates are
        /// relative to the label. The cell is highlighted at once, before focus moves.
        /// </summary>
        private void Day_MouseDown(object sender, MouseEventArgs e) {
            // Raise base event
            base.OnMouseDown(e);
            ((Label) sender).BackColor = SelectedBackColor;
        }

        /// <summary>
        /// Weeks run Monday to Sunday. Week 1 is the first week with at least four days in the new
        /// year, which holds when 1 January is Monday–Thursday. Days before it belong to the last
        /// week of the previous year.
        /// </summary>
        private static int WeekNumber_Entire4DayWeekRule(DateTime date) {
            bool forFirstWeek = false;
            int dayOfYear = date.DayOfYear;
            int startDayOfWeek = ((int) new DateTime(date.Year, 1, 1).DayOfWeek);
            int endDayOfWeek = ((int) new DateTime(date.Year, 12, 31).DayOfWeek);

            if (startDayOfWeek == 0) startDayOfWeek = 7;
            if (endDayOfWeek == 0) endDayOfWeek = 7;

            // Days in the year's first partial week, counting 1 January through the first Sunday;
            // a Friday 1 January (5) gives 3.
            double rest1 = 8 - startDayOfWeek;
            // Hitta slutet på vecka 1
            double rest2 = 8 - endDayOfWeek;
            // Hitta slutet på vecka 52, 53
            if (startDayOfWeek == 4 || endDayOfWeek == 4) forFirstWeek = true;
            // Full weeks after that first part. With a Friday 1 January, 4 January is (4 - 3) / 7
            // = 0.14, rounded up to week 1. Days in the first part give 0, because the value is
            // above -1 and rounds up to zero.
            int week = (int) Math.Ceiling((dayOfYear - rest1) / 7);
            int unroundedWeek = week;
            // When the first part has four or more days it counts as week 1 itself. Example: a
            // Thursday 1 January has rest1 4, so 1 January becomes week 1 and the Monday after
            // becomes week 2.
            if (rest1 >= 4) unroundedWeek = unroundedWeek + 1;
            // Week 53 exists only when 1 January or 31 December is a Thursday. Otherwise those
            // last days belong to week 1 of the next year.
            if (unroundedWeek > 52 && !(forFirstWeek)) unroundedWeek = 1;
            // Week 0 means the first days belong to the previous year's last week, so that week
            // number is computed from its 31 December.
            if (unroundedWeek == 0) unroundedWeek = WeekNumber_Entire4DayWeekRule(new DateTime(date.Year - 1, 12, 31));

            return unroundedWeek;
        }

        /// <summary>
        /// Gives the label its column color again, using the same Sunday-to-index mapping as
        /// Day_MouseLeave.
        /// </summary>
        private void Day_Leave(object sender, EventArgs e) {
            int dayPos = Convert.ToInt32(((DateTime) ((Label) sender).Tag).DayOfWeek) - 1;
            if (dayPos == -1) dayPos = 6;

            ((Label) sender).BackColor = dayColors[dayPos];
        }

        /// <summary>
        /// Raises the Calendar's DoubleClick event for a double-click on any day cell.
        /// </summary>
        private void Day_DoubleClick(object sender, EventArgs e) {
            // Raise base event
            base.OnDoubleClick(e);
        }

        private void Day_Enter(object sender, EventArgs e) {
            // dayPos is the column of the previously selected label, so that label goes back to
            // its column color.
            int dayPos = Convert.ToInt32(((DateTime) selectedDay.Tag).DayOfWeek) - 1;
            if (dayPos == -1) dayPos = 6;

            if (selectedDay != null) selectedDay.BackColor = dayColors[dayPos];
            ((Label) sender).BackColor = SelectedBackColor;
            selectedDay = (Label) sender;

            // When the entered cell lies outside the displayed month, CurrentDate is set first and
            // the grid is rebuilt around it. If the rebuild's final focus raises Enter again, the
            // month then matches, so that pass only sets CurrentDate.
            if (currentDate.Month != ((DateTime) selectedDay.Tag).Month) {
                CurrentDate = (DateTime) selectedDay.Tag;
                SetCalendar(currentDate);
            } else CurrentDate = (DateTime) selectedDay.Tag;
        }

        #endregion

        /// <summary>
        /// Label sizes are computed from the panel sizes at build time, so any resize rebuilds the
        /// grid.
        /// </summary>
        private void Calendar_Resize(object sender, EventArgs e) {
            SetCalendar(currentDate);
        }

        private void btnPreviousMonth_Click(object sender, EventArgs e) {
            ShowPreviousMonth();
        }

        private void btnNextMonth_Click(object sender, EventArgs e) {
            ShowNextMonth();
        }

        /// <summary>
        /// Returns a string array with all the name days of the selected day or null.
        /// Only works after a file with name days has been loaded with the
        /// LoadNameDays method.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public string[] GetNameDays(DateTime date) {
            // Linear search by month and day; returns a new array of the names in insertion order,
            // or null when nothing is loaded or the day has no entry.
            if (nameDays == null) return null;
            else {
                for (int i = 0; i < nameDays.Count; i++) {
                    NameDay nd = nameDays.GetNameDay(i);
                    if (nd.Date.Month == date.Month && nd.Date.Day == date.Day) {
                        string[] names = new string[nd.NameCount];
                        for (int j = 0; j < nd.NameCount; j++)
                            names[j] = nd.GetName(j);
                        return names;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Läser in namnsdagar från en resursfil
        /// </summary>
        /// <param name="filename"></param>
        public void LoadNameDays(string filename) {
            // A missing file leaves any earlier name days in place. Otherwise they are replaced by
            // a new, empty set before reading starts.
            if (!File.Exists(filename)) return;

            nameDays = new NameDays();

            TextReader tr = null;
            FileStream fstream = null;
            try {
                fstream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                tr = new StreamReader(fstream, Encoding.Default);
                string line = tr.ReadLine();
                while (line != null) {
                    // Each line needs at least three space-separated words: day, month name, name.
                    // Only the third word is kept, so a name must not contain a space.
                    string[] words = line.Split(' ');
                    string day = words[0];
                    string month = words[1];
                    string name = words[2];
                    DateTime date = DateTime.Now;

                    // Month words are matched case-insensitively against Swedish month names.
                    // Every entry gets the same year, and only month and day matter later.
                    if (String.Compare(month, "januari", true) == 0) date = new DateTime(2008, 1, Convert.ToInt32(day));
                    else if (String.Compare(month, "februari", true) == 0) date = new DateTime(2008, 2, Convert.ToInt32(day));
                    else if (String.Compare(month, "mars", true) == 0) date = new DateTime(2008, 3, Convert.ToInt32(day));
                    else if (String.Compare(month, "april", true) == 0) date = new DateTime(2008, 4, Convert.ToInt32(day));
                    else if (String.Compare(month, "maj", true) == 0) date = new DateTime(2008, 5, Convert.ToInt32(day));
                    else if (String.Compare(month, "juni", true) == 0) date = new DateTime(2008, 6, Convert.ToInt32(day));
                    else if (String.Compare(month, "juli", true) == 0) date = new DateTime(2008, 7, Convert.ToInt32(day));
                    else if (String.Compare(month, "augusti", true) == 0) date = new DateTime(2008, 8, Convert.ToInt32(day));
                    else if (String.Compare(month, "september", true) == 0) date = new DateTime(2008, 9, Convert.ToInt32(day));
                    else if (String.Compare(month, "oktober", true) == 0) date = new DateTime(2008, 10, Convert.ToInt32(day));
                    else if (String.Compare(month, "november", true) == 0) date = new DateTime(2008, 11, Convert.ToInt32(day));
                    else if (String.Compare(month, "december", true) == 0) date = new DateTime(2008, 12, Convert.ToInt32(day));

                    nameDays.AddName(date, name);

                    line = tr.ReadLine();
                }

                nameDays.SortByDate();
            } catch { } finally {
                if (tr != null) tr.Close();
                if (fstream != null) fstream.Close();
            }
        }
    }
}
