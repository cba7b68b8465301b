/*
 * Base for grocery list entries that keeps the item name as a parameter of the inherited parameter
 * store, so subclasses such as Goods add their own values the same way.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Fenvitra;

namespace Fenvitra.Shop
{
    [Serializable]
    public abstract class GroceryListItem:ProgramObject
    {
        private const string nameParameter = "Name";

        public GroceryListItem(string name)
        {
            AddParameter(new ObjectParameter(nameParameter, name));
        }

        public string Name
        {
            get 
            {
                // A null stored name reads as an empty string, so Name and ToString never return
                // null.
                string name = (string)GetParameterValue(nameParameter);
                if (name == null)
                    return "";
                return name;
            }
            set { SetParameterValue(nameParameter, value); }
        }

        /// <summary>
        /// Overrides object.ToString, so lists and string concatenation show the name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
