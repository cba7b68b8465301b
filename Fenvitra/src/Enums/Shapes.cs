namespace Fenvitra.Enums
{
    /// <summary>
    /// Window outline, elliptical or rectangular. Zero is NotDefined, so an unset value selects
    /// neither shape.
    /// </summary>
    public enum Shapes
    {
        /// <summary>
        /// Nincs beállítás megadva
        /// </summary>
        NotDefined= 0,

        /// <summary>
        /// Ellipszis alakú
        /// </summary>
        Ellipse = 1,

        /// <summary>
        /// Téglalap alakú
        /// </summary>
        Rectangle =2
    }
}
