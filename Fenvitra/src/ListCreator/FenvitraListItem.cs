/*
 * A named list entry that keeps its name, price flag, price and quantity as named parameters in
 * the ProgramObject base rather than in fields, so SaveParameters writes them out. Each property
 * reads or writes its parameter by key, and a new item always starts with quantity 0.
 */
using System;
using Fenvitra;

namespace Fenvitra.ListCreator
{
	[Serializable]
	public class FenvitraListItem : ProgramObject
	{
		const string nameParameter = "Name";
		const string usePriceParameter = "UsePrice";
		const string priceParameter = "Price";
		const string quantityParameter = "Quantity";

		public FenvitraListItem(string name, bool usePrice, double price)
		{
			AddParameter(new ObjectParameter(nameParameter, name));
			AddParameter(new ObjectParameter(usePriceParameter, usePrice));
			AddParameter(new ObjectParameter(priceParameter, price));
			AddParameter(new ObjectParameter(quantityParameter, 0));
		}

		/// <summary>
		/// The item gets no price. The int 0 becomes the double 0.0 through the chained
		/// constructor's parameter type, so the Price getter's cast to double still works.
		/// </summary>
		public FenvitraListItem(string name) : this(name, false, 0)
		{
		}

		public string Name
		{
			get
			{
				string name = (string)GetParameterValue(nameParameter);
				// A null stored name is returned as an empty string, so ToString never returns
				// null.
				if (name == null) return "";
				else return name;
			}
			set {SetParameterValue(nameParameter, value);}
		}

		public double Price
		{
			get 
			{
				double val = (double)GetParameterValue(priceParameter);
				return val;
			}
			set {SetParameterValue(priceParameter, value);}
		}

		public int Quantity
		{
			get
			{
				int quantity = (int)GetParameterValue(quantityParameter);
				return quantity;
			}
			set {SetParameterValue(quantityParameter, value);}
		}

		public bool UsePrice
		{
			get
			{
				bool val = (bool)GetParameterValue(usePriceParameter);
				return val;
			}
			set {SetParameterValue(usePriceParameter, value);}
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
