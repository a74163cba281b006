// The stand-in of the home tab's APIs (mobileapi me/dashboard, menus, news, mobile-big-dialogs): each site's menu, news and in-app
// messages seeded from seed.home.json; the balance is computed from ApiState's invoices and the stored cards of seed.finance.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// The app's NewsType.
    /// </summary>
    public enum NewsType { Survey = 1, Announcement, Gallery, SitePage, Blog }

    public record MenuRecord(string ExternalId, int SiteId, string Name, int Type);

    public record GalleryRecord(string ImageUrl, double Width, double Height);

    public class NewsRecord
    {
        public string ExternalId { get; set; }
        public int SiteId { get; set; }
        public NewsType Type { get; set; }
        public string TypeName { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public DateTime ModifyDate { get; set; }
        public ImageRecord Image { get; set; }
        public List<GalleryRecord> Galleries { get; set; } = new List<GalleryRecord>();
        public List<AttachmentResult> Attachments { get; set; } = new List<AttachmentResult>();
    }

    public record InAppMessageItemRecord(ImageRecord Image, string Title, string Description, string DetailInformationText, string DetailInformationUrl);

    /// <summary>
    /// A site's in-app message; Answers holds each user's answer (interested or not) once given.
    /// </summary>
    public class InAppMessageRecord
    {
        public string ExternalId { get; set; }
        public int SiteId { get; set; }
        public string LeftButtonText { get; set; }
        public string RightButtonText { get; set; }
        public string ConfirmationTitle { get; set; }
        public string ConfirmationUrl { get; set; }
        public List<InAppMessageItemRecord> Items { get; set; } = new List<InAppMessageItemRecord>();
        public Dictionary<int, bool> Answers { get; set; } = new Dictionary<int, bool>();
    }

    /// <summary>
    /// DashboardDto, NewsDto and NewsDetailDto as the app reads them.
    /// </summary>
    public record DashboardResult(bool HasBalance, decimal Balance, string Currency, bool UserHasStoredCard);

    public record NewsResult(string ExternalId, NewsType Type, string Subject, string Content, string TypeName, DateTime ModifyDate);

    public record NewsDetailResult(string ExternalId, NewsType Type, string Subject, string Content, string TypeName, DateTime ModifyDate,
        ImageRecord Image, List<AttachmentResult> Attachments, List<GalleryRecord> Galleries);

    public record InAppMessageStatusBody(bool IsInterest);

    public class HomeState
    {
        public List<MenuRecord> Menus { get; set; } = new List<MenuRecord>();
        public List<NewsRecord> News { get; set; } = new List<NewsRecord>();
        public List<InAppMessageRecord> InAppMessages { get; set; } = new List<InAppMessageRecord>();
    }

    public static class HomeApi
    {
        public static void Map(RouteGroupBuilder mobileApi)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var home = JsonSerializer.Deserialize<HomeState>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.home.json")), options);
            var cards = FinanceState.Load(Path.Combine(AppContext.BaseDirectory, "seed.finance.json")).Cards;

            // What the user owes on the apartments of their active profiles in the request's site.
            mobileApi.MapGet("/me/dashboard", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                {
                    var user = http.CurrentUser();
                    var apartments = state.ActiveProfilesOf(user.Id).Where(p => p.SiteId == SiteIdOf(http)).Select(p => p.ApartmentId).ToHashSet();
                    var balance = state.Invoices.Where(i => apartments.Contains(i.ApartmentId)).Sum(i => i.Amount - i.PaidAmount);
                    return Results.Json(new DashboardResult(balance > 0, balance, state.Sites.FirstOrDefault(s => s.Id == SiteIdOf(http))?.Currency,
                        cards.Any(c => c.UserId == user.Id)));
                }
            }).RequireBearer();

            mobileApi.MapGet("/menus", (HttpContext http) =>
            {
                lock (home)
                    return Results.Json(home.Menus.Where(m => m.SiteId == SiteIdOf(http)));
            }).RequireBearer();

            // The site's news, newest first.
            mobileApi.MapGet("/news", (HttpContext http, int take = 0, int skip = 0) =>
            {
                lock (home)
                {
                    var news = home.News.Where(n => n.SiteId == SiteIdOf(http)).OrderByDescending(n => n.ModifyDate).Skip(skip)
                        .Select(n => new NewsResult(n.ExternalId, n.Type, n.Subject, n.Content, n.TypeName, n.ModifyDate));
                    return Results.Json(take > 0 ? news.Take(take) : news);
                }
            }).RequireBearer();

            mobileApi.MapGet("/news/{id}", (HttpContext http, string id) =>
            {
                lock (home)
                {
                    var n = home.News.FirstOrDefault(x => string.Equals(x.ExternalId, id, StringComparison.OrdinalIgnoreCase) && x.SiteId == SiteIdOf(http));
                    return n == null ? Results.Json(new ErrorResult("The announcement was not found."), statusCode: StatusCodes.Status404NotFound)
                        : Results.Json(new NewsDetailResult(n.ExternalId, n.Type, n.Subject, n.Content, n.TypeName, n.ModifyDate, n.Image, n.Attachments, n.Galleries));
                }
            }).RequireBearer();

            // The site's first message the user has not answered; none answers 204.
            mobileApi.MapGet("/mobile-big-dialogs/current", (HttpContext http) =>
            {
                lock (home)
                {
                    var message = home.InAppMessages.FirstOrDefault(m => m.SiteId == SiteIdOf(http) && !m.Answers.ContainsKey(http.CurrentUser().Id));
                    return message == null ? Results.NoContent() : Results.Json(new
                    {
                        message.ExternalId, message.LeftButtonText, message.RightButtonText, message.ConfirmationTitle, message.ConfirmationUrl, message.Items
                    });
                }
            }).RequireBearer();

            mobileApi.MapPut("/mobile-big-dialogs/{id}", (HttpContext http, string id, InAppMessageStatusBody body) =>
            {
                lock (home)
                {
                    var message = home.InAppMessages.FirstOrDefault(m => m.ExternalId == id);
                    if (message == null)
                        return Results.Json(new ErrorResult("Not found."), statusCode: StatusCodes.Status404NotFound);
                    message.Answers[http.CurrentUser().Id] = body.IsInterest;
                    return Results.Json(new { });
                }
            }).RequireBearer();
        }

        static int? SiteIdOf(HttpContext http) => int.TryParse(http.Request.Headers["SiteId"], out var id) ? id : null;
    }
}
