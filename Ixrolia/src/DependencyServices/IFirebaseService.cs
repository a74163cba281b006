/*
 * Platform service sending page views, categorised events, a user id and user properties to
 * Firebase.
 */
namespace Ixrolia.DependencyServices
{
    public interface IFirebaseService
    {
        void TrackAppPage(string pageName);

        void TrackAppEvent(string firebaseEventCategory, string eventName);

        void SetUser(string userId);

        void SetUserProperty(string key, string value);
    }
}
