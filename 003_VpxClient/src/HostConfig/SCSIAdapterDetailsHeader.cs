using System;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Host;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The head of a storage adapter's details on the storage adapters page: the adapter's name,
   /// model and what it reaches (targets and devices), one "name: value" line each.
   /// </summary>
   public class SCSIAdapterDetailsHeader : UserControl
   {
      #region Fields

      private const int LINE_HEIGHT = 16;
      private const int NAME_WIDTH = 120;
      private int mNextY = 4;

      #endregion

      #region Constructor

      public SCSIAdapterDetailsHeader(ScsiTopology.Interface scsi)
      {
         BackColor = Color.White;
         Height = 8;
         HostBusAdapter hba = scsi.Adapter;
         AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.Device"), hba.Device);
         AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.Model"), hba.Model);
         int devices = 0;
         foreach (ScsiTopology.Target target in scsi.Target)
         {
            devices += target.Lun.Count;
         }
         AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.Targets"), scsi.Target.Count.ToString());
         AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.Devices"), devices.ToString());
      }

      #endregion

      /// <summary>Adds a line below the others and grows the control to hold it.</summary>
      protected void AddLine(string name, string value)
      {
         Label nameLabel = new Label();
         nameLabel.Text = name;
         nameLabel.Location = new Point(4, mNextY);
         nameLabel.Size = new Size(NAME_WIDTH, LINE_HEIGHT);
         Label valueLabel = new Label();
         valueLabel.Text = string.IsNullOrEmpty(value) ? "--" : value;
         valueLabel.Location = new Point(4 + NAME_WIDTH, mNextY);
         valueLabel.Size = new Size(300, LINE_HEIGHT);
         valueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         Controls.Add(nameLabel);
         Controls.Add(valueLabel);
         mNextY += LINE_HEIGHT;
         Height = mNextY + 4;
      }
   }

   /// <summary>The details head of a parallel SCSI or block adapter.</summary>
   public class SCSIBlockParallelDetailsHeader : SCSIAdapterDetailsHeader
   {
      public SCSIBlockParallelDetailsHeader(ScsiTopology.Interface scsi) : base(scsi)
      {
      }
   }

   /// <summary>The details head of a Fibre Channel adapter: also its world wide names.</summary>
   public class SCSIFibreChannelDetailsHeader : SCSIAdapterDetailsHeader
   {
      public SCSIFibreChannelDetailsHeader(ScsiTopology.Interface scsi) : base(scsi)
      {
         FibreChannelHba fc = scsi.Adapter as FibreChannelHba;
         if (fc != null)
         {
            AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.WWPN"),
                    DatastoresAndVolumes.Util.GetWWPN(DatastoresAndVolumes.Util.DecimalToHex(fc.PortWorldWideName)));
            AddLine(Resource.GetString("HostConfig.SCSIAdapterDetailsHeader.WWNN"),
                    DatastoresAndVolumes.Util.GetWWPN(DatastoresAndVolumes.Util.DecimalToHex(fc.NodeWorldWideName)));
         }
      }
   }
}
