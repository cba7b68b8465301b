using System;

// defines classes for handling footnotes.

namespace Fenvitra.TextCreator
{
    // Class for a single footnote and its file
    public class Footnote
    {
        // the name of the footnote
        string name = "";
        // the name of the footnote
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        // the filename with the complete path - e.g. "d:\fenvitra\programmer\server.edt"
        string filename = "";
        // the filename with the complete path - e.g. "d:\fenvitra\programmer\server.edt"
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        // create a footnote with complete filename "filename" - the name is otherwise set the first part of the filename
        public Footnote(string filename)
        {
            this.filename = filename;
            // FileInfo throws for a null, empty or invalid path, so this constructor does too.
            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
            // The name is everything before the last dot, so "server.edt" gives "server" and
            // "a.b.edt" gives "a.b". With no dot the name stays empty.
            if (fi.Name.LastIndexOf('.') != -1)
                name = fi.Name.Substring(0, fi.Name.LastIndexOf('.'));
        }

        // create a footnote with complete filename "filename" and name "name"
        public Footnote(string filename, string name)
        {
            // The path is not checked here, unlike in the single-argument constructor.
            this.filename = filename;
            this.name = name;
        }
    }
}
