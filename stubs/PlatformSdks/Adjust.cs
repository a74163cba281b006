// Stands in for Com.Adjust.Sdk (the Adjust SDK binding): records each event tracked.
using System.Collections.Generic;

namespace Com.Adjust.Sdk
{
    public class AdjustEvent : Java.Lang.Object
    {
        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }

        public string EventToken { get; }
    }

    public static class Adjust
    {
        /// <summary>Every event tracked, oldest first. Lock on it to read.</summary>
        public static List<AdjustEvent> Events { get; } = new List<AdjustEvent>();

        public static void TrackEvent(AdjustEvent adjustEvent)
        {
            lock (Events)
            {
                Events.Add(adjustEvent);
            }
        }
    }
}
