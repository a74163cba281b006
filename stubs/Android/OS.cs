// Stands in for Android.OS (Mono.Android): Bundle, Build, and the UI thread's Looper/Handler message loop.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// Bundle here holds only strings, and ToString joins its entries as "[key, value], [key2,
    /// value2]", whereas Android's Bundle holds values of many types and prints in its own format.
    /// </summary>
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;

        public override string ToString() => string.Join(", ", values);
    }

    public enum BuildVersionCodes
    {
        P = 28,
        Tiramisu = 33
    }

    public static class Build
    {
        /// <summary>
        /// SdkInt is fixed at Tiramisu (33) here, whereas Android reports the running device's API
        /// level.
        /// </summary>
        public static class VERSION
        {
            /// <summary>Android 13, as Xamarin.Essentials' DeviceInfo says.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public interface IBinder
    {
    }

    /// <summary>A thread's message queue: Prepare on the thread, Loop runs posted actions one by one until Quit.</summary>
    public sealed class Looper
    {
        [ThreadStatic]
        static Looper current;

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly SynchronizationContext context;

        readonly Thread thread = Thread.CurrentThread;

        Looper()
        {
            context = new LooperSynchronizationContext(this);
        }

        public static Looper MainLooper { get; private set; }

        public bool IsCurrentThread => thread == Thread.CurrentThread;

        public static void Prepare()
        {
            // Android's Looper throws a RuntimeException here, and an IllegalStateException in
            // PrepareMainLooper; this stub throws InvalidOperationException in both.
            if (current != null)
            {
                throw new InvalidOperationException("Only one Looper may be created per thread");
            }
            current = new Looper();
            SynchronizationContext.SetSynchronizationContext(current.context);
        }

        public static void PrepareMainLooper()
        {
            if (MainLooper != null)
            {
                throw new InvalidOperationException("The main Looper has already been prepared.");
            }
            Prepare();
            MainLooper = current;
        }

        /// <summary>Runs this thread's queue until Quit; an exception escaping an action goes to AndroidEnvironment and the loop goes on.</summary>
        public static void Loop()
        {
            var looper = current ?? throw new InvalidOperationException("No Looper; Looper.Prepare() wasn't called on this thread.");
            foreach (var action in looper.queue.GetConsumingEnumerable())
            {
                SynchronizationContext.SetSynchronizationContext(looper.context);
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    AndroidEnvironment.RaiseUnhandledException(e);
                }
            }
        }

        /// <summary>
        /// CompleteAdding still lets Loop run the actions already queued before it ends, whereas
        /// Android's Looper.quit drops pending messages unprocessed.
        /// </summary>
        public void Quit() => queue.CompleteAdding();

        internal bool Enqueue(Action action)
        {
            try
            {
                queue.Add(action);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }

    public class Handler
    {
        readonly Looper looper;

        public Handler(Looper looper)
        {
            this.looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        /// <summary>Queues the action on the looper's thread; false once the looper has quit.</summary>
        public bool Post(Action action) => looper.Enqueue(action);
    }

    sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper looper;

        public LooperSynchronizationContext(Looper looper)
        {
            this.looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            if (!looper.Enqueue(() =>
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    done.Set();
                }
            }))
            {
                throw new InvalidOperationException("The looper has quit.");
            }
            done.Wait();
            error?.Throw();
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
