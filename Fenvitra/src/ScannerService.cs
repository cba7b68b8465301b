namespace Fenvitra
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    public class ScannerService
    {
	const int WM_STARTSCAN = 0x0401;
	//Message Sent to Scsnner Windows Manager to Start Scan settings
	const int WM_STARTSCANSETTINGS = 0x0402;
	//Clippboard messsages
	const int WM_DRAWCLIPBOARD = 0x0308;
	const int WM_CHANGECBCHAIN = 0x030D;
	IntPtr nextClipboardViewer;


	private IntPtr scanWindow;
	private IntPtr owner;

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	static extern IntPtr SendMessage(IntPtr hwnd, long Msg, IntPtr wParam, IntPtr lParam);
	//Send Message Declaration
	[DllImport("user32.dll")]
	public static extern IntPtr FindWindow(string lpClassName, string lpWindowName); //Fetching hOCR Window
	[DllImport("User32.Dll")]
	public static extern IntPtr PostMessage(IntPtr hWnd, Int64 msg, int wParam, int lParam); //Message to OCR
	[DllImport("User32.Dll", EntryPoint = "PostMessage")]
	private static extern IntPtr PostMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
	[DllImport("User32.dll", CharSet = CharSet.Auto)]
	public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
	//Associates and link.list of clipboard manager to our Intercepted main window
	[DllImport("User32.dll")]
	protected static extern int SetClipboardViewer(int hWndNewViewer);
	//Send Message Declaration
	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

	private bool scanning = false;
	public bool Scanning 
	{
	    get { return scanning; }
	    set { scanning = value; }
	}

	private string scannedText = "";

	public string ScannedText 
	{
	    get { return scannedText; }
	    set { scannedText = value; }
	}

	public bool ScannerInstalled
	{
	    get { return scanWindow != IntPtr.Zero; }
	}

	private System.Resources.ResourceManager resources = null;
	public ScannerService(IntPtr owner): this(owner, null)
	{
	}
	private bool Omnipage15 = false;
	public ScannerService(IntPtr owner, System.Resources.ResourceManager resources)
	{
	    this.owner = owner;
	    this.resources = resources;

	    FindScanner();
	    // Registers the owner window as a clipboard viewer; the previous head of the chain is kept
	    // so clipboard messages can be passed on.
	    nextClipboardViewer = (IntPtr)SetClipboardViewer((int)(IntPtr)owner);
	}
	~ScannerService()
	{
	    // The owner must leave the clipboard chain, otherwise Windows keeps sending chain messages
	    // to a handle that no longer listens.
	    ChangeClipboardChain(owner, nextClipboardViewer);
	}

	private void FindScanner()
	{
	    // Only the version 15 window class sets Omnipage15; the remaining classes are tried in
	    // this fixed order and the first window found wins.
	    scanWindow = ScannerService.FindWindow("Scansoft.OCRAware15", null);
	    if (scanWindow != IntPtr.Zero)
		Omnipage15 = true;

	    if (scanWindow == IntPtr.Zero)
		scanWindow = ScannerService.FindWindow("Scansoft.OCRAware16", null);

	    if (scanWindow == IntPtr.Zero)
		scanWindow = ScannerService.FindWindow("Scansoft.OCRAware12", null);
	    if (scanWindow == IntPtr.Zero)
		scanWindow = ScannerService.FindWindow("Caere.OCRAware32", null);
	    if (scanWindow == IntPtr.Zero)
		scanWindow = ScannerService.FindWindow("Scansoft.OpWareSE4", null);

	    if (scanWindow == IntPtr.Zero)
		scanWindow = ScannerService.FindWindow("Scansoft.OCRAware14", null);
	}

	private int noOfDrawClipboard = 0;
	public void Scan()
	{
	    // Without a window found at construction, only a message box is shown; FindScanner is not
	    // run again here.
	    if(scanWindow == IntPtr.Zero)
	    {
		string title = "Kunde inte scanna.";
		string text = "Kunde inte hitta något ocr-program.";
		if(resources != null)
		{
		    title = resources.GetString("s_CouldNotScan");
		    text = resources.GetString("s_CouldNotFindScanner");
		}
		MessageBox.Show(text, title);
		return;
	    }

	    scanning = true;
	    noOfDrawClipboard = 0;
	    // Scanning must be set and the count reset before posting, since the OCR program can
	    // change the clipboard as soon as it gets the message.
	    ScannerService.PostMessageNative(scanWindow, WM_STARTSCAN, IntPtr.Zero, IntPtr.Zero);
	}

	public void ScannerSettings()
	{
	    if(scanWindow == IntPtr.Zero)
	    {
		string title = "Kunde inte scanna.";
		string text = "Kunde inte hitta något ocr-program.";
		if(resources != null)
		{
		    title = resources.GetString("s_Error");
		    text = resources.GetString("s_CouldNotFindScanner");
		}
		MessageBox.Show(text, title);
		return;
	    }

	    ScannerService.PostMessageNative(scanWindow, WM_STARTSCANSETTINGS, IntPtr.Zero, IntPtr.Zero);
	}
	private DateTime timeOfDrawClipboard;
	/// <summary>
	/// The owner's window procedure must forward its messages here for the clipboard handling to
	/// work.
	/// </summary>
	public void ProcessMessage(Message m)
	{
	    // Checking for DrawClipboardChange Message Occurence
	    if (m.Msg == WM_DRAWCLIPBOARD)
	    {
		// Counts every clipboard change since Scan reset the count, so the count keeps rising even
		// while no scan is running.
		noOfDrawClipboard++;
		if(Scanning)
		{
		    if(noOfDrawClipboard > 1) //Possible Scanned text in clipboard, draw_clipboard_message second time
		    {
			// A second WM_DRAWCLIPBOARD more than 100 ms after the first is taken as unrelated to
			// the scan and yields empty text; within 100 ms the clipboard text is taken as the
			// result.
			if(timeOfDrawClipboard.AddMilliseconds(100) < DateTime.Now)
			    scannedText = "";
			else
			    scannedText =  (string)(Clipboard.GetDataObject()).GetData(DataFormats.Text);
			Scanning = false; 
		    }
		    else
		    {
			// The first clipboard change of a scan stamps the time for the 100 ms check above and
			// ends the scan early only when it already carries non-blank text.
			timeOfDrawClipboard = DateTime.Now;
			if (((Clipboard.GetDataObject()).GetDataPresent(DataFormats.Text)) == true)
			{
			    scannedText =  (string)(Clipboard.GetDataObject()).GetData(DataFormats.Text);
			    if(scannedText.Trim() != "")
				Scanning = false;
			}
		    }
		}
	    }
	    //If a new Chain is added
	    else if (m.Msg == WM_CHANGECBCHAIN)
	    {
		// When a clipboard viewer window is removed from the clipboard  
		// viewer chain, Windows sends the WM_CHANGECBCHAIN message to the first  
		// window in the chain. The window receiving this message should  
		// call the SendMessage function to pass the message to the  
		// next window in the chain, unless the next window is the window  
		// being removed. In this case, the window should save the handle  
		// specified by the lParam parameter in the nextClipboardViewer variable
		// as the next window in the chain.  
		if (m.WParam == nextClipboardViewer)
		    nextClipboardViewer = m.LParam;
		else
		    ScannerService.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
	    }
	}
    }
}
