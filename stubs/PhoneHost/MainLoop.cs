// Phone stand-in (plays the phone platform for the app's shared code): the phone's one UI thread.
// A SynchronizationContext with a queue, pumped after each command until the app is idle.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace PhoneHost
{
    public sealed class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State, bool Background)> queue = new BlockingCollection<(SendOrPostCallback, object, bool)>();
        static int requestsInFlight;
        int threadId = Environment.CurrentManagedThreadId;

        static MainLoop()
        {
            // The app's server calls: the loop waits for their answers before it calls the app idle.
            ActivitySource.AddActivityListener(new ActivityListener
            {
                ShouldListenTo = source => source.Name == "System.Net.Http",
                Sample = (ref ActivityCreationOptions<ActivityContext> options) => ActivitySamplingResult.PropagationData,
                ActivityStarted = activity => Interlocked.Increment(ref requestsInFlight),
                ActivityStopped = activity => Interlocked.Decrement(ref requestsInFlight)
            });
        }

        public bool IsMainThread => Environment.CurrentManagedThreadId == threadId;

        public int Unhandled { get; private set; }

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state, false));

        public void Post(Action action, bool background = false) => queue.Add((_ => action(), null, background));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(_ => { try { d(state); } finally { done.Set(); } }, null);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs the queued work on the calling thread until nothing but background work (animation
        /// frames) has come for quietMs and no server call is in flight, or maxMs have passed.
        /// </summary>
        public void Pump(int quietMs = 100, int maxMs = 10000)
        {
            var outer = Current;
            SetSynchronizationContext(this);
            threadId = Environment.CurrentManagedThreadId;
            var end = DateTime.UtcNow.AddMilliseconds(maxMs);
            var quiet = DateTime.UtcNow.AddMilliseconds(quietMs);
            try
            {
                while (DateTime.UtcNow < end)
                {
                    if (queue.TryTake(out var item, 10))
                    {
                        try
                        {
                            item.Callback(item.State);
                        }
                        catch (Exception ex)
                        {
                            Unhandled++;
                            Console.WriteLine($"[unhandled] {ex.GetType().Name}: {ex.Message}\n{ex.StackTrace}");
                        }
                        if (!item.Background)
                            quiet = DateTime.UtcNow.AddMilliseconds(quietMs);
                    }
                    else if (Volatile.Read(ref requestsInFlight) > 0)
                        quiet = DateTime.UtcNow.AddMilliseconds(quietMs);
                    else if (DateTime.UtcNow >= quiet)
                        break;
                }
            }
            finally
            {
                SetSynchronizationContext(outer);
            }
        }
    }
}
