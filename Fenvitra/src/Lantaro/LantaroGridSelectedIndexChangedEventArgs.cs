/*
 * Event data that carries one grid item to selection-change handlers; it is set at construction
 * and can be replaced through the property.
 */
using System;

namespace Fenvitra.Lantaro
{
	public class LantaroGridSelectedIndexChangedEventArgs : System.EventArgs
	{
		private LantaroGridItem lantaroGridItem = null;

		public LantaroGridSelectedIndexChangedEventArgs(LantaroGridItem lantaroGridItem)
		{
			this.lantaroGridItem = lantaroGridItem;
		}

		public LantaroGridItem LantaroGridItem
		{
			get{return lantaroGridItem;}
			set{lantaroGridItem = value;}
		}
	}
}
