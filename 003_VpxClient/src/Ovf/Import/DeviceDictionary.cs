using System;
using System.Collections.Generic;

using Vmomi.Vm.Device;
using VirtualInfrastructure.Ovf;

namespace VpxClient.Ovf.Import
{
    /// <summary>
    /// A Dictionary for managing CIM_ResourceAllocationSettingDatas, such as
    /// device adds and removes.
    /// </summary>
    public class DeviceDictionary
    {
        /// <summary>
        /// Keyed by VirtualDevice.Key, so at most one device is held per key.
        /// </summary>
        private Dictionary<int, VirtualDevice> mDictionary;

        public DeviceDictionary()
        {
            mDictionary = new Dictionary<int, VirtualDevice>();
        }

        /// <summary>
        /// Add a device to the container collection.
        /// </summary>
        /// <param name="device">device to add</param>
        public void Add(VirtualDevice device)
        {
            // Assigns by indexer, so a second device with the same key replaces the first instead
            // of throwing.
            mDictionary[device.Key] = device;
        }

        /// <summary>
        /// Check whether device in collection has the specified key and type.
        /// Derived types are valid matches.
        /// </summary>
        /// <param name="key">device key</param>
        public bool HasDevice(int? key, Type deviceType)
        {
            // A null key means "any key": the result is true if any stored device matches the
            // type.
            if (key == null) {
                foreach (VirtualDevice device in mDictionary.Values) {
                    // Exact type or a subclass matches, so asking for a base type such as
                    // VirtualController also finds its derived types.
                    if (device.GetType() == deviceType || device.GetType().IsSubclassOf(deviceType)) {
                        return true;
                    }
                }
                return false;
            }
            return HasDevice((int)key, deviceType);
        }

        /// <summary>
        /// Retrieves all device instances in collection.
        /// </summary>
        public List<VirtualDevice> GetDevices()
        {
            // Returns a copy, so callers may change the list without touching the dictionary.
            return new List<VirtualDevice>(mDictionary.Values);
        }

        /// <summary>
        /// Check whether device in collection has the specified key and type.
        /// Derived types are valid matches.
        /// </summary>
        public bool HasDevice(CimString key, Type deviceType)
        {
            // A CIM key with no value never matches.
            if (!key.HasValue){
                return false;
            }
            else {
                try {
                    // Keys arrive as text in the descriptor; non-numeric or out-of-range text is
                    // treated as absent rather than as an error.
                    int new_key = int.Parse(key.Value);
                    return HasDevice(new_key, deviceType);
                }
                catch {
                    return false;
                }
            }
        }

        /// <summary>
        /// Retrieve a device instance by key and type.
        /// Derived types are valid matches.
        /// </summary>
        public VirtualDevice GetDevice(CimString key, Type deviceType)
        {
            if (!key.HasValue)
            {
                return null;
            }
            else
            {
                try
                {
                    int new_key = int.Parse(key.Value);

                    VirtualDevice virtualDevice;
                    // An unknown key or a device of another type yields null, never an exception.
                    if (!mDictionary.TryGetValue(new_key, out virtualDevice)) {
                        return null;
                    }
                    Type t = virtualDevice.GetType();
                    if (t == deviceType || t.IsSubclassOf(deviceType)) {
                        return virtualDevice;
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Retrieve count of devices of type.
        /// Derived types are valid matches.
        /// </summary>
        public int CountDevices(Type deviceType)
        {
            int count = 0;
            foreach (VirtualDevice device in mDictionary.Values)
            {
                Type t = device.GetType();
                if (t == deviceType || t.IsSubclassOf(deviceType))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Check whether device in collection has the specified key and type.
        /// Derived types are valid matches.
        /// </summary>
        /// <param name="key">device key</param>
        public bool HasDevice(int key, Type deviceType)
        {
            VirtualDevice device;
            // An unknown key is reported as false.
            if (!mDictionary.TryGetValue(key, out device)) {
                return false;
            }
            Type t = device.GetType();
            return t == deviceType || t.IsSubclassOf(deviceType);
        }
    }
}
