/*
 * Token request body whose JsonProperty names follow the OAuth 2.0 password and refresh-token
 * grant fields, where GrantType selects which of the other fields apply.
 */
using Newtonsoft.Json;

namespace Ixrolia.Entities
{
    public class AuthenticationRequestDto
    {
        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("grant_type")]
        public string GrantType { get; set; }
    }
}
