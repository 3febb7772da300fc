/*
 * Lists a host's physical network adapters in a grouped list view. RefreshManagedObjectRelatedData
 * fetches the host's NetworkInfo from its network system and, when the host is connected, network
 * hints for every NIC, then calls RefreshPage. RefreshPage adds one row per NIC with its actual
 * and configured link speed, the vSwitch that uses it, the hints and wake-on-LAN support. Each row
 * is placed under a category node named after the NIC's PCI device. Errors in either step are
 * shown in an exception dialog rather than thrown.
 */
#region Using directives

using System;
using System.Collections;

using EvteTo.CustomControls;
using VirtualInfrastructure;
using VpxClientCommon.Util;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.EthernetVSwitches;

using Vmomi;
using Vmomi.Host;
using cs = global::System.ComponentModel;
using sd = global::System.Drawing;
using sw = global::System.Windows.Forms;

#endregion using directives

namespace VpxClient.HostConfig
{
   public class NetworkAdapters : HostConfigPage
   {
      private cs::IContainer components = null;
      private sw::Panel mTopPanel;
      private sw::Label staticTitle;
      private ListViewEx mAdaptersList;
      private ColumnHeaderEx mDeviceColumnHeader;
      private ColumnHeaderEx mSpeedColumnHeader;
      private ColumnHeaderEx mConfiguredColumnHeader;
      private ColumnHeaderEx mVSwitchColumnHeader;
      private ColumnHeaderEx mNetworksColumnHeader;
      /// <summary>
      /// Host network state read in RefreshManagedObjectRelatedData and used by RefreshPage, which
      /// needs it to be set before it runs.
      /// </summary>
      private NetworkInfo mNetworkInfo;
      private NetworkSystem mNetworkSystem;
      private ColumnHeaderEx mWakeOnLANSupported;
      /// <summary>
      /// Hints from the last query. They are replaced only while the host is connected, and
      /// RefreshPage reads them only under the same condition.
      /// </summary>
      private PhysicalNic.NetworkHintArray mNHints = null;

      public NetworkAdapters() : base()
      {
         this.InitializeComponent();

         // Set the column header text
         mNetworksColumnHeader.Text = Resource.GetString("NetworkHintText");

         // Set the column header images
         mDeviceColumnHeader.ColumnImage = (sd::Bitmap)Resource.GetImage("hostConfig/nic");
         mDeviceColumnHeader.ColumnImageCount = 1;

         mMinSize = (sd::Size)this.Size;
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         try
         {
            var hostSystem = (HostSystem)ManagedObject;
            var cfgManager = hostSystem.GetConfigManager();
            // Without a config manager the method returns here, which also skips the base refresh
            // at the end; the exception path below still reaches it.
            if (cfgManager == null) 
            {
               return;
            }

            mNetworkSystem = ((HostSystem)ManagedObject).GetConfigManager().NetworkSystem;

            // Get NetworkInfo from the currently selected HostSystem
            mNetworkInfo = mNetworkSystem.GetNetworkInfo();

            // Build an array of Strings containing one of the PhysicalNic Ids
            var nics = mNetworkInfo.Pnic;
            // Device names of every physical NIC, used as the query for network hints.
            StringArray nicArray = new StringArray();
            foreach (PhysicalNic nic in nics)
            {
               nicArray.Append(nic.Device);
            }

            // Get the network hints only when the host is connected
            if (IsHostConnected)
            {
               mNHints = mNetworkSystem.QueryNetworkHint(nicArray);
            }

            // Refresh the Page with the NetworkInfo
            RefreshPage();
         }

         catch(Exception e)
         {
            Dialogs.ShowException(e);
         }

         base.RefreshManagedObjectRelatedData();
      }


      protected override void CleanupManagedObjectRelatedData()
      {
         // Removes the rows added by RefreshPage before the base cleanup runs.
         mAdaptersList.Items.Clear();
         base.CleanupManagedObjectRelatedData();
      }

