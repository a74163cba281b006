/*
 * Contract for navigating synchronously from a push notification's string parameter.
 */
namespace Ixrolia.Utility
{
    public interface IPushNotificationNavigationManager
    {
        void Navigate(string notificationParam);
    }
}
