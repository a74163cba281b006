using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Ixrolia.DependencyServices;
using Ixrolia.Droid.DependencyServices;
using Ixrolia.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Google.Android.Recaptcha;

// The group of the app's effects: "Ixrolia.NoShiftEffect" names NoShiftEffect.
[assembly: ResolutionGroupName("Ixrolia")]
namespace Ixrolia.Droid
{
    [Activity(Label = "Ixrolia", MainLauncher = true, LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = DeepLinking.Scheme)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// The reCAPTCHA client ReCaptchaService checks with. Google gives it for the site's key,
        /// which the code doesn't hold, so none is made.
        /// </summary>
        public IRecaptchaTasksClient ReCaptchaClient { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // An error nothing caught is reported before the app goes down.
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) => SentryHelper.SendLog(e.Exception);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // The platform services without an [assembly: Dependency] of their own.
            DependencyService.Register<IAdjustService, AdjustService>();
            DependencyService.Register<IPackageManagerService, PackageManagerService>();
            LoadApplication(new App());
        }
    }
}
