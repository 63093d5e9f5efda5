/*
 * Distinct powers of two, so members combine by bitwise OR; None, zero, means no flag.
 */
namespace MEC.Outlook.Core
{
	[System.Flags]
	public enum AntiSpamAction
	{
		None = 0,
		MoveToInbox = 1,
		MoveToJunk = 2,
		AddToHam = 4,
		AddToSpam = 8,
		AddToLegitList = 16,
		AddToBlockList = 32,
		AddToDiscussionList = 64,
		AddToGlobalWhiteList = 128,
		AddToGlobalBlockList = 256
	}
}
