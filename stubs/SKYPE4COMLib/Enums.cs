// Stand-in for Skype4COM's enums TCallStatus, TCallType and TCallFailureReason (same names and numbers).
namespace SKYPE4COMLib
{
    public enum TCallStatus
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

    public enum TCallType
    {
        cltUnknown = -1,
        cltIncomingPSTN = 0,
        cltOutgoingPSTN = 1,
        cltIncomingP2P = 2,
        cltOutgoingP2P = 3,
    }

    public enum TCallFailureReason
    {
        cfrUnknown = -1,
        cfrMiscError = 0,
        cfrUserDoesNotExist = 1,
        cfrUserIsOffline = 2,
        cfrNoProxyFound = 3,
        cfrSessionTerminated = 4,
        cfrNoCommonCodec = 5,
        cfrSoundIOError = 6,
        cfrRemoteDeviceError = 7,
        cfrBlockedByRecipient = 8,
        cfrRecipientNotFriend = 9,
        cfrNotAuthorizedByRecipient = 10,
        cfrSoundRecordingError = 11,
    }
}
