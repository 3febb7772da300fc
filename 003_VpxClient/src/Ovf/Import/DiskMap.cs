/*
 * Builds, from an OVF virtual hardware section, a map from each disk drive's position (controller
 * bus number and unit number) to the OVF disk its HostResource points to. The constructor does all
 * the work. For each disk drive item, it finds the parent IDE or SCSI controller by InstanceId,
 * turns the bus and unit numbers into one key, and strips the "/disk/" prefix to match a DiskID.
 * After that, LookupVirtualDisk answers position queries and LookupOvfFile resolves a disk's
 * FileRef against the file list given at construction.
 */
using System;
using System.Collections.Generic;

using VirtualInfrastructure.Ovf;

namespace VpxClient.Ovf.Import
{
    /// <summary>
    /// Provides a mapping between disk devices such as a particular controller
    /// and as to which file/virtual-device they correspond to in the Ovf schema.
    /// </summary>
    public class DiskMap
    {
        /// <summary>
        /// Keyed by GetKey(bus, unit), so a disk's entry is found only if the caller passes the
        /// same bus and unit numbers that were read from the OVF.
        /// </summary>
        private Dictionary<long, OvfVirtualDisk> mMap;
        private List<OvfFile> mFiles;

        public DiskMap(OvfVm vm, OvfVirtualHardwareSection hw, List<OvfVirtualDisk> disks, List<OvfFile> files)
        {
            mMap = new Dictionary<long, OvfVirtualDisk>();
            // The caller's list is stored as is, and GetFiles hands this same instance back.
            mFiles = files;

            // For each item in the VirtualHardware that is a disk drive (ResourceType=17).
            // Look up the joined controller, find its BusNum, and calculate the Key used
            // by the map.
            // Look up the disk corresponding to the HostResource of the hw item.
            // Then set the Mapping.
            foreach (CimResourceAllocationSettingData hwItem in hw.Items)
            {
                // Only disk drive items are mapped; controllers and all other resource types are
                // skipped here and looked up by FindDiskController instead.
                if (hwItem.ResourceType == CimResourceType.DiskDrive)
                {
                    int diskUnitNumber = 0;
                    // If AddressOnParent is missing, the unit number is 0. A non-numeric value
                    // throws out of the constructor.
                    if (hwItem.AddressOnParent.HasValue)
                    {
                        try
                        {
                            diskUnitNumber = Int32.Parse(hwItem.AddressOnParent.Value);
                        }
                        catch
                        {
                            throw;
                        }
                    }

                    // If there is no Parent, no matching controller, or the controller has no
                    // BusNumber, the bus number is 0. All such disks then share the bus-0 keys.
                    int controllerBusNumber = 0;
                    CimResourceAllocationSettingData controllerDevice = FindDiskController(hwItem.Parent, hw.Items);
                    if (controllerDevice != null && controllerDevice.BusNumber.HasValue)
                    {
                        controllerBusNumber = controllerDevice.BusNumber.Value;
                    }
                    long key = GetKey(controllerBusNumber, diskUnitNumber);
                    

                    OvfVirtualDisk file = null;
                    // A HostResource such as "/disk/vmdisk1" yields "vmdisk1", which must equal an
                    // OvfVirtualDisk.DiskID. Any other form leaves the item unmapped.
                    if (hwItem.HostResource.HasValue && hwItem.HostResource.Value.StartsWith("/disk/"))
                    {
                        string diskRef = hwItem.HostResource.Value.Substring("/disk/".Length);
                        file = FindFileReference(diskRef, disks);
                    }

                    // Items whose disk is not found get no entry. A later item with the same bus
                    // and unit overwrites an earlier one.
                    if (file != null)
                    {
                        mMap[key] = file;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves a virtual disk given a controller bus number and a disk unit number.
        /// </summary>
        /// <param name="controllerBusNumber"></param>
        /// <param name="diskUnitNumber"></param>
        public OvfVirtualDisk LookupVirtualDisk(int controllerBusNumber, int diskUnitNumber)
        {
            long key = GetKey(controllerBusNumber, diskUnitNumber);
            OvfVirtualDisk ret = null;
            if (mMap.TryGetValue(key, out ret))
            {
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Linear search by file Id against the disk's FileRef; returns null when no file matches.
        /// </summary>
        public OvfFile LookupOvfFile(OvfVirtualDisk disk)
        {
            foreach (OvfFile file in mFiles) {
                if (file.Id == disk.FileRef) {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list of the mapped disks, so changing it does not alter the map.
        /// </summary>
        public List<OvfVirtualDisk> GetDisks()
        {
            return new List<OvfVirtualDisk>(mMap.Values);
        }

        public List<OvfFile> GetFiles()
        {
            return mFiles;
        }

        private OvfVirtualDisk FindFileReference(string id, List<OvfVirtualDisk> disks)
        {
            foreach (OvfVirtualDisk disk in disks)
            {
                if (disk.DiskID == id)
                {
                    return disk;
                }
            }
            return null;
        }

        /// <summary>
        /// Only IDE and SCSI controllers are candidates, matched on an exact InstanceId string; the
        /// first match is returned.
        /// </summary>
        private CimResourceAllocationSettingData FindDiskController(CimString controllerKey, List<CimResourceAllocationSettingData> devices)
        {
            if (!controllerKey.HasValue)
            {
                return null;
            }
            string controllerInstance = controllerKey.Value;
            foreach (CimResourceAllocationSettingData dev in devices)
            {
                if (dev.ResourceType == CimResourceType.IdeController || dev.ResourceType == CimResourceType.ScsiController)
                {
                    if (dev.InstanceId.HasValue)
                    {
                        if (dev.InstanceId.Value == controllerInstance)
                        {
                            return dev;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The bus number goes in the upper 32 bits and the unit number in the lower ones. For
        /// example, bus 1 and unit 2 give 2 + 4294967296 = 4294967298.
        /// </summary>
        private long GetKey(int controllerBusNumber, int diskUnitNumber)
        {
            long key = diskUnitNumber + (((long)controllerBusNumber) << 32);
            return key;
        }
    }
}
