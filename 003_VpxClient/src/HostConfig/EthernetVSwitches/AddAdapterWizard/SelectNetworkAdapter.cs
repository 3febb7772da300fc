/*
 * Shows a wizard page listing the host's physical network adapters that are either unclaimed or
 * bound to other virtual switches, and lets the user check some to add to a target switch. The
 * constructor stores the host data and a pristine clone of the switch specification. OnActivate
 * restores the working spec from that clone on every visit and builds the list once through Init.
 * Check-box clicks keep a name list and counter that gate the Next button. ValidateData calls
 * UpdateAdapters, which folds the checked devices into the spec's bridge, NIC order and port group
 * orders, then hands the name list to the parent wizard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using ColumnStyle = EvteTo.CustomControls.ColumnStyle;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches.AddAdapterWizard
{
	public class SelectNetworkAdapter : TocWzPage
	{
      private PanelEx mBackgroundPanel;
      private ListViewEx mAdapterList;
      private System.Windows.Forms.GroupBox mAdapterDetailsGroupBox;
      private System.Windows.Forms.Label mAdapterDriver;
      private System.Windows.Forms.Label staticDriver;
      private System.Windows.Forms.Label mAdapterMACAddress;
      private System.Windows.Forms.Label staticMACAddress;
      private System.Windows.Forms.Label mAdapterLocation;
      private System.Windows.Forms.Label staticLocation;
      private System.Windows.Forms.Label mAdapterDetails;
      private System.Windows.Forms.Label staticDetails;
      private ColumnHeaderEx mCheckColumnHeader;
      private ColumnHeaderEx mAdapterColumnHeader;
      private ColumnHeaderEx mSpeedColumnHeader;
      private ColumnHeaderEx mNetworksColumnHeader;
      private IContainer components;

      /// <summary>
      /// Parent wizard that receives Spec, NextEnabled, pNicArr, PgUpdates and Adapters from this
      /// page.
      /// </summary>
      private AddAdapterWizard mParent;
      private Vmomi.Host.NetworkSystem mNetworkSystem;
      private Vmomi.Host.VirtualSwitchArray mvSwitches;
      /// <summary>
      /// Switch receiving the new adapters; Init leaves it out of the list, and UpdateAdapters
      /// reads its port groups.
      /// </summary>
      private Vmomi.Host.VirtualSwitch mvSwitch;
      private Vmomi.Host.PhysicalNicArray mPhysicalNics;
      /// <summary>
      /// Filled by Init with every physical NIC whose Device matches no NIC of any switch.
      /// </summary>
      private ArrayList mUnclaimedAdapters;
      /// <summary>
      /// One SwitchAdapterList per switch on the host, filled in Init.
      /// </summary>
      private ArrayList mSwitchAdapters;
      /// <summary>
      /// Untouched clone taken in the constructor so each activation can start from the same spec.
      /// </summary>
      private Vmomi.Host.VirtualSwitch.Specification mSpecOriginal;
      /// <summary>
      /// Working spec shared with the parent; UpdateAdapters appends to it in place.
      /// </summary>
      private Vmomi.Host.VirtualSwitch.Specification mSpec;
      /// <summary>
      /// Moves up or down by one on each check-box click; Next is enabled only while it is above
      /// zero.
      /// </summary>
      private int mAdapterCount;
      /// <summary>
      /// Device names of checked rows, passed to the parent in ValidateData.
      /// </summary>
      private ArrayList mAdapters;

      /// <summary>
      /// Builds only the controls and leaves every wizard field null, so OnActivate and Init cannot
      /// run on a page made this way.
      /// </summary>
      public SelectNetworkAdapter()
         : base()
      {
         InitializeComponent();
      }

      public SelectNetworkAdapter(TocWizard parent, Vmomi.Host.NetworkSystem networkSystem,
            Vmomi.Host.VirtualSwitchArray vSwitches, Vmomi.Host.VirtualSwitch vSwitch,
            Vmomi.Host.PhysicalNicArray pnics, Vmomi.Host.VirtualSwitch.Specification spec)
         : base(parent)
      {
         InitializeComponent();
         // The cast throws InvalidCastException unless the parent is an AddAdapterWizard.
         mParent = (AddAdapterWizard)parent;
         mGroupDepth = 0;
         mTitle = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.SelectNetworkAdapter");
         mSubtitle = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.NicsSelected");
         mTocEntry = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.Adapter");

         mNetworkSystem = networkSystem;
         mvSwitches = vSwitches;
         mvSwitch = vSwitch;
         // The clone is taken before the live spec is stored, so later edits to mSpec never reach
         // mSpecOriginal.
         mSpecOriginal = spec.ValueClone() as Vmomi.Host.VirtualSwitch.Specification;
         mSpec = spec;
         mPhysicalNics = pnics;

         mSwitchAdapters = new ArrayList();
         mAdapters = new ArrayList();

         // The check column draws from a two-image strip; OnCheckBoxClicked treats image index 1
         // as checked and 0 as unchecked.
         mCheckColumnHeader.ColumnImage = (Bitmap)Resource.GetImage("buttons/checkboxes");
         mCheckColumnHeader.ColumnImageCount = 2;
         mCheckColumnHeader.ColumnStyle = ColumnStyle.DynamicImage;

         mAdapterColumnHeader.ColumnImage = (Bitmap)Resource.GetImage("hostConfig/vSwitch/iconNetworkAdapter");
         mAdapterColumnHeader.ColumnImageCount = 1;

         staticDetails.Text = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.SelectNetworkAdapterStaticText");
      }

      /// <summary>
      /// Pairs a virtual switch with its own list of physical NICs copied from the switch's Pnic
      /// array.
      /// </summary>
      public class SwitchAdapterList
      {
         protected Vmomi.Host.VirtualSwitch mVSwitch;
         protected ArrayList mAdapters;
         protected bool mbEdited;

         public Vmomi.Host.VirtualSwitch VSwitch
         {
            get { return mVSwitch; }
         }

         public ArrayList Adapters
         {
            get { return mAdapters; }
         }

         public bool Edited
         {
            get { return mbEdited; }
            set { mbEdited = value; }
         }

         public SwitchAdapterList(Vmomi.Host.VirtualSwitch vSwitch)
         {
            mbEdited = false;
            mVSwitch = vSwitch;
            mAdapters = new ArrayList();
         }
      }

       public override void OnActivate()
       {
          base.OnActivate();

          // Create a clone of the original specification and set it onto the Dialog.
          // This is necessary in case the user moves back, otherwise the code below causes
          // the commit operation to fail.
          mSpec = mSpecOriginal.ValueClone() as Vmomi.Host.VirtualSwitch.Specification;
          // UpdateAdapters appends to mSpec, so running it twice on one spec would list the same
          // devices twice; starting from a new clone avoids that on Back then Next.
          mParent.Spec = mSpec;

          // The list is built only on the first activation, so rows, their check states and
          // mAdapterCount all survive revisits.
          if (mAdapterList.Items.Count == 0) {
             Init();
          }

          if (mAdapterCount > 0) {
             mParent.NextEnabled = true;
          } else {
             mParent.NextEnabled = false;
          }
       }

      public override void AddSummaryItems(ListView list)
      {
         mSummaryOption = "";
         mSummaryValue = "";

         base.AddSummaryItems(list);
      }
      
      /// <summary>
      /// Splits the physical NICs into unclaimed ones and per-switch groups, then adds a category
      /// row for each non-empty group with one row per adapter beneath it.
      /// </summary>
      public void Init()
      {
         // Start with every NIC, then strike out each one that a switch already lists.
         mUnclaimedAdapters = new ArrayList();
         foreach(Vmomi.Host.PhysicalNic pnic in mPhysicalNics) {
            mUnclaimedAdapters.Add(pnic);
         }

         foreach(Vmomi.Host.VirtualSwitch switchItem in mvSwitches) {
            SwitchAdapterList switchAdapters = new SwitchAdapterList(switchItem);
            mSwitchAdapters.Add(switchAdapters);

            foreach(Vmomi.Host.PhysicalNic pnic in switchItem.Pnic) {
               switchAdapters.Adapters.Add(pnic);

               // Removing during foreach is done only just before break, so the enumerator is
               // never advanced after the list changes.
               foreach(Vmomi.Host.PhysicalNic unclaimedNic in mUnclaimedAdapters) {
                  if (unclaimedNic.Device.Equals(pnic.Device)) {
                     mUnclaimedAdapters.Remove(unclaimedNic);
                  break;
               }
            }
         }
         }

      // Add the adapters, grouped by vswitch name         
      String strLinkSpeed = "";
      // These locals are reused for every row in both groups; each row resets strLinkSpeed to the
      // down text before reading LinkSpeed.
      int linkSpeed = 0;
      bool fullDuplex = false;
      Vmomi.Host.PhysicalNic.LinkSpeedDuplex duplex = null;
      ListViewItem item = null;

      // The unclaimed category appears only when at least one NIC is left over.
      if (mUnclaimedAdapters.Count > 0)
      {
         ListViewItem node = mAdapterList.AddCategory(Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.UnclaimedAdapters"));
         // The unclaimed category carries a null tag, while switch categories carry their switch.
         mAdapterList.SetItemTag(node, null);
         VirtualInfrastructure.StringArray pnicKeys = new VirtualInfrastructure.StringArray();
         foreach(Vmomi.Host.PhysicalNic unclaimedNic in mUnclaimedAdapters)
         {
            pnicKeys.Append(unclaimedNic.Device);
         }
         // Network hints are fetched in one call per group over all its device names;
         // Util.GetNetworkHints then picks out each row's part.
         Vmomi.Host.PhysicalNic.NetworkHintArray network = mNetworkSystem.QueryNetworkHint(pnicKeys);

         foreach(Vmomi.Host.PhysicalNic unclaimedNic in mUnclaimedAdapters)
         {
            item = new ListViewItem();
            mAdapterList.SetItemTag(item, unclaimedNic);

            mAdapterList.AddSubItem(item, unclaimedNic.Device, 0);
            mAdapterList.SetItemTag(item, unclaimedNic);
            ImageObject imageObj = mAdapterList.AddImageSubItem(item, "", 0, 0);
            imageObj.CanToggle = true;
            imageObj.ImageClicked += new ImageClickedEventHandler(OnCheckBoxClicked);

            duplex = unclaimedNic.LinkSpeed;
            // With no LinkSpeed the row shows the down text; otherwise, for SpeedMb 1000 with
            // Duplex true, the full-duplex format string is filled with 1000.
            strLinkSpeed = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.down");

            if (duplex != null) {
               linkSpeed = duplex.SpeedMb;
               fullDuplex = duplex.Duplex;
               string type = fullDuplex ? Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.ParamsFull") : Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.ParamsHalf");
               strLinkSpeed = string.Format(type, linkSpeed);
            }
            mAdapterList.AddSubItem(item,strLinkSpeed,0);
            
            string strNetworkHints = Util.GetNetworkHints(unclaimedNic, network);
            mAdapterList.AddSubItem(item, strNetworkHints, 0);

            mAdapterList.Items.Add(item);
            // The row is attached under its category only after it has been added to Items.
            mAdapterList.SetParentItem(item,node);
         }
      }

      foreach(SwitchAdapterList switchAdapters in mSwitchAdapters)
      {
         // The target switch is skipped because its adapters are already bound to it.
         if (!mvSwitch.Equals(switchAdapters.VSwitch))
         {
            // Switches with no physical NICs get no category row.
            if (switchAdapters.VSwitch.Pnic.Count == 0) continue;
            ListViewItem node = mAdapterList.AddCategory(string.Format(Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.ParamsAdapters"), switchAdapters.VSwitch.Name));
            mAdapterList.SetItemTag(node, switchAdapters.VSwitch);
            VirtualInfrastructure.StringArray pnicKeys = new VirtualInfrastructure.StringArray();
            foreach(Vmomi.Host.PhysicalNic pnic in switchAdapters.Adapters)
            {
               pnicKeys.Append(pnic.Device);
            }
            Vmomi.Host.PhysicalNic.NetworkHintArray network = mNetworkSystem.QueryNetworkHint(pnicKeys);
            
            foreach(Vmomi.Host.PhysicalNic pnic in switchAdapters.Adapters)
           {
              item = new ListViewItem();
               mAdapterList.SetItemTag(item, pnic);

              // Check box is first
              ImageObject imageObj = mAdapterList.AddImageSubItem(item, "", 0, 0);
              imageObj.CanToggle = true;
              imageObj.ImageClicked += new ImageClickedEventHandler(OnCheckBoxClicked);

              // Device name next
              mAdapterList.AddSubItem(item,pnic.Device,0);

              duplex = pnic.LinkSpeed;
              strLinkSpeed = Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.down");

              if (duplex != null) {
                 linkSpeed = duplex.SpeedMb;
                 fullDuplex = duplex.Duplex;
                 string type = fullDuplex ? Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.ParamsFull") : Resource.GetString("AddAdapterWizard.SelectNetworkAdapter.ParamsHalf");
                 strLinkSpeed = string.Format(type, linkSpeed);
              }
              mAdapterList.AddSubItem(item,strLinkSpeed,0);

              string strNetworkHints = Util.GetNetworkHints(pnic, network);
              mAdapterList.AddSubItem(item, strNetworkHints, 0);

              mAdapterList.Items.Add(item);
              mAdapterList.SetParentItem(item,node);
           }
            }
         }
    }

    	/// <summary>
    	/// The sender's Row picks the list item and TagRow holds the PhysicalNic; the Contains
    	/// checks keep each name in mAdapters at most once.
    	/// </summary>
    	private void OnCheckBoxClicked(Object sender)
      {
         ObjectEx objectEx = (ObjectEx)sender;
         ListViewItem item = mAdapterList.Items[objectEx.Row];
         string pNicName = ((Vmomi.Host.PhysicalNic)objectEx.TagRow).Device;
         if (objectEx.ImageIndex == 1)
         {
            if (!mAdapters.Contains(pNicName)) mAdapters.Add(pNicName);
            mAdapterCount++;
         }
         else
         {           
            if (mAdapters.Contains(pNicName)) mAdapters.Remove(pNicName);
            mAdapterCount--;
         }

         if (mAdapterCount > 0) {
            mParent.NextEnabled = true;
         } else {
            mParent.NextEnabled = false;
         }
      }

      /// <summary>
      /// Collects the checked rows into the parent's pNicArr. For each selected device it extends
      /// the bridge, the active NIC order and the port group orders. If nothing is checked, it
      /// returns after clearing pNicArr and the queued port group specs and leaves mSpec untouched.
      /// </summary>
      public void UpdateAdapters()
      {
         try {
            // Both collections are emptied first, so repeated validation rebuilds them and never
            // accumulates stale entries.
            mParent.pNicArr.Clear();
            mParent.PgUpdates.Clear();
            ArrayList pnicNames = new ArrayList();
            foreach(ListViewItem listItem in mAdapterList.Items) {
               // ListViewEx keeps an ItemInfo in Tag; the PhysicalNic itself comes from
               // GetItemTag, and category rows are passed over.
               ItemInfo itemInfo = (ItemInfo) listItem.Tag;
               if (itemInfo != null) {
                  switch (itemInfo.Style) {
                     case ItemStyle.Normal:
                        if (Checked(listItem)) {
                           Vmomi.Host.PhysicalNic physicalNic = (Vmomi.Host.PhysicalNic)mAdapterList.GetItemTag(listItem);
                           pnicNames.Add(physicalNic.Device);
                           mParent.pNicArr.Append(physicalNic);
                        }
                        break;
                     case ItemStyle.Category:
                        continue;
                     default:
                        continue;
                  }
               }
            }

            if (pnicNames.Count == 0) {
               return;
            }

            // The new bond lists the spec's existing devices first, then each checked one; a
            // SimpleBridge on nicA plus checked nicB and nicC gives nicA, nicB, nicC.
            Vmomi.Host.VirtualSwitch.BondBridge bondBridge = Vmomi.Host.VirtualSwitch.BondBridge.NewInstance();
            // With no bridge in the spec, the bond holds only the newly checked devices.
            if (mSpec.Bridge != null) {
               if (mSpec.Bridge is Vmomi.Host.VirtualSwitch.SimpleBridge) {
                  bondBridge.NicDevice.Append(((Vmomi.Host.VirtualSwitch.SimpleBridge)mSpec.Bridge).NicDevice);
               } else {
                  foreach(string str in ((Vmomi.Host.VirtualSwitch.BondBridge)mSpec.Bridge).NicDevice) {
                     bondBridge.NicDevice.Append(str);
               }
            }
            }
            foreach(string newPnic in pnicNames) {
               bondBridge.NicDevice.Append(newPnic);

               // Update the vsSpec to account for this newly selected adapter
               // (Must update this or you'll lose it when you hit finish.)
               if (mSpec.Policy.NicTeaming.NicOrder == null) {
                  // A missing NIC order is created so the active list can be appended to.
                  mSpec.Policy.NicTeaming.NicOrder = Vmomi.Host.NetworkPolicy.NicOrderPolicy.NewInstance();
               }
               
               // If a newly added NIC is in the standby list, remove it first
               Vmomi.Host.NetworkPolicy.NicOrderPolicy nicOrder = mSpec.Policy.NicTeaming.NicOrder;
               VirtualInfrastructure.StringArray standbyNicArray = nicOrder.StandbyNic;
               if (standbyNicArray != null) {
                  // Only the first matching standby entry is removed, then the device goes to the
                  // end of the active list.
                  for (int i = 0; i < standbyNicArray.Count; i++) {
                     if (standbyNicArray[i] == newPnic) {
                        standbyNicArray.RemoveAt(i);
                        break;
                     }
                  }
               }
               mSpec.Policy.NicTeaming.NicOrder.ActiveNic.Append(newPnic);

               foreach(Vmomi.Host.PortGroup pg in mvSwitch.Portgroup) { // Note this is accessing the original VirtualSwitch to iterate the portgroups which is intentional
                  if (pg.Spec.Policy.NicTeaming != null && pg.Spec.Policy.NicTeaming.NicOrder != null) { // Only modify the portgroup if it already specified it's own NicOrder/Teaming policy
                     // Create a clone of the original PortGroup specification for the first new nic;
                     // the next ones are appended to that clone
                     Vmomi.Host.PortGroup.Specification pgSpec = (Vmomi.Host.PortGroup.Specification)(mParent.PgUpdates.Contains(pg.Spec.Name) ? mParent.PgUpdates[pg.Spec.Name] : pg.Spec.ValueClone());

                     // Append the selected nic info
                     pgSpec.Policy.NicTeaming.NicOrder.ActiveNic.Append(newPnic);

                     // Track updated portgroup specs.  This is required because we need to update all portgroups
                     // referencing the currently added nics.  We cannot simply update the currently selected
                     // portgroup, see bug 41140.
                     if (!mParent.PgUpdates.Contains(pgSpec.Name)) {
                        // Specs are keyed by port group name, which is how the lookup above finds
                        // them again.
                        mParent.PgUpdates.Add(pgSpec.Name, pgSpec);
                     }
                     else {
                        mParent.PgUpdates[pgSpec.Name] = pgSpec;
                     }
               }
            }
			}
            // The bridge is replaced only after every checked device has been processed.
            mSpec.Bridge = bondBridge;
         }
         catch(Exception ex) {
            // Any exception is shown in a dialog and swallowed, leaving whatever was already
            // appended to mSpec and PgUpdates.
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }
      
      /// <summary>
      /// Treats the first subitem as the check image and reports checked when its ImageIndex is
      /// above zero; any exception, such as a non-image subitem making the cast yield null, returns
      /// false.
      /// </summary>
      private bool Checked(ListViewItem item)
      {
         bool bCheck = false;
         try {
            object itemObj = mAdapterList.GetObject(item.SubItems[0]);
            ImageObject parmObj = itemObj as ImageObject;
            bCheck = parmObj.ImageIndex > 0;
         }
         catch (Exception) {
         }
         return bCheck;
      }

      /// <summary>
      /// Disposes the designer container when called from Dispose, then lets the base release the
      /// rest.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// UpdateAdapters must run before the name list is handed over; since it swallows its own
      /// errors, the returned result comes only from the base check.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         UpdateAdapters();
         mParent.Adapters = mAdapters;
         return base.ValidateData ();
      }

      #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpxClient.HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNetworkAdapter));
         this.mBackgroundPanel = new EvteTo.CustomControls.PanelEx();
         this.mAdapterList = new EvteTo.CustomControls.ListViewEx();
         this.mCheckColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mAdapterColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mSpeedColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mNetworksColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mAdapterDetailsGroupBox = new System.Windows.Forms.GroupBox();
         this.mAdapterDriver = new System.Windows.Forms.Label();
         this.staticDriver = new System.Windows.Forms.Label();
         this.mAdapterMACAddress = new System.Windows.Forms.Label();
         this.staticMACAddress = new System.Windows.Forms.Label();
         this.mAdapterLocation = new System.Windows.Forms.Label();
         this.staticLocation = new System.Windows.Forms.Label();
         this.mAdapterDetails = new System.Windows.Forms.Label();
         this.staticDetails = new System.Windows.Forms.Label();
         this.mBackgroundPanel.SuspendLayout();
         this.mAdapterDetailsGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mBackgroundPanel
         // 
         resources.ApplyResources(this.mBackgroundPanel, "mBackgroundPanel");
         this.mBackgroundPanel.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.mBackgroundPanel.Controls.Add(this.mAdapterList);
         this.mBackgroundPanel.Controls.Add(this.mAdapterDetailsGroupBox);
         this.mBackgroundPanel.Controls.Add(this.staticDetails);
         this.mBackgroundPanel.Name = "mBackgroundPanel";
         this.mBackgroundPanel.Side = System.Windows.Forms.Border3DSide.All;
         // 
         // mAdapterList
         // 
         this.mAdapterList.AntiAliasedText = false;
         this.mAdapterList.AutoResizeVertical = false;
         this.mAdapterList.AutoSizeLastCol = false;
         this.mAdapterList.BackColor = System.Drawing.Color.White;
         this.mAdapterList.CacheFilteredItems = false;
         this.mAdapterList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mAdapterList.CenterDraw = true;
         this.mAdapterList.CheckBoxes = true;
         this.mAdapterList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.mCheckColumnHeader,
                                                                                        this.mAdapterColumnHeader,
                                                                                        this.mSpeedColumnHeader,
                                                                                        this.mNetworksColumnHeader});
         this.mAdapterList.ColumnsEx.Add(this.mCheckColumnHeader);
         this.mAdapterList.ColumnsEx.Add(this.mAdapterColumnHeader);
         this.mAdapterList.ColumnsEx.Add(this.mSpeedColumnHeader);
         this.mAdapterList.ColumnsEx.Add(this.mNetworksColumnHeader);
         this.mAdapterList.DefaultFilterColumns = null;
         this.mAdapterList.DefaultImageColumn = 0;
         this.mAdapterList.DefaultShowFiltering = false;
         this.mAdapterList.DesignProp = true;
         this.mAdapterList.DisplayMessage = "";
         this.mAdapterList.DoubleBuffer = true;
         this.mAdapterList.DrawGrid = false;
         this.mAdapterList.EnableContextMenu = true;
         this.mAdapterList.EnableDelete = false;
         this.mAdapterList.EnableDrag = true;
         this.mAdapterList.EnableRename = true;
         this.mAdapterList.EnableSetRedraw = true;
         this.mAdapterList.EnableShowInView = false;
         this.mAdapterList.EnableShowInViewColor = false;
         this.mAdapterList.EnableSubitemSelection = false;
         this.mAdapterList.EndDrag = false;
         this.mAdapterList.EndTrack = false;
         this.mAdapterList.EscapeEdit = false;
         this.mAdapterList.FullRowSelect = true;
         this.mAdapterList.HeaderColumnsWidthProp = "";
         this.mAdapterList.HeaderControlHeight = 17;
         this.mAdapterList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.RaisedBtnStyle;
         this.mAdapterList.InitialExpandState = true;
         this.mAdapterList.InsertItems = false;
         this.mAdapterList.IntegralHeight = false;
         this.mAdapterList.ItemHeight = 17;
         this.mAdapterList.Loading = false;
         resources.ApplyResources(this.mAdapterList, "mAdapterList");
         this.mAdapterList.MaxLengthInlineEditing = 80;
         this.mAdapterList.Name = "mAdapterList";
         this.mAdapterList.RemovingItems = false;
         this.mAdapterList.SavePropWhenDestroyed = false;
         this.mAdapterList.SavePropWhenModified = true;
         this.mAdapterList.SortedColumnProp = "";
         this.mAdapterList.SubitemSelectionIndex = -1;
         this.mAdapterList.UseCompatibleStateImageBehavior = false;
         this.mAdapterList.UseHeaderFont = true;
         this.mAdapterList.View = System.Windows.Forms.View.Details;
         // 
         // mCheckColumnHeader
         // 
         resources.ApplyResources(this.mCheckColumnHeader, "mCheckColumnHeader");
         this.mCheckColumnHeader.CheckBoxImage = null;
         this.mCheckColumnHeader.CollapseExpandImage = null;
         this.mCheckColumnHeader.ColumnImage = null;
         this.mCheckColumnHeader.ColumnImageEx = null;
         this.mCheckColumnHeader.HeaderImage = null;
         this.mCheckColumnHeader.RadioButtonImage = null;
         // 
         // mAdapterColumnHeader
         // 
         resources.ApplyResources(this.mAdapterColumnHeader, "mAdapterColumnHeader");
         this.mAdapterColumnHeader.CheckBoxImage = null;
         this.mAdapterColumnHeader.CollapseExpandImage = null;
         this.mAdapterColumnHeader.ColumnImage = null;
         this.mAdapterColumnHeader.ColumnImageEx = null;
         this.mAdapterColumnHeader.HeaderImage = null;
         this.mAdapterColumnHeader.RadioButtonImage = null;
         // 
         // mSpeedColumnHeader
         // 
         resources.ApplyResources(this.mSpeedColumnHeader, "mSpeedColumnHeader");
         this.mSpeedColumnHeader.CheckBoxImage = null;
         this.mSpeedColumnHeader.CollapseExpandImage = null;
         this.mSpeedColumnHeader.ColumnImage = null;
         this.mSpeedColumnHeader.ColumnImageEx = null;
         this.mSpeedColumnHeader.HeaderImage = null;
         this.mSpeedColumnHeader.RadioButtonImage = null;
         // 
         // mNetworksColumnHeader
         // 
         resources.ApplyResources(this.mNetworksColumnHeader, "mNetworksColumnHeader");
         this.mNetworksColumnHeader.CheckBoxImage = null;
         this.mNetworksColumnHeader.CollapseExpandImage = null;
         this.mNetworksColumnHeader.ColumnImage = null;
         this.mNetworksColumnHeader.ColumnImageEx = null;
         this.mNetworksColumnHeader.HeaderImage = null;
         this.mNetworksColumnHeader.RadioButtonImage = null;
         // 
         // mAdapterDetailsGroupBox
         // 
         this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterDriver);
         this.mAdapterDetailsGroupBox.Controls.Add(this.staticDriver);
         this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterMACAddress);
         this.mAdapterDetailsGroupBox.Controls.Add(this.staticMACAddress);
         this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterLocation);
         this.mAdapterDetailsGroupBox.Controls.Add(this.staticLocation);
         this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterDetails);
         resources.ApplyResources(this.mAdapterDetailsGroupBox, "mAdapterDetailsGroupBox");
         this.mAdapterDetailsGroupBox.Name = "mAdapterDetailsGroupBox";
         this.mAdapterDetailsGroupBox.TabStop = false;
         // 
         // mAdapterDriver
         // 
         resources.ApplyResources(this.mAdapterDriver, "mAdapterDriver");
         this.mAdapterDriver.Name = "mAdapterDriver";
         // 
         // staticDriver
         // 
         resources.ApplyResources(this.staticDriver, "staticDriver");
         this.staticDriver.Name = "staticDriver";
         // 
         // mAdapterMACAddress
         // 
         resources.ApplyResources(this.mAdapterMACAddress, "mAdapterMACAddress");
         this.mAdapterMACAddress.Name = "mAdapterMACAddress";
         // 
         // staticMACAddress
         // 
         resources.ApplyResources(this.staticMACAddress, "staticMACAddress");
         this.staticMACAddress.Name = "staticMACAddress";
         // 
         // mAdapterLocation
         // 
         resources.ApplyResources(this.mAdapterLocation, "mAdapterLocation");
         this.mAdapterLocation.Name = "mAdapterLocation";
         // 
         // staticLocation
         // 
         resources.ApplyResources(this.staticLocation, "staticLocation");
         this.staticLocation.Name = "staticLocation";
         // 
         // mAdapterDetails
         // 
         resources.ApplyResources(this.mAdapterDetails, "mAdapterDetails");
         this.mAdapterDetails.Name = "mAdapterDetails";
         // 
         // staticDetails
         // 
         resources.ApplyResources(this.staticDetails, "staticDetails");
         this.staticDetails.Name = "staticDetails";
         // 
         // SelectNetworkAdapter
         // 
         this.Controls.Add(this.mBackgroundPanel);
         this.Name = "SelectNetworkAdapter";
         resources.ApplyResources(this, "$this");
         this.mBackgroundPanel.ResumeLayout(false);
         this.mAdapterDetailsGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
