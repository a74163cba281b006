namespace Ixrolia.Modules.RideSharing.Models
{
    /// <summary>
    /// A place found by the location search (ride sharing's start and target points, an ad's
    /// address).
    /// </summary>
    public class LocationDto
    {
        public int Id { get; set; }
        public string Value { get; set; }
    }
}
