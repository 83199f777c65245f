/*
 * Describes one queued step: an optional request action and an optional after-response action.
 * Each instance gets a sequence number from a static counter, which appears in the ToString text
 * used for logging.
 */
using System;

namespace SydeMex.CyriTia.Silverlight 
{
    class WaitingProcess
    {
        static int _Count = 0;

        int _Count1;
        string _Message;

        public WaitingProcess()
        {
            _Count1 = _Count++;
        }

        public WaitingProcess(string Message)
            : this()
        {
            _Message = Message;
        }

        public Action SendRequest { get; set; }

        public Action AfterGetResponse { get; set; }

        /// <summary>
        /// An entry with neither action does nothing when it is run.
        /// </summary>
        internal bool IsEmpty
        {
            get { return SendRequest == null && AfterGetResponse == null; }
        }

        public override string ToString()
        {
            return string.Format("NUM={0} MSG={1} E={2}", _Count1, _Message, IsEmpty);
        }
    }
}
