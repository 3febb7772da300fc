/*
 * Property page for editing an SCSI passthrough virtual device. ScanOptions finds the passthrough
 * option among the editor's hardware options. Activate lists the host's passthrough devices in the
 * device combo, adds an "unavailable" entry if the current backing name is not among them, and has
 * the SCSI bus manager fill the node combo. Choosing a device writes its name into the device
 * backing. Choosing a node goes through the bus manager, which can refuse it. Both paths then call
 * UpdateStuff to refresh the page heading and summary, and mark the page dirty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using Vmomi;
using Vmomi.Vm;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Used for the passthrough device's page; Deactivate keeps the user on the page until a device
   /// entry is selected.
   /// </summary>
   public class HPGenericScsi : HPRemovableDevice
   {
      private System.Windows.Forms.GroupBox staticGrpDevice;
      private System.Windows.Forms.Label staticLblDevice;
      private System.Windows.Forms.ComboBox cmbDevice;
      private System.Windows.Forms.GroupBox staticGrpNode;
      private System.Windows.Forms.ComboBox cmbNode;
      private System.ComponentModel.IContainer components;

      public HPGenericScsi()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      public HPGenericScsi(ConfigEditor ce) : base(ce)
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         mHelpID = 1095;
      }

      public override bool HandlesDevice(VirtualDevice dev)
      {
         // Only passthrough devices are claimed; other SCSI device types are left to other pages.
         return (dev is VirtualSCSIPassthrough);
      }

      /// <summary>
      /// Combo entry for either a host passthrough device or a placeholder for a backing name the
      /// host no longer lists; the combo shows Caption through ToString.
      /// </summary>
      private class ComboItem
      {
         public string Key;
         public string SCSIclass;
         public string Vendor;
         public int    Unit;
         public string Caption;
         public ComboItem (string k, int u)
         {
            Key   = k;
            SCSIclass = string.Empty;
            Vendor = string.Empty;
            Unit  = u;
            Caption = String.Format (Resource.GetString ("CfgEdit.HPGenericScsi.DeviceUnavailable"), Key);
         }
         public ComboItem (ScsiPassthroughInfo i)
         {
            Key   = i.Name;
            SCSIclass = i.ScsiClass_;
            Vendor = i.Vendor;
            Unit  = i.PhysicalUnitNumber;
            // The resource key is the prefix plus the SCSI class, so each class value needs its
            // own string; the vendor fills the format placeholder.
            Caption = string.Format (Resource.GetString ("hardware.passthroughSCSI.SCSIDevicevar" + SCSIclass), Vendor);
         }
         public override string ToString()
         {
            return Caption;
         }
      }

      VirtualSCSIPassthroughOption  mOption;
      /// <summary>
      /// The first passthrough option found decides the result; with none, mOption stays null and
      /// the options are Invalid.
      /// </summary>
      protected override HPRemovableDevice.OptionsStatus ScanOptions()
      {
         mOption = null;
         foreach (VirtualDeviceOption o in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (o is VirtualSCSIPassthroughOption)
            {
               mOption = (VirtualSCSIPassthroughOption) o;
               // An option without connect settings is marked not connectable before the base scan
               // runs.
               if (mOption.ConnectOption_ == null)
               {
                  NotReallyConnectable();
               }
               return base.ScanOptions();
            }
         }
         return HPRemovableDevice.OptionsStatus.Invalid;
      }

      protected override void CheckPrivileges()
      {
         // Only an OK status is downgraded, so an earlier status such as InvalidOptions is kept.
         if (mStatus != DeviceStatus.OK)
            return;
         if (! mCE.Privileges.RawDevice)
         {
            mStatus = DeviceStatus.Underprivileged;
         }
      }

      public override string
      NewDeviceName (VirtualDevice device)
      {
         return Resource.GetString ("CfgEdit.HPGenericScsi.NewLabel");
      }

      private bool mAllowNewSCSI;
      VirtualSCSIPassthrough mSCSIPT;
      VirtualController mController;
      VirtualDevice.DeviceBackingInfo mBacking;
      public override void Activate (object token, VirtualDevice device)
      {
         base.Activate (token, device);

         mAllowNewSCSI = (bool) mCE.LimitChecker.IsDeviceAllowed (typeof(VirtualSCSIControllerOption));
         // The controller is looked up by key in the pending device changes, and this happens even
         // when the options are invalid.
         mController = (VirtualController) ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, (int) mDevice.ControllerKey).Device;

         if (mStatus != DeviceStatus.InvalidOptions)
         {
            VpxDebug.Assert (device is VirtualSCSIPassthrough);
            mSCSIPT = device as VirtualSCSIPassthrough;
            VpxDebug.Assert (device.Backing != null);
            VpxDebug.Assert (device.Backing is VirtualDevice.DeviceBackingInfo);
            mBacking = device.Backing as VirtualDevice.DeviceBackingInfo;
            VpxDebug.Assert (mController is VirtualSCSIController);

            cmbDevice.Items.Clear();
            bool selected = false;
            ComboItem comboItem;
            foreach (ScsiPassthroughInfo i in mCE.Target.ScsiPassthrough)
            {
               comboItem = new ComboItem (i);
               cmbDevice.Items.Add (comboItem);
               // Entries are matched to the backing by name; if several names match, the last
               // match ends up selected.
               if (i.Name == mBacking.DeviceName)
               {
                  selected = true;
                  // Setting the selection raises OnDeviceChanged, but the key equals the backing
                  // name, so nothing is marked dirty.
                  cmbDevice.SelectedItem = comboItem;
               }
            }
            if (! selected)
            {
               //-- we have an object that's not currently accessible.
               ComboItem ci = new ComboItem (mBacking.DeviceName, (int) mDevice.UnitNumber);
               cmbDevice.Items.Add (ci);
               cmbDevice.SelectedItem = ci;
            }

            mCE.mBmgrSCSI.FillDropdown (cmbNode, mAllowNewSCSI, mDevice);

            // While the VM is not powered off, the node can be changed only with EditDevice
            // privilege and a plug-and-play passthrough option; with no such option, the privilege
            // alone decides.
            if (mCE.VMPowerState != VirtualMachine.PowerState.poweredOff)
            {
               bool plug = mCE.Privileges.EditDevice;
               foreach (VirtualDeviceOption o in mCE.Options.HardwareOptions.VirtualDeviceOption)
               {
                  if (o is VirtualSCSIPassthroughOption)
                  {
                     plug &= o.PlugAndPlay;
                     break;
                  }
               }
               staticGrpNode.Enabled = plug;
            }
         }
         // Runs for every status, so mController must be found even when the options are invalid.
         mCE.SetPageInfo(string.Empty, true, mController.BusNumber, (int) device.UnitNumber, string.Empty);
      }

      protected void
      UpdateStuff()
      {
         //-- force the label node infor to be fetched from the outspec.
         mController = (VirtualController) ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, (int) mDevice.ControllerKey).Device;

         mCE.SetPageInfo (mCE.HPHeading1, true, mController.BusNumber, (int) mDevice.UnitNumber, mCE.HPHeading3);

         ComboItem ci = cmbDevice.SelectedItem as ComboItem;
         // The summary is updated only when a real device entry is selected.
         if (ci != null)
            mCE.UpdateSummary (mToken);
      }

      public override bool Deactivate()
      {
         // Leaving the page is refused until an actual device is selected; a page whose options
         // are invalid lists no device and edits nothing, so it can always be left.
         if (mStatus != DeviceStatus.InvalidOptions && ! (cmbDevice.SelectedItem is ComboItem))
         {
            Dialogs.ShowError (Resource.GetString ("VMConfig.HPGenericScsi.SCSIDeviceToUse"), Resource.GetString ("VMConfig.HPGenericScsi.SCSIDeviceProperties"));
            return false;
         }
         return true;
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPGenericScsi));
         this.staticGrpNode = new System.Windows.Forms.GroupBox();
         this.cmbNode = new System.Windows.Forms.ComboBox();
         this.staticGrpDevice = new System.Windows.Forms.GroupBox();
         this.cmbDevice = new System.Windows.Forms.ComboBox();
         this.staticLblDevice = new System.Windows.Forms.Label();
         mGrpConnectable.SuspendLayout();
         this.staticGrpNode.SuspendLayout();
         this.staticGrpDevice.SuspendLayout();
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
         // staticGrpNode
         // 
         this.staticGrpNode.Controls.Add(this.cmbNode);
         resources.ApplyResources(this.staticGrpNode, "staticGrpNode");
         this.staticGrpNode.Name = "staticGrpNode";
         this.staticGrpNode.TabStop = false;
         // 
         // cmbNode
         // 
         this.cmbNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNode, "cmbNode");
         this.cmbNode.Name = "cmbNode";
         this.cmbNode.SelectedIndexChanged += new System.EventHandler(this.OnNodeChanged);
         // 
         // staticGrpDevice
         // 
         this.staticGrpDevice.Controls.Add(this.cmbDevice);
         this.staticGrpDevice.Controls.Add(this.staticLblDevice);
         resources.ApplyResources(this.staticGrpDevice, "staticGrpDevice");
         this.staticGrpDevice.Name = "staticGrpDevice";
         this.staticGrpDevice.TabStop = false;
         // 
         // cmbDevice
         // 
         this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbDevice, "cmbDevice");
         this.cmbDevice.Name = "cmbDevice";
         this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.OnDeviceChanged);
         // 
         // staticLblDevice
         // 
         resources.ApplyResources(this.staticLblDevice, "staticLblDevice");
         this.staticLblDevice.Name = "staticLblDevice";
         // 
         // HPGenericScsi
         // 
         this.Controls.Add(this.staticGrpDevice);
         this.Controls.Add(this.staticGrpNode);
         resources.ApplyResources(this, "$this");
         this.Name = "HPGenericScsi";
         this.Controls.SetChildIndex(this.mGrpConnectable, 0);
         this.Controls.SetChildIndex(this.staticGrpNode, 0);
         this.Controls.SetChildIndex(this.staticGrpDevice, 0);
         mGrpConnectable.ResumeLayout(false);
         this.staticGrpNode.ResumeLayout(false);
         this.staticGrpDevice.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion

      /// <summary>
      /// Set while OnDeviceChanged runs, so a selection change raised during that work returns at
      /// once.
      /// </summary>
      bool mInDeviceChanged = false;
      private void OnDeviceChanged(object sender, System.EventArgs e)
      {
         if (mInDeviceChanged)
            return;
         mInDeviceChanged = true;
         if (cmbDevice.SelectedItem is ComboItem)
         {
            ComboItem ci = cmbDevice.SelectedItem as ComboItem;
            // Only a different device changes the backing; selecting the current device again does
            // nothing.
            if (ci.Key != mBacking.DeviceName)
            {
               mBacking.DeviceName = ci.Key;
               // The node list is rebuilt after the backing name changes.
               mCE.mBmgrSCSI.FillDropdown (cmbNode, mAllowNewSCSI, mDevice);
               UpdateStuff();
               mCE.MarkDirty (mToken);
            }
         }
         mInDeviceChanged = false;
      }

      private void OnNodeChanged(object sender, System.EventArgs e)
      {
         // Selection events that the bus manager does not report as a real node change are
         // ignored.
         if (mCE.mBmgrSCSI.ReallyChanged (cmbNode, mDevice))
         {
            bool ok = mCE.mBmgrSCSI.DropdownClicked (cmbNode, mAllowNewSCSI, mDevice);
            if (! ok)
            {
               Dialogs.ShowError (Resource.GetString ("VMConfig.HPGenericScsi.BusNodeOccupiedMsg"), Resource.GetString ("VMConfig.HPGenericScsi.BusNodeOccupied"));
               // When the node is refused, the dropdown is refilled from mDevice and the page is
               // not marked dirty.
               mCE.mBmgrSCSI.FillDropdown (cmbNode, mAllowNewSCSI, mDevice);
               return;
            }
            UpdateStuff();
            mCE.MarkDirty (mToken);
         }
      }
   }
}
