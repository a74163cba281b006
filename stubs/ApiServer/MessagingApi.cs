// The stand-in of the messaging API (messaging/...): one channel per post and pair of users, its messages, the users each user blocked; and the feedback sent to the app team (mobileapi feedbacks) with its photos. seed.messaging.json adds a neighbour who can sign in, and texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace ApiServer
{
    public record ChannelBody(string ExternalId, int Type);
    public record MessageBody(string Guid, string Content);
    public record MessageUserResult(string Guid, string Name);
    public record ChannelDetailResult(string Title, MessageUserResult User);
    public record MessageResult(string Guid, DateTime MessageDate, string Content, int ProfileId);
    public record BlockedUserResult(MessageUserResult User, string Avatar);
    public record FeedbackResult(string Description, int Type, string EmailAddress, string Exception, List<int> PhotoSizes);

    /// <summary>
    /// A chat about a post (Type is the app's ChannelType: 1 help, 2 ad, 3 ride) between its owner and the
    /// user who wrote to them.
    /// </summary>
    public record ChannelRecord(string Guid, int Type, string ExternalId, string Title, int OwnerId, int UserId)
    {
        public int OtherOf(int userId) => userId == OwnerId ? UserId : OwnerId;
    }

    public record MessageRecord(string Guid, string ChannelGuid, int UserId, int ProfileId, string Content, DateTime Date);

    public class MessagingState
    {
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();
        public List<ProfileRecord> Profiles { get; set; } = new List<ProfileRecord>();
        public Dictionary<string, Dictionary<string, string>> Resources { get; set; } = new Dictionary<string, Dictionary<string, string>>();

        public List<ChannelRecord> Channels { get; } = new List<ChannelRecord>();
        public List<MessageRecord> Messages { get; } = new List<MessageRecord>();
        /// <summary>
        /// (who blocked, whom), in the order they were blocked.
        /// </summary>
        public List<(int By, int Blocked)> Blocks { get; } = new List<(int, int)>();
        public List<FeedbackResult> Feedbacks { get; } = new List<FeedbackResult>();
    }

    public static class MessagingApi
    {
        public static void Map(WebApplication app, string seedPath)
        {
            var state = app.Services.GetRequiredService<ApiState>();
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var module = JsonSerializer.Deserialize<MessagingState>(File.ReadAllText(seedPath), options);
            lock (state.Gate)
            {
                state.Users.AddRange(module.Users);
                state.Profiles.AddRange(module.Profiles);
                foreach (var (culture, texts) in module.Resources)
                    foreach (var (key, text) in texts)
                        state.Resources[culture][key] = text;
            }

            MessageUserResult UserOf(int id)
            {
                lock (state.Gate)
                    return state.Users.Where(u => u.Id == id).Select(u => new MessageUserResult(u.Guid, u.Fullname)).FirstOrDefault();
            }

            // Handlers that read or change the module's state run under the state's lock (UserOf
            // takes it again), WithChannel's on a channel of the caller's.
            IResult Locked(Func<IResult> handler)
            {
                lock (state.Gate)
                    return handler();
            }
            IResult WithChannel(HttpContext http, string id, Func<ChannelRecord, int, IResult> handler) => Locked(() =>
            {
                var me = http.CurrentUser().Id;
                var channel = module.Channels.FirstOrDefault(c => c.Guid == id && (c.OwnerId == me || c.UserId == me));
                return channel == null ? Error("The chat was not found.", 404) : handler(channel, me);
            });

            var messaging = app.MapGroup("/messaging").RequireBearer();

            // Writing about another user's active post of the caller's site opens the one chat of
            // that post and pair.
            messaging.MapPost("/channels", (HttpContext http, ChannelBody body) =>
            {
                var me = http.CurrentUser().Id;
                int.TryParse(http.Request.Headers["SiteId"].ToString(), out var siteId);
                var postType = body?.Type switch { 1 => SiteBoardState.Help, 2 => SiteBoardState.Ad, 3 => RideSharingState.Ride, _ => 0 };
                var board = SiteBoardApi.Board;
                BoardPostRecord post;
                lock (board.Gate)
                    post = board.Posts.FirstOrDefault(p => p.Guid == body?.ExternalId && p.Type == postType && p.SiteId == siteId && p.Status == p.ActiveStatus);
                if (post == null)
                    return Error("The post was not found.", 404);
                if (post.UserId == me)
                    return Error("This is your own post.");
                return Locked(() =>
                {
                    var channel = module.Channels.FirstOrDefault(c => c.Type == body.Type && c.ExternalId == post.Guid && c.UserId == me);
                    if (channel == null)
                        module.Channels.Add(channel = new ChannelRecord(Guid.NewGuid().ToString(), body.Type, post.Guid, post.Title, post.UserId, me));
                    return Results.Json(new { channel.Guid });
                });
            });
            messaging.MapGet("/channels/{id}", (HttpContext http, string id) =>
                WithChannel(http, id, (c, me) => Results.Json(new ChannelDetailResult(c.Title, UserOf(c.OtherOf(me))))));
            messaging.MapGet("/channels/{id}/messages", (HttpContext http, string id, int take, int skip) =>
                WithChannel(http, id, (c, _) => Results.Json(module.Messages.Where(m => m.ChannelGuid == c.Guid).Skip(skip).Take(take > 0 ? take : 20)
                    .Select(m => new MessageResult(m.Guid, m.Date, m.Content, m.ProfileId)))));

            // No message goes either way between two users while one of them blocks the other.
            messaging.MapPost("/messages", (HttpContext http, MessageBody body) => WithChannel(http, body?.Guid, (c, me) =>
            {
                if (string.IsNullOrWhiteSpace(body.Content))
                    return Error("The message is empty.");
                var other = c.OtherOf(me);
                if (module.Blocks.Contains((me, other)) || module.Blocks.Contains((other, me)))
                    return Error("Messages can't be sent in this chat: one of you has blocked the other.");
                int.TryParse(http.Request.Headers["ProfileId"].ToString(), out var profileId);
                var message = new MessageRecord(Guid.NewGuid().ToString(), c.Guid, me, profileId, body.Content.Trim(), DateTime.Now);
                module.Messages.Add(message);
                return Results.Json(new MessageResult(message.Guid, message.Date, message.Content, message.ProfileId));
            }));

            messaging.MapGet("/blocked-users", (HttpContext http, int take, int skip) => Locked(() =>
                Results.Json(module.Blocks.Where(b => b.By == http.CurrentUser().Id).Skip(skip).Take(take > 0 ? take : 20)
                    .Select(b => new BlockedUserResult(UserOf(b.Blocked), null)).ToList())));
            messaging.MapPost("/blocked-users/{guid}", (HttpContext http, string guid) => Locked(() =>
            {
                var me = http.CurrentUser().Id;
                var user = state.Users.FirstOrDefault(u => u.Guid == guid);
                if (user == null || user.Id == me)
                    return Error("The user was not found.", 404);
                if (!module.Blocks.Contains((me, user.Id)))
                    module.Blocks.Add((me, user.Id));
                return Results.Json(new { });
            }));
            messaging.MapDelete("/blocked-users/{guid}", (HttpContext http, string guid) => Locked(() =>
            {
                var me = http.CurrentUser().Id;
                module.Blocks.RemoveAll(b => b.By == me && state.Users.Any(u => u.Id == b.Blocked && u.Guid == guid));
                return Results.Json(new { });
            }));

            // FeedbackDto's multipart form; the photos come as "images".
            app.MapPost("/mobileapi/feedbacks", async (HttpContext http) =>
            {
                var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
                string Field(string name) => form?[name].ToString() is { Length: > 0 } value ? value : null;
                if (string.IsNullOrWhiteSpace(Field("Description")))
                    return Error("A description is needed.");
                var feedback = new FeedbackResult(Field("Description"), int.TryParse(Field("Type"), out var type) ? type : 0, Field("EmailAddress"), Field("Exception"),
                    form.Files.GetFiles("images").Select(file => (int)file.Length).ToList());
                return Locked(() =>
                {
                    module.Feedbacks.Add(feedback);
                    return Results.Json(new { });
                });
            });
            app.MapGet("/_control/feedbacks", () => Locked(() => Results.Json(module.Feedbacks)));
        }

        static IResult Error(string message, int statusCode = 400) => Results.Json(new ErrorResult(message), statusCode: statusCode);
    }
}
