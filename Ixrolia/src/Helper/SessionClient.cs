/*
 * Binds a session client's JSON fields to properties: "browser" fills ApplicationName, and
 * "lastActivity" is read into a DateTime.
 */
using System;
using Newtonsoft.Json;

namespace Ixrolia.Helper
{
    public class SessionClient
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("browser")]
        public string ApplicationName { get; set; }
        
        [JsonProperty("operatingSystem")]
        public string OperatingSystem { get; set; }
        
        [JsonProperty("lastActivity")]
        public DateTime LastActivity { get; set; }
    }
}
