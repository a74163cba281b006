/*
 * Contract for reporting one event, identified by a string, per call.
 */
namespace Ixrolia.DependencyServices
{
    public interface IAdjustService
    {
        void TrackAppEvent(string EventName);
    }
}
