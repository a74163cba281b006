// Stand-in for Xamarin.Essentials.Clipboard: records each text copied and succeeds.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        /// <summary>
        /// Every text copied, oldest first (the last one is what the clipboard holds).
        /// </summary>
        public static List<string> Requests { get; } = new List<string>();

        public static Task SetTextAsync(string text)
        {
            lock (Requests)
                Requests.Add(text);
            return Task.CompletedTask;
        }
    }
}
