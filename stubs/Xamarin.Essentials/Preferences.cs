// Stand-in for Xamarin.Essentials.Preferences: values live in preferences.json in the device folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object Gate = new object();

        /// <summary>
        /// The device folder: IXROLIA_DEVICE_DIR, else ixrolia-device in the temp folder. Read on each call.
        /// </summary>
        public static string DeviceDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("IXROLIA_DEVICE_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "ixrolia-device") : dir;
            }
        }

        static string FilePath => Path.Combine(DeviceDirectory, "preferences.json");

        public static bool ContainsKey(string key)
        {
            lock (Gate)
                return Load().ContainsKey(key);
        }

        public static void Remove(string key)
        {
            lock (Gate)
            {
                var values = Load();
                if (values.Remove(key))
                    Save(values);
            }
        }

        public static void Clear()
        {
            lock (Gate)
                Save(new Dictionary<string, JToken>());
        }

        /// <summary>
        /// Only bool values are handled here; Essentials also has Get and Set overloads for string,
        /// int, long, double, float and DateTime, and ones that take a named store.
        /// </summary>
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);

        public static void Set(string key, bool value) => Write(key, value);

        /// <summary>
        /// A value stored as another type reads as the default, as on a phone.
        /// </summary>
        static T Read<T>(string key, T defaultValue)
        {
            lock (Gate)
            {
                if (!Load().TryGetValue(key, out var token))
                    return defaultValue;
                try
                {
                    return token.ToObject<T>();
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
        }

        static void Write<T>(string key, T value)
        {
            lock (Gate)
            {
                var values = Load();
                values[key] = JToken.FromObject(value);
                Save(values);
            }
        }

        static Dictionary<string, JToken> Load()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, JToken>();
            return JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path)) ?? new Dictionary<string, JToken>();
        }

        static void Save(Dictionary<string, JToken> values)
        {
            Directory.CreateDirectory(DeviceDirectory);
            var temp = FilePath + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(values, Formatting.Indented));
            if (File.Exists(FilePath))
                File.Replace(temp, FilePath, null);
            else
                File.Move(temp, FilePath);
        }
    }
}
