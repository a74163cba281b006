// Stands in for the Android device in tests: the app started once per process on its own UI thread, driven from the test thread.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Ixrolia.Device
{
    public sealed class DeviceHost
    {
        static readonly TimeSpan runTimeout = TimeSpan.FromSeconds(60);
        static readonly object gate = new object();
        static DeviceHost running;
        static ExceptionDispatchInfo launchError;

        readonly object sync = new object();
        readonly List<Page> shown = new List<Page>();
        readonly List<Exception> errors = new List<Exception>();
        readonly Handler handler;

        DeviceHost(Looper looper)
        {
            handler = new Handler(looper);
            DevicePlatform.PageShown += (s, page) =>
            {
                lock (sync)
                {
                    shown.Add(page);
                }
            };
            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) =>
            {
                lock (sync)
                {
                    errors.Add(e.Exception);
                }
                Console.Error.WriteLine("error: " + e.Exception);
                e.Handled = true;
            };
        }

        /// <summary>The MainLauncher activity, created and started on the UI thread.</summary>
        public Activity Activity { get; private set; }

        /// <summary>The page the app shows now.</summary>
        public Page CurrentPage => DevicePlatform.CurrentPage;

        /// <summary>Every page shown so far, in order.</summary>
        public IReadOnlyList<Page> Shown
        {
            get
            {
                lock (sync)
                {
                    return shown.ToArray();
                }
            }
        }

        /// <summary>Every exception that escaped the UI loop so far (the loop went on).</summary>
        public IReadOnlyList<Exception> Errors
        {
            get
            {
                lock (sync)
                {
                    return errors.ToArray();
                }
            }
        }

        /// <summary>Starts the UI loop on its own thread and the MainLauncher activity on it, with the link as its VIEW intent; once per process.</summary>
        public static DeviceHost Start(string link = null)
        {
            lock (gate)
            {
                if (running == null)
                {
                    if (Looper.MainLooper != null)
                    {
                        throw new InvalidOperationException("This process already has a UI loop.");
                    }
                    var ready = new ManualResetEventSlim();
                    var thread = new Thread(() =>
                    {
                        Looper.PrepareMainLooper();
                        ready.Set();
                        Looper.Loop();
                    }) { IsBackground = true, Name = "UI loop" };
                    thread.Start();
                    ready.Wait();
                    running = new DeviceHost(Looper.MainLooper);
                    try
                    {
                        running.Activity = running.Run(() => Launch(link));
                        running.Run(() => { });
                    }
                    catch (Exception e)
                    {
                        launchError = ExceptionDispatchInfo.Capture(e);
                    }
                }
                launchError?.Throw();
                return running;
            }
        }

        /// <summary>Runs the function on the UI thread and waits for it; its exception is rethrown here.</summary>
        public T Run<T>(Func<T> function)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                return function();
            }
            var result = default(T);
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            if (!handler.Post(() =>
            {
                try
                {
                    result = function();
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
                throw new InvalidOperationException("The device's UI loop has stopped.");
            }
            if (!done.Wait(runTimeout))
            {
                throw new TimeoutException("The UI thread did not run the call within " + runTimeout + ".");
            }
            error?.Throw();
            return result;
        }

        public void Run(Action action) => Run(() =>
        {
            action();
            return true;
        });

        /// <summary>Evaluates the condition on the UI thread until it holds (true) or the timeout passes (false).</summary>
        public bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                throw new InvalidOperationException("WaitFor blocks the UI loop: call it from another thread.");
            }
            var clock = Stopwatch.StartNew();
            while (!Run(condition))
            {
                if (clock.Elapsed >= timeout)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Hands a link to the running activity as Android does for an app link while the app runs (OnNewIntent).</summary>
        public void OpenLink(string link) => Run(() => new Instrumentation().CallActivityOnNewIntent(Activity, new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(link))));

        /// <summary>Creates the MainLauncher activity of Ixrolia.Droid and takes it through OnCreate, OnStart, OnResume (on the UI thread).</summary>
        internal static Activity Launch(string link)
        {
            var type = Assembly.Load("Ixrolia.Droid").GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("Ixrolia.Droid has no [Activity(MainLauncher = true)] class.");
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = link == null ? new Intent() : new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(link));
            var instrumentation = new Instrumentation();
            instrumentation.CallActivityOnCreate(activity, null);
            instrumentation.CallActivityOnStart(activity);
            instrumentation.CallActivityOnResume(activity);
            return activity;
        }

        /// <summary>The page with the tabbed pages it is shown in, outermost first (e.g. the main page's tab).</summary>
        internal static string Describe(Page page)
        {
            var text = page.GetType().FullName + " \"" + page.Title + "\"";
            for (var parent = page.Parent as Page; parent != null; parent = parent.Parent as Page)
            {
                if (parent is TabbedPage)
                {
                    text = parent.GetType().FullName + " > " + text;
                }
            }
            return "page: " + text;
        }
    }
}
