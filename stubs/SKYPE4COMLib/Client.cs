// Stand-in for Skype4COM's Client: the Skype client program, here the in-memory Skype stand-in itself.
namespace SKYPE4COMLib
{
    public class Client
    {
        readonly Skype skype;
        bool running = true;

        internal Client(Skype skype)
        {
            this.skype = skype;
        }

        /// <summary>The stand-in client runs with the process until Shutdown.</summary>
        public bool IsRunning
        {
            get { return running; }
        }

        public void Start(bool minimized = false, bool nosplash = false)
        {
            running = true;
        }

        /// <summary>The stand-in client has no window to minimize.</summary>
        public void Minimize()
        {
        }

        /// <summary>Closes the client: its calls end.</summary>
        public void Shutdown()
        {
            foreach (Call call in skype.ActiveCalls)
                call.Finish();
            running = false;
        }
    }
}
