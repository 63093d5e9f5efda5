// Stand-in for Outlook.exe and regasm: `register DLL` / `unregister DLL`, or one ribbon click in a
// fresh mailbox: `click ID SENDER...` on the selected messages, `read ID SENDER` on an open one.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		if (args[0].EndsWith("register"))
		{
			// Only the marked static functions run here; regasm also registers the assembly's
			// COM-visible classes.
			Type attribute = args[0] == "register" ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
			foreach (Type type in Assembly.LoadFrom(args[1]).GetTypes())
				foreach (MethodInfo method in type.GetMethods().Where(m => m.IsStatic && m.IsDefined(attribute)))
					method.Invoke(null, new object[] { type });
			return;
		}
		Application app = new Application();
		foreach (string sender in args.Skip(2))
		{
			MailItem item = new MailItem { SenderEmailAddress = sender };
			item.Move(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
			app.Explorer.Selection.Add(item);
		}
		object context = app.Explorer;
		if (args[0] == "read")
			context = app.Inspector = new Inspector { CurrentItem = app.Explorer.Selection[0] };
		bool builtIn = true, cancelled = false;
		using (RegistryKey addins = Registry.CurrentUser.CreateSubKey(ADXAddinModule.AddinsKey))
			foreach (string name in addins.GetSubKeyNames())
			{
				// The key's default value is read as the DLL path; Outlook instead looks the key
				// name up as a COM ProgID.
				string path = (string)addins.OpenSubKey(name).GetValue(null);
				ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(Assembly.LoadFrom(path).GetType(name, true, true));
				module.HostApplication = app;
				ComponentCollection controls = module.GetContainer().Components;
				foreach (ADXRibbonButton button in controls.OfType<ADXRibbonButton>().Where(b => b.Id == args[1]))
				{
					builtIn = false;
					button.Click(context);
				}
				foreach (ADXRibbonCommand command in controls.OfType<ADXRibbonCommand>().Where(c => c.IdMso == args[1]))
					cancelled |= !command.Execute(context);
			}
		if (builtIn && !cancelled)
			Console.WriteLine("Outlook's own " + args[1] + " dialog opens");
		foreach (MAPIFolder folder in app.Session.Folders)
			Console.WriteLine(folder.Name + ": " + string.Join(" ", folder.Items.Select(i => i.SenderEmailAddress)));
	}
}
