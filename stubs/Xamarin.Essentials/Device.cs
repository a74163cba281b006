// Stand-in for Xamarin.Essentials DeviceDisplay, DeviceInfo and Connectivity: one fixed phone, online.
using System;

namespace Xamarin.Essentials
{
    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        /// <summary>
        /// In pixels.
        /// </summary>
        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Not Xiaomi, so the app's Xiaomi workarounds stay off.
        /// </summary>
        public static string Manufacturer => "Google";

        /// <summary>
        /// Fixed at 13.0 here; on a phone, Essentials reports the Android version the device runs.
        /// </summary>
        public static Version Version { get; } = new Version(13, 0);
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }
}
