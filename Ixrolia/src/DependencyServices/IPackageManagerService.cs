using Ixrolia.Modules.Settings.Models;

namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// The apps the user installed on the device (a platform service).
    /// </summary>
    public interface IPackageManagerService
    {
        OtherApplicationsOnDeviceDto GetInstalledPackages(string sourceApplicationName);
    }
}
