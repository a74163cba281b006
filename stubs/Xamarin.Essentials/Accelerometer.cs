// Stand-in for Xamarin.Essentials.Accelerometer: no sensor; Shake() is the device's stand-in for shaking the phone.
using System;

namespace Xamarin.Essentials
{
    public enum SensorSpeed
    {
        Default = 0,
        UI = 1,
        Game = 2,
        Fastest = 3
    }

    public static class Accelerometer
    {
        public static event EventHandler ShakeDetected;

        public static bool IsMonitoring { get; private set; }

        public static void Start(SensorSpeed sensorSpeed)
        {
            if (IsMonitoring)
                throw new InvalidOperationException("Accelerometer has already been started.");
            IsMonitoring = true;
        }

        public static void Stop() => IsMonitoring = false;

        /// <summary>
        /// Raises ShakeDetected while the accelerometer is started, as a shake of the phone would.
        /// </summary>
        public static void Shake()
        {
            if (IsMonitoring)
                ShakeDetected?.Invoke(null, EventArgs.Empty);
        }
    }
}
