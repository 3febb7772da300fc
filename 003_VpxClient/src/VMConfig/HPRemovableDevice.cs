using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using VmomiDev = Vmomi.Vm.Device;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
#region Base class for the pages of connectable devices
   /// <summary>
   /// Base of the hardware pages of devices that can be connected and disconnected: CD/DVD and
   /// floppy drives, network cards, serial and parallel ports, sound cards and generic SCSI
   /// devices. It adds the Device Status group on top of the page: "Connected", which connects
   /// or disconnects the device of a running machine, and "Connect at power on". Deactivate
   /// writes the two boxes into the device's connect info and marks the device edited when they
   /// changed. A device whose options have no connect option calls NotReallyConnectable, which
   /// hides the group.
   /// </summary>
   public class HPRemovableDevice : HardwarePage
   {
      private System.ComponentModel.Container components = null;

      protected System.Windows.Forms.GroupBox mGrpConnectable;
      protected System.Windows.Forms.CheckBox mChkConnected;
      protected System.Windows.Forms.CheckBox mChkStartConnected;

      /// <summary>False once NotReallyConnectable was called: the device has no connect option.</summary>
      protected bool mConnectable = true;
      /// <summary>
      /// True when this client has the device connected to one of its own devices (the editor's
      /// client connections hold the device's key).
      /// </summary>
      protected bool mRemoteConnected;
      /// <summary>Set while the boxes are loaded, so their change handlers don't mark the device.</summary>
      private bool mLoadingConnection;

      public HPRemovableDevice()
      {
         InitializeComponent();
      }

      public HPRemovableDevice(ConfigEditor ce) : base(ce)
      {
         InitializeComponent();
      }

      /// <summary>A connectable device is removed from the machine; its files stay.</summary>
      public override HardwareRemoveType RemoveType
      {
         get { return HardwareRemoveType.Remove; }
      }

      /// <summary>
      /// The device has no connect option: the Device Status group is hidden and the connect
      /// info is left as it is.
      /// </summary>
      protected void NotReallyConnectable()
      {
         mConnectable = false;
         mGrpConnectable.Visible = false;
      }

      /// <summary>
      /// Places a group of the page directly below the Device Status group, as wide as it, or at
      /// the group's place when the device is not connectable.
      /// </summary>
      protected void Align(Control group)
      {
         if (group == null)
         {
            return;
         }
         if (mConnectable)
         {
            group.Top = mGrpConnectable.Bottom + 6;
         }
         else
         {
            group.Top = mGrpConnectable.Top;
         }
         group.Left = mGrpConnectable.Left;
         group.Width = mGrpConnectable.Width;
      }

      public override void Activate(object token, VmomiDev.VirtualDevice device)
      {
         mRemoteConnected = false;
         if (device != null && mCE.ClientConnections != null)
         {
            foreach (object key in mCE.ClientConnections)
            {
               if (key is int && (int)key == device.Key)
               {
                  mRemoteConnected = true;
                  break;
               }
            }
         }

         base.Activate(token, device);

         mLoadingConnection = true;
         if (mDevice != null && mDevice.Connectable != null)
         {
            mChkConnected.Checked = mDevice.Connectable.Connected;
            mChkStartConnected.Checked = mDevice.Connectable.StartConnected;
         }
         else
         {
            mChkConnected.Checked = false;
            mChkStartConnected.Checked = false;
         }
         mLoadingConnection = false;
         UpdateConnectionControls();
      }

      /// <summary>
      /// A running machine's devices can still be connected and disconnected, so the group that
      /// the base disables is given back when the status allows editing.
      /// </summary>
      protected override void MaybeDisableControls()
      {
         base.MaybeDisableControls();
         if (mConnectable && mStatus == DeviceStatus.OK)
         {
            mGrpConnectable.Enabled = true;
         }
         UpdateConnectionControls();
      }

      /// <summary>
      /// Enables the two boxes: "Connected" only while the machine runs, both only with the
      /// device connection privilege, for a device that has connect info and is not backed by a
      /// device of the client machine (which the client connects itself).
      /// </summary>
      protected virtual void UpdateConnectionControls()
      {
         bool poweredOn = mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOn;
         bool editable = mConnectable
            && mStatus == DeviceStatus.OK
            && mDevice != null && mDevice.Connectable != null
            && mCE.Privileges.DeviceConnection;
         bool clientBacked = mDevice != null && mDevice.Backing is VmomiDev.VirtualDevice.RemoteDeviceBackingInfo;

         mChkConnected.Enabled = editable && poweredOn && !clientBacked;
         mChkStartConnected.Enabled = editable && !clientBacked;
      }

      /// <summary>
      /// Writes the boxes into the device's connect info; a change marks the device edited.
      /// </summary>
      public override bool Deactivate()
      {
         if (mConnectable && mDevice != null && mDevice.Connectable != null)
         {
            bool changed = false;
            if (mDevice.Connectable.StartConnected != mChkStartConnected.Checked)
            {
               mDevice.Connectable.StartConnected = mChkStartConnected.Checked;
               changed = true;
            }
            if (mDevice.Connectable.Connected != mChkConnected.Checked)
            {
               mDevice.Connectable.Connected = mChkConnected.Checked;
               changed = true;
            }
            if (changed)
            {
               mCE.MarkDirty(mToken);
            }
         }
         return base.Deactivate();
      }

      private void OnConnectionChanged(object sender, EventArgs e)
      {
         if (mIsActivated && !mLoadingConnection && mDevice != null && mDevice.Connectable != null)
         {
            mCE.MarkDirty(mToken);
         }
      }

      #region Component Designer generated code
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

      private void InitializeComponent()
      {
         this.mGrpConnectable = new System.Windows.Forms.GroupBox();
         this.mChkConnected = new System.Windows.Forms.CheckBox();
         this.mChkStartConnected = new System.Windows.Forms.CheckBox();
         this.mGrpConnectable.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpConnectable
         // 
         this.mGrpConnectable.Controls.Add(this.mChkConnected);
         this.mGrpConnectable.Controls.Add(this.mChkStartConnected);
         this.mGrpConnectable.Location = new System.Drawing.Point(8, 8);
         this.mGrpConnectable.Name = "mGrpConnectable";
         this.mGrpConnectable.Size = new System.Drawing.Size(344, 64);
         this.mGrpConnectable.TabStop = false;
         this.mGrpConnectable.Text = Resource.GetString("CfgEdit.HPRemovableDevice.DeviceStatus");
         this.mGrpConnectable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         // 
         // mChkConnected
         // 
         this.mChkConnected.Location = new System.Drawing.Point(12, 18);
         this.mChkConnected.Name = "mChkConnected";
         this.mChkConnected.Size = new System.Drawing.Size(300, 20);
         this.mChkConnected.Text = Resource.GetString("CfgEdit.HPRemovableDevice.Connected");
         this.mChkConnected.CheckedChanged += new System.EventHandler(this.OnConnectionChanged);
         // 
         // mChkStartConnected
         // 
         this.mChkStartConnected.Location = new System.Drawing.Point(12, 38);
         this.mChkStartConnected.Name = "mChkStartConnected";
         this.mChkStartConnected.Size = new System.Drawing.Size(300, 20);
         this.mChkStartConnected.Text = Resource.GetString("CfgEdit.HPRemovableDevice.ConnectAtPowerOn");
         this.mChkStartConnected.CheckedChanged += new System.EventHandler(this.OnConnectionChanged);
         // 
         // HPRemovableDevice
         // 
         this.Controls.Add(this.mGrpConnectable);
         this.Name = "HPRemovableDevice";
         this.Size = new System.Drawing.Size(360, 380);
         this.mGrpConnectable.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
#endregion
}
