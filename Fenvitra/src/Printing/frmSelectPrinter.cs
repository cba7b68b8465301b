/*
 * Shows a dialog that lists the installed printers, optionally followed by a DBT entry and a
 * WinBraille 5 entry. Clicking either of those entries starts a chain of file dialogs. The entry
 * is then rewritten into a " - "-joined string of the chosen paths, and OK is clicked. OK copies
 * the list box text into SelectedPrinter, and the hidden uninstall button empties it. Callers use
 * ShowDialog(printer) to preselect an entry and read SelectedPrinter afterwards.
 */
namespace Fenvitra.Printing
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Drawing.Printing;
  using System.Resources;
  using System.IO;

  /// <summary>
  /// Dialog for selecting a printer.
  /// </summary>
  public class frmSelectPrinter : System.Windows.Forms.Form
  {
    /// <summary>
    /// Creating a select printer dialog where all printers are possible
    /// </summary>
    /// <param name="resources">Resource manager</param>
    /// <param name="language">Language</param>
    public frmSelectPrinter(ResourceManager resources, string language) : this(false, resources, language) {}
    
    /// <summary>
    /// Creating a select printer dialog where possible to display all printers or only true printers
    /// </summary>
    /// <param name="showOnlyPrinters">Show only installed printers</param>
    /// <param name="resources">Resource manager</param>
    /// <param name="language">Language</param>
    public frmSelectPrinter(bool showOnlyPrinters, ResourceManager resources, string language)
    {
      this.resources = resources;
      this.language = language;

      // This must run before the list box is filled, because lbPrinters is created here.
      InitializeComponent();

      foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
	this.lbPrinters.Items.Add(printer);

      // The WinBraille branch opens a nested dialog with showOnlyPrinters true, so its real
      // printer cannot be DBT or WinBraille again.
      if (!showOnlyPrinters)
      {
	lbPrinters.Items.Add(DBTString);
	lbPrinters.Items.Add(WinBraille5String);
      }

      // Replaces the designer's default captions with text from the caller's resource manager, so
      // it must follow InitializeComponent.
      SetStrings();
    }

    public ResourceManager resources;

    private string language;

    private void SetStrings()
    {
      this.Text = resources.GetString("s_Printer");
      this.lblPrinter.Text = resources.GetString("s_K_PrinterSel");
      this.btnUninstall.Text = resources.GetString("s_UnInstall");
      this.btnCancel.Text = resources.GetString("s_U_Cancel");
      this.btnOK.Text = resources.GetString("s_U_OK");

    }

    /// <summary>
    /// DBT is a string that communicates that the user selects DBT as 
    /// printer and will then decide which format file to use
    /// </summary>
    public static string DBTString = "DBT (Duxbury Braille Translator)";

    /// <summary>
    /// WinBraille5String is a string that communicates that the user selects WinBraille 
    /// as printer and will then decide which format file and template to use
    /// </summary>
    public static string WinBraille5String = "WinBraille 5";

    /// <summary>
    /// Holds the selected printer, and will be empty if no printer
    /// is choosen
    /// </summary>
    public string SelectedPrinter = "";

    /// <summary>
    /// lbPrinters.Text is the selected item's text, which may be a rewritten entry. btnOK's
    /// DialogResult of OK then closes the form.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      this.SelectedPrinter = lbPrinters.Text;
    }

    /// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
    private System.Windows.Forms.ListBox lbPrinters;
    private System.Windows.Forms.Label lblPrinter;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnUninstall;

    public System.Windows.Forms.DialogResult ShowDialog(string printer)
    {
      // Only an exact match with an item selects it; for any other string IndexOf gives -1, which
      // leaves nothing selected.
      lbPrinters.SelectedIndex = lbPrinters.Items.IndexOf(printer);
      return base.ShowDialog();
    }

    private void btnUninstall_Click(object sender, System.EventArgs e)
    {
      // The button's DialogResult is Abort, so the caller gets Abort with an empty
      // SelectedPrinter.
      SelectedPrinter = "";
    }

    private void lbPrinters_Click(object sender, System.EventArgs e)
    {
      if (lbPrinters.SelectedItem != null)
      {
	string strSelectedPrinter = lbPrinters.SelectedItem.ToString ();
	// Uses a substring test rather than equality, so an entry already rewritten with " - path"
	// still matches on a later click.
	if (strSelectedPrinter.IndexOf (DBTString) != -1)
	{// DBT

	  OpenFileDialog of = new OpenFileDialog ();
	  of.InitialDirectory = "c:\\" ;
	  of.Filter = resources.GetString("s_FormatPgm");

	  if (of.ShowDialog () == DialogResult.OK)
	  {
	    // Rewrites the entry in place, giving "DBT (Duxbury Braille Translator) - " plus the
	    // chosen file. btnOK_Click then reads that whole string, and PerformClick closes the
	    // dialog with OK.
	    this.lbPrinters.Items[lbPrinters.SelectedIndex] = DBTString + " - " + of.FileName;
	    btnOK.PerformClick();
	  }
	  else
	  {
	    // Cancelling clears the selection, so no path-less DBT entry is returned.
	    lbPrinters.SelectedIndex = -1;
	  }
	}
	else if (strSelectedPrinter.IndexOf (WinBraille5String) != -1)
	{// Winbraille
	  // Find winbraille program maually...(a pitty that we cannot ask...)    
	  string winbraille5PathUserSource = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + 
	    "\\Index Braille\\WinBraille 5.0\\winBraille.exe";

	  if (!File.Exists(winbraille5PathUserSource))
	  {
	    // Falls back to the Programs folder when the Program Files path has no executable.
	    winbraille5PathUserSource = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + 
	      "\\Index Braille\\WinBraille 5.0\\winBraille.exe";
	  }

	  // If neither default path exists, the user must browse for the executable; cancelling ends
	  // the handler with nothing selected.
	  if (!File.Exists(winbraille5PathUserSource))
	  {
	    OpenFileDialog of = new OpenFileDialog ();
	    of.Title = resources.GetString("s_ChoosePathWinBraille5");
	    of.InitialDirectory = "c:\\" ;
	    of.Filter = resources.GetString("s_FormatPgm");
	    
	    if (of.ShowDialog () == DialogResult.OK)
	    {
	      winbraille5PathUserSource = of.FileName;
	    }
	    else
	    { 
	      lbPrinters.SelectedIndex = -1;
	      return;
	    }
	  }
	  
	  // Check if winbraille really was found...
	  if (File.Exists(winbraille5PathUserSource))
	  {
	    // Choose template
	    OpenFileDialog of = new OpenFileDialog ();
	    of.Title = resources.GetString("s_ChoosePathTemplate");
	    of.Filter = resources.GetString("s_FormatWinbrailleTemplate");
	    of.FileName = "";
	    of.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + 
	      "\\Index Braille\\WinBraille\\5.0\\My Braille Templates\\";

	    if (of.ShowDialog() == DialogResult.OK)
	    {
	      string winbraille5PathUserTemplate = of.FileName;
	      
	      // Get the printer to print to
	      frmSelectPrinter frmselectprinter = new frmSelectPrinter(true, this.resources, language);
	      
	      // The inner dialog lists only installed printers and supplies the printer that
	      // WinBraille output goes to.
	      if (frmselectprinter.ShowDialog() == DialogResult.OK)
	      {
		string realPrinter = frmselectprinter.SelectedPrinter;
		
		// For example, with executable E, template T and printer P, the entry becomes "WinBraille
		// 5 - E - T - P".
		lbPrinters.Items[lbPrinters.SelectedIndex] = WinBraille5String + " - " + winbraille5PathUserSource
		  + " - " + winbraille5PathUserTemplate + " - " + realPrinter;
		
		btnOK.PerformClick();
	      }
	      else
	      { 
		// Cancelling the inner printer dialog discards the chosen template and clears the
		// selection.
		lbPrinters.SelectedIndex = -1;
		return;
	      }
	    }
	    else
	    {
	      // Cancelling the template choice also clears the selection.
	      lbPrinters.SelectedIndex = -1;
	      return;
	    }
	  }
	}
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
	if (components != null) 
	{
	  components.Dispose();
	}
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fenvitra.Printing.frmSelectPrinter));
      this.lbPrinters = new System.Windows.Forms.ListBox();
      this.lblPrinter = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnUninstall = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lbPrinters
      // 
      this.lbPrinters.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
	| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
      this.lbPrinters.ItemHeight = 16;
      this.lbPrinters.Location = new System.Drawing.Point(8, 32);
      this.lbPrinters.Name = "lbPrinters";
      this.lbPrinters.Size = new System.Drawing.Size(465, 84);
      this.lbPrinters.TabIndex = 0;
      this.lbPrinters.Click += new System.EventHandler(this.lbPrinters_Click);
      // 
      // lblPrinter
      // 
      this.lblPrinter.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	| System.Windows.Forms.AnchorStyles.Right);
      this.lblPrinter.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblPrinter.Location = new System.Drawing.Point(8, 8);
      this.lblPrinter.Name = "lblPrinter";
      this.lblPrinter.Size = new System.Drawing.Size(465, 23);
      this.lblPrinter.TabIndex = 1;
      this.lblPrinter.Text = "Markera önskad skrivare:";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.btnOK.Location = new System.Drawing.Point(355, 120);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(118, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.btnCancel.Location = new System.Drawing.Point(231, 120);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(118, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Avbryt";
      // 
      // btnUninstall
      // 
      this.btnUninstall.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.btnUninstall.DialogResult = System.Windows.Forms.DialogResult.Abort;
      this.btnUninstall.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.btnUninstall.Location = new System.Drawing.Point(8, 120);
      this.btnUninstall.Name = "btnUninstall";
      this.btnUninstall.Size = new System.Drawing.Size(136, 23);
      this.btnUninstall.TabIndex = 4;
      this.btnUninstall.Text = "Avinstallera";
      this.btnUninstall.Visible = false;
      this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
      // 
      // frmSelectPrinter
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(481, 157);
      this.Controls.Add(this.btnUninstall);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblPrinter);
      this.Controls.Add(this.lbPrinters);
      this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "frmSelectPrinter";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Skrivare";
      this.ResumeLayout(false);

    }
  }
}
