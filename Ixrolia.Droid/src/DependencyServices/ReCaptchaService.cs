/*
 * Gets a reCAPTCHA token through the client that MainActivity holds and returns it as a task.
 * Verify makes a completion source, stores it in a public field, and attaches success and failure
 * listeners to the client's Java task so that they complete it. The nested listener classes adapt
 * C# delegates to the Java callback interfaces. The task ends with the token on success and with
 * null on failure or when no client is reachable.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Tasks;
using Android.OS;
using Android.Webkit;
using Ixrolia.DependencyServices;
using Xamarin.Forms;
using Xamarin.Google.Android.Recaptcha;
using Ixrolia.Droid.DependencyServices;
using Java.Lang;

[assembly: Dependency(typeof(ReCaptchaService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class ReCaptchaService : IReCaptchaService
    {
        /// <summary>
        /// Replaced on every Verify call.
        /// </summary>
        public TaskCompletionSource<string> _tcsWebView;
        public Task<string> Verify()
        {
            var tcs = new TaskCompletionSource<string>();
            // Each call overwrites the field, but the listeners capture the local tcs, so every
            // call's own task still completes.
            _tcsWebView = tcs;
            try
            {
                var main = Xamarin.Essentials.Platform.CurrentActivity as MainActivity;
                if(main != null)
                {
                    // The client is owned by MainActivity; success and failure listeners are attached,
                    // using the custom action "submit".
                    main.ReCaptchaClient?.ExecuteTask(RecaptchaAction.Custom("submit")).AddOnSuccessListener(new OnSuccessListener(result =>
                    {
                        System.Console.WriteLine(result);
                        // The token string from the reCAPTCHA client completes the task.
                        tcs.TrySetResult(result.ToString());
                    })).AddOnFailureListener(new OnFailureListener(e =>
                    {
                        System.Console.WriteLine(e);
                        // A failure completes the task with null, not an exception, so callers see
                        // a failed check only as a null token.
                        tcs.TrySetResult(null);
                    }));
                }
                // Covers both a current activity that is not MainActivity and a missing client,
                // since neither attaches listeners.
                if (main?.ReCaptchaClient == null)
                    tcs.TrySetResult(null);

                return tcs.Task;
            }
            catch (System.Exception ex)
            {

                System.Console.WriteLine(ex);
                // On an exception no task is returned, so callers must check for null before
                // awaiting.
                return null;
            }
        }

        /// <summary>
        /// The failure-side counterpart of OnSuccessListener.
        /// </summary>
        private class OnFailureListener : Java.Lang.Object, IOnFailureListener
        {
            private readonly Action<Java.Lang.Exception> _onFailure;

            public OnFailureListener(Action<Java.Lang.Exception> onFailure)
            {
                _onFailure = onFailure;
            }

            public void OnFailure(Java.Lang.Exception e)
            {
                _onFailure?.Invoke(e);
            }
        }
    }

    /// <summary>
    /// Adapts a C# delegate to the Java success-listener interface; deriving from Java.Lang.Object
    /// supplies the JNI peer.
    /// </summary>
    internal class OnSuccessListener : Java.Lang.Object, IOnSuccessListener
    {
        private readonly Action<Java.Lang.Object> _onSuccess;

        public OnSuccessListener(Action<Java.Lang.Object> onSuccess)
        {
            _onSuccess = onSuccess;
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            // With a null delegate the callback does nothing.
            _onSuccess?.Invoke(result);
        }
    }
}
