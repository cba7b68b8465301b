/*
 * Sends text, integer or boolean values to another window through the Windows WM_COPYDATA message.
 * Each public call funnels into the private SendMessage(object, uint), which copies the value into
 * unmanaged memory with TranslateData and wraps it in a struct whose dwData carries a command code
 * (0 data, 1 Close, 2 Show). It then sends the struct synchronously and frees both buffers. The
 * last value given to SendMessage(object) is kept so the timer tick can send it again.
 */
using System;
using System.Runtime.InteropServices;

namespace Fenvitra.Communication
{
    public class SwitchSendService
    {
        private const int WM_COPYDATA = 0x004A;
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr hwnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        System.Windows.Forms.Timer sendTimer;
        private object dataToSend;
        private IntPtr owner;

        public bool OldSwitchSend
        {
            get { return oldSwitchSend; }
            set { oldSwitchSend = value; }
        }
        //The id of the talking window
        IntPtr ssWindow = IntPtr.Zero;
        bool oldSwitchSend = false;

        /// <summary>
        /// Field order and types follow the Win32 COPYDATASTRUCT layout the receiver reads: command
        /// code, byte count, data pointer.
        /// </summary>
        private struct ssDataStruct
        {
            public UInt32 dwData;
            public UInt32 cbData;
            public IntPtr lpData;
        }

        public SwitchSendService(IntPtr owner, IntPtr ssWindow)
        {
            this.ssWindow = ssWindow;
            this.owner = owner;
            sendTimer = new System.Windows.Forms.Timer();
            // When enabled, the timer fires once after half a second, because the tick disables it
            // before resending dataToSend.
            sendTimer.Interval = 500;
            sendTimer.Tick += new EventHandler(sendTimer_Tick);
        }

        void sendTimer_Tick(object sender, EventArgs e)
        {
            sendTimer.Enabled = false;
            SendMessage(dataToSend, 0);
        }
        private IntPtr TranslateData(object obj)
        {
            IntPtr pointer;

            if (obj is Int32)
            {
                int value = (Int32)obj;
                // Both int and bool marshal as four bytes, so a pointer-sized buffer is large
                // enough in 32- and 64-bit processes.
                pointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));

                Marshal.StructureToPtr(value, pointer, false);
            }
            else if (obj is Boolean)
            {
                bool value = (Boolean)obj;
                pointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));

                Marshal.StructureToPtr(value, pointer, false);
            }
            else if (obj is String)
            {
                string value = (String)obj + "\0";
                pointer = Marshal.StringToHGlobalAnsi(value);
            }
            else
            {
                pointer = IntPtr.Zero;
            }

            return pointer;
        }
        public void SendMessage(object data)
        {
            dataToSend = data;
            SendMessage(dataToSend, 0);
        }

        public void Close()
        {
            SendMessage("Close", 1);
        }

        public void Show()
        {
            SendMessage("Show", 2);
        }

        public void LoadSettings(string fileName)
        {
            if (OldSwitchSend)
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(fileName);
                // In old mode only the file name up to its first dot is sent, so
                // C:\sets\voice.en.xml becomes "voice"; otherwise the full path goes out.
                string[] temp = fInfo.Name.Split(new char[] { '.' });
                string name = temp[0];
                SendMessage(name);
            }
            else
            {
                SendMessage(fileName);
            }
        }

        private void SendMessage(object data, uint msg)
        {
            try
            {
                ssDataStruct val = new ssDataStruct();

                //Translate the data from an object to a pointer in unmanaged memory
                IntPtr translatedData = TranslateData(data);


                val.dwData = msg;

                if (data is string)
                    val.cbData = (uint)(((string)data).Length + 1);
                else
                    val.cbData = (uint)Marshal.SizeOf(data);
                val.lpData = translatedData;

                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ssDataStruct)));
                Marshal.StructureToPtr(val, ptr, false);

                // With no target window nothing is sent, but the buffers are still freed below.
                if (ssWindow.ToInt32() != 0)
                    SendMessage(ssWindow, WM_COPYDATA, owner, ptr);

                // Freeing right away works because SendMessage blocks until the receiver has
                // handled WM_COPYDATA, and the receiver must copy the data before returning.
                Marshal.FreeHGlobal(translatedData);
                Marshal.FreeHGlobal(ptr);
            }
            catch (ArgumentNullException ex)
            {
                System.Windows.Forms.MessageBox.Show("Tecknet saknar översättning i språkresursfilen.\nFelmeddelande: " + ex.Message, "Kunde inte sända data till talsyntes!");
            }
        }
    }
}
