/*
 * Holds the add-in's user-facing text as constants; Addin_Title is the caption SettingsForm gives
 * its window, which the tests expect as "IxraRel".
 */
namespace MEC.Outlook.Forms.Properties
{
	public static class Resources
	{
		public const string Addin_Title = "IxraRel";
		public const string OutlookJunk_Disabled = "Outlook's junk e-mail filter is replaced by IxraRel: use its Spam, Ham and list buttons, and its Settings.";
		/// <summary>
		/// Formatting this needs two arguments, for {0} and {1}; with fewer, string.Format throws.
		/// </summary>
		public const string About = "{0} {1}\nMarks mail as spam or not spam and keeps the anti-spam filter's lists.";
		public const string Help = "Spam / Ham: report the message, move it to Junk E-mail / the Inbox.\n" +
			"Allow, Block, Discussion list: add the sender, or its domain, to your list.\n" +
			"Global allow / block: add it to the lists of all users.\n" +
			"Settings: what Spam and Ham do, where the lists are. Console: your lists and the global ones.";
	}
}
