/*
 * Wraps one shared connection to the Skype client for the rest of the program. The first read of
 * Instance runs the private constructor. It starts the client if needed, attaches to it, remembers
 * its process and subscribes to call status events. Each library status is cast to
 * SkypeCallStatusEnum and passed on through the CallStatus event. The window, call and avatar
 * methods act through the static skypeLib and skypeProcess fields that InitSkype fills.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Skype4ComLib = SKYPE4COMLib;
using System.Windows.Forms;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.Skype.Properties;
using Fenvitra.Forms.GUI;
using Fenvitra.Skype.Enums;

namespace Fenvitra.Skype.General
{
    public sealed partial class SkypeService : ISkypeService
    {
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);


        /// <summary>
        /// With its default settings, Lazy builds the instance once even if several threads ask for
        /// it at the same time.
        /// </summary>
        private static readonly Lazy<SkypeService> lazy =
            new Lazy<SkypeService>(() => new SkypeService());

        public static SkypeService Instance
        {
            get { return lazy.Value; }
        }

        private SkypeService()
        {
            InitSkype();
        }

        /// <summary>
        /// Creates the client object and attaches to it. A client that does not run yet is started,
        /// with the splash screen shown while it comes up. Its process is kept for
        /// MaximizeSkypeWindow.
        /// </summary>
        private void InitSkype()
        {
            skypeLib = new Skype4ComLib.Skype();
            if (!skypeLib.Client.IsRunning)
            {
                skypeLib.Client.Start(true, true);
                frmSplash = new SplashScreen();
                frmSplash.ShowDialog("Skype startar...", frmSplash.DelayTime);
            }
            skypeLib.Attach(5, true);
            // Takes the first process named Skype; when none is found, skypeProcess stays null and
            // the window methods do nothing.
            Process[] processes = Process.GetProcessesByName("Skype");
            if (processes.Length > 0)
                skypeProcess = processes[0];
            skypeLib.CallStatus += skype_CallStatus;
        }

        private void skype_CallStatus(Skype4ComLib.Call call, Skype4ComLib.TCallStatus status)
        {
            // The cast keeps the integer value, so the enum members must carry the same numbers as
            // TCallStatus.
            SkypeCallStatusEnum statusEnum = (SkypeCallStatusEnum)status;
            this.OnCallStatus(call, statusEnum);
        }


        /// <summary>
        /// Public and static, so other code can use the attached client directly; InitSkype writes
        /// it.
        /// </summary>
        public static Skype4ComLib.Skype skypeLib;
        private static Process skypeProcess;
        /// <summary>
        /// Win32 show commands passed to ShowWindowAsync.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private static SplashScreen frmSplash;

        public void MaximizeSkypeWindow()
        {
            if (skypeProcess != null && skypeProcess.MainWindowHandle != IntPtr.Zero)
            {
                // ShowWindowAsync posts the request without waiting for the window;
                // SetForegroundWindow then brings it to the front.
                ShowWindowAsync(skypeProcess.MainWindowHandle, SW_SHOWMAXIMIZED);
                SetForegroundWindow(skypeProcess.MainWindowHandle);
            }
        }

        public void MinimizeSkypeWindow()
        {
            if (skypeProcess != null && skypeProcess.MainWindowHandle != IntPtr.Zero)
            {
                skypeLib.Client.Minimize();
            }
        }


        public void CancelCurrentCall()
        {
            // Blocks the caller until the client lists no active calls, finishing every listed
            // call and rechecking every 50 ms.
            while (skypeLib.ActiveCalls.Count > 0)
            {
                foreach (Skype4ComLib.Call aCall in skypeLib.ActiveCalls)
                    aCall.Finish();
                Thread.Sleep(50);
            }
        }

        public void StartVideo(Skype4ComLib.Call call)
        {
            // Any failure to start video is swallowed, so the caller learns nothing and the call
            // goes on without sent video.
            try
            {
                call.StartVideoSend();
            }
            catch (Exception)
            { }
        }


        public void AnswerIncommingCall()
        {

            // Answers the first ringing active call of any type and stops there; with none
            // ringing, it does nothing.
            foreach (Skype4ComLib.Call aCall in skypeLib.ActiveCalls)
            {
                if (aCall.Status == Skype4ComLib.TCallStatus.clsRinging)
                {
                    aCall.Answer();
                    return;
                }
            }
        }



        public void SaveSkypeAvatarToDisk(string userHandle, string rootedPathFileName)
        {
            // Same checks as in frmSkypeContacts: a full path ending in lowercase .jpg, or
            // ArgumentException before any command is sent.
            if (!System.IO.Path.IsPathRooted(rootedPathFileName))
                throw new ArgumentException("Filename does not contain full path!", "rootedPathFileName");
            if (!".jpg".Equals(System.IO.Path.GetExtension(rootedPathFileName)))
                throw new ArgumentException("Filename does not represent jpg file!", "rootedPathFileName");

            Skype4ComLib.Command cmd = new Skype4ComLib.Command();
            cmd.Command = String.Format("GET USER {0} AVATAR 1 {1}", userHandle, rootedPathFileName);
            skypeLib.SendCommand(cmd);
        }

        public event CallStatusEventHandler CallStatus;

        public void OnCallStatus(Skype4ComLib.Call call, SkypeCallStatusEnum status)
        {
            // With no subscribers the event is null and the status is dropped.
            if (CallStatus != null)
            {
                CallStatus(call, status);
            }
        }
    }
}
