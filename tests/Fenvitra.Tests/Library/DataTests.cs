using Fenvitra.Shop;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>Shop items show their own text wherever they are shown as objects (lists, string joins).</summary>
    public class DataTests
    {
        [Fact]
        public void ShopItemsShowTheirText()
        {
            object milk = new Goods("Mjölk", 12, "1 l", "SEK");
            object dairy = new GoodsCategory("Mejeri");
            Assert.Equal("Mjölk - 12 SEK/1 l", milk.ToString());
            Assert.Equal("Mejeri", "" + dairy);
        }
    }
}
