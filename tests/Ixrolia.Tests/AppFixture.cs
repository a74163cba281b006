using System;
using System.IO;
using Ixrolia.Device;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The app started once for all tests, as the device starts it, with its files in a fresh
    /// folder.
    /// </summary>
    public sealed class AppFixture
    {
        public AppFixture()
        {
            Environment.SetEnvironmentVariable("IXROLIA_DEVICE_DIR", Path.Combine(Path.GetTempPath(), "ixrolia-tests-" + Guid.NewGuid().ToString("N")));
            Device = DeviceHost.Start();
        }

        public DeviceHost Device { get; }
    }

    [CollectionDefinition("App")]
    public sealed class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
