using System.Configuration;
using System.Windows.Forms;

namespace MEC.Configuration.Base
{
	public class SettingsForm : Form
	{
		public SettingsForm(ApplicationSettingsBase settings)
		{
			Text = MEC.Outlook.Forms.Properties.Resources.Addin_Title;
			Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings });
			FormClosed += (sender, e) =>
			{
				// Mono saves a setting left at its default as empty: set each to save its value.
				foreach (SettingsProperty property in settings.Properties)
				{
					settings[property.Name] = settings[property.Name];
				}
				settings.Save();
			};
		}
	}
}
