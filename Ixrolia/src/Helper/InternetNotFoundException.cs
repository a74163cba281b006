/*
 * Exception whose message is always the AppResources.CheckYourInternetConnection resource text.
 */
using System;
using Ixrolia.Globalization;

namespace Ixrolia.Helper
{
    public class InternetNotFoundException : Exception
    {
        public InternetNotFoundException() : 
            base(AppResources.CheckYourInternetConnection)
        {
        }
    }
}
