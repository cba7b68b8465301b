/*
 * Identifies the eight media player controls, from play-pause through exit.
 */
namespace Fenvitra.Mediaplayer
{
    public enum MediaPlayerButtons
    {
        PlayPause,
        Stop,
        Previous,
        Next,
        Rewind,
        Forward,
        OpenList,
        Exit
    }
}
