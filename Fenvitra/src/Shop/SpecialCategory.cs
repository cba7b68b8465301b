using System;

namespace Fenvitra.Shop
{
    /// <summary>
    /// A category which can have a special function
    /// </summary>
    [Serializable]
    public class SpecialCategory : GroceryListItem
    {
        /// <summary>
        /// The identifier used when storing the special function parameter
        /// </summary>
        private const string specialFunctionParameter = "SpecialFunction";

        /// <summary>
        /// Constructs a special category.
        /// </summary>
        /// <param name="name">The name of the category</param>
        /// <param name="function">The special function of the category</param>
        public SpecialCategory(string name, SpecialFunctions function)
            : base(name)
        {
            // Set the special function as a parameter
            this.AddParameter(new ObjectParameter(specialFunctionParameter, function));
        }

        /// <summary>
        /// Gets and sets the special function
        /// </summary>
        public SpecialFunctions SpecialFunction
        {
            get
            {
                // The value is kept as an untyped parameter and cast back on read, so it must hold
                // a SpecialFunctions value or the cast throws.
                SpecialFunctions function = (SpecialFunctions)this.GetParameterValue(specialFunctionParameter);
                return function;
            }
            set
            {
                // Writes to the same parameter key the constructor registered, so the constructor
                // must have added it first.
                this.SetParameterValue(specialFunctionParameter, value);
            }
        }
    }
}
