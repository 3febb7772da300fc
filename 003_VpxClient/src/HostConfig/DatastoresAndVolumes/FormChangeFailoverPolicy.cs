/*
 * Lets the user pick one of three multipath policies for a logical unit and sends the choice to
 * the host storage system. SetData must be called before the dialog is used. It stores the storage
 * system and unit, fills each radio button and label from the shared description helper, and
 * checks the button that matches the unit's current policy. The ApplyChanges override builds a
 * policy object from the checked button and submits it only when IsDirty finds that the selection
 * differs from the current policy.
 */
namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   using System;
   using System.Windows.Forms;
   using VpxClient.Common.Util;
   using VpxClient.Common.Localization;

   /// <summary>
   /// Dialog for changing the path selection policy of a LUN.
   /// </summary>
   public class FormChangeFailoverPolicy : FormPropertiesBase
   {
      /// <summary>
      /// These codes are compared against the unit's Policy string, passed to the description
      /// helper and sent back in the new policy; a unit whose policy matches none of them hits the
      /// assertion in SetData and has no button checked.
      /// </summary>
      private const string FIXED_PATH = "fixed";
      private const string MOST_RECENTLY_USED_PATH = "mru";
      private const string ROUND_ROBIN = "rr";

      private System.Windows.Forms.GroupBox PolicyGroupBox;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label mLabelMru;
      private System.Windows.Forms.RadioButton mRadioButtonMru;
      private System.Windows.Forms.Label mLabelFixed;
      private System.Windows.Forms.RadioButton mRadioButtonFixed;
      private Vmomi.Host.StorageSystem mStorageSystem;
      private string mLunId;
      private Vmomi.Host.MultipathInfo.LogicalUnit mLu;
      private System.Windows.Forms.Label mLabelRR;
      private System.Windows.Forms.RadioButton mRadioButtonRR;

      /// <summary>
      /// Constructor
      /// </summary>
      public FormChangeFailoverPolicy()
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
         mHelpID = 1188;
      }

      /// <summary>
      /// Set the storage system and the logical unit whose policy is edited.
      /// </summary>
      /// <param name="storageSystem">Storage system of the host.</param>
      /// <param name="lunId">LUN identifier shown in the title.</param>
      /// <param name="lu">Logical unit.</param>
      public void SetData(Vmomi.Host.StorageSystem storageSystem, string lunId, Vmomi.Host.MultipathInfo.LogicalUnit lu)
      {
         mStorageSystem = storageSystem;
         mLunId = lunId;
         mLu = lu;

         this.Text = string.Format(Resource.GetString("DatastoresAndVolumes.FormChangeFailoverPolicy.SelectionPolicy"), mLunId);

         // Both strings are passed by ref to each of the three helper calls, and the values left
         // after each call are copied straight into that option's controls.
         string buttonText = "";
         string description = "";
         Util.GetMultiPathInfoDescription(FIXED_PATH, ref buttonText, ref description);
         mRadioButtonFixed.Text = buttonText;
         mLabelFixed.Text = description;

         Util.GetMultiPathInfoDescription(MOST_RECENTLY_USED_PATH, ref buttonText, ref description);
         mRadioButtonMru.Text = buttonText;
         mLabelMru.Text = description;

         Util.GetMultiPathInfoDescription(ROUND_ROBIN, ref buttonText, ref description);
         mRadioButtonRR.Text = buttonText + " " + Resource.GetString("Experimental");
         mLabelRR.Text = description;

         if (lu.Policy.Policy == FIXED_PATH) mRadioButtonFixed.Checked = true;
         else if (lu.Policy.Policy == MOST_RECENTLY_USED_PATH) mRadioButtonMru.Checked = true;
         else if (lu.Policy.Policy == ROUND_ROBIN) mRadioButtonRR.Checked = true;
         else VpxDebug.Assert(false, "Unknown MultipathInfo.Policy");
      }

      protected override void ApplyChanges()
      {
         try
         {
            // An early return means nothing reaches the storage system when the selection is
            // unchanged; an unrecognised current policy also counts as unchanged.
            if (!IsDirty())
            {
               return;
            }

            Vmomi.Host.MultipathInfo.LogicalUnitPolicy lup;

            if (mRadioButtonFixed.Checked == true)
            {
               // A fixed policy carries a preferred path, taken from the unit's first path, so the
               // unit needs at least one path; any exception from this is caught below.
               lup = Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy.NewInstance();
               ((Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy)lup).Prefer = mLu.Path[0].Name;
            }
            else
            {
               lup = Vmomi.Host.MultipathInfo.LogicalUnitPolicy.NewInstance();
            }

            // The policy string is set in a separate pass from choosing the object type, so both
            // kinds of policy object get their code here.
            if (mRadioButtonFixed.Checked == true)
            {
               lup.Policy = FIXED_PATH;
            }
            else if (mRadioButtonMru.Checked == true)
            {
               lup.Policy = MOST_RECENTLY_USED_PATH;
            }
            else if (mRadioButtonRR.Checked == true)
            {
               lup.Policy = ROUND_ROBIN;
            }

            // The unit's Id identifies the unit for the update, not the mLunId string used for the
            // title.
            mStorageSystem.SetMultipathLunPolicy(mLu.Id, lup);
         }
         catch (System.Exception e)
         {
            // Failures are shown in a dialog and not rethrown, so the caller gets no error back.
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Check whether the selected policy differs from the current one.
      /// </summary>
      /// <returns>True - if dirty otherwise returns false.</returns>
      private bool IsDirty()
      {
         // Change the policy if the current LUN policy differs from the user's selection.
         if ((mLu.Policy.Policy == FIXED_PATH && !mRadioButtonFixed.Checked)
             || (mLu.Policy.Policy == MOST_RECENTLY_USED_PATH && !mRadioButtonMru.Checked)
             || (mLu.Policy.Policy == ROUND_ROBIN && !mRadioButtonRR.Checked))
         {
            // Example: if the current policy is "mru" and Fixed is checked, the second clause is
            // true and the change is applied.
            return true;
         }

         return false;
      }


      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the group box with its three radio button and label pairs and applies their
      /// localized text and layout from resources. Radio buttons that share one group box exclude
      /// each other, so only one policy can be checked at a time.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeFailoverPolicy));
         this.PolicyGroupBox = new System.Windows.Forms.GroupBox();
         this.mLabelRR = new System.Windows.Forms.Label();
         this.mRadioButtonRR = new System.Windows.Forms.RadioButton();
         this.mLabelMru = new System.Windows.Forms.Label();
         this.mRadioButtonMru = new System.Windows.Forms.RadioButton();
         this.mLabelFixed = new System.Windows.Forms.Label();
         this.mRadioButtonFixed = new System.Windows.Forms.RadioButton();
         this.PolicyGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // PolicyGroupBox
         // 
         this.PolicyGroupBox.Controls.Add(this.mLabelRR);
         this.PolicyGroupBox.Controls.Add(this.mRadioButtonRR);
         this.PolicyGroupBox.Controls.Add(this.mLabelMru);
         this.PolicyGroupBox.Controls.Add(this.mRadioButtonMru);
         this.PolicyGroupBox.Controls.Add(this.mLabelFixed);
         this.PolicyGroupBox.Controls.Add(this.mRadioButtonFixed);
         resources.ApplyResources(this.PolicyGroupBox, "PolicyGroupBox");
         this.PolicyGroupBox.Name = "PolicyGroupBox";
         this.PolicyGroupBox.TabStop = false;
         // 
         // mLabelRR
         // 
         resources.ApplyResources(this.mLabelRR, "mLabelRR");
         this.mLabelRR.Name = "mLabelRR";
         // 
         // mRadioButtonRR
         // 
         resources.ApplyResources(this.mRadioButtonRR, "mRadioButtonRR");
         this.mRadioButtonRR.Name = "mRadioButtonRR";
         // 
         // mLabelMru
         // 
         resources.ApplyResources(this.mLabelMru, "mLabelMru");
         this.mLabelMru.Name = "mLabelMru";
         // 
         // mRadioButtonMru
         // 
         resources.ApplyResources(this.mRadioButtonMru, "mRadioButtonMru");
         this.mRadioButtonMru.Name = "mRadioButtonMru";
         // 
         // mLabelFixed
         // 
         resources.ApplyResources(this.mLabelFixed, "mLabelFixed");
         this.mLabelFixed.Name = "mLabelFixed";
         // 
         // mRadioButtonFixed
         // 
         resources.ApplyResources(this.mRadioButtonFixed, "mRadioButtonFixed");
         this.mRadioButtonFixed.Name = "mRadioButtonFixed";
         this.mRadioButtonFixed.Tag = "";
         // 
         // FormChangeFailoverPolicy
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.PolicyGroupBox);
         this.Name = "FormChangeFailoverPolicy";
         this.Controls.SetChildIndex(this.PolicyGroupBox, 0);
         this.PolicyGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
