/*
 * Help statuses; the numbering skips 1, 2 and 5.
 */
namespace Ixrolia.Modules.Help.Models
{
	public enum HelpStatus
	{
		WaitingForHelp = 3,
		Unpublished = 4,
		HelpFound = 6,
		DoNotNeedAnymore = 7,
		Blocked = 8
	}
}
