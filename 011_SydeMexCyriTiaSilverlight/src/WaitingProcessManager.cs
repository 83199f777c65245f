/*
 * Keeps a FIFO queue of WaitingProcess steps for the page. The page counts as busy while any step
 * is queued. StartAndRemoveFirst first drops empty steps, then removes and runs one step, logging
 * each stage to the page's stack log.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Silverlight
{
    class WaitingProcessManager
    {
        private OLAPControl _page;
        internal Queue<WaitingProcess> _Queue;

        public WaitingProcessManager(OLAPControl page)
        {
            _page = page;
            _Queue = new Queue<WaitingProcess>();
        }

        internal bool IsBusy
        {
            get { return _Queue.Count > 0; }
        }

        /// <summary>
        /// Removes a step from the queue before running its actions, so an action that enqueues
        /// more work sees the updated queue. At most one non-empty step runs per call; SendRequest
        /// runs first and AfterGetResponse second.
        /// </summary>
        internal void StartAndRemoveFirst()
        {
            while (IsBusy && _Queue.Peek().IsEmpty)
            {
                Tools.AddStack(
                    string.Format("response [{0}]", _Queue.Peek().ToString()),
                    _page);
                Dequeue();
                Tools.AddStack(
                    "-->>after empty deleted<<--",
                    _page);
            }

            if (IsBusy)
            {
                WaitingProcess wp = Dequeue();
                if (wp.SendRequest != null)
                {
                    Tools.AddStack(
                        string.Format("Send by=[{0}]", wp.ToString()),
                        _page);
                    wp.SendRequest();
                }
                if (wp.AfterGetResponse != null)
                {
                    Tools.AddStack(
                        string.Format("After by=[{0}]", wp.ToString()),
                        _page);
                    wp.AfterGetResponse();
                }
            }
        }
   
        /// <summary>
        /// Steps queued through this overload carry only an AfterGetResponse action, so running
        /// them calls just that callback.
        /// </summary>
        internal void Enqueue(string AMessage, Action action)
        {
            WaitingProcess wp = new WaitingProcess(AMessage);
            wp.AfterGetResponse = action;
            Enqueue(wp);
        }

        private void Enqueue(WaitingProcess wp)
        {
            _Queue.Enqueue(wp);
        }
        
        private WaitingProcess Dequeue()
        {
            return _Queue.Dequeue();
        }

        internal int Count
        {
            get { return _Queue.Count; }
        }
    }
}
