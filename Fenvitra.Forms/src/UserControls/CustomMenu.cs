/*
 * Keeps the look of a menu of ICustomMenuItems as properties and paints one thing itself: a border
 * around the whole control. The items, the selection and the page size are only stored here, and
 * nothing in this code draws them. Only MenuBorderColor and MenuBorderThickness repaint when they
 * change, so setting any other property does not by itself redraw the control.
 */
using System.Drawing;
using System.Windows.Forms;
using Fenvitra.Forms.Enums;
using Fenvitra.Forms.Interfaces.Menues;

namespace Fenvitra.Forms.UserControls
{
    /// <summary>
    /// A menu of ICustomMenuItems with its look: layout, borders, margins and the selected item's
    /// colours. It draws its own border.
    /// </summary>
    public class CustomMenu : UserControl
    {
        /// <summary>
        /// With no settings, the border is black and one pixel wide.
        /// </summary>
        private Color menuBorderColor = Color.Black;
        private int menuBorderThickness = 1;

        public CustomMenuImageOrientationEnum ImageOrientation { get; set; }

        /// <summary>
        /// Hides Control.Layout (an event): here it is the direction of the items.
        /// </summary>
        public new CustomMenuLayoutEnum Layout { get; set; }

        public Color MenuBorderColor
        {
            get { return menuBorderColor; }
            set { menuBorderColor = value; Invalidate(); }
        }

        public int MenuBorderThickness
        {
            get { return menuBorderThickness; }
            set { menuBorderThickness = value; Invalidate(); }
        }

        public Color MenuItemBorderColor { get; set; }
        public int MenuItemBorderThickness { get; set; }
        public int MenuItemMargin { get; set; }
        public int MenuItemPadding { get; set; }
        public int NumberOfItemsPerPage { get; set; }
        public int SelectedIndex { get; set; }
        public ICustomMenuItem SelectedMenuItem { get; set; }
        public Color SelectedMenuItemBackColor { get; set; }
        public Color SelectedMenuItemBorderColor { get; set; }
        public int SelectedMenuItemBorderThickness { get; set; }
        public Color SelectedMenuItemForeColor { get; set; }
        public int SizeInPercentForMenuItemImage { get; set; }
        public bool UseMenuItemColors { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A thickness of zero or less draws no border. The pen is centred on the rectangle's
            // edge, so the rectangle is inset by half the pen's width. At thickness 4 it starts at
            // 2 and is Width - 4 wide, so the left stroke covers 0 to 4 and the right stroke
            // covers Width - 4 to Width, and both stay inside the control.
            if (menuBorderThickness > 0)
                using (Pen pen = new Pen(menuBorderColor, menuBorderThickness))
                    e.Graphics.DrawRectangle(pen, menuBorderThickness / 2, menuBorderThickness / 2,
                        Width - menuBorderThickness, Height - menuBorderThickness);
        }
    }
}
