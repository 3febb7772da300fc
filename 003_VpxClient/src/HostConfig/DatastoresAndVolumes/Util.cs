using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Vmomi.Host;
using VirtualInfrastructure;
using VpxClientCommon;
using static VpxClientCommon.DatastoreList;
namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	/// <summary>
	/// Size, path-policy, SAN identifier and dialog helpers shared by the datastore and volume
	/// pages.
	/// </summary>
	public class Util
	{
		public static long LbaToBytes(Vmomi.Host.DiskDimensions.Lba lba)
		{
			int blockSize;
			// A block size of zero is treated as 512 bytes per block. The cast to long before
			// multiplying avoids int overflow; for example, 4194304 blocks times 512 is 2147483648
			// bytes.
			if (lba.BlockSize == 0) 
			{
				blockSize = 512;
			} 
			else 
			{
				blockSize = lba.BlockSize;
			}

			return ((long)lba.Block) * blockSize;
		}

		public static string LbaToString(Vmomi.Host.DiskDimensions.Lba lba) 
		{			
			return VpxClient.Common.Util.Format.Storage((float)LbaToBytes(lba));
		}
		
		/// <summary>
		/// Returns the size of the logical blocks constituting the block range.
		/// This size is the BytesPerBlock available from the range's start Lba
		/// multiplied by the number of blocks in the range.
		/// </summary>
		/// <param name="blockRange"></param>
		/// <returns></returns>
		public static long GetSizeOfBlockRange(Vmomi.Host.DiskPartitionInfo.BlockRange blockRange)
		{
			long blockSize;
			// Uses the start LBA's block size for the whole range, with the same zero-to-512
			// default. The end block is not counted: start 0, end 2048 gives 2048 blocks times 512
			// bytes, which is 1048576 bytes.
			if (blockRange.Start.BlockSize == 0) 
			{
				blockSize = 512;
			} 
			else 
			{
				blockSize = blockRange.Start.BlockSize;
			}			
			return (blockRange.End.Block - blockRange.Start.Block) * blockSize;
		}
		
		/// <summary>
		/// Returns the size of the given partition in the given layout.
		/// </summary>
		/// <param name="layout"></param>
		/// <param name="nPartitionNumber"></param>
		/// <returns></returns>
		public static long GetSizeOfPartition(Vmomi.Host.DiskPartitionInfo.Layout layout, int nPartitionNumber)
		{
			try
			{
				foreach (Vmomi.Host.DiskPartitionInfo.BlockRange block in layout.Partition)
				{
					if (block.Partition == nPartitionNumber) 
					{
						// As in GetSizeOfBlockRange, a block size of zero counts as 512 bytes.
						return GetSizeOfBlockRange(block);
					}
				}
			} 
			catch (Exception e)
			{
				VpxClientCommon.Util.Dialogs.ShowException(e);
			}

			// Also returned when no partition has this number or when an error was already shown.
			return 0;
		}

		///<summary>This method returns a Multipath LUn structure based on the id
		///	We will use this one to  get the partition details of the lun
		/// <param name = "storageSystem"> storange system mor</param>
		/// <param name = "sScsiDiskName"> name of the disk</param>
		/// <returns></returns>
		public static Vmomi.Host.MultipathInfo.LogicalUnit GetMPLogicalUnit(Vmomi.Host.StorageSystem storageSystem, string sScsiDiskName)
		{
			// Matches on the canonical name; null if no LUN has it. Each call queries the storage
			// system again.
			foreach(Vmomi.Host.MultipathInfo.LogicalUnit logicalUnit in storageSystem.GetStorageDeviceInfo().MultipathInfo.Lun)
			{
				if(logicalUnit.Lun.CanonicalName == sScsiDiskName)
					return logicalUnit;
			}
			return null;
		}

		/// <summary>
		/// Known policy codes map to localized names; any other code is shown as is, with an empty
		/// description.
		/// </summary>
		public static void GetMultiPathInfoDescription(string policy, ref string name, ref string desc)
		{
			if (policy == "fixed")
			{
				name = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.Fixed");
				desc = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.PreferredPath");
			}
			else if (policy == "rr")
			{
				name = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.RoundRobin");
				desc = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.LoadBalance");
			}
			else if (policy == "mru")
			{
				name = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.MostRecentlyUsed");
				desc = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.MostRecentlyUsedPath");
			}
			else
			{
				name = policy;
				desc = "";
			}
		}

		
		public static string BlockType2String(string type)
		{
			// we do not want the word "Partition" to appear in free spaces,
			// so we handle it separately
			if (type == "none")
				return VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.Util.FreeSpace");
			else
				return VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.PartitionType." + type);
		}
		/// <summary>
		/// Handles only positive values; zero or a negative gives an empty string. Digits fill the
		/// 32 slots from the right, so for example 255 becomes "ff" once the leading zeros are
		/// trimmed.
		/// </summary>
		public static string DecimalToHex(long decVal) 
		{
			char[] sAscii = {'a', 'b', 'c', 'd', 'e', 'f'};
			int i = 32;
			int[] binval = new int[32];             
			string sHex = "";

			i = 32;
            
			//generate hexadecimal digits
			while(decVal > 0)
			{							
				int bit = (int)(decVal % 16);
				binval[--i] = bit;
				decVal /= 16;
			}

			for(int j=0;j<binval.Length;j++)
			{
				if((int)binval.GetValue(j) >= 10)
				{
					sHex+= sAscii[(int)binval.GetValue(j) % 10];
				}
				else
				{
					sHex+= binval.GetValue(j);
				}
			}

			sHex = sHex.TrimStart(new Char[]{'0'});
			return sHex;
		}
		/// <summary>
		/// Pads to an even length and joins byte pairs with colons; for example, "abc" becomes
		/// "0a:bc".
		/// </summary>
		public static string GetWWPN(string hexWWPN)
		{
			string WWPN = "";
			if(hexWWPN.Length%2 != 0)
				hexWWPN = hexWWPN.Insert(0,"0");
			for(int i=0;i<hexWWPN.Length;i+=2)
			{
				WWPN += String.Concat(hexWWPN[i],hexWWPN[i+1]);
				if((i+2) < hexWWPN.Length)
				{
					WWPN += ":";
				}
			}
			return WWPN;
		}
		/// <summary>
		/// Determines the size,in bytes, of the blocks constituting the vmfsOption's extent.
		/// </summary>
		/// <param name="vmfsOption"></param>
		/// <returns></returns>
		public static string GetSize(Vmomi.Host.VmfsDatastoreOption vmfsOption)
		{
			if (vmfsOption.Info_ is Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo)
			{
				Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo extent = (Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo)vmfsOption.Info_;
				long size = GetSizeOfBlockRange(extent.VmfsExtent);
				return VpxClient.Common.Util.Format.Storage((float)size);
			}
			else if (vmfsOption.Info_ is Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo)
			{
				Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo extent = (Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo)vmfsOption.Info_;
				long size = 0;
				foreach (Vmomi.Host.DiskPartitionInfo.BlockRange br in extent.VmfsExtent) 
				{
					size += GetSizeOfBlockRange(br);
				}
				return VpxClient.Common.Util.Format.Storage((float)size);
			}
			return "";
		}

		public static string GetSize(Vmomi.Host.VmfsDatastoreOption vmfsOption, string unit)
		{
			if (vmfsOption.Info_ is Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo)
			{
				Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo extent = (Vmomi.Host.VmfsDatastoreOption.SingleExtentInfo)vmfsOption.Info_;
				long size = GetSizeOfBlockRange(extent.VmfsExtent);
				return VpxClient.Common.Util.Format.Storage((float)size, 2, null, unit, "B");
			}
			else if (vmfsOption.Info_ is Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo)
			{
				Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo extent = (Vmomi.Host.VmfsDatastoreOption.MultipleExtentInfo)vmfsOption.Info_;
				long size = 0;
				foreach (Vmomi.Host.DiskPartitionInfo.BlockRange br in extent.VmfsExtent) 
				{
					size += GetSizeOfBlockRange(br);
				}
				return VpxClient.Common.Util.Format.Storage((float)size, 2, null, unit, "B");
			}
			return "";
		}
		
		/// <summary>Translate the string input by the user to reasonable bytes.</summary>
		/// <param name="capacityGb">Number of gb user expects.</param>
		/// <returns>Number expected in bytes.</returns>
		public static long ConvertGbToBytes(decimal capacityGb)
		{
			// Anything at or below -1 gives 0. A value between -1 and 0 is not caught here, so it
			// converts to a negative byte count.
			if(capacityGb <= -1)
			{
				return 0;
			}
			
			// 1073741824 still fits in an int; for example, 1.5 GB becomes 1610612736 bytes.
			long oneGb = 1024 * 1024 * 1024;
			decimal result = capacityGb * oneGb;
			
			return (long)result;
		}

		public static void ShowDatastoreProperty(Vmomi.Host.DatastoreSystem dSystem, 
			Vmomi.Host.StorageSystem sSystem, DatastoreItemInfo dsInfo, 
			Vmomi.Host.DiskPartitionInfoArray arrDiskPartitions)
		{
			try
			{
				using (FormDatastoreDetails WzPropPg = new FormDatastoreDetails())
				{
					WzPropPg.ArrDiskPartitions = arrDiskPartitions;							
					WzPropPg.DatastoreSystem = dSystem;
					DatastoreItemInfo volumeInfo = dsInfo;
					// With no datastore, nothing is shown; only VMFS volumes open the details
					// dialog.
					if (volumeInfo.datastore != null ) 
					{
						if (volumeInfo.fsv is VmfsVolume ) 
						{
							WzPropPg.SetData(sSystem, volumeInfo);
							WzPropPg.Text = String.Format(Resource.GetString("HostConfig.DatastoresAndVolumes.Properties"),volumeInfo.summary.Name);
							WzPropPg.ShowDialog();
						} 
						else 
						{
							VpxClientCommon.Util.Dialogs.ShowError("TBD",Resource.GetString("DatastoresAndVolumes.Util.NFS"));
						}
					}
				}
			} catch (Exception e) 
			{
				VpxClientCommon.Util.Dialogs.ShowException(e);
			}
		}


		//Get the SAN identifiers of all targets exposing the LUN with this uuid

		public static string GetSANIdentifier(Vmomi.Host.StorageDeviceInfo storageCfg, string uuid)
		{
			ScsiTopology scsiTopology = storageCfg.ScsiTopology;

			string identifier = "";
			bool match = false;
			
			//enumerate paths
			foreach(ScsiTopology.Interface adapter in scsiTopology.Adapter)
			{
				
				foreach(ScsiTopology.Target target in adapter.Target)
				{
					
					if(target.Transport is FibreChannelTargetTransport)
					{
						foreach(ScsiTopology.Lun Lun in target.Lun)
						{
							if(Lun.ScsiLun.Uuid == uuid)
							{
								match = true;
								string convertedIdentifier = (Util.GetWWPN((Util.DecimalToHex(((FibreChannelTargetTransport)target.Transport).PortWorldWideName))));
								if(identifier == "")
								{
									identifier = convertedIdentifier;
								}
								else if(convertedIdentifier != identifier)
								{
									// Only compares against the whole list built so far, so an
									// identifier can repeat if another one came between.
									identifier = identifier + ", "+ convertedIdentifier;
								}
							}
						}
					}

					if(target.Transport is InternetScsiTargetTransport)
					{
						foreach(ScsiTopology.Lun Lun in target.Lun)
						{
							if(Lun.ScsiLun.Uuid == uuid)
							{
								match = true;
								string convertedIdentifier = (((InternetScsiTargetTransport)target.Transport).IScsiName);
								if(identifier == "")
								{
									identifier = convertedIdentifier;
								}
								else if(convertedIdentifier != identifier)
								{
									identifier = identifier + ", "+ convertedIdentifier;
								}
							}
						}
					}
				}
				// Stops after the first adapter that has a match, so targets seen through other
				// adapters are left out.
				if(match)
				{
					break;
				}
			}					
			if(!match)
			{
				identifier =  Resource.GetString("AddDatastoreWizard.SelectDiskPage.NotApplicableSANIdentifier");
			}
			
			return identifier;
		}


		/// <summary>This method returns the SAN string for the target transport
		/// of the given path
		/// Possible Transport Types
		/// FibreChannelTargetTransport
		/// InternetScsiTargetTransport
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetSANIdentifierForPath(Vmomi.Host.MultipathInfo.Path path)
		{
			string sanIndentifier = "";
			if (path.Transport is FibreChannelTargetTransport)
			{
				sanIndentifier = Util.GetWWPN((Util.DecimalToHex(((FibreChannelTargetTransport)path.Transport).PortWorldWideName)));
			}
			else if(path.Transport is InternetScsiTargetTransport)
			{
				sanIndentifier = ((InternetScsiTargetTransport)path.Transport).IScsiName;
			}
			return sanIndentifier;
		}
	}
}
