/*
 * Per-user add-in settings kept by ApplicationSettingsBase: each property reads and writes the
 * store under its own name, and one never set gives its DefaultSettingValue, so every bool starts
 * true and ListsFolder starts as "IxraRel". Default is a single instance that the tests change and
 * then reset.
 */
using System.Configuration;

namespace IxraRel.Properties
{
	internal sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the new instance so that reads and writes through Default are
		/// thread-safe.
		/// </summary>
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool MoveToInbox
		{
			get { return (bool)this["MoveToInbox"]; }
			set { this["MoveToInbox"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool AddToLegit
		{
			get { return (bool)this["AddToLegit"]; }
			set { this["AddToLegit"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool MoveToJunk
		{
			get { return (bool)this["MoveToJunk"]; }
			set { this["MoveToJunk"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool AddToSpam
		{
			get { return (bool)this["AddToSpam"]; }
			set { this["AddToSpam"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool OverrideOutlookJunk
		{
			get { return (bool)this["OverrideOutlookJunk"]; }
			set { this["OverrideOutlookJunk"] = value; }
		}

		// Relative to the user's application data, or an absolute path such as the server's share.
		[UserScopedSetting, DefaultSettingValue("IxraRel")]
		public string ListsFolder
		{
			get { return (string)this["ListsFolder"]; }
			set { this["ListsFolder"] = value; }
		}
	}
}
