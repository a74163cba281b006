// Stands in for Android.Provider.Settings (Mono.Android): the device's settings, as a phone left as it came has them.
using System.Collections.Generic;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        /// <summary>
        /// These fixed values stand in for the device's settings, so every read gets them whatever
        /// the device; the resolver argument is ignored, whereas Android reads the live settings
        /// through it.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>
        {
            ["global/animator_duration_scale"] = "1.0",
            ["system/screen_brightness"] = "128",
            ["secure/android_id"] = "3f9a6c2e81b4d705"
        };

        static string Get(string table, string name)
        {
            lock (values)
            {
                return values.TryGetValue(table + "/" + name, out var value) ? value : null;
            }
        }

        public class SettingNotFoundException : global::System.Exception
        {
            public SettingNotFoundException(string name) : base(name)
            {
            }
        }

        public static class Global
        {
            public const string AnimatorDurationScale = "animator_duration_scale";

            public static float GetFloat(ContentResolver cr, string name, float def) => Get("global", name) is string value ? float.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture) : def;
        }

        public static class System
        {
            public const string AnimatorDurationScale = "animator_duration_scale";
            public const string ScreenBrightness = "screen_brightness";

            public static float GetFloat(ContentResolver cr, string name, float def) => Get("system", name) is string value ? float.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture) : def;

            public static int GetInt(ContentResolver cr, string name) => Get("system", name) is string value ? int.Parse(value) : throw new SettingNotFoundException(name);
        }

        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name) => Get("secure", name);
        }
    }
}
