// Stands in for reCAPTCHA's Android client (Xamarin.Google.Android.Recaptcha) and Play services' tasks (Xamarin.GooglePlayServices.Tasks): the types the app names.
namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener
    {
        void OnSuccess(Java.Lang.Object result);
    }

    public interface IOnFailureListener
    {
        void OnFailure(Java.Lang.Exception e);
    }

    public abstract class Task : Java.Lang.Object
    {
        public abstract Task AddOnSuccessListener(IOnSuccessListener listener);

        public abstract Task AddOnFailureListener(IOnFailureListener listener);
    }
}

namespace Xamarin.Google.Android.Recaptcha
{
    public sealed class RecaptchaAction : Java.Lang.Object
    {
        RecaptchaAction(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public static RecaptchaAction Custom(string customAction) => new RecaptchaAction(customAction);
    }

    /// <summary>A client is had from Google with the site's key, which the app doesn't hold here.</summary>
    public interface IRecaptchaTasksClient
    {
        global::Android.Gms.Tasks.Task ExecuteTask(RecaptchaAction action);
    }
}
