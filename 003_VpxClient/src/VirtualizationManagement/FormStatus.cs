/*
 * Shows the health of the server's virtualization service, with one list row per reported part,
 * and lets the user replace either of the service's two accounts. Each account button calls
 * ChangeAccount with its credential type, which asks for a name and a password, sends them as a
 * credential spec and watches the task that returns. When that task completes, RefreshStatus reads
 * the health again. The health is first read when the dialog is constructed, before it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.VirtualizationManagement.Controls;
using VpxClientCommon;

namespace VpxClient.VirtualizationManagement
{
   /// <summary>
   /// The consolidation settings: how the server's virtualization service runs (its health and
   /// the state of each of its parts), and the two accounts it works with - the data collector's
   /// account and the default credentials it logs in to systems with.
   /// </summary>
   public class FormStatus : DialogBase
   {
      #region Constants

      /// <summary>The credential keys of the service's accounts, by credential type.</summary>
      private const string COLLECTOR_ACCOUNT = "evtetoDataCollector";
      private const string DEFAULT_ACCOUNT = "physicalEntityDefault";

      #endregion

      #region Controls

      private System.Windows.Forms.Label staticLabelHealth;
      private System.Windows.Forms.Label mLabelHealth;
      private System.Windows.Forms.ListView mListServices;
      private System.Windows.Forms.ColumnHeader mColumnService;
      private System.Windows.Forms.ColumnHeader mColumnState;
      private System.Windows.Forms.Button mButtonCollectorAccount;
      private System.Windows.Forms.Button mButtonDefaultCredentials;
      private System.Windows.Forms.Button mButtonClose;

      #endregion

      #region Construction/Destruction

      public FormStatus()
      {
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         // LoadStrings relies on InitializeComponent having created the labels, columns and
         // buttons it sets.
         LoadStrings();
         RefreshStatus();
      }

      #endregion

      protected override void DetermineHelpID()
      {
         mHelpID = 1196;
      }

      #region Private methods

      private void LoadStrings()
      {
         this.Text = Resource.GetString("VirtualizationManagement.FormStatus.Title");
         staticLabelHealth.Text = Resource.GetString("VirtualizationManagement.FormStatus.Health");
         mColumnService.Text = Resource.GetString("VirtualizationManagement.FormStatus.Service");
         mColumnState.Text = Resource.GetString("VirtualizationManagement.FormStatus.State");
         mButtonCollectorAccount.Text = Resource.GetString("VirtualizationManagement.FormStatus.CollectorAccount");
         mButtonDefaultCredentials.Text = Resource.GetString("VirtualizationManagement.FormStatus.DefaultCredentials");
         mButtonClose.Text = Resource.GetString("VirtualizationManagement.FormStatus.Close");
      }

      /// <summary>Reads the service's health again.</summary>
      private void RefreshStatus()
      {
         Vmomi.VirtualizationManager.Health health = Helpers.VirtualizationManager.GetHealth();
         // The health value becomes part of a resource key, so each value the service returns
         // needs a matching string.
         mLabelHealth.Text = Resource.GetString("VirtualizationManagement.FormStatus.Health." + health.Value);
         // Clearing first keeps rows from an earlier refresh from piling up; a null Detail leaves
         // the list empty while the health text still shows.
         mListServices.Items.Clear();
         if (health.Detail != null)
         {
            foreach (Vmomi.KeyValue detail in health.Detail)
            {
               ListViewItem item = new ListViewItem(detail.Key);
               item.SubItems.Add(detail.Value);
               mListServices.Items.Add(item);
            }
         }
      }

      /// <summary>
      /// Asks for an account and sets it; the data collector needs a domain account, so a local
      /// one is warned of.
      /// </summary>
      private void ChangeAccount(CredentialType type)
      {
         using (FormCpCredentials form = new FormCpCredentials())
         {
            // Only the data collector's account gets the warning for a user outside a domain; the
            // default credentials take any user.
            form.WarnForNonDomainUser = type == CredentialType.VMWARE_DATA_COLLECTOR;
            // Cancelling the credentials dialog returns before anything is sent, so the account
            // stays as it was.
            if (form.ShowDialog(this) != DialogResult.OK)
            {
               return;
            }
            try
            {
               this.Cursor = Cursors.WaitCursor;
               Vmomi.VirtualizationManager.CredentialSpec spec = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();
               // Only the collector's user name passes through GetValidUserName; the default
               // account's user name is sent as typed.
               spec.User = type == CredentialType.VMWARE_DATA_COLLECTOR ? Helpers.GetValidUserName(form.Username) : form.Username;
               spec.Password = form.Password;
               // The credential key, not the user name, tells the service which of its two
               // accounts to set.
               spec.PhysicalEntity.Append(type == CredentialType.VMWARE_DATA_COLLECTOR ? COLLECTOR_ACCOUNT : DEFAULT_ACCOUNT);
               Vmomi.Task task = Helpers.VirtualizationManager.SetCredential(spec);
               // The completion handler refreshes the health list once the task finishes, and
               // ShowProgress shows the task's progress meanwhile.
               TaskMonitor.Watch(task, new TaskMonitor.TaskCompletionHandler(OnSetCredentialComplete),
                                 TaskMonitor.Options.ShowProgress, Globals.Vmomi.Service.UpdatesManager);
            }
            catch (Exception e)
            {
               // A failure in building or sending the spec is shown to the user, and the dialog
               // stays open.
               VpxClientCommon.Util.Dialogs.ShowException(e);
            }
            finally
            {
               // The wait cursor covers only sending the request; it is reset here whether or not
               // the call threw.
               this.Cursor = Cursors.Default;
            }
         }
      }

      private void OnSetCredentialComplete(Vmomi.TaskInfo taskInfo)
      {
         RefreshStatus();
      }

      #endregion

      #region Event handlers

      private void mButtonCollectorAccount_Click(object sender, EventArgs e)
      {
         ChangeAccount(CredentialType.VMWARE_DATA_COLLECTOR);
      }

      private void mButtonDefaultCredentials_Click(object sender, EventArgs e)
      {
         ChangeAccount(CredentialType.PHYSICAL_ENTITY_DEFAULT);
      }

      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// mButtonClose returns Cancel and is the form's CancelButton, so both it and Escape close
      /// the dialog with a result other than OK.
      /// </summary>
      private void InitializeComponent()
      {
         this.staticLabelHealth = new System.Windows.Forms.Label();
         this.mLabelHealth = new System.Windows.Forms.Label();
         this.mListServices = new System.Windows.Forms.ListView();
         this.mColumnService = new System.Windows.Forms.ColumnHeader();
         this.mColumnState = new System.Windows.Forms.ColumnHeader();
         this.mButtonCollectorAccount = new System.Windows.Forms.Button();
         this.mButtonDefaultCredentials = new System.Windows.Forms.Button();
         this.mButtonClose = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // staticLabelHealth
         // 
         this.staticLabelHealth.Location = new System.Drawing.Point(12, 14);
         this.staticLabelHealth.Name = "staticLabelHealth";
         this.staticLabelHealth.Size = new System.Drawing.Size(120, 16);
         // 
         // mLabelHealth
         // 
         this.mLabelHealth.Location = new System.Drawing.Point(136, 14);
         this.mLabelHealth.Name = "mLabelHealth";
         this.mLabelHealth.Size = new System.Drawing.Size(300, 16);
         // 
         // mListServices
         // 
         this.mListServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.mColumnService, this.mColumnState });
         this.mListServices.FullRowSelect = true;
         this.mListServices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.mListServices.Location = new System.Drawing.Point(12, 40);
         this.mListServices.Name = "mListServices";
         this.mListServices.Size = new System.Drawing.Size(424, 120);
         this.mListServices.TabIndex = 0;
         this.mListServices.View = System.Windows.Forms.View.Details;
         this.mColumnService.Width = 320;
         this.mColumnState.Width = 90;
         // 
         // mButtonCollectorAccount
         // 
         this.mButtonCollectorAccount.Location = new System.Drawing.Point(12, 172);
         this.mButtonCollectorAccount.Name = "mButtonCollectorAccount";
         this.mButtonCollectorAccount.Size = new System.Drawing.Size(206, 23);
         this.mButtonCollectorAccount.TabIndex = 1;
         this.mButtonCollectorAccount.Click += new System.EventHandler(this.mButtonCollectorAccount_Click);
         // 
         // mButtonDefaultCredentials
         // 
         this.mButtonDefaultCredentials.Location = new System.Drawing.Point(230, 172);
         this.mButtonDefaultCredentials.Name = "mButtonDefaultCredentials";
         this.mButtonDefaultCredentials.Size = new System.Drawing.Size(206, 23);
         this.mButtonDefaultCredentials.TabIndex = 2;
         this.mButtonDefaultCredentials.Click += new System.EventHandler(this.mButtonDefaultCredentials_Click);
         // 
         // mButtonClose
         // 
         this.mButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonClose.Location = new System.Drawing.Point(356, 212);
         this.mButtonClose.Name = "mButtonClose";
         this.mButtonClose.Size = new System.Drawing.Size(80, 23);
         this.mButtonClose.TabIndex = 3;
         // 
         // mButtonHelp
         // 
         this.mButtonHelp.Location = new System.Drawing.Point(12, 212);
         // 
         // FormStatus
         // 
         this.CancelButton = this.mButtonClose;
         this.ClientSize = new System.Drawing.Size(448, 248);
         this.Controls.Add(this.staticLabelHealth);
         this.Controls.Add(this.mLabelHealth);
         this.Controls.Add(this.mListServices);
         this.Controls.Add(this.mButtonCollectorAccount);
         this.Controls.Add(this.mButtonDefaultCredentials);
         this.Controls.Add(this.mButtonClose);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormStatus";
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);
      }
      #endregion
   }
}
