/*
 * A dialog that lets the user enable or disable one multipath storage path and, when the logical
 * unit uses a fixed policy, mark that path as preferred. The caller must call SetData before the
 * dialog is used; it stores the storage system, logical unit, path and active-path count in fields
 * and sets up the controls from them. ApplyChanges later reads the controls and calls the storage
 * system in a set order: disable first, then the preferred-path policy, then enable.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Util;
using VpxClientCommon.Util;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public class FormChangePathState : VpxClient.Common.Util.FormPropertiesBase
   {
      public FormChangePathState()
      {
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      public void SetData(Vmomi.Host.StorageSystem storageSystem, int numActive, string lunId, Vmomi.Host.MultipathInfo.LogicalUnit lu, 
                                                                Vmomi.Host.MultipathInfo.Path path)
      {
         // The title is the path name followed by a localized suffix.
         this.Text = path.Name + " " + Common.Localization.Resource.GetString("HostConfig.Datastores.ChangePathState");   
        
         mStorageSystem = storageSystem;
         mLunId = lunId;
         mPath = path;
         mLu = lu;
         mNumActive = numActive;
         mHelpID = 1188;

         // The checkbox starts checked only when the policy string is "fixed" and this path is
         // already the preferred one.
         if (mLu.Policy.Policy == "fixed")
         {
            Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy fixedPolicy = mLu.Policy as Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy;
            if(fixedPolicy.Prefer == mPath.Name)
            {
               mCheckBoxPreferred.Checked = true;
            }
         }
         else
         {
            mCheckBoxPreferred.Enabled = false;
         }

         Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy preferPolicy = mLu.Policy as Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy;
         // This second pass narrows when the checkbox is enabled. It is disabled for a non-fixed
         // policy, a disabled path, or a path that is already preferred. It is also disabled when
         // fewer than two paths are active and this path is not preferred. For example, with
         // mNumActive 1, path "B" and Prefer "A", it is disabled.
         if ((preferPolicy == null) || ((mNumActive < 2) && (preferPolicy.Prefer != mPath.Name)) || (mPath.PathState == TypeOps.ServerGivenEnumName(Vmomi.Host.MultipathInfo.PathState.disabled)) || 
                     (preferPolicy.Prefer == mPath.Name))
         {
            mCheckBoxPreferred.Enabled = false;
         }

         // The radio buttons start out showing the path's current state.
         if (mPath.PathState == TypeOps.ServerGivenEnumName(Vmomi.Host.MultipathInfo.PathState.disabled))
         {
            mRadioButtonDisabled.Checked = true;
         }
         else
         {
            mRadioButtonEnabled.Checked = true;
         }
      }

      protected override void ApplyChanges()
      {
         try
         {
            if (mRadioButtonDisabled.Checked)
            {
               bool	CheckState = false;
               // With fewer than two active paths, disabling is refused when this path appears
               // active in the logical unit's list, or when it is standby. The early return then
               // skips the preferred and enable steps as well, so no call reaches the storage
               // system.
               if (mNumActive < 2)
               {
                  for(int LUN = 0; LUN < mLu.Path.Count; ++LUN)
                  {
                     if ((mLu.Path[LUN].Name == mPath.Name && mPath.PathState == "active") || mPath.PathState == "standby")
                     {
                        CheckState = true;
                        break;
                     }
                  }

                  if (CheckState)
                  {
                     Dialogs.ShowError(Common.Localization.Resource.GetString("DatastoresAndVolumes.FormChangePathState.ActivePathCannotDisabled"), Common.Localization.Resource.GetString("Common.Util.Error"));
                     return;
                  }
               }
               mStorageSystem.DisableMultipathPath(mPath.Name);
            }

            if (mCheckBoxPreferred.Checked)
            {
               Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy fixedPolicy = mLu.Policy as Vmomi.Host.MultipathInfo.FixedLogicalUnitPolicy;
               fixedPolicy.Prefer = mPath.Name;
               mStorageSystem.SetMultipathLunPolicy(mLu.Id, mLu.Policy);
            }

            if (mRadioButtonEnabled.Checked)
            {
               mStorageSystem.EnableMultipathPath(mPath.Name);
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormChangePathState));
			this.PreferenceGroupBox = new System.Windows.Forms.GroupBox();
			this.staticPreferredDetails = new System.Windows.Forms.Label();
			this.mCheckBoxPreferred = new System.Windows.Forms.CheckBox();
			this.StateGroupBox = new System.Windows.Forms.GroupBox();
			this.staticDisabledDetails = new System.Windows.Forms.Label();
			this.mRadioButtonDisabled = new System.Windows.Forms.RadioButton();
			this.staticIdleDetails = new System.Windows.Forms.Label();
			this.mRadioButtonEnabled = new System.Windows.Forms.RadioButton();
			this.PreferenceGroupBox.SuspendLayout();
			this.StateGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// PreferenceGroupBox
			// 
			this.PreferenceGroupBox.AccessibleDescription = resources.GetString("PreferenceGroupBox.AccessibleDescription");
			this.PreferenceGroupBox.AccessibleName = resources.GetString("PreferenceGroupBox.AccessibleName");
			this.PreferenceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PreferenceGroupBox.Anchor")));
			this.PreferenceGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PreferenceGroupBox.BackgroundImage")));
			this.PreferenceGroupBox.Controls.Add(this.staticPreferredDetails);
			this.PreferenceGroupBox.Controls.Add(this.mCheckBoxPreferred);
			this.PreferenceGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PreferenceGroupBox.Dock")));
			this.PreferenceGroupBox.Enabled = ((bool)(resources.GetObject("PreferenceGroupBox.Enabled")));
			this.PreferenceGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("PreferenceGroupBox.Font")));
			this.PreferenceGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PreferenceGroupBox.ImeMode")));
			this.PreferenceGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("PreferenceGroupBox.Location")));
			this.PreferenceGroupBox.Name = "PreferenceGroupBox";
			this.PreferenceGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PreferenceGroupBox.RightToLeft")));
			this.PreferenceGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("PreferenceGroupBox.Size")));
			this.PreferenceGroupBox.TabIndex = ((int)(resources.GetObject("PreferenceGroupBox.TabIndex")));
			this.PreferenceGroupBox.TabStop = false;
			this.PreferenceGroupBox.Text = resources.GetString("PreferenceGroupBox.Text");
			this.PreferenceGroupBox.Visible = ((bool)(resources.GetObject("PreferenceGroupBox.Visible")));
			// 
			// staticPreferredDetails
			// 
			this.staticPreferredDetails.AccessibleDescription = resources.GetString("staticPreferredDetails.AccessibleDescription");
			this.staticPreferredDetails.AccessibleName = resources.GetString("staticPreferredDetails.AccessibleName");
			this.staticPreferredDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticPreferredDetails.Anchor")));
			this.staticPreferredDetails.AutoSize = ((bool)(resources.GetObject("staticPreferredDetails.AutoSize")));
			this.staticPreferredDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticPreferredDetails.Dock")));
			this.staticPreferredDetails.Enabled = ((bool)(resources.GetObject("staticPreferredDetails.Enabled")));
			this.staticPreferredDetails.Font = ((System.Drawing.Font)(resources.GetObject("staticPreferredDetails.Font")));
			this.staticPreferredDetails.Image = ((System.Drawing.Image)(resources.GetObject("staticPreferredDetails.Image")));
			this.staticPreferredDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPreferredDetails.ImageAlign")));
			this.staticPreferredDetails.ImageIndex = ((int)(resources.GetObject("staticPreferredDetails.ImageIndex")));
			this.staticPreferredDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticPreferredDetails.ImeMode")));
			this.staticPreferredDetails.Location = ((System.Drawing.Point)(resources.GetObject("staticPreferredDetails.Location")));
			this.staticPreferredDetails.Name = "staticPreferredDetails";
			this.staticPreferredDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticPreferredDetails.RightToLeft")));
			this.staticPreferredDetails.Size = ((System.Drawing.Size)(resources.GetObject("staticPreferredDetails.Size")));
			this.staticPreferredDetails.TabIndex = ((int)(resources.GetObject("staticPreferredDetails.TabIndex")));
			this.staticPreferredDetails.Text = resources.GetString("staticPreferredDetails.Text");
			this.staticPreferredDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPreferredDetails.TextAlign")));
			this.staticPreferredDetails.Visible = ((bool)(resources.GetObject("staticPreferredDetails.Visible")));
			// 
			// mCheckBoxPreferred
			// 
			this.mCheckBoxPreferred.AccessibleDescription = resources.GetString("mCheckBoxPreferred.AccessibleDescription");
			this.mCheckBoxPreferred.AccessibleName = resources.GetString("mCheckBoxPreferred.AccessibleName");
			this.mCheckBoxPreferred.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxPreferred.Anchor")));
			this.mCheckBoxPreferred.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxPreferred.Appearance")));
			this.mCheckBoxPreferred.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxPreferred.BackgroundImage")));
			this.mCheckBoxPreferred.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxPreferred.CheckAlign")));
			this.mCheckBoxPreferred.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxPreferred.Dock")));
			this.mCheckBoxPreferred.Enabled = ((bool)(resources.GetObject("mCheckBoxPreferred.Enabled")));
			this.mCheckBoxPreferred.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxPreferred.FlatStyle")));
			this.mCheckBoxPreferred.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxPreferred.Font")));
			this.mCheckBoxPreferred.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxPreferred.Image")));
			this.mCheckBoxPreferred.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxPreferred.ImageAlign")));
			this.mCheckBoxPreferred.ImageIndex = ((int)(resources.GetObject("mCheckBoxPreferred.ImageIndex")));
			this.mCheckBoxPreferred.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxPreferred.ImeMode")));
			this.mCheckBoxPreferred.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxPreferred.Location")));
			this.mCheckBoxPreferred.Name = "mCheckBoxPreferred";
			this.mCheckBoxPreferred.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxPreferred.RightToLeft")));
			this.mCheckBoxPreferred.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxPreferred.Size")));
			this.mCheckBoxPreferred.TabIndex = ((int)(resources.GetObject("mCheckBoxPreferred.TabIndex")));
			this.mCheckBoxPreferred.Text = resources.GetString("mCheckBoxPreferred.Text");
			this.mCheckBoxPreferred.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxPreferred.TextAlign")));
			this.mCheckBoxPreferred.Visible = ((bool)(resources.GetObject("mCheckBoxPreferred.Visible")));
			// 
			// StateGroupBox
			// 
			this.StateGroupBox.AccessibleDescription = resources.GetString("StateGroupBox.AccessibleDescription");
			this.StateGroupBox.AccessibleName = resources.GetString("StateGroupBox.AccessibleName");
			this.StateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("StateGroupBox.Anchor")));
			this.StateGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StateGroupBox.BackgroundImage")));
			this.StateGroupBox.Controls.Add(this.staticDisabledDetails);
			this.StateGroupBox.Controls.Add(this.mRadioButtonDisabled);
			this.StateGroupBox.Controls.Add(this.staticIdleDetails);
			this.StateGroupBox.Controls.Add(this.mRadioButtonEnabled);
			this.StateGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("StateGroupBox.Dock")));
			this.StateGroupBox.Enabled = ((bool)(resources.GetObject("StateGroupBox.Enabled")));
			this.StateGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("StateGroupBox.Font")));
			this.StateGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("StateGroupBox.ImeMode")));
			this.StateGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("StateGroupBox.Location")));
			this.StateGroupBox.Name = "StateGroupBox";
			this.StateGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("StateGroupBox.RightToLeft")));
			this.StateGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("StateGroupBox.Size")));
			this.StateGroupBox.TabIndex = ((int)(resources.GetObject("StateGroupBox.TabIndex")));
			this.StateGroupBox.TabStop = false;
			this.StateGroupBox.Text = resources.GetString("StateGroupBox.Text");
			this.StateGroupBox.Visible = ((bool)(resources.GetObject("StateGroupBox.Visible")));
			// 
			// staticDisabledDetails
			// 
			this.staticDisabledDetails.AccessibleDescription = resources.GetString("staticDisabledDetails.AccessibleDescription");
			this.staticDisabledDetails.AccessibleName = resources.GetString("staticDisabledDetails.AccessibleName");
			this.staticDisabledDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDisabledDetails.Anchor")));
			this.staticDisabledDetails.AutoSize = ((bool)(resources.GetObject("staticDisabledDetails.AutoSize")));
			this.staticDisabledDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDisabledDetails.Dock")));
			this.staticDisabledDetails.Enabled = ((bool)(resources.GetObject("staticDisabledDetails.Enabled")));
			this.staticDisabledDetails.Font = ((System.Drawing.Font)(resources.GetObject("staticDisabledDetails.Font")));
			this.staticDisabledDetails.Image = ((System.Drawing.Image)(resources.GetObject("staticDisabledDetails.Image")));
			this.staticDisabledDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDisabledDetails.ImageAlign")));
			this.staticDisabledDetails.ImageIndex = ((int)(resources.GetObject("staticDisabledDetails.ImageIndex")));
			this.staticDisabledDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDisabledDetails.ImeMode")));
			this.staticDisabledDetails.Location = ((System.Drawing.Point)(resources.GetObject("staticDisabledDetails.Location")));
			this.staticDisabledDetails.Name = "staticDisabledDetails";
			this.staticDisabledDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDisabledDetails.RightToLeft")));
			this.staticDisabledDetails.Size = ((System.Drawing.Size)(resources.GetObject("staticDisabledDetails.Size")));
			this.staticDisabledDetails.TabIndex = ((int)(resources.GetObject("staticDisabledDetails.TabIndex")));
			this.staticDisabledDetails.Text = resources.GetString("staticDisabledDetails.Text");
			this.staticDisabledDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDisabledDetails.TextAlign")));
			this.staticDisabledDetails.Visible = ((bool)(resources.GetObject("staticDisabledDetails.Visible")));
			// 
			// mRadioButtonDisabled
			// 
			this.mRadioButtonDisabled.AccessibleDescription = resources.GetString("mRadioButtonDisabled.AccessibleDescription");
			this.mRadioButtonDisabled.AccessibleName = resources.GetString("mRadioButtonDisabled.AccessibleName");
			this.mRadioButtonDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonDisabled.Anchor")));
			this.mRadioButtonDisabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonDisabled.Appearance")));
			this.mRadioButtonDisabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonDisabled.BackgroundImage")));
			this.mRadioButtonDisabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonDisabled.CheckAlign")));
			this.mRadioButtonDisabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonDisabled.Dock")));
			this.mRadioButtonDisabled.Enabled = ((bool)(resources.GetObject("mRadioButtonDisabled.Enabled")));
			this.mRadioButtonDisabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonDisabled.FlatStyle")));
			this.mRadioButtonDisabled.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonDisabled.Font")));
			this.mRadioButtonDisabled.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonDisabled.Image")));
			this.mRadioButtonDisabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonDisabled.ImageAlign")));
			this.mRadioButtonDisabled.ImageIndex = ((int)(resources.GetObject("mRadioButtonDisabled.ImageIndex")));
			this.mRadioButtonDisabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonDisabled.ImeMode")));
			this.mRadioButtonDisabled.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonDisabled.Location")));
			this.mRadioButtonDisabled.Name = "mRadioButtonDisabled";
			this.mRadioButtonDisabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonDisabled.RightToLeft")));
			this.mRadioButtonDisabled.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonDisabled.Size")));
			this.mRadioButtonDisabled.TabIndex = ((int)(resources.GetObject("mRadioButtonDisabled.TabIndex")));
			this.mRadioButtonDisabled.Text = resources.GetString("mRadioButtonDisabled.Text");
			this.mRadioButtonDisabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonDisabled.TextAlign")));
			this.mRadioButtonDisabled.Visible = ((bool)(resources.GetObject("mRadioButtonDisabled.Visible")));
			// 
			// staticIdleDetails
			// 
			this.staticIdleDetails.AccessibleDescription = resources.GetString("staticIdleDetails.AccessibleDescription");
			this.staticIdleDetails.AccessibleName = resources.GetString("staticIdleDetails.AccessibleName");
			this.staticIdleDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticIdleDetails.Anchor")));
			this.staticIdleDetails.AutoSize = ((bool)(resources.GetObject("staticIdleDetails.AutoSize")));
			this.staticIdleDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticIdleDetails.Dock")));
			this.staticIdleDetails.Enabled = ((bool)(resources.GetObject("staticIdleDetails.Enabled")));
			this.staticIdleDetails.Font = ((System.Drawing.Font)(resources.GetObject("staticIdleDetails.Font")));
			this.staticIdleDetails.Image = ((System.Drawing.Image)(resources.GetObject("staticIdleDetails.Image")));
			this.staticIdleDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIdleDetails.ImageAlign")));
			this.staticIdleDetails.ImageIndex = ((int)(resources.GetObject("staticIdleDetails.ImageIndex")));
			this.staticIdleDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticIdleDetails.ImeMode")));
			this.staticIdleDetails.Location = ((System.Drawing.Point)(resources.GetObject("staticIdleDetails.Location")));
			this.staticIdleDetails.Name = "staticIdleDetails";
			this.staticIdleDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticIdleDetails.RightToLeft")));
			this.staticIdleDetails.Size = ((System.Drawing.Size)(resources.GetObject("staticIdleDetails.Size")));
			this.staticIdleDetails.TabIndex = ((int)(resources.GetObject("staticIdleDetails.TabIndex")));
			this.staticIdleDetails.Text = resources.GetString("staticIdleDetails.Text");
			this.staticIdleDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIdleDetails.TextAlign")));
			this.staticIdleDetails.Visible = ((bool)(resources.GetObject("staticIdleDetails.Visible")));
			// 
			// mRadioButtonEnabled
			// 
			this.mRadioButtonEnabled.AccessibleDescription = resources.GetString("mRadioButtonEnabled.AccessibleDescription");
			this.mRadioButtonEnabled.AccessibleName = resources.GetString("mRadioButtonEnabled.AccessibleName");
			this.mRadioButtonEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonEnabled.Anchor")));
			this.mRadioButtonEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonEnabled.Appearance")));
			this.mRadioButtonEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonEnabled.BackgroundImage")));
			this.mRadioButtonEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonEnabled.CheckAlign")));
			this.mRadioButtonEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonEnabled.Dock")));
			this.mRadioButtonEnabled.Enabled = ((bool)(resources.GetObject("mRadioButtonEnabled.Enabled")));
			this.mRadioButtonEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonEnabled.FlatStyle")));
			this.mRadioButtonEnabled.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonEnabled.Font")));
			this.mRadioButtonEnabled.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonEnabled.Image")));
			this.mRadioButtonEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonEnabled.ImageAlign")));
			this.mRadioButtonEnabled.ImageIndex = ((int)(resources.GetObject("mRadioButtonEnabled.ImageIndex")));
			this.mRadioButtonEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonEnabled.ImeMode")));
			this.mRadioButtonEnabled.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonEnabled.Location")));
			this.mRadioButtonEnabled.Name = "mRadioButtonEnabled";
			this.mRadioButtonEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonEnabled.RightToLeft")));
			this.mRadioButtonEnabled.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonEnabled.Size")));
			this.mRadioButtonEnabled.TabIndex = ((int)(resources.GetObject("mRadioButtonEnabled.TabIndex")));
			this.mRadioButtonEnabled.Text = resources.GetString("mRadioButtonEnabled.Text");
			this.mRadioButtonEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonEnabled.TextAlign")));
			this.mRadioButtonEnabled.Visible = ((bool)(resources.GetObject("mRadioButtonEnabled.Visible")));
			// 
			// FormChangePathState
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.StateGroupBox);
			this.Controls.Add(this.PreferenceGroupBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FormChangePathState";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.PreferenceGroupBox, 0);
			this.Controls.SetChildIndex(this.StateGroupBox, 0);
			this.PreferenceGroupBox.ResumeLayout(false);
			this.StateGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The fields below the designer controls are filled by SetData and read by ApplyChanges.
		/// </summary>
		private Vmomi.Host.StorageSystem mStorageSystem;
		private string mLunId;
		private Vmomi.Host.MultipathInfo.Path mPath;

		private System.Windows.Forms.GroupBox PreferenceGroupBox;
		private System.Windows.Forms.Label staticPreferredDetails;
		private System.Windows.Forms.GroupBox StateGroupBox;
		private System.Windows.Forms.Label staticIdleDetails;
		private System.Windows.Forms.Label staticDisabledDetails;
		private System.Windows.Forms.CheckBox mCheckBoxPreferred;
		private System.Windows.Forms.RadioButton mRadioButtonDisabled;
		private System.Windows.Forms.RadioButton mRadioButtonEnabled;
		private System.ComponentModel.IContainer components;
		private Vmomi.Host.MultipathInfo.LogicalUnit mLu;
		private int mNumActive;
   }
}
