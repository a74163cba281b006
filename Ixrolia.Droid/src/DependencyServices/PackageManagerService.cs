/*
 * Collects the device's installed non-system packages, skipping any whose package name is already
 * in the cached saved-package list, and returns them with that cached list and the caller's source
 * name. Each remaining package becomes an OtherApplication carrying its package name, display
 * label and enabled state.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Ixrolia.DependencyServices;
using Ixrolia.Helper;
using Ixrolia.Modules.Settings.Models;
using Xamarin.Essentials;

namespace Ixrolia.Droid.DependencyServices
{
    public class PackageManagerService : IPackageManagerService
    {
        public OtherApplicationsOnDeviceDto GetInstalledPackages(string sourceApplicationName)
        {
            var applications = new OtherApplicationsOnDeviceDto
            {
                OtherApplications = new List<OtherApplication>(),
                SourceApplicationName = sourceApplicationName
            };

            // The empty-list default keeps LastSavedPackages non-null, so the Contains check in
            // the filter below can always run.
            applications.LastSavedPackages = CacheHelper.Get<List<string>>(CacheKeys.InstalledPackages, new List<string>());

            // Where is lazy, so this filter runs during the foreach, after LastSavedPackages has
            // been filled.
            var mPackages = Platform.CurrentActivity.PackageManager.GetInstalledPackages(PackageInfoFlags.MetaData).Where(x =>
                !x.ApplicationInfo.Flags.HasFlag(ApplicationInfoFlags.System)
                && !applications.LastSavedPackages.Contains(x.PackageName));

            foreach (var package in mPackages)
            {
                // The label is looked up separately for each package.
                var name = Platform.CurrentActivity.PackageManager.GetApplicationLabel(package.ApplicationInfo);

                applications.OtherApplications.Add(new OtherApplication
                {
                    Library = package.PackageName,
                    Name = name,
                    IsActive = package.ApplicationInfo.Enabled
                });
            }

            return applications;
        }
    }
}
