/*
 * Holds the state that virtual hardware editing pages share for one virtual machine and answers
 * their queries about it. It hands out device keys and filters the host's device and backing
 * options by type. It keeps SCSI and IDE unit-number selection lists in step with their bus
 * managers and reads device, network and datastore lists from the config target. The constructor
 * takes all its state at once and builds the node lists and the datastore arrays. It then asks
 * VmDatastoreHack for a datastore name from the output config spec and resolves it against the
 * config target's datastores. Node assignments go through AssignScsiNode or AssignIdeNode so the
 * lists are rebuilt after each change.
 */
#region Using Statements

using System;
using System.Collections;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.VMConfig.HWzInternals;
using VpxClient.Common.ControlBinding;
using VirtualInfrastructure;
using Vmomi;
using Vm = Vmomi.Vm;
using VpxClientCommon.DatastoreBrowserClient;

#endregion

namespace VpxClient.VMConfig.HWzInternals
{
   using Host = Vmomi.Host;

    internal class VirtualContext : IVirtualContext
    {
   
#region detail
      #region Device Manager Services

      private Vm.Device.VirtualDeviceOptionArray mDeviceOptions = null;
      private Vm.ConfigOption                    mConfigOptions = null;
      private Vm.ConfigTarget                    mConfigTarget  = null;
      /// <summary>
      /// Returned as is by GetDatastoreBrowser and passed to the datastore browser UI in the
      /// constructor.
      /// </summary>
      private Host.DatastoreBrowser              mDatastoreBrowser = null;

      /// <summary>
      /// Starts null, is set at the end of the constructor from the name VmDatastoreHack finds, and
      /// can be replaced through SetVmxDatastore. It stays null when no summary carries that name.
      /// </summary>
      private Datastore                          mVmxDatastore = null;
      /// <summary>
      /// Replaced in BuildDatastoreArray with a clone of the config target's datastore list, and
      /// cloned again by GetDatastoreInfoArray.
      /// </summary>
      private Vm.DatastoreInfoArray mDatastoreInfoArray = new Vm.DatastoreInfoArray();
      private Datastore.SummaryArray mDatastoreSummaryArray = new Datastore.SummaryArray();

      /// <summary>
      /// Next key to give a new device. AssignDeviceKey hands out the current value and then lowers
      /// it by one, so keys count down from the constructor's nextDeviceKey.
      /// </summary>
      private int     mDeviceKey;
      private bool    mIsHotAdd       = false;
      private bool    mAllowNewSCSIController = true;
      private PrivilegeHelper  mPrivileges;

      /// <summary>
      /// Each of these two selection objects lives as long as the context. BuildVirtualNodes clears
      /// and refills them in place, so callers that hold one see the rebuilt contents.
      /// </summary>
      private SimpleSingleSelection mScsiVirtualNodes = new SimpleSingleSelection(typeof(object));
      private SimpleSingleSelection mIdeVirtualNodes  = new SimpleSingleSelection(typeof(object));

      // initialized in the ctor.
      private VirtualMachine     mVirtualMachine;
      private BusNodeManager     mScsiBusManager;
      private BusNodeManager     mIdeBusManager;
      private Vm.ConfigSpec      mOutputDeviceSpecs;

      private DatastoreBrowserUserInterface mDatastoreBrowserUI = null;

      #region Accessors

      public VirtualMachine VirtualMachine
      {
         get { return mVirtualMachine; }
         // Private Set to maintain read only aspect.
      }

        public BusNodeManager ScsiBusManager
        {
            get
            {
                return mScsiBusManager;
            }
        }
        public BusNodeManager IdeBusManager
        {
            get
            {
                return mIdeBusManager;
            }
          
        }

        public Vm.ConfigSpec OutputDeviceSpecs
        {
            get
            {
                return mOutputDeviceSpecs;
            }
          
        }

      public PrivilegeHelper Privileges
      {
         get { return mPrivileges; }
      }

      public bool IsHotAdd
      {
         get { return mIsHotAdd; }
      }

      public bool AllowNewScsiController
      {
         get { return mAllowNewSCSIController; }
      }

      #endregion Accessor

      #endregion Device Manager Services

      #endregion

      /// <summary>
      /// The parameterless form sets no managers, no config target and no output spec, so most
      /// methods here would have nothing to read. The unconditional assertion flags any call to it.
      /// </summary>
      public VirtualContext()
      {
	      VpxDebug.Assert(false);
      }


