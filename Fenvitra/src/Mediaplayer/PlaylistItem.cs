/*
 * Holds a playlist entry's file path and presentation string, and derives a display name from the
 * path by stripping folder and extension.
 */
namespace Fenvitra.Mediaplayer
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    [Serializable]
    public class PlaylistItem
    {
	private string filename;
	public string Filename
	{
	    get {return filename;}
	    set {filename = value;}
	}
	private string presentation;
	public string Presentation
	{
	    get {return presentation;}
	    set {presentation = value;}
	}
	public string Name
	{
	    get 
	    {
		// A blank or whitespace-only path is returned as it is, without building a FileInfo.
		if(filename.Trim() == "")
		    return filename;
		else
		{
		    FileInfo fi=new FileInfo(filename);
		    // Cuts at the first dot, not the last, so "C:\clips\intro.part1.avi" gives "intro"; a
		    // name with no dot is returned whole.
		    int dot = fi.Name.IndexOf('.');
		    if(dot < 0)
			return fi.Name;
		    return fi.Name.Substring(0,dot);
		}
	    }
	}
        public PlaylistItem()
        {		
        }
    
        public PlaylistItem(string filename, string presentation)
        {
	    this.filename = filename;
	    this.presentation = presentation;
        }
    }
}
