using System;
using System.Collections;

namespace Fenvitra.Shop
{
	#region GoodsCategory
	/// <summary>
    /// Klassen används av program ATKIN och Lantaro för inköpslistor.
    /// Beskriver en kategori. Kategorin kan innehålla varor.
    /// </summary>
	[Serializable]
	public class GoodsCategory : GroceryListItem
	{
		#region Variables
		/// <summary>
		/// Untyped list; only Goods are added through AddGoods, which is why GetGoods can cast each
		/// element back to Goods.
		/// </summary>
		private ArrayList goodsList = new ArrayList();
		#endregion
		#region Properties

        /// <summary>
        /// Returnerar antalet varor som finns i inköpslistan.
        /// </summary>
		public int Count
		{
			get
			{
				return goodsList.Count;
			}
		}
		#endregion
		#region Constructor
		public GoodsCategory(string name) : base (name)
		{
		}
		#endregion
		#region Methods
        /// <summary>
        /// Lägger till en vara i listan.
        /// </summary>
        public void AddGoods(Goods goods)
		{
			// A null goods is silently ignored rather than added, so Count never includes null
			// entries from this path.
			if (goods != null)
				goodsList.Add(goods);
		}
        /// <summary>
        /// Tar bort vara från inköpslistan.
        /// </summary>
		public void RemoveGoods(Goods goods)
		{
			if (goods != null)
				goodsList.Remove(goods);
		}
        /// <summary>
        /// Tar bort alla varor från inköpslistan.
        /// </summary>
        public void Clear()
        {
            goodsList.Clear();
        }
        /// <summary>
        /// Hitta ordningsplatsen i listan för en given vara.
        /// </summary>
		public int IndexOf(Goods goods)
		{
			// Returns -1 when the goods is not in the list.
			return goodsList.IndexOf(goods);
		}
        /// <summary>
        /// Byt varan som finns på den givna ordningsplatsen i inköpslistan med den given varan.
        /// </summary>
		public void Replace(int index, Goods goods)
		{
			// An out-of-range index is ignored without error. Replace does not check for null, so
			// it can put a null into the list.
			if (index >= 0 && index < goodsList.Count)
			{
				goodsList[index] = goods;
			}
		}
        /// <summary>
        /// Hämta varan på den givna ordningsplatsen i inköpslistan.
        /// </summary>
		public Goods GetGoods(int index)
		{
            // An out-of-range index returns null instead of throwing; callers must check for null.
            if (index >= 0 && index < goodsList.Count)
                return (Goods)goodsList[index];
            else
                return null;
		}
		#endregion
	}
	#endregion
}
