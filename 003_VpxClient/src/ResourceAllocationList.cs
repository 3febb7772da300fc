/*
 * Lists the child resource pools and virtual machines of one resource pool and shows their CPU or
 * memory allocation: reservation, limit, shares level, shares value, shares percentage and the
 * expandable flag. The ResourceType field chooses CPU or memory, and PropertySpecs, UpdateItem,
 * ValidateValue and OnEndEdit all branch on it. Property-collector changes reach UpdateItem, which
 * fills the seven subitem columns and caches state on each row's ResourcePoolItemInfo; OnUpdate
 * then recomputes every row's share percentage. Inline edits pass through CanRename, ValidateValue
 * and OnEndEdit, which builds a ResourceConfigSpec and sends it to the listed parent pool via
 * UpdateConfig. Context menus lead to EditResourcePool, DoDelete or DoRename.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using ColumnStyle = EvteTo.CustomControls.ColumnStyle;

using static Vmomi.Core.PropertyCollector;

using VirtualInfrastructure;

using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using Dialogs = VpxClientCommon.Util.Dialogs;
using Log = VirtualInfrastructure.Utils.Log;


namespace VpxClient {
    public partial class ResourceAllocationList : ListViewData {

        /// <summary>
        /// Chooses which allocation the rows show and edit. Only CPU and Memory are handled; with
        /// any other value no hardware property is requested and GetThisResourceAllocation returns
        /// null after its assert.
        /// </summary>
        public ResourceType ResourceType;

        public ResourceAllocationList() {
            // Custom columns are offered only when the inventory is not a single host.
            CanHaveCustomColumns = !Common.Globals.Vmomi.Service.Inventory.IsSingleHost;
            // Only resource pools and virtual machines become rows.
            ListedTypes = new Type[] {typeof(Vmomi.ResourcePool), typeof(Vmomi.VirtualMachine)};
        }

        public override ItemInfo CreateItemInfo(object tag) {
            // Every row's Tag is a ResourcePoolItemInfo that wraps the managed object. Later code
            // casts item.Tag to this type and reads the object from its inner Tag.
            return new ResourcePoolItemInfo() { Tag = tag, ID = GetItemID(tag)};
        }

        /// <summary>
        /// Two traversal specs, both starting from a resource pool: one follows its child pools and
        /// one its virtual machines. Together they reach every object type in ListedTypes.
        /// </summary>
        protected override SelectionSpecArray TraversalSpecs {
            get {
                SelectionSpecArray selectionSpec = new SelectionSpecArray();

                TraversalSpec t1 = TraversalSpec.NewInstance();
                t1.Type = typeof(Vmomi.ResourcePool);
                t1.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_;
                selectionSpec.Append(t1);

                TraversalSpec t2 = TraversalSpec.NewInstance();
                t2.Type = typeof(Vmomi.ResourcePool);
                t2.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;
                selectionSpec.Append(t2);

                return selectionSpec;
            }
        }

        protected override PropertySpecArray PropertySpecs {
            get {
                PropertySpecArray propertySpec = new PropertySpecArray();

                // Pools supply their summary, which holds both the config and the runtime, plus
                // name and overall status.
                PropertySpec p1 = PropertySpec.NewInstance();
                p1.Type = typeof(Vmomi.ResourcePool);
                p1.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_);
                p1.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name);
                p1.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.OverallStatus);
                propertySpec.Append(p1);

                // Virtual machines supply resourceConfig, runtime, name and status. UpdateItem
                // expects these exact paths.
                PropertySpec p2 = PropertySpec.NewInstance();
                p2.Type = typeof(Vmomi.VirtualMachine);
                p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig);
                p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Runtime);
                p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name);
                p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.OverallStatus);
                
                // Exactly one hardware property is added, matching ResourceType. UpdateItem stores
                // its value as VmShareMultiplier and uses it to turn a share level into a number.
                if (ResourceType == ResourceType.CPU) {
                    p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.NumCPU);
                }
                else if (ResourceType == ResourceType.Memory) {
                    p2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.MemoryMB);
                }
                propertySpec.Append(p2);

                return propertySpec;
            }
        }

        /// <summary>
        /// Sets Loading only when the node has pool or VM children, so an empty pool never enters
        /// the loading state.
        /// </summary>
        public override void AddItems(ManagedObject mo) {
            try {
                VmomiSupport.InventoryTreeNode node = Common.Globals.Vmomi.Service.Inventory.GetNode(mo);
                if (Helper.InventoryNodeHasChildOfType(node, typeof(Vmomi.ResourcePool)) || 
                    Helper.InventoryNodeHasChildOfType(node, typeof(Vmomi.VirtualMachine))) {
                    Loading = true;
                }
                // Base call that does the real population. Any exception from it or from the node
                // lookup is swallowed by the catch, which clears Loading so the list does not stay
                // in the loading state.
                base.AddItems(mo);
            }
            catch {
                if (Loading)
                    Loading = false;
            }
        }

        /// <summary>
        /// Walks up the parent chain while each parent is a ViewEx and returns the first parent
        /// whose exact type is ResourceAllocationView. The walk stops with null as soon as a parent
        /// is missing or is not a ViewEx, so a view nested inside some other control is not found.
        /// </summary>
        private Control GetParentContainer(Control c) {
            //traverse up the list looking for a ResourceAllocationView.
            Control parentContainer = null;
            while ((c.Parent != null) && (typeof(ViewEx).IsAssignableFrom(c.Parent.GetType()))) {
                if (c.Parent.GetType() == typeof(ResourceAllocationView)) {
                    parentContainer = c.Parent;
                    break;
                }
                else {
                    c = c.Parent;
                }
            }
            
            return parentContainer;
        }
        
        /// <summary>
        /// Exact type match on the wrapped object, so a subclass of VirtualMachine would count as a
        /// pool. The row's Tag must be a ResourcePoolItemInfo or the cast throws.
        /// </summary>
        protected bool IsVirtualMachine(ListViewItem item) {
            Object o = ((ResourcePoolItemInfo) item.Tag).Tag;
            return (o.GetType() == typeof (Vmomi.VirtualMachine));
        }

        /// <summary>
        /// Picks CpuAllocation or MemoryAllocation from the spec according to ResourceType.
        /// </summary>
        protected Vmomi.ResourceAllocationInfo GetThisResourceAllocation(Vmomi.ResourceConfigSpec rcs) {
            Vmomi.ResourceAllocationInfo thisRA = null;
            if (ResourceType == ResourceType.CPU) {
                thisRA = rcs.CpuAllocation;
            }
            else if (ResourceType == ResourceType.Memory) {
                thisRA = rcs.MemoryAllocation;
            }
            VpxDebug.Assert(thisRA != null);
            return thisRA;
        }

        /// <summary>
        /// Reservation and shares-value text boxes accept at most 7 characters, so the largest
        /// value that can be typed is 9999999.
        /// </summary>
        public override int GetEditTextMaxLength(object tag) {
            if (tag is String) {
                if (((string) tag == "min") || ((string) tag == "sharesValue"))
                    return 7;
            }
            return base.GetEditTextMaxLength(tag);
        }

        /// <summary>
        /// The limit combo box has the same 7-character cap; its "Unlimited" entry comes from the
        /// list built in GetEditDisplayText.
        /// </summary>
        public override int GetCBEditTextMaxLength(object tag) {
            if (tag is String) {
                if ((string) tag == "max") {
                    return 7;
                }
            }
            return base.GetCBEditTextMaxLength(tag);
        }

        public override StringCollection GetDefaultList(object tag) {
            // The shares column drops down the localized shares level names. Every other tag gets
            // no list.
            if ((string) tag == "shares") {
                    return ServerEnumsList.mSharesInfoLevels.Values();
            }
            return null;
        }

        /// <summary>
        /// Returns false to reject an edit, and may rewrite text to clamp or normalize it before
        /// OnEndEdit parses it. Column 1 holds the reservation and column 2 the limit, matching
        /// AddSubItems.
        /// </summary>
        public override bool ValidateValue(ListViewItem item, object tag, ref string text)
  {
    if ((string) tag == "min") {
      if (text == "") {
        return false;
      }

      // Text that does not parse also becomes -1 through the default, so it is rejected by the
      // next check along with negative values.
      long min = Helper.ConvertToInt64(text, -1);

      if (min < 0) {
        return false;
      }

      // Pulls a reservation above the current limit down to that limit. For example, a reservation
      // of 500 with a limit of 300 is rewritten to "300". A limit of "-1" means unlimited and
      // skips the clamp, and an unparsable limit defaults to min, so it never clamps either.
      if (item.SubItems[2].Text != "") {
        long max = Helper.ConvertToInt64(item.SubItems[2].Text, min);

        if ((max != -1) && (min > max)) {
          text = Convert.ToString(max);
        }
      }
    }
    else if ((string) tag == "max") {
      if (text == "") {
        return false;
      }

      // The localized "Unlimited" word, compared without regard to case, is stored as -1, the same
      // value UpdateItem writes for a null limit.
      if (String.Compare(text, Resource.GetString("vpxClient.Unlimited"), true) == 0) {
        text = "-1";
      }

      long max = Helper.ConvertToInt64(text, -1);

      // -1 is the only negative value allowed. Text that does not parse also yields -1 and is
      // accepted as unlimited.
      if (max < -1) {
        return false;
      }

      // Raises a finite limit below the reservation up to the reservation. For example, a limit of
      // 200 with a reservation of 500 becomes "500". An unparsable reservation defaults to max, so
      // it leaves the text unchanged.
      if ((max != -1) && (item.SubItems[1].Text != "")) {
        long min = Helper.ConvertToInt64(item.SubItems[1].Text, max);

        if (max < min) {
          text = Convert.ToString(min);
        }
      }
    }
    else if ((string) tag == "sharesValue") {
      if (ResourceType == ResourceType.CPU) {
        // The ceiling passed to ValidateSharesValue differs by resource:
        // Helper.MaxCustomSharesLimit for CPU and 4000000 for memory. Its result is not checked
        // here, so this branch always returns true.
        ValidateSharesValue(ref text, Helper.MaxCustomSharesLimit);
      }
      else if (ResourceType == ResourceType.Memory) {
        ValidateSharesValue(ref text, 4000000);
      }
    }
    else if ((string)tag == "type")
    {          
      // The expandable column stores Yes or No. Only text that matches the localized
      // ExpandableTrue string becomes Yes, and anything else becomes No.
      if (String.Compare(text, Resource.GetString("vpxClient.ResourceAllocationList.ExpandableTrue"), true) == 0) {
        text = Resource.GetString("vpxClient.Yes");
      }
      else
      {
        text = Resource.GetString("vpxClient.No");
      }
    }
    // Tags not handled above, and every handled case that is not rejected, are accepted.
    return true;
  }

        /// <summary>
        /// Parses the shares text with a default of 0 and replaces a negative result with "0"
        /// before storing it on the allocation's Shares.
        /// </summary>
        private void SetSharesValue(Vmomi.ResourceAllocationInfo ra, string text) {
            int shares = Helper.ConvertToInt32(text, 0);
            if (shares < 0) {
                text = "0";
            }
            ra.Shares.Shares = Convert.ToInt32(text);            
        }

        /// <summary>
        /// Reads the connection state cached by UpdateItem from the runtime property. Only virtual
        /// machines receive that property.
        /// </summary>
        private bool IsVMConnected(ListViewItem item) {
            ResourcePoolItemInfo itemInfo = item.Tag as ResourcePoolItemInfo;
            return (itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.connected);
        }

        /// <summary>
        /// Uses the power state cached from the runtime property, like IsVMConnected.
        /// </summary>
        private bool IsVMPoweredOn(ListViewItem item) {
            ResourcePoolItemInfo itemInfo = item.Tag as ResourcePoolItemInfo;
            return (itemInfo.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn);
        }

        //used to change displayed values.
        public override void GetEditDisplayText(object tag, ref string text) {
            // check if tag is string.
            string stag = tag as string;
            // The only text rewritten is a limit of -1, which the editor shows as the localized
            // "Unlimited".
            if (stag != null) {
                if ((string) tag == "max") {
                    if (text == "-1") {
                      text = Resource.GetString("vpxClient.Unlimited");
                    }
                }
            }
        }

        //used for drop down menus
        public override void GetEditDisplayText(object tag, ref string text, ref StringCollection list) {
            // Builds the limit drop-down. A finite current value is added first, followed by
            // "Unlimited"; an unlimited value (-1) has its text swapped to "Unlimited" and gets
            // only that entry. Entries are appended to the list the caller passes in.
            if ((string) tag == "max") {
                string unlimited = VpxClient.Common.Localization.Resource.GetString("vpxClient.Unlimited");
                if (text != "-1") {
                    list.Add(text);
                }
                else {
                    text = unlimited;
                }

                list.Add(unlimited);
            }
        }

        /// <summary>
        /// Called with checkForPermissions false for the edit hint and true when editing starts, so
        /// the hint ignores privileges. Names can be edited only on pools with rename enabled.
        /// Allocation columns need the EditPool privilege on the row's entity. Any other tag, such
        /// as sharesValuePct, returns false.
        /// </summary>
        private bool CanRename(ListViewItem item, object tag, bool checkForPermissions) {
            // VM in disconnected/orphaned state - no editing allowed
            if (IsVirtualMachine(item) && !IsVMConnected(item)) {
                return false;
            }
            
            if ((string) tag == "name") {
                if (IsVirtualMachine(item)) {
                    return false;
                }
                
                if (!checkForPermissions) {
                    return true;
                }

	            if (Helper.HasRenameEnabled(GetItemTag(item) as Vmomi.ManagedEntity)) {

		            return true;
		        }
            }
            else if ((string)tag == "min"
                || (string)tag == "max"
                || (string)tag == "shares"
                || (string)tag == "sharesValue"
                || (string)tag == "type") {     
                if (!checkForPermissions) {
                    return true;
                }

                if (Helper.CheckPrivilegeOnEntity(GetItemTag(item) as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Resource.EditPool)) {
                    return true;
                }                    
            }

            return false;
        }

        protected override void OnBeforeInlineEditHint (object sender, BeforeInlineEditHintEventArgs e) {
            // Custom columns are left to the base class; only the built-in columns go through
            // CanRename.
            if(this.CustomColumn(e.Index))
            {
                base.OnBeforeInlineEditHint(sender,e);
                return;
            }
            // Cancels the hint without any privilege check; the real check runs in OnBeginEdit.
            e.Cancel = !CanRename(e.Item, e.Tag, false);
        }
        public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag) {
            // m_textBoxIndex identifies the column being edited, where the hint path uses e.Index.
            if(this.CustomColumn(this.m_textBoxIndex))
            {
                return base.OnBeginEdit(item,subItem,tag);
            }
            return CanRename(item, tag, true);
        }

        //use to actually change object's value
        public override bool OnEndEdit(ListViewItem item, string text, object tag) {

            // Always returns true. Failures, including the server rejecting the change, appear as
            // a message and set EscapeEdit. Custom columns are handed to the base class first.
            if(this.CustomColumn(this.m_textBoxIndex))
            {
                return base.OnEndEdit(item,text,tag);
            }
            try {
                ResourcePoolItemInfo itemInfo = (ResourcePoolItemInfo) item.Tag;

                // Renames go directly to the object rather than through UpdateConfig: a VM is
                // reconfigured with a spec that sets only Name, and a pool is sent UpdateConfig
                // with the name and no allocation.
                if ((string) tag == "name") {
                    // rename the object
                    if (IsVirtualMachine(item)) {
                        Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine) itemInfo.Tag;
                        Vmomi.Vm.ConfigSpec configSpec = Vmomi.Vm.ConfigSpec.NewInstance();
                        configSpec.Name = text;
                        vm.Reconfigure(configSpec);
                    }
                    else {
                        string name = text;
                        // An empty pool name is sent as null, which gives the pool no new name in
                        // the request.
                        if (name.Length == 0)
                            name = null;
                        Vmomi.ResourcePool rPool = (Vmomi.ResourcePool) itemInfo.Tag;
                        rPool.UpdateConfig(name, null);                        
                    }
                    return true;
                }

                // Both allocations are created fresh and only the edited field is set. Fields left
                // unset are not part of the request, so one edit changes one value.
                Vmomi.ResourceConfigSpec configSpec2 = Vmomi.ResourceConfigSpec.NewInstance();
                configSpec2.CpuAllocation = Vmomi.ResourceAllocationInfo.NewInstance();
                configSpec2.MemoryAllocation = Vmomi.ResourceAllocationInfo.NewInstance();

                if ((string) tag == "min") {
                    if (ResourceType == ResourceType.CPU) {
                        configSpec2.CpuAllocation.Reservation = Convert.ToInt32(text);
                    }
                    else if (ResourceType == ResourceType.Memory) {
                        // A VM's memory reservation may not exceed its configured memory. For
                        // example, with MemoryMB 1024, entering 2048 shows the message with the
                        // range 0 to 1024, cancels the edit and sends nothing.
                        if ((item != null) && (IsVirtualMachine (item))) {
                            Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine) ((ResourcePoolItemInfo) item.Tag).Tag;
                            long memSizeMax = vm.GetConfig().Hardware.MemoryMB;

                            if (Convert.ToInt32(text) > memSizeMax) {
                                DoDisplayMessage(String.Format(VpxClient.Common.Localization.Resource.GetString("vpxClient.ResAlloc.InvalidValue"), 0, memSizeMax));
                                EscapeEdit = true;
                                return true;
                            }
                        }  
                        configSpec2.MemoryAllocation.Reservation = Convert.ToInt32(text);
                    }
                }
                else if ((string) tag == "max") {
                    if (ResourceType == ResourceType.CPU) {
                        configSpec2.CpuAllocation.Limit = Convert.ToInt32(text);
                    }
                    else if (ResourceType == ResourceType.Memory) {
                        configSpec2.MemoryAllocation.Limit = Convert.ToInt32(text);
                    }
                }
                else if ((string) tag == "shares") {
                    // The shares-value cell (column 4) is enabled only when the chosen level is
                    // custom. In that case the number currently in that cell is sent together with
                    // the level; for other levels the server derives the number.
                    TextObject objectEx = GetObject(item.SubItems[4]) as TextObject;
                    if (text == ServerEnumsList.mSharesInfoLevels.Val(Vmomi.SharesInfo.Level.custom)) {
                        objectEx.Disabled = false;
                    }
                    else {
                        objectEx.Disabled = true;
                    }

                    if (ResourceType == ResourceType.CPU) {
                        configSpec2.CpuAllocation.Shares = Vmomi.SharesInfo.NewInstance();
                        // CsKey maps the localized level text back to its enum key.
                        configSpec2.CpuAllocation.Shares.Level_ = (Vmomi.SharesInfo.Level) ((uint) ServerEnumsList.mSharesInfoLevels.CsKey(text));
                        if (!objectEx.Disabled) {
                            SetSharesValue(configSpec2.CpuAllocation, objectEx.TextList[0]);
                        }
                    }
                    else if (ResourceType == ResourceType.Memory) {
                        configSpec2.MemoryAllocation.Shares = Vmomi.SharesInfo.NewInstance();
                        configSpec2.MemoryAllocation.Shares.Level_ = (Vmomi.SharesInfo.Level) ((uint) ServerEnumsList.mSharesInfoLevels.CsKey(text));
                        if (!objectEx.Disabled) {
                            SetSharesValue(configSpec2.MemoryAllocation, objectEx.TextList[0]);
                        }
                    }
                }
                else if ((string) tag == "sharesValue") {
                    // Editing the number alone keeps the level already cached from the last
                    // resourceConfig or summary update.
                    if (ResourceType == ResourceType.CPU) {
                        configSpec2.CpuAllocation.Shares = Vmomi.SharesInfo.NewInstance();
                        configSpec2.CpuAllocation.Shares.Shares = Convert.ToInt32(text);
                        configSpec2.CpuAllocation.Shares.Level_ = itemInfo.ResourceConfigSpec.CpuAllocation.Shares.Level_;
                    }
                    else if (ResourceType == ResourceType.Memory) {
                        configSpec2.MemoryAllocation.Shares = Vmomi.SharesInfo.NewInstance();
                        configSpec2.MemoryAllocation.Shares.Shares = Convert.ToInt32(text);
                        configSpec2.MemoryAllocation.Shares.Level_ = itemInfo.ResourceConfigSpec.MemoryAllocation.Shares.Level_;
                    }
                }
                else if ((string) tag == "type") {
                    if (ResourceType == ResourceType.CPU) {
                        // Converts the Yes or No text stored by ValidateValue into the
                        // expandable-reservation value.
                        configSpec2.CpuAllocation.ExpandableReservation = Helper.GetResourcePoolType(text);
                    }
                    else if (ResourceType == ResourceType.Memory) {
                        configSpec2.MemoryAllocation.ExpandableReservation = Helper.GetResourcePoolType(text);
                    }
                }

                // Sends the spec to the parent pool. The row itself is refreshed later, when the
                // property collector reports the change.
                UpdateConfig(item, configSpec2);

            }
            catch (Exception e) {
                DoDisplayMessage(e.Message);
                EscapeEdit = true;
            }

            return true;
        }

        /// <summary>
        /// Precedence for VMs is: pending question, red status, yellow status, template, powered
        /// on, suspended, then the plain icon. Pools show only their status colour.
        /// </summary>
        private int GetImageIndex(ListViewItem item)
        {
            RPVMImageIndex index;
            ResourcePoolItemInfo rpItemInfo = item.Tag as ResourcePoolItemInfo;

            if (IsVirtualMachine(item))
            {
                if (rpItemInfo.Question != null)
                {
                    index = RPVMImageIndex.VirtualMachineStuck;
                }
                else if (rpItemInfo.Status == Vmomi.ManagedEntity.Status.red)
                {
                    index = RPVMImageIndex.VirtualMachineRed;
                }
                else if (rpItemInfo.Status == Vmomi.ManagedEntity.Status.yellow)
                {
                    index = RPVMImageIndex.VirtualMachineYellow;
                }
                else if (rpItemInfo.IsTemplate)
                {
                    index = RPVMImageIndex.VirtualMachineTemplate;
                }
                else if (rpItemInfo.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
                {
                    index = RPVMImageIndex.VirtualMachineOn;
                }
                else if (rpItemInfo.PowerState == Vmomi.VirtualMachine.PowerState.suspended)
                {
                    index = RPVMImageIndex.VirtualMachineSuspended;
                }
                else
                {
                    index = RPVMImageIndex.VirtualMachine;
                }
            }
            else
            {
                if (rpItemInfo.Status == Vmomi.ManagedEntity.Status.red)
                {
                    index = RPVMImageIndex.ResourcePoolRed;
                }
                else if (rpItemInfo.Status == Vmomi.ManagedEntity.Status.yellow)
                {
                    index = RPVMImageIndex.ResourcePoolYellow;
                }
                else
                {
                    index = RPVMImageIndex.ResourcePool;
                }
            }
            return (int)index;
        }

        private void UpdateName(ListViewItem item, ResourcePoolItemInfo itemInfo) {
            // itemInfo.Style records whether the orphaned look has been applied. It keeps the
            // suffix from being appended twice when the runtime and name updates both arrive.
            if (itemInfo != null) {
                // The order is CRUCIAL:
                // regardless of VM state, if orphaned or disconnected, the
                // name should be shown as unavailable.
                if (itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.disconnected ||
                    itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned) {
                    
                    TextObject textObj = GetObject(item.SubItems[0]) as TextObject;

                    // need to check in case of Orphaned, as codepath may try to insert
                    // multiple times - once for Runtime and then for top level update.
                    if (itemInfo.Style != ItemStyle.Orphaned) {
                        if (itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned) {
                            // The localized orphaned suffix is added to the cached name only for
                            // orphaned VMs; disconnected VMs keep their name but still get the
                            // grey italic style.
                            textObj.TextList[0] += " "  + Resource.GetString("vpxClient.NavView.Orphaned");
                        }

                        item.SubItems[0].Text = textObj.TextList[0];
                        // The grey italic style marks the row as unavailable, and CanRename
                        // already blocks edits while the VM is not connected.
                        item.Font = new Font(item.Font, FontStyle.Italic);
                        item.ForeColor = SystemColors.GrayText;
                        itemInfo.Style = ItemStyle.Orphaned;
                    }
                }
                else if (itemInfo.Style == ItemStyle.Orphaned) {
                    // the VM is no longer disconnected nor orphaned, so reset the style.
                    item.Font = new Font(item.Font, item.Font.Style & ~FontStyle.Italic);
                    // Restores the list's own colour and removes the italic bit while keeping any
                    // other font style.
                    item.ForeColor = this.ForeColor;
                    itemInfo.Style = ItemStyle.Default;
                }
            }
        }

        private void UpdateNameImage(ListViewItem item) {
            TextObject nameObj = GetObject(item.SubItems[0]) as TextObject;
            int index = GetImageIndex(item);
            // Reassigns the image only when the index computed from the cached state differs from
            // the current one.
            if (nameObj.ImageIndex != index) {
                nameObj.ImageIndex = index;
            }
        }

        /// <summary>
        /// Dispatches on the property path of each change and updates the cells and cached state
        /// for that property only. AddSubItems replays the initial property set through this
        /// method, so first display and later updates share the same code.
        /// </summary>
        protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change) {
            string strProperty;
            TextObject listObj;

            ResourcePoolItemInfo itemInfo = item.Tag as ResourcePoolItemInfo;

            if (change.Name == VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name) {
                VpxDebug.Assert(change.Val is string);
                // A name change for a VM also re-applies the orphaned or disconnected styling,
                // because writing the name resets the cell text.
                UpdateTextSubitem(item, 0, change.Val as string);
                if (IsVirtualMachine(item)) {
                    UpdateName(item, itemInfo);
                }
            }
            else if (change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Runtime) {
                // Caches power state, connection state and any pending question. GetImageIndex,
                // CanRename and the edit checks read these cached values.
                Vmomi.Vm.RuntimeInfo info = change.Val as Vmomi.Vm.RuntimeInfo;
                itemInfo.PowerState = info.PowerState;
                itemInfo.ConnectionState = info.ConnectionState;
                itemInfo.Question = info.Question;
                UpdateName(item, itemInfo);
                UpdateNameImage(item);
            }
            else if (change.Name == VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.OverallStatus) {                
                // Status alone changes only the icon.
                itemInfo.Status = (Vmomi.ManagedEntity.Status) change.Val;
                UpdateNameImage(item);
            }
            else if ((change.Name == VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_) ||
                (change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig)) {       
                // Pools deliver their config inside the summary, which also supplies the runtime
                // info used by EditResourcePool. VMs deliver the config directly. Either way it is
                // cached on the row, because OnEndEdit and EditResourcePool read it later.
                Vmomi.ResourceConfigSpec rcs;
                if (change.Name == VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_) {
                    Vmomi.ResourcePool.Summary summary = change.Val as Vmomi.ResourcePool.Summary;
                    ((ResourcePoolItemInfo)item.Tag).RuntimeInfo = summary.Runtime;
                    rcs = summary.Config;                
                } else {
                    rcs = change.Val as Vmomi.ResourceConfigSpec;
                }

                ((ResourcePoolItemInfo)item.Tag).ResourceConfigSpec = rcs;

                Vmomi.ResourceAllocationInfo ra = GetThisResourceAllocation(rcs);

                // reservation
                if (ra.Reservation != null) {
                    // A missing reservation leaves the cell as it was.
                    strProperty = ra.Reservation.ToString();
                    if (item.SubItems[1].Text != strProperty) {
                        item.SubItems[1].Text = strProperty;
                    }
                }

                if (ra.Limit != null) {
                    strProperty = ra.Limit.ToString();
                    if (item.SubItems[2].Text != strProperty) {
                        item.SubItems[2].Text = strProperty;
                    }
                }
                else {
                    // A missing limit is stored as "-1", which DoDrawString and the editor show as
                    // Unlimited.
                    item.SubItems[2].Text = "-1";
                }

                //shares level
                if (ra.Shares != null) {
                    // The level list is searched for the server's level, and the cell changes only
                    // when the selected index differs.
                    listObj = GetObject(item.SubItems[3]) as TextObject;
                    string shareLevel =
                        ServerEnumsList.mSharesInfoLevels.Val(ra.Shares.Level_);
                    int index = Helper.IndexOf(listObj.TextList, shareLevel);
                    if (index != listObj.MultiLineIndex) {
                        listObj.MultiLineIndex = index;
                        item.SubItems[3].Text = shareLevel;
                    }

                    //shares value
                    listObj = GetObject(item.SubItems[4]) as TextObject;
                    // The number shown is either raw or derived. Custom levels and VMs whose
                    // multiplier is still -1 show the server's raw share count. Otherwise the
                    // number is computed from the level: for VMs with their CPU count or memory
                    // size, for pools with the fixed CPU or memory multiplier.
                    if (ra.Shares.Level_ == Vmomi.SharesInfo.Level.custom) {
                        strProperty = ra.Shares.Shares.ToString();
                    }
                    else if (IsVirtualMachine(item) && itemInfo.VmShareMultiplier == -1) {
                        strProperty = ra.Shares.Shares.ToString();
                    }
                    else {
                        int iv = -1;
                        if (IsVirtualMachine(item) && (itemInfo.VmShareMultiplier != -1)) {
                            if (ResourceType == ResourceType.CPU) {
                                iv = Helper.GetShareValue (Helper.ShareType.CPU, ra.Shares.Level_, itemInfo.VmShareMultiplier);
                            }
                            else if (ResourceType == ResourceType.Memory) {
                                iv = Helper.GetShareValue (Helper.ShareType.MEMORY, ra.Shares.Level_, itemInfo.VmShareMultiplier);
                            }
                        }
                        else {
                            if (ResourceType == ResourceType.CPU) {
                                iv = Helper.GetShareValue(Helper.ShareType.CPU, ra.Shares.Level_,
                                    Helper.CPU_SHARE_MULTIPLIER);

                            }
                            else if (ResourceType == ResourceType.Memory) {
                                iv = Helper.GetShareValue(Helper.ShareType.MEMORY, ra.Shares.Level_,
                                    Helper.MEMORY_SHARE_MULTIPLIER);
                            }
                        }
                            
                        // A computed value of -1 is shown as a blank cell, which GetSharesTotal
                        // and OnUpdate then skip.
                        if (iv != -1) {
                            strProperty = Convert.ToString(iv);
                        }
                        else {
                            strProperty = "";
                        }
                    }

                    // update it in the widget and the item
                    if (listObj.TextList[0] != strProperty) {
                        listObj.TextList[0] = strProperty;
                        item.SubItems[4].Text = strProperty;
                    }
                    // The value cell can be edited only for the custom level, matching the enable
                    // and disable logic in OnEndEdit.
                    if (ra.Shares.Level_ != Vmomi.SharesInfo.Level.custom) {
                        listObj.Disabled = true;
                    }
                    else {
                        listObj.Disabled = false;
                    }
                }
                else {
                    listObj =
                        GetObject(item.SubItems[3]) as TextObject;

                    // With no shares info, a blank entry is added to the level list if it is
                    // missing and then selected, so the level cell reads empty rather than a stale
                    // level.
                    int shareLevelEmptyIndex = Helper.IndexOf(listObj.TextList, "");
                    if (shareLevelEmptyIndex == -1) {
                        shareLevelEmptyIndex = listObj.TextList.Add("");
                    }
                    listObj.MultiLineIndex = shareLevelEmptyIndex;
                    item.SubItems[3].Text = listObj.TextList[shareLevelEmptyIndex];
                    
                    listObj =
                        GetObject(item.SubItems[4]) as TextObject;

                    listObj.TextList[0] = "";
                    item.SubItems[4].Text = "";
                    // The value cell is cleared but left enabled in this case.
                    listObj.Disabled = false;
                }


                // expandable
                if (!IsVirtualMachine(item)) {
                    // Only pools have an expandable reservation. VM rows keep the N/A cell set up
                    // in AddSubItems.
                    if (ra.ExpandableReservation != null) {
                        listObj = GetObject(item.SubItems[6]) as TextObject;
                        string resPoolType = Helper.GetResourcePoolType(ra);
                        int index = Helper.IndexOf(listObj.TextList, resPoolType);
                        if (index != listObj.MultiLineIndex) {
                            listObj.MultiLineIndex = index;
                            item.SubItems[6].Text = resPoolType;
                        }
                    }
                }
            }
            else if ((change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.NumCPU) ||
                (change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.MemoryMB)) {
                // NumCPU or MemoryMB becomes the VM's share multiplier. The displayed share value
                // is recomputed from the level text currently in column 3, using the same
                // -1-to-blank rule as the shares branch above.
                if (IsVirtualMachine(item)) {
                    // do not allow non-CPU or non-Memory changes for a VM (MEMORY, CPU)
                    VpxDebug.Assert((change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.NumCPU && ResourceType == ResourceType.CPU)
                        || (change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Hardware.MemoryMB && ResourceType == ResourceType.Memory));
                    itemInfo.VmShareMultiplier = (int) change.Val;
                    if (item.SubItems[4].Text != "") { // because a VM's share value can not be zero
                        Vmomi.SharesInfo.Level enumShareLevel = 
                            (Vmomi.SharesInfo.Level) ServerEnumsList.mSharesInfoLevels.CsKey(item.SubItems[3].Text);

                        int iv = -1;
                        if (ResourceType == ResourceType.CPU) {
                            iv = Helper.GetShareValue(Helper.ShareType.CPU, enumShareLevel, itemInfo.VmShareMultiplier);
                        }
                        else if (ResourceType == ResourceType.Memory) {
                            iv = Helper.GetShareValue(Helper.ShareType.MEMORY, enumShareLevel, itemInfo.VmShareMultiplier);
                        }

                        if (iv != -1) {
                            strProperty = Convert.ToString(iv);
                        }
                        else {
                            strProperty = "";
                        }

                        // update it in the widget and the item
                        listObj = GetObject(item.SubItems[4]) as TextObject;
                        if (listObj.TextList[0] != strProperty) {
                            listObj.TextList[0] = strProperty;
                            item.SubItems[4].Text = strProperty;
                        }
                        if (enumShareLevel != Vmomi.SharesInfo.Level.custom) {
                            listObj.Disabled = true;
                        }
                        else {
                            listObj.Disabled = false;
                        }
                    }
                }
            }

            // The base class sees every change, including ones handled above.
            base.UpdateItem(item, change);
        }

        /// <summary>
        /// Column layout: 0 name, 1 reservation, 2 limit, 3 shares level, 4 shares value, 5 share
        /// percentage, 6 expandable. The string tags set here are the ones CanRename, ValidateValue
        /// and OnEndEdit test. Returns false after logging if any step throws.
        /// </summary>
        public override bool AddSubItems(ListViewItem item, object obj) {
            StringCollection List;

            try {

                // name
                AddTextSubItem(item, "name", 0, "");

                // reservation
                AddNumericSubItem(item, "min", 1, "");

                // limit
                AddNumericSubItem(item, "max", 2, "");

                // share
                List = ServerEnumsList.mSharesInfoLevels.Values();
                // The shares level cell is a list of the localized level names, so UpdateItem can
                // select an entry by index.
                AddTextSubItem(item, List, 0, "shares", 3);

                // share value
                AddTextSubItem(item, "sharesValue", 4, "");
                // shares value percent
                AddTextSubItem(item, "sharesValuePct", 5, "");

                // expandable flag
                if (IsVirtualMachine(item)) {
                    // VMs have no expandable reservation, so column 6 shows N/A and is disabled.
                    TextObject objectEx = AddTextSubItem(item, "type", 6, Resource.GetString("vpxClient.NA"));
                    objectEx.Disabled = true;
                }
                else {
                    List = Helper.CreateResourcePoolTypeList();
                    AddTextSubItem(item, List, 1, "type", 6);
                }


                // update the item
                foreach (Vmomi.Core.PropertyCollector.Change change in (Vmomi.Core.PropertyCollector.ChangeArray) obj) {
                    // obj is the initial change set for the object; each change is applied as if
                    // it were an update.
                    UpdateItem(item, change);
                }

                return true;
            }
            catch (Exception e) {
                Log.Trace(e, "listerror");
            }

            return false;
        }

        private void UpdateConfig(ListViewItem item, Vmomi.ResourceConfigSpec spec) {
            // The edited row's object becomes the spec's Entity. The call goes to the listed
            // parent pool, m_managedObject, which must be a ResourcePool for the cast to succeed.
            ResourcePoolItemInfo itemInfo = (ResourcePoolItemInfo) item.Tag;
            spec.Entity = (Vmomi.ManagedEntity) itemInfo.Tag;
            Vmomi.ResourceConfigSpecArray specArray =  new Vmomi.ResourceConfigSpecArray();
            specArray.Append(spec);

            ((Vmomi.ResourcePool) m_managedObject).UpdateChildResourceConfiguration(specArray);
        }

        /// <summary>
        /// A null item means a new pool is created under the listed pool; otherwise the row's pool
        /// or VM is edited through ResPoolEditDlg. Any exception, from the server or the dialog, is
        /// shown in an error dialog.
        /// </summary>
        private void EditResourcePool(ListViewItem item) {
            try {
                Boolean canRename = true;
                Boolean showExpandable = true;

                Vmomi.ResourcePool rPool = null;

                ResPoolEditInfo resPoolInfo;
                Helper.InitResPoolEditInfo (out resPoolInfo);

                if (item != null)
                {
                    TextObject textObj = GetObject(item.SubItems[0]) as TextObject;
                    resPoolInfo.mName = textObj.TextList[0];
                    resPoolInfo.mCanEditName = Helper.CheckPrivilegeOnEntity(GetItemTag(item) as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Resource.RenamePool);

                    ResourcePoolItemInfo itemInfo = (ResourcePoolItemInfo) item.Tag;
                    resPoolInfo.mCpuResAlloc = itemInfo.ResourceConfigSpec.CpuAllocation;
                    resPoolInfo.mMemoryResAlloc = itemInfo.ResourceConfigSpec.MemoryAllocation;
                    resPoolInfo.mRuntimeInfo = itemInfo.RuntimeInfo;

                    // VMs cannot be renamed here and have no expandable reservation. The
                    // expandable settings are shown only when the VM is powered on.
                    if (IsVirtualMachine(item)) {
                        resPoolInfo.mCPUMinExpandable = false;
                        resPoolInfo.mMemoryMinExpandable = false;
                        canRename = false;
                        resPoolInfo.mCanEditName = false;
                        showExpandable = IsVMPoweredOn (item);
                    }
                    else {
                        rPool = (Vmomi.ResourcePool) GetItemTag(item);
                    }
                }

                Vmomi.ResourcePool.Summary summary = null;
                // The summary of the enclosing ResourceAllocationView, if any, is passed on to the
                // limit calculation; without such a view it is null.
                Control parentContainer = GetParentContainer(this);
                if (parentContainer != null) {
                    summary = ((ResourceAllocationView)parentContainer).Summary;
                }
				
                // Fills the dialog's ranges from the edited pool (null for VMs and new pools), the
                // parent pool and the summary.
                Helper.SetResPoolEditInfoLimits (rPool,
                    m_managedObject as Vmomi.ResourcePool, summary,
                    ref resPoolInfo, canRename, showExpandable);					

                if ((item != null) && (IsVirtualMachine (item))) {
                    // if object is a VM and user clicks on update
                    // we need to get a reasonable range to use
                    // for MemoryMin and MemoryMax in the ResPoolEdit dialog box
                    Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine) ((ResourcePoolItemInfo) item.Tag).Tag;
                    Vmomi.Vm.ConfigInfo vmConfigInfo = vm.GetConfig();
                    long memSizeMax = vmConfigInfo.Hardware.MemoryMB;

                    // Caps the memory reservation range at the VM's configured memory. For
                    // example, a range maximum of 4096 with MemoryMB 2048 becomes 2048.
                    if (resPoolInfo.mMinMemoryRangeMax > memSizeMax) {
                        resPoolInfo.mMinMemoryRangeMax = memSizeMax;
                    }
                    
                    // The dialog gets the VM's memory size and CPU count as share multipliers, the
                    // same values UpdateItem uses as VmShareMultiplier.
                    resPoolInfo.mShareMemoryMultiplier = vmConfigInfo.Hardware.MemoryMB;
                    resPoolInfo.mShareCpuMultiplier = vmConfigInfo.Hardware.NumCPU;
                }

                using (ResPoolEditDlg dlg = new ResPoolEditDlg(resPoolInfo)) {
                    dlg.CanRename = canRename;

                    if (dlg.ShowDialog() == DialogResult.OK) {
                        Vmomi.ResourceConfigSpec spec = Vmomi.ResourceConfigSpec.NewInstance();

                        spec.CpuAllocation = dlg.CPUResourceAllocation;
                        spec.MemoryAllocation = dlg.MemoryResourceAllocation;

                        // Create versus update. Pools are updated directly with the new name and
                        // spec. VMs go through UpdateConfig on the parent pool, since their name
                        // is not edited here.
                        if (item == null) {
                            ((Vmomi.ResourcePool) m_managedObject).
                                CreateResourcePool(dlg.ResourceName, spec);
                        }
                        else {
                            if (rPool != null) {
                                spec.Entity = rPool;
                                rPool.UpdateConfig(dlg.ResourceName, spec);
                            }
                            else {
                                UpdateConfig(item, spec);
                            }
                        }
                    }
                }
            }
            catch(Exception exc) {
                 Dialogs.ShowError(exc.Message, Resource.GetString("Common.Util.Error"));
            }
        }

        /// <summary>
        /// Pools get New, Edit, Remove and Rename; VMs get only Edit. Each type has its own click
        /// handler. The edit entry passes 2 for pools and 0 for VMs where the other entries pass
        /// their RPMenuItems value.
        /// </summary>
        public override void DoContextMenu(ListViewItem item, System.Drawing.Point pt) {      
            ContextMenuEx context = new ContextMenuEx();
          
            EventHandler handler = null;
            int ieditIndex=0;
            
            if(!IsVirtualMachine(item))
            {
                handler = new EventHandler(RPMenuOnClick);
                ieditIndex=2;
            } else {
                handler = new EventHandler(VMMenuOnClick);
                ieditIndex =0;
            }
            MenuItemEx item1;

            Object tag = ((VpxClient.ResourcePoolItemInfo)item.Tag).Tag;

            // Resource Pool only creation/editing/deletion/renameing (not for VMs)
            if(!IsVirtualMachine(item)) {
                // New is enabled only when the helper allows creating a pool inside the clicked
                // pool. Each entry stores the row in its Tag so the handler can find it.
                item1 = new MenuItemEx(Resource.GetString("vpxClient.ResourceAllocationList.NewResourcePool"),
                handler, (int) RPMenuItems.New);
                item1.Enabled = Helper.ShowNewResPoolCommandInResPool(tag as ManagedObject);
                item1.Tag = item;
                context.MenuItems.Add(item1);

                context.AddSeparator();
            }
            
            item1 = new MenuItemEx(Resource.GetString("vpxClient.ResourceAllocationList.EditSettings"),
                handler, ieditIndex);
            // Edit is disabled for VMs that are not connected, and must then also pass the
            // EditPool privilege check.
            if (IsVirtualMachine(item)) {
                item1.Enabled = IsVMConnected(item);
            }

            if (item1.Enabled)
			{
				item1.Enabled = Helper.CheckPrivilegeOnEntity(tag as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Resource.EditPool);
			}

            item1.Tag = item;
            context.MenuItems.Add(item1);

            // Resource Pool only creation/editing/deletion/renameing (not for VMs)
            if(!IsVirtualMachine(item)) {
                // remove and rename
                context.AddSeparator();

                item1 = new MenuItemEx(Resource.GetString("vpxClient.ResourceAllocationList.Remove"),
                    handler, (int) RPMenuItems.Remove);
                context.MenuItems.Add(item1);

                // Remove requires the DeletePool privilege on the clicked pool.
                item1.Enabled = Helper.CheckPrivilegeOnEntity(tag as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Resource.DeletePool);

                item1 = new MenuItemEx(Resource.GetString("vpxClient.ResourceAllocationList.Rename"),
                    handler, (int) RPMenuItems.Rename);
                context.MenuItems.Add(item1);

				// Rename is enabled only when a subitem column is selected, visible and editable,
				// its cell object is not disabled, and the user holds the RenamePool privilege.
				if((SubitemSelectionIndex==-1)
					||(ColumnHidden(this.SubitemSelectionIndex))
					||(!CanEdit(this.SubitemSelectionIndex)))
				{
                    item1.Enabled = false;
				} else {
                    ObjectEx objEx = GetObject (item.SubItems[SubitemSelectionIndex]);
                    if (objEx != null) {
                        if (objEx.Disabled != true) {
                            item1.Enabled = true;
                        }
                        else {
                            item1.Enabled = false;
                        }
                    }

                    if (item1.Enabled) {
                        item1.Enabled = Helper.CheckPrivilegeOnEntity(tag as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Resource.RenamePool);
                    }
				}
            }
            // PostInit runs on every entry after its Enabled state has been settled.
            foreach(MenuItemEx mitem in context.MenuItems) {
                mitem.PostInit();
            }

            // The incoming point is converted to client coordinates before the menu is shown.
            context.Show(this, Helper.PointToClient(this,new Point(pt.X, pt.Y)));
        }
        /// <summary>
        /// Menu for a click on empty space: New plus the base class's default entries.
        /// </summary>
        public override void DoDefaultContextMenu(Point pt) {            
            ContextMenuEx context = new ContextMenuEx();
          
            EventHandler handler = new EventHandler(MenuOnClickDefault);
            MenuItemEx item;
            item = new MenuItemEx(Resource.GetString("vpxClient.ResourceAllocationList.NewResourcePool"),
                handler, (int) RPMenuItems.New);
            
            // Whether New is enabled depends on the inventory node selected in the navigation
            // view, not on the listed pool.
            VmomiSupport.InventoryTreeNode node = ((NodeInfo) Common.Globals.TheNavView.SelectedNode.Tag).node;

            // New Resource Pool enable/disable
            if (item.Enabled) {
                if (node.ManagedObject is Vmomi.ClusterComputeResource) {
                    item.Enabled = Helper.ShowNewResPoolCommandInCluster(node.ManagedObject);
                }
                else if (node.ManagedObject is Vmomi.ResourcePool) {
                    item.Enabled = Helper.ShowNewResPoolCommandInResPool(node.ManagedObject);
                }
                else if (node.ManagedObject is Vmomi.ComputeResource || node.ManagedObject is Vmomi.HostSystem) {
                    Vmomi.HostSystem hostSys;
                    if (node.ManagedObject is Vmomi.ComputeResource) {
                        VmomiSupport.ComputeResourceNode crNode =
                            Common.Globals.Vmomi.Service.Inventory.GetNode(node.ManagedObject) as VmomiSupport.ComputeResourceNode;
                        hostSys = (Vmomi.HostSystem) crNode.HostSystemNode.ManagedObject;
                    } else {
                        hostSys = (Vmomi.HostSystem) node.ManagedObject;
                    }
                    
                    VmomiSupport.HostSystemNode
                        hostNode = Common.Globals.Vmomi.Service.Inventory.GetNode(hostSys) as VmomiSupport.HostSystemNode;
                            
                    item.Enabled = Helper.ShowNewResPoolCommandInHost(node.ManagedObject, hostNode);
                }
            }

            context.MenuItems.Add(item);
            item.PostInit();

            context.AddSeparator();
            // The default entries follow a separator. This menu shows at pt without the client
            // conversion DoContextMenu applies.
            AddDefaultContextMenu(context);

            context.Show(this, pt);
        }

        // Resource Pool only creation/editing/deletion/renameing (not for VMs)
        public void RPMenuOnClick(object sender, EventArgs e) {
            // Any exception from the chosen action is shown in an error dialog.
            try {
                MenuItemEx item = (MenuItemEx)sender;

                switch(item.Index)
                {        
                    // New goes to the shared resource-pool command with the clicked pool, not to
                    // the local dialog.
                    case (int)RPMenuItems.New:    // new resource menu item
                        Vmomi.ResourcePool rPool = 
                            GetItemTag((ListViewItem) item. Tag) as Vmomi.ResourcePool;
                        Common.UiCommands.ResourcePool.EditResourcePool(rPool, null, null);
                        break;

                    // Edit uses the local dialog for the row stored in the menu item's Tag.
                    case (int)RPMenuItems.Edit: //Edit resource menu item
                        EditResourcePool((ListViewItem) item.Tag);
                        break;

                    // Remove and Rename act on the current selection, not just the row that was
                    // clicked.
                    case (int)RPMenuItems.Remove:    // delete resource menu item
                        DoDelete();
                        break;

                    case (int)RPMenuItems.Rename:    // rename resource menu item
                        DoRename();
                        break;

                    default:      
                        break;
                }
            }
            catch(Exception exc) {
                 Dialogs.ShowError(exc.Message, Resource.GetString("Common.Util.Error"));
            }
        }

        // VMs
        public void VMMenuOnClick(object sender, EventArgs e) {
            // Only the Edit entry exists for VMs; any other index is ignored.
            try {
                MenuItemEx item = (MenuItemEx)sender;

                int index = item.Index;
                if (index == (int)VMMenuItems.Edit) {
                    EditResourcePool((ListViewItem) item.Tag);                    
                }
            }
            catch(Exception exc) {
                 Dialogs.ShowError(exc.Message, Resource.GetString("Common.Util.Error"));
            }
        }

        /// <summary>
        /// New from the empty-space menu creates a pool under the listed pool. EditResourcePool
        /// catches its own errors.
        /// </summary>
        public void MenuOnClickDefault(object sender, EventArgs e) {
            MenuItemEx item = (MenuItemEx)sender;
            int index = item.Index;

            switch(index)
            {
                case (int)RPMenuItems.New:    //New
                    EditResourcePool(null);
                    break;

                default:      
                    break;
            }
        }

        // Resource Pool only creation/editing/deletion/renameing (not for VMs)
        public override bool DoDelete() {
            // Only resource pools in the selection are destroyed; selected VMs are skipped.
            // Returns false when nothing is selected or no pool is among the selection.
            ArrayList selList = GetSelection();
            if (selList != null && selList.Count > 0) {
                ArrayList resPoolArray = new ArrayList();
                foreach (Vmomi.ManagedEntity mObj in selList) {
                    if (mObj is Vmomi.ResourcePool) {
                      resPoolArray.Add(mObj);
                    }
                }
                if (resPoolArray.Count > 0) {
                    return Helper.DestroyManagedEntity(resPoolArray);
                }
            }
            return false;
        }

        public override void DoItemDrag(object sender, ItemDragEventArgs e) {
            string suids = "";

            // The drag data is the selected objects' Suids joined by single spaces, for example "a
            // b" for two rows.
            foreach(ListViewItem item in SelectedItems) {
                if (suids.Length > 0) {
                    suids += " ";
                }
                Vmomi.ManagedEntity mObj = (Vmomi.ManagedEntity) ((ResourcePoolItemInfo) item.Tag).Tag;
                suids += mObj.Suid;
            }
            
            DoDragDrop(suids, DragDropEffects.Copy | DragDropEffects.Move);
        }

        //used to change displayed values.
        protected override void DoDrawString(Graphics g, string text, Rectangle rc, 
            ColumnStyle columnStyle, Color color, int index, ListViewItem item)
        {
            // A stored limit of "-1" in column 2 is drawn as Unlimited, while the cell text stays
            // "-1" for ValidateValue and OnEndEdit to parse.
            if (index == 2)
            {
                if (text == "-1") {
                      text = VpxClient.Common.Localization.Resource.GetString("vpxClient.Unlimited");
                }
            }
            base.DoDrawString(g, text, rc, columnStyle, color, index, item);
        }

        private int GetSharesTotal() {
            // Sums the shares-value column over all rows, skipping orphaned VMs and blank cells.
            int sharesTotal = 0;

            foreach (ListViewItem item in Items) {
                // Do not calculate the percentage of share
                // if the VM is in orphaned state
                ResourcePoolItemInfo itemInfo = item.Tag as ResourcePoolItemInfo;
                if (itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned) {
                    continue;
                }

                string strShareText = item.SubItems[4].Text;
                if (strShareText != string.Empty) {
                    sharesTotal += Convert.ToInt32(strShareText);
                }
            }

            return sharesTotal;
        }

        protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates) {
            // After the base class has applied the updates, each row's shares value is turned into
            // a percentage of the total. For example, 1000, 2000 and 1000 give 25, 50 and 25. The
            // int cast truncates, so a third shows as 33.
            base.OnUpdate(fUpdates);

            if (Items.Count > 0) {
                // calculate relative share percentages in the rp
                int sharesTotal = GetSharesTotal();
                // A zero total skips the pass and avoids dividing by zero. Orphaned or blank rows
                // keep whatever percentage they had.
                if (sharesTotal != 0) {
                    foreach (ListViewItem item in Items) {
                        // Do not calculate the percentage of share
                        // if the VM is in orphaned state
                        ResourcePoolItemInfo itemInfo = item.Tag as ResourcePoolItemInfo;
                        if (itemInfo.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned) {
                            continue;
                        }

                        string strShareText = item.SubItems[4].Text;
                        if (strShareText == string.Empty) {
                            continue;
                        }
                    
                        int sharesPct = Convert.ToInt32(strShareText);
                        sharesPct = (int) (((double) sharesPct / (double) sharesTotal) * 100.0);
                        TextObject shareObjEx = GetObject (item.SubItems[5]) as TextObject;
                        shareObjEx.TextList[0] = sharesPct.ToString();
                        item.SubItems[5].Text = shareObjEx.TextList[0];
                    }
                }
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Double-clicking navigates to the first selected row's object, after the base
            // handling.
            if (this.SelectedItems.Count > 0)
            {
                Globals.TheApp.NavigateTo(
                    ((ResourcePoolItemInfo) this.SelectedItems[0].Tag).Tag as ManagedObject);
            }
        }
    }
}
