using System.Collections.Generic;

namespace Ixrolia.Modules.Settings.Models
{
    /// <summary>
    /// The apps on the device not listed before (LastSavedPackages), for the app named
    /// SourceApplicationName.
    /// </summary>
    public class OtherApplicationsOnDeviceDto
    {
        public List<OtherApplication> OtherApplications { get; set; }
        public string SourceApplicationName { get; set; }
        public List<string> LastSavedPackages { get; set; }
    }
}
