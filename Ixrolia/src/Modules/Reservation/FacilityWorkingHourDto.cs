/*
 * Holds one working-hour slot and derives its full state, background colour and capacity text from
 * FreeSpaceCount.
 */
using Newtonsoft.Json;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reservation
{
    public class FacilityWorkingHourDto
    {
        public string Time { get; set; }
        public int FreeSpaceCount { get; set; }
        [JsonIgnore]
        public bool IsFull => FreeSpaceCount < 1;
        [JsonIgnore]
        public Color BackgroundColor => IsFull ? IxroliaColors.LightGray : Color.White;
        [JsonIgnore]
        public string CapacityText => IsFull ? AppResources.Full : FreeSpaceCount.ToString();
    }
}
