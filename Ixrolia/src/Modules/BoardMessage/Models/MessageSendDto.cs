/*
 * An outgoing message payload; ToString yields JSON in which ChannelId appears under the "Guid"
 * key.
 */
using System;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class MessageSendDto
    {
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string ChannelId { get; set; }
        public string Content { get; set; }

        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
