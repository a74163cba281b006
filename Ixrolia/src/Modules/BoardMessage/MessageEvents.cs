/*
 * Names messaging events, each with a Description equal to its member name. The values form two
 * separate ranges, 1 to 7 and 100 to 103, and the second range holds Join, Leave, Message and
 * KeepAlive.
 */
using System.ComponentModel;

namespace Ixrolia.Modules.BoardMessage
{
	public enum MessageEvents
	{
		[Description("ChannelEvent")]
		ChannelEvent = 1,

		[Description("ChannelError")]
		ChannelError = 2,

		[Description("MessageEvent")]
		MessageEvent = 3,

		[Description("MessageError")]
		MessageError = 4,

		[Description("ReconnectedEvent")]
		ReconnectedEvent = 5,

		[Description("IsAlive")]
		IsAlive = 6,

		[Description("DisconnectedEvent")]
		DisconnectedEvent = 7,

		[Description("Join")]
		Join = 100,

		[Description("Leave")]
		Leave = 101,

		[Description("Message")]
		Message = 102,

		[Description("KeepAlive")]
		KeepAlive = 103

	}
}
