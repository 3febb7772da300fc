/*
 * Hardware image indexes; GenSCSI shares 7 with SCSICtlr, and Default equals Disk, which is 10.
 */
using System;
using System.Resources;

namespace VpxClient.VMConfig
{
	public enum HardwareImages
	{
		Memory, CPU, USB, Audio, Floppy, CDROM, NIC, SCSICtlr=7, GenSCSI=SCSICtlr, Parallel, Serial, Disk, Default=Disk
	}
}
