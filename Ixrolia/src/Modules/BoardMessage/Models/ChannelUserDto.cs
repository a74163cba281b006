/*
 * Defines channel types with All as zero, and chat statuses numbered from one.
 */
namespace Ixrolia.Modules.BoardMessage.Models
{
	public enum ChannelType
	{
		All = 0,
		Help = 1,
		Ad = 2,
		RideSharing = 3
	}

	public enum ChatStatus
	{
		Active = 1,
		BlockedByMe = 2,
		BlockByOther = 3,
		Removed = 4
	}
}
