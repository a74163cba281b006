/*
 * Reports whether the user has enabled notifications for this app. The check runs synchronously
 * and the result is wrapped in a completed task. It asks for no permission and shows no prompt.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Android.App;
using Android.OS;
using AndroidX.Core.App;
using Ixrolia.DependencyServices;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(NotificationPermissionChecker))]
namespace Ixrolia.Droid.DependencyServices
{
    public class NotificationPermissionChecker : INotificationPermissionChecker
    {
        public Task<bool> CheckPermission()
        {
            return Task.FromResult(NotificationManagerCompat.From(global::Android.App.Application.Context).AreNotificationsEnabled());
        }
    }
}
