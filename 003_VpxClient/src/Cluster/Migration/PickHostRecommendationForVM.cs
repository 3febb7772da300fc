/*
 * Shows the host recommendations for powering on one virtual machine and lets the user apply the
 * checked ones. The constructor searches the first recommendation's actions for a VM power-on
 * action so it can put the VM's name in the title, then passes every recommendation to the table.
 * Power On applies the checked rows and closes the form. If the server rejects them with
 * InvalidArgument, an error is shown and Power On is disabled, leaving only Cancel and Help.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vim = Vmomi;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;

using Vmomi.Cluster;

namespace VpxClient.Cluster.Migration
{
   public class PickHostRecommendationForVM : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;

      private RecommendationTable mRecommendationTable;
      private Button mCancelButton;
      private Button mHelpButton;
      private System.Windows.Forms.Button mPowerOnButton;
      private System.Windows.Forms.Label staticPriorityLabel;
      private System.Windows.Forms.Label staticRecommendationLabel;
      private System.Windows.Forms.Label staticExplanationLabel;
      private System.Windows.Forms.Label staticReasonLabel;

      public PickHostRecommendationForVM()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Assumes hostRecs holds at least one recommendation, because only element 0 is read for the
      /// title.
      /// </summary>
      public PickHostRecommendationForVM(RecommendationArray hostRecs)
      {
         InitializeComponent();

         DialogsDisplayParams.SetDialogDisplayParams(this);

         Vim.VirtualMachine target = null;
         // action.Type is compared against the server's string name, so the enum is converted once
         // before the loop.
         string actionType = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(
                                                                Vim.Cluster.Action.ActionType.vmPowerOnAction);
         foreach (Vim.Cluster.Action action in hostRecs[0].Action)
         {
            // The first matching action wins; any later power-on action in the same recommendation
            // is ignored.
            if (action.Type == actionType)
            {
               target = (Vim.VirtualMachine)action.Target;
               break;
            }
         }
         // the target could be null for Power events recs that result in no action taken
         if (target != null)
         {
            string vmName = Globals.Vmomi.Service.Inventory.GetName(target);
            // When there is no target or the name is empty, the title keeps the text set from
            // resources.
            if (!string.IsNullOrEmpty(vmName))
            {
               this.Text = string.Format(Resource.GetString(
                  "AddHostToClusterWizard.AddHostToClusterDlg.HostRecommendationsFor"), vmName);
            }
         }

         mRecommendationTable.FillRecommendationTable(hostRecs);
         this.Focus();
      }

      private void mPowerOnButton_Click(object sender, EventArgs e)
      {
         try
         {
            // Close runs only when applying succeeds, so after the caught fault the dialog stays
            // open.
            mRecommendationTable.ApplyCheckedRecommendations();
            Close();
         }
         catch (Vmomi.Fault.InvalidArgument)
         {
            DialogBox.ShowError("Cluster.Migration.PickHostRecommendationForVm.StaleRecommendations", null);
            // Disabling the button stops a retry with the same rejected recommendations.
            mPowerOnButton.Enabled = false;
         }
      }

      private void mHelpButton_Click(object sender, EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp(1211, this);
      }

      private void mCancelButton_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager __resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PickHostRecommendationForVM));
         this.mCancelButton = new System.Windows.Forms.Button();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.mPowerOnButton = new System.Windows.Forms.Button();
         this.staticPriorityLabel = new System.Windows.Forms.Label();
         this.staticRecommendationLabel = new System.Windows.Forms.Label();
         this.staticExplanationLabel = new System.Windows.Forms.Label();
         this.staticReasonLabel = new System.Windows.Forms.Label();
         this.mRecommendationTable = new RecommendationTable();
         this.SuspendLayout();
         // 
         // mCancelButton
         // 
         __resourceManager.ApplyResources(this.mCancelButton, "mCancelButton");
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.UseVisualStyleBackColor = true;
         this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
         // 
         // mHelpButton
         // 
         __resourceManager.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.UseVisualStyleBackColor = true;
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // mPowerOnButton
         // 
         __resourceManager.ApplyResources(this.mPowerOnButton, "mPowerOnButton");
         this.mPowerOnButton.Name = "mPowerOnButton";
         this.mPowerOnButton.UseVisualStyleBackColor = true;
         this.mPowerOnButton.Click += new System.EventHandler(this.mPowerOnButton_Click);
         // 
         // staticPriorityLabel
         // 
         __resourceManager.ApplyResources(this.staticPriorityLabel, "staticPriorityLabel");
         this.staticPriorityLabel.Name = "staticPriorityLabel";
         // 
         // staticRecommendationLabel
         // 
         __resourceManager.ApplyResources(this.staticRecommendationLabel, "staticRecommendationLabel");
         this.staticRecommendationLabel.Name = "staticRecommendationLabel";
         // 
         // staticExplanationLabel
         // 
         __resourceManager.ApplyResources(this.staticExplanationLabel, "staticExplanationLabel");
         this.staticExplanationLabel.Name = "staticExplanationLabel";
         // 
         // staticReasonLabel
         // 
         __resourceManager.ApplyResources(this.staticReasonLabel, "staticReasonLabel");
         this.staticReasonLabel.Name = "staticReasonLabel";
         // 
         // mRecommendationTable
         // 
         __resourceManager.ApplyResources(this.mRecommendationTable, "mRecommendationTable");
         this.mRecommendationTable.BackColor = System.Drawing.Color.White;
         this.mRecommendationTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.mRecommendationTable.MinimumSize = new System.Drawing.Size(583, 100);
         this.mRecommendationTable.Name = "mRecommendationTable";
         this.mRecommendationTable.SingleSelect = true;
         // 
         // PickHostRecommendationForVM
         // 
         __resourceManager.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.staticReasonLabel);
         this.Controls.Add(this.staticRecommendationLabel);
         this.Controls.Add(this.staticPriorityLabel);
         this.Controls.Add(this.staticExplanationLabel);
         this.Controls.Add(this.mPowerOnButton);
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.mCancelButton);
         this.Controls.Add(this.mRecommendationTable);
         this.MaximizeBox = false;
         this.Name = "PickHostRecommendationForVM";
         this.ResumeLayout(false);
      }

      #endregion
   }
}
