/*
 * Carries a facility's detail fields read from JSON, plus JsonIgnore flags computed from them for
 * display.
 */
using Newtonsoft.Json;
using Ixrolia.Globalization;

namespace Ixrolia.Modules.Reservation
{
    public class FacilityDetailDto
    {
        public string ExternalId { get; set; }
        public string Name { get; set; }

        public bool IsDaily { get; set; }
        public bool IsGuestAccepted { get; set; }
        public bool IsIdentityNumberRequired { get; set; }

        public string AgreementUrl { get; set; }
        
        public bool CanPayWithDues { get; set; }
        public double Price { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Needs both conditions: a facility with CanPayWithDues true but a Price of 0 yields
        /// false, since IsPaid requires a Price above 0.
        /// </summary>
        [JsonIgnore] public bool InternalCanPayWithDues => CanPayWithDues && IsPaid;

        /// <summary>
        /// Each Show flag is true only when its message is neither null nor empty.
        /// </summary>
        [JsonIgnore] public bool ShowImportantMessage => !string.IsNullOrEmpty(ImportantMessage);

        [JsonIgnore] public bool ShowWarningMessage => !string.IsNullOrEmpty(WarningMessage);

        [JsonIgnore] public bool ShowInfoMessage => !string.IsNullOrEmpty(InfoMessage);

        public string InfoMessage { get; set; }
        public string ImportantMessage { get; set; }
        public string WarningMessage { get; set; }
        [JsonIgnore] public bool IsPaid => Price > 0;
    }
}
