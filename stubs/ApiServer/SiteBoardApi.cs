// The stand-in of the site board's API (mobileapi board/...): ads and help requests per site with owner, status, photos and complaints, seeded from seed.siteboard.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public record KeyValueResult(int Id, string Value);

    public record ComplaintReasonResult(int Id, string Value, bool IsDescriptionRequired);

    public record ImageResult(string Url);

    /// <summary>
    /// SiteBoardDto, AdDto and HelpDetailDto as the app reads them.
    /// </summary>
    public record BoardItemResult(string ExternalId, int PostType, string Title, string Description, ImageResult Image, bool IsFree,
        decimal Price, string Currency, int AdStatus, int HelpStatus, DateTime Date);

    public record AdResult(string ExternalId, string Title, string Description, KeyValueResult Category, KeyValueResult SalesType, decimal Price,
        bool IsFree, string Currency, KeyValueResult Location, string UserName, string PhoneNumber, bool ShowContactInfo, string ProfileName,
        int Status, DateTime Date, bool IsMine, List<ImageResult> Images);

    public record HelpResult(string ExternalId, string Title, string Message, string ProfileName, DateTime Date, int Status, bool IsMine);

    public record HelpBody(string Title, string Message);

    public record ComplaintBody(int ComplaintReason, string Text);

    public record RemoveReasonBody(int ReasonType);

    /// <summary>
    /// A post of a site's board. Type is BoardPostType (2 help, 3 ad); Status is AdStatus for an ad
    /// (1 current, 4 unpublished) and HelpStatus for a help request (3 waiting for help, 4 unpublished).
    /// </summary>
    public class BoardPostRecord
    {
        public string Guid { get; set; }
        public int Type { get; set; }
        public int SiteId { get; set; }
        public int UserId { get; set; }
        public string ProfileName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Category { get; set; }
        public int SalesType { get; set; }
        public decimal Price { get; set; }
        public bool IsFree { get; set; }
        public int? LocationId { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerPhoneNumber { get; set; }
        public bool ShowContactInfo { get; set; }
        public int Status { get; set; }
        public int? RemoveReason { get; set; }
        public DateTime CreatedAt { get; set; }
        public List<string> Photos { get; set; } = new List<string>();
        public List<ComplaintBody> Complaints { get; set; } = new List<ComplaintBody>();
        /// <summary>
        /// The photos a form uploads, until they are stored.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public List<byte[]> Uploads { get; set; }

        public int ActiveStatus => Type == SiteBoardState.Help ? 3 : 1;
    }

    public class SiteBoardState
    {
        public const int Help = 2, Ad = 3, Unpublished = 4;

        public List<BoardPostRecord> Posts { get; set; } = new List<BoardPostRecord>();
        public List<KeyValueResult> PostTypes { get; set; }
        public List<KeyValueResult> Categories { get; set; }
        public List<KeyValueResult> SalesTypes { get; set; }
        public List<KeyValueResult> SortTypes { get; set; }
        public List<KeyValueResult> Locations { get; set; }
        public List<KeyValueResult> AdRemoveReasons { get; set; }
        public List<KeyValueResult> HelpRemoveReasons { get; set; }
        public List<ComplaintReasonResult> ComplaintReasons { get; set; }
        public List<int> BlockedUserIds { get; set; } = new List<int>();
        public string BlockMessage { get; set; }
        public string Contract { get; set; }
        public string InformationText { get; set; }
        /// <summary>
        /// Uploaded photos by name (their url's last segment).
        /// </summary>
        public Dictionary<string, byte[]> PhotoFiles { get; } = new Dictionary<string, byte[]>();

        public readonly object Gate = new object();

        public static SiteBoardState Load(string path) =>
            JsonSerializer.Deserialize<SiteBoardState>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }

    public static class SiteBoardApi
    {
        /// <summary>
        /// The board's posts, for the messaging API's chats about them.
        /// </summary>
        public static SiteBoardState State { get; private set; }

        public static void Map(RouteGroupBuilder mobileApi, string seedPath)
        {
            var board = State = SiteBoardState.Load(seedPath);
            var api = mobileApi.MapGroup("").RequireBearer();

            api.MapGet("/board", (HttpContext http, ApiState state, string searchText, int sortType, int listType, int postType, int categoryType, int salesType, int take, int skip) =>
            {
                var (user, siteId, currency) = Caller(http, state);
                lock (board.Gate)
                {
                    var posts = board.Posts.Where(p => p.SiteId == siteId
                        && (listType == 1 ? p.Status == p.ActiveStatus : p.UserId == user.Id && (p.Status == p.ActiveStatus) == (listType == 2))
                        && (postType <= 1 || p.Type == postType)
                        && (categoryType <= 1 || p.Type == SiteBoardState.Ad && p.Category == categoryType)
                        && (salesType == 0 || p.Type == SiteBoardState.Ad && p.SalesType == salesType)
                        && (string.IsNullOrWhiteSpace(searchText) || (p.Title + " " + p.Description).Contains(searchText.Trim(), StringComparison.OrdinalIgnoreCase)));
                    posts = sortType == 2 ? posts.OrderBy(p => p.CreatedAt) : posts.OrderByDescending(p => p.CreatedAt);
                    return Results.Json(posts.Skip(skip).Take(take > 0 ? take : 20).Select(p => new BoardItemResult(p.Guid, p.Type, p.Title, p.Description,
                        p.Photos.Select(x => new ImageResult(x)).FirstOrDefault(), p.IsFree, p.Price, currency,
                        p.Type == SiteBoardState.Ad ? p.Status : 0, p.Type == SiteBoardState.Help ? p.Status : 0, p.CreatedAt)).ToList());
                }
            });
            api.MapGet("/board/posttypes", () => Results.Json(board.PostTypes));
            // The listing's choices start with "All" (category 1, sales type 0); creating offers only the real ones.
            api.MapGet("/board/categories", (bool isCreate) => Results.Json(board.Categories.Where(c => !isCreate || c.Id != 1)));
            api.MapGet("/board/salestypes", (bool isCreate) => Results.Json(board.SalesTypes.Where(c => !isCreate || c.Id != 0)));
            api.MapGet("/board/sorttypes", () => Results.Json(board.SortTypes));
            api.MapGet("/board/user-block-info", (HttpContext http) => Results.Json(new { IsBlocked = board.BlockedUserIds.Contains(http.CurrentUser().Id), Message = board.BlockMessage }));
            api.MapGet("/board/contract", () => Results.Json(board.Contract));
            api.MapGet("/board/information-text", () => Results.Json(board.InformationText));
            api.MapGet("/board/complaint-reasons", () => Results.Json(board.ComplaintReasons));
            api.MapGet("/board/advert/unpublish-reasons", () => Results.Json(board.AdRemoveReasons));
            api.MapGet("/board/help/unpublish-reasons", () => Results.Json(board.HelpRemoveReasons));
            api.MapGet("/board/profile-name", (HttpContext http) => Results.Json(http.CurrentUser().Fullname));
            api.MapGet("/site/current/settings", (HttpContext http, ApiState state) => Results.Json(new { Currency = Caller(http, state).Currency }));

            api.MapGet("/board/advert/{id}", (HttpContext http, ApiState state, string id) => WithPost(http, state, board, id, SiteBoardState.Ad, false, (p, user, currency) =>
                Results.Json(new AdResult(p.Guid, p.Title, p.Description, board.Categories.FirstOrDefault(c => c.Id == p.Category),
                    board.SalesTypes.FirstOrDefault(c => c.Id == p.SalesType), p.Price, p.IsFree, currency, board.Locations.FirstOrDefault(l => l.Id == p.LocationId),
                    p.OwnerUserName, p.ShowContactInfo || p.UserId == user.Id ? p.OwnerPhoneNumber : null, p.ShowContactInfo, p.ProfileName,
                    p.Status, p.CreatedAt, p.UserId == user.Id, p.Photos.Select(x => new ImageResult(x)).ToList()))));
            api.MapGet("/board/help/{id}", (HttpContext http, ApiState state, string id) => WithPost(http, state, board, id, SiteBoardState.Help, false, (p, user, currency) =>
                Results.Json(new HelpResult(p.Guid, p.Title, p.Description, p.ProfileName, p.CreatedAt, p.Status, p.UserId == user.Id))));

            api.MapPost("/board/advert", async (HttpContext http, ApiState state) => Save(http, state, board, null, SiteBoardState.Ad, await AdFormOf(http)));
            api.MapPut("/board/advert/{id}", async (HttpContext http, ApiState state, string id) => Save(http, state, board, id, SiteBoardState.Ad, await AdFormOf(http)));
            api.MapPost("/board/help", (HttpContext http, ApiState state, HelpBody body) => Save(http, state, board, null, SiteBoardState.Help,
                new BoardPostRecord { Title = body?.Title, Description = body?.Message }));
            api.MapPut("/board/help/{id}", (HttpContext http, ApiState state, string id, HelpBody body) => Save(http, state, board, id, SiteBoardState.Help,
                new BoardPostRecord { Title = body?.Title, Description = body?.Message }));

            foreach (var (path, type, removeReasons) in new[] { ("advert", SiteBoardState.Ad, board.AdRemoveReasons), ("help", SiteBoardState.Help, board.HelpRemoveReasons) })
            {
                // Another user's active post can be reported once per reason and text.
                api.MapPost($"/board/{path}/{{id}}/complaint", (HttpContext http, ApiState state, string id, ComplaintBody body) => WithPost(http, state, board, id, type, false, (p, user, _) =>
                {
                    var reason = board.ComplaintReasons.FirstOrDefault(r => r.Id == body?.ComplaintReason);
                    if (p.UserId == user.Id || p.Status != p.ActiveStatus)
                        return Results.BadRequest(new ErrorResult("Only another user's active post can be reported."));
                    if (reason == null || reason.IsDescriptionRequired && string.IsNullOrWhiteSpace(body.Text))
                        return Results.BadRequest(new ErrorResult("Choose a reason for the report."));
                    p.Complaints.Add(body);
                    return Results.Json(new { });
                }));
                api.MapPut($"/board/{path}/{{id}}/publish", (HttpContext http, ApiState state, string id) => WithPost(http, state, board, id, type, true, (p, _, _) =>
                {
                    if (p.Status != SiteBoardState.Unpublished)
                        return Results.BadRequest(new ErrorResult("Only a post taken off the board can be published again."));
                    p.Status = p.ActiveStatus;
                    p.RemoveReason = null;
                    return Results.Json(new { });
                }));
                api.MapPut($"/board/{path}/{{id}}/unpublish", (HttpContext http, ApiState state, string id, RemoveReasonBody body) => WithPost(http, state, board, id, type, true, (p, _, _) =>
                {
                    if (p.Status != p.ActiveStatus)
                        return Results.BadRequest(new ErrorResult("The post is not on the board."));
                    if (!removeReasons.Any(r => r.Id == body?.ReasonType))
                        return Results.BadRequest(new ErrorResult("Choose a reason for removing the post."));
                    p.Status = SiteBoardState.Unpublished;
                    p.RemoveReason = body.ReasonType;
                    return Results.Json(new { });
                }));
            }

            mobileApi.MapGet("/board/photos/{name}", (string name) =>
            {
                lock (board.Gate)
                    return board.PhotoFiles.TryGetValue(name, out var content) ? Results.File(content, "image/jpeg") : Results.NotFound();
            });
        }

        /// <summary>
        /// The user, the site the app sends in its SiteId header and that site's currency.
        /// </summary>
        static (UserRecord User, int SiteId, string Currency) Caller(HttpContext http, ApiState state)
        {
            int.TryParse(http.Request.Headers["SiteId"].ToString(), out var siteId);
            lock (state.Gate)
                return (http.CurrentUser(), siteId, state.Sites.FirstOrDefault(s => s.Id == siteId)?.Currency);
        }

        /// <summary>
        /// Runs the handler on a post of the caller's site; a post off the board is seen only by its
        /// owner, and ownOnly handlers only run for the owner.
        /// </summary>
        static IResult WithPost(HttpContext http, ApiState state, SiteBoardState board, string id, int type, bool ownOnly, Func<BoardPostRecord, UserRecord, string, IResult> handle)
        {
            var (user, siteId, currency) = Caller(http, state);
            lock (board.Gate)
            {
                var post = board.Posts.FirstOrDefault(p => p.Guid == id && p.Type == type && p.SiteId == siteId);
                if (post == null || post.UserId != user.Id && (ownOnly || post.Status != post.ActiveStatus))
                    return Results.NotFound(new ErrorResult("The post was not found."));
                return handle(post, user, currency);
            }
        }

        /// <summary>
        /// A new post (id null) goes on the board of the caller's site; an update changes the
        /// owner's post. Both need a title and a description, an ad also its category, sales type,
        /// a price unless free, and the owner's name and phone.
        /// </summary>
        static IResult Save(HttpContext http, ApiState state, SiteBoardState board, string id, int type, BoardPostRecord form)
        {
            var (user, siteId, _) = Caller(http, state);
            if (string.IsNullOrWhiteSpace(form.Title) || string.IsNullOrWhiteSpace(form.Description))
                return Results.BadRequest(new ErrorResult("Title and description are required."));
            if (type == SiteBoardState.Ad && (!board.Categories.Any(c => c.Id == form.Category && c.Id != 1) || !board.SalesTypes.Any(s => s.Id == form.SalesType && s.Id != 0)
                || !form.IsFree && form.Price <= 0 || string.IsNullOrWhiteSpace(form.OwnerUserName) || string.IsNullOrWhiteSpace(form.OwnerPhoneNumber)))
                return Results.BadRequest(new ErrorResult("The ad's category, sales type, price and contact are required."));

            lock (board.Gate)
            {
                if (board.BlockedUserIds.Contains(user.Id))
                    return Results.Json(new ErrorResult(board.BlockMessage), statusCode: StatusCodes.Status403Forbidden);

                var post = id == null ? null : board.Posts.FirstOrDefault(p => p.Guid == id && p.Type == type && p.SiteId == siteId && p.UserId == user.Id);
                if (id != null && post == null)
                    return Results.NotFound(new ErrorResult("The post was not found."));
                if (post == null)
                {
                    post = new BoardPostRecord { Guid = Guid.NewGuid().ToString(), Type = type, SiteId = siteId, UserId = user.Id, ProfileName = user.Fullname, CreatedAt = DateTime.Now };
                    post.Status = post.ActiveStatus;
                    board.Posts.Add(post);
                }

                post.Title = form.Title.Trim();
                post.Description = form.Description.Trim();
                post.Category = form.Category;
                post.SalesType = form.SalesType;
                post.IsFree = form.IsFree;
                post.Price = form.IsFree ? 0 : form.Price;
                post.LocationId = form.LocationId;
                post.OwnerUserName = form.OwnerUserName;
                post.OwnerPhoneNumber = form.OwnerPhoneNumber;
                post.ShowContactInfo = form.ShowContactInfo;
                // An update keeps the photos it names and adds the uploaded ones.
                post.Photos = post.Photos.Where(form.Photos.Contains).ToList();
                foreach (var content in form.Uploads ?? new List<byte[]>())
                {
                    var name = Guid.NewGuid().ToString("N") + ".jpg";
                    board.PhotoFiles[name] = content;
                    post.Photos.Add($"{http.Request.Scheme}://{http.Request.Host}/mobileapi/board/photos/{name}");
                }
                return Results.Json(new { post.Guid });
            }
        }

        /// <summary>
        /// AdPostDto / AdUpdateDto's multipart form: named text parts, "CurrentImages" (the urls it
        /// keeps) and the photos as "images".
        /// </summary>
        static async Task<BoardPostRecord> AdFormOf(HttpContext http)
        {
            var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
            string Field(string name) => form?[name].ToString();
            decimal.TryParse(Field("Price"), NumberStyles.Number, CultureInfo.InvariantCulture, out var price);
            return new BoardPostRecord
            {
                Title = Field("Title"),
                Description = Field("Description"),
                Category = int.TryParse(Field("Category"), out var category) ? category : 0,
                SalesType = int.TryParse(Field("SalesType"), out var salesType) ? salesType : 0,
                IsFree = bool.TryParse(Field("IsFree"), out var isFree) && isFree,
                Price = price,
                LocationId = int.TryParse(Field("LocationId"), out var locationId) ? locationId : null,
                OwnerUserName = Field("OwnerUserName"),
                OwnerPhoneNumber = Field("OwnerPhoneNumber"),
                ShowContactInfo = bool.TryParse(Field("ShowContactInfo"), out var show) && show,
                Photos = form?["CurrentImages"].ToList() ?? new List<string>(),
                Uploads = form?.Files.GetFiles("images").Select(file =>
                {
                    using var stream = new MemoryStream();
                    file.CopyTo(stream);
                    return stream.ToArray();
                }).ToList()
            };
        }
    }
}
