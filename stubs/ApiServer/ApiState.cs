// The stand-in API's state: loaded from seed.json at start, then kept and changed in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ApiServer
{
    public class SiteRecord
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Currency { get; set; }
        public ApplicationType Application { get; set; }
        /// <summary>
        /// Whether an apartment's debts are shown by category.
        /// </summary>
        public bool IsCategoryEnabled { get; set; } = true;
    }

    public class ApartmentRecord
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public int SiteId { get; set; }
        public string Block { get; set; }
        public string Number { get; set; }
    }

    public class UserRecord
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public string Fullname { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
        public string Locale { get; set; }
        public string ContactLocale { get; set; }
        /// <summary>
        /// 90 and above is staff.
        /// </summary>
        public int Type { get; set; }
        public int? EmailCredentialId { get; set; }
        public int? PhoneCredentialId { get; set; }
        public bool IsEmailAddressVerified { get; set; }
        public string ImageUrl { get; set; }
        public bool HasCampaignSmsSubscription { get; set; }
        public bool HasCampaignEmailSubscription { get; set; }
        public bool IsManager { get; set; }
    }

    /// <summary>
    /// A user's membership of a site through one apartment.
    /// </summary>
    public class ProfileRecord
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public int UserId { get; set; }
        public int SiteId { get; set; }
        public int ApartmentId { get; set; }
        public string Name { get; set; }
        public ProfileType Type { get; set; } = ProfileType.Owner;
        public ProfileState State { get; set; } = ProfileState.Active;
        public string CardNumber { get; set; }
        public int? RefreshInterval { get; set; }
        public string QrInfo { get; set; }
    }

    /// <summary>
    /// The app's ApplicationType, UserProfileType and State; sent as numbers, seeded by name or number.
    /// </summary>
    public enum ApplicationType
    {
        Velledor,
        Apsis
    }

    public enum ProfileType
    {
        All,
        Owner,
        Tenant
    }

    public enum ProfileState
    {
        All,
        Active,
        Pending,
        Passive
    }

    public class InvoiceRecord
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public int ApartmentId { get; set; }
        public string CategoryName { get; set; }
        public string DocumentNo { get; set; }
        public string Description { get; set; }
        public DateTime DocumentDate { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal Amount { get; set; }
        public decimal PaidAmount { get; set; }
        /// <summary>
        /// Handed over to enforcement (execution): listed apart, and not paid in the app.
        /// </summary>
        public bool IsExecution { get; set; }
    }

    public class ApiState
    {
        public int TokenLifetimeSeconds { get; set; } = 3600;
        public List<SiteRecord> Sites { get; set; } = new List<SiteRecord>();
        public List<ApartmentRecord> Apartments { get; set; } = new List<ApartmentRecord>();
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();
        public List<ProfileRecord> Profiles { get; set; } = new List<ProfileRecord>();
        public List<InvoiceRecord> Invoices { get; set; } = new List<InvoiceRecord>();
        /// <summary>
        /// The app's texts per culture ("en-US" -> name -> text) and when they last changed.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Resources { get; set; } = new Dictionary<string, Dictionary<string, string>>();
        public DateTime ResourcesUpdatedAt { get; set; }
        public bool RegisterDisabled { get; set; }
        /// <summary>
        /// While on, every request but the token and the control endpoint answers 503.
        /// </summary>
        public bool Maintenance { get; set; }
        public ApplicationType MaintenanceApplicationType { get; set; }

        /// <summary>
        /// Every handler takes this lock around its reads and writes of the state.
        /// </summary>
        public readonly object Gate = new object();

        readonly Dictionary<string, (int UserId, DateTime ExpiresAt)> accessTokens = new Dictionary<string, (int, DateTime)>();
        readonly Dictionary<string, int> refreshTokens = new Dictionary<string, int>();

        public static ApiState Load(string seedPath)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var state = JsonSerializer.Deserialize<ApiState>(File.ReadAllText(seedPath), options);
            return state ?? throw new InvalidDataException("Empty seed: " + seedPath);
        }

        /// <summary>
        /// Matches the e-mail (any case) or the phone number (as national digits, e.g. "+90 555 123 45 67",
        /// "0555 123 4567" and "5551234567" are one number) and the password.
        /// </summary>
        public UserRecord FindByCredential(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrEmpty(password))
                return null;
            var name = userName.Trim();
            var phone = NationalNumber(name);
            return Users.FirstOrDefault(u => u.Password == password &&
                (string.Equals(u.EmailAddress, name, StringComparison.OrdinalIgnoreCase) ||
                 (phone.Length > 0 && !name.Contains('@') && NationalNumber(u.PhoneNumber) == phone)));
        }

        static string NationalNumber(string phone)
        {
            var digits = new string((phone ?? "").Where(char.IsDigit).ToArray());
            if (digits.Length == 12 && digits.StartsWith("90"))
                digits = digits.Substring(2);
            return digits.TrimStart('0');
        }

        public (string AccessToken, string RefreshToken) IssueTokens(int userId)
        {
            var access = NewToken();
            var refresh = NewToken();
            accessTokens[access] = (userId, DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds));
            refreshTokens[refresh] = userId;
            return (access, refresh);
        }

        /// <summary>
        /// A refresh token is good once: using it retires it.
        /// </summary>
        public int? UseRefreshToken(string refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken) || !refreshTokens.TryGetValue(refreshToken, out var userId))
                return null;
            refreshTokens.Remove(refreshToken);
            return userId;
        }

        public UserRecord UserOfAccessToken(string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken) || !accessTokens.TryGetValue(accessToken, out var entry))
                return null;
            if (entry.ExpiresAt <= DateTime.UtcNow)
            {
                accessTokens.Remove(accessToken);
                return null;
            }
            return Users.FirstOrDefault(u => u.Id == entry.UserId);
        }

        public IEnumerable<ProfileRecord> ProfilesOf(int userId) => Profiles.Where(p => p.UserId == userId);

        public IEnumerable<ProfileRecord> ActiveProfilesOf(int userId) => ProfilesOf(userId).Where(p => p.State == ProfileState.Active);

        /// <summary>
        /// What is still owed on the apartments of the user's active profiles.
        /// </summary>
        public decimal UnpaidTotalOf(int userId)
        {
            var apartmentIds = ActiveProfilesOf(userId).Select(p => p.ApartmentId).ToHashSet();
            return Invoices.Where(i => apartmentIds.Contains(i.ApartmentId)).Sum(i => i.Amount - i.PaidAmount);
        }

        /// <summary>
        /// The texts of a culture (any case); an unknown or missing culture gets en-US.
        /// </summary>
        public Dictionary<string, string> ResourcesOf(string culture)
        {
            var match = Resources.Keys.FirstOrDefault(k => string.Equals(k, culture, StringComparison.OrdinalIgnoreCase)) ?? "en-US";
            return Resources.TryGetValue(match, out var texts) ? texts : new Dictionary<string, string>();
        }

        static string NewToken() => Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
