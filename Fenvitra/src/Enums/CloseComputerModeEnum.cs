namespace Fenvitra.Enums
{
    /// <summary>
    /// What happens to the computer when the program ends. NotDefined is zero, so an unset field or
    /// default value means no choice was made, not DontClose.
    /// </summary>
    public enum CloseComputerModeEnum
    {
        /// <summary>
        /// Nincs beállítás megadva
        /// </summary>
        NotDefined = 0,

        /// <summary>
        /// Nem zárja le a számítógépet
        /// </summary>
        DontClose = 1,
        
        /// <summary>
        /// Lezárja, de csak rákérdezés után (Windows figyelmeztető ablak)
        /// </summary>
        CloseAfterConfirmation = 2,

        /// <summary>
        /// Kikapcsolja a gépet figyelmeztető ablak nélkül
        /// </summary>
        CloseWithoutConfirmaion =3,

        /// <summary>
        /// Asks the user before shutting the computer down
        /// </summary>
        ConfirmShutDown = 4
    }
}
