namespace Fenvitra.Notes
{
    #region Enums
    /// <summary>
    /// Used by CustomNoteForm and CustomNoteRoomForm
    /// </summary>
    public enum CustomNoteEvent
    {
        /// <summary>
        /// CustomInformationData contains link to other note/room
        /// </summary>
        Link,
        /// <summary>
        /// CustomInformationData contains information
        /// </summary>
        Info			
    }

    /// <summary>
    /// Anger formatet för en Information i en CustomNote
    /// </summary>
    public enum InformationFormat
    {
        /// <summary>
        /// Bara text
        /// </summary>
        Text,
        /// <summary>
        /// Bild + text
        /// </summary>
        Image,
        /// <summary>
        /// Video + text
        /// </summary>
        Video,
        /// <summary>
        /// Ljud + text
        /// </summary>
        Sound				
    }
    #endregion
}
