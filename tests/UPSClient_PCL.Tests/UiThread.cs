using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace UPSClient_PCL.Tests
{
    /// <summary>
    /// The synchronization context of a UI thread: work posted to it waits until the thread is
    /// free, so a call that blocks the thread on that work never returns.
    /// </summary>
    public sealed class UiThread : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            // The thread ends when the call returns, so it would never get to posted work.
        }

        /// <summary>
        /// Runs call on a new UI thread; false when it has not returned within ten seconds.
        /// </summary>
        public static bool Returns(Action call)
        {
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                SetSynchronizationContext(new UiThread());
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
            }) { IsBackground = true };
            thread.Start();
            var returned = thread.Join(TimeSpan.FromSeconds(10));
            error?.Throw();
            return returned;
        }
    }
}
