/*
 * Presents a settings dialog with one checkbox for showing the navigation window. The constructor
 * loads a ParrotSettings object from a file, copies its value into the checkbox, swaps in
 * localized texts from the passed ResourceManager and restores the saved window bounds. On
 * closing, the bounds are saved, and on OK the checkbox value is copied back into the same
 * ParrotSettings object and written to the same settings file.
 */
namespace Fenvitra.Parrot
{
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that edits the speech tool's show-navigation-window setting; the settings file is
    /// written when the form closes on OK, the window-position file on every close.
    /// </summary>
    public class frmParrotSettings : Form
    {
        /// <summary>
        /// formSettingsPath is joined to "Parrot" with no separator added, so a folder path must
        /// already end with one.
        /// </summary>
        public frmParrotSettings(ResourceManager resources, string formSettingsPath, string parrotSettingsFilename)
        {
            this.resources = resources;
            this.parrotSettingsFilename = parrotSettingsFilename;
            this.formSettingsPath = formSettingsPath;
            this.InitializeComponent();
            this.pgmSettings = new ParrotSettings();
            // Settings are loaded before SetFormFromSettings so the checkbox reflects the saved
            // value.
            this.pgmSettings.LoadSettings(parrotSettingsFilename);
            this.SetFormFromSettings();
            // Resource strings replace the designer's built-in texts, so this must run after
            // InitializeComponent.
            this.SetStrings();
            // Position file is named from the path, "Parrot" and the form name, e.g.
            // "ParrotfrmParrotSettings.dat"; StartPosition is Manual so the loaded bounds are
            // kept.
            Utilities.LoadFormSettings(formSettingsPath + "Parrot" + base.Name + ".dat", this);
        }

        /// <summary>
        /// The window's position is saved on every close, the settings only on OK.
        /// </summary>
        private void frmParrotSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            Utilities.SaveFormSettings(this.formSettingsPath + "Parrot" + base.Name + ".dat", this);
            // The buttons set DialogResult through their DialogResult properties, so Cancel
            // returns here without saving.
            if (this.DialogResult != DialogResult.OK)
                return;
            // Form values must be copied into pgmSettings before saving, or the old value is
            // written back.
            this.SetSettingsFromForm();
            this.pgmSettings.SaveSettings(this.parrotSettingsFilename);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The local resources reads only the form's icon and hides the resources field inside this
        /// method. The texts set here are defaults that SetStrings replaces.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmParrotSettings));
            this.gbAppearance = new System.Windows.Forms.GroupBox();
            this.cbShowNavigationWindow = new System.Windows.Forms.CheckBox();
            this.pnlBottom2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbAppearance.SuspendLayout();
            this.pnlBottom2.SuspendLayout();
            base.SuspendLayout();
            this.gbAppearance.Controls.Add(this.cbShowNavigationWindow);
            this.gbAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAppearance.Location = new System.Drawing.Point(0, 0);
            this.gbAppearance.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbAppearance.Name = "gbAppearance";
            this.gbAppearance.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbAppearance.Size = new System.Drawing.Size(426, 108);
            this.gbAppearance.TabIndex = 8;
            this.gbAppearance.TabStop = false;
            this.gbAppearance.Text = "Övrigt";
            this.cbShowNavigationWindow.AutoSize = true;
            this.cbShowNavigationWindow.Location = new System.Drawing.Point(9, 0x20);
            this.cbShowNavigationWindow.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbShowNavigationWindow.Name = "cbShowNavigationWindow";
            this.cbShowNavigationWindow.Size = new System.Drawing.Size(191, 0x19);
            this.cbShowNavigationWindow.TabIndex = 11;
            this.cbShowNavigationWindow.Text = "Visa navigationsfönster";
            this.cbShowNavigationWindow.UseVisualStyleBackColor = true;
            this.pnlBottom2.Controls.Add(this.btnCancel);
            this.pnlBottom2.Controls.Add(this.btnOK);
            this.pnlBottom2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom2.Location = new System.Drawing.Point(0, 0x6c);
            this.pnlBottom2.Name = "pnlBottom2";
            this.pnlBottom2.Size = new System.Drawing.Size(0x1aa, 0x28);
            this.pnlBottom2.TabIndex = 9;
            this.btnCancel.Anchor = ((AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.Location = new System.Drawing.Point(0x11c, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x8a, 0x20);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOK.Anchor = ((AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.Location = new System.Drawing.Point(0x8d, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(0x8a, 0x20);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9f, 21f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1aa, 0x94);
            base.Controls.Add(this.gbAppearance);
            base.Controls.Add(this.pnlBottom2);
            this.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            base.Name = "frmParrotSettings";
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmParrotSettings";
            base.FormClosing += new FormClosingEventHandler(this.frmParrotSettings_FormClosing);
            this.gbAppearance.ResumeLayout(false);
            this.gbAppearance.PerformLayout();
            this.pnlBottom2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs with SetSettingsFromForm, which copies the same single value in the other
        /// direction.
        /// </summary>
        private void SetFormFromSettings()
        {
            this.cbShowNavigationWindow.Checked = this.pgmSettings.ShowNavigationWindow;
        }

        private void SetSettingsFromForm()
        {
            this.pgmSettings.ShowNavigationWindow = this.cbShowNavigationWindow.Checked;
        }

        private void SetStrings()
        {
            // ResourceManager.GetString returns null for a missing key, and concatenation treats
            // null as empty, so a missing key leaves only " - " in the title.
            this.Text = this.resources.GetString("s_Parrot") + " - " + this.resources.GetString("s_Inst");
            this.gbAppearance.Text = this.resources.GetString("s_C_Misc");
            this.cbShowNavigationWindow.Text = this.resources.GetString("s_ShowNavigationWindow");
            this.btnOK.Text = this.resources.GetString("s_U_OK");
            this.btnCancel.Text = this.resources.GetString("s_U_Cancel");
        }

        private IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private CheckBox cbShowNavigationWindow;
        private GroupBox gbAppearance;
        private Panel pnlBottom2;
        /// <summary>
        /// Both file names are kept from the constructor so the close handler writes to the files
        /// it loaded from.
        /// </summary>
        private string parrotSettingsFilename = "";
        private ParrotSettings pgmSettings = new ParrotSettings();
        private ResourceManager resources = null;
        private string formSettingsPath = "";
    }
}
