using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Text;
using Vmomi;
using Vmomi.Core;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using EvteTo.CustomControls;
using VpxClientCommon;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VmomiSupport.Inventory;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using ButtonState = EvteTo.CustomControls.ButtonState;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Toolbar for one or more selected virtual machines.
   /// Session traversal (maintained within PermissionsManager) of any given Session's
   /// Permissions determines MethodName access for a ManagedObject.  Therefore, the toolbars need only call
   /// {@link PermissionsManager#MethodsDisabledOnEntity}.  <br/>Note that we don't need to account for which ManagedObjects provide privilege
   /// propagation, or what propagation is provided, because {@link PermissionsManager} already does this. 
   /// </summary>   
   
   public class VirtualMachineToolbar : InventoryToolbar
   {
      //IMPORTANT:  These are predefined IDs for the toolbar buttons.  DO NOT MODIFY!!
      public const string ID_POWEROFF_VM = "PowerOff";
      public const string ID_POWERON_VM = "PowerOn";
      public const string ID_SUSPEND_VM = "Suspend";
      public const string ID_RESET_VM = "Reset";
      public const string ID_CONSOLE_VM = "LaunchConsole";
      public const string ID_SNAPSHOT_MANAGER = "SnapshotManager";
      public const string ID_TAKE_SNAPSHOT = "TakeSnapshot";
      public const string ID_REVERT_SNAPSHOT = "RevertSnapshot";
      /// <summary>
      /// Localized tooltip texts for device buttons; the two DISCONNECT texts are passed through
      /// String.Format with the connected path, CDROM_CONNECT with a slot or id, while
      /// FLOPPY_CONNECT is used as it is.
      /// </summary>
      public string FLOPPY_CONNECT = Resource.GetString("Toolbars.VirtualMachineToolbar.ConnectFloppy");
      public string FLOPPY_DISCONNECT = Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectFloppy");
      public string CDROM_CONNECT = Resource.GetString("Toolbars.VirtualMachineToolbar.ConnectCDROM");
      public string CDROM_DISCONNECT = Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectCDROM");
      
      /// <summary>
      /// Return codes of GetDriveType compared in InitClientDrives; they are uint to match the
      /// extern signature.
      /// </summary>
      public const uint FLOPPY_TYPE = 2;
      public const uint CDROM_TYPE = 5;
      /// <summary>
      /// Stored in a device button's Tag when the VM reports that device connected; every click and
      /// menu handler compares Tag with this value to choose between the disconnect path and the
      /// connect path.
      /// </summary>
      public const string DEV_STATE_CONNECTED = "connected";
      /// <summary>
      /// Type string passed to ConnectClientFloppy: "file" when the chosen path equals the image
      /// entry from GetImageFilename, "device" for a local drive.
      /// </summary>
      private const string FLOPPY_TYPE_FILE = "file";
      private const string FLOPPY_TYPE_DEVICE = "device";
      private System.ComponentModel.Container components = null;
      private ButtonEx mLaunchConsoleButton;
      /// <summary>
      /// Path and full button id of a floppy connect that waits for the VM reconfigure task; set in
      /// OnFloppyButtonClick and reset to empty by the completion handlers whether the task failed
      /// or not.
      /// </summary>
      private string mPathToConnect = "";
      private string mIdToConnect = "";
      /// <summary>
      /// Insertion position for the next device button; each AddFloppyButton or AddCdromButton
      /// increments it, and DeleteOldDeviceButtons resets it to 4 so each rebuild starts from the
      /// same place.
      /// </summary>
      private int mNextDeviceButtonIndex = 4;

      #region Constructor
      /// <summary>
      /// The fixed buttons are created in a set order: power off, suspend, power on, reset, a
      /// separator, take snapshot, revert, snapshot manager, a separator, then the console button.
      /// Power and snapshot buttons receive their VM method name through AddButton, while the
      /// manager and console buttons receive null. Device maps and client drive lists are created
      /// afterwards, and the drive lists are filled by probing the local machine.
      /// </summary>
      public VirtualMachineToolbar()
      {
         InitializeComponent();
         ButtonEx b;
         b = AddButton(ID_POWEROFF_VM, Resource.GetString("Toolbars.VirtualMachineToolbar.PowerOff"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.PowerOff"),
            "buttons/vm-poweroff", MetaTypes.Vmomi.VirtualMachine.PowerOff);
         b.GroupID = 1;
         b.Style = ButtonStyle.Default;

         b = AddButton(ID_SUSPEND_VM, Resource.GetString("Toolbars.VirtualMachineToolbar.Suspend"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.Suspend"),
            "buttons/vm-suspend", MetaTypes.Vmomi.VirtualMachine.Suspend);
         b.GroupID = 3;
         b.Style = ButtonStyle.Default;

         b = AddButton(ID_POWERON_VM, Resource.GetString("Toolbars.VirtualMachineToolbar.PowerOn"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.PowerOn"),
            "buttons/vm-poweron", MetaTypes.Vmomi.VirtualMachine.PowerOn);
         b.GroupID = 2;
         b.Style = ButtonStyle.Default;
         
         b = AddButton(ID_RESET_VM, Resource.GetString("Toolbars.VirtualMachineToolbar.Reset"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.Reset"),
            "buttons/vm-reset", MetaTypes.Vmomi.VirtualMachine.Reset);
         b.GroupID = 4;
         b.Style = ButtonStyle.Default;
         
         AddSeparator();
         
         this.mButtonSnapshot = AddButton(ID_TAKE_SNAPSHOT, Resource.GetString("Toolbars.VirtualMachineToolbar.Snapshot"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.VMSnapshot"),
            "buttons/vm-snapshot", MetaTypes.Vmomi.VirtualMachine.CreateSnapshot);
         this.mButtonSnapshot.Style = ButtonStyle.Default;
         this.mButtonSnapshot.GroupID = 10;
         
         this.mButtonSnapshotRevert = AddButton(ID_REVERT_SNAPSHOT, Resource.GetString("Toolbars.VirtualMachineToolbar.Revert"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.RevertSnapshot"),
            "buttons/vm-snapshot-revert", MetaTypes.Vmomi.VirtualMachine.RevertToCurrentSnapshot);
         this.mButtonSnapshotRevert.Style = ButtonStyle.Default;
         this.mButtonSnapshotRevert.GroupID = 11;
         
         this.mButtonSnapshotManager = AddButton(ID_SNAPSHOT_MANAGER, Resource.GetString("Toolbars.VirtualMachineToolbar.Manager"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.Manager"),
            "buttons/vm-snapshot-edit", null);
         this.mButtonSnapshotManager.Style = ButtonStyle.Default;
         this.mButtonSnapshotManager.GroupID = 12;

         AddSeparator();
         this.mLaunchConsoleButton = AddButton(ID_CONSOLE_VM,
            Resource.GetString("Toolbars.VirtualMachineToolbar.LaunchVMConsole"),
            Resource.GetString("Toolbars.VirtualMachineToolbar.LaunchVMConsole"),
            "buttons/vm-console", null);

         // Floppy and CD-ROM maps key each device button id to the connected flag reported by the
         // VM; mClientConnectableDevices keys the same ids to the VirtualDevice objects.
         mVmFloppyIds = new Hashtable();
         mVmCdromIds = new Hashtable();
         mClientConnectableDevices = new Hashtable();
         this.mClientFloppyIds = new ArrayList();
         this.mClientCdromIds = new ArrayList();
         this.mConnectedDevices = new Collection<string>();
         this.currentDrivePath = "";
         // Must come after the two ArrayLists above are created, because InitClientDrives appends
         // to them.
         this.InitClientDrives();
         // Kept in a field so that the same delegate instance can later be passed to
         // RemoveHandler; a new delegate would not match the registered one.
         mDisabledMethodHandler = new NotifyHandler<EntityDisabilityUpdateArgs>(OnDisabledMethodChange);
      }
      #endregion

      #region Protected methods
      /// <summary>
      /// Tears down everything tied to the selection that is still stored: device buttons, the
      /// topology listener, per-VM permission handlers and the node cache, then the base data. With
      /// no selection it returns before doing any of this.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData()
      {
         if (mManagedObjects == null)
         {
            return;
         }

         RemoveClientDeviceButtons();
         this.DoAutoArrangeButtons();
         UndoExternallyRegisteredHandlers();
         // Clearing the cache makes RepresentSameEntitySets fail next time, so
         // RepopulateNodeCacheIfNecessary rebuilds it for the new selection.
         mNodesByVm = null;
         base.CleanupManagedObjectRelatedData();
      }
      
      /// <summary>
      /// Each subscription made here is undone by UndoExternallyRegisteredHandlers, which
      /// CleanupManagedObjectRelatedData runs before the selection changes. The filter created last
      /// makes device-list updates arrive in OnUpdates.
      /// </summary>
      protected override void RefreshManagedObjectRelatedData()
      {
         if(mManagedObjects == null)
         {
            return;
         }
         
         Service soap = VpxClient.Common.Globals.Vmomi.Service;
         // We will refresh the content of the toolbar when the inventory topology changes.
         // This is done to reflect the changes in the power state.
         soap.Inventory.Topology.ChangeListeners += OnTopologyChanged;
         // Track changes in disabled methods so we can enable/disable as necessary.
         foreach (ManagedObject mo in mManagedObjects)
         {
            if (mo is ManagedEntity)
            {
               // Only ManagedEntity objects can carry a disabled-method handler; any other object
               // in the selection is skipped.
               soap.PermissionsManager.AddHandler((ManagedEntity)mo, mDisabledMethodHandler);
            }
         }      
         // Proceed with regular operations.
         base.RefreshManagedObjectRelatedData();
         // Device buttons are not built here; they appear once OnUpdates receives the device list
         // from the filter created next.
         RefreshToolbar();
         CreateManagedObjectsFilters();
      }
      #endregion

      /// <summary>
      /// Handles removal and modification of inventory entities. Removed VMs that belong to the
      /// selection are dropped and their permission handlers removed. When that happens, privileges
      /// are re-evaluated and the method returns without looking at modifications. Otherwise the
      /// toolbar is refreshed if any modified entity is a selected VM.
      /// </summary>
      void OnTopologyChanged(TopologyChangeEventArgs args)
      {
         if (mManagedObjects == null)
         {
            return;
         }
         
         if (args.EntitiesRemoved != null)
         {
            bool removedMonitoredVm = false;
            int count;
            foreach (ManagedEntity vm in args.EntitiesRemoved)
            {
               if (vm is Vmomi.VirtualMachine)
               {
                  // Remove is called for every removed VM, so comparing counts before and after
                  // shows whether this VM was actually part of the selection.
                  count = mManagedObjects.Count;
                  mManagedObjects.Remove(vm);
                  if (mManagedObjects.Count != count)
                  {
                     UndoExternallyRegisteredHandlers(vm);
                     removedMonitoredVm = true;
                  }
                  // Once the selection is empty, no further removed entity can match, so the scan
                  // stops.
                  if (mManagedObjects.Count == 0)
                  {
                     break;
                  }
               }
            }
            if (removedMonitoredVm)
            {
               if (mManagedObjects.Count == 0)
               {
                  // Example: a single selected VM is deleted; the count drops to 0 and
                  // SetManagedObjects(null) runs cleanup and clears the base object.
                  SetManagedObjects(null);
               }
               // Re-evaluates privileges for the remaining VMs. With no selection left, it
               // disables all power, console and snapshot buttons.
               DisableNoPrivilegeButtons();
               return;
            }
         }
         
         // The VM could have been renamed/moved/powered on/off
         if (args.EntitiesModified != null)
         {
            foreach (ManagedEntity me in args.EntitiesModified)
            {
               if (me is Vmomi.VirtualMachine && mManagedObjects.Contains(me))
               {
                  RefreshToolbar();
                  return;
               }
            }
         }
      }
      
      /// <summary>
      /// Builds one filter covering every selected object with a single property spec for the
      /// hardware device list, so one update stream reports device changes for the whole selection.
      /// It requires mManagedObjects to be non-null, which RefreshManagedObjectRelatedData checks
      /// before calling it.
      /// </summary>
      void CreateManagedObjectsFilters()
      {
         PropertyCollector.FilterSpec fSpec = PropertyCollector.FilterSpec.NewInstance();
         
         // Add in multiple objects.
         foreach (ManagedObject mo in mManagedObjects)
         {
            PropertyCollector.ObjectSpec oSpec = PropertyCollector.ObjectSpec.NewInstance();
            oSpec.Obj = mo;
            
            fSpec.ObjectSet.Append(oSpec);
         }

         // Create a property spec for list of devices property.
         PropertyCollector.PropertySpec pSpec = PropertyCollector.PropertySpec.NewInstance();
         // The spec type comes from the base object, which SetManagedObjects sets to the first
         // selected object.
         pSpec.Type = ManagedObject.GetType();
         pSpec.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.Device);
         
         fSpec.PropSet.Append(pSpec);
         
         base.CreateFilter(fSpec);
      }

      /// <summary>
      /// Wraps a single object in a one-element array so that single and multiple selection share
      /// SetManagedObjects; null clears the selection.
      /// </summary>
      public override void SetObject(ManagedObject obj)
      {
         ManagedObjectArray moa = null;
         if (obj != null)
         {
            moa = new ManagedObjectArray();
            moa.Append(obj);
         }
         SetManagedObjects(moa);
      }
      
      /// <summary>
      /// Replaces the selection unless it is unchanged, meaning both are null or IsEquivalent
      /// holds. Old data is cleaned up first, the base object becomes the first VM, and then the
      /// refresh is either done now or deferred through mDataNeedsRefresh.
      /// </summary>
      public override void SetManagedObjects(ManagedObjectArray managedObjects)
      {
         // We don't want to refresh everything if the selection is the same.
         if ((managedObjects == null && mManagedObjects == null)
             || (managedObjects != null && mManagedObjects != null
                 && managedObjects.IsEquivalent(mManagedObjects)))
         {
            return;
         }

         // True only when both selections exist, keep the same first object and differ as sets.
         // Example: going from VM A to A and B gives true, while going from A to B gives false.
         bool selectionChangedOnHostBoundries = managedObjects != null && mManagedObjects != null
                 && managedObjects[0] == mManagedObjects[0] 
                 && !managedObjects.IsEquivalent(mManagedObjects);

         // Must run before mManagedObjects is replaced, because cleanup unregisters handlers for
         // each VM of the old selection.
         CleanupManagedObjectRelatedData();

         mManagedObjects = managedObjects;
         if (mManagedObjects == null)
         {
            // Clears the screen and sets the object to null.
            base.SetObject(null);
         }
         else
         {
            // The base class tracks only the first VM; the multi-selection logic in this class
            // reads the whole array.
            base.SetObject(mManagedObjects[0]);
         }

         if (mManagedObjects == null)
         {
            // We are never refreshing the UI once it has been deselected.
            return;
         }

         // An immediate refresh happens only when the toolbar is visible and the first VM is kept;
         // every other change leaves the work to a later refresh.
         if (Visible && selectionChangedOnHostBoundries)
         {
            // Refresh now.
            RefreshManagedObjectRelatedData();
            mDataNeedsRefresh = false;
         }
         else
         {
            // We can update UI at a later point.
            mDataNeedsRefresh = true;
         }
      }

      /// <summary>
      /// Removes this toolbar's topology listener and the disabled-method handler of every selected
      /// entity. It is called before a selection change and on Dispose, and returns when there is
      /// no selection.
      /// </summary>
      private void UndoExternallyRegisteredHandlers()
      {
         if (mManagedObjects == null)
         {
            return;
         }

         // There may or may not be other listeners.  Its better to be safe and only 
         // remove those owned by this client object.
         VpxClient.Common.Globals.Vmomi.Service.Inventory.Topology.ChangeListeners -= OnTopologyChanged;

         foreach (ManagedObject vmo in mManagedObjects)
         {
            UndoExternallyRegisteredHandlers(vmo);
         }
      }

      /// <summary>
      /// Removes the disabled-method handler of one entity; OnTopologyChanged uses this for a VM
      /// that disappears while the rest of the selection stays.
      /// </summary>
      private void UndoExternallyRegisteredHandlers(ManagedObject mo)
      {
         if (mo is ManagedEntity)
         {
            VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.RemoveHandler((ManagedEntity)mo, mDisabledMethodHandler);
         }
      }

      /// <summary>
      /// Overridden with an empty body, so node removal does not reach the base handling; removed
      /// VMs are handled in OnTopologyChanged instead.
      /// </summary>
      protected override void OnAssociatedNodeRemoved(VmomiSupport.InventoryTreeNode node)
      {
      }

      /// <summary>
      /// Only VM nodes refresh the toolbar, and other node kinds return before the base handler is
      /// called.
      /// </summary>
      protected override void OnInventoryNodeChanged(InventoryTreeNode node)
      {
         if (!(node is VirtualMachineNode))
         {
            return;
         }
         RefreshToolbar();
         base.OnInventoryNodeChanged(node);
      }

      /// <summary>
      /// Local drive names such as "D:" found by InitClientDrives, each list ending with its
      /// localized image placeholder.
      /// </summary>
      private ArrayList mClientFloppyIds;
      private ArrayList mClientCdromIds;

      /// <summary>
      /// Fills the client drive lists once per toolbar. The image placeholder is appended after the
      /// loop, so it is always the last entry, even when the probe stops early or finds no drives.
      /// </summary>
      private void InitClientDrives()
      {
         // Probes every drive letter through the Win32 GetDriveType; 2 is a removable drive and 5
         // a CD-ROM. Where the system has no such call (not Windows), there are no client drives.
         for (char disk = 'A'; disk <= 'Z'; disk++)
         {
            string drive = disk + ":";
            uint type;
            try
            {
               type = GetDriveType(drive);
            }
            catch (EntryPointNotFoundException)
            {
               // A missing entry point or DLL ends the probe, but control still reaches the
               // placeholder entries below.
               break;
            }
            catch (DllNotFoundException)
            {
               break;
            }
            if (type == FLOPPY_TYPE)
            {
               mClientFloppyIds.Add(drive);
            }
            else if (type == CDROM_TYPE)
            {
               mClientCdromIds.Add(drive);
            }
         }
         //Add the .flp and .iso entries in the context menu
         mClientFloppyIds.Add(VirtualMachineToolbar.mFloppyImageFilename);
         mClientCdromIds.Add(VirtualMachineToolbar.mISOImageFilename);
      }

      /// <summary>
      /// Declared against Kernel32; the two catch clauses in InitClientDrives cover systems where
      /// this import cannot be bound.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetDriveType")]
      public static extern uint GetDriveType(string drive);

      /// <summary>
      /// Last list returned by ClientDeviceMKS.GetConnectedClientDevices; it is refreshed only
      /// while the VM is powered on, so otherwise an earlier list stays in place.
      /// </summary>
      Collection<string> mConnectedDevices;
      Hashtable mVmFloppyIds;
      Hashtable mVmCdromIds;
      /// <summary>
      /// Keys each device button id to the VirtualDevice it was built from; click handlers read the
      /// device Key and backing from it.
      /// </summary>
      Hashtable mClientConnectableDevices;
      // Cache the power state of the virtual machine to avoid an enumeration
      Vmomi.VirtualMachine.PowerState mPowerState = Vmomi.VirtualMachine.PowerState.poweredOff;

       /// <summary>
       /// Removes all floppy and CD-ROM buttons, one separator and the device map;
       /// UpdateCDFloppyButtons calls it first and then rebuilds all of them.
       /// </summary>
       private void RemoveClientDeviceButtons()
      {
         DeleteOldDeviceButtons(mVmFloppyIds);
         DeleteOldDeviceButtons(mVmCdromIds);
         base.RemoveSeparator();
         mClientConnectableDevices.Clear();
      }

      /// <summary>
      /// Id of the device button whose drop-down was opened or clicked last; the menu builder, menu
      /// click handler and GetImageFilename all read it.
      /// </summary>
      string mCurrentDeviceBtnId;
      /// <summary>
      /// Static, so it is shared by every toolbar instance and survives selection changes. It maps
      /// a device button id to the local drive or image file chosen for that device, and because
      /// ids carry the VM Suid, devices of different VMs get separate entries.
      /// </summary>
      static Hashtable mDeviceBtnPath = new Hashtable();

      /// <summary>
      /// Drive path the client reports for the device of the last opened menu;
      /// GetClientDrivesMenuEntries uses it to mark the connected entry and disable the others.
      /// </summary>
      string currentDrivePath;
      /// <summary>
      /// Update toolbar to reflect the devices present on the VM
      /// </summary>
      private void UpdateCDFloppyButtons(VirtualDeviceArray devices)
      {
         try
         {
            // Redraw is suspended while buttons are removed and reinserted; the finally block
            // resumes it and runs the privilege check even when building throws, and such an
            // exception is only traced.
            SetRedraw(0);
            RemoveClientDeviceButtons();
            VirtualControllerArray controllers = new VirtualControllerArray();
            VirtualCdromArray cdroms = new VirtualCdromArray();
            // Keeps the last id built. After both loops it names the last CD-ROM button, or the
            // last floppy when no CD-ROM matched, or stays empty; that button gets the separator
            // below.
            string id = "";
            foreach (VirtualDevice device in devices)
            {
               // Only floppies with a remote device backing get a button. Example: Suid S and unit
               // number 0 give the id "S+floppy0".
               if (device is VirtualFloppy && device.Backing is VirtualDevice.RemoteDeviceBackingInfo)
               {
                  id = base.ManagedObject.Suid + "+" + "floppy"
                     + (device.UnitNumber).ToString();
                  AddFloppyButton(id, device.Connectable.Connected, device.DeviceInfo.Label);
                  mClientConnectableDevices.Add(id, device);
               }
               else if (device is VirtualController)
               {
                  // Controllers are collected in the same pass, and CD-ROMs are matched to them by
                  // ControllerKey only after the whole array has been scanned.
                  controllers.Append(device as VirtualController);
               }
               else if (device is VirtualCdrom && device.Backing is VirtualDevice.RemoteDeviceBackingInfo)
               {
                  cdroms.Append(device as VirtualCdrom);
               }
            }
            //Add the cd drive buttons
            ButtonEx button;
            string IDESlot;
            foreach (VirtualCdrom cdrom in cdroms)
            {
               //Remote Cdrom devices must be attached to controllers
               VpxDebug.Assert(controllers.Count > 0, "The VM has no controllers.",
                           "A CDROM drive needs a controller to be associated with.");
               foreach (VirtualController vc in controllers)
               {
                  // Only CD-ROMs on an IDE controller get a button. Example: bus 1 and unit 0 give
                  // the id "S+ide1:0", and the localized slot text is formatted with "1" and "0".
                  if (cdrom.ControllerKey.Equals(vc.Key) && vc is VirtualIDEController)
                  {
                     id = base.ManagedObject.Suid + "+" + "ide"
                        + ((VirtualIDEController)vc).BusNumber.ToString() + ":"
                        + cdrom.UnitNumber.ToString();

                     IDESlot = Resource.GetString("Toolbars.VirtualMachineToolbar.IDECDDrive");
                     IDESlot = String.Format(IDESlot, ((VirtualIDEController)vc).BusNumber.ToString(), cdrom.UnitNumber.ToString());
                     AddCdromButton(id, cdrom.Connectable.Connected, cdrom.DeviceInfo.Label, IDESlot);
                     mClientConnectableDevices.Add(id, cdrom);
                  }
               }
            }// End foreach Cdrom
            button = GetButton(id);
            if (button != null)
            {
               button.HasSeparator = true;
            }
            // When the toolbar sizes itself to its width, the container is rearranged and
            // repainted too, because the number of buttons has changed.
            if (this.AutoSizeToFitWidth)
            {
               SizeToFitWidth();
               if (ToolbarContainer != null)
               {
                  ToolbarContainer.DoAutoArrangeControls();
                  ToolbarContainer.Invalidate();
               }
            }
            this.DoAutoArrangeButtons();
         }
         catch (Exception e)
         {
            Log.Trace(e);
         }
         finally
         {
            SetRedraw(1);
            this.Invalidate(true);
            this.Update();
            // Runs last so that it can disable or remove buttons that were just created, for
            // example when several VMs are selected.
            CheckClientDeviceButtonPrivileges(); //enable disable as necessary
         }
      }
      //Delete the Drive buttons when toolbar is cleaned
      private void DeleteOldDeviceButtons(Hashtable buttonIds)
      {
         // Removes every button whose id is a key of the given map, skipping ids without a button,
         // then empties the map.
         ButtonEx button;
         foreach (string id in buttonIds.Keys)
         {
            button = GetButton(id);
            if (button != null)
            {
               RemoveButton(button);
            }
         }
         buttonIds.Clear();
         // Resetting here means the next rebuild inserts device buttons starting at the same
         // position again.
         mNextDeviceButtonIndex = 4;
      }
      /// <summary>
      /// Sets a device button's state and swaps the localized connect and disconnect words in its
      /// text and tooltip. Unless the VM is powered on, the state is forced to Disabled. Default
      /// and Disabled show the connect word, Pushed shows the disconnect word, and any other state
      /// leaves the button unchanged.
      /// </summary>
      public void UpdateConnectDisconnectInButton(ButtonEx button, ButtonState suggestedState)
      {
         string connect = Resource.GetString("Toolbars.VirtualMachineToolbar.ConnectWord");
         string disconnect = Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectWord");
         if (mPowerState != Vmomi.VirtualMachine.PowerState.poweredOn)
         {
            suggestedState = ButtonState.Disabled;
         }
         if (suggestedState == ButtonState.Default || suggestedState == ButtonState.Disabled)
         {
            button.State = suggestedState;
            button.Text = button.Text.Replace(disconnect, connect);
            string tip = button.Tooltip;
            tip = tip.Replace(disconnect, connect);
            SetButtonsTooltip(button, tip);
         }
         else if (suggestedState == ButtonState.Pushed)
         {
            button.State = suggestedState;
            button.Text = button.Text.Replace(connect, disconnect);
            string tip = button.Tooltip;
            tip = tip.Replace(connect, disconnect);
            SetButtonsTooltip(button, tip);
         }
      }
      
      /// <summary>
      /// Splits on single spaces, drops each word whose lowercase form equals the localized Drive
      /// word, and rejoins the rest with single spaces. Example: if that resource is "drive",
      /// "Floppy Drive 1" becomes "Floppy 1".
      /// </summary>
      private string GetStringWithoutDriveWord(String input)
      {
         string replaceValue = Resource.GetString("Toolbars.VirtualMachineToolbar.Drive");
         StringBuilder resultValue = new StringBuilder();
         string[] words = input.Split(new char[] { ' ' });
         bool firstTime = true;
         foreach (string str in words)
         {
            if (str.ToLower() != replaceValue)
            {
               if (!firstTime)
               {
                  resultValue.Append(" ");
               }
               resultValue.Append(str);
               firstTime = false;
            }
         }
         return resultValue.ToString();
      }
      
      /// <summary>
      /// Records the VM-side connected flag, makes sure a path entry exists (empty for floppies),
      /// and inserts a drop-down floppy button. The state from GetClientDeviceButtonState picks the
      /// texts: Pushed gives the disconnect label and a tooltip with the stored path, and anything
      /// else gives the connect forms. Hashtable.Add throws on a repeated id, and
      /// UpdateCDFloppyButtons catches and traces that.
      /// </summary>
      private void AddFloppyButton(String id, bool connected, String deviceLabel)
      {
         mVmFloppyIds.Add(id, connected);
         // A path chosen earlier is kept across rebuilds, because an entry is only added when the
         // id is new.
         if (!mDeviceBtnPath.ContainsKey(id))
            mDeviceBtnPath.Add(id, "");
         String newLabel = GetStringWithoutDriveWord(deviceLabel);
         string tooltip = string.Empty;
         ButtonState state = GetClientDeviceButtonState(id);
         string ttip = string.Empty;
         if (state == ButtonState.Pushed)
         {
            String str = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.VirtualFloppyDisconnect"),
                                   newLabel);
            tooltip = str;
            str = String.Format(FLOPPY_DISCONNECT,
                                          (string)mDeviceBtnPath[id]);
            ttip = str;
         }
         else
         {
            String str = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.VirtualFloppyConnect"),
                                   newLabel);
            tooltip = str;
            ttip = FLOPPY_CONNECT;
         }
         ButtonEx button = InsertButton(id, tooltip, ttip,
            "buttons/device-Floppy", null, mNextDeviceButtonIndex, 2, ButtonStyle.DropDown);
         button.TextOnRight = true;
         // Tag reflects only what the VM reports. The Pushed state additionally needs the client
         // MKS to list the device, so a button can be tagged connected and still not be pushed.
         button.Tag = (connected == true ? DEV_STATE_CONNECTED : "");
         button.ButtonTextOptions = ButtonTextOptions;
         button.State = state;
         SetButtonsTooltip(button, ttip);
         mNextDeviceButtonIndex++;
      }
      
      /// <summary>
      /// Works like AddFloppyButton, with two differences: a new id's default path is the first
      /// client CD-ROM entry, and the connect tooltip names the IDE slot. Because InitClientDrives
      /// always appends the ISO placeholder, that default is the first local CD drive, or the
      /// placeholder when the machine has none.
      /// </summary>
      private void AddCdromButton(String id, bool connected, String deviceLabel, String IDESlot)
      {
         mVmCdromIds.Add(id, connected);
         if (!mDeviceBtnPath.ContainsKey(id))
            mDeviceBtnPath.Add(id, (mClientCdromIds.Count != 0 ? (string)mClientCdromIds[0] : ""));
         String newLabel = GetStringWithoutDriveWord(deviceLabel);
         string tooltip = string.Empty;
         ButtonState state = GetClientDeviceButtonState(id);
         string ttip = string.Empty;
         if (state == ButtonState.Pushed)
         {
            String str = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.VirtualCDROMDisconnect"),
                                   newLabel);
            tooltip = str;
            str = String.Format(CDROM_DISCONNECT, (string)mDeviceBtnPath[id]);            
            ttip = str;
         }
         else
         {
            String str = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.VirtualCDROMConnect"),
                                   newLabel);
            tooltip = str;
            ttip = String.Format(CDROM_CONNECT, IDESlot);
         }         
         ButtonEx button = InsertButton(id, tooltip, ttip,
            "buttons/device-CD", null, mNextDeviceButtonIndex, 2, ButtonStyle.DropDown);
         button.TextOnRight = true;
         button.Tag = (connected == true ? DEV_STATE_CONNECTED : "");
         button.ButtonTextOptions = ButtonTextOptions;
         button.State = state;
         SetButtonsTooltip(button, ttip);
         mNextDeviceButtonIndex++;
      }
      /// <summary>
      /// Each non-null change of the device-list property rebuilds all device buttons from the new
      /// array. With several VMs selected, the rebuild still happens, but the privilege check at
      /// its end removes the buttons again.
      /// </summary>
      protected override void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
      {
         base.OnUpdates(fUpdates);

         foreach (PropertyCollector.FilterUpdate fUpdate in fUpdates)
         {
            PropertyCollector.ObjectUpdateArray oua = fUpdate.ObjectSet;
            foreach (PropertyCollector.ObjectUpdate ou in oua)
            {
               foreach (PropertyCollector.Change change in ou.ChangeSet)
               {
                  if (change.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.Device &&
                     change.Val != null)
                  {
                     //a CD/floppy drive may have been removed or the CD/floppy drive state in VC may have been changed
                     VirtualDeviceArray vda = (VirtualDeviceArray)change.Val;
                     UpdateCDFloppyButtons(vda);
                  }
               }
            }
         }
      }

      bool mIsHostedInConsole = false;
      /// <summary>
      /// Setting true removes the console button and one separator; setting false later does not
      /// add them back. While true, DisableNoPrivilegeButtons leaves the console button alone.
      /// </summary>
      public bool IsHostedInConsole
      {
         set
         {
            mIsHostedInConsole = value;
            if (value)
            {
               if (mLaunchConsoleButton != null)
               {
                  RemoveButton(mLaunchConsoleButton);
                  RemoveSeparator();
               }
               DoAutoArrangeButtons();
            }
         }
         get
         {
            return mIsHostedInConsole;
         }
      }

      protected ButtonEx mButtonSnapshot;
      protected ButtonEx mButtonSnapshotRevert;
      protected ButtonEx mButtonSnapshotManager;
      /// <summary>
      /// Caches the first VM's power state from its inventory node and updates button states from
      /// it. With several VMs, differing states disable three power buttons and a shared state
      /// sticks its button. With one VM, device buttons are recomputed, and template status, host
      /// connectivity and snapshot support can disable further buttons. It returns early when there
      /// is no selection or no node.
      /// </summary>
      void RefreshToolbar()
      {
         if (mManagedObjects == null)
         {
            return;
         }
         
         VirtualMachineNode vmNode = (VirtualMachineNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(VirtualMachine);
         if (vmNode == null)
         {
            return;
         }
         mPowerState = vmNode.PowerState;
         
         // Device buttons are not touched in this branch; CheckClientDeviceButtonPrivileges
         // removes them for multiple selection.
         if(MultipleVirtualMachinesSelected)
         {
            if (AreVMsInDifferentPowerState)
            {
               ButtonEx b = GetButton(ID_POWEROFF_VM);
               b.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, b);
               
               b = GetButton(ID_POWERON_VM);
               b.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, b);

               b = GetButton(ID_SUSPEND_VM);
               b.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, b);
            }
            else
            {
               UnstickButton(ID_POWEROFF_VM);
               UnstickButton(ID_POWERON_VM);
               UnstickButton(ID_SUSPEND_VM);
               // Reset has no stuck state; only powered off, powered on and suspended map to a
               // button.
               switch(mPowerState)
               {
                  case Vmomi.VirtualMachine.PowerState.poweredOff:
                     StickButton(ID_POWEROFF_VM);
                     break;
                  case Vmomi.VirtualMachine.PowerState.poweredOn:
                     StickButton(ID_POWERON_VM);
                     break;
                  case Vmomi.VirtualMachine.PowerState.suspended:
                     StickButton(ID_SUSPEND_VM);
                     break;
               }
            }
         }
         else
         {
            // Unsticking all three first means at most one power button is pushed afterwards, and
            // none for a template.
            UnstickButton(ID_POWEROFF_VM);
            UnstickButton(ID_POWERON_VM);
            UnstickButton(ID_SUSPEND_VM);
            // These device states depend on mPowerState, which was updated just above.
            foreach (string floppyId in mVmFloppyIds.Keys)
            {
               SetClientDeviceButtonState(GetButton(floppyId));
            }
            foreach (string cdromId in mVmCdromIds.Keys)
            {
               SetClientDeviceButtonState(GetButton(cdromId));
            }
            if (!vmNode.IsTemplate)
            {
               switch (mPowerState)
               {
                  case Vmomi.VirtualMachine.PowerState.poweredOff:
                     StickButton(ID_POWEROFF_VM);
                     break;
                  case Vmomi.VirtualMachine.PowerState.poweredOn:
                     StickButton(ID_POWERON_VM);
                     break;
                  case Vmomi.VirtualMachine.PowerState.suspended:
                     StickButton(ID_SUSPEND_VM);
                     break;
               }
            }
            else
            {
               // Disable console buttons when VM is converted to a template.
               mLaunchConsoleButton.State = ButtonState.Disabled;
               // For templates the snapshot manager is disabled as well; take and revert are
               // affected only by the snapshot-support check below.
               mButtonSnapshotManager.State = ButtonState.Disabled;
            }
            // A null result leaves the console button as it is; only a definite false disables it.
            bool? hostConnected = Helper.VmHostConnected(vmNode);
            if (hostConnected.HasValue && !hostConnected.Value)
            {
               // Disable console buttons when VM host is not responding.
               mLaunchConsoleButton.State = ButtonState.Disabled;
            }
            
            // get the type of the associated VM node
            bool vmOnEvteToServer = Helper.IsVMOnEvteToServerHost(vmNode.ManagedObject as Vmomi.VirtualMachine);

            // Snapshot buttons stay enabled when the host supports multiple snapshots or the VM is
            // on a EvteTo server.
            if (!vmOnEvteToServer && !vmNode.MultipleSnapshotsSupported)
            {
               // Disable snapshot buttons.
               mButtonSnapshot.State =
               mButtonSnapshotRevert.State =
               mButtonSnapshotManager.State = ButtonState.Disabled;
            }
            else if (vmOnEvteToServer)
            {
               // A true Tag is read by OnButtonClicked as the force flag for TakeSnapshot.
               mButtonSnapshot.Tag = true;
            }
         }
      }

      /// <summary>
      /// Power buttons pass only if every selected VM passes HasPrivilege for that method; once a
      /// flag is false, later VMs skip that check. Example: two VMs where only the second lacks
      /// Suspend give suspend=false after the second pass. A passing check only removes the
      /// no-privilege tooltip, while a failing one disables the button. Console and snapshot
      /// buttons are checked for a single VM and disabled for none or several.
      /// </summary>
      public override void DisableNoPrivilegeButtons()
      {
         bool powerOn = true;
         bool powerOff = true;
         bool suspend = true;
         bool reset = true;

         if (mManagedObjects == null)
         {
            // Special case.  Clear screen and all privileges.  ManagedObject == null;
            powerOn = false;
            powerOff = false;
            suspend = false;
            reset = false;
         }
         else
         {
            Vmomi.VirtualMachine vm;
            MethodNameISet disabledInteraction;
            
            foreach (ManagedObject mo in mManagedObjects)
            {
               // Each object of the selection is cast to a VM here, so the selection is expected
               // to hold VMs only.
               vm = (Vmomi.VirtualMachine)mo;
               disabledInteraction = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(vm);
               
               if (powerOn)
               {
                  powerOn &= Helper.HasPrivilege(vm, disabledInteraction, MetaTypes.Vmomi.VirtualMachine.PowerOn, PrivilegeIds.VirtualMachine.Interact.PowerOn);
               }
               if (powerOff)
               {
                  powerOff &= Helper.HasPrivilege(vm, disabledInteraction, MetaTypes.Vmomi.VirtualMachine.PowerOff, PrivilegeIds.VirtualMachine.Interact.PowerOff);
               }
               if (suspend)
               {
                  suspend &= Helper.HasPrivilege(vm, disabledInteraction, MetaTypes.Vmomi.VirtualMachine.Suspend, PrivilegeIds.VirtualMachine.Interact.Suspend);
               }
               if (reset)
               {
                  reset &= Helper.HasPrivilege(vm, disabledInteraction, MetaTypes.Vmomi.VirtualMachine.Reset, PrivilegeIds.VirtualMachine.Interact.Reset);
               }
            }
         }

         ButtonEx button = GetButton(ID_POWEROFF_VM);
         if (!powerOff)
         {
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
         {
            Helper.RemoveNoPrivilegeTooltip(this, button);
         }

         button = GetButton(ID_POWERON_VM);
         if (!powerOn)
         {
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
         {
            Helper.RemoveNoPrivilegeTooltip(this, button);
         }

         button = GetButton(ID_SUSPEND_VM);
         if (!suspend)
         {
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
         {
            Helper.RemoveNoPrivilegeTooltip(this, button);
         }

         button = GetButton(ID_RESET_VM);
         if (!reset)
         {
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
         {
            Helper.RemoveNoPrivilegeTooltip(this, button);
         }

         // With no selection or several VMs, console and snapshot actions are disabled outright,
         // since they act on one VM.
         if (mManagedObjects == null || MultipleVirtualMachinesSelected)
         {
            if (!mIsHostedInConsole)
            {
               button = GetButton(ID_CONSOLE_VM);
               button.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }

            button = GetButton(ID_SNAPSHOT_MANAGER);
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);

            button = GetButton(ID_TAKE_SNAPSHOT);
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);

            button = GetButton(ID_REVERT_SNAPSHOT);
            button.State = ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
         {
            // Fetched once for the first VM and reused by the take and revert snapshot checks
            // below.
            MethodNameISet disabledInteraction = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(VirtualMachine);

            if (!mIsHostedInConsole)
            {
               button = GetButton(ID_CONSOLE_VM);

               // Console access depends only on the ConsoleInteract privilege, not on the
               // disabled-method set.
               if(!Helper.CheckPrivilegeOnEntity(VirtualMachine, PrivilegeIds.VirtualMachine.Interact.ConsoleInteract))
               {
                  button.State = ButtonState.Disabled;
                  Helper.SetNoPrivilegeTooltip(this, button);
               }
               else
               {
                  Helper.RemoveNoPrivilegeTooltip(this, button);
               }
            }
            
            button = GetButton(ID_SNAPSHOT_MANAGER);
            
            // The manager button is checked against the snapshot privilege set alone, with no
            // disabled-method set or method name.
            if (!Helper.HasPrivilege(VirtualMachine, null, null,
                                     VpxClient.Common.Globals.Vmomi.PrivilegeIds.SnapshotPrivIds))
            {
               button.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }
            else
            {
               Helper.RemoveNoPrivilegeTooltip(this, button);
            }

            button = GetButton(ID_TAKE_SNAPSHOT);
            if (!Helper.HasPrivilege(VirtualMachine, disabledInteraction,
                                    MetaTypes.Vmomi.VirtualMachine.CreateSnapshot,
                                    PrivilegeIds.VirtualMachine.State.CreateSnapshot))
            {
               button.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }
            else
            {
               Helper.RemoveNoPrivilegeTooltip(this, button);
            }

            button = GetButton(ID_REVERT_SNAPSHOT);
            if (!Helper.HasPrivilege(VirtualMachine, disabledInteraction,
                                    MetaTypes.Vmomi.VirtualMachine.RevertToCurrentSnapshot,
                                    PrivilegeIds.VirtualMachine.State.RevertToSnapshot))
            {
               button.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }
            else
            {
               Helper.RemoveNoPrivilegeTooltip(this, button);
            }
         }

         // RefreshToolbar runs after the power privilege pass and can re-stick the power button of
         // the current state; it also resets the device buttons, so their privilege check follows it.
         RefreshToolbar();
         CheckClientDeviceButtonPrivileges(); //disable/enable only when necessary
      }

      /// <summary>
      /// Device buttons exist only for a single selection; with none or several they are removed
      /// and the toolbar is rearranged. Otherwise each floppy and CD-ROM button is disabled when
      /// the first VM lacks the DeviceConnection privilege, and has its no-privilege tooltip
      /// removed when the privilege is present.
      /// </summary>
      private void CheckClientDeviceButtonPrivileges()
      {
         if (mManagedObjects == null || MultipleVirtualMachinesSelected)
         {
            RemoveClientDeviceButtons();
            this.DoAutoArrangeButtons();
            this.Invalidate();
            return;
         }
         //Add mVmFloppyIds and mVmCdromIds to a single structure
         ArrayList allIds = new ArrayList(mVmFloppyIds.Keys);
         allIds.AddRange(mVmCdromIds.Keys);
         ButtonEx button;
         foreach (string id in allIds)
         {
            button = GetButton(id);
            if (!Helper.CheckPrivilegeOnEntity((ManagedEntity)base.ManagedObject, PrivilegeIds.VirtualMachine.Interact.DeviceConnection))
            {
               button.State = ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }
            else
            {
               Helper.RemoveNoPrivilegeTooltip(this, button);
            }
         }
      }
      
      /// <summary>
      /// True when the selection holds a missing node, a template, or a VM whose power state
      /// differs from the first VM's. Empty or single selections give false, as does a cache with
      /// at most one node. Example: A on and B on give false; A on and B suspended give true; A on
      /// and B a template give true.
      /// </summary>
      private bool AreVMsInDifferentPowerState
      {
         get
         {
            if (mManagedObjects == null || mManagedObjects.Count <= 1)
            {
               return false;
            }
            RepopulateNodeCacheIfNecessary();
            
            // Unexpected case where a node is missing?
            if (mNodesByVm.Count <= 1)
            {
               return false;
            }
            
            // The first VM's node is the reference, and the loop also visits it, where it matches
            // itself.
            VirtualMachineNode baseNode = (VirtualMachineNode)mNodesByVm[mManagedObjects[0]];
            
            foreach (VirtualMachineNode node in mNodesByVm.Values)
            {
               if (baseNode == null || node == null || node.IsTemplate)
               {
                  // We don't want to allow VirtualMachines to be in an indeterminate state.
                  return true;
               }
               
               if (node.PowerState != baseNode.PowerState)
               {
                  return true;
               }
            }
            return false;
         }
      }

      /// <summary>
      /// Repopulates cache when RepresentSameEntitySets returns false.
      /// It is only called internally when the cache might be missing a VM
      /// representation in favor of caching.
      /// </summary>
      private void RepopulateNodeCacheIfNecessary()
      {
         if (RepresentSameEntitySets(mNodesByVm, mManagedObjects))
         {
            // Don't want to regenerate if not needed
            return;
         }

         // We need to repopulate.  Generate a new cache.
         InventoryData inventory = VpxClient.Common.Globals.Vmomi.Service.Inventory;
         // Nodes are keyed by their ManagedObject, so lookups use the same objects as the
         // selection. If the inventory returns fewer nodes than selected VMs, the next
         // RepresentSameEntitySets check fails again and the cache is rebuilt on the next call.
         IList<InventoryTreeNode> nodes = inventory.GetNodes(mManagedObjects.ToArray());

         mNodesByVm = new Dictionary<ManagedObject, VmomiSupport.InventoryTreeNode>(nodes.Count);
         foreach (InventoryTreeNode node in nodes)
         {
            mNodesByVm[node.ManagedObject] = node;
         }
      }

      /// <summary>
      /// Determines if cache is indeed a cached representation of a ManagedObjectArray.
      /// The cache is then used to correlate to a {@link */InventoryTreeNode}
      /// </summary>
      
      // @param nodes nodes repopulated into a Dictionary from an inventory based on a mManagedObjects--which represents the current selection
      // @param entities references the mManagedObjects.
      private static bool RepresentSameEntitySets(
         IDictionary<ManagedObject, InventoryTreeNode> nodes, ManagedObjectArray entities)
      {
         if (nodes == null && entities == null)
         {
            return true;
         }
         // The count comparison is only reached when both are non-null, because the null cases are
         // true earlier in the condition and short-circuit it.
         if ((nodes == null && entities != null)
             || (nodes != null && entities == null)
             || nodes.Count != entities.Count)
         {
            return false;// incorrect collection of nodes
         }
         // With equal counts, every entity being a key means that the cached node set and the
         // selection line up.
         foreach (ManagedObject me in entities)
         {
            if (!nodes.ContainsKey(me))
            {
               return false;// generated cache doesn't match
            }
         }
         return true;
      }

      private NotifyHandler<EntityDisabilityUpdateArgs> mDisabledMethodHandler;
      private ManagedObjectArray mManagedObjects;
      private IDictionary<ManagedObject, InventoryTreeNode> mNodesByVm;

      /// <summary>
      /// The first selected object as a VM, or null when nothing is selected or that object is not
      /// a VM; the single-VM actions and privilege checks use it.
      /// </summary>
      private Vmomi.VirtualMachine VirtualMachine
      {
         get
         {
            if (mManagedObjects != null)
            {
               return mManagedObjects[0] as Vmomi.VirtualMachine;
            }
            return null;
         }
      }

      /// <summary>
      /// True only for two or more selected objects; an empty or null selection counts as not
      /// multiple.
      /// </summary>
      private bool MultipleVirtualMachinesSelected
      {
         get
         {
            return mManagedObjects != null && mManagedObjects.Count > 1;
         }
      }

      /// <summary>
      /// New ArrayList copy of the selection for the multi-VM commands; empty when nothing is
      /// selected.
      /// </summary>
      private ArrayList AllVms
      {
         get
         {
            ArrayList vms = new ArrayList();
            if (mManagedObjects != null)
            {
               foreach (ManagedObject mo in mManagedObjects)
               {
                  vms.Add(mo);
               }
            }
            return vms;
         }
      }

      #region Toolbars buttons handling
      /// <summary>
      /// Fixed buttons are dispatched by ID to UiCommands; power commands receive every selected
      /// VM, while console and snapshot commands receive only the first. Device button ids match
      /// none of the cases, so they reach the drop-down handling below, meaning a click on the body
      /// of a device button opens the same drive menu as the arrow.
      /// </summary>
      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);

         switch (button.ID)
         {
            case ID_POWEROFF_VM:
               UiCommands.VirtualMachine.PowerOffMulti(AllVms, false);
               break;
            case ID_POWERON_VM:
               UiCommands.VirtualMachine.PowerOnMulti(AllVms);
               break;
            case ID_SUSPEND_VM:
               UiCommands.VirtualMachine.SuspendMulti(AllVms);
               break;
            case ID_RESET_VM:
               UiCommands.VirtualMachine.ResetMulti(AllVms, false);
               break;
            case ID_CONSOLE_VM:
               UiCommands.VirtualMachine.ShowConsoleDialog(VirtualMachine);
               break;
            case ID_TAKE_SNAPSHOT:
               bool force = false;
               // Only a bool tag is honored; the tag is set only for VMs on a EvteTo server
               // host.
               if (button.Tag != null && (button.Tag is bool))
               {
                  force = (bool)button.Tag;
               }
               UiCommands.VirtualMachine.TakeSnapshot(VirtualMachine, force);
               break;
            case ID_REVERT_SNAPSHOT:
               UiCommands.VirtualMachine.RevertSnapshot(VirtualMachine);
               break;
            case ID_SNAPSHOT_MANAGER:
               UiCommands.VirtualMachine.ShowSnapshotManager(VirtualMachine);
               break;
            default:
               break;
         }

         // Device buttons are recognized by membership in the floppy or CD-ROM map, not by a fixed
         // ID.
         if (mVmFloppyIds.ContainsKey(button.ID) || mVmCdromIds.ContainsKey(button.ID))
         {
            // Fake like the user actually clicked the arrow.            
            button.State = ButtonState.Default;
            OnDropDownButton(button);
         }
      }
      #endregion

      /// <summary>
      /// Marks a button as pushed by id; power buttons use this to show the current power state.
      /// </summary>
      private void StickButton(string buttonId)
      {
         ChangeButtonState(buttonId, ButtonState.Pushed);
      }

      /// <summary>
      /// Only a Pushed button goes back to Default, so a Disabled button stays disabled.
      /// </summary>
      private void UnstickButton(string buttonId)
      {
         ButtonEx button = GetButton(buttonId);
         if (button.State == ButtonState.Pushed)
         {
            button.State = ButtonState.Default;
         }
      }
      
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // On explicit disposal, the designer container is disposed and the topology and
         // permission handlers are removed, so the service's events no longer reference this
         // toolbar.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }

            UndoExternallyRegisteredHandlers();
         }
         base.Dispose( disposing );
      }

      #region Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
      #endregion
      
      #region client floppy/cdrom device toolbar support
      /// <summary>
      /// Handler when a floppy device simple button is clicked.  It will connect or disconnect the device.
      /// </summary>
      private void OnFloppyButtonClick(ButtonEx button)  // the entire button is clicked
      {
         //disable button while getting VM info / setting connection state
         button.Enabled = false;
         
         //to keep the toolbar doing the actions on floppies
         //this manager is MKSInteractionManager with toolbar same as this toolbar
         VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.SetToolbar(this);

         //Given the button Id
         string path = "";
         string id = button.ID;
         // The segment after the first '+' names the device for ClientDeviceMKS and UiCommands.
         // Example: "S+floppy0" gives "floppy0".
         string[] arr = id.Split(new char[] { '+' });
         VpxDebug.Assert(arr.Length > 1, "Virtual Machine moref not prepended to the button id");

         // The path comes from the static map, which is filled when the button is created and
         // updated by the drive menu; it stays empty if the id has no entry.
         if (mDeviceBtnPath.ContainsKey(id))
            path = (string)mDeviceBtnPath[id];

         // Set the cursor to waiting. Since uicommands might take a while to get run, we
         // want to show it until we request the connect/disconnect
         Cursor.Current = Cursors.WaitCursor;

         // We should disconnect
         if ((string)button.Tag == DEV_STATE_CONNECTED)
         {
            // When the VM is not powered on, the list cached by an earlier call is used for the
            // check below.
            if (mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
            {
               mConnectedDevices = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetConnectedClientDevices(this.mManagedObject as Vmomi.VirtualMachine);
            }
            // A disconnect is attempted only when the client MKS lists this device and the user
            // confirms; on failure or refusal the button is re-enabled and stuck again.
            if (mConnectedDevices != null && mConnectedDevices.Contains(arr[1]))
            {
               DialogResult result = VpxClientCommon.Util.Dialogs.ShowYesNoQs(
                  Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectVFloppyWarning"),
                  Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectFloppyCaption")
               );
               if (result == DialogResult.Yes)
               {
                  //it will be reconfigured to the appropriate device by guest at all times
                  //Just set the connected attribute of this off
                  bool disconnected =
                     UiCommands.VirtualMachine.DisconnectClientDevice(VirtualMachine, path, arr[1]);

                  if (disconnected)
                  {
                     SetButtonsTooltip(button, FLOPPY_CONNECT);
                  }
                  else
                  {
                     button.Enabled = true;
                     StickButton(id);
                  }
               }
               else
               {
                  button.Enabled = true;
                  StickButton(id);
               }
            }
         }
         else // We should connect, or disconnect from VC
         {
            //CONNECT
            //Maybe it connects to VC's floppy and we need to disconnect it.
            if (mVmFloppyIds.ContainsKey(id) && (bool)mVmFloppyIds[id] == true)
            {
               DialogResult result = VpxClientCommon.Util.Dialogs.ShowYesNoQs
               (
                  Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectVFloppy"),
                  Resource.GetString("Toolbars.VirtualMachineToolbar.FloppyUse"));
               if (result == DialogResult.Yes)
               {
                  mPathToConnect = path;
                  mIdToConnect = id;
                  Vmomi.Vm.ConfigSpec spec = GetVmReconfigSpec(id);
                  // Reconfigure returns a task; TaskMonitor calls the completion handler when it
                  // ends, and mPathToConnect and mIdToConnect carry the request there.
                  Vmomi.Task task = VirtualMachine.Reconfigure(spec);

                  VpxClientCommon.TaskMonitor.Watch(task, new VpxClientCommon.TaskMonitor.TaskCompletionHandler(OnVmFloppyDisconnectComplete),
                       VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
               }
               else
               {
                  button.Enabled = true;
                  button.State = ButtonState.Default;
               }
            }
            else //IF NOT CONNECTED
            {
               VirtualFloppy vf = (VirtualFloppy)mClientConnectableDevices[id];
               // The image entry returned by GetImageFilename selects the file type; any drive
               // path selects the device type.
               String type =
                  (path == GetImageFilename(true)) ? FLOPPY_TYPE_FILE : FLOPPY_TYPE_DEVICE;

               bool connected =
                  UiCommands.VirtualMachine.ConnectClientFloppy(VirtualMachine,
                                                path, arr[1], type, vf.Key);
               // On success the tooltip switches to the disconnect text with the path; on failure
               // the button is re-enabled and unstuck.
               if (connected)
               {
                  string newToolTip = String.Format(FLOPPY_DISCONNECT, path);
                  SetButtonsTooltip(button, newToolTip);
               }
               else
               {
                  button.Enabled = true;
                  UnstickButton(id);
               }
            }
         }
         // Almost done, restore the cursor to Arrow
         Cursor.Current = Cursors.Arrow;
      }
      /// <summary>
      /// Handler when a cdrom device simple button is clicked.  It will connect or disconnect the device.
      /// </summary>
      private void OnCdromButtonClick(ButtonEx button) // the entire button is clicked
      {
          //disable button while getting VM info / setting connection state
          button.Enabled = false;

          //to keep the toolbar doing the actions on floppies
          //this manager is MKSInteractionManager with toolbar same as this toolbar
          VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.SetToolbar(this);

          //Given the button Id
          string path = "";
          string id = button.ID;
          //CLIENT
          string[] arr = id.Split(new char[] { '+' });
          VpxDebug.Assert(arr.Length > 1, "Virtual Machine moref not prepended to the button id");

          if (mDeviceBtnPath.ContainsKey(id))
              path = (string)mDeviceBtnPath[id];

          // Set the cursor to waiting. Since uicommands might take a while to get run, we
          // want to show it until we request the connect/disconnect
          Cursor.Current = Cursors.WaitCursor;

          // We should disconnect
          if ((string)button.Tag == DEV_STATE_CONNECTED)
          {

              // As with floppies, the connected-device list is refreshed only while the VM is
              // powered on.
              if (mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
              {
                  mConnectedDevices = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetConnectedClientDevices(this.mManagedObject as Vmomi.VirtualMachine);
              }
              if (mConnectedDevices != null && mConnectedDevices.Contains(arr[1]))
              {
                  DialogResult result = VpxClientCommon.Util.Dialogs.ShowYesNoQs(
                     Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectCDROMWarning"),
                     Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectCDROMCaption")
                  );
                  if (result == DialogResult.Yes)
                  {
                      //it will be reconfigured to the appropriate device by guest
                      //Just set the connected attribute of this off
                      bool disconnected =
                         UiCommands.VirtualMachine.DisconnectClientDevice(VirtualMachine, path, arr[1]);

                      if (disconnected)
                      {
                          SetButtonsTooltip(button, String.Format(CDROM_CONNECT, id));
                      }
                      else
                      {
                          button.Enabled = true;
                          StickButton(id);
                      }
                  }
                  else
                  {
                      button.Enabled = true;
                      StickButton(id);
                  }
              }
          }
          else // We should connect
          {
              bool remote = true;
              // A remote ATAPI backing sets remote to false; any other backing keeps it true.
              VirtualCdrom vcd = (VirtualCdrom)mClientConnectableDevices[id];
              //backing is atapi backing info (ATAPI/IDE emulated Cd rom)
              if (vcd.Backing is VirtualCdrom.RemoteAtapiBackingInfo)
                  remote = false;
              // True only when the chosen path equals the ISO entry as resolved by
              // GetImageFilename, that is, a stored image file or the ISO placeholder.
              bool overrideRestriction = path == GetImageFilename(false);
              bool connected =
                  UiCommands.VirtualMachine.ConnectClientCDROM(VirtualMachine,
                                                path, arr[1], remote, overrideRestriction, vcd.Key);
              if (connected)
              {
                  string newToolTip = String.Format(CDROM_DISCONNECT, path);
                  SetButtonsTooltip(button, newToolTip);
              }
              else
              {
                  button.Enabled = true;
                  UnstickButton(id);
              }
          }
          // Almost done, restore the cursor to Arrow
          Cursor.Current = Cursors.Arrow;
      }

      /// <summary>
      /// Builds a configuration spec with one edit device change that sets Connected to false on
      /// the device stored for this id. OnFloppyButtonClick passes it to Reconfigure before
      /// connecting the client floppy.
      /// </summary>
      private Vmomi.Vm.ConfigSpec GetVmReconfigSpec(string id)
      {
         Vmomi.Vm.ConfigSpec vmConfigSpec = Vmomi.Vm.ConfigSpec.NewInstance();

         VirtualDeviceSpec vdSpec = VirtualDeviceSpec.NewInstance();
         vdSpec.Device = (VirtualDevice)mClientConnectableDevices[id];
         vdSpec.Device.Connectable.Connected = false;
         vdSpec.Operation_ = VirtualDeviceSpec.Operation.edit;
         vmConfigSpec.DeviceChange.Append(vdSpec);

         return vmConfigSpec;
      }

      /// <summary>
      /// Runs when the reconfigure task ends. On error it shows the message; on success it connects
      /// the client floppy using the saved path and id and updates the tooltip if that works. In
      /// either case it clears both saved fields, so a later request starts empty.
      /// </summary>
      private void OnVmFloppyDisconnectComplete(Vmomi.TaskInfo info)
      {
         //check error
         if (info.Error != null)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Toolbars.VirtualMachineToolbar.FloppyDrive"), info.Error.Message);
         }
         else
         {
            // in case configInfo may not arrive soon, we need to disable the floppy button so that users
            // won't try to do anything before the reconfig arrives.
            Cursor.Current = Cursors.WaitCursor;
            VirtualFloppy vf = (VirtualFloppy)mClientConnectableDevices[mIdToConnect];
            String type =
                (mPathToConnect == GetImageFilename(true)) ? FLOPPY_TYPE_FILE : FLOPPY_TYPE_DEVICE;
            // We don't need to do error checking as the reconfigure has been successfully done.
            bool connected =
                UiCommands.VirtualMachine.ConnectClientFloppy(VirtualMachine,
                                              mPathToConnect, mIdToConnect, type, vf.Key);
            if (connected)
            {
               ButtonEx button = GetButton(mIdToConnect);
               string newToolTip = String.Format(FLOPPY_DISCONNECT, mPathToConnect);
               SetButtonsTooltip(button, newToolTip);
            }

            // Almost done, restore the cursor to Arrow
            Cursor.Current = Cursors.Arrow;
         }
         mPathToConnect = "";
         mIdToConnect = "";
      }

      /// <summary>
      /// CD-ROM counterpart of the floppy completion handler: same saved-field contract and
      /// clearing, with the remote and override rules from OnCdromButtonClick.
      /// </summary>
      private void OnVmCdromDisconnectComplete(Vmomi.TaskInfo info)
      {
         //check error
         if (info.Error != null)
         {
             VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Toolbars.VirtualMachineToolbar.CDROM"), info.Error.Message);
         }
         else
         {
            // in case configInfo may not arrive soon, we need to disable the cdrom button so that users
            // won't try to do anything before the reconfig arrives.
            Cursor.Current = Cursors.WaitCursor;
            bool remote = true;
            VirtualCdrom vcd = (VirtualCdrom)mClientConnectableDevices[mIdToConnect];
            //backing is atapi backing info (ATAPI/IDE emulated Cd rom)
            if (vcd.Backing is VirtualCdrom.RemoteAtapiBackingInfo)
               remote = false;
            bool overrideRestriction = mPathToConnect == GetImageFilename(false);
            bool connected =
                UiCommands.VirtualMachine.ConnectClientCDROM(VirtualMachine,
                                               mPathToConnect, mIdToConnect, remote, overrideRestriction, vcd.Key);
            if (connected)
            {
               ButtonEx button = GetButton(mIdToConnect);
               string newToolTip = String.Format(CDROM_DISCONNECT, mPathToConnect);
               SetButtonsTooltip(button, newToolTip);
            }
            // Almost done, restore the cursor to Arrow
            Cursor.Current = Cursors.Arrow;
         }
         mPathToConnect = "";
         mIdToConnect = "";
      }

      /// <summary>
      /// Recomputes a device button from the cached power state: Disabled unless powered on,
      /// Default when powered on, and Pushed only when the client MKS lists the device and the VM
      /// also reports it connected. Example: powered on, MKS lists "floppy0", and the map holds
      /// true for "S+floppy0", so the result is Pushed; with false in the map the result is
      /// Default.
      /// </summary>
      private void SetClientDeviceButtonState(ButtonEx button)
      {
         #region Privilege Check
         button.State = mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn
                           ? ButtonState.Default : ButtonState.Disabled;
         #endregion

         if (mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
         {
            mConnectedDevices = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetConnectedClientDevices(this.mManagedObject as Vmomi.VirtualMachine);

            string[] arr = button.ID.Split(new char[] { '+' });
            VpxDebug.Assert(arr.Length > 1, "Virtual Machine moref not prepended to the button id");
            if (mConnectedDevices != null && mConnectedDevices.Contains(arr[1]))
            {
               if
               (
                  (mVmFloppyIds.ContainsKey(button.ID) && (bool)mVmFloppyIds[button.ID] == true)
                  ||
                  (mVmCdromIds.ContainsKey(button.ID) && (bool)mVmCdromIds[button.ID] == true)
               )
               {
                  button.State = ButtonState.Pushed;
               }
            }
         }
      }

      /// <summary>
      /// Helper function calc the state of a client device button.
      /// </summary>
      private ButtonState GetClientDeviceButtonState(string deviceID)
      {
         ButtonState state = ButtonState.Disabled;
         #region Privilege Check
         state = mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn
                           ? ButtonState.Default : ButtonState.Disabled;
         #endregion

         string[] arr = deviceID.Split(new char[] { '+' });
         if (mPowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
         {
            mConnectedDevices = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetConnectedClientDevices(this.mManagedObject as Vmomi.VirtualMachine);

            if (mConnectedDevices != null && mConnectedDevices.Contains(arr[1]))
            {
               if
               (
                  (mVmFloppyIds.ContainsKey(deviceID) && (bool)mVmFloppyIds[deviceID] == true)
                  ||
                  (mVmCdromIds.ContainsKey(deviceID) && (bool)mVmCdromIds[deviceID] == true)
               )
               {
                  state = ButtonState.Pushed;
               }
            }
         }
         return state;
      }

      /// <summary>
      /// The drop down button (arrow) is clicked.  If it is a cd/floppy remote device button
      /// it will invoke a context menu with the list of client devices
      /// </summary>
      public override void OnDropDownButton(ButtonEx button)
      {
         // The id is remembered before the menu is built, because the menu builder, its click
         // handler and GetImageFilename all read mCurrentDeviceBtnId.
         base.OnDropDownButton(button);
         mCurrentDeviceBtnId = button.ID;

         ContextMenuEx menu = null;
         if (mVmCdromIds.ContainsKey(button.ID))
         {
            menu = GetClientDrivesMenuEntries(button, false);
         }
         else if (mVmFloppyIds.ContainsKey(button.ID))
         {
            menu = GetClientDrivesMenuEntries(button, true);
         }

         // Non-device buttons get no menu; a device menu opens directly below the button.
         if (menu != null)
         {
            Bitmap imageList = (Bitmap)Resource.GetImage("misc/menuimagelist");
            menu.SetImageList(imageList, 10, Color.Red);
            Point pt;
            Point bLoc = button.Location;
            pt = new Point(bLoc.X,
                    bLoc.Y + button.Size.Height);
            menu.Show(this, pt);
         }
      }
      /// <summary>
      /// Lists each client drive plus the image entry for the device kind. When the button is
      /// tagged connected, the entry matching the current drive path becomes a Disconnect item at
      /// the top, and every other item is disabled so one device cannot be connected to two things.
      /// It also saves the current drive path into mDeviceBtnPath.
      /// </summary>
      private ContextMenuEx GetClientDrivesMenuEntries(ButtonEx button, bool floppy)
      {
         ContextMenuEx menu = new ContextMenuEx();
         EventHandler click = new EventHandler(this.ClientDriveMenuOnClick);

         ArrayList drives;
         if (floppy)
            drives = mClientFloppyIds;
         else
            drives = mClientCdromIds;

         MenuItemEx item;
         bool first = false;
         //CLIENT
         // we need to see if there are any connected clients.
         // but by looking at the powerstate and the tag that may be sufficient
         string[] arr = mCurrentDeviceBtnId.Split(new char[] { '+' });
         // Asks the client for the path it currently uses for this device, and stores it so that
         // later connects, tooltips and GetImageFilename see it.
         currentDrivePath = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetCurrentDrivePath(base.ManagedObject as Vmomi.VirtualMachine, arr[1]);
         mDeviceBtnPath[mCurrentDeviceBtnId] = currentDrivePath;
         foreach (string drive in drives)
         {
            String drivePath = drive;
            String menuName;
            // The image placeholder is replaced by the stored image path when that path is valid,
            // so the menu compares and tags the real file.
            if (drive == (floppy ? VirtualMachineToolbar.mFloppyImageFilename:
                        VirtualMachineToolbar.mISOImageFilename))
            {
               drivePath = GetImageFilename(floppy);
            }
            // An entry becomes a Disconnect item only when the VM reports the device connected and
            // this entry is the path the client is using.
            if (((string)button.Tag == DEV_STATE_CONNECTED) &&
               (currentDrivePath == drivePath))
            {
               //it is local and image file and is connected
               if (drivePath == VirtualMachineToolbar.mFloppyImageFilename)
               {
                  menuName = Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectToFLPImage");
               }
               else if (drivePath == VirtualMachineToolbar.mISOImageFilename)
               {
                  menuName = Resource.GetString("Toolbars.VirtualMachineToolbar.DisconnectToISOImage");
               }
               else
               {
                  menuName = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.Disconnect"),
                                         drivePath);
               }

               item = new MenuItemEx(menuName, click);
               first = true;
            }
            else
            {
               if (drivePath == VirtualMachineToolbar.mFloppyImageFilename)
               {
                  menuName = Resource.GetString("Toolbars.VirtualMachineToolbar.ConnectToFLPImage");
               }
               else if (drivePath == VirtualMachineToolbar.mISOImageFilename)
               {
                  menuName = Resource.GetString("Toolbars.VirtualMachineToolbar.ConnectToISOImage");
               }
               else
               {
                  menuName = String.Format(Resource.GetString("Toolbars.VirtualMachineToolbar.Connect"),
                                         drivePath);
               }
               item = new MenuItemEx(menuName, click);
            } //end if (Tag == connected)

            //add the seperator
            if ((menu.MenuItems.Count > 0)
                && !first)
            {
               if (drivePath == GetImageFilename(floppy))
               {
                  menu.AddSeparator();
               }
            }
            // The item's Tag holds the drive or image path; the disable pass below and
            // ClientDriveMenuOnClick both read it.
            item.Tag = drivePath;
            

            if (first)
            {
               first = false;
               menu.MenuItems.Add(0, item);
               if (drives.Count > 3)//not just client entries
               {
                  menu.AddSeparator();
               }
            }
            else
            {
               menu.MenuItems.Add(item);
            }
         }//end foreach loop on drives
         foreach (MenuItemEx tmpItem in menu.MenuItems)
         {
            // While connected, only the item whose Tag equals the current drive path stays
            // enabled.
            if ((string)button.Tag == DEV_STATE_CONNECTED
               && (string)tmpItem.Tag != currentDrivePath)
               //disable all local items in the menu that aren't connected
               //so that no two clients can be connected to the same thing
            {
               tmpItem.Enabled = false;
            }
            tmpItem.PostInit();
         }
         return menu;
      }
      /// <summary>
      /// If the device is connected and the clicked item is its current path, control goes to the
      /// button click handler, which disconnects. If the device is not connected, the chosen path
      /// is stored, after a file dialog when the image entry was picked, and the click handler
      /// connects. A different item while connected does nothing.
      /// </summary>
      private void ClientDriveMenuOnClick(object sender, EventArgs e)
      {
         bool floppy = false;
         if (mVmFloppyIds.ContainsKey(mCurrentDeviceBtnId))
         {
            floppy = true;
         }
         else if (mVmCdromIds.ContainsKey(mCurrentDeviceBtnId))
         {
            floppy = false;
         }
         else
         {
            VpxDebug.Assert(false);
         }
         MenuItemEx item = (MenuItemEx)sender;
         ButtonEx button = GetButton(mCurrentDeviceBtnId);
         //CLIENT
         string[] arr = mCurrentDeviceBtnId.Split(new char[] { '+' });
         string newPath = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.GetCurrentDrivePath(base.ManagedObject as Vmomi.VirtualMachine, arr[1]);
         if (!((string)button.Tag == DEV_STATE_CONNECTED && newPath == (string)item.Tag))
         {
            if ((string)button.Tag != DEV_STATE_CONNECTED)//client attempts connects
            {
               string newFileName;
               // CheckImageFilename returns true for the image entry; a null file name then means
               // the dialog was cancelled.
               if (CheckImageFilename(floppy, (string)item.Tag, out newFileName))
               {
                  if (newFileName == null)
                  {
                     // Something went wrong or user cancelled file selection dialog.
                     // Do nothing further.
                     return;
                  }
                  item.Tag = newFileName;
               }
               // Stores the chosen path so that OnFloppyButtonClick or OnCdromButtonClick reads it
               // from mDeviceBtnPath.
               mDeviceBtnPath[mCurrentDeviceBtnId] = item.Tag;
            }
            else // we are trying to disconnect and it is not same as current drive
            {
               return;
            }
         }
         // The click handlers decide between connect and disconnect from the button's Tag, not
         // from the menu item.
         if (floppy)
         {
            OnFloppyButtonClick(button);
         }
         else
         {
            OnCdromButtonClick(button);
         }
      }
      /// <summary>
      /// Localized placeholder names that serve as image entries in the drive lists; they are
      /// compared by plain string equality throughout.
      /// </summary>
      private static string mFloppyImageFilename = Resource.GetString("Toolbars.VirtualMachineToolbar.ToFLPImage");
      private static string mISOImageFilename = Resource.GetString("Toolbars.VirtualMachineToolbar.ToISOImage");
      /// <summary>
      /// Returns whether localDrive is the image entry as resolved by GetImageFilename, and only
      /// then shows an open-file dialog. The dialog preselects localDrive when it is a real path
      /// rather than a placeholder. filename stays null unless the user confirms a file that passes
      /// dlgFile_FileOk.
      /// </summary>
      private bool CheckImageFilename(bool floppy, string localDrive, out string filename)
      {
         bool result = (localDrive == GetImageFilename(floppy));
         filename = null;
         if (result)
         {
            using (OpenFileDialog dlgFile = new OpenFileDialog())
            {
               dlgFile.FileOk += dlgFile_FileOk;
               dlgFile.CheckFileExists = true;
               dlgFile.CheckPathExists = true;
               if (localDrive != (floppy ? mFloppyImageFilename : mISOImageFilename))
               {
                  dlgFile.FileName = localDrive;
               }
               string filter = floppy ?
                               Resource.GetString("Toolbars.VirtualMachineToolbar.FilterFloppyImages") :
                               Resource.GetString("Toolbars.VirtualMachineToolbar.FilterISOImages");

               dlgFile.Filter = filter;
               DialogResult dRes = dlgFile.ShowDialog();
               if (dRes == DialogResult.OK)
               {
                  filename = dlgFile.FileName;
                  return result;
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Setting Cancel on the FileOk event keeps the dialog open, so the user must pick a name
      /// ending in .iso or .flp or cancel the dialog.
      /// </summary>
      private void dlgFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
      {
         OpenFileDialog dlgFile = sender as OpenFileDialog;
         if (!IsValidImageFile(dlgFile.FileName))
         {
            VpxClientCommon.Util.Dialogs.ShowError(
               Resource.GetString("Toolbars.VirtualMachineToolbar.InvalidImageFile"));
            e.Cancel = true;
         }
      }
      /// <summary>
      /// Reads the stored path of mCurrentDeviceBtnId, not of a button passed in, and returns it
      /// when it ends in .iso or .flp, else the floppy or ISO placeholder. Example: a stored
      /// "C:\disk.iso" is returned as it is, while a stored "D:" gives the placeholder.
      /// </summary>
      private string GetImageFilename(bool floppy)
      {
         string fileName = (string)mDeviceBtnPath[mCurrentDeviceBtnId];
         if (IsValidImageFile(fileName))
         {
            return fileName;
         }
         else
         {
             return floppy ? mFloppyImageFilename : mISOImageFilename;
         }
      }

      /// <summary>
      /// Suffix test with the default String.EndsWith comparison, which is case-sensitive: "a.iso"
      /// passes and "a.ISO" fails.
      /// </summary>
      private bool IsValidImageFile(string file)
      {
         if(file.EndsWith(".iso") || file.EndsWith(".flp"))
         {
            return true;
         }
         return false;
      }
      #endregion
   }
}
