using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Forms, timers and the speech engine's events all live on one UI thread, so the tests take turns on it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenvitra.Tests
{
    /// <summary>
    /// One UI thread with a message loop for all tests: Run executes a test body on it, WaitFor pumps its
    /// messages while a condition is awaited.
    /// </summary>
    static class Ui
    {
        static readonly Control marshal;
        static readonly ConcurrentQueue<Action> programs = new ConcurrentQueue<Action>();

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control created = null;
            var thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                ready.Set();
                while (true)
                {
                    Application.Run();
                    // A whole program (RunProgram) gets the thread to itself, with its own message loop.
                    Action program;
                    while (programs.TryDequeue(out program))
                        program();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        /// <summary>
        /// Runs a program that calls Application.Run itself on the UI thread, outside the thread's own loop
        /// (under Mono a nested loop's end ends the outer one too); Run bodies go to its loop meanwhile.
        /// </summary>
        public static void RunProgram(Action program)
        {
            programs.Enqueue(program);
            marshal.BeginInvoke((MethodInvoker)Application.ExitThread);
        }

        public static void Run(Action body)
        {
            Exception error = null;
            IAsyncResult done = marshal.BeginInvoke((MethodInvoker)delegate
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            Assert.True(done.AsyncWaitHandle.WaitOne(120000), "the UI thread did not return");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Run<T>(Func<T> body)
        {
            T result = default(T);
            Run(() => { result = body(); });
            return result;
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>The text of a PDF, as pdftotext reads it back.</summary>
        public static string PdfText(string pdf)
        {
            var start = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process pdftotext = Process.Start(start))
                // The text is laid out with ligatures, and each comes back as one character: they are spelt out again.
                return pdftotext.StandardOutput.ReadToEnd().Replace("\r", "").Replace("\uFB00", "ff").Replace("\uFB01", "fi")
                    .Replace("\uFB02", "fl").Replace("\uFB03", "ffi").Replace("\uFB04", "ffl");
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fenvitra-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A silent 8 kHz 16-bit mono .wav file of the given length.</summary>
        public static string SilentWav(string file, int milliseconds)
        {
            int bytes = 16 * milliseconds;
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(new[] { 'R', 'I', 'F', 'F' }); writer.Write(36 + bytes);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' }); writer.Write(16);
                writer.Write((short)1); writer.Write((short)1); writer.Write(8000); writer.Write(16000);
                writer.Write((short)2); writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' }); writer.Write(bytes);
                writer.Write(new byte[bytes]);
            }
            return file;
        }
    }
}
