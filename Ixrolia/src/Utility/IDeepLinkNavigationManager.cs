/*
 * Contract for navigating the app asynchronously in response to a deep-link URI.
 */
using System;
using System.Threading.Tasks;

namespace Ixrolia.Utility
{
    public interface IDeepLinkNavigationManager
    {
        Task Navigate(Uri uri);
    }
}
