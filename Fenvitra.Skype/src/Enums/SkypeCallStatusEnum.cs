/*
 * Call states as this program sees them. SkypeService turns the library's TCallStatus into this
 * type by integer cast, so each member stands for the library status with the same number.
 */
namespace Fenvitra.Skype.Enums
{
    public enum SkypeCallStatusEnum : int
    {
        clsUnknown = -1,
        clsUnplaced = 0,
        clsRouting = 1,
        clsEarlyMedia = 2,
        clsFailed = 3,
        clsRinging = 4,
        clsInProgress = 5,
        clsOnHold = 6,
        clsFinished = 7,
        clsMissed = 8,
        clsRefused = 9,
        clsBusy = 10,
        clsCancelled = 11,
        clsLocalHold = 12,
        clsRemoteHold = 13,
        clsVoicemailBufferingGreeting = 14,
        clsVoicemailPlayingGreeting = 15,
        clsVoicemailRecording = 16,
        clsVoicemailUploading = 17,
        clsVoicemailSent = 18,
        clsVoicemailCancelled = 19,
        clsVoicemailFailed = 20,
        clsTransferring = 21,
        clsTransferred = 22,
    }
}
