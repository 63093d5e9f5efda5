// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module, its ribbon controls and the
// registration that lets Outlook find it; only the members that IxraRel and Outlook.exe call.
using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
	}

	class RibbonControl : IRibbonControl
	{
		public string Id { get; set; }
		public object Context { get; set; }
	}

	public class ADXCancelEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}

	public class ADXRibbonCommand : Component
	{
		public ADXRibbonCommand(IContainer container)
		{
			container.Add(this);
		}

		public string IdMso { get; set; }
		public event Action<object, IRibbonControl, bool, ADXCancelEventArgs> OnAction;

		// Raised by the host before Outlook's own command; says whether that command may still run.
		public bool Execute(object context)
		{
			ADXCancelEventArgs e = new ADXCancelEventArgs();
			OnAction?.Invoke(this, new RibbonControl { Id = IdMso, Context = context }, false, e);
			return !e.Cancel;
		}
	}

	public class ADXRibbonButton : Component
	{
		public ADXRibbonButton(IContainer container)
		{
			container.Add(this);
		}

		public string Id { get; set; }
		public event Action<object, IRibbonControl, bool> OnClick;

		public void Click(object context)
		{
			OnClick?.Invoke(this, new RibbonControl { Id = Id, Context = context }, false);
		}
	}

	public class ADXAddinModule : Component
	{
		public const string AddinsKey = @"Software\Microsoft\Office\Outlook\Addins";

		public ADXAddinModule()
		{
			CurrentInstance = this;
		}

		public static ADXAddinModule CurrentInstance { get; private set; }
		public object HostApplication { get; set; }

		public virtual IContainer GetContainer()
		{
			return null;
		}

		public virtual void UninstallControls()
		{
		}

		public static void ADXRegister(Type t)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey + "\\" + t.FullName))
			{
				key.SetValue(null, t.Assembly.Location);
			}
		}

		public static void ADXUnregister(Type t)
		{
			Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + "\\" + t.FullName, false);
		}
	}
}