      /// <Summary>
      /// Fills the List with the data from the currently selected HostSystem
      /// </Summary>
      protected override void RefreshPage()
      {
         try
         {
            var hostSystem = (HostSystem)mManagedObject;
            HardwareInfo hardwareInfo = hostSystem.GetHardware();
            // Maps each PCI device id to its device name so that each NIC's Pci value can be
            // turned into a category label. Hashtable.Add throws on a repeated id, which ends the
            // refresh in the catch before any rows are added.
            Hashtable pciMap = new Hashtable(32);
            foreach (Vmomi.Host.PciDevice aPciDevice in hardwareInfo.PciDevice)
            {
               pciMap.Add(aPciDevice.Id, aPciDevice.DeviceName);
            }

            var pNics = mNetworkInfo.Pnic;
            var vsw = mNetworkInfo.Vswitch;
            // One category node per PCI device name, built fresh on each refresh.
            Hashtable categoryMap = new Hashtable(4);

            foreach (PhysicalNic pNic in pNics)
            {
               string nicId = pNic.Device;
               var pci = pNic.Pci;

               sw::ListViewItem item = null;

               // The device name is the row text, with image 0, and the PhysicalNic is kept as the
               // row's tag. The sub-items below must be added in column order: speed, configured
               // speed, vSwitch, hints, wake-on-LAN.
               item = mAdaptersList.AddItem(nicId, 0);
               mAdaptersList.SetItemTag(item, pNic);

               // Actual Link Speed
               var speed = pNic.LinkSpeed;
               // Without a reported link speed the adapter shows as down. Otherwise the megabit
               // value goes into the full- or half-duplex format; for example, 1000 with Duplex
               // true uses the full-duplex string.
               var val = Resource.GetString("HostConfig.NetworkAdapters.down");
               if (speed != null)
               {
                  var mb = speed.SpeedMb;
                  var duplex = speed.Duplex;

                  var valFormat = duplex ? "HostConfig.NetworkAdapters.ParamsFull" : "HostConfig.NetworkAdapters.ParamsHalf";

                  val = string.Format(Resource.GetString(valFormat), mb);
               }

               mAdaptersList.AddSubItem(item, val, 0);

               // Speed you want it to be If not undefined
               speed = pNic.Spec.LinkSpeed;
               // A NIC whose spec has no configured speed is shown with the Negotiate string.
               val = Resource.GetString("HostConfig.NetworkAdapters.Negotiate");
               if (speed != null)
               {
                  var mb = speed.SpeedMb;
                  var duplex = speed.Duplex;
                  var valFormat = duplex ? "HostConfig.NetworkAdapters.ParamsFull" : "HostConfig.NetworkAdapters.ParamsHalf";

                  val = string.Format(Resource.GetString(valFormat), mb);
               }
               mAdaptersList.AddSubItem(item, val, 0);

               // Associated vSwitch
               Vmomi.Host.PortGroupArray portgroups = null;
               string vSwitchName = AssociatedVSwitch(nicId, vsw, ref portgroups);
               mAdaptersList.AddSubItem(item, vSwitchName, 0);

               // Network connect Hints
               String networkHints = "";
               // Hints stay blank while the host is disconnected, even if mNHints still holds
               // results from an earlier connected refresh.
               if (IsHostConnected)
               {
                  networkHints = Util.GetNetworkHints(pNic, mNHints);
               }

               mAdaptersList.AddSubItem(item, networkHints, 0);

               //WakeOn Lan
               String wake_on_lan;
               if (pNic.WakeOnLanSupported)
               {
                  wake_on_lan = Resource.GetString("Common.Label.Yes");
               }
               else
               {
                  wake_on_lan = Resource.GetString("Common.Label.No");
               }
               mAdaptersList.AddSubItem(item, wake_on_lan, 0);

               // show the network adapter
               mAdaptersList.Items.Add(item);

               // group network adapters based on their pci address.
               // Create a category if this pci address has not been seen
               // before. Else add this nic to corresponding category node
               string name = (string)pciMap[pNic.Pci];
               sw::ListViewItem cateItem;
               // NICs whose PCI ids map to the same device name share one category. The first NIC
               // with a new name creates the node, and later ones reuse it from categoryMap, so
               // two NICs reporting the same device name end up under one heading.
               if (categoryMap.Contains(name))
               {
                  cateItem = (sw::ListViewItem)categoryMap[name];
               }
               else
               {
                  cateItem = mAdaptersList.AddCategory(name);
                  categoryMap.Add(name, cateItem);
               }
               mAdaptersList.SetParentItem(item, cateItem, true);
            }
         }

         catch(Exception e)
         {
            Dialogs.ShowException(e);
         }
      } // end method RefreshPage()

