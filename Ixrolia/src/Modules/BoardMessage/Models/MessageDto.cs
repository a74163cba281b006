/*
 * A chat message read from JSON, whose IsMine flag is set by comparing its ProfileId with the
 * current profile.
 */
using System;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class MessageDto
    {
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("MessageDate")]
        public DateTime Date { get; set; }
        public bool IsMine { get; set; }
        public string Content { get; set; }
        public int? ProfileId { get; set; }
        /// <summary>
        /// This only ever sets IsMine to true: a null ProfileId never matches, and an earlier true
        /// is not cleared.
        /// </summary>
        public void CheckIsMine(int currentProfileId)
        {
            if (ProfileId == currentProfileId)
                IsMine = true;
        }
    }
}
