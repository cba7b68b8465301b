/*
 * Carries the page index before and after a page change as event data that is fixed at
 * construction and read back through getter-only properties.
 */
using System;

namespace Fenvitra.Skype.UserControls
{
    public class PageIndexChangedEventArgs : EventArgs
    {
        #region Fields (2) 

        private int pageIndex;
        private int previousPageIndex;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// The previous index comes first and the new index second, and neither is range-checked,
        /// so negative or equal values pass through unchanged.
        /// </summary>
        public PageIndexChangedEventArgs(int previousPageIndex, int pageIndex)
        {
            this.previousPageIndex = previousPageIndex;
            this.pageIndex = pageIndex;
        }

        #endregion Constructors 

        #region Properties (2) 

        public int PageIndex
        {
            get { return pageIndex; }
        }

        public int PreviousPageIndex
        {
            get { return previousPageIndex; }
        }

        #endregion Properties 
    }
}
