/*
 * Intercepts the junk-mail options ribbon command: when the saved OverrideOutlookJunk setting is
 * on, it shows an informational message and cancels the command's default action; otherwise
 * nothing happens.
 */
using AddinExpress.MSO;
using MEC.Outlook.Forms;

namespace IxraRel {
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule {
        // MSO Ribbon Events Handlers
        // Add-in Express - Ribbon Events Handlers Section Begin
        private void CmdJunkOptions_OnAction(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed, AddinExpress.MSO.ADXCancelEventArgs e){
            if (Properties.Settings.Default.OverrideOutlookJunk) {
                this.ShowMessageBox(MEC.Outlook.Forms.Properties.Resources.OutlookJunk_Disabled, System.Windows.Forms.MessageBoxIcon.Information);
                // Cancelling happens only inside this branch, so with the setting off the command
                // runs normally.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every box shown through this helper has only an OK button and the add-in's resource
        /// title; callers choose just the text and icon.
        /// </summary>
        private void ShowMessageBox(string message, System.Windows.Forms.MessageBoxIcon icon){
            System.Windows.Forms.MessageBox.Show(message,
                MEC.Outlook.Forms.Properties.Resources.Addin_Title,
                System.Windows.Forms.MessageBoxButtons.OK, icon);
        }
    }
}
