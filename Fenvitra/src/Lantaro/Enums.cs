/*
 * Enumerations for Lantaro: item actions, feedback kinds, navigation window side, grid item image
 * shapes, layout style and starting input.
 */
namespace Fenvitra.Lantaro
{
    /// <summary>
    /// Actions a Lantaro item can trigger. Reordering changes the numeric values of any stored
    /// settings.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// eCONTINUE is zero, so a zero-initialized EventType field reads as this value.
        /// </summary>
        eCONTINUE,
        eMOVETOLEVEL,
        eOPENOTHERROOMTREE,
        eOPENTEXTTEMPORARY,
        eOPENTEXTPERMANENT,
        eOPENTEXTFILENAME,
        eRUNPROGRAM,
        eOPENFOLDERTEMPORARY,
        eOPENFOLDERPERMANENT,
        eOPENFOLDERFILENAME,
        eSAVETEXTTOFOLDER,
        eOPENLATESTTEXTS,
        eAPPLICATIONFUNCTION,
        ePLAYWAV,
        ePLAYMP3,
        eACTIVEMACROFILE,
        /// <summary>
        /// New actions appended after eWRITE leave existing numeric values unchanged.
        /// </summary>
        eWRITE
    }

    public enum FeedbackType
    {
        fbNONE,
        fbSPEECH,
        fbSPEECHTEXT
    }

    /// <summary>
    /// The names match four DockStyle members, but the values differ (Top is 0 here, 1 in
    /// DockStyle), so converting needs name mapping, not a cast.
    /// </summary>
    public enum NavigationWindowAlignmentEnum
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum LantaroGridItemImageFormEnum
    {
        Circle,
        Ellipse,
        Rectangle,
        Square,
        StandingEllipse,
        LayingEllipse,
        StandingRectangle,
        LayingRectangle,
        JaggedCircle,
        JaggedEllipse,
        RoundedStandingRectangle,
        RoundedLayingRectangle,
        RoundedRectangle,
        RoundedSquare
    }

    public enum LantaroLayoutStyleEnum
    {
        Traditional,
        RowsAndColumns
    }

    /// <summary>
    /// LatestActive is zero and therefore the default.
    /// </summary>
    public enum StartWithInputEnum
    {
        LatestActive,
        OrdinaryKeyboard,
        Braille
    }
}
