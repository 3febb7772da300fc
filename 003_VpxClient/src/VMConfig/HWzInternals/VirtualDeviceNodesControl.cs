/*
 * User control that places a device on an IDE or SCSI virtual node: two radio buttons choose the
 * bus, and two combo boxes list the nodes on each bus. Attach ties the control to a
 * BusDeviceBuilder through a ControlBinder, linking each combo to the builder's node collection
 * and the radios to its BusSwitch. It also shows, hides or moves controls according to which buses
 * are supported. EnableDiskControls can then preset the bus from an existing disk's controller
 * type. When a combo is validated, the builder is asked whether the picked node is usable; if not,
 * an error is shown and validation is cancelled. Radio changes toggle which combo is enabled.
 */
namespace VpxClient.VMConfig.HWzInternals
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using VpxClient.Common.ControlBinding;
   using VpxClient.Common.Util;
   using Vmomi.Host;

   using VpxClientCommon.Util;
   using VpxClient.Common.Localization;

   internal class VirtualDeviceNodesControl : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Kept so Attach can hook each binder's Validating event.
      /// </summary>
      private IComboBoxBinder mIdeComboBoxBinder;
      private IComboBoxBinder mScsiComboBoxBinder;

      /// <summary>
      /// Set by Attach; while it is null, ValidateVirtualNode accepts any node.
      /// </summary>
      private BusDeviceBuilder mBusBuilder;

      private System.Windows.Forms.GroupBox staticGroupBoxVirtualNodes;
      public System.Windows.Forms.ComboBox mComboBoxIdeNodes;
      public System.Windows.Forms.ComboBox mComboBoxScsiNodes;
      public System.Windows.Forms.RadioButton mRadioButtonUseIde;
      public System.Windows.Forms.RadioButton mRadioButtonUseScsi;

      private System.ComponentModel.Container components = null;
      private ControlBinder mControlBinder = new ControlBinder();

      public VirtualDeviceNodesControl()
      {
         InitializeComponent();
      }

      public void Attach(BusDeviceBuilder busBuilder)
      {
         VpxDebug.Assert(null != busBuilder);
         if (null == busBuilder)
         {
            return;
         }

         mBusBuilder = busBuilder;

         VpxDebug.Assert(null != mControlBinder);
         if (null == mControlBinder)
         {
            mControlBinder = new ControlBinder();
         }

         // Clears bindings from any earlier Attach before binding to the new builder.
         mControlBinder.UnbindAll();

         // The tags hold the Buses value each radio button stands for. They are set before the
         // BusSwitch binding that follows.
         mRadioButtonUseIde.Tag = BusDeviceBuilder.Buses.IDE;
         mRadioButtonUseScsi.Tag = BusDeviceBuilder.Buses.SCSI;

         mScsiComboBoxBinder = mControlBinder.Bind(busBuilder.GetScsiVirtualNodes(), mComboBoxScsiNodes);
         mIdeComboBoxBinder = mControlBinder.Bind(busBuilder.GetIdeVirtualNodes(), mComboBoxIdeNodes);

         // Bind only to the union of IDE and SCSI sets
         mControlBinder.Bind(busBuilder.BusSwitch,
            new RadioButton[] { mRadioButtonUseIde, mRadioButtonUseScsi });

         // A bus the builder doesn't support has its radio button and combo both disabled and
         // hidden.
         mRadioButtonUseScsi.Enabled = mComboBoxScsiNodes.Enabled = busBuilder.ScsiSupported;
         mRadioButtonUseIde.Enabled = mComboBoxIdeNodes.Enabled = busBuilder.IdeSupported;

         mRadioButtonUseScsi.Visible = mComboBoxScsiNodes.Visible = busBuilder.ScsiSupported;
         mRadioButtonUseIde.Visible = mComboBoxIdeNodes.Visible = busBuilder.IdeSupported;

         // With SCSI unsupported, the IDE radio is hidden too, since it would be the only choice.
         // If IDE is supported, its combo and radio move into the SCSI row's position.
         if (!busBuilder.ScsiSupported)
         {
            mRadioButtonUseIde.Visible = false;
            if (busBuilder.IdeSupported)
            {
               // Adjust the location of the Ide combobox & radio button if
               // there is no scsi support
               mRadioButtonUseIde.Location = mRadioButtonUseScsi.Location;
               mComboBoxIdeNodes.Location = mComboBoxScsiNodes.Location;
            }
         }
         // Likewise, with IDE unsupported the SCSI radio is hidden.
         if (!busBuilder.IdeSupported)
         {
            mRadioButtonUseScsi.Visible = false;
         }
         // If only one of IDE/SCSI is supported, hide the extra space at the bottom
         if (busBuilder.ScsiSupported ^ busBuilder.IdeSupported)
         {
           Size size = this.Size;
           size.Height -= mComboBoxIdeNodes.Size.Height;
           this.Size = size;
         }

         // Add backend validation in the wiz data model event handlers
         mIdeComboBoxBinder.Validating += new CancelEventHandler(mIdeComboBoxBinder_Validating);
         // Each binder's validation is routed to ValidateVirtualNode with that binder's own combo
         // box.
         mScsiComboBoxBinder.Validating += new CancelEventHandler(mScsiComboBoxBinder_Validating);
      }

      /// <summary>
      /// Once Attached, EnableDiskControls uses the passed in 
      /// <code>busBuilder</code> and <code>vmDiskInfo</code> to
      /// determine which controls in the DevNodesControl should be
      /// enabled, and which ones disabled for editing.
      /// </summary>
      public void EnableDiskControls(BusDeviceBuilder busBuilder, Vmomi.Host.DatastoreBrowser.VmDiskInfo vmDiskInfo)
      {
         VpxDebug.Assert(null!=busBuilder);
         // Starting values: IDE is on when the builder supports it, and SCSI is on exactly when
         // IDE is not supported.
         bool ideEnabled = busBuilder.IdeSupported;
         bool scsiEnabled = ! busBuilder.IdeSupported;
         // Only a disk with a known controller type overrides these starting values.
         if ((null != vmDiskInfo) && (null != vmDiskInfo.ControllerType))
         {
            Type ideType = typeof(Vmomi.Vm.Device.VirtualIDEController);
            Type scsiType = typeof(Vmomi.Vm.Device.VirtualSCSIController);

            // Matches when ControllerType, or its base type, is VirtualIDEController or one of its
            // base types. IDE is tested first, so a type that matches both tests lands here.
            if (  vmDiskInfo.ControllerType.IsAssignableFrom(ideType) ||
                  vmDiskInfo.ControllerType.BaseType.IsAssignableFrom(ideType))
            {
               // Original disk is an IDE device
               mRadioButtonUseIde.Checked = true;
               scsiEnabled = false;
               ideEnabled = true;
            }
            else if (
                  vmDiskInfo.ControllerType.IsAssignableFrom(scsiType) ||
                  vmDiskInfo.ControllerType.BaseType.BaseType.IsAssignableFrom(scsiType))
            {
               // Original disk is an SCSI device
               mRadioButtonUseScsi.Checked = true;
               // Reached when ControllerType, or its base type's base type, is
               // VirtualSCSIController or one of its base types.
               scsiEnabled = true;
               ideEnabled = false;
            }
         }

         // These final assignments set both Checked and combo Enabled from the two flags, so they
         // decide the outcome. For example, with IDE supported and no disk info, IDE is checked
         // and its combo enabled, while SCSI is unchecked and disabled.
         mRadioButtonUseScsi.Checked = mComboBoxScsiNodes.Enabled = scsiEnabled;
         mRadioButtonUseIde.Checked = mComboBoxIdeNodes.Enabled = ideEnabled;
      }

      private void mScsiComboBoxBinder_Validating(object sender, CancelEventArgs e)
      {
         // An invalid node cancels the Validating event.
         bool valid = ValidateVirtualNode(mComboBoxScsiNodes);
         if (!valid)
         {
            e.Cancel = true;
         }
      }

      private void mIdeComboBoxBinder_Validating(object sender, CancelEventArgs e)
      {
         bool valid = ValidateVirtualNode(mComboBoxIdeNodes);
         if (!valid)
         {
            e.Cancel = true;
         }
      }

      private bool ValidateVirtualNode(ComboBox comboBox)
      {
         string vmDeviceStr = String.Empty;
         object item = comboBox.SelectedItem;

         // With no builder attached, any selection passes. Otherwise, the string the builder
         // returns through vmDeviceStr is formatted into the localized error message shown to the
         // user.
         if (null!=mBusBuilder && !mBusBuilder.ValidateVirtualNode(item, out vmDeviceStr))
         {

            string msg = String.Format(Resource.GetString("Scsi.ScsiDevicePage.BusNode"), vmDeviceStr);
            string title = Resource.GetString("Scsi.ScsiDevicePage.DeviceNode");
            Dialogs.ShowError(msg, title);

            return false;
         }
         return true;
      }

      private void mRadioButtonUseScsi_CheckedChanged(object sender, EventArgs e)
      {
         UpdateVirtualNodeCombos();
      }

      private void mRadioButtonUseIde_CheckedChanged(object sender, EventArgs e)
      {
         UpdateVirtualNodeCombos();
      }

      /// <summary>
      /// When the SCSI radio is checked, only the SCSI combo is enabled; otherwise only the IDE
      /// combo is enabled.
      /// </summary>
      private void UpdateVirtualNodeCombos()
      {
         if (mRadioButtonUseScsi.Checked)
         {
            mComboBoxScsiNodes.Enabled = true;
            mComboBoxIdeNodes.Enabled = false;
         }
         else
         {
            mComboBoxScsiNodes.Enabled = false;
            mComboBoxIdeNodes.Enabled = true;
         }
      }

      protected override void Dispose(bool disposing)
      {
         if(disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDeviceNodesControl));
         this.staticGroupBoxVirtualNodes = new System.Windows.Forms.GroupBox();
         this.mComboBoxIdeNodes = new System.Windows.Forms.ComboBox();
         this.mComboBoxScsiNodes = new System.Windows.Forms.ComboBox();
         this.mRadioButtonUseIde = new System.Windows.Forms.RadioButton();
         this.mRadioButtonUseScsi = new System.Windows.Forms.RadioButton();
         this.staticGroupBoxVirtualNodes.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxVirtualNodes
         // 
         this.staticGroupBoxVirtualNodes.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                 this.mComboBoxIdeNodes,
                                                                                                 this.mComboBoxScsiNodes,
                                                                                                 this.mRadioButtonUseIde,
                                                                                                 this.mRadioButtonUseScsi});
         resources.ApplyResources(this.staticGroupBoxVirtualNodes, "staticGroupBoxVirtualNodes");
         this.staticGroupBoxVirtualNodes.Name = "staticGroupBoxVirtualNodes";
         this.staticGroupBoxVirtualNodes.TabStop = false;
         // 
         // mComboBoxIdeNodes
         // 
         resources.ApplyResources(this.mComboBoxIdeNodes, "mComboBoxIdeNodes");
         this.mComboBoxIdeNodes.Name = "mComboBoxIdeNodes";
         // 
         // mComboBoxScsiNodes
         // 
         resources.ApplyResources(this.mComboBoxScsiNodes, "mComboBoxScsiNodes");
         this.mComboBoxScsiNodes.Name = "mComboBoxScsiNodes";
         // 
         // mRadioButtonUseIde
         // 
         resources.ApplyResources(this.mRadioButtonUseIde, "mRadioButtonUseIde");
         this.mRadioButtonUseIde.Name = "mRadioButtonUseIde";
         this.mRadioButtonUseIde.CheckedChanged += new System.EventHandler(this.mRadioButtonUseIde_CheckedChanged);
         // 
         // mRadioButtonUseScsi
         // 
         resources.ApplyResources(this.mRadioButtonUseScsi, "mRadioButtonUseScsi");
         this.mRadioButtonUseScsi.Name = "mRadioButtonUseScsi";
         this.mRadioButtonUseScsi.CheckedChanged += new System.EventHandler(this.mRadioButtonUseScsi_CheckedChanged);
         // 
         // VirtualDeviceNodesControl
         // 
         this.Controls.Add(this.staticGroupBoxVirtualNodes);
         this.Name = "VirtualDeviceNodesControl";
         resources.ApplyResources(this, "$this");
         this.staticGroupBoxVirtualNodes.ResumeLayout(false);
         this.ResumeLayout(false);

      }
   }
}
