/*
 * Models a shop item with a price, a quantity text and a currency text. These are kept as named
 * parameters in the inherited parameter store rather than as fields. The constructor registers all
 * three after the base constructor adds the name, and each property reads or writes through the
 * same key.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Fenvitra;

namespace Fenvitra.Shop
{
    [Serializable]
    public class Goods : GroceryListItem
    {
        private const string priceParameter = "Price";
        private const string quantityParameter = "Quantity";
        private const string currencyParameter = "Currency";

        public Goods(string name, double price, string quantity, string currency):base(name)
        {
            AddParameter(new ObjectParameter(priceParameter, price));
            AddParameter(new ObjectParameter(quantityParameter, quantity));
            AddParameter(new ObjectParameter(currencyParameter, currency));
        }

        public double Price
        {
            get
            {
                // Unboxes the stored object, so the value must be a boxed double; unlike the
                // string properties there is no empty-string fallback for null.
                double price = (double)GetParameterValue(priceParameter);
                return price; 
            }
            set { SetParameterValue(priceParameter, value); }
        }

        public string Quantity
        {
            get
            {
                string quantity = (string)GetParameterValue(quantityParameter);
                if (quantity == null)
                    return ""; return quantity;
            }
            set { SetParameterValue(quantityParameter, value); }
        }

        public string Currency
        {
            get
            {
                string currency = (string)GetParameterValue(currencyParameter);
                if (currency == null)
                    return ""; return currency;
            }
            set { SetParameterValue(currencyParameter, value); }
        }

        public override string ToString()
        {
            // For example, name Milk, price 12.5, currency kr and quantity l gives "Milk - 12.5
            // kr/l"; the price is formatted with the current culture.
            return Name + " - " + Price + " " + Currency + "/" + Quantity;
        }
    }
}
