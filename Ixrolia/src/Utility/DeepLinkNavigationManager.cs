/*
 * Routes an incoming link to an app page, but only when the user is logged in and the host is
 * velledor.com or a subdomain of it. Navigate lowercases the path and tests it against a chain of
 * patterns in a fixed order, and the first match wins. A match opens a page through
 * NavigationManager or switches tab. Surveys and announcements go through NavigateToPageOrDetail,
 * which opens a detail page when the last path segment yields an id. Links that match nothing are
 * ignored.
 */
using Ixrolia.Globalization;
using Ixrolia.Modules;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.Survey;
using Ixrolia.Modules.Visitor;
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.Helper;
using Ixrolia.Modules.Shipment;
using Xamarin.Forms;

namespace Ixrolia.Utility
{
    public class DeepLinkNavigationManager
        : IDeepLinkNavigationManager
    {
        public async Task Navigate(Uri uri)
        {
            // Links from other hosts, or links received while logged out, are dropped silently.
            // payment.velledor.com passes this check as a subdomain.
            if (!LoginProvider.IsLoggedIn() || !IsDomainOrSubdomain(uri.Host, "velledor.com"))
                return;

            // The path is lowercased so the path tests ignore case. The payment branch reads
            // uri.PathAndQuery instead, which keeps its case and the query string.
            var absolutePath = uri.AbsolutePath.ToLowerInvariant();
            // This is checked before the payment host, so a payment link whose path starts with
            // /x/ takes this branch. Both branches open the same web view.
            if (absolutePath.StartsWith("/x/"))
            {
                await NavigationManager.NavigateTo(new WebViewPage(uri.ToString(), AppResources.Payment, true));
            }
            else if (IsDomainOrSubdomain(uri.Host, "payment.velledor.com"))
            {
                var paymentGuid = uri.PathAndQuery.GetGuidFromPath();
                if (!string.IsNullOrEmpty(paymentGuid))
                    await NavigationManager.NavigateTo(new WebViewPage(uri.ToString(), AppResources.Payment, true));
            }
            else if (absolutePath.Contains("size-ozel-kampanyalar"))
            {
                // The index page of the offers section switches tab instead of opening a detail
                // page.
                if (absolutePath.Contains("index.aspx"))
                {
                    NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage));
                    return;
                }

                // Takes the last path segment, so "/size-ozel-kampanyalar/abc" gives "abc", while
                // a trailing slash gives an empty segment. No page opens if no id comes back.
                var campaignGuid = absolutePath.Split('/').LastOrDefault().GetGuidFromPath();
                if (!string.IsNullOrEmpty(campaignGuid))
                    await NavigationManager.NavigateTo(new CampaignDetailPage(campaignGuid));
            }
            else if (absolutePath.Contains("web/personalfinancialstatus"))
                NavigationManager.NavigateToTabIndex(1);
            else if (absolutePath.Contains("web/tickets"))
                NavigationManager.NavigateToTabIndex(2);
            else if (absolutePath.Contains("web/surveys"))
                await NavigateToPageOrDetail(absolutePath, new SurveyPage(), (id) => new SurveyDetailPage(id));
            else if (absolutePath.Contains("web/announcements"))
                await NavigateToPageOrDetail(absolutePath, new NewsFeedPage(), (id) => new NewsFeedDetailPage(id));
            else if (absolutePath.Contains("web/packages/incoming"))
                await NavigationManager.NavigateTo(new ShipmentsPage());
            else if (absolutePath.Contains("web/packages/outgoing"))
                await NavigationManager.NavigateTo(new ShipmentsPage(true));
            else if (absolutePath.Contains("web/visitors"))
                await NavigationManager.NavigateTo(new VisitorPage());
        }

        private async Task NavigateToPageOrDetail(string absolutePath, Page listPage, Func<string, Page> detailPageFactory)
        {
            var externalId = absolutePath.Split('/').LastOrDefault().GetGuidFromPath();
            var page = string.IsNullOrEmpty(externalId) ? listPage : detailPageFactory(externalId);
            await NavigationManager.NavigateTo(page);
        }

        /// <summary>
        /// For the domain "velledor.com", "VELLEDOR.com" and "pay.velledor.com" both match, and an
        /// empty host is rejected.
        /// </summary>
        private static bool IsDomainOrSubdomain(string host, string domain)
        {
            if (string.IsNullOrEmpty(host))
                return false;

            // The leading dot stops hosts such as "xvelledor.com" from counting as subdomains.
            return string.Equals(host, domain, StringComparison.OrdinalIgnoreCase)
                || host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
