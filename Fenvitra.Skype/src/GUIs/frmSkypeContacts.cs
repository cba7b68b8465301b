/*
 * Shows the contact menu with call buttons and follows the Skype client's call status events.
 * InitSkype attaches to the client and subscribes skype_CallStatus. On each event the handler logs
 * it to the side list and enables Answer and Hang up from the current active calls. On a ringing
 * incoming call it brings the form to the front, and it also sets the title. The tryingToPlaceCall
 * flag is shared by the handler, GetOutgoingCall and the hang-up button: while it is set, a
 * cancelled call is placed again to the same partner.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Skype4ComLib = SKYPE4COMLib;
using Fenvitra.Skype.UserControls;
using Fenvitra.Skype.General;
using Fenvitra.Skype.Enums;

namespace Fenvitra.Skype.GUIs
{
    public partial class frmSkypeContacts : Form
    {
        /// <summary>
        /// Win32 call used to pull the form in front of other windows when an incoming call rings.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private string skypeFileName;
        private Skype4ComLib.Skype skype;
        /// <summary>
        /// While true, a cancelled call is redialled and Hang up stays enabled; it is cleared on
        /// hang-up and on a failed call.
        /// </summary>
        private bool tryingToPlaceCall = false;

        public frmSkypeContacts()
        {
            // The controls must exist before InitSkype subscribes, because the status handler
            // writes to listBox2 and the buttons.
            InitializeComponent();
            InitSkype();
        }

        /// <summary>
        /// Creates the client object, attaches to it and follows its call status.
        /// </summary>
        private void InitSkype()
        {
            skype = new Skype4ComLib.Skype();
            skype.Attach(5, true);
            skype.CallStatus += skype_CallStatus;
        }

        /// <summary>
        /// Asks the client to write a user's avatar to a file. The extension check is exact and
        /// case-sensitive, so C:\a.jpg passes, while C:\a.JPG or a relative a.jpg throws
        /// ArgumentException before any command is sent.
        /// </summary>
        private void SaveSkypeAvatarToDisk(string userHandle, string rootedPathFileName)
        {
            if (!System.IO.Path.IsPathRooted(rootedPathFileName))
                throw new ArgumentException("Filename does not contain full path!", "rootedPathFileName");
            if (!".jpg".Equals(System.IO.Path.GetExtension(rootedPathFileName)))
                throw new ArgumentException("Filename does not represent jpg file!", "rootedPathFileName");

            Skype4ComLib.Command cmd = new Skype4ComLib.Command();
            cmd.Command = String.Format("GET USER {0} AVATAR 1 {1}", userHandle, rootedPathFileName);
            skype.SendCommand(cmd);
        }

        /// <summary>
        /// Returns the first active call that is ringing and incoming, either peer-to-peer or phone
        /// line; null when there is none.
        /// </summary>
        private Skype4ComLib.Call GetIncommingCall()
        {
            foreach (Skype4ComLib.Call aCall in skype.ActiveCalls)
            {
                if (aCall.Status == Skype4ComLib.TCallStatus.clsRinging)
                    if (aCall.Type == Skype4ComLib.TCallType.cltIncomingP2P ||
                        aCall.Type == Skype4ComLib.TCallType.cltIncomingPSTN)
                        return aCall;
            }
            return null;
        }

        /// <summary>
        /// Returns the first outgoing active call. While tryingToPlaceCall is set it returns the
        /// first active call of any type. It returns null when nothing matches.
        /// </summary>
        private Skype4ComLib.Call GetOutgoingCall()
        {
            foreach (Skype4ComLib.Call aCall in skype.ActiveCalls)
            {
                if (
                    (aCall.Type == Skype4ComLib.TCallType.cltOutgoingP2P ||
                     aCall.Type == Skype4ComLib.TCallType.cltOutgoingPSTN) || tryingToPlaceCall)
                    return aCall;
            }
            return null;
        }

        private void skype_CallStatus(Skype4ComLib.Call call, Skype4ComLib.TCallStatus status)
        {
            listBox2.Items.Add("Status: " + status.ToString() + ", Type: " + call.Type.ToString());

            // Button states are recomputed from the client's whole call list on every event, not
            // from this event alone.
            btnAnswer.Enabled = GetIncommingCall() != null;
            btnCancel.Enabled = skype.ActiveCalls.Count > 0 || tryingToPlaceCall;
            if (btnAnswer.Enabled)
            {
                this.WindowState = FormWindowState.Maximized;
                this.TopMost = true;
                SetForegroundWindow(this.Handle);
            }
            this.Text = status.ToString();
            switch (status)
            {
                case Skype4ComLib.TCallStatus.clsCancelled:
                    this.Text = call.FailureReason.ToString();
                    // Redials the same partner and returns early, so the title keeps showing the
                    // failure reason.
                    if (tryingToPlaceCall)
                    {
                        skype.PlaceCall(call.PartnerHandle, "", "", "");
                        return;
                    }
                    break;
                case Skype4ComLib.TCallStatus.clsFailed:
                    // The flag is cleared before recomputing, so Hang up stays enabled only while
                    // active calls remain.
                    tryingToPlaceCall = false;
                    btnAnswer.Enabled = GetIncommingCall() != null;
                    btnCancel.Enabled = skype.ActiveCalls.Count > 0 || tryingToPlaceCall;
                    return;
                case Skype4ComLib.TCallStatus.clsInProgress:
                    this.Text = call.PartnerHandle;
                    break;
            }
            switch (call.Type)
            {
                case Skype4ComLib.TCallType.cltIncomingP2P:
                    switch (status)
                    {
                        case Skype4ComLib.TCallStatus.clsRinging:
                            break;
                        case Skype4ComLib.TCallStatus.clsMissed:
                            break;
                    }
                    break;
                case Skype4ComLib.TCallType.cltIncomingPSTN:
                    break;
                case Skype4ComLib.TCallType.cltOutgoingP2P:
                    break;
                case Skype4ComLib.TCallType.cltOutgoingPSTN:
                    break;
                case Skype4ComLib.TCallType.cltUnknown:
                    break;
            }

        }

        private void btnCall_Click(object sender, EventArgs e)
        {
        }

        private void btnHangUp_Click(object sender, EventArgs e)
        {
            // Cleared first so that the cancelled-status events caused by Finish are not turned
            // into a redial.
            tryingToPlaceCall = false;
            foreach (Skype4ComLib.Call aCall in skype.ActiveCalls)
                aCall.Finish();
        }

        private void btnAnswer_Click(object sender, EventArgs e)
        {
            // Answers only the first ringing call, of any type, unlike GetIncommingCall, which
            // also checks that the call is incoming.
            foreach (Skype4ComLib.Call aCall in skype.ActiveCalls)
            {
                if (aCall.Status == Skype4ComLib.TCallStatus.clsRinging)
                {
                    aCall.Answer();

                    return;
                }
            }
        }
    }
}
