// Stands in for Android.Runtime.AndroidEnvironment (Mono.Android): where exceptions escaping the UI loop are reported.
using System;

namespace Android.Runtime
{
    public static class AndroidEnvironment
    {
        /// <summary>Raised on the UI thread for each exception that escapes a looper action; unhandled ones are written to stderr.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void RaiseUnhandledException(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            if (!args.Handled)
            {
                Console.Error.WriteLine("Unhandled exception on the UI loop: " + exception);
            }
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
        public bool Handled { get; set; }
    }
}
