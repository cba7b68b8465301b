using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Fenvitra.SingleInstance
{
    /// <summary>
    /// Keeps the program to one running copy per user, also between processes under Mono (where a
    /// named Mutex is local to the process). The first copy listens on a loopback port and writes it
    /// to a file in the user's application data; a later copy finds that copy there and asks it to
    /// come to the front or to close.
    /// </summary>
    public static class SingleInstance
    {
        private const string ShowCommand = "show";
        private const string ShutdownCommand = "shutdown";
        private static TcpListener listener;

        /// <summary>
        /// The file that names the first copy's port, one per program and user.
        /// </summary>
        private static string PortFile
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(folder, typeof(SingleInstance).Assembly.GetName().Name + ".instance");
            }
        }

        /// <summary>
        /// True when this is the first copy; it then answers the later ones until Stop.
        /// </summary>
        public static bool Start()
        {
            if (Send(null))
                return false;
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Directory.CreateDirectory(Path.GetDirectoryName(PortFile));
            File.WriteAllText(PortFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start(listener);
            return true;
        }

        public static void Stop()
        {
            if (listener == null)
                return;
            listener.Stop();
            listener = null;
            try { File.Delete(PortFile); }
            catch (IOException) { }
        }

        /// <summary>
        /// Brings the first copy's window to the front.
        /// </summary>
        public static void ShowFirstInstance()
        {
            Send(ShowCommand);
        }

        /// <summary>
        /// Closes the first copy's window, which ends that copy.
        /// </summary>
        public static void ShutDownFirstInstance()
        {
            Send(ShutdownCommand);
        }

        /// <summary>
        /// Connects to the first copy and sends the command (none only checks that it answers).
        /// False when no first copy runs.
        /// </summary>
        private static bool Send(string command)
        {
            int port;
            try
            {
                if (!File.Exists(PortFile) || !int.TryParse(File.ReadAllText(PortFile).Trim(), out port))
                    return false;
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    byte[] line = Encoding.UTF8.GetBytes((command ?? "") + "\n");
                    client.GetStream().Write(line, 0, line.Length);
                    // The first copy closes the connection once it has taken the command.
                    client.GetStream().ReadByte();
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static void Listen(object state)
        {
            TcpListener server = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = server.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                {
                    try
                    {
                        Carry(reader.ReadLine());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Carries out a command on the thread of the first copy's main window.
        /// </summary>
        private static void Carry(string command)
        {
            if (command != ShowCommand && command != ShutdownCommand)
                return;
            Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (form == null)
                return;
            form.BeginInvoke((MethodInvoker)delegate
            {
                if (command == ShutdownCommand)
                {
                    form.Close();
                    return;
                }
                if (form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                form.Show();
                form.Activate();
                Fenvitra.Utilities.BringFormToFront(form.Handle);
            });
        }
    }
}
