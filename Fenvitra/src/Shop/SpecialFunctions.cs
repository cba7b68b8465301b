/*
 * Special shop actions such as printing, a new list and closing.
 */
namespace Fenvitra.Shop
{
    public enum SpecialFunctions
    {
        ToGroceryList,
        CloseProgram,
        PrintGroceryList,
        NewList,
        OtherGoods
    }
}
