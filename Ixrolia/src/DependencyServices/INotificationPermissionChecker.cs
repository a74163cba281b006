using System.Threading.Tasks;

namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// Whether the device lets the app show notifications (a platform service).
    /// </summary>
    public interface INotificationPermissionChecker
    {
        Task<bool> CheckPermission();
    }
}
