// Stand-in for the engine's main-thread synchronization context: continuations posted from other
// threads run on the loop's thread at the start of the next frame.
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    internal sealed class LoopSynchronizationContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<(SendOrPostCallback, object)> posted = new ConcurrentQueue<(SendOrPostCallback, object)>();
        private int operations;

        public bool Pending => operations > 0 || !posted.IsEmpty;

        /// <summary>
        /// Send is not overridden, so it runs at once on the caller's thread, while the engine's
        /// context hands other threads' calls to the main thread.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            posted.Enqueue((callback, state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
        }

        public void WaitForPost(int milliseconds)
        {
            SpinWait.SpinUntil(() => !posted.IsEmpty, milliseconds);
        }

        public void RunPosted()
        {
            int count = posted.Count;
            for (int i = 0; i < count && posted.TryDequeue(out (SendOrPostCallback callback, object state) work); i++)
            {
                try
                {
                    work.callback(work.state);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
