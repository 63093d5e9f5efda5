/*
 * Drives AddinModule over the in-memory Outlook stub: tests click its ribbon buttons or run its
 * JunkEmailOptions command, then check folders, list files, registry keys or the caption of the
 * modal window opened. xUnit builds a new instance per test, so module, mailbox and lists folder
 * are fresh each time, while Settings.Default is shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;
using Core = Microsoft.Office.Interop.Outlook;

namespace IxraRel.Tests
{
	public class AddinTests
	{
		readonly AddinModule module = new AddinModule();
		readonly Core.Application app = new Core.Application();
		/// <summary>
		/// A new folder name under the temp path, so list files don't carry over between tests.
		/// </summary>
		readonly string lists = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public AddinTests()
		{
			module.HostApplication = app;
			Properties.Settings.Default.ListsFolder = lists;
		}

		void Click(string id, object context)
		{
			// Single throws unless exactly one button has this Id.
			module.GetContainer().Components.OfType<ADXRibbonButton>().Single(b => b.Id == id).Click(context);
		}

		// Runs a call that opens a modal window, closes that window and returns its title.
		static string Closed(Action call)
		{
			string title = null;
			using (Timer timer = new Timer { Interval = 200 })
			{
				// Fires once from inside the modal loop that call starts, reads the first open
				// form's caption and closes it so call returns.
				timer.Tick += (sender, e) => { timer.Stop(); title = Application.OpenForms[0].Text; Application.OpenForms[0].Close(); };
				timer.Start();
				call();
			}
			return title;
		}

		[Fact]
		public void SpamHamAndListsActOnTheMessagesAndWriteTheLists()
		{
			Core.MAPIFolder inbox = app.Session.Folders[0], junk = app.Session.Folders[1];
			foreach (string sender in new[] { "bob@spam.example", "eve@spam.example" })
			{
				Core.MailItem item = new Core.MailItem { SenderEmailAddress = sender };
				item.Move(inbox);
				app.Explorer.Selection.Add(item);
			}
			Click("Spam", app.Explorer);
			Assert.Empty(inbox.Items);
			string user = Path.Combine(lists, app.Session.CurrentUser.Address);
			Assert.Equal(new[] { "bob@spam.example", "eve@spam.example" }, File.ReadAllLines(Path.Combine(user, "AddToSpam.txt")));

			// Junk holds bob then eve, in selection order; opening bob's message makes Ham act on
			// it alone.
			app.Inspector = new Core.Inspector { CurrentItem = junk.Items[0] };
			Click("Ham", app.Inspector);
			Assert.Equal("bob@spam.example", inbox.Items.Single().SenderEmailAddress);
			Click("WhiteListDomain", app.Inspector);
			Assert.Equal(new[] { "spam.example" }, File.ReadAllLines(Path.Combine(user, "AddToLegitList.txt")));
			Click("GlobalBlockList", app.Explorer);
			Assert.Equal(2, File.ReadAllLines(Path.Combine(lists, "AddToGlobalBlockList.txt")).Length);
			// Expected two: bob, returned to the Inbox by Ham, is moved back to Junk by the global
			// block.
			Assert.Equal(2, junk.Items.Count);
		}

		[Fact]
		public void JunkEmailOptionsIsReplacedOnlyWhileOverrideOutlookJunkIsOn()
		{
			ADXRibbonCommand command = module.GetContainer().Components.OfType<ADXRibbonCommand>().Single(c => c.IdMso == "JunkEmailOptions");
			bool outlookRuns = false;
			Properties.Settings.Default.OverrideOutlookJunk = false;
			// With the override off no window opens, so the title stays null and Outlook's command
			// may run.
			Assert.Null(Closed(() => outlookRuns = command.Execute(null)));
			Assert.True(outlookRuns);
			Properties.Settings.Default.OverrideOutlookJunk = true;
			Assert.Equal("IxraRel", Closed(() => outlookRuns = command.Execute(null)));
			Assert.False(outlookRuns);
		}

		[Fact]
		public void SettingsConsoleAboutAndHelpOpenTheirWindows()
		{
			foreach (string id in new[] { "Settings", "Console", "About", "Help" })
			{
				Assert.Equal("IxraRel", Closed(() => Click(id, app.Explorer)));
			}
			Properties.Settings.Default.Reset();
		}

		[Fact]
		public void RegisteringAddsAndRemovesTheAddinsKey()
		{
			string key = ADXAddinModule.AddinsKey + "\\" + typeof(AddinModule).FullName;
			AddinModule.AddinRegister(typeof(AddinModule));
			Assert.NotNull(Registry.CurrentUser.OpenSubKey(key));
			AddinModule.AddinUnregister(typeof(AddinModule));
			Assert.Null(Registry.CurrentUser.OpenSubKey(key));
		}
	}
}