      public VirtualContext(
        VmomiSupport.Service  service,
        VirtualMachine        machine,
        Host.DatastoreBrowser datastoreBrowser,
        Vm.ConfigSpec         outSpec,
        BusNodeManager        scsiBusManage,
        BusNodeManager        ideBusManage,
        Vm.ConfigTarget       configTarget,
        Vm.Device.VirtualDeviceOptionArray deviceOptions,
        Vm.ConfigOption       configOptions,
        PrivilegeHelper       privileges,
        bool                  isHotAdd,
        bool                  allowNewSCSI,
        int                   nextDeviceKey )
      {
         // The assertion expects privileges. The branch below still takes a null value and then
         // leaves browsing allowed.
         VpxDebug.Assert(privileges != null);

          mScsiBusManager = scsiBusManage;
          mIdeBusManager = ideBusManage;
          mVirtualMachine = machine;
          mVmxDatastore = null;
          mOutputDeviceSpecs = outSpec;
          mConfigTarget = configTarget;
         mPrivileges       = privileges;
         mIsHotAdd         = isHotAdd;
          mAllowNewSCSIController = allowNewSCSI;
          mDeviceKey        = nextDeviceKey;
          mDeviceOptions    = deviceOptions;
          mDatastoreBrowser = datastoreBrowser;
          mConfigOptions    = configOptions;

         // configTarget must not be null here, because its Datastore list is read straight away.
         mDatastoreBrowserUI = 
             new DatastoreBrowserUserInterface(Common.Globals.Vmomi.Service, configTarget.Datastore, datastoreBrowser);
            
         if (privileges != null)
         {
            mDatastoreBrowserUI.BrowsePrivilege = privileges.BrowseDatastores;
         }
         else
         {
            mDatastoreBrowserUI.BrowsePrivilege = true;
         }
	   
        // Both lists are built now, so the unfiltered getters return filled selections from the
        // start. In each list the first free node is preselected.
        BuildScsiVirtualNodes();
        BuildIdeVirtualNodes();

          // This must run after mConfigTarget is set. FindDatastore below reads the same config
          // target.
          BuildDatastoreArray();

          VmDatastoreHack vmxDatastoreHack = 
          new VmDatastoreHack(outSpec, scsiBusManage);

          // The name comes from the VM path, then the snapshot directory, then the first disk,
          // whichever gives one first. An empty or null name matches no summary, which leaves
          // mVmxDatastore null.
          string vmxName = vmxDatastoreHack.GetVmxDatastoreName();
          mVmxDatastore = FindDatastore( vmxName );
      }

      /// <summary>
      /// The info array is a clone, so later changes to the config target's list do not reach it.
      /// The summary array holds the summary from each info, in the same order.
      /// </summary>
      private void BuildDatastoreArray()
      {
            // datastores usable by the host
            mDatastoreInfoArray = 
                ((ArrayObject)mConfigTarget.Datastore).ValueClone() as Vm.DatastoreInfoArray;

            // the 'target' datastore list
              mDatastoreSummaryArray = new Vmomi.Datastore.SummaryArray();

              foreach (Vm.DatastoreInfo dsInfo in mConfigTarget.Datastore)
              {
                mDatastoreSummaryArray.Append( dsInfo.Datastore );
              }
      }

      /// <summary>
      /// Compares summary names exactly, is case-sensitive and returns the first match. It builds a
      /// fresh summary array from the config target on each call.
      /// </summary>
      private Datastore FindDatastore(string datastoreName)
      {
          Datastore.SummaryArray dsaSummaryArray = GetDatastoreSummaryArray();
          foreach (Datastore.Summary dsSummary in dsaSummaryArray)
          {
              if ( dsSummary.Name == datastoreName )
              {
                  return dsSummary.Datastore;
              }
          }

          return null;

      }

        /// <summary>
        /// Returns SingleSelection for the Unit Number combo
        /// </summary>
        public ISingleSelection GetScsiVirtualNodes()
        {
            return mScsiVirtualNodes;
        }

        /// <summary>
        /// Rebuilds the SingleSelection for the Unit Number combo, filtered for the given unit number
        /// </summary>
        public ISingleSelection GetScsiVirtualNodes(int unit)
        {
            // This refills the same shared selection object, so the parameterless
            // GetScsiVirtualNodes also returns this filtered list until the next unfiltered
            // rebuild.
            BuildVirtualNodes(mScsiBusManager, mScsiVirtualNodes, unit);

            return mScsiVirtualNodes;
        }

