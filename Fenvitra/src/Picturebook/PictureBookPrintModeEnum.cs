/*
 * Print modes for picture books; NotDefined is zero, the default.
 */
using System;

namespace Fenvitra.Picturebook
{
    [Serializable]
    public enum PictureBookPrintModeEnum
    {
        NotDefined,
        TextOnly,
        Normal
    }
}
