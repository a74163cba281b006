/*
 * Token response body: the four JsonProperty fields map access_token, refresh_token, expires_in
 * and token_type, while Newtonsoft skips the JsonIgnore fields in both directions, so they keep
 * their defaults unless code sets them.
 */
using Newtonsoft.Json;

namespace Ixrolia.Entities
{
    public class AuthenticationResponseDto
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("expires_in")]
        public int LifeTime { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonIgnore]
        public bool TwoFactorEnabled { get; set; }

        [JsonIgnore]
        public int? TwoFactorExpiration { get; set; }

        [JsonIgnore]
        public string Credential { get; set; }

        [JsonIgnore]
        public bool HasEmail { get; set; }
    }
}