        private void BuildScsiVirtualNodes()
        {
            BuildVirtualNodes(mScsiBusManager, mScsiVirtualNodes);
        }

        public ISingleSelection GetIdeVirtualNodes()
        {
            return mIdeVirtualNodes;
        }

        private void BuildIdeVirtualNodes()
        {
            BuildVirtualNodes(mIdeBusManager, mIdeVirtualNodes);
        }

        private void BuildVirtualNodes(BusNodeManager busManager, SimpleSingleSelection virtualNodes)
        {
            // A unit of -1 asks the bus manager for its unfiltered node list.
            BuildVirtualNodes(busManager, virtualNodes, -1);
        }
        /// <summary>
        /// Does nothing when either argument is null. Otherwise it fills the selection with every
        /// BusNodeBoxTag the bus manager lists and skips any other object. It selects the first tag
        /// that has no current device, so the default choice is a free node. When all nodes are
        /// occupied, nothing is selected after Clear.
        /// </summary>
        private void BuildVirtualNodes(BusNodeManager busManager, SimpleSingleSelection virtualNodes, int unit)
        {
            if(busManager != null && virtualNodes != null)
            {
                ICollection validNodeList = new ArrayList();

                if (unit < 0)
                {
                    // The flag for allowing new SCSI controllers goes to the IDE bus manager too,
                    // because both buses share this helper.
                    validNodeList = busManager.GetValidNodesList(this.mAllowNewSCSIController);
                }
                else
                {
                    validNodeList = busManager.GetValidNodesList(this.mAllowNewSCSIController, unit);
                }

                virtualNodes.Clear();              
                bool doselect = true;
                foreach(object p in validNodeList)
                {
                    BusNodeManager.BusNodeBoxTag tag = p as BusNodeManager.BusNodeBoxTag;

                    if (null != tag)
                    {
                        virtualNodes.Add(p);
                        if (null == tag.CurrentDevice)
                        {
                            if (doselect)
                            {
                            virtualNodes.SelectedItem = tag;
                                doselect = false;
                            }
                        }
                    }
                }
            }
        }

        public bool AssignScsiNode( BusNodeManager.BusNodeBoxTag tag, Vm.Device.VirtualDevice device )
        {
            // Asserts that the device already has a key. A value of 0 is flagged, while -1 and
            // other keys pass this check.
            VpxDebug.Assert(0 != device.Key);

            bool success = mScsiBusManager.SetDeviceNode( device, tag );

            if (success == true)
            {
                // Runs only on success. The manager is repopulated first and the list is rebuilt
                // after, so the node that just became occupied is no longer the default choice. On
                // failure the list is left as it was.
                mScsiBusManager.Repopulate();
                BuildScsiVirtualNodes();
            }
            return success;
        }

        public bool AssignIdeNode( BusNodeManager.BusNodeBoxTag tag, Vm.Device.VirtualDevice device )
        {
            VpxDebug.Assert(0 != device.Key);
            
            bool success = mIdeBusManager.SetDeviceNode( device, tag );
            if (success == true)
            {
                mIdeBusManager.Repopulate();
                BuildIdeVirtualNodes();
            }
            return success;
        }

        private Vm.Device.VirtualDeviceOptionArray GetVirtualDeviceOptions()
        {
            return mDeviceOptions;
        }

        /// <summary>
        /// Keeps only options whose runtime type equals deviceOptionType exactly, so subclasses of
        /// it are left out. Null entries are skipped, and the result is a new list, empty when
        /// nothing matches.
        /// </summary>
        public ICollection GetDeviceOptions( Type deviceOptionType )
        {
            VpxDebug.Assert(deviceOptionType.IsSubclassOf(typeof(Vm.Device.VirtualDeviceOption)));

            Vm.Device.VirtualDeviceOptionArray deviceOptions = GetVirtualDeviceOptions();

            ArrayList list = new ArrayList();

            foreach (Vm.Device.VirtualDeviceOption option in deviceOptions)
            {
                if (null != option)
                {
                    Type optionType = option.GetType();

                    // Despite the name, this is simply an exact type match.
                    bool isUnchanged = optionType == deviceOptionType;
                    
                    if (isUnchanged)
                        list.Add(option);
                }
            }

            return list;
        }

