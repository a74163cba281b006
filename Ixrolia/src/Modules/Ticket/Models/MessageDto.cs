/*
 * Carries one ticket chat message from JSON and derives its bubble colour, alignment and margin
 * from IsSystemMessage alone; the derived values are left out of JSON.
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ticket.Models
{
    public class MessageDto
    {
        public string UserName { get; set; }

        public string Message { get; set; }

        public DateTime CreatedAt { get; set; }

        public bool IsSystemMessage { get; set; }

		[JsonIgnore]
		public Color BackgroundColor => IsSystemMessage ? Color.FromHex("D9F0FF") : Color.FromHex("FFFFFF");
		[JsonIgnore]
		public LayoutOptions FrameHorizontalOptions => IsSystemMessage ? LayoutOptions.Start : LayoutOptions.End;
		[JsonIgnore]
		public Thickness FrameMargin => IsSystemMessage ? new Thickness(15, 8, 50, 7) : new Thickness(50, 8, 15, 7);
	}
}
