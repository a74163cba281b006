// Stands in for Android.App (Mono.Android): Activity and its lifecycle calls, the manifest attributes, Application.
using System;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        public Intent Intent { get; set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnNewIntent(Intent intent)
        {
        }
    }

    /// <summary>What Android's system does to an activity; the device launcher drives activities through it.</summary>
    public class Instrumentation
    {
        public virtual void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);

        public virtual void CallActivityOnStart(Activity activity) => activity.OnStart();

        public virtual void CallActivityOnResume(Activity activity) => activity.OnResume();

        public virtual void CallActivityOnPause(Activity activity) => activity.OnPause();

        public virtual void CallActivityOnNewIntent(Activity activity, Intent intent) => activity.OnNewIntent(intent);
    }

    public class Application : Context
    {
        /// <summary>The device's own folder (preferences, storage): env IXROLIA_DEVICE_DIR, else a temp folder "ixrolia-device".</summary>
        public static string DeviceDirectory
        {
            get
            {
                var directory = Environment.GetEnvironmentVariable("IXROLIA_DEVICE_DIR");
                if (string.IsNullOrEmpty(directory))
                {
                    directory = Path.Combine(Path.GetTempPath(), "ixrolia-device");
                }
                Directory.CreateDirectory(directory);
                return directory;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }
}
