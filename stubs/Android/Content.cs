// Stands in for Android.Content, .Res and .PM (Mono.Android): Context, Intent, the manifest enums, resources and the package manager.
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        static readonly ContentResolver resolver = new ContentResolver();
        static readonly PackageManager packageManager = new PackageManager();

        /// <summary>Every intent an activity was started with, oldest first (lock on it to read).</summary>
        public static List<Intent> StartedActivities { get; } = new List<Intent>();

        /// <summary>The device's one resolver: Android.Provider.Settings reads the device's settings through it.</summary>
        public ContentResolver ContentResolver => resolver;

        public PackageManager PackageManager => packageManager;

        public string PackageName => PackageManager.AppPackageName;

        public Resources Resources { get; } = new Resources();

        public Resources.Theme Theme { get; } = new Resources.Theme();

        /// <summary>
        /// The intent is only recorded. On Android it starts the activity the intent resolves to.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            lock (StartedActivities)
            {
                StartedActivities.Add(intent);
            }
        }
    }

    public class ContentResolver
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        MultipleTask = 0x8000000,
        NewTask = 0x10000000,
        NoHistory = 0x40000000,
        NewDocument = 0x80000
    }

    public enum DialogButtonType
    {
        Negative = -2,
        Positive = -1
    }

    public interface IDialogInterface
    {
    }

    /// <summary>
    /// Which has no setter here and is always 0. In Mono.Android it carries the clicked button,
    /// such as -1 for Positive.
    /// </summary>
    public class DialogClickEventArgs : EventArgs
    {
        /// <summary>The button clicked (DialogButtonType).</summary>
        public int Which { get; }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent()
        {
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        public Java.Util.Locale Locale { get; private set; }

        public void SetLocale(Java.Util.Locale locale) => Locale = locale;
    }

    public class Resources
    {
        public Configuration Configuration { get; } = new Configuration();

        /// <summary>0: the stand-in has no compiled resources.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => 0;

        public class Theme
        {
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray();
        }
    }

    public class TypedArray : Java.Lang.Object
    {
        public void Recycle()
        {
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048
    }

    public enum LaunchMode
    {
        SingleTask = 2
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MetaData = 128
    }

    [Flags]
    public enum ApplicationInfoFlags
    {
        System = 1
    }

    public class ApplicationInfo
    {
        public ApplicationInfoFlags Flags { get; set; }
        public bool Enabled { get; set; } = true;
        public string Label { get; set; }
    }

    public class PackageInfo
    {
        public string PackageName { get; set; }
        public ApplicationInfo ApplicationInfo { get; set; }
    }

    /// <summary>The device's packages: the system's settings app and this app.</summary>
    public class PackageManager
    {
        internal const string AppPackageName = "ixrolia.droid";

        readonly List<PackageInfo> packages = new List<PackageInfo>
        {
            new PackageInfo { PackageName = "com.android.settings", ApplicationInfo = new ApplicationInfo { Flags = ApplicationInfoFlags.System, Label = "Settings" } },
            new PackageInfo { PackageName = AppPackageName, ApplicationInfo = new ApplicationInfo { Label = "Ixrolia" } }
        };

        /// <summary>
        /// The flags are ignored and the same two packages come back each time, in a new array.
        /// Android lists the packages installed on the device.
        /// </summary>
        public IList<PackageInfo> GetInstalledPackages(PackageInfoFlags flags) => packages.ToArray();

        public string GetApplicationLabel(ApplicationInfo info) => info.Label;
    }
}
