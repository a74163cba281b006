/*
 * Reports named app events to the Adjust SDK by wrapping each name in a new AdjustEvent.
 */
using Com.Adjust.Sdk;
using Ixrolia.DependencyServices;

namespace Ixrolia.Droid.DependencyServices
{
    public class AdjustService : IAdjustService
    {
        public void TrackAppEvent(string eventName)
        {
            Adjust.TrackEvent(new AdjustEvent(eventName));
        }
    }
}
