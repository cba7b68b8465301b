/*
 * Call-control contract that SkypeService implements, with the handler type for CallStatus, which
 * receives the library call and its status as SkypeCallStatusEnum.
 */
using Skype4ComLib = SKYPE4COMLib;
using Fenvitra.Skype.Enums;

namespace Fenvitra.Skype.Interfaces.General
{
    public delegate void CallStatusEventHandler(Skype4ComLib.Call call, SkypeCallStatusEnum status);
    public interface ISkypeService
    {
        void MinimizeSkypeWindow();
        void MaximizeSkypeWindow();
        void CancelCurrentCall();
        void StartVideo(Skype4ComLib.Call call);
        void AnswerIncommingCall();
        void SaveSkypeAvatarToDisk(string userHandle, string rootedPathFileName);
        event CallStatusEventHandler CallStatus;
    }
}
