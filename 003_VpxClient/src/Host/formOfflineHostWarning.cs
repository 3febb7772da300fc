/*
 * Confirms putting hosts into standby or maintenance mode and lets the caller read whether
 * powered-off VMs should be evacuated. The constructor sets the caption and help text for the
 * operation type. It then hides and unchecks the evacuate checkbox when the setting cannot apply,
 * and finally moves the checkbox and grows the form to fit the help text. These steps must run in
 * this order because the layout step measures the label after its text is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vmomi;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using static VpxClient.Common.UiCommands.HostSystem;
using VpxClient.Common.Util;

namespace VpxClient.Host
{
   /// <summary>
   /// This is form for warning about offlining hosts(standby, maintenance mode)
   /// </summary>
   public class FormOfflineHostWarning : System.Windows.Forms.Form
   {
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Label mLabelHelp;
      private System.Windows.Forms.CheckBox mCheckboxEvacuateOffVMs;
      private System.Windows.Forms.Button mButtonCancel;
      /// <summary>
      /// The OK button returns DialogResult.Yes, not OK, and Cancel returns DialogResult.Cancel.
      /// </summary>
      private System.Windows.Forms.Button mButtonOk;


      /// <summary>
      /// The parameterless form keeps the resource text and leaves the checkbox visible and
      /// checked.
      /// </summary>
      public FormOfflineHostWarning()
      {
         InitializeComponent();
      }

      public FormOfflineHostWarning(OfflineType opType, ArrayList hosts)
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);

         //Set text for operation type
         SetTextForOpType(opType);
         //Sets the visiblity of evacuate off vm checkbox
         SetCheckboxVisibility(hosts);

         AdjustLayout();
      }


      private void AdjustLayout()
      {
         //If the label text exceeds 2 lines adjust the coordinates for the evacuate offVM lable
         int labelOfsset  = mLabelHelp.Bottom + 8 - mCheckboxEvacuateOffVMs.Top;
         mCheckboxEvacuateOffVMs.Top += labelOfsset;
         Height  += labelOfsset;
      }

      public bool EvacuateOffVMs
      {
         get
         {
            // Because a hidden checkbox is also unchecked, this reads false whenever the option
            // does not apply.
            return mCheckboxEvacuateOffVMs.Checked;
         }
      }

      private void SetTextForOpType(OfflineType opType)
      {
         switch (opType)
         {
            case OfflineType.Standby:
               mLabelHelp.Text = Resource.GetString("VpxClient.Host.FormOfflineHostWarning.HostStandbyMode");
               this.Text = Resource.GetString("VpxClient.Host.FormOfflineHostWarning.HostStandbyMode.Caption");
               break;
            case OfflineType.MaintenanceMode:
               mLabelHelp.Text = Resource.GetString("VpxClient.Host.FormOfflineHostWarning.HostMaintenanceMode");
               this.Text = Resource.GetString("VpxClient.Host.FormOfflineHostWarning.HostMaintenanceMode.Caption");
               break;
            // Any other type keeps the designer text.
            default:
               break;
         }
      }

      private void SetCheckboxVisibility(ArrayList hosts)
      {
         // If we are connected directly to a host the checkbox for evacuating VMS should not be visible

         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            mCheckboxEvacuateOffVMs.Visible = false;
            mCheckboxEvacuateOffVMs.Checked = false;
            return;
         }

         // A host outside a cluster is selected as its compute resource.
         foreach (VirtualInfrastructure.ManagedObject entity in hosts)
         {
            HostSystem host = (HostSystem)Helper.ContainedHostIfNonClusterCompRes(entity);
            ComputeResource cr = Globals.Vmomi.Service.Inventory.ComputeResourceFor[host];

            // hosts.Count is the total selection, not the count per cluster. For example, a
            // cluster of 3 hosts with 3 hosts selected gives 0, which hides the checkbox. One
            // failing host is enough to hide it.
            if ((!(cr is ClusterComputeResource)) || (cr.GetHost().Count - hosts.Count < 1))
            {
               mCheckboxEvacuateOffVMs.Visible = false;
               mCheckboxEvacuateOffVMs.Checked = false;
               return;
            }
         }
      }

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
      /// <summary>
      /// This method is used by Windows Form designer. 
      /// Dont Modify The method using the normal code editor. Modification would cause the designer to be unloadable
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOfflineHostWarning));
         this.mLabelHelp = new System.Windows.Forms.Label();
         this.mCheckboxEvacuateOffVMs = new System.Windows.Forms.CheckBox();
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.mButtonOk = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mLabelHelp
         // 
         resources.ApplyResources(this.mLabelHelp, "mLabelHelp");
         this.mLabelHelp.MaximumSize = new System.Drawing.Size(438, 0);
         this.mLabelHelp.Name = "mLabelHelp";
         // 
         // mCheckboxEvacuateOffVMs
         // 
         resources.ApplyResources(this.mCheckboxEvacuateOffVMs, "mCheckboxEvacuateOffVMs");
         this.mCheckboxEvacuateOffVMs.Checked = true;
         this.mCheckboxEvacuateOffVMs.CheckState = System.Windows.Forms.CheckState.Checked;
         this.mCheckboxEvacuateOffVMs.Name = "mCheckboxEvacuateOffVMs";
         this.mCheckboxEvacuateOffVMs.UseVisualStyleBackColor = true;
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.UseVisualStyleBackColor = true;
         // 
         // mButtonOk
         // 
         resources.ApplyResources(this.mButtonOk, "mButtonOk");
         this.mButtonOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.mButtonOk.Name = "mButtonOk";
         this.mButtonOk.UseVisualStyleBackColor = true;
         // 
         // FormOfflineHostWarning
         // 
         this.AcceptButton = this.mButtonOk;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mButtonCancel;
         this.Controls.Add(this.mButtonOk);
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mCheckboxEvacuateOffVMs);
         this.Controls.Add(this.mLabelHelp);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.Name = "FormOfflineHostWarning";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion 
   }
}
