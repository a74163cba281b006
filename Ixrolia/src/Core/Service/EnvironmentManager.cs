using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Helper;
using Ixrolia.Modules.DeveloperOptions;
using Ixrolia.Utility;

namespace Ixrolia.Core.Service
{
    /// <summary>
    /// The API hosts the app talks to, one per ApiType.
    /// </summary>
    public static class EnvironmentManager
    {
        /// <summary>
        /// The one setting that points every API at another server (e.g. http://127.0.0.1:5080):
        /// each API is then reached under its own path segment.
        /// </summary>
        public const string ApiUrlVariable = "IXROLIA_API_URL";

        public static List<EnvironmentDto> Environments { get; } = Enum.GetValues(typeof(ApiType)).Cast<ApiType>()
            .Where(x => x != ApiType.All)
            .Select(x => new EnvironmentDto { Type = EnvironmentType.Production, ApiType = x, ApiTypeName = x.ToString() })
            .ToList();

        public static string GetBaseUrl(ApiType apiType)
        {
            var apiUrl = Environment.GetEnvironmentVariable(ApiUrlVariable);
            return string.IsNullOrEmpty(apiUrl)
                ? Environments.First(x => x.ApiType == apiType).BaseUrl
                : $"{apiUrl.TrimEnd('/')}/{apiType.ToName()}/";
        }
    }
}
