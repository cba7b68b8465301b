// Stand-in for Skype4COM's Skype object (the Skype client over COM): calls kept in memory, the other
// side of each call played through a control file (see README).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SKYPE4COMLib
{
    public delegate void _ISkypeEvents_CallStatusEventHandler(Call pCall, TCallStatus Status);

    /// <summary>
    /// An outgoing call goes routing, then ringing, and in progress when the other side answers; Finish
    /// ends a call from this side. The other side is played by lines appended to the file named by the
    /// environment variable SKYPE4COM_CONTROL:
    ///   ring &lt;handle&gt;  a call from &lt;handle&gt; rings here
    ///   answer          the other side answers the ringing outgoing call
    ///   hangup          the other side ends the current call (refused, missed or finished)
    /// CallStatus is raised on the thread that created the object (the UI thread), as the client does for
    /// the apartment that made it.
    /// </summary>
    public class Skype
    {
        const string ControlFileVariable = "SKYPE4COM_CONTROL";

        readonly List<Call> calls = new List<Call>();
        readonly Control creator;
        readonly Client client;
        readonly object sync = new object();
        Thread watcher;
        bool attached;

        public event _ISkypeEvents_CallStatusEventHandler CallStatus;

        public Skype()
        {
            // Mono's WindowsFormsSynchronizationContext posts to its first UI thread, not to this one.
            creator = new Control();
            creator.CreateControl();
            client = new Client(this);
        }

        public Client Client
        {
            get { return client; }
        }

        public CallCollection ActiveCalls
        {
            get
            {
                lock (sync)
                    return new CallCollection(calls.FindAll(call => call.Active));
            }
        }

        /// <summary>Connects to the client and starts following the control file.</summary>
        public void Attach(int Protocol = 5, bool Wait = true)
        {
            if (attached)
                return;
            attached = true;
            string file = Environment.GetEnvironmentVariable(ControlFileVariable);
            if (string.IsNullOrEmpty(file))
                return;
            watcher = new Thread(() => Follow(file));
            watcher.IsBackground = true;
            watcher.Start();
        }

        public Call PlaceCall(string Target, string Target2 = "", string Target3 = "", string Target4 = "")
        {
            Call call = NewCall(Target, TCallType.cltOutgoingP2P);
            call.SetStatus(TCallStatus.clsRouting);
            call.SetStatus(TCallStatus.clsRinging);
            return call;
        }

        /// <summary>
        /// Carries out a raw API command. Known: "GET USER &lt;handle&gt; AVATAR 1 &lt;file&gt;", which writes
        /// a picture of that user to the file as JPEG.
        /// </summary>
        public void SendCommand(Command pCommand)
        {
            string[] words = pCommand.Command.Split(new[] { ' ' }, 6);
            if (words.Length == 6 && words[0] == "GET" && words[1] == "USER" && words[3] == "AVATAR")
            {
                WriteAvatar(words[2], words[5]);
                return;
            }
            throw new ArgumentException("ERROR 2 Unknown command", "pCommand");
        }

        Call NewCall(string partner, TCallType type)
        {
            lock (sync)
            {
                Call call = new Call(this, partner, type);
                calls.Add(call);
                return call;
            }
        }

        internal void RaiseCallStatus(Call call, TCallStatus status)
        {
            creator.BeginInvoke((MethodInvoker)delegate
            {
                _ISkypeEvents_CallStatusEventHandler handler = CallStatus;
                if (handler != null)
                    handler(call, status);
            });
        }

        /// <summary>The user's avatar: the first letter of the handle on a colour taken from the handle.</summary>
        static void WriteAvatar(string handle, string file)
        {
            int hash = 17;
            foreach (char c in handle)
                hash = hash * 31 + c;
            Color color = Color.FromArgb(255, 64 + (hash & 0x7f), 64 + ((hash >> 7) & 0x7f), 64 + ((hash >> 14) & 0x7f));
            using (Bitmap picture = new Bitmap(96, 96))
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font(FontFamily.GenericSansSerif, 48, GraphicsUnit.Pixel))
            {
                g.Clear(color);
                StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(handle.Substring(0, 1).ToUpperInvariant(), font, Brushes.White, new RectangleF(0, 0, 96, 96), centre);
                using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                    picture.Save(stream, ImageFormat.Jpeg);
            }
        }

        /// <summary>Reads the lines appended to the control file and plays them as the other side.</summary>
        void Follow(string file)
        {
            long position = File.Exists(file) ? new FileInfo(file).Length : 0;
            StringBuilder pending = new StringBuilder();
            while (true)
            {
                Thread.Sleep(50);
                if (!File.Exists(file))
                    continue;
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    if (stream.Length < position)
                        position = 0;
                    stream.Position = position;
                    byte[] bytes = new byte[stream.Length - position];
                    int read = stream.Read(bytes, 0, bytes.Length);
                    position += read;
                    pending.Append(Encoding.UTF8.GetString(bytes, 0, read));
                }
                string text = pending.ToString();
                int end = text.LastIndexOf('\n');
                if (end < 0)
                    continue;
                pending.Remove(0, end + 1);
                foreach (string line in text.Substring(0, end).Split('\n'))
                    if (line.Trim().Length > 0)
                        Post(line.Trim());
            }
        }

        void Post(string line)
        {
            creator.BeginInvoke((MethodInvoker)delegate { Play(line); });
        }

        void Play(string line)
        {
            string[] words = line.Split(new[] { ' ' }, 2);
            switch (words[0])
            {
                case "ring":
                    NewCall(words.Length > 1 ? words[1].Trim() : "", TCallType.cltIncomingP2P).SetStatus(TCallStatus.clsRinging);
                    break;
                case "answer":
                    foreach (Call call in ActiveCalls)
                        if (!call.Incoming && call.Status == TCallStatus.clsRinging)
                        {
                            call.SetStatus(TCallStatus.clsInProgress);
                            break;
                        }
                    break;
                case "hangup":
                    foreach (Call call in ActiveCalls)
                    {
                        if (call.Status == TCallStatus.clsRinging)
                            call.SetStatus(call.Incoming ? TCallStatus.clsMissed : TCallStatus.clsRefused);
                        else
                            call.SetStatus(TCallStatus.clsFinished);
                        break;
                    }
                    break;
            }
        }
    }
}
