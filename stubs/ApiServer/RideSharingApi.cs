// The stand-in of the ride sharing API (mobileapi board/ridesharing/..., search/locations): rides are posts of the site board's state (type 4) with route, times, conditions, vehicle and photos; its lists are seeded from seed.ridesharing.json.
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
    public record RideTimeRecord(int DayOfWeek, string Title, bool IsSelected, TimeSpan Time);

    public class VehicleRecord
    {
        public int? Year { get; set; }
        public KeyValueResult Brand { get; set; }
        public KeyValueResult Model { get; set; }
        public int? Baggage { get; set; }
        public int? EmptySeatCount { get; set; }
    }

    /// <summary>
    /// A ride: a board post (Type 4; Status is RideSharingStatus, 1 current, 4 unpublished) with its
    /// route (location ids), type (1 periodic on the selected days, 2 one-time on Date), vehicle and
    /// the ids of the conditions it has.
    /// </summary>
    public class RidePostRecord : BoardPostRecord
    {
        public int StartPointId { get; set; }
        public int TargetPointId { get; set; }
        public int RideType { get; set; }
        public DateTime? Date { get; set; }
        public List<RideTimeRecord> Dates { get; set; } = new List<RideTimeRecord>();
        public VehicleRecord Vehicle { get; set; }
        public List<int> ConditionIds { get; set; } = new List<int>();
    }

    public class RideSharingState
    {
        public const int Ride = 4;

        public List<KeyValueResult> PostTypes { get; set; }
        public List<KeyValueResult> Locations { get; set; }
        public List<KeyValueResult> Conditions { get; set; }
        public List<KeyValueResult> RemoveReasons { get; set; }
        public string Yes { get; set; }
        public string No { get; set; }
        public List<RidePostRecord> Rides { get; set; }

        public static RideSharingState Load(string path) =>
            JsonSerializer.Deserialize<RideSharingState>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }

    public static class RideSharingApi
    {
        /// <summary>
        /// Adds the ride post type, the seeded places and rides to the board's state and maps the
        /// ride paths.
        /// </summary>
        public static void Map(RouteGroupBuilder mobileApi, SiteBoardState board, string seedPath)
        {
            var rides = RideSharingState.Load(seedPath);
            lock (board.Gate)
            {
                board.PostTypes.AddRange(rides.PostTypes);
                board.Locations.AddRange(rides.Locations);
                rides.Rides.ForEach(r => r.Type = RideSharingState.Ride);
                board.Posts.AddRange(rides.Rides);
            }
            var api = mobileApi.MapGroup("").RequireBearer();

            api.MapGet("/search/locations", (string text) =>
            {
                lock (board.Gate)
                    return Results.Json(board.Locations.Where(l => string.IsNullOrWhiteSpace(text) || l.Value.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase)).ToList());
            });
            api.MapGet("/board/ridesharing/conditions", () => Results.Json(rides.Conditions.Select(c => new { c.Id, Title = c.Value })));
            api.MapGet("/board/ridesharing/unpublish-reasons", () => Results.Json(rides.RemoveReasons));
            api.MapGet("/board/ridesharing/{id}", (HttpContext http, ApiState state, string id) => SiteBoardApi.WithPost(http, state, board, id, RideSharingState.Ride, false, (p, user, currency) =>
            {
                var ride = (RidePostRecord)p;
                KeyValueResult Location(int locationId) => board.Locations.FirstOrDefault(l => l.Id == locationId);
                return Results.Json(new
                {
                    ExternalId = ride.Guid, ride.Title, ride.Description, ride.Category, StartPoint = Location(ride.StartPointId), TargetPoint = Location(ride.TargetPointId),
                    Type = ride.RideType, ride.Date, ride.IsFree, ride.Price, Currency = currency, Images = ride.Photos.Select(x => new ImageResult(x)),
                    Dates = ride.Dates.Select(d => new { d.DayOfWeek, d.Title, d.IsSelected, Time = new { hours = d.Time.Hours, minutes = d.Time.Minutes } }),
                    VehicleInformation = ride.Vehicle,
                    Conditions = rides.Conditions.Select(c => new { c.Id, Title = c.Value, Value = ride.ConditionIds.Contains(c.Id) ? rides.Yes : rides.No, IsSelected = ride.ConditionIds.Contains(c.Id) }),
                    ride.ShowContactInfo, UserName = ride.OwnerUserName, PhoneNumber = ride.ShowContactInfo || ride.UserId == user.Id ? ride.OwnerPhoneNumber : null,
                    ride.ProfileName, ride.Status, IsMine = ride.UserId == user.Id
                });
            }));
            api.MapPost("/board/ridesharing", async (HttpContext http, ApiState state) => Save(http, state, board, rides, null, await FormOf(http)));
            api.MapPut("/board/ridesharing/{id}", async (HttpContext http, ApiState state, string id) => Save(http, state, board, rides, id, await FormOf(http)));
            SiteBoardApi.MapPostActions(api, board, "ridesharing", RideSharingState.Ride, rides.RemoveReasons);
        }

        /// <summary>
        /// A new ride (id null) goes on the board of the caller's site; an update changes the
        /// owner's ride. A ride needs a title, a description, two different known places, its days
        /// (periodic) or its date (one-time), a price unless free, and the owner's name and phone.
        /// </summary>
        static IResult Save(HttpContext http, ApiState state, SiteBoardState board, RideSharingState rides, string id, RidePostRecord form)
        {
            var (user, siteId, _) = SiteBoardApi.Caller(http, state);
            lock (board.Gate)
            {
                if (string.IsNullOrWhiteSpace(form.Title) || string.IsNullOrWhiteSpace(form.Description)
                    || form.StartPointId == form.TargetPointId || new[] { form.StartPointId, form.TargetPointId }.Any(l => board.Locations.All(x => x.Id != l))
                    || (form.RideType == 1 ? !form.Dates.Any(d => d.IsSelected) : form.RideType != 2 || form.Date == null)
                    || !form.IsFree && form.Price <= 0 || string.IsNullOrWhiteSpace(form.OwnerUserName) || string.IsNullOrWhiteSpace(form.OwnerPhoneNumber))
                    return Results.BadRequest(new ErrorResult("The ride's title, description, route, time, price and contact are required."));
                if (board.BlockedUserIds.Contains(user.Id))
                    return Results.Json(new ErrorResult(board.BlockMessage), statusCode: StatusCodes.Status403Forbidden);

                var ride = id == null ? null : board.Posts.OfType<RidePostRecord>().FirstOrDefault(p => p.Guid == id && p.SiteId == siteId && p.UserId == user.Id);
                if (id != null && ride == null)
                    return Results.NotFound(new ErrorResult("The post was not found."));
                if (ride == null)
                {
                    ride = new RidePostRecord { Guid = Guid.NewGuid().ToString(), Type = RideSharingState.Ride, SiteId = siteId, UserId = user.Id, ProfileName = user.Fullname, CreatedAt = DateTime.Now, Status = 1 };
                    board.Posts.Add(ride);
                }

                ride.Title = form.Title.Trim();
                ride.Description = form.Description.Trim();
                ride.Category = form.Category;
                ride.StartPointId = form.StartPointId;
                ride.TargetPointId = form.TargetPointId;
                ride.RideType = form.RideType;
                ride.Dates = form.RideType == 1 ? form.Dates : new List<RideTimeRecord>();
                ride.Date = form.RideType == 2 ? form.Date : null;
                ride.IsFree = form.IsFree;
                ride.Price = form.IsFree ? 0 : form.Price;
                ride.Vehicle = form.Vehicle;
                ride.ConditionIds = form.ConditionIds.Where(c => rides.Conditions.Any(x => x.Id == c)).ToList();
                ride.OwnerUserName = form.OwnerUserName;
                ride.OwnerPhoneNumber = form.OwnerPhoneNumber;
                ride.ShowContactInfo = form.ShowContactInfo;
                // An update keeps the photos it names and adds the uploaded ones.
                ride.Photos = ride.Photos.Where(form.Photos.Contains).ToList();
                foreach (var content in form.Uploads)
                {
                    var name = Guid.NewGuid().ToString("N") + ".jpg";
                    board.PhotoFiles[name] = content;
                    ride.Photos.Add($"{http.Request.Scheme}://{http.Request.Host}/mobileapi/board/photos/{name}");
                }
                return Results.Json(new { ride.Guid });
            }
        }

        /// <summary>
        /// RideSharingPostDto / RideSharingUpdateDto's multipart form: named text parts (bools as
        /// "True", the date in tr-TR, lists as "Dates[0].Time"), "CurrentImages" and the photos as
        /// "images".
        /// </summary>
        static async Task<RidePostRecord> FormOf(HttpContext http)
        {
            var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
            string Field(string name) => form?[name].ToString();
            int? Number(string name) => int.TryParse(Field(name), out var value) ? value : null;
            bool Flag(string name) => bool.TryParse(Field(name), out var value) && value;
            decimal.TryParse(Field("Price")?.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var price);
            KeyValueResult Pair(string name) => Number(name + ".Id") is int pairId ? new KeyValueResult(pairId, Field(name + ".Value")) : null;
            var vehicle = new VehicleRecord { Year = Number("VehicleInformation.Year"), Brand = Pair("VehicleInformation.Brand"), Model = Pair("VehicleInformation.Model"),
                Baggage = Number("VehicleInformation.Baggage"), EmptySeatCount = Number("VehicleInformation.EmptySeatCount") };
            return new RidePostRecord
            {
                Title = Field("Title"),
                Description = Field("Description"),
                Category = Number("Category") ?? 0,
                StartPointId = Number("StartPointId") ?? 0,
                TargetPointId = Number("TargetPointId") ?? 0,
                RideType = Number("Type") ?? 0,
                IsFree = Flag("IsFree"),
                Price = price,
                Date = DateTime.TryParse(Field("Date"), new CultureInfo("tr-TR"), DateTimeStyles.None, out var date) ? date : null,
                Dates = Enumerable.Range(0, 7).TakeWhile(i => Number($"Dates[{i}].DayOfWeek") != null).Select(i => new RideTimeRecord(Number($"Dates[{i}].DayOfWeek").Value,
                    Field($"Dates[{i}].Title"), Flag($"Dates[{i}].IsSelected"), TimeSpan.TryParse(Field($"Dates[{i}].Time"), CultureInfo.InvariantCulture, out var time) ? time : TimeSpan.Zero)).ToList(),
                Vehicle = (vehicle.Year ?? vehicle.Baggage ?? vehicle.EmptySeatCount ?? vehicle.Brand?.Id ?? vehicle.Model?.Id) == null ? null : vehicle,
                ConditionIds = Enumerable.Range(0, 100).TakeWhile(i => Number($"Conditions[{i}].Id") != null).Where(i => Flag($"Conditions[{i}].IsSelected")).Select(i => Number($"Conditions[{i}].Id").Value).ToList(),
                OwnerUserName = Field("OwnerUserName"),
                OwnerPhoneNumber = Field("OwnerPhoneNumber"),
                ShowContactInfo = Flag("ShowContactInfo"),
                Photos = form?["CurrentImages"].ToList() ?? new List<string>(),
                Uploads = form?.Files.GetFiles("images").Select(file =>
                {
                    using var stream = new MemoryStream();
                    file.CopyTo(stream);
                    return stream.ToArray();
                }).ToList() ?? new List<byte[]>()
            };
        }
    }
}
