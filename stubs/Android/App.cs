// Stands in for Android.App (Mono.Android): Activity and its lifecycle calls, the manifest attributes, Application, the date and time dialogs.
using System;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        public Intent Intent { get; set; }

        public Window Window { get; } = new Window();

        /// <summary>The stand-in lays out no native views: nothing is found.</summary>
        public View FindViewById(int id) => null;

        /// <summary>
        /// This is an empty hook here. On Android, an override of OnCreate, OnStart, OnResume or
        /// OnPause must call the base method, or the system throws SuperNotCalledException; this
        /// stub makes no such check.
        /// </summary>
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
        /// <summary>The application's context, there from the start.</summary>
        public static Context Context { get; } = new Application();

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

namespace Android.App
{
    public class AlertDialog : Java.Lang.Object, IDialogInterface
    {
        public AlertDialog(Context context)
        {
        }

        public virtual void SetView(View view)
        {
        }

        /// <summary>
        /// Nothing is kept here, so the handler is never called. Android's AlertDialog adds the
        /// button and calls the handler when that button is clicked.
        /// </summary>
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        /// <summary>
        /// The callback is dropped, so this dialog never raises a date-set event. On Android the
        /// callback gets the picked date when the user confirms. As in Java, monthOfYear counts
        /// from 0, so 0 with day 31 gives January 31.
        /// </summary>
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new Android.Widget.DatePicker(context) { DateTime = new DateTime(year, monthOfYear + 1, dayOfMonth) };
        }

        public Android.Widget.DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                Month = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            /// <summary>0 to 11, as Java counts months.</summary>
            public int Month { get; }

            public int DayOfMonth { get; }

            public DateTime Date => new DateTime(Year, Month + 1, DayOfMonth);
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        readonly EventHandler<TimeSetEventArgs> callBack;
        readonly int hourOfDay;
        readonly int minute;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.callBack = callBack;
            this.hourOfDay = hourOfDay;
            this.minute = minute;
        }

        /// <summary>The dialog's own button handling: the positive button hands the time to the time-set callback.</summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)Android.Content.DialogButtonType.Positive)
            {
                callBack?.Invoke(this, new TimeSetEventArgs(hourOfDay, minute));
            }
        }

        /// <summary>
        /// This is empty, so OnClick always reports the hour and minute the dialog was built with.
        /// Android's dialog reports the time the picker shows when the positive button is pressed.
        /// </summary>
        public virtual void OnTimeChanged(Android.Widget.TimePicker view, int hourOfDay, int minute)
        {
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }
}
