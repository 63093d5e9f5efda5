using System.Reflection;
using Core = Microsoft.Office.Interop.Outlook;

namespace IxraRel {
    public partial class AddinModule {
        private System.ComponentModel.IContainer components;
        private AddinExpress.MSO.ADXRibbonCommand CmdJunkOptions;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.CmdJunkOptions = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            this.CmdJunkOptions.IdMso = "JunkEmailOptions";
            this.CmdJunkOptions.OnAction += this.CmdJunkOptions_OnAction;
            // One button per user action, named after it; the ones that act on mail take the open
            // message when clicked in an inspector.
            foreach (MethodInfo action in typeof(UserActions).GetMethods(BindingFlags.Public | BindingFlags.Static)) {
                AddinExpress.MSO.ADXRibbonButton button = new AddinExpress.MSO.ADXRibbonButton(this.components);
                button.Id = action.Name;
                button.OnClick += (sender, control, pressed) => action.Invoke(null,
                    action.GetParameters().Length == 0 ? null : new object[] { control.Context is Core.Inspector });
            }
        }
    }
}
