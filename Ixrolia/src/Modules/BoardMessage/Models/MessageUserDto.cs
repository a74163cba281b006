/*
 * Identifies a message participant by a name and an Id read from the JSON "Guid" field.
 */
using System;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class MessageUserDto
    {
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
