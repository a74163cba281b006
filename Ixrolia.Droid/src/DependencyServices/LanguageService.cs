/*
 * Returns the name of the calling thread's current UI culture, such as "en-US". That is whatever
 * culture the thread currently holds.
 */
using Ixrolia.DependencyServices;
using System.Threading;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(LanguageService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class LanguageService : ILanguageService
    {
        public string GetDeviceLanguage()
        {
            return Thread.CurrentThread.CurrentUICulture.Name;
        }
    }
}
