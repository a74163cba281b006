/*
 * Platform service that logs a named app event through the Facebook SDK.
 */
namespace Ixrolia.DependencyServices
{
    public interface IFacebookSdkService
    {
        void TrackAppEvent(string eventName);
    }
}
