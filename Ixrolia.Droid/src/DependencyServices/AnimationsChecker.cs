/*
 * Reports whether system animations are turned on by reading the animator duration scale. It reads
 * the global setting first, then the system setting if that throws, and assumes animations are on
 * if both reads fail.
 */
using Android.Content;
using Android.Provider;
using Ixrolia.DependencyServices;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(AnimationsChecker))]
namespace Ixrolia.Droid.DependencyServices
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AnimationsChecker : IAnimationsChecker
    {
        public bool AreAnimationsEnabled
        {
            get
            {
                ContentResolver contentResolver = global::Android.App.Application.Context.ContentResolver;

                try
                {
                    // A missing setting yields the default 1.0, so a device that never set the
                    // scale counts as enabled.
                    var result = Settings.Global.GetFloat(
                      contentResolver,
                      Settings.Global.AnimatorDurationScale,
                      1.0f);
                    // A scale of exactly 0 means the user switched animator animations off, and
                    // any positive scale means they run.
                    return result > 0.0f;
                }
                catch
                {
                    try
                    {
                        var result = Settings.System.GetFloat(
                  contentResolver,
                  Settings.System.AnimatorDurationScale,
                  1.0f);
                        return result > 0.0f;
                    }
                    catch
                    {
                        // When neither settings table can be read, this returns true.
                        return true;
                    }
                }
            }
        }

    }
}
