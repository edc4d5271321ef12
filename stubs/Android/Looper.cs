// Stand-in for Android's main looper (Android.OS): one thread that runs posted work in order,
// with a SynchronizationContext that posts to it, so awaits come back to it as on a phone.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        public static Looper MainLooper { get; } = new Looper();

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastWork;
        int running;
        long generation;

        Looper()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>How many pieces of work the looper has run so far.</summary>
        public long Generation => Interlocked.Read(ref generation);

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        public void Post(Action action) => queue.Add(action);

        /// <summary>True when nothing is queued or running and nothing has run for <paramref name="quiet"/>.</summary>
        public bool IsSettled(TimeSpan quiet) =>
            queue.Count == 0 && Volatile.Read(ref running) == 0 && clock.ElapsedTicks - Interlocked.Read(ref lastWork) >= quiet.TotalSeconds * Stopwatch.Frequency;

        /// <summary>Runs <paramref name="func"/> on the looper and waits for its result.</summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrentThread)
                return func();
            var done = new ManualResetEventSlim();
            T result = default;
            Exception error = null;
            Post(() =>
            {
                try { result = func(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
                throw error;
            return result;
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (var action in queue.GetConsumingEnumerable())
            {
                Volatile.Write(ref running, 1);
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Unhandled exception on the main looper: " + e);
                }
                finally
                {
                    Interlocked.Exchange(ref lastWork, clock.ElapsedTicks);
                    Interlocked.Increment(ref generation);
                    Volatile.Write(ref running, 0);
                }
            }
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper) => this.looper = looper;

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => looper.Invoke(() => { d(state); return 0; });

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        P = 28,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }
}
