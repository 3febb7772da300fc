/*
 * Lists a host's boot devices in a drop-down list and, on OK, asks the host to start from the
 * chosen one. The constructor stores the device system and device info and fills the list at once,
 * so both must be passed in ready. RefreshForm selects the device whose key matches
 * CurrentBootDeviceKey. ApplyChanges runs from the base class after validation and sends an update
 * only when the chosen key differs from the current one; a failure is shown and keeps the dialog
 * open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The boot options of a host: the devices it can start from, the one it starts from
   /// selected. OK makes the chosen device the one the host starts from next time.
   /// </summary>
   public class FormBootDeviceOptions : FormPropertiesBase
   {
      #region Fields

      private Label mLabelHost;
      private Label mLabelDevice;
      private ComboBox mComboDevices;
      private Label mLabelExplanation;

      private Vmomi.Host.BootDeviceSystem mBootDeviceSystem;
      private Vmomi.Host.BootDeviceInfo mBootDeviceInfo;

      #endregion

      #region Constructor

      public FormBootDeviceOptions(Vmomi.Host.BootDeviceSystem bootDeviceSystem,
                                   Vmomi.Host.BootDeviceInfo bootDeviceInfo, Vmomi.HostSystem host)
      {
         mBootDeviceSystem = bootDeviceSystem;
         mBootDeviceInfo = bootDeviceInfo;
         InitializeComponent();
         // A null host leaves the host label empty instead of failing.
         mLabelHost.Text = host == null ? string.Empty : host.GetName();
         mHelpID = 1170;
         DialogsDisplayParams.SetDialogDisplayParams(this);
         RefreshForm();
      }

      private void InitializeComponent()
      {
         mLabelHost = new Label();
         mLabelDevice = new Label();
         mComboDevices = new ComboBox();
         mLabelExplanation = new Label();
         SuspendLayout();

         mLabelHost.Location = new Point(12, 12);
         mLabelHost.Size = new Size(356, 18);
         mLabelHost.Font = new Font(Font, FontStyle.Bold);
         mLabelHost.Name = "mLabelHost";

         mLabelDevice.Location = new Point(12, 40);
         mLabelDevice.Size = new Size(356, 18);
         mLabelDevice.Text = Resource.GetString("HostConfig.FormBootDeviceOptions.BootDevice");
         mLabelDevice.Name = "mLabelDevice";

         mComboDevices.Location = new Point(12, 60);
         mComboDevices.Size = new Size(356, 21);
         mComboDevices.DropDownStyle = ComboBoxStyle.DropDownList;
         mComboDevices.Name = "mComboDevices";

         mLabelExplanation.Location = new Point(12, 90);
         mLabelExplanation.Size = new Size(356, 32);
         mLabelExplanation.Text = Resource.GetString("HostConfig.FormBootDeviceOptions.Explanation");
         mLabelExplanation.Name = "mLabelExplanation";

         ClientSize = new Size(380, 168);
         Controls.Add(mLabelHost);
         Controls.Add(mLabelDevice);
         Controls.Add(mComboDevices);
         Controls.Add(mLabelExplanation);
         Text = Resource.GetString("HostConfig.FormBootDeviceOptions.Title");
         Name = "FormBootDeviceOptions";
         ResumeLayout(false);
      }

      #endregion

      #region Data

      protected override void RefreshForm()
      {
         // Clearing first lets RefreshForm run again without doubling the list. With no device
         // info the list stays empty, and ApplyChanges then sends nothing.
         mComboDevices.Items.Clear();
         if (mBootDeviceInfo == null)
         {
            return;
         }
         foreach (Vmomi.Host.BootDeviceSystem.BootDevice device in mBootDeviceInfo.BootDevices)
         {
            int index = mComboDevices.Items.Add(new DeviceItem(device));
            // If no device matches the current key, nothing is selected and OK sends no update.
            if (device.Key == mBootDeviceInfo.CurrentBootDeviceKey)
            {
               mComboDevices.SelectedIndex = index;
            }
         }
      }

      protected override void ApplyChanges()
      {
         DeviceItem item = mComboDevices.SelectedItem as DeviceItem;
         if (item == null || mBootDeviceInfo == null || item.Device.Key == mBootDeviceInfo.CurrentBootDeviceKey)
         {
            return;
         }
         try
         {
            mBootDeviceSystem.UpdateBootDevice(item.Device.Key);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            DialogResult = DialogResult.None;
         }
      }

      /// <summary>A boot device in the list, shown by its description.</summary>
      private class DeviceItem
      {
         public readonly Vmomi.Host.BootDeviceSystem.BootDevice Device;

         public DeviceItem(Vmomi.Host.BootDeviceSystem.BootDevice device)
         {
            Device = device;
         }

         public override string ToString()
         {
            return Device.Description;
         }
      }

      #endregion
   }
}
