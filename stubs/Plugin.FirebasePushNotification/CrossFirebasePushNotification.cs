// Stand-in for Plugin.FirebasePushNotification: CrossFirebasePushNotification.Current and the device's push Token, which stays null until something sets it (no Firebase here).
namespace Plugin.FirebasePushNotification
{
    public interface IFirebasePushNotification
    {
        string Token { get; }
    }

    public class FirebasePushNotificationManager : IFirebasePushNotification
    {
        /// <summary>
        /// Set by whoever plays Firebase (the device launcher or a test).
        /// </summary>
        public string Token { get; set; }
    }

    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new FirebasePushNotificationManager();
    }
}
