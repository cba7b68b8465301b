using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fenvitra.Notes
{
    /// <summary>
    /// An class to keep comments on a Custom Control.
    /// It can keep a commentLabel and many other comments.
    /// </summary>
    [Serializable()]
    public abstract class CustomNote
    {
        /// <summary>
        /// The class is serializable, so every field is serialized with the note, and any field
        /// type added here must be serializable too.
        /// </summary>
        protected CustomNoteEvent cnEvent = CustomNoteEvent.Info;

        public CustomNoteEvent Event
        {
            get { return cnEvent; }
            set { cnEvent = value; }
        }

        protected string name = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Sub-notes nest here, so notes form a tree. Each instance starts with its own empty list,
        /// but this public field can be replaced, even with null.
        /// </summary>
        public CustomNoteList Notes = new CustomNoteList();

        protected bool expanded = true;

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }


        /// <summary>
        /// The font stays null and the colours stay Color.Empty until assigned.
        /// </summary>
        protected Font font = null;

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }


        protected Color backColor = Color.Empty;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        protected Color foreColor = Color.Empty;

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

       
        protected Point location = new Point(0, 0);

        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        protected Size size = new Size();

        public Size Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Add a Note with an empty Name
        /// </summary>
        public CustomNote()
            : this("")
        {
        }

        /// <summary>
        /// Add a Note with Name Att
        /// </summary>
        /// <param name="name"></param>
        public CustomNote(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Return the Comment Name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A note constructed with a null name returns null here.
            return name;
        }

    }
}
