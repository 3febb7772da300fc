namespace VpxClient.VMConfig
{
   using System;
   using System.Windows.Forms;
   using System.Collections;
   using Vmomi.Vm.Device;
   using Vmomi.Vm;
   using VirtualInfrastructure;

   /// <summary>
   /// The idea here is to manage device nodes in one place.
   /// </summary>
   public class BusNodeManager
   {
      public delegate Vmomi.Vm.Device.VirtualController MakeControllerDelegate(bool isSCSI, int bus);

      protected class UnitArray : ArrayList
      {
         public UnitArray(int units)
            : base(units)
         {
            for (int i = 0; i < units; ++i)
            {
               this.Add(null);
            }
         }
         new public VirtualDevice this[int i]
         {
            get
            {
               return (VirtualDevice)base[i];
            }
            set
            {
               // This is a somewhat strong requirement, but
               // most use cases require it.
               VpxDebug.Assert(value == null || value.UnitNumber == i);
               base[i] = value;
            }
         }
      }

      protected class BusData
      {
         public VirtualController mController;
         public UnitArray mUnits;

         public BusData(int units)
         {
            // Most controllers will not be added until needed.
            mController = null;
            mUnits = new UnitArray(units);
         }
      }

      protected class BusArray : ArrayList
      {
         public BusArray(int busses, int units)
            : base(busses)
         {
            for (int i = 0; i < busses; ++i)
            {
               this.Add(new BusData(units));
            }
         }
         new public BusData this[int i]
         {
            get
            {
               return (BusData)base[i];
            }
         }
      }

      protected ConfigSpec mSpec;

      // Are these selector busses, or are they SCSI?
      protected bool mIsSCSI;

      // We use this for controller counts as well.
      protected int mMaxBusses;

      protected BusArray mData;
      protected MakeControllerDelegate mMakeController;

      // ctor
      public BusNodeManager(ConfigSpec spec, int SCSILimit, MakeControllerDelegate mc)
      {
         // First, is it supposed to be SCSI?
         if (SCSILimit > 0)
         {
            // More than 4 SCSI buses is not supported. A SCSILimit of zero or less selects IDE
            // mode instead.
            VpxDebug.Assert(SCSILimit <= 4, "Hey, we don't handle more than 4 SCSI busses");
            mIsSCSI = true;
            mMaxBusses = SCSILimit;
         }
         else
         {
            mIsSCSI = false;
            mMaxBusses = 2;
         }

         mSpec = spec;
         // The delegate may be null. In that case MakeController, ChooseNode, RechooseNode and
         // DropdownClicked will fail as soon as they need a new controller.
         if (mc != null)
         {
            this.mMakeController += mc;
         }
         Repopulate();
      }

      // Public methods
      public void Repopulate()
      {
         // First, make MAX controllers and the nodes that go with them.
         if (mIsSCSI)
         {
            // SCSI buses get 16 unit slots, with slot 7 never used for a device because it belongs
            // to the controller. IDE buses get 2 slots, and there are always 2 IDE buses.
            mData = new BusArray(mMaxBusses, 16);
         }
         else
         {
            mData = new BusArray(mMaxBusses, 2);
         }

         // Second, go through and populate.
         foreach (VirtualDeviceSpec s in mSpec.DeviceChange)
         {
            // Specs marked for removal are skipped, so a device that is being removed frees its
            // slot. ReinstateDevice puts it back if the removal is undone.
            if (s.Operation_ != VirtualDeviceSpec.Operation.remove)
            {
               if (mIsSCSI && (s.Device is VirtualSCSIController))
               {
                  VirtualController c = (VirtualController)s.Device;
                  int i = c.BusNumber;
                  // Each bus index may be claimed by only one controller. A BusNumber at or past
                  // mMaxBusses will throw on the indexer before this check runs.
                  VpxDebug.Assert(mData[i].mController == null);
                  mData[i].mController = c;
               }
               else if (!mIsSCSI && (s.Device is VirtualIDEController))
               {
                  VirtualController c = (VirtualController)s.Device;
                  int i = c.BusNumber;
                  VpxDebug.Assert(mData[i].mController == null);
                  mData[i].mController = c;
               }
            }
         }
         foreach (VirtualDeviceSpec s in mSpec.DeviceChange)
         {
            if (s.Operation_ != VirtualDeviceSpec.Operation.remove && s.Device.ControllerKey != null &&
               !(s.Device is VirtualController))
            {
               foreach (BusData d in mData)
               {
                  if (d.mController != null && ((VirtualDevice )d.mController).Key == (int)s.Device.ControllerKey)
                  {
                     VpxDebug.Assert(s.Device.UnitNumber >= 0);
                     VpxDebug.Assert(s.Device.UnitNumber < d.mUnits.Count);
                     if (mIsSCSI)
                     {
                        VpxDebug.Assert(s.Device.UnitNumber != 7);
                     }
                     // Pass two runs after pass one so every controller of this kind is already in
                     // its bus slot before a device's ControllerKey is matched against it. A
                     // device whose key names some other controller kind matches no bus and is
                     // left out.
                     d.mUnits[(int)s.Device.UnitNumber] = s.Device;
                  }
               }
            }
         }
      } // Repopulate

      public VirtualDevice GetDevice(int bus, int unit)
      {
         // On SCSI, unit 7 is never a real unit slot, so the bus controller stands in for it.
         // Lists built from GetDevice therefore show the controller, not an empty slot, at that
         // position.
         if (mIsSCSI && unit == 7)
         {
            return mData[bus].mController;
         }
         else
         {
            return mData[bus].mUnits[unit];
         }
      } // GetDevice

      public delegate bool DeviceVisitor(int bus, int node, VirtualDevice device);

      /// <returns>True if any of the visitor calls returned true.  False otherwise.</returns>
      public bool ForAllDevices(DeviceVisitor visitor, bool wantEmpties)
      {
         for (int i = 0; i < mData.Count; ++i)
         {
            for (int j = 0; j < mData[i].mUnits.Count; ++j)
            {
               // The SCSI controller slot is skipped, so the visitor only sees real unit
               // positions. When wantEmpties is false, only occupied slots are visited.
               if (!mIsSCSI || j != 7)
               {
                  if (wantEmpties || mData[i].mUnits[j] != null)
                  {
                     if (visitor(i, j, mData[i].mUnits[j]))
                     {
                        return true;
                     }
                  }
               }
            }
         }
         return false;
      } // ForAllDevices


      /// <summary>
      /// Get the controller for the given bus.
      /// </summary>
      /// <param name="bus">The bus.</param>
      /// <returns>The controller.</returns>
      ///
      /// Note that it is legal for this function will return a null value.
      public VirtualController GetController(int bus)
      {
         return mData[bus].mController;
      }


      /// <summary>
      /// Get or make the controller for the given bus.
      /// </summary>
      /// <param name="bus">The bus.</param>
      /// <returns>The controller.</returns>
      public VirtualController MakeController(int bus)
      {
         if (mData[bus].mController == null)
         {
            mData[bus].mController = mMakeController(mIsSCSI, bus);
         }
         return mData[bus].mController;
      }

      // Is any unit in the bus used?
      public bool BusInUse(int bus)
      {
         // This scans units 15 down to 0 on SCSI and 1 down to 0 on IDE, which matches the 16 or 2
         // slots made in Repopulate. Changing those sizes means changing this bound as well.
         for (int i = (mIsSCSI) ? 15 : 1; i >= 0; --i)
         {
            if (mData[bus].mUnits[i] != null)
            {
               // On SCSI, we should never have a device at UnitNumber 7, because that's the controller's.
               VpxDebug.Assert(!mIsSCSI || !(i == 7));
               return true;
            }
         }
         return false;
      } // BusInUse


      /// <summary>
      /// Returns a count of the number of Controllers extant.
      /// This is the number of existing controllers.  Not the maximum number of busses.
      /// </summary>
      /// <returns>The count of controllers extant.</returns>
      public int ControllersExtant()
      {
         // IDE controllers are counted as always present, so this returns the fixed count of 2
         // without checking the map.
         if (!mIsSCSI)
         {
            return 2;
         }
         else
         {
            int count = 0;
            foreach (BusData d in mData)
            {
               if (d.mController != null)
               {
                  count++;
               }
            }
            return count;
         }
      } // ControllersExtant


      /// <summary>
      /// Find what bus a given device is using.
      /// This is useful in certain cases.
      /// </summary>
      /// <param name="dev">The device to find.</param>
      /// <returns>The data-bus number the device uses.</returns>
      public int FindBus(VirtualDevice dev)
      {
         // This depends on the device's controller being listed in mSpec.DeviceChange. The number
         // returned is the controller's BusNumber, which is also the index into mData.
         VirtualController cont = (VirtualController)ConfigHelpers.FindDevice(mSpec.DeviceChange, (int)dev.ControllerKey).Device;
         if (mIsSCSI)
         {
            VpxDebug.Assert(cont is VirtualSCSIController);
         }
         else
         {
            VpxDebug.Assert(cont is VirtualIDEController);
         }
         return cont.BusNumber;
      } // FindBus


      /// <summary>
      /// Check whether there is a free node somewhere.
      /// </summary>
      /// <returns>Node availability.</returns>
      public bool NodeAvailable()
      {
         return NodeAvailable(false);
      } // NodeAvailable - no parameter


      /// <summary>
      /// Check whether there is a free node somewhere.
      /// </summary>
      /// <param name="withoutNewController">True if the available node must use an existing controller.</param>
      /// <returns>Node availability.</returns>
      public bool NodeAvailable(bool withoutNewController)
      {
         for (int i = 0; i < mData.Count; ++i)
         {
            // When withoutNewController is set, buses with no controller are ignored, so true
            // means a device can be placed without creating a controller.
            if (!withoutNewController || mData[i].mController != null)
            {
               for (int j = 0; j < mData[i].mUnits.Count; ++j)
               {
                  if (!mIsSCSI || j != 7)
                  {
                     if (mData[i].mUnits[j] == null)
                     {
                        return true;
                     }
                  }
               }
            }
         }
         return false;
      } // NodeAvailable

      /// <summary>
      /// Select a node for the given device.
      ///
      /// This is optimized to make a new controller only if it needs to do so.
      /// </summary>
      /// <param name="dev">The device to position</param>
      /// <returns>True if successful.  False if no good node was found.</returns>
      public bool ChooseNode(VirtualDevice dev)
      {
         return this.ChooseNode(dev, -1);
      } // ChooseNode


      /// <summary>
      /// Select a node for the given device.
      ///
      /// This is optimized to make a new controller only if it needs to do so.
      /// </summary>
      /// <param name="dev">The device to position</param>
      /// <param name="forceunit">Only use this unit number, if not negative</param>
      /// <returns>True if successful.  False if no good node was found.</returns>
      public bool ChooseNode(VirtualDevice dev, int forceunit)
      {
         for (int i = 0; i < mData.Count; ++i)
         {
            for (int j = 0; j < mData[i].mUnits.Count; ++j)
            {
               if (!mIsSCSI || j != 7)
               {
                  if (forceunit < 0 || forceunit == j)
                  {
                     // Matching dev itself lets a call for a device that already sits in this slot
                     // succeed in place, without first freeing the slot.
                     if (mData[i].mUnits[j] == null || mData[i].mUnits[j] == dev)
                     {
                        // MakeController creates the controller for bus i only when this slot is
                        // chosen. Scanning buses in order fills existing low buses first, and a
                        // new controller is made only when no earlier slot fits.
                        dev.ControllerKey = MakeController(i).Key;
                        dev.UnitNumber = j;
                        mData[i].mUnits[j] = dev;
                        return true;
                     }
                  }
               } // is a real unit, and not the controller position on SCSI
            } // each unit on the given data bus
         } // each data bus
         return false;
      } // ChooseNode (continued)


      /// <summary>
        /// Given a fully-setup device which is presumably in its node, move it to
        /// the given unit.  Return true iff the move is successful.
        /// </summary>
        /// <param name="dev">The device</param>
        /// <param name="forceunit">The requested unit</param>
        /// <returns>True if the move is successful.</returns>
      public bool RechooseNode(VirtualDevice dev, int forceunit)
      {
         VpxDebug.Assert(forceunit >= 0);
         // Unit 7 on SCSI is reserved for the controller and cannot be requested.
         VpxDebug.Assert(!mIsSCSI || forceunit != 7);

         // Find its bus.
         int buspos = -1;
         for (int i = 0; i < mData.Count; ++i)
         {
            if (mData[i].mController != null && mData[i].mController.Key == (int)dev.ControllerKey)
            {
               buspos = i;
               break;
            }
         }

         VpxDebug.Assert(buspos >= 0, "BusNodeManager.RechooseNode called on unassigned device");
         // The device must already be recorded in the slot its own UnitNumber names. Otherwise
         // clearing that slot below would remove some other device.
         VpxDebug.Assert((object)mData[buspos].mUnits[(int)dev.UnitNumber] == dev);

         if (dev.UnitNumber == forceunit)
         {
            // This is a no-op, and thus trivially successful.
            return true;
         }

         // Free its present spot.
         mData[buspos].mUnits[(int)dev.UnitNumber] = null;

         if (mData[buspos].mUnits[forceunit] == null)
         {
            // If the spot is free, on this bus, take it.
            dev.UnitNumber = forceunit;
            mData[buspos].mUnits[forceunit] = dev;
            return true;
         }

         // Otherwise, look for a bus where the requested unit is free.
         for (int i = 0; i < mData.Count; ++i)
         {
            // Falling back to another bus keeps the requested unit number and only changes the
            // bus. Any bus may be used, including one with no controller yet, which is then
            // created.
            if (mData[i].mUnits[forceunit] == null)
            {
               dev.ControllerKey = MakeController(i).Key;
               dev.UnitNumber = forceunit;
               mData[i].mUnits[forceunit] = dev;
               return true;
            }
         } // Each data bus.

         // We couldn't find suitable space.  Tough luck.
         mData[buspos].mUnits[(int)dev.UnitNumber] = dev;
         return false;
      } // RechooseNode


      /// <summary>
      /// Remove a device from its node.  We might want this for the "remove config._hardware.device" use
      /// case, since we do something different there.
      /// </summary>
      public void RemoveDevice(VirtualDevice dev)
      {
         VirtualDeviceSpec specController = ConfigHelpers.FindDevice(mSpec.DeviceChange, (int)dev.ControllerKey);
         VpxDebug.Assert(specController != null);
         if (specController != null)
         {
            VirtualController c = specController.Device as VirtualController;
            VpxDebug.Assert(c != null);
            if (c != null)
            {
               int b = c.BusNumber;
               int n = (int)dev.UnitNumber;
               // BusNumber is taken from the controller spec found through ControllerKey, so the
               // controller must still be listed in mSpec.DeviceChange.
               VpxDebug.Assert((object)mData[b].mUnits[n] == dev);
               mData[b].mUnits[n] = null;
            }
         }
      } // RemoveDevice


      /// <summary>
      /// Reinstate a device.  Common in error paths.
      /// Note that the given device spec record's operation should STILL be set to "remove,"
      /// if it is to run as an undo.
      /// </summary>
      public bool ReinstateDevice(VirtualDevice dev)
      {
         VirtualDeviceSpec specController = ConfigHelpers.FindDevice(mSpec.DeviceChange, (int)dev.ControllerKey);
         VpxDebug.Assert(specController != null);
         if (specController != null)
         {
            VirtualController c = specController.Device as VirtualController;
            VpxDebug.Assert(c != null);
            if (c != null)
            {
               int b = c.BusNumber;
               int n = (int)dev.UnitNumber;
               // A slot that has been filled since the removal is not taken back. The caller then
               // gets false and must place the device some other way.
               if (mData[b].mUnits[n] == null)
               {
                  mData[b].mUnits[n] = dev;
                  return true;
               }
            }
         }
         return false;
      } // ReinstateDevice


      /// <summary>
      /// Fill in the dropdown.
      /// </summary>
      /// <param name="box">The combobox to fill</param>
      /// <param name="allowNewSCSI">Whether we want node options in nonexistent SCSI busses</param>
      /// <param name="seldev">Which device should be selected on entry (null if none)</param>
      public void FillDropdown(ComboBox box, bool allowNewSCSI, VirtualDevice seldev, int forceunit)
      {
         // A forced unit applies only to SCSI. On IDE the filter below ignores forceunit.
         VpxDebug.Assert(forceunit < 0 || mIsSCSI);
         BusNodeBoxTag select = null;
         box.Items.Clear();
         for (int i = 0; i < mData.Count; ++i)
         {
            // On IDE every bus is listed even when it has no controller, because the IDE
            // controllers are counted as always present; see ControllersExtant.
            if (!mIsSCSI || allowNewSCSI || mData[i].mController != null)
            {
               for (int j = 0; j < mData[i].mUnits.Count; ++j)
               {
                  if (!mIsSCSI || j != 7)
                  {
                     if (!mIsSCSI || forceunit < 0 || j == forceunit)
                     {
                        VirtualDevice cur = this.GetDevice(i, j);
                        BusNodeBoxTag tag = new BusNodeBoxTag(mIsSCSI, i, j, cur);
                        box.Items.Add(tag);
                        // This compares references, so seldev must be the same object that is
                        // stored in the map.
                        if (seldev != null && cur == seldev)
                        {
                           select = tag;
                        }
                     } 
                     // Good unit?
                  } 
                  // On SCSI, not unit 7.
               } // Each unit
            } 
            // On IDE, presumably we can make a controller.
         } // Each data bus
         if (select != null)
         {
            box.SelectedItem = select;
         }
      } // FillDropdown (with force unit)

      /// <summary>
      /// Fill in the dropdown.
      /// </summary>
      /// <param name="box">The combobox to fill</param>
      /// <param name="allowNewSCSI">Whether we want node options in nonexistent SCSI busses</param>
      /// <param name="seldev">Which device should be selected on entry (null if none)</param>
      public void FillDropdown(ComboBox box, bool allowNewSCSI, VirtualDevice seldev)
      {
         FillDropdown(box, allowNewSCSI, seldev, -1);
      } // FillDropdown (without force unit)


      /// <summary>
      /// Fill in the dropdown.
      /// </summary>
      /// <param name="box">The combobox to fill</param>
      /// <param name="allowNewSCSI">Whether we want node options in nonexistent SCSI busses</param>
      public void FillDropdown(ComboBox box, bool allowNewSCSI)
      {
         FillDropdown(box, allowNewSCSI, null, -1);
      } // FillDropdown


      /// <summary>
      /// Whether the current node is in fact the node we have presently.
      /// </summary>
      /// <param name="box">The combobox.</param>
      /// <param name="seldev">The device to start with</param>
      /// <returns>True iff the user wants to select something other than where it is now.</returns>
      public bool ReallyChanged(ComboBox box, VirtualDevice seldev)
      {
         // SelectedItem must be a BusNodeBoxTag. If nothing is selected, reading CurrentDevice
         // throws.
         BusNodeBoxTag box_item = (BusNodeBoxTag)box.SelectedItem;
         // A null CurrentDevice is an empty slot, which always counts as a change.
         return box_item.CurrentDevice != seldev;
      } // ReallyChanged


      /// <summary>
      /// When the dropdown gets clicked, do something with it.
      /// </summary>
      public bool DropdownClicked(ComboBox box, bool allowNewSCSI, VirtualDevice seldev)
      {
         BusNodeBoxTag box_item = (BusNodeBoxTag)box.SelectedItem;
         int oldbus = this.FindBus(seldev);
         int oldunit = (int)seldev.UnitNumber;
         VirtualDeviceSpec old_spec = ConfigHelpers.FindDevice(mSpec.DeviceChange, seldev.Key);

         VpxDebug.Assert(mData[oldbus].mUnits[oldunit] == seldev);
         VpxDebug.Assert(old_spec.Device == seldev);
         // The device should not be marked for removal.
         VpxDebug.Assert(old_spec.Operation_ != VirtualDeviceSpec.Operation.remove);

         if (box_item.CurrentDevice == seldev)
         {
            // Nothing has changed.
            VpxDebug.Assert(box_item.Bus == oldbus);
            VpxDebug.Assert(box_item.Unit == oldunit);
            return true;
         }
         else if (box_item.CurrentDevice != null)
         {
            // It's occupied.  We cannot replace this.
            return false;
         }
         else
         {
            // Bingo.  We can trade this device over to its new position.
            VpxDebug.Assert(mData[box_item.Bus].mUnits[box_item.Unit] == null);

            // Start by nulling out the old number to indicate it's vacant.
            mData[oldbus].mUnits[oldunit] = null;

            // Next create its controller if we need to.
            if (mData[box_item.Bus].mController == null)
            {
               // A new controller is made only when the chosen bus has none. This calls
               // mMakeController directly, so the delegate must be set for any bus without a
               // controller.
               mData[box_item.Bus].mController = mMakeController(mIsSCSI, box_item.Bus);
            }

            // Adjust the device.
            seldev.ControllerKey = mData[box_item.Bus].mController.Key;
            seldev.UnitNumber = box_item.Unit;

            // Put it back in the map.
            mData[box_item.Bus].mUnits[box_item.Unit] = seldev;

            // A spec with no operation describes a device that already exists. Marking it as edit
            // makes the moved node get sent, while add and other operations are kept as they are.
            if (old_spec.Operation_ == null)
            {
               old_spec.Operation_ = VirtualDeviceSpec.Operation.edit;
            }

            // The list is rebuilt so each entry's CurrentDevice shows the new layout, with the old
            // slot now empty and the new one holding seldev.
            this.FillDropdown(box, allowNewSCSI, seldev);
            return true;
         }
      }

      /// <summary>
      /// Get a list of node boxes representing every bloody available node.
      /// </summary>
      /// <param name="allowNewController">True if we should include nodes on controllers which don't yet exist</param>
      /// <param name="forceunit">-1 to give every available unit, else restrict to a specific unit number between 0 and 15</param>
      /// <returns>The list of Node Box tags as per FillDropdown.</returns>
      public ICollection GetValidNodesList(bool allowNewController, int forceunit)
      {
         VpxDebug.Assert(forceunit < 0 || mIsSCSI);
         // This is only the starting capacity: one slot per bus when a unit is forced, or 15
         // usable SCSI units per bus otherwise, so 4 buses give 60. The list grows as needed.
         ArrayList boxes = new ArrayList(forceunit >= 0 ? mMaxBusses : mMaxBusses * 15);
         for (int i = 0; i < mData.Count; ++i)
         {
            if (!mIsSCSI || mData[i].mController != null || allowNewController)
            {
               for (int j = 0; j < mData[i].mUnits.Count; ++j)
               {
                  if (!mIsSCSI || j != 7)
                  {
                     if (!mIsSCSI || forceunit < 0 || j == forceunit)
                     {
                        VirtualDevice cur = this.GetDevice(i, j);
                        BusNodeBoxTag tag = new BusNodeBoxTag(mIsSCSI, i, j, cur);
                        boxes.Add(tag);
                     } 
                     // Good unit?
                  } 
                  // On SCSI, not unit 7.
               } // Each unit
            } 
            // On IDE, presumably we can make a controller.
         } // Each data bus
         return boxes;
      } // GetValidNodesList (forced node)

      /// <summary>
      /// Get a list of node boxes representing every bloody available node.
      /// </summary>
      /// <param name="allowNewController">True if we should include nodes on controllers which don't yet exist</param>
      /// <returns>The list of Node Box tags as per FillDropdown.</returns>
      public ICollection GetValidNodesList(bool allowNewController)
      {
         return GetValidNodesList(allowNewController, -1);
      } // GetValidNodesList (generic node)

      /// <summary>
      /// For a given device and Box Tag, set the device to that box, performing
      /// any needed SCSI manipulations.
      /// </summary>
      /// <param name="dev">The device to change</param>
      /// <param name="tag">The box tag for the drop-down</param>
      /// <returns>True if successful.</returns>
      public bool SetDeviceNode(VirtualDevice dev, BusNodeManager.BusNodeBoxTag tag)
      {
         // A reference match means the device is already at this node, so nothing is changed.
         if (mData[tag.Bus].mUnits[tag.Unit] == dev)
         {
            // Nothing has changed.
            return true;
         }
         else if (mData[tag.Bus].mUnits[tag.Unit] != null)
         {
            return false;
         }
         else
         {
            if (mData[tag.Bus].mController == null)
            {
               // Unlike MakeController and DropdownClicked, this path handles a missing delegate
               // or a null controller by returning false, and leaves the device unchanged.
               if (mMakeController == null)
               {
                  return false;
               }
               mData[tag.Bus].mController = mMakeController(mIsSCSI, tag.Bus);
               if (mData[tag.Bus].mController == null)
               {
                  return false;
               }
            }
            dev.ControllerKey = mData[tag.Bus].mController.Key;
            dev.UnitNumber = tag.Unit;
            mData[tag.Bus].mUnits[tag.Unit] = dev;
            return true;
         }
      } // SetDeviceNode


      public class BusNodeBoxTag
      {
         private bool mIsSCSI;
         private int mBus;
         private int mUnit;
         private VirtualDevice mDevice;

         public int Bus
         {
            get
            {
               return mBus;
            }
         }

         public int Unit
         {
            get
            {
               return mUnit;
            }
         }

         public VirtualDevice CurrentDevice
         {
            get
            {
               return mDevice;
            }
         }

         public override string ToString()
         {
            String ret = (mIsSCSI ? "SCSI (" : "IDE (");
            ret += mBus.ToString();
            ret += ":";
            ret += mUnit.ToString();
            ret += ") ";
            if (mDevice != null)
            {
               if (mDevice.DeviceInfo != null)
               {
                  // An empty label falls back to the device type name. When DeviceInfo is null,
                  // the entry shows only the bus and unit.
                  if (mDevice.DeviceInfo.Label != String.Empty)
                  {
                     ret += mDevice.DeviceInfo.Label;
                  }
                  else
                  {
                     ret += mDevice.GetType().Name;
                  }
               }
            }
            return ret;
         }


         public BusNodeBoxTag(bool scsi, int bus, int unit, VirtualDevice dev)
         {
            mIsSCSI = scsi;
            mBus = bus;
            mUnit = unit;
            mDevice = dev;
         }
      } // BusNodeBoxTag

   } // Class BusNodeManager

} // namespace VpxClient.VMConfig
