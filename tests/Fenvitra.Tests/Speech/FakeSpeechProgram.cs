using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fenvitra.Tests.Speech
{
    /// <summary>
    /// A window in the speech program's place: keeps what it gets by WM_COPYDATA and answers Answer
    /// (1 = taken, 0 = not taken). With ReplyDone set it answers each text as the speech program does,
    /// by WM_COPYDATA to the sender's window: its first position, then done.
    /// </summary>
    class FakeSpeechProgram : Form
    {
        public const int WM_COPYDATA = 0x4A;

        [StructLayout(LayoutKind.Sequential)]
        struct CopyData
        {
            public uint dwData;
            public uint cbData;
            public IntPtr lpData;
        }

        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        public readonly List<(wsMessages.mMessages Code, string Text)> Received = new List<(wsMessages.mMessages, string)>();
        public int Answer = 1;
        public bool ReplyDone;

        public FakeSpeechProgram()
        {
            Text = "Winspeech test";
            CreateControl();
        }

        public List<string> Texts(wsMessages.mMessages code)
        {
            return Received.FindAll(r => r.Code == code).ConvertAll(r => r.Text);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != WM_COPYDATA)
            {
                base.WndProc(ref m);
                return;
            }
            CopyData data = (CopyData)Marshal.PtrToStructure(m.LParam, typeof(CopyData));
            wsMessages.mMessages code = (wsMessages.mMessages)data.dwData;
            Received.Add((code, Marshal.PtrToStringAnsi(data.lpData)));
            m.Result = (IntPtr)Answer;
            IntPtr sender = m.WParam;
            if (ReplyDone && (code < wsMessages.mMessages.wsInPgm_QuitAllSpeech || code > wsMessages.mMessages.wsInPgm_LoadSettings))
                BeginInvoke((MethodInvoker)delegate
                {
                    Send(sender, wsMessages.mMessages.wsOut_SpeechPosition, 0);
                    Send(sender, wsMessages.mMessages.wsOut_SpeechDone, 1);
                });
        }

        /// <summary>An answer of the speech program (an Int32 payload), as its receiver's WndProc gets it.</summary>
        public static Message Reply(wsMessages.mMessages code, int value)
        {
            IntPtr payload = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(payload, value);
            CopyData data = new CopyData { dwData = (uint)code, cbData = 4, lpData = payload };
            IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
            Marshal.StructureToPtr(data, block, false);
            return Message.Create(IntPtr.Zero, WM_COPYDATA, IntPtr.Zero, block);
        }

        /// <summary>Sends an answer to the window that asked: its WndProc gets it, as from SendMessage.</summary>
        public void Send(IntPtr window, wsMessages.mMessages code, int value)
        {
            Message m = Reply(code, value);
            m.HWnd = window;
            m.WParam = Handle;
            wndProc.Invoke(Control.FromHandle(window), new object[] { m });
        }
    }
}
