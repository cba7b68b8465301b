namespace Fenvitra.Lantaro
{
    partial class LantaroGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantaroGrid));
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.TableLayoutPanel();
            this.navigationWindow = new NavigationWindow();
            this.ilButtonDefaultImages = new System.Windows.Forms.ImageList(this.components);
            this.pnlBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBorder
            // 
            this.pnlBorder.Controls.Add(this.pnlGrid);
            this.pnlBorder.Controls.Add(this.navigationWindow);
            this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Size = new System.Drawing.Size(220, 217);
            this.pnlBorder.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.ColumnCount = 5;
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.RowCount = 2;
            this.pnlGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlGrid.Size = new System.Drawing.Size(220, 172);
            this.pnlGrid.TabIndex = 1;
            this.pnlGrid.Resize += new System.EventHandler(this.pnlGrid_Resize);
            // 
            // navigationWindow
            // 
            this.navigationWindow.ConfirmButtonTooltip = "";
            this.navigationWindow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationWindow.ExitButtonTooltip = "";
            this.navigationWindow.HomeButtonTooltip = "";
            this.navigationWindow.Location = new System.Drawing.Point(0, 172);
            this.navigationWindow.Name = "navigationWindow";
            this.navigationWindow.NextButtonTooltip = "";
            this.navigationWindow.PreviousButtonTooltip = "";
            this.navigationWindow.RepeatButtonTooltip = "";
            this.navigationWindow.ShowConfirmButton = true;
            this.navigationWindow.ShowExitButton = true;
            this.navigationWindow.ShowHomeButton = false;
            this.navigationWindow.ShowNextButton = true;
            this.navigationWindow.ShowPreviousButton = true;
            this.navigationWindow.ShowRepeatButton = true;
            this.navigationWindow.ShowSpeakButton = false;
            this.navigationWindow.Size = new System.Drawing.Size(220, 45);
            this.navigationWindow.SpeakButtonTooltip = "";
            this.navigationWindow.TabIndex = 0;
            this.navigationWindow.PreviousButtonClicked += new NavigationWindow.PreviousButtonClickedHandler(this.navigationWindow_PreviousButtonClicked);
            this.navigationWindow.HomeButtonClicked += new NavigationWindow.HomeButtonClickedHandler(this.navigationWindow_HomeButtonClicked);
            this.navigationWindow.RepeatButtonClicked += new NavigationWindow.RepeatButtonClickedHandler(this.navigationWindow_RepeatButtonClicked);
            this.navigationWindow.ConfirmButtonClicked += new NavigationWindow.ConfirmButtonClickedHandler(this.navigationWindow_ConfirmButtonClicked);
            this.navigationWindow.ExitButtonClicked += new NavigationWindow.ExitButtonClickedHandler(this.navigationWindow_ExitButtonClicked);
            this.navigationWindow.NextButtonClicked += new NavigationWindow.NextButtonClickedHandler(this.navigationWindow_NextButtonClicked);
            this.navigationWindow.Load += new System.EventHandler(this.navigationWindow_Load);
            this.navigationWindow.BackColorChanged += new System.EventHandler(this.navigationWindow_BackColorChanged);
            // 
            // ilButtonDefaultImages
            // 
            this.ilButtonDefaultImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButtonDefaultImages.ImageStream")));
            this.ilButtonDefaultImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilButtonDefaultImages.Images.SetKeyName(0, "Up.png");
            this.ilButtonDefaultImages.Images.SetKeyName(1, "Back.png");
            this.ilButtonDefaultImages.Images.SetKeyName(2, "Down.png");
            this.ilButtonDefaultImages.Images.SetKeyName(3, "Forward.png");
            this.ilButtonDefaultImages.Images.SetKeyName(4, "Home.png");
            // 
            // LantaroGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBorder);
            this.DoubleBuffered = true;
            this.Name = "LantaroGrid";
            this.Size = new System.Drawing.Size(220, 217);
            this.BackColorChanged += new System.EventHandler(this.LantaroGrid_BackColorChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LantaroGrid_KeyDown);
            this.MouseEnter += new System.EventHandler(this.LantaroGrid_MouseEnter);
            this.Resize += new System.EventHandler(this.LantaroGrid_Resize);
            this.pnlBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBorder;
        private System.Windows.Forms.TableLayoutPanel pnlGrid;
        private NavigationWindow navigationWindow;
        private System.Windows.Forms.ImageList ilButtonDefaultImages;
    }
}
