// Stand-in for Skype4COM's Call and CallCollection: one call of the client, kept in memory.
using System.Collections;
using System.Collections.Generic;

namespace SKYPE4COMLib
{
    public class Call
    {
        readonly Skype skype;
        TCallStatus status = TCallStatus.clsUnplaced;

        internal Call(Skype skype, string partnerHandle, TCallType type)
        {
            this.skype = skype;
            PartnerHandle = partnerHandle;
            Type = type;
        }

        public string PartnerHandle { get; private set; }
        public TCallType Type { get; private set; }
        public TCallFailureReason FailureReason { get; internal set; } = TCallFailureReason.cfrUnknown;

        public TCallStatus Status
        {
            get { return status; }
        }

        internal bool Incoming
        {
            get { return Type == TCallType.cltIncomingP2P || Type == TCallType.cltIncomingPSTN; }
        }

        internal bool Active
        {
            get
            {
                switch (status)
                {
                    case TCallStatus.clsUnplaced:
                    case TCallStatus.clsRouting:
                    case TCallStatus.clsEarlyMedia:
                    case TCallStatus.clsRinging:
                    case TCallStatus.clsInProgress:
                    case TCallStatus.clsOnHold:
                    case TCallStatus.clsLocalHold:
                    case TCallStatus.clsRemoteHold:
                        return true;
                }
                return false;
            }
        }

        /// <summary>Sets the status at once and raises CallStatus on the client's thread.</summary>
        internal void SetStatus(TCallStatus newStatus)
        {
            if (status == newStatus)
                return;
            status = newStatus;
            skype.RaiseCallStatus(this, newStatus);
        }

        /// <summary>Ends the call from this side: a ringing incoming call is refused, an unanswered
        /// outgoing call is cancelled, a call in progress is finished.</summary>
        public void Finish()
        {
            if (!Active)
                return;
            if (status == TCallStatus.clsInProgress || status == TCallStatus.clsOnHold
                || status == TCallStatus.clsLocalHold || status == TCallStatus.clsRemoteHold)
                SetStatus(TCallStatus.clsFinished);
            else if (Incoming)
                SetStatus(TCallStatus.clsRefused);
            else
                SetStatus(TCallStatus.clsCancelled);
        }

        public void Answer()
        {
            if (Incoming && status == TCallStatus.clsRinging)
                SetStatus(TCallStatus.clsInProgress);
        }

        /// <summary>
        /// This stub only checks that the call is in progress and sends no video, unlike Skype4COM,
        /// where this call asks the client to start sending video in the call.
        /// </summary>
        public void StartVideoSend()
        {
            if (status != TCallStatus.clsInProgress)
                throw new System.InvalidOperationException("Call is not in progress");
        }
    }

    public class CallCollection : IEnumerable
    {
        readonly List<Call> calls;

        internal CallCollection(List<Call> calls)
        {
            this.calls = calls;
        }

        public int Count
        {
            get { return calls.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return calls.GetEnumerator();
        }
    }
}
