// Stand-in for Xamarin.Essentials.Launcher: records each URI it is asked to open and succeeds.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>
        /// Every URI opened, oldest first. Lock on it when reading from another thread.
        /// </summary>
        public static List<Uri> Requests { get; } = new List<Uri>();

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            lock (Requests)
                Requests.Add(uri);
            return Task.CompletedTask;
        }
    }
}
