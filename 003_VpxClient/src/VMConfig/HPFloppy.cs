/*
 * Provides the configuration-editor page for a virtual floppy drive and maps its radio buttons
 * onto the drive's backing. ScanOptions records which backings the environment offers, and
 * CheckDeviceStatus and EnableItems use that record to reject or disable the rest. Activate fills
 * the controls from the device's current backing. After that, the radio and combo handlers call
 * UpdateBacking to rewrite the backing and the pending file operation. Deactivate validates the
 * chosen file or host device before the page may be left. The inherited mIsActivated flag keeps
 * the handlers idle while Activate is loading the controls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Vmomi.Vm.Device;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClientCommon.DatastoreBrowserClient;
using VpxClientCommon.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// radClient selects RemoteDeviceBackingInfo and radHost selects DeviceBackingInfo. Both file
   /// radios select ImageBackingInfo, and they differ only in whether the device's file operation
   /// is create.
   /// </summary>
   public class HPFloppy : HPRemovableDevice
   {
      private System.Windows.Forms.GroupBox mConnGroup;
      private System.Windows.Forms.RadioButton radHost;
      private System.Windows.Forms.RadioButton radClient;
      private System.Windows.Forms.ComboBox cmbDevice;
      private System.Windows.Forms.RadioButton radFileExisting;
      private System.Windows.Forms.TextBox txtPathExisting;
      private System.Windows.Forms.Button btnBrowseExisting;
      private System.Windows.Forms.RadioButton radFileNew;
      private System.Windows.Forms.TextBox txtPathNew;
      private System.Windows.Forms.Button btnBrowseNew;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Filled by ScanOptions; a null backing option means the environment does not offer that
      /// backing, and the matching radio button is disabled.
      /// </summary>
      protected Vmomi.Vm.Device.VirtualFloppyOption mOption;
      protected Vmomi.Vm.Device.VirtualFloppyOption.ImageBackingOption mOptFile;
      protected Vmomi.Vm.Device.VirtualFloppyOption.DeviceBackingOption mOptDev;
      protected Vmomi.Vm.Device.VirtualFloppyOption.RemoteDeviceBackingOption mOptRem;

      private System.Windows.Forms.Label mLblClientText;

      /// <summary>
      /// mNoDevicesMsg fills an otherwise empty host list; mSeparator is inserted above a device
      /// name that the target does not list.
      /// </summary>
      protected string mNoDevicesMsg;
      protected string mSeparator;

      // Bool flag to enable or disable closing the dialog
      // during any Datastore Search File call.
      private bool mDataStoreSearchCallInOperation = false;

      /// <summary>
      /// Builds the controls only; the message strings and help id are set only by the ConfigEditor
      /// constructor.
      /// </summary>
      public HPFloppy()
      {
         InitializeComponent();
      }

      public HPFloppy(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mNoDevicesMsg = Resource.GetString("CfgEdit.HPFloppy.NoDevices");
         mSeparator = Resource.GetString("CfgEdit.HPFloppy.Separator");
         mHelpID = 1090;
      }

      public override bool HandlesDevice(Vmomi.Vm.Device.VirtualDevice dev)
      {
         return dev is Vmomi.Vm.Device.VirtualFloppy;
      }

      public override HardwareRemoveType RemoveType
      {
         get { return HardwareRemoveType.RemoveDelete; }
      }

      public override string NewDeviceName(Vmomi.Vm.Device.VirtualDevice device)
      {
         return Resource.GetString("CfgEdit.HPFloppy.NewLabel");
      }

      // START Implementation of HardwarePageBase

      protected override HardwarePage.OptionsStatus ScanOptions()
      {
         // Cleared first so a rescan never keeps backing options from an earlier option set; if
         // several floppy options or backings of one kind appear, the last one seen wins.
         mOption = null;
         mOptFile = null;
         mOptDev = null;
         mOptRem = null;
         foreach (Vmomi.Vm.Device.VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is Vmomi.Vm.Device.VirtualFloppyOption)
            {
               mOption = (Vmomi.Vm.Device.VirtualFloppyOption)option;
               foreach (Vmomi.Vm.Device.VirtualDeviceOption.BackingOption b in option.BackingOption_)
               {
                  if (b is Vmomi.Vm.Device.VirtualFloppyOption.ImageBackingOption)
                     mOptFile = b as Vmomi.Vm.Device.VirtualFloppyOption.ImageBackingOption;
                  else if (b is Vmomi.Vm.Device.VirtualFloppyOption.DeviceBackingOption)
                     mOptDev = b as Vmomi.Vm.Device.VirtualFloppyOption.DeviceBackingOption;
                  else if (b is Vmomi.Vm.Device.VirtualFloppyOption.RemoteDeviceBackingOption)
                     mOptRem = b as Vmomi.Vm.Device.VirtualFloppyOption.RemoteDeviceBackingOption;
               }
            }
         }

         // With no floppy option at all the page is Invalid and the base checks are skipped.
         if (mOption == null)
         {
            Log.Trace("Floppy: No Option found");
            return OptionsStatus.Invalid;
         }

         return base.ScanOptions();
      }

      protected override HardwarePage.DeviceStatus CheckDeviceStatus()
      {
         Vmomi.Vm.Device.VirtualDevice.BackingInfo backing = mDevice.Backing;

         // A backing kind that the environment lacks makes the device InvalidSetting; any other
         // backing type falls through to the base check.
         if (backing is Vmomi.Vm.Device.VirtualFloppy.ImageBackingInfo && mOptFile == null)
         {
            Log.Trace("Floppy: VM has file backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }
         else if (backing is Vmomi.Vm.Device.VirtualFloppy.DeviceBackingInfo && mOptDev == null)
         {
            Log.Trace("Floppy: VM has device backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }
         else if (backing is Vmomi.Vm.Device.VirtualFloppy.RemoteDeviceBackingInfo && mOptRem == null)
         {
            Log.Trace("Floppy: VM has remote backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }

         return base.CheckDeviceStatus();
      }

      protected override void CheckPrivileges()
      {
         // Only an OK status can be downgraded, so an earlier Invalid or InvalidSetting result is
         // kept.
         if (mStatus != DeviceStatus.OK)
            return;

         if (mCE.Privileges.SetFloppyMedia == false)
            mStatus = DeviceStatus.Underprivileged;
      }

      public override void Activate(object token, Vmomi.Vm.Device.VirtualDevice device)
      {
         base.Activate(token, device);
         // Cleared so that setting Checked and SelectedIndex below fires handlers that do nothing;
         // otherwise UpdateBacking would rewrite the device from half-filled controls.
         mIsActivated = false;

         Align(mConnGroup);

         cmbDevice.Items.Clear();
         foreach (Vmomi.Vm.FloppyInfo info in mCE.Target.Floppy)
            cmbDevice.Items.Add(info.Name);
         // The placeholder guarantees that index 0 exists for the next line.
         if (cmbDevice.Items.Count < 1)
            cmbDevice.Items.Add(mNoDevicesMsg);
         cmbDevice.SelectedIndex = 0;

         if (mDevice.Backing is Vmomi.Vm.Device.VirtualFloppy.RemoteDeviceBackingInfo)
         {
            radClient.Checked = true;
         }
         else if (mDevice.Backing is Vmomi.Vm.Device.VirtualFloppy.ImageBackingInfo)
         {
            Vmomi.Vm.Device.VirtualFloppy.ImageBackingInfo backing = mDevice.Backing as Vmomi.Vm.Device.VirtualFloppy.ImageBackingInfo;
            // An image backing shows as new when the pending file operation is create, and as
            // existing otherwise.
            if (mCE.FileOperationOf(mToken) == Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create)
            {
               radFileNew.Checked = true;
               txtPathNew.Text = backing.FileName;
            }
            else
            {
               radFileExisting.Checked = true;
               txtPathExisting.Text = backing.FileName;
            }
         }
         else
         {
            VpxDebug.Assert(mDevice.Backing is Vmomi.Vm.Device.VirtualFloppy.DeviceBackingInfo);
            Vmomi.Vm.Device.VirtualFloppy.DeviceBackingInfo backing =
                mDevice.Backing as Vmomi.Vm.Device.VirtualFloppy.DeviceBackingInfo;

            radHost.Checked = true;

            int index;
            // Case-insensitive search from the end, so if the list is "A","B" and the backing
            // names "b", index 1 is selected; with no match the loop leaves index at -1.
            for (index = cmbDevice.Items.Count - 1; index >= 0; index--)
            {
               if (string.Compare(cmbDevice.Items[index].ToString(), backing.DeviceName, true) == 0)
               {
                  cmbDevice.SelectedIndex = index;
                  break;
               }
            }

            if (index < 0)  // didn't find it
            {
               // The unlisted name is appended after a separator, e.g. with two host devices the
               // separator lands at 2 and the name at 3, which is selected; Deactivate refuses the
               // separator itself.
               index = cmbDevice.Items.Add(mSeparator);
               index = cmbDevice.Items.Add(backing.DeviceName);
               cmbDevice.SelectedIndex = index;
            }
         }

         // The label text follows the inherited mRemoteConnected state.
         mLblClientText.Text = mRemoteConnected ?
            Resource.GetString("VMConfig.HPFloppy.ToDisconnectDevice") :
            Resource.GetString("VMConfig.HPFloppy.ToConnectDevice");

         EnableItems();

         mCE.SetPageInfo(string.Empty, string.Empty);
         mIsActivated = true;
      }

      protected void EnableItems()
      {
         // Host backing needs both the option and at least one host floppy, so the placeholder
         // entry can never be chosen as a device.
         radHost.Enabled = (mOptDev != null) && (mCE.Target.Floppy.Count > 0);
         radClient.Enabled = (mOptRem != null);
         radFileNew.Enabled = (mOptFile != null);
         radFileExisting.Enabled = (mOptFile != null);

         mLblClientText.Enabled = radClient.Checked;

         // The list is usable only while host backing is both allowed and chosen.
         cmbDevice.Enabled = radHost.Enabled && radHost.Checked;

         txtPathNew.Enabled = radFileNew.Checked;
         btnBrowseNew.Enabled = radFileNew.Checked && mCE.Privileges.BrowseDatastores;
         txtPathExisting.Enabled = radFileExisting.Checked;
         btnBrowseExisting.Enabled = radFileExisting.Checked && mCE.Privileges.BrowseDatastores;

         UpdateConnectionControls();
      }

      protected void UpdateBacking()
      {
         Type typeBacking;
         Boolean bBackingIsNew = false;

         // Works out the backing type the checked radio requires; bBackingIsNew is true only for
         // the new-image radio.
         if (radFileNew.Checked || radFileExisting.Checked)
         {
            typeBacking = typeof(VirtualFloppy.ImageBackingInfo);
            bBackingIsNew = radFileNew.Checked;
         }
         else if (radClient.Checked)
            typeBacking = typeof(VirtualFloppy.RemoteDeviceBackingInfo);
         else
         {
            VpxDebug.Assert(radHost.Checked);
            typeBacking = typeof(VirtualFloppy.DeviceBackingInfo);
         }

         Boolean bDeviceIsNew = (mCE.FileOperationOf(mToken) == Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create);

         // Keeps the file operation in step with the radio buttons. Leaving the new-image choice
         // clears create, and choosing it sets create; both changes mark the device dirty.
         if (bDeviceIsNew && !bBackingIsNew)
         {
            mCE.MarkDirty(mToken);
            mCE.MarkFileOperation(mToken, null);
         }
         else if (bBackingIsNew && !bDeviceIsNew)
         {
            mCE.MarkDirty(mToken);
            mCE.MarkFileOperation(mToken, Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create);
         }

         // Changing the backing kind replaces the backing with a fresh instance, so the previous
         // file name or device name is dropped.
         if (typeBacking != mDevice.Backing.GetType())
         {
            mCE.MarkDirty(mToken);

            Vmomi.Vm.Device.VirtualFloppy.BackingInfo b = (Vmomi.Vm.Device.VirtualFloppy.BackingInfo)ConfigHelpers.NewInstanceOf(typeBacking);
            mDevice.Backing = b;

            if (b is VirtualFloppy.DeviceBackingInfo)
            {
               // Setting default host device.
               VpxDebug.Assert((mCE.Target.Floppy.Count > 0), "Managed to select a new host device backing when no host devices exist");
               // A fresh host backing starts on the first host floppy, and the guard avoids
               // indexing an empty list.
               if (mCE.Target.Floppy.Count > 0)
               {
                  VirtualFloppy.DeviceBackingInfo deviceBackingInfo = b as VirtualFloppy.DeviceBackingInfo;
                  deviceBackingInfo.DeviceName = mCE.Target.Floppy[0].Name;
               }
            }
         }

         // Finally change any settings within this zone

         if (radHost.Checked)
         {
            VirtualFloppy.DeviceBackingInfo backing = mDevice.Backing as VirtualFloppy.DeviceBackingInfo;
            // The Enabled check stops a placeholder or stale combo text from being written as a
            // device name.
            if (radHost.Enabled && backing.DeviceName != cmbDevice.Text)
            {
               backing.DeviceName = cmbDevice.Text;

               mCE.MarkDirty(mToken);
               mCE.UpdateSummary(mToken);
            }
         }
         else if (radClient.Checked)
         {
            // A remote backing has no fields set on this page.
            mCE.UpdateSummary(mToken);
            return; // Nothing more to be done.
         }
         else
         {
            VirtualFloppy.ImageBackingInfo backing = mDevice.Backing as VirtualFloppy.ImageBackingInfo;

            string path;
            if (radFileNew.Checked)
               path = txtPathNew.Text.Trim();
            else
            {
               VpxDebug.Assert(radFileExisting.Checked);
               path = txtPathExisting.Text.Trim();
            }

            // The trimmed path marks the device dirty only when it differs, but the summary is
            // refreshed either way.
            if (path != backing.FileName)
            {
               backing.FileName = path;

               mCE.MarkDirty(mToken);
            }
            mCE.UpdateSummary(mToken);
         }
      }

      public override bool Deactivate()
      {
         // Leaving is refused while a datastore check is still running.
         if (mDataStoreSearchCallInOperation)
            return false;
         if (radFileNew.Checked)
         {
            // A device marked Removed skips the new-image checks, but the summary is still
            // refreshed.
            if (mCE.DeviceOperation(mToken) != DeviceOp.Removed)
            {
               string file = txtPathNew.Text.Trim();
               if (file == string.Empty)
               {
                  Dialogs.ShowError(
                     Resource.GetString("VMConfig.HPFloppy.NewFloppyImageFile"),
                     Resource.GetString("VMConfig.HPFloppy.NewFloppyImage"));

                  return false; // Ignore the tab switch
               }

               // The extension-adjusted name goes straight to the backing and is not copied back
               // into txtPathNew.
               file = ConfigHelpers.EnsureHasExtension(file, ".flp");

               VirtualFloppy.ImageBackingInfo backing = (VirtualFloppy.ImageBackingInfo)
                  mDevice.Backing;
               backing.FileName = file;
            }

            mCE.UpdateSummary(mToken);
         }
         else if (radFileExisting.Checked)
         {
            // An empty existing path is rejected even for a removed device; only the datastore
            // lookup depends on the device operation.
            string file = txtPathExisting.Text.Trim();
            if (file == string.Empty)
            {
               Dialogs.ShowError(
                  Resource.GetString("VMConfig.HPFloppy.FloppyImageFile"),
                  Resource.GetString("VMConfig.HPFloppy.FloppyImage"));

               return false; // Ignore the tab switch
            }

            // The datastore lookup runs only when the device's operation is not Removed.
            if (mCE.DeviceOperation(mToken) != DeviceOp.Removed)
            {
               
               DatastoreBrowserUserInterface ui = mCE.mDatastoreBrowserUI;

               bool bFileExists = false;
               // If the check throws, the exception is shown and bFileExists stays false, so the
               // not-found error below also appears and the page stays open.
               try
               {
                  this.Cursor = Cursors.WaitCursor;
                  // Setting the call in operation flag to true so that
                  // dialog is not closed by cross button or escape key.
                  mDataStoreSearchCallInOperation = true;
                  bFileExists = ui.CheckIfFileExists(file, SearchFileTypes.Floppy);
               }
               catch (Exception ex)
               {
                  this.Cursor = Cursors.Default;
                  Dialogs.ShowException(ex);
               }
               finally
               {
                  // Runs on success and failure alike, so neither the wait cursor nor the busy
                  // flag can stick.
                  this.Cursor = Cursors.Default;
                  // Reset the call in operation flag to false.
                  mDataStoreSearchCallInOperation = false;
               }

               if (bFileExists == false)
               {
                  Dialogs.ShowError(
                     Resource.GetString("VMConfig.HPFloppy.InvalidFloppyImageFile"),
                     Resource.GetString("VMConfig.HPFloppy.FloppyImage"));

                  return false; // Ignore the tab switch
               }
            }

            // The cast relies on UpdateBacking having installed an image backing whenever a file
            // radio is checked.
            VirtualFloppy.ImageBackingInfo backing = (VirtualFloppy.ImageBackingInfo)
               mDevice.Backing;
            backing.FileName = file;

            mCE.UpdateSummary(mToken);
         }
         else if (radHost.Checked && cmbDevice.SelectedItem.ToString() == mSeparator)
         {
            // The separator is only a divider in the list, so choosing it as the host device is
            // refused.
            Dialogs.ShowError(
               Resource.GetString("CfgEdit.HPFloppy.NotSeparator"),
               Resource.GetString("CfgEdit.HPFloppy.UseHostDevice"));

            return false;
         }

         // The base checks run only after all of this page's own checks have passed.
         bool bSuccess = base.Deactivate();

         // When remote device is picked, set the requirement that the device
         // be disconnected on startup
         if (bSuccess && radClient.Checked)
            mDevice.Connectable.StartConnected = false;

         return bSuccess;
      }
      // END Implementation of HardwarePageBase

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer components before the base class cleanup.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPFloppy));
         this.mConnGroup = new System.Windows.Forms.GroupBox();
         this.mLblClientText = new System.Windows.Forms.Label();
         this.btnBrowseNew = new System.Windows.Forms.Button();
         this.txtPathNew = new System.Windows.Forms.TextBox();
         this.radFileNew = new System.Windows.Forms.RadioButton();
         this.cmbDevice = new System.Windows.Forms.ComboBox();
         this.btnBrowseExisting = new System.Windows.Forms.Button();
         this.txtPathExisting = new System.Windows.Forms.TextBox();
         this.radFileExisting = new System.Windows.Forms.RadioButton();
         this.radClient = new System.Windows.Forms.RadioButton();
         this.radHost = new System.Windows.Forms.RadioButton();
         this.mGrpConnectable.SuspendLayout();
         this.mConnGroup.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpConnectable
         // 
         resources.ApplyResources(this.mGrpConnectable, "mGrpConnectable");
         // 
         // mChkStartConnected
         // 
         resources.ApplyResources(this.mChkStartConnected, "mChkStartConnected");
         // 
         // mChkConnected
         // 
         resources.ApplyResources(this.mChkConnected, "mChkConnected");
         // 
         // mConnGroup
         // 
         this.mConnGroup.Controls.Add(this.mLblClientText);
         this.mConnGroup.Controls.Add(this.btnBrowseNew);
         this.mConnGroup.Controls.Add(this.txtPathNew);
         this.mConnGroup.Controls.Add(this.radFileNew);
         this.mConnGroup.Controls.Add(this.cmbDevice);
         this.mConnGroup.Controls.Add(this.btnBrowseExisting);
         this.mConnGroup.Controls.Add(this.txtPathExisting);
         this.mConnGroup.Controls.Add(this.radFileExisting);
         this.mConnGroup.Controls.Add(this.radClient);
         this.mConnGroup.Controls.Add(this.radHost);
         resources.ApplyResources(this.mConnGroup, "mConnGroup");
         this.mConnGroup.Name = "mConnGroup";
         this.mConnGroup.TabStop = false;
         // 
         // mLblClientText
         // 
         resources.ApplyResources(this.mLblClientText, "mLblClientText");
         this.mLblClientText.Name = "mLblClientText";
         // 
         // btnBrowseNew
         // 
         resources.ApplyResources(this.btnBrowseNew, "btnBrowseNew");
         this.btnBrowseNew.Name = "btnBrowseNew";
         this.btnBrowseNew.Click += new System.EventHandler(this.OnBrowseNew);
         // 
         // txtPathNew
         // 
         resources.ApplyResources(this.txtPathNew, "txtPathNew");
         this.txtPathNew.Name = "txtPathNew";
         this.txtPathNew.TextChanged += new System.EventHandler(this.OnTextChanged);
         // 
         // radFileNew
         // 
         resources.ApplyResources(this.radFileNew, "radFileNew");
         this.radFileNew.Name = "radFileNew";
         this.radFileNew.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
         // 
         // cmbDevice
         // 
         this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbDevice, "cmbDevice");
         this.cmbDevice.Items.AddRange(new object[] {
            resources.GetString("cmbDevice.Items"),
            resources.GetString("cmbDevice.Items1"),
            resources.GetString("cmbDevice.Items2")});
         this.cmbDevice.Name = "cmbDevice";
         this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.OnDeviceSelected);
         // 
         // btnBrowseExisting
         // 
         resources.ApplyResources(this.btnBrowseExisting, "btnBrowseExisting");
         this.btnBrowseExisting.Name = "btnBrowseExisting";
         this.btnBrowseExisting.Click += new System.EventHandler(this.OnBrowseExisting);
         // 
         // txtPathExisting
         // 
         resources.ApplyResources(this.txtPathExisting, "txtPathExisting");
         this.txtPathExisting.Name = "txtPathExisting";
         this.txtPathExisting.TextChanged += new System.EventHandler(this.OnTextChanged);
         // 
         // radFileExisting
         // 
         resources.ApplyResources(this.radFileExisting, "radFileExisting");
         this.radFileExisting.Name = "radFileExisting";
         this.radFileExisting.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
         // 
         // radClient
         // 
         this.radClient.Checked = true;
         resources.ApplyResources(this.radClient, "radClient");
         this.radClient.Name = "radClient";
         this.radClient.TabStop = true;
         this.radClient.CheckedChanged += new System.EventHandler(this.OnLocationClicked);
         // 
         // radHost
         // 
         resources.ApplyResources(this.radHost, "radHost");
         this.radHost.Name = "radHost";
         this.radHost.CheckedChanged += new System.EventHandler(this.OnLocationClicked);
         // 
         // HPFloppy
         // 
         this.Controls.Add(this.mConnGroup);
         this.Name = "HPFloppy";
         this.Controls.SetChildIndex(this.mGrpConnectable, 0);
         this.Controls.SetChildIndex(this.mConnGroup, 0);
         this.mGrpConnectable.ResumeLayout(false);
         this.mConnGroup.ResumeLayout(false);
         this.mConnGroup.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Only the file radios use this handler; it rebuilds the backing and then refreshes which
      /// controls are enabled.
      /// </summary>
      private void OnTypeChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            UpdateBacking();
            EnableItems();
         }
      }

      /// <summary>
      /// Host and client radios share this path; ordering matters because EnableItems reads the
      /// backing state UpdateBacking just set.
      /// </summary>
      private void OnLocationClicked(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            UpdateBacking();
            EnableItems();
         }
      }

      /// <summary>
      /// A new host selection is copied into the backing by UpdateBacking when radHost is checked
      /// and enabled.
      /// </summary>
      private void OnDeviceSelected(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            UpdateBacking();
            EnableItems();
         }
      }

      /// <summary>
      /// Typing only marks the device dirty; the path reaches the backing later in UpdateBacking or
      /// Deactivate.
      /// </summary>
      private void OnTextChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            mCE.MarkDirty(mToken);
         }
      }

      /// <summary>
      /// Setting the text box fires OnTextChanged, which marks the device dirty; a cancelled browse
      /// leaves the text unchanged.
      /// </summary>
      private void OnBrowseExisting(object sender, System.EventArgs e)
      {
         string location = string.Empty;
         if (mCE.mDatastoreBrowserUI.BrowseForFloppyImage(ref location))
            txtPathExisting.Text = location;
      }

      /// <summary>
      /// The new-image browse fills txtPathNew the same way, so the path still passes the
      /// empty-name check and the extension step in Deactivate.
      /// </summary>
      private void OnBrowseNew(object sender, System.EventArgs e)
      {
         string location = string.Empty;
         if (mCE.mDatastoreBrowserUI.BrowseNewFloppyImage(ref location))
            txtPathNew.Text = location;
      }
   }
}
