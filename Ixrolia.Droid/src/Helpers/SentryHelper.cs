/*
 * Wraps a .NET exception as a Java Throwable and reports it to Sentry at Error level.
 */
using System;
using IO.Sentry.Core;

namespace Ixrolia.Droid.Helpers
{
    public static class SentryHelper
    {
        public static void SendLog(Exception ex)
        {
            var exception = Java.Lang.Throwable.FromException(ex);
            Sentry.CaptureEvent(new SentryEvent(exception) { Level = SentryLevel.Error });
        }
    }
}
