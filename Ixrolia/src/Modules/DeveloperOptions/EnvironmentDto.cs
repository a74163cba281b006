/*
 * Describes one selectable API environment and derives its base URL from the environment type,
 * channel and API type. The two derived properties are excluded from JSON.
 */
using Ixrolia.Utility;
using Ixrolia.Helper;
using Newtonsoft.Json;

namespace Ixrolia.Modules.DeveloperOptions
{
    public class EnvironmentDto
    {
        public int Channel { get; set; }
        public EnvironmentType Type { get; set; }
        public ApiType ApiType { get; set; }
        public string ApiTypeName { get; set; }
        
        [JsonIgnore]
        public string BaseUrl => GetBaseUrl();

        [JsonIgnore]
        public string DisplayApiTypeName => ApiTypeName + " Base Url";

        private string GetBaseUrl()
        {
            var typeName = Type.ToName();
            var channelName = Channel > 0 && Type != EnvironmentType.Production ? Channel.ToString() : string.Empty;
            var apiName = ApiType.ToName();
            var separator = Type != EnvironmentType.Production ? "-" : string.Empty;
            return $"https://{typeName}{channelName}{separator}{apiName}.velledor.example/";
        }
    }
}
