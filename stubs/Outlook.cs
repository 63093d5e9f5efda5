// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook) over a mailbox in memory;
// only the members that IxraRel and Outlook.exe call.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderInbox = 6,
		olFolderJunk = 23
	}

	public class Application
	{
		public NameSpace Session { get; } = new NameSpace();
		public Explorer Explorer = new Explorer();
		public Inspector Inspector;

		public Explorer ActiveExplorer()
		{
			return Explorer;
		}

		public Inspector ActiveInspector()
		{
			return Inspector;
		}
	}

	public class NameSpace
	{
		public Recipient CurrentUser { get; } = new Recipient { Address = Environment.UserName + "@localhost" };
		public MAPIFolder[] Folders { get; } = { new MAPIFolder { Name = "Inbox" }, new MAPIFolder { Name = "Junk E-mail" } };

		public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
		{
			// Any folder but the inbox gives Junk E-mail here; Outlook returns the default folder
			// asked for.
			return Folders[folder == OlDefaultFolders.olFolderInbox ? 0 : 1];
		}
	}

	public class Recipient
	{
		public string Address { get; set; }
	}

	public class MAPIFolder
	{
		public string Name { get; set; }
		public List<MailItem> Items { get; } = new List<MailItem>();
	}

	public class MailItem
	{
		public string SenderEmailAddress { get; set; }
		public MAPIFolder Parent { get; private set; }

		public object Move(MAPIFolder destination)
		{
			Parent?.Items.Remove(this);
			Parent = destination;
			destination.Items.Add(this);
			return this;
		}
	}

	public class Explorer
	{
		/// <summary>
		/// Zero-based here; Outlook's Selection counts from 1.
		/// </summary>
		public List<object> Selection { get; } = new List<object>();
	}

	public class Inspector
	{
		public object CurrentItem { get; set; }
	}
}