        /// <summary>
        /// Device options must match their type exactly, through GetDeviceOptions. Backing options
        /// match when they are of the given type or any subclass of it. Results are in
        /// device-option order and then backing-option order.
        /// </summary>
        public ICollection GetBackingOptions( Type deviceOptionType, Type deviceBackingOptionType )
        {
            ICollection deviceOptions = GetDeviceOptions( deviceOptionType );
            ArrayList  list = new ArrayList();

            foreach (Vm.Device.VirtualDeviceOption deviceOption in deviceOptions)
            {
                if (null != deviceOption)
                {
                    VpxDebug.Assert(deviceOption.GetType() == deviceOptionType || deviceOption.GetType().IsSubclassOf(deviceOptionType));

                    Vm.Device.VirtualDeviceOption.BackingOptionArray backingOptions = deviceOption.BackingOption_;

                    foreach (Vm.Device.VirtualDeviceOption.BackingOption backingOption in backingOptions)
                    {
                        bool isUnchanged = backingOption.GetType() == deviceBackingOptionType;
                        bool isSubclass  = backingOption.GetType().IsSubclassOf(deviceBackingOptionType);
                        
                        if (isUnchanged || isSubclass)
                            list.Add(backingOption);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Narrows GetBackingOptions, which also admits subclasses, to the first entry whose type
        /// equals backingType exactly. It returns null when there is none.
        /// </summary>
        public Vm.Device.VirtualDeviceOption.BackingOption GetFirstBackingOption(Type deviceOptionType, Type backingType)
        {
            VpxDebug.Assert(null != backingType);
            VpxDebug.Assert(backingType.IsSubclassOf(typeof(Vm.Device.VirtualDeviceOption.BackingOption)));

            ICollection backingOptions = GetBackingOptions(deviceOptionType, backingType);
            foreach (object backingOptionObj in backingOptions)
            {
                if (null != backingOptionObj)
                { 
                  if (backingOptionObj.GetType() == backingType)
                    return backingOptionObj as Vm.Device.VirtualDeviceOption.BackingOption;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Only exact type matches count here. If two options of the same type appear, the first is
        /// kept and an assertion is raised. It returns null when none matches.
        /// </summary>
        public Vm.Device.VirtualDeviceOption.BackingOption GetBackingOption( Vm.Device.VirtualDeviceOption option, Type backingOptionType )
        {
            Vm.Device.VirtualDeviceOption.BackingOption returnValue = null;
            Vm.Device.VirtualDeviceOption.BackingOptionArray backingOptionArray = option.BackingOption_;
            foreach(Vm.Device.VirtualDeviceOption.BackingOption backingOption in backingOptionArray)
            {
                bool isUnchanged = backingOption.GetType() == backingOptionType;
                bool isSubclass  = backingOption.GetType().IsSubclassOf(backingOptionType);
                if (isUnchanged )
            {
                if (null == returnValue )
                  {
                    returnValue = backingOption;
                  }
                  else
                {
                    VpxDebug.Assert(false, "Logical error", "More than one backing option of the same type");
                  }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first exact-type match, or null when the device options hold none of that
        /// type.
        /// </summary>
        public Vm.Device.VirtualDeviceOption GetFirstDeviceOption(Type deviceOptionType)
        {
            ICollection options = GetDeviceOptions(deviceOptionType);
            foreach(object p in options)
            {
                return p as Vm.Device.VirtualDeviceOption;
            }

            return null;
        }

        /// <summary>
        /// True when at least one backing option of the given type, or a subclass of it, exists for
        /// devices of exactly deviceOptionType.
        /// </summary>
        public bool HasBackingOptions(Type deviceOptionType, Type deviceBackingOptionType)
        {
            ICollection options = GetBackingOptions(deviceOptionType, deviceBackingOptionType);
            if(null != options)
            {
                int count = options.Count;
                if(count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A key of -1 marks a device that has no key yet. Devices that already have a key keep it.
        /// With nextDeviceKey = -100, the first two new devices get -100 and -101, and mDeviceKey
        /// ends at -102.
        /// </summary>
        public void AssignDeviceKey( Vm.Device.VirtualDevice device )
        {
            VpxDebug.Assert(device != null);
            if (null != device)
            {
                VpxDebug.Assert(-1 == device.Key);

                //
                // If device key has already been set, driver doesn't need to do anything about it.
                //
                if (-1 == device.Key)
                {
                    device.Key = mDeviceKey--;
                }
            }
        }

        /// <summary>
        /// Counts specs in the output config whose device type equals deviceType exactly and whose
        /// operation is not remove. Null specs and specs without a device are skipped. For example,
        /// specs to add, edit and remove a disk give a count of 2.
        /// </summary>
        public int GetDeviceCount(Type deviceType)
        {
            VpxDebug.Assert(deviceType.IsSubclassOf(typeof(Vm.Device.VirtualDevice)));

            Vm.Device.VirtualDeviceSpecArray deviceSpecs = OutputDeviceSpecs.DeviceChange;
            int returnCount = 0;

            foreach (Vm.Device.VirtualDeviceSpec deviceSpec in deviceSpecs)
            {
                if ( null != deviceSpec )
                {
                    if ( null != deviceSpec.Device )
                    {
                        bool unchanged = ( ( deviceSpec.Device.GetType() == deviceType ) &&
                                         !( Vm.Device.VirtualDeviceSpec.Operation.remove  == deviceSpec.Operation_ ) );;

                        if (unchanged)
                            ++returnCount;
                    }
                }
            }

            return returnCount;
        }

        /// <summary>
        /// Given a device type, returns the appropriate list of device infos, or empty list if
        /// no infos are present.
        /// </summary>
        public ICollection GetDeviceInfos(Type type)
        {
            ArrayList infos = new ArrayList();

            VpxDebug.Assert(type.IsSubclassOf(typeof(Vm.TargetInfo)) || 
                         type.IsSubclassOf(typeof(Vm.DiskDeviceInfo)));

            Vm.ConfigTarget target = GetConfigTarget();

            if (typeof(Vm.SerialInfo) == type)
            {
                foreach(Vm.SerialInfo sInfo in target.Serial)
                {
                    infos.Add(sInfo);
                }
            }
            else if (typeof(Vm.ParallelInfo) == type)
            {
                foreach(Vm.ParallelInfo pInfo in target.Parallel)
                {
                    infos.Add(pInfo);
                }
            }
            else if (typeof(Vm.CdromInfo) == type)
            {
                foreach(Vm.CdromInfo pInfo in target.CdRom)
                {
                    infos.Add(pInfo);
                }
            }
            else if (typeof(Vm.FloppyInfo) == type)
            {
                foreach(Vm.FloppyInfo pInfo in target.Floppy)
                {
                    infos.Add(pInfo);
                }
            }
            else if(typeof(Vm.ScsiPassthroughInfo) == type)
            {
                foreach(Vm.ScsiPassthroughInfo pInfo in target.ScsiPassthrough)
                {
                    infos.Add(pInfo);
                }
            }
            else if(typeof(Vm.ScsiDiskDeviceInfo) == type)
            {
                foreach(Vm.ScsiDiskDeviceInfo pInfo in target.ScsiDisk)
                {
                    infos.Add(pInfo);
                }
            }
            else if(typeof(Vm.SoundInfo) == type)
            {
                foreach(Vm.SoundInfo pInfo in target.Sound)
                {
                    infos.Add(pInfo);
                }
            }   
            else if(typeof(Vm.UsbInfo) == type)
            {
                foreach(Vm.UsbInfo pInfo in target.Usb)
                {
                    infos.Add(pInfo);
                }
            }
            else
            {
                VpxDebug.Assert(false, type.ToString());
            }
             
            return infos;
        }

        /// <summary>
        /// Returns collection of strings from config target in VirtualContext.
        /// </summary>
        public ICollection GetLegacyNetworks()
        {
            // Returns the switch names as strings, and an empty list when there is no config
            // target.
            ArrayList legacyNetworks = new ArrayList();
            
            if (mConfigTarget != null) 
            {
                foreach (Vm.LegacyNetworkSwitchInfo network in mConfigTarget.LegacyNetworkInfo) 
                {
                    legacyNetworks.Add(network.Name);
                }
            }
            return legacyNetworks;
        }

      /// <summary>
      /// Unlike GetLegacyNetworks, this returns each info's Network object rather than a name. The
      /// list is empty when there is no config target.
      /// </summary>
      public ICollection GetNetworks()
      {
          ArrayList networks = new ArrayList();

          if (null != mConfigTarget)
          {
              foreach (Vm.NetworkInfo network in mConfigTarget.Network)
              {
                  networks.Add(network.Network);
              }
          }

          return networks;
      }

        public Vm.ConfigTarget GetConfigTarget()
        {
            return mConfigTarget;
        }

        public Host.DatastoreBrowser GetDatastoreBrowser()
        {
            return mDatastoreBrowser;
        }

      /// <summary>
      /// Builds a new array on each call from the live config target, not from the cached arrays.
      /// There is no null check on mConfigTarget here.
      /// </summary>
      public Datastore.SummaryArray GetDatastoreSummaryArray()
      {
          Datastore.SummaryArray returnValue = new Datastore.SummaryArray();

            foreach (Vm.DatastoreInfo dsInfo in mConfigTarget.Datastore)
            {
               returnValue.Append( dsInfo.Datastore );
            }

         return returnValue;
      }


      /// <summary>
      /// Matches by reference equality against each summary's datastore and returns null when none
      /// matches.
      /// </summary>
      public Datastore.Summary LookupDatastoreSummary(Datastore datastore)
      {
            Vmomi.Datastore.SummaryArray dsSummaryArray = GetDatastoreSummaryArray();

          if ( dsSummaryArray != null )
          {
              foreach (Datastore.Summary dsSummary in dsSummaryArray)
              {
                  if ( dsSummary.Datastore == datastore )
                  {
                      return dsSummary;
                  }
              }
          }

          return null;
      }
      
      /// <summary>
      /// Returns a clone each time, so callers may change the result without touching the cached
      /// array. When the cache is null, an empty array is returned.
      /// </summary>
      public Vm.DatastoreInfoArray GetDatastoreInfoArray()
      {
          if ( null != mDatastoreInfoArray )
          {
                return ((ArrayObject)mDatastoreInfoArray).ValueClone() as Vm.DatastoreInfoArray;
          }
         else
         {
            return new Vm.DatastoreInfoArray();
         }
      }

      /// <summary>
      /// Compares each info's summary datastore to the argument by reference. It works on a clone
      /// from GetDatastoreInfoArray, so the info returned is a copy and not the cached entry.
      /// </summary>
      public Vm.DatastoreInfo LookupDatastoreInfo( Datastore datastore )
      {
            Vm.DatastoreInfoArray dsInfoArray = GetDatastoreInfoArray();

          if ( dsInfoArray != null )
          {
              foreach (Vm.DatastoreInfo dsInfo in dsInfoArray)
              {
                  if ( dsInfo.Datastore.Datastore == datastore )
                  {
                      return dsInfo;
                  }
              }
          }

          return null;
      }

      /// <summary>
      /// Overrides the datastore chosen at construction. GetVmxDatastore returns whatever was set
      /// last, including null.
      /// </summary>
      public void SetVmxDatastore( Datastore datastore )
      {
         mVmxDatastore = datastore;
      }

      public Datastore GetVmxDatastore( )
      {
         return mVmxDatastore;
      }

      public VpxClientCommon.DatastoreBrowserClient.IDatastoreBrowserUI DatastoreBrowserUI
      {
         get {return mDatastoreBrowserUI;}
      }

      /// <summary>
      /// Returns null when there is no output spec. Otherwise it looks up the spec's guest id among
      /// the config options through ConfigHelpers.FindGOS.
      /// </summary>
      public Vm.GuestOsDescriptor GetGuestOsDescriptor()
      {
         Vm.GuestOsDescriptor returnValue = null;

         if (null != mOutputDeviceSpecs)
         {
            string guestId = mOutputDeviceSpecs.GuestId;

            returnValue = ConfigHelpers.FindGOS(guestId,  mConfigOptions, true);
         }

         return returnValue;
      }
   }




   /// <summary>
   /// After an initial ConfigSpec object is built, it can be passed to the VmDatastoreHack class to determine
   /// where the VM's 'definitive name' datastore is.  All three of the choices are searched in order.
   /// </summary>

   public class VmDatastoreHack
   {
        //
        // needed to retrieve label to find the vmx datastore
        //
        private BusNodeManager mScsiBusManager; 
        /// <summary>
        /// Read-only source for the first two lookups, taken from the VM path and the snapshot
        /// directory fields.
        /// </summary>
        private Vm.ConfigSpec  mOutputDeviceSpecs;


        /// <summary>
        /// Written by FirstDiskDatastoreFinderVisitor during the device traversal and read by
        /// GetDatastore3 afterwards. It acts as the visitor's return channel.
        /// </summary>
        private string GetDS3Result;

        /// <summary>
        /// Both arguments are expected to be non-null. GetDatastore1 and GetDatastore2 dereference
        /// the spec, and GetDatastore3 walks the manager's devices.
        /// </summary>
        public VmDatastoreHack(Vm.ConfigSpec outputDeviceSpecs, BusNodeManager scsiBusManager)
        {
            mOutputDeviceSpecs = outputDeviceSpecs;
            mScsiBusManager = scsiBusManager;
            
            VpxDebug.Assert(null != mOutputDeviceSpecs);
            VpxDebug.Assert(null != mScsiBusManager);
        }

        //
        // The first way to determine the VM's 'definitive' datastore, is to take the Datastore that the vmx file
        // resides in.  This is stored in a special configspec field.
        //
        private string GetDatastore1()
        {
         string path = mOutputDeviceSpecs.Files.VmPathName;
            return FindBracketedName(path);
        }

        //
        // The second way to determine the VM's 'definitive' datastore, is to take the Datastore that the
        // snapshot directory resides in - if one has been chosen.
        //
        private string GetDatastore2()
        {
         string path = mOutputDeviceSpecs.Files.SnapshotDirectory;
            return FindBracketedName(path);
        }

        //
        // Takes an imported string in the form of '[...] a/path/and/stuff' and pulls out the stuff between the brackets
        // I use it to pull out dataStore names from the vmx path and VM snapshot path
        //
        private string FindBracketedName(string path)
        {
            // Uses the first '[' and the first ']'. For "[ds1] vm/vm.vmx" these are at 0 and 4, so
            // the name length is 3 and "ds1" comes back. For "[] x", or a ']' that comes before
            // '[', the length is 0 or less and the result is empty. A null, empty or unbracketed
            // path also gives an empty string.
            if(null != path && string.Empty != path)
            {
                int lbra = path.IndexOf('[');
                int rbra = path.IndexOf(']');
                if(-1 != lbra && -1 != rbra)
                {
                    int nameLen = rbra - (lbra + 1);
                    if(nameLen > 0)
                    {
                        return path.Substring((lbra + 1), nameLen);
                    }
                }
            }
            return string.Empty;
        }

        #region                                 GetDatastore3 helper function

        //
        // This is the visitor used by the function GetDatastore3().  It just returns the first disk found.
        //
        private bool FirstDiskDatastoreFinderVisitor(int bus, int unit, Vm.Device.VirtualDevice device)
        {
            // Only virtual disks with file backing, a datastore and a non-empty summary name
            // qualify. On a match it stores the name and returns true; otherwise it returns false
            // and stores nothing.
            if( (device is Vm.Device.VirtualDisk) &&
                (device.Backing is Vm.Device.VirtualDevice.FileBackingInfo))
            {
                Vm.Device.VirtualDevice.FileBackingInfo fileBacking = device.Backing as Vm.Device.VirtualDevice.FileBackingInfo;

                if ( null != fileBacking.Datastore )
                {
               Datastore.Summary summary = (Datastore.Summary)fileBacking.Datastore.GetSummary();
                    if( null != summary )
                    {
                        if(string.Empty != summary.Name)
                        {
                            GetDS3Result = summary.Name;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion                              GetDatastore3 helper function

        //
        // The third way to figure out the VM's 'definitive' datastore is to take the Datastore
        // of the first disk.
        //
        private string GetDatastore3()
        {
            // Resetting the field first keeps a name from an earlier call from leaking out. With
            // no qualifying disk, the result is null.
            GetDS3Result = null;
            
            mScsiBusManager.ForAllDevices(new BusNodeManager.DeviceVisitor(this.FirstDiskDatastoreFinderVisitor), false);

            return GetDS3Result;
        }


        /// <summary>
        /// Each fallback is tried only when the one before it gives null or an empty string. The
        /// result can still be null when the third lookup finds no disk.
        /// </summary>
        public string GetVmxDatastoreName()
        {
            string vmxDataStore = GetDatastore1();

            if (null == vmxDataStore || string.Empty == vmxDataStore)
                {
                vmxDataStore = GetDatastore2();
                if (null == vmxDataStore || string.Empty == vmxDataStore)
                {
                    vmxDataStore = GetDatastore3();
                }
            }

            return vmxDataStore;
        }
    }



}
