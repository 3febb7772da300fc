/*
 * Edits a sound card's host backing, choosing between auto detect and a named host sound device.
 * ScanOptions picks the card option and its device backing option, and Activate loads the host's
 * sound devices and the card's current backing into the radios and combo. While the page is shown,
 * changes to the radios or combo reach OnBackingChanged, which re-enables the controls once
 * mIsActivated is set. Deactivate checks the choice and writes it into the backing, marking the
 * card only on a real change, then lets the base write the connect info.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Vmomi.Vm;
using Vmomi.Vm.Device;

using VirtualInfrastructure.Utils;

using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Page for a sound card. Like the add-hardware wizard's sound page it offers the host's
   /// default sound device (auto detect, where the sound card option allows it) or one of the
   /// host's sound devices by name; the Device Status group comes from the base. Deactivate
   /// writes the choice into the card's device backing and marks the card edited when it changed.
   /// </summary>
   public class HPAudio : HPRemovableDevice
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox mGrpBacking;
      private System.Windows.Forms.RadioButton mRadDefault;
      private System.Windows.Forms.RadioButton mRadSpecific;
      private System.Windows.Forms.ComboBox mCmbDevice;

      /// <summary>
      /// Chosen by ScanOptions, which returns Invalid when no non-deprecated sound card option
      /// exists.
      /// </summary>
      private VirtualSoundCardOption mOption = null;
      /// <summary>
      /// Stays null when the option lists no device backing; EnableItems then treats auto detect as
      /// supported.
      /// </summary>
      private VirtualSoundCardOption.DeviceBackingOption mBackingOption = null;
      /// <summary>
      /// Null when the activated device is not a sound card; Deactivate then writes no backing.
      /// </summary>
      private VirtualSoundCard mCard = null;

      public HPAudio()
      {
         InitializeComponent();
      }

      public HPAudio(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mHelpID = 1085;
      }

      public override bool HandlesDevice(VirtualDevice dev)
      {
         return dev is VirtualSoundCard;
      }

      public override string NewDeviceName(VirtualDevice device)
      {
         return Resource.GetString("CfgEdit.HPAudio.NewLabel");
      }

      /// <summary>The card's host device, or the default device when it detects it.</summary>
      public override string SummarizeDevice(VirtualDevice device)
      {
         VirtualDevice.DeviceBackingInfo backing = device == null ? null : device.Backing as VirtualDevice.DeviceBackingInfo;
         if (backing == null || backing.UseAutoDetect || string.IsNullOrEmpty(backing.DeviceName))
         {
            return Resource.GetString("CfgEdit.HPAudio.DefaultDevice");
         }
         return backing.DeviceName;
      }

      /// <summary>
      /// The option of the machine's kind of card is used, else the first sound card option.
      /// Without a connect option the Device Status group is hidden.
      /// </summary>
      protected override OptionsStatus ScanOptions()
      {
         mOption = null;
         foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is VirtualSoundCardOption && !option.Deprecated)
            {
               // The first match is taken, then replaced by one of the device's own type. With
               // options X and Y and a device of type Y, X is taken and then Y; if two options
               // match the type, the later one wins.
               if (mOption == null || (mDevice != null && option.Type == mDevice.GetType()))
               {
                  mOption = (VirtualSoundCardOption)option;
               }
            }
         }
         if (mOption == null)
         {
            Log.Trace("HPAudio: no sound card option found");
            // The base's scan is not run for this result.
            return OptionsStatus.Invalid;
         }
         mBackingOption = null;
         if (mOption.BackingOption_ != null)
         {
            foreach (VirtualDeviceOption.BackingOption backing in mOption.BackingOption_)
            {
               if (backing is VirtualSoundCardOption.DeviceBackingOption)
               {
                  mBackingOption = (VirtualSoundCardOption.DeviceBackingOption)backing;
                  // Only the first device backing option is used.
                  break;
               }
            }
         }
         if (mOption.ConnectOption_ == null)
         {
            NotReallyConnectable();
         }
         return base.ScanOptions();
      }

      public override void Activate(object token, VirtualDevice device)
      {
         base.Activate(token, device);
         // Reset so the radio and combo changes made while loading don't reach OnBackingChanged;
         // set again at the end.
         mIsActivated = false;
         mCard = device as VirtualSoundCard;
         // Depends on mConnectable, so the group moves to the Device Status group's place when
         // ScanOptions hid it.
         Align(mGrpBacking);

         mCmbDevice.Items.Clear();
         foreach (SoundInfo info in mCE.Target.Sound)
         {
            mCmbDevice.Items.Add(info.Name);
         }

         VirtualDevice.DeviceBackingInfo backing = mCard == null ? null : mCard.Backing as VirtualDevice.DeviceBackingInfo;
         // A backing with UseAutoDetect false but an empty DeviceName also counts as auto detect
         // and shows the default radio.
         bool autoDetect = backing == null || backing.UseAutoDetect || string.IsNullOrEmpty(backing.DeviceName);
         if (!autoDetect)
         {
            int index = mCmbDevice.Items.IndexOf(backing.DeviceName);
            if (index < 0)
            {
               // A device the host no longer has stays selectable under its name.
               index = mCmbDevice.Items.Add(backing.DeviceName);
            }
            mCmbDevice.SelectedIndex = index;
         }
         else if (mCmbDevice.Items.Count > 0)
         {
            // The first host device is preselected so that switching to a specific device already
            // has a choice.
            mCmbDevice.SelectedIndex = 0;
         }
         mRadDefault.Checked = autoDetect;
         mRadSpecific.Checked = !autoDetect;

         // Runs after the radios are set, since the combo's enabling reads mRadSpecific.Checked.
         EnableItems();
         mCE.SetPageInfo(string.Empty, string.Empty);
         mIsActivated = true;
      }

      /// <summary>
      /// Auto detect needs the backing option's support for it; a host device needs a device
      /// of the host. The choice is made while the machine is powered off only.
      /// </summary>
      protected void EnableItems()
      {
         bool editable = mStatus == DeviceStatus.OK
            && mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff;
         // A missing backing option or missing AutoDetectAvailable counts as supported.
         bool autoDetectSupported = mBackingOption == null || mBackingOption.AutoDetectAvailable == null
            || mBackingOption.AutoDetectAvailable.Supported;
         mGrpBacking.Enabled = editable;
         mRadDefault.Enabled = editable && autoDetectSupported;
         // The count includes a stale device name added during Activate.
         mRadSpecific.Enabled = editable && mCmbDevice.Items.Count > 0;
         mCmbDevice.Enabled = editable && mRadSpecific.Checked;
         // Keeps the Device Status boxes in step with the same status.
         UpdateConnectionControls();
      }

      public override bool Deactivate()
      {
         VirtualDevice.DeviceBackingInfo backing = mCard == null ? null : mCard.Backing as VirtualDevice.DeviceBackingInfo;
         // Without a device backing or with a status other than OK, nothing is written here and
         // only the base runs.
         if (backing != null && mStatus == DeviceStatus.OK)
         {
            if (mRadSpecific.Checked && mCmbDevice.SelectedIndex < 0)
            {
               Dialogs.ShowError(Resource.GetString("CfgEdit.HPAudio.NoDevice"),
                                 Resource.GetString("CfgEdit.HPAudio.HostDevice"));
               // Returning before the base leaves the connect boxes unwritten too, and keeps the
               // user on the page.
               return false;
            }
            bool autoDetect = mRadDefault.Checked;
            // Auto detect stores an empty name.
            string name = autoDetect ? string.Empty : mCmbDevice.SelectedItem.ToString();
            // A null name compares as empty: a backing with auto detect set and a null name, left
            // on the default radio, gives "" against "" and is not marked.
            if (backing.UseAutoDetect != autoDetect || (backing.DeviceName ?? string.Empty) != name)
            {
               backing.UseAutoDetect = autoDetect;
               backing.DeviceName = name;
               mCE.MarkDirty(mToken);
            }
         }
         // The base writes the Device Status boxes into the connect info.
         return base.Deactivate();
      }

      private void OnBackingChanged(object sender, EventArgs e)
      {
         if (mIsActivated)
         {
            EnableItems();
            mCE.UpdateSummary(mToken);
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

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.mGrpBacking = new System.Windows.Forms.GroupBox();
         this.mRadDefault = new System.Windows.Forms.RadioButton();
         this.mRadSpecific = new System.Windows.Forms.RadioButton();
         this.mCmbDevice = new System.Windows.Forms.ComboBox();
         this.mGrpBacking.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpBacking
         // 
         this.mGrpBacking.Controls.Add(this.mRadDefault);
         this.mGrpBacking.Controls.Add(this.mRadSpecific);
         this.mGrpBacking.Controls.Add(this.mCmbDevice);
         this.mGrpBacking.Location = new System.Drawing.Point(8, 78);
         this.mGrpBacking.Name = "mGrpBacking";
         this.mGrpBacking.Size = new System.Drawing.Size(344, 96);
         this.mGrpBacking.TabStop = false;
         this.mGrpBacking.Text = Resource.GetString("CfgEdit.HPAudio.HostDevice");
         this.mGrpBacking.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         // 
         // mRadDefault
         // 
         this.mRadDefault.Location = new System.Drawing.Point(12, 20);
         this.mRadDefault.Name = "mRadDefault";
         this.mRadDefault.Size = new System.Drawing.Size(320, 20);
         this.mRadDefault.Text = Resource.GetString("CfgEdit.HPAudio.AutoDetect");
         this.mRadDefault.CheckedChanged += new System.EventHandler(this.OnBackingChanged);
         // 
         // mRadSpecific
         // 
         this.mRadSpecific.Location = new System.Drawing.Point(12, 42);
         this.mRadSpecific.Name = "mRadSpecific";
         this.mRadSpecific.Size = new System.Drawing.Size(320, 20);
         this.mRadSpecific.Text = Resource.GetString("CfgEdit.HPAudio.SpecifyDevice");
         this.mRadSpecific.CheckedChanged += new System.EventHandler(this.OnBackingChanged);
         // 
         // mCmbDevice
         // 
         this.mCmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mCmbDevice.Location = new System.Drawing.Point(30, 64);
         this.mCmbDevice.Name = "mCmbDevice";
         this.mCmbDevice.Size = new System.Drawing.Size(300, 21);
         this.mCmbDevice.SelectedIndexChanged += new System.EventHandler(this.OnBackingChanged);
         // 
         // HPAudio
         // 
         this.Controls.Add(this.mGrpBacking);
         this.Name = "HPAudio";
         this.mGrpBacking.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
