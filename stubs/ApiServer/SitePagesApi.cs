// The stand-in of the mobileapi's QR passes (the user's active profiles with their card numbers, kept by the app for
// offline use), a site's reports (each with the address of its page, served here too) and a site's own pages with
// their sub-pages. Reports and pages are seeded from seed.sitepages.json; the passes come from ApiState's profiles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public class ReportRecord
    {
        public string ExternalId { get; set; }
        public int SiteId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Body { get; set; }
    }

    /// <summary>
    /// A site page: a menu entry's own page (ParentExternalId null) or one of its sub-pages.
    /// </summary>
    public class SitePageRecord
    {
        public string ExternalId { get; set; }
        public int SiteId { get; set; }
        public string ParentExternalId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// ReportDto, SitePageChildDto and SitePageChildItemDto as the app reads them.
    /// </summary>
    public record ReportResult(string ExternalId, string Title, string Description, string ReportUrl);

    public record SitePageChildResult(string Title, string PageExternalId);

    public record SitePageItemResult(string Content);

    public class SitePagesState
    {
        public List<ReportRecord> Reports { get; set; } = new List<ReportRecord>();
        public List<SitePageRecord> Pages { get; set; } = new List<SitePageRecord>();

        public static SitePagesState Load(string seedPath) =>
            JsonSerializer.Deserialize<SitePagesState>(File.ReadAllText(seedPath), new JsonSerializerOptions(JsonSerializerDefaults.Web))
            ?? throw new InvalidDataException("Empty seed: " + seedPath);
    }

    public static class SitePagesApi
    {
        public static void Map(RouteGroupBuilder mobileApi, string seedPath)
        {
            var pages = SitePagesState.Load(seedPath);
            var api = mobileApi.MapGroup("").RequireBearer();

            api.MapGet("/me/qrpass/profiles", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                    return Results.Json(state.ActiveProfilesOf(http.CurrentUser().Id).OrderBy(p => p.Id).Select(p =>
                    {
                        var site = state.Sites.First(s => s.Id == p.SiteId);
                        return new SiteItemResult(site.Id, site.Name, p.Id, p.Name, p.Type, p.State, site.Application, site.Guid, p.Guid,
                            p.CardNumber, p.RefreshInterval, p.QrInfo);
                    }).ToList());
            });

            api.MapGet("/reports", (HttpContext http, ApiState state) => WithSite(http, state, siteId =>
                Results.Json(pages.Reports.Where(r => r.SiteId == siteId).Select(r => new ReportResult(r.ExternalId, r.Title, r.Description,
                    $"{http.Request.Scheme}://{http.Request.Host}/mobileapi/reports/{r.ExternalId}/page")).ToList())));

            // The report's page as the in-app browser opens it (no bearer there).
            mobileApi.MapGet("/reports/{id}/page", (string id) => pages.Reports.FirstOrDefault(r => r.ExternalId == id) is ReportRecord r
                ? Results.Content($"<html><body><h1>{WebUtility.HtmlEncode(r.Title)}</h1><p>{WebUtility.HtmlEncode(r.Body)}</p></body></html>", "text/html")
                : Results.NotFound());

            api.MapGet("/sitepages", (HttpContext http, ApiState state, string menuExternalId) => WithSite(http, state, siteId =>
                Results.Json(pages.Pages.Where(p => p.SiteId == siteId && p.ParentExternalId == menuExternalId)
                    .Select(p => new SitePageChildResult(p.Title, p.ExternalId)).ToList())));

            api.MapGet("/sitepages/{id}", (HttpContext http, ApiState state, string id) => WithSite(http, state, siteId =>
                pages.Pages.FirstOrDefault(p => p.SiteId == siteId && p.ExternalId == id) is SitePageRecord page
                    ? Results.Json(new SitePageItemResult(page.Content))
                    : Results.NotFound(new ErrorResult("The page was not found."))));
        }

        /// <summary>
        /// The site is the one the app sends in its SiteId header; the user must have an active profile there.
        /// </summary>
        static IResult WithSite(HttpContext http, ApiState state, Func<int, IResult> handle)
        {
            int.TryParse(http.Request.Headers["SiteId"].ToString(), out var siteId);
            lock (state.Gate)
                if (!state.ActiveProfilesOf(http.CurrentUser().Id).Any(p => p.SiteId == siteId))
                    return Results.Json(new ErrorResult("You are not a resident of this site."), statusCode: StatusCodes.Status403Forbidden);
            return handle(siteId);
        }
    }
}
