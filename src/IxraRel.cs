/*
 * Records the senders of selected or opened Outlook mail items in anti-spam list text files, and
 * can move those items to the Junk or Inbox folder. The static methods in UserActions turn a
 * button and the saved settings into an AntiSpamAction flag set and pass it to
 * AddinModule.CurrentInstance.PerformAction. PerformAction finds the items, appends the sender or
 * domain to the list file of each set AddTo flag, then moves the item. List files sit under a
 * folder in roaming application data, either shared or in a per-user subfolder, and the console
 * view reads both sets back. The other entry points open the settings dialog or show about and
 * help text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Core = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using System.ComponentModel;
using MEC.Configuration.Base;

namespace IxraRel
{
	/// <summary>
	///   Represents the entry point for the IxraRel add-in
	///   implemented using the Add-in Express for Outlook
	/// </summary>
    public partial class AddinModule : ADXAddinModule
	{
		public AddinModule()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides the base property and casts its value to this class, so callers can reach
		/// PerformAction and the other request methods without casting.
		/// </summary>
		public static new AddinModule CurrentInstance
		{
			get { return (AddinModule)ADXAddinModule.CurrentInstance; }
		}

		public Core.Application OutlookApp
		{
			// Yields null if the host is not an Outlook Application, because the cast uses as.
			get { return HostApplication as Core.Application; }
		}

		// Where the mail server's anti-spam filter reads the lists: the global ones, or the user's.
		private DirectoryInfo ListsFolder(bool global)
		{
			// The base path is the roaming AppData folder joined with the ListsFolder setting, and
			// it is used as is for global lists.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				Properties.Settings.Default.ListsFolder);
			// CreateDirectory returns the existing folder or creates the whole path, so callers
			// never see a missing folder. Per-user lists go in a subfolder named after the current
			// user's address.
			return Directory.CreateDirectory(global ? folder : Path.Combine(folder, OutlookApp.Session.CurrentUser.Address));
		}

		public void PerformAction(MEC.Outlook.Core.AntiSpamAction action, bool domain, bool readMailItem)
		{
			// None has no bits set, so there is nothing to write or move.
			if (action == MEC.Outlook.Core.AntiSpamAction.None)
			{
				return;
			}
			// With readMailItem set, only the item in the open inspector window is used; otherwise
			// it is the explorer's current selection. OfType below skips anything that is not a
			// MailItem, such as meeting requests.
			System.Collections.IEnumerable items = readMailItem
				? new[] { OutlookApp.ActiveInspector().CurrentItem }
				: (System.Collections.IEnumerable)OutlookApp.ActiveExplorer().Selection;
			foreach (Core.MailItem item in items.OfType<Core.MailItem>())
			{
				string address = item.SenderEmailAddress;
				if (domain)
				{
					address = address.Substring(address.IndexOf('@') + 1);
				}
				Log.Write(action + ": " + address);
				// Each enum value whose name starts with "AddTo" stands for a list file named
				// after that value. For example, AddToBlockList writes to AddToBlockList.txt in
				// the user folder, and AddToGlobalBlockList writes to the shared folder.
				foreach (MEC.Outlook.Core.AntiSpamAction flag in Enum.GetValues(typeof(MEC.Outlook.Core.AntiSpamAction)))
				{
					string list = flag.ToString();
					if (list.StartsWith("AddTo") && action.HasFlag(flag))
					{
						// Appends one line per item and does not check for duplicates, so marking
						// the same sender twice leaves two lines.
						File.AppendAllText(Path.Combine(ListsFolder(list.StartsWith("AddToGlobal")).FullName, list + ".txt"),
							address + Environment.NewLine);
					}
				}
				// The moves run only after every list file has been written for this item, and the
				// Junk move is tried before the Inbox move.
				if (action.HasFlag(MEC.Outlook.Core.AntiSpamAction.MoveToJunk))
				{
					item.Move(OutlookApp.Session.GetDefaultFolder(Core.OlDefaultFolders.olFolderJunk));
				}
				if (action.HasFlag(MEC.Outlook.Core.AntiSpamAction.MoveToInbox))
				{
					item.Move(OutlookApp.Session.GetDefaultFolder(Core.OlDefaultFolders.olFolderInbox));
				}
			}
		}

		public void SettingsFormRequest()
		{
			// The dialog gets the live settings object, and using disposes the form once
			// ShowDialog returns.
			using (SettingsForm form = new SettingsForm(Properties.Settings.Default))
			{
				form.ShowDialog();
			}
		}

		public void UserConsoleRequest()
		{
			StringBuilder text = new StringBuilder();
			// User lists are read first, then global ones, so a name used in both folders appears
			// twice, once for each scope.
			foreach (FileInfo file in ListsFolder(false).GetFiles("*.txt").Concat(ListsFolder(true).GetFiles("*.txt")))
			{
				// Each file becomes one line, "name: a, b, c", built from the file name without
				// .txt and its lines joined by commas.
				text.AppendLine(Path.GetFileNameWithoutExtension(file.Name) + ": " + string.Join(", ", File.ReadAllLines(file.FullName)));
			}
			ShowMessageBox(text.ToString(), MessageBoxIcon.Information);
		}

		public void AboutFormRequest()
		{
			// The About resource is a format string. It receives the add-in title and this
			// assembly's version.
			ShowMessageBox(string.Format(MEC.Outlook.Forms.Properties.Resources.About,
				MEC.Outlook.Forms.Properties.Resources.Addin_Title, GetType().Assembly.GetName().Version), MessageBoxIcon.Information);
		}

		public void HelpRequest()
		{
			ShowMessageBox(MEC.Outlook.Forms.Properties.Resources.Help, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Return the specific container of the designer to Add-In Express base classes.
		/// DO NOT remove this method, otherwise you will get problems with the designer 
		/// </summary>
		public override IContainer GetContainer()
        {
			// Creates the designer container on first request, so later calls return the same
			// instance.
			if (components == null)
            {
				components = new System.ComponentModel.Container();
            }
			return components;
        }
		#region add-in express automatically generated code
		// Modifying the contents of this method is not recommended!
		
        /// <summary>
		/// Required registration function for 
        /// ADX-based add-ins
		/// </summary>
		/// <param name="t">The used type</param>	
		[ComRegisterFunction()]
        public static void AddinRegister(Type t) 
		{
			ADXAddinModule.ADXRegister(t);
		}

		/// <summary>
		/// Required unregistration function for 
        /// ADX-based add-ins
		/// </summary>
		/// <param name="t">The used type</param>	
		[ComUnregisterFunction()]
        public static void AddinUnregister(Type t) 
		{
			ADXAddinModule.ADXUnregister(t);
		}

		/// <summary>
		/// Required uninitialization function for 
		/// ADX-based addins.
		/// </summary>
		
        public override void UninstallControls() 
		{
			// DO NOT CHANGE	
			base.UninstallControls();
		}
		#endregion
	}


    internal static class Log
    {
        public static void Write(string strLogText)
        {
            // Lines are written through Trace under the "OutlookAddin" category and go only to the
            // trace listeners that are configured.
            System.Diagnostics.Trace.WriteLine(strLogText, "OutlookAddin");
        }
    }

    public static class UserActions
    {

        /// <summary>
        /// Starts from None and adds flags only for the settings that are on. With both settings
        /// off the action stays None, and PerformAction does nothing.
        /// </summary>
        public static void Ham(bool readMailItem)
        {
            MEC.Outlook.Core.AntiSpamAction action = MEC.Outlook.Core.AntiSpamAction.None;

            if (Properties.Settings.Default.MoveToInbox)
            {
                action |= MEC.Outlook.Core.AntiSpamAction.MoveToInbox;
            }

            if (Properties.Settings.Default.AddToLegit)
            {
                // The AddToLegit setting maps to the AddToHam flag, so the sender is written to
                // AddToHam.txt.
                action |= MEC.Outlook.Core.AntiSpamAction.AddToHam;
            }

            AddinModule.CurrentInstance.PerformAction(action, false, readMailItem);

        }

        public static void Spam(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(GetSpamAction(Properties.Settings.Default.MoveToJunk,
                                                                    Properties.Settings.Default.AddToSpam),
                                                      false, readMailItem);
        }

        /// <summary>
        /// Combines the two optional spam steps into one flag set. For example, (true, false)
        /// yields MoveToJunk only, and (false, false) yields None.
        /// </summary>
        private static MEC.Outlook.Core.AntiSpamAction GetSpamAction(bool bMoveToJunk, bool bAddToSpam)
        {
            MEC.Outlook.Core.AntiSpamAction action = MEC.Outlook.Core.AntiSpamAction.None;

            if (bMoveToJunk)
            {
                action |= MEC.Outlook.Core.AntiSpamAction.MoveToJunk;
            }

            if (bAddToSpam)
            {
                action |= MEC.Outlook.Core.AntiSpamAction.AddToSpam;
            }

            return action;
        }

        public static void WhiteList(bool readMailItem)
        {
            // Adds only to the legit list and never moves the item, whatever the settings say.
            AddinModule.CurrentInstance.PerformAction(MEC.Outlook.Core.AntiSpamAction.AddToLegitList, false,
                                                      readMailItem);
        }

        public static void WhiteListDomain(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(MEC.Outlook.Core.AntiSpamAction.AddToLegitList, true,
                                                      readMailItem);
        }

        public static void DiscussionList(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(MEC.Outlook.Core.AntiSpamAction.AddToDiscussionList, false,
                                                      readMailItem);
        }

        public static void BlockList(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                (MEC.Outlook.Core.AntiSpamAction.AddToBlockList | GetSpamAction(Properties.Settings.Default.MoveToJunk,
                                                                                Properties.Settings.Default.AddToSpam)),
                false,
                readMailItem);
        }

        public static void BlockListDomain(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                (MEC.Outlook.Core.AntiSpamAction.AddToBlockList | GetSpamAction(Properties.Settings.Default.MoveToJunk,
                                                                                Properties.Settings.Default.AddToSpam)),
                true,
                readMailItem);
        }

        public static void GlobalBlockList(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                (MEC.Outlook.Core.AntiSpamAction.AddToGlobalBlockList |
                 GetSpamAction(Properties.Settings.Default.MoveToJunk,
                               Properties.Settings.Default.AddToSpam)),
                false,
                readMailItem);
        }

        public static void GlobalBlockListDomain(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                (MEC.Outlook.Core.AntiSpamAction.AddToGlobalBlockList |
                 GetSpamAction(Properties.Settings.Default.MoveToJunk,
                               Properties.Settings.Default.AddToSpam)),
                true,
                readMailItem);
        }

        public static void GlobalWhiteList(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                MEC.Outlook.Core.AntiSpamAction.AddToGlobalWhiteList,
                false,
                readMailItem);
        }

        public static void GlobalWhiteListDomain(bool readMailItem)
        {
            AddinModule.CurrentInstance.PerformAction(
                MEC.Outlook.Core.AntiSpamAction.AddToGlobalWhiteList,
                true,
                readMailItem);
        }

        public static void Settings()
        {
            // Each of these UI entry points only forwards to the matching method on the running
            // add-in instance.
            AddinModule.CurrentInstance.SettingsFormRequest();
        }

        public static void Console()
        {
            AddinModule.CurrentInstance.UserConsoleRequest();
        }

        public static void About()
        {
            AddinModule.CurrentInstance.AboutFormRequest();
        }

        public static void Help()
        {
            AddinModule.CurrentInstance.HelpRequest();
        }
    }
}
