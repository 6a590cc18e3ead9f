using System;
using System.Net.Sockets;
using System.Threading;

namespace App.Http
{
    /// <summary>
    /// Only carries the caller's state object; every other IAsyncResult member throws
    /// NotSupportedException.
    /// </summary>
    internal sealed class SimpleAsyncResult : IAsyncResult
    {
        public SimpleAsyncResult(object state)
        {
            this.AsyncState = state;
        }

        #region IAsyncResult Members

        public object AsyncState
        {
            get;
            private set;
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get { throw new NotSupportedException(); }
        }

        public bool CompletedSynchronously
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsCompleted
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }
}
