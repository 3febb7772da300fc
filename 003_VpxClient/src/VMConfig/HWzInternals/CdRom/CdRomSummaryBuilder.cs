/*
 * Writes the summary rows for a CD-ROM device from the VirtualCdRomBuilder held in DeviceBuilder.
 * The backing option picks one of two branches. A physical drive yields rows for connection,
 * location, selected drive and access mode, then connect-state rows for non-client drives and an
 * exclusive-access row when that switch is enabled. An ISO image yields connection, file path and
 * connect-state rows. The virtual node row is written last in every case that passes CheckValid,
 * including an unknown backing option.
 */
using System;
using System.Text;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig.HWzInternals.CdRom
{
    /// <summary>
    ///   The summary builder for CD-ROM drives
    /// </summary>
    internal class CdRomSummaryBuilder : DeviceSummaryBuilder
    {
        public CdRomSummaryBuilder()
        {
        }

        public override void BuildDeviceSummary()
        {
            // When CheckValid returns false, no rows are written at all.
            if (!CheckValid())
            {
                return;
            }

            // After CheckValid passes, DeviceBuilder is assumed to be a VirtualCdRomBuilder, since
            // builder is used below without a null check.
            VirtualCdRomBuilder builder = DeviceBuilder as VirtualCdRomBuilder;

            if (VirtualCdRomBuilder.BackingOptions.DiskDrive == builder.BackingOption)
            {
                SummaryWriter.AddLocalizedItem2("HWz.Cdrom.SummaryConnection", "HWz.Cdrom.SummaryUsePhysical");

                // Find the string key ID to used based on the location
                string localizedTitle = "";
                // An unknown location asserts and leaves the key empty, but the location row is
                // still written.
                if (VirtualCdRomBuilder.DeviceLocations.Client == builder.DeviceLocation)
                {
                    localizedTitle = "HWz.Cdrom.SummaryLocationClient";
                }
                else if (VirtualCdRomBuilder.DeviceLocations.Host == builder.DeviceLocation)
                {
                    localizedTitle = "HWz.Cdrom.SummaryLocationHost";
                }
                else
                {
                    VpxDebug.Assert(false, "Unknown location");
                }
                SummaryWriter.AddLocalizedItem2("HWz.Cdrom.SummaryLocation", localizedTitle);

                // This starts as an empty string rather than null, so an unknown location still
                // writes an empty drive row; a null SelectedItem from either list suppresses the
                // row.
                object cdromSelection = string.Empty;
                if (VirtualCdRomBuilder.DeviceLocations.Client == builder.DeviceLocation)
                {
                    cdromSelection = builder.ClientCdromDrives.SelectedItem;
                }
                else if (VirtualCdRomBuilder.DeviceLocations.Host == builder.DeviceLocation)
                {
                    cdromSelection = builder.HostCdromDrives.SelectedItem;
                }
                else
                {
                    VpxDebug.Assert(false);
                }

                if (cdromSelection != null)
                {
                    SummaryWriter.AddLocalizedItem("HWz.Cdrom.SummaryDrive", cdromSelection.ToString());
                }

                // Find the string key ID to used based on the access mode
                string localizedTitle2 = "";
                // Undefined and any unlisted mode assert, and the access row is written with an
                // empty key.
                switch (builder.DeviceAccess)
                {
                    case VirtualCdRomBuilder.DeviceAccessModes.DirectAccess:
                        localizedTitle2 = "HWz.Cdrom.SummaryDirectAccess";
                        break;

                    case VirtualCdRomBuilder.DeviceAccessModes.AtapiEmulation:
                        localizedTitle2 = "HWz.Cdrom.SummaryAtapiEmulatoin";
                        break;

                    case VirtualCdRomBuilder.DeviceAccessModes.Undefined:
                    default:
                        VpxDebug.Assert(false);
                        break;
                }
                SummaryWriter.AddLocalizedItem2("HWz.Cdrom.SummaryDriveAccess", localizedTitle2);

                // Client drives get no connect-state rows; host drives and ISO images do.
                if (VirtualCdRomBuilder.DeviceLocations.Client != builder.DeviceLocation)
                {
                    AppendConnectableSummary();
                }

                // The flag is lowercased, so for example the bool value True is shown as "true".
                if (builder.ExclusiveAccessSwitch.Enabled)
                {
                    SummaryWriter.AddLocalizedItem2("HWz.Cdrom.SummaryExclusiveAccess", builder.ExclusiveAccess.ToString().ToLower());
                }
            }
            else if (VirtualCdRomBuilder.BackingOptions.FileImage == builder.BackingOption)
            {
                SummaryWriter.AddLocalizedItem2("HWz.Cdrom.SummaryConnection", "HWz.Cdrom.SummaryUseIsoImage");

                // A null path is shown as the Common.Rules.NullParen text, while an empty string
                // is written as it is.
                object imageFile = builder.IsoImageFile;
                if (null == imageFile)
                {
                    imageFile = Resource.GetString("Common.Rules.NullParen");
                }
                SummaryWriter.AddLocalizedItem("HWz.Cdrom.SummaryIsoImageFile", imageFile.ToString());

                AppendConnectableSummary();
            }
            else
            {
                VpxDebug.Assert(false, "Unknown device backing option");
            }

            // A null node is shown with the same placeholder text as a null ISO path.
            object vn = builder.SelectedVirtualNode;
            if (null == vn)
            {
                vn = Resource.GetString("Common.Rules.NullParen");
            }
            SummaryWriter.AddLocalizedItem("HWz.BusDevice.SummaryVirtualNode", vn.ToString());
        }
    }
}
