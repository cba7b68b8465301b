/*
 * Shapes a contact menu image can take; NotDefined is 0, so a field of this type that was never
 * set reads as NotDefined.
 */
namespace Fenvitra.Skype.Enums
{
    public enum SkypeContactsMenuImageFormEnum : int
    {
        NotDefined = 0,
        Rectangle = 1,
        LayingRectangle = 2,
        StandingRectangle = 3,
        Square = 4,
        JaggedCircle = 5,
        JaggedEllipse = 6,
        RoundedSquare = 7,
        RoundedRectangle = 8,
        RoundedLayingRectangle = 9,
        RoundedStandingRectangle = 10,
        Ellipse = 11,
        Circle = 12,
        LayingEllipse = 13,
        StandingEllipse = 14,
    }
}