      // Iterate over the virtualNics to find the vSwitch associated with the given nic
      public String AssociatedVSwitch(String nicId, Vmomi.Host.VirtualSwitchArray vSwitches, ref Vmomi.Host.PortGroupArray portGroups)
      {
         // Scans each vSwitch's physical NICs for a device name equal to nicId and returns the
         // first match's name, setting portGroups to that vSwitch's port groups. With no match it
         // returns the localized None string and leaves portGroups as passed in, so a NIC attached
         // to no vSwitch shows None in the vSwitch column.
         foreach (Vmomi.Host.VirtualSwitch vSwitch in vSwitches)
         {
            var pNicNames = vSwitch.Pnic;
            foreach (Vmomi.Host.PhysicalNic pNic in pNicNames)
            {
               // String.Equals here compares device names ordinally and case-sensitively.
               if (pNic.Device.Equals(nicId))
               {
                  portGroups = vSwitch.Portgroup;
                  return vSwitch.Name;
               }
            }
         }
         // no vSwitch found
         return Resource.GetString("HostConfig.NetworkAdapters.None");
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
          cs.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkAdapters));
         this.mTopPanel = new System.Windows.Forms.Panel();
         this.mAdaptersList = new EvteTo.CustomControls.ListViewEx();
         this.mDeviceColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mSpeedColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mConfiguredColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mVSwitchColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mNetworksColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mWakeOnLANSupported = new EvteTo.CustomControls.ColumnHeaderEx();
         this.staticTitle = new System.Windows.Forms.Label();
         this.mTopPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mTopPanel
         // 
         this.mTopPanel.BackColor = System.Drawing.Color.White;
         this.mTopPanel.Controls.Add(this.mAdaptersList);
         this.mTopPanel.Controls.Add(staticTitle);
          resources.ApplyResources(this.mTopPanel, "mTopPanel");
         this.mTopPanel.Name = "mTopPanel";
         // 
         // mAdaptersList
         // 
         this.mAdaptersList.AntiAliasedText = false;
         this.mAdaptersList.AutoResizeVertical = false;
         this.mAdaptersList.AutoSizeLastCol = false;
         this.mAdaptersList.BackColor = System.Drawing.Color.White;
         this.mAdaptersList.CacheFilteredItems = false;
         this.mAdaptersList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mAdaptersList.CenterDraw = true;
         this.mAdaptersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ((System.Windows.Forms.ColumnHeader)(this.mDeviceColumnHeader)), ((System.Windows.Forms.ColumnHeader)(this.mSpeedColumnHeader)), ((System.Windows.Forms.ColumnHeader)(this.mConfiguredColumnHeader)), ((System.Windows.Forms.ColumnHeader)(this.mVSwitchColumnHeader)), ((System.Windows.Forms.ColumnHeader)(this.mNetworksColumnHeader)), this.mWakeOnLANSupported });
         this.mAdaptersList.ColumnsEx.Add(this.mDeviceColumnHeader);
         this.mAdaptersList.ColumnsEx.Add(this.mSpeedColumnHeader);
         this.mAdaptersList.ColumnsEx.Add(this.mConfiguredColumnHeader);
         this.mAdaptersList.ColumnsEx.Add(this.mVSwitchColumnHeader);
         this.mAdaptersList.ColumnsEx.Add(this.mNetworksColumnHeader);
         this.mAdaptersList.ColumnsEx.Add(this.mWakeOnLANSupported);
         this.mAdaptersList.DefaultFilterColumns = null;
         this.mAdaptersList.DefaultImageColumn = 0;
         this.mAdaptersList.DefaultShowFiltering = false;
         this.mAdaptersList.DesignProp = true;
         this.mAdaptersList.DisplayMessage = "";
          resources.ApplyResources(this.mAdaptersList, "mAdaptersList");
         this.mAdaptersList.DoubleBuffer = true;
         this.mAdaptersList.DrawGrid = false;
         this.mAdaptersList.EnableContextMenu = true;
         this.mAdaptersList.EnableDelete = false;
         this.mAdaptersList.EnableDrag = true;
         this.mAdaptersList.EnableRename = true;
         this.mAdaptersList.EnableSetRedraw = true;
         this.mAdaptersList.EnableShowInView = false;
         this.mAdaptersList.EnableShowInViewColor = false;
         this.mAdaptersList.EnableSubitemSelection = false;
         this.mAdaptersList.EndDrag = false;
         this.mAdaptersList.EndTrack = false;
         this.mAdaptersList.EscapeEdit = false;
         this.mAdaptersList.FullRowSelect = true;
         this.mAdaptersList.HeaderColumnsWidthProp = "";
         this.mAdaptersList.HeaderControlHeight = 17;
         this.mAdaptersList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.None;
         this.mAdaptersList.InitialExpandState = true;
         this.mAdaptersList.InsertItems = false;
         this.mAdaptersList.IntegralHeight = false;
         this.mAdaptersList.ItemHeight = 17;
         this.mAdaptersList.Loading = false;
         this.mAdaptersList.MaxLengthInlineEditing = 80;
         this.mAdaptersList.Name = "mAdaptersList";
         this.mAdaptersList.RemovingItems = false;
         this.mAdaptersList.SavePropWhenDestroyed = false;
         this.mAdaptersList.SavePropWhenModified = true;
         this.mAdaptersList.SortedColumnProp = "";
         this.mAdaptersList.SubitemSelectionIndex = -1;
         this.mAdaptersList.UseCompatibleStateImageBehavior = false;
         this.mAdaptersList.UseHeaderFont = true;
         this.mAdaptersList.View = System.Windows.Forms.View.Details;
         // 
         // mDeviceColumnHeader
         // 
          resources.ApplyResources(this.mDeviceColumnHeader, "mDeviceColumnHeader");
         this.mDeviceColumnHeader.CollapseExpandImage = null;
         this.mDeviceColumnHeader.ColumnImage = null;
         this.mDeviceColumnHeader.ColumnImageEx = null;
         this.mDeviceColumnHeader.HeaderImage = null;
         // 
         // mSpeedColumnHeader
         // 
          resources.ApplyResources(this.mSpeedColumnHeader, "mSpeedColumnHeader");
         this.mSpeedColumnHeader.CollapseExpandImage = null;
         this.mSpeedColumnHeader.ColumnImage = null;
         this.mSpeedColumnHeader.ColumnImageEx = null;
         this.mSpeedColumnHeader.HeaderImage = null;
         // 
         // mConfiguredColumnHeader
         // 
          resources.ApplyResources(this.mConfiguredColumnHeader, "mConfiguredColumnHeader");
         this.mConfiguredColumnHeader.CollapseExpandImage = null;
         this.mConfiguredColumnHeader.ColumnImage = null;
         this.mConfiguredColumnHeader.ColumnImageEx = null;
         this.mConfiguredColumnHeader.HeaderImage = null;
         // 
         // mVSwitchColumnHeader
         // 
          resources.ApplyResources(this.mVSwitchColumnHeader, "mVSwitchColumnHeader");
         this.mVSwitchColumnHeader.CollapseExpandImage = null;
         this.mVSwitchColumnHeader.ColumnImage = null;
         this.mVSwitchColumnHeader.ColumnImageEx = null;
         this.mVSwitchColumnHeader.HeaderImage = null;
         // 
         // mNetworksColumnHeader
         // 
          resources.ApplyResources(this.mNetworksColumnHeader, "mNetworksColumnHeader");
         this.mNetworksColumnHeader.CollapseExpandImage = null;
         this.mNetworksColumnHeader.ColumnImage = null;
         this.mNetworksColumnHeader.ColumnImageEx = null;
         this.mNetworksColumnHeader.HeaderImage = null;
         // 
         // mWakeOnLANSupported
         // 
          resources.ApplyResources(this.mWakeOnLANSupported, "mWakeOnLANSupported");
         this.mWakeOnLANSupported.CollapseExpandImage = null;
         this.mWakeOnLANSupported.ColumnImage = null;
         this.mWakeOnLANSupported.ColumnImageEx = null;
         this.mWakeOnLANSupported.HeaderImage = null;
         // 
         // staticTitle
         // 
          resources.ApplyResources(this.staticTitle, "staticTitle");
         this.staticTitle.Name = "staticTitle";
         // 
         // NetworkAdapters
         // 
         this.Controls.Add(this.mTopPanel);
          resources.ApplyResources(this, "$this");
             this.Name = "NetworkAdapters";
         this.mTopPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion Component Designer generated code
   } // end class NetworkAdapters
} // end namespace VpxClient.HostConfig
