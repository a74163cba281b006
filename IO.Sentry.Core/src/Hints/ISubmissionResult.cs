namespace IO.Sentry.Core.Hints {
    [global::Android.Runtime.Register ("io/sentry/core/hints/SubmissionResult", "", "IO.Sentry.Core.Hints.ISubmissionResultInvoker")]
    public interface ISubmissionResult : global::Android.Runtime.IJavaObject {
        /// <summary>
        /// Write-only: there is no getter bound for the result.
        /// </summary>
        [global::Android.Runtime.Register ("setResult", "(Z)V", "GetSetResult_ZHandler:IO.Sentry.Core.Hints.ISubmissionResultInvoker, Sentry.Xamarin.Android")]
        void SetResult (bool p0);

    }
}
