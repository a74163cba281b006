// Stand-in for Xamarin.Essentials.Share: records each share request and succeeds.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }

    public static class Share
    {
        /// <summary>
        /// Every request shared, oldest first. Lock on it when reading from another thread.
        /// </summary>
        public static List<ShareTextRequest> Requests { get; } = new List<ShareTextRequest>();

        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            lock (Requests)
                Requests.Add(request);
            return Task.CompletedTask;
        }
    }
}
