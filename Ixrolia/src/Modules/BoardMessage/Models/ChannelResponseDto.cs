/*
 * Carries only a channel identifier, read from the JSON "Guid" field.
 */
using System;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class ChannelResponseDto
    {
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string Id { get; set; }
    }
}
