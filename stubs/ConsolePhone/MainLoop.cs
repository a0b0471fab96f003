// Part of the phone stand-in: the phone's main thread, and the ticker that runs animations on it.
using System.Collections.Concurrent;
using System.Threading;
using Xamarin.Forms.Internals;

namespace ConsolePhone
{
    /// <summary>
    /// Work posted to the main thread runs in order on the thread that pumps it, so async work
    /// comes back to it as on a phone.
    /// </summary>
    public sealed class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private int operations;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override SynchronizationContext CreateCopy() => this;

        // async void methods (event handlers, commands) count here until they end.
        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            queue.Add((_ => { }, null));
        }

        /// <summary>
        /// Runs posted work until none is queued and no async void work is still under way.
        /// </summary>
        public void RunUntilIdle()
        {
            while (queue.TryTake(out var work) || (Volatile.Read(ref operations) > 0 && queue.TryTake(out work, Timeout.Infinite)))
            {
                work.Item1(work.Item2);
            }
        }
    }

    /// <summary>
    /// A terminal draws no frames, so 16 ms frames follow each other as fast as the main loop runs
    /// them, and an animation's end comes at once.
    /// </summary>
    public sealed class PhoneTicker : Ticker
    {
        private readonly MainLoop mainLoop;
        private bool running;
        private bool ticking;

        public PhoneTicker(MainLoop mainLoop)
        {
            this.mainLoop = mainLoop;
        }

        protected override void EnableTimer()
        {
            running = true;
            Schedule();
        }

        protected override void DisableTimer() => running = false;

        private void Schedule()
        {
            if (running && !ticking)
            {
                ticking = true;
                mainLoop.Post(_ => Tick(), null);
            }
        }

        private void Tick()
        {
            ticking = false;
            if (running)
            {
                SendSignals(16);
            }
            Schedule();
        }
    }
}
