/*
 * Keeps one set of objects to map and draws it on the map chosen in a combo box. The set is filled
 * from the tab's object (RefreshManagedObjectRelatedData) or from the Maps view's tree
 * (InitManager), and AddRemoveEntity then applies checked or unchecked nodes. SelectMap creates
 * each kind of map the first time it is chosen and caches it in mMaps. It shows that map, hides
 * the others and redraws the chosen one from a copy of the set. The mPopulating flag stops the
 * combo and check box handlers from calling SelectMap while code changes the chooser. Any failure
 * is logged and shown in a label placed over the map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;
using VmomiSupport;
using VpxClientCommon;
using VpxClient.Common.Localization;

namespace VpxClient.Maps
{
   /// <summary>
   /// The Maps tab, and the map area of the Maps view: it keeps the objects to map (an
   /// ObjectSetEnumerator filled from the page's object, or from the objects checked in the Maps
   /// view's tree) and shows them on the map chosen above it: host resources, virtual machine
   /// resources, VMotion resources (for a virtual machine) or a custom map of the connections
   /// ticked beside the chooser.
   /// </summary>
   public class GraphManagerView : ViewData
   {
      #region Map kinds

      /// <summary>
      /// Keys mMaps. HostResources is the default and the fallback branch in NewMap.
      /// </summary>
      private enum MapKind
      {
         HostResources,
         VMResources,
         VMotionResources,
         Custom
      }

      /// <summary>An entry of the map chooser.</summary>
      private class MapItem
      {
         public MapKind Kind;
         public string Title;

         public MapItem(MapKind kind, string title)
         {
            Kind = kind;
            Title = title;
         }

         public override string ToString()
         {
            return Title;
         }
      }

      #endregion

      #region Fields

      /// <summary>
      /// The only source of objects for every map. Each SelectMap copies its MapEntities.
      /// </summary>
      private ObjectSetEnumerator mObjectSet = new ObjectSetEnumerator();
      /// <summary>
      /// One view per kind, created on first use and then kept as a child control, so switching
      /// back reuses it.
      /// </summary>
      private Dictionary<MapKind, InventoryMapView> mMaps = new Dictionary<MapKind, InventoryMapView>();
      private InventoryMapView mCurrentMap;
      /// <summary>
      /// SelectMap sets this before it tries to create the map, so a failed kind is still what
      /// RefreshCurrentMap retries.
      /// </summary>
      private MapKind mCurrentKind = MapKind.HostResources;

      private Panel mChooserPanel;
      private Label mMapLabel;
      private ComboBox mMapCombo;
      private FlowLayoutPanel mConnectionsPanel;
      private CheckBox mHostToVM;
      private CheckBox mHostToDatastore;
      private CheckBox mHostToNetwork;
      private CheckBox mVMtoDatastore;
      private CheckBox mVMtoNetwork;
      private CheckBox mShowAllHosts;
      private CheckBox mShowAllVMs;
      private Label mMessageLabel;
      /// <summary>
      /// True while code fills the chooser or sets its selection. The handlers then skip SelectMap.
      /// </summary>
      private bool mPopulating;

      #endregion

      #region Constructor

      public GraphManagerView()
      {
         InitializeComponent();
         // The VMotion entry is left out until a virtual machine becomes the tab's object.
         PopulateChooser(false);
      }

      /// <summary>
      /// The boxes share one handler. The flow panel puts them left to right in the order they are
      /// created.
      /// </summary>
      private CheckBox NewConnectionBox(string name, string key)
      {
         CheckBox box = new CheckBox();
         box.Name = name;
         box.Text = Resource.GetString(key);
         box.AutoSize = true;
         box.CheckedChanged += new EventHandler(mConnection_CheckedChanged);
         mConnectionsPanel.Controls.Add(box);
         return box;
      }

      /// <summary>
      /// The connections panel's width is set after layout as the view's 600 minus its left of 270,
      /// which gives 330. Its right anchor then stretches it with the view.
      /// </summary>
      private void InitializeComponent()
      {
         this.mChooserPanel = new Panel();
         this.mMapLabel = new Label();
         this.mMapCombo = new ComboBox();
         this.mConnectionsPanel = new FlowLayoutPanel();
         this.mMessageLabel = new Label();
         this.SuspendLayout();

         this.mMapLabel.Name = "mMapLabel";
         this.mMapLabel.Text = Resource.GetString("Maps.GraphManagerView.MapLabel");
         this.mMapLabel.AutoSize = true;
         this.mMapLabel.Location = new Point(6, 9);

         this.mMapCombo.Name = "mMapCombo";
         this.mMapCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mMapCombo.Location = new Point(60, 5);
         this.mMapCombo.Width = 200;
         this.mMapCombo.SelectedIndexChanged += new EventHandler(mMapCombo_SelectedIndexChanged);

         this.mConnectionsPanel.Name = "mConnectionsPanel";
         this.mConnectionsPanel.Location = new Point(270, 3);
         this.mConnectionsPanel.Height = 26;
         this.mConnectionsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mConnectionsPanel.WrapContents = false;
         this.mConnectionsPanel.Visible = false;
         mHostToVM = NewConnectionBox("mHostToVM", "Maps.GraphManagerView.HostToVM");
         mHostToDatastore = NewConnectionBox("mHostToDatastore", "Maps.GraphManagerView.HostToDatastore");
         mHostToNetwork = NewConnectionBox("mHostToNetwork", "Maps.GraphManagerView.HostToNetwork");
         mVMtoDatastore = NewConnectionBox("mVMtoDatastore", "Maps.GraphManagerView.VMToDatastore");
         mVMtoNetwork = NewConnectionBox("mVMtoNetwork", "Maps.GraphManagerView.VMToNetwork");
         mShowAllHosts = NewConnectionBox("mShowAllHosts", "Maps.GraphManagerView.ShowAllHosts");
         mShowAllVMs = NewConnectionBox("mShowAllVMs", "Maps.GraphManagerView.ShowAllVMs");

         this.mChooserPanel.Name = "mChooserPanel";
         this.mChooserPanel.Dock = DockStyle.Top;
         this.mChooserPanel.Height = 32;
         this.mChooserPanel.Controls.Add(this.mMapLabel);
         this.mChooserPanel.Controls.Add(this.mMapCombo);
         this.mChooserPanel.Controls.Add(this.mConnectionsPanel);

         this.mMessageLabel.Name = "mMessageLabel";
         this.mMessageLabel.Dock = DockStyle.Fill;
         this.mMessageLabel.TextAlign = ContentAlignment.MiddleCenter;
         this.mMessageLabel.Visible = false;

         this.BackColor = Color.White;
         this.Controls.Add(this.mMessageLabel);
         this.Controls.Add(this.mChooserPanel);
         this.Name = "GraphManagerView";
         this.Size = new Size(600, 400);
         this.ResumeLayout(false);
         this.mConnectionsPanel.Width = this.Width - this.mConnectionsPanel.Left;
      }

      #endregion

      #region Properties

      /// <summary>The map shown, or null before one is.</summary>
      public InventoryMapView CurrentMap
      {
         get { return mCurrentMap; }
         set { mCurrentMap = value; }
      }

      /// <summary>The objects to map and what the map knows of each.</summary>
      public Dictionary<ManagedObject, MapEntityInfo> MapEntities
      {
         get { return mObjectSet.MapEntities; }
      }

      #endregion

      #region Objects to map

      /// <summary>The tab's object: the objects below it (or the virtual machine) are mapped.</summary>
      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         // With no service the node is null, so the set is cleared and left empty, but a map is
         // still selected.
         InventoryTreeNode node = VIService == null ? null : VIService.Inventory.GetNode(mManagedObject as ManagedEntity);
         bool isVM = mManagedObject is VirtualMachine;
         // The chooser is rebuilt for each object so that the VMotion entry appears only for a
         // virtual machine.
         PopulateChooser(isVM);
         try
         {
            mObjectSet.Service = VIService;
            mObjectSet.ShowVMsForClusteredHost = true;
            // Clearing first drops the objects of the previous tab object.
            mObjectSet.Clear();
            if (node != null)
            {
               mObjectSet.AddRemoveEntity(node, true);
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
            ShowMessage(e.Message);
            // Skipping SelectMap leaves the error message showing.
            return;
         }
         // A virtual machine opens on its VMotion map. Any other object opens on host resources.
         SelectMap(isVM ? MapKind.VMotionResources : MapKind.HostResources);
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         base.CleanupManagedObjectRelatedData();
         mObjectSet.Clear();
         if (mCurrentMap != null)
         {
            mCurrentMap.ClearGraph();
         }
      }

      /// <summary>Maps the objects checked in the Maps view's tree, and what is below them.</summary>
      public void InitManager(ManagedObjectArray managedObjects)
      {
         PopulateChooser(false);
         try
         {
            mObjectSet.Service = VIService;
            mObjectSet.ShowVMsForClusteredHost = true;
            mObjectSet.Clear();
            // Used as a set, so an object listed twice in the array becomes one key.
            Dictionary<ManagedObject, bool> mos = new Dictionary<ManagedObject, bool>();
            if (managedObjects != null)
            {
               foreach (ManagedObject mo in managedObjects)
               {
                  mos[mo] = true;
               }
            }
            mObjectSet.AddRemoveEntities(mos);
         }
         catch (Exception e)
         {
            Log.Trace(e);
            ShowMessage(e.Message);
            return;
         }
         // This chooser has no VMotion entry, and that map needs the tab's virtual machine, so
         // VMotion falls back to host resources. Any other kind is kept, so a custom map stays
         // custom.
         SelectMap(mCurrentKind == MapKind.VMotionResources ? MapKind.HostResources : mCurrentKind);
      }

      /// <summary>
      /// A node checked or unchecked in the Maps view's tree: its objects join or leave the map.
      /// Under a checked node they are on the map already, and stay there.
      /// </summary>
      public void AddRemoveEntity(InventoryTreeNode node, bool add, bool hasAncestorChecked)
      {
         // A node under a checked ancestor is already mapped through that ancestor, so nothing
         // changes.
         if (hasAncestorChecked || node == null)
         {
            return;
         }
         try
         {
            mObjectSet.Service = VIService;
            // The delta returned here holds only the objects whose membership changed, and only
            // these reach the map.
            Dictionary<ManagedObject, MapEntityInfo> delta = mObjectSet.AddRemoveEntity(node, add);
            if (mCurrentMap == null)
            {
               // The set is updated anyway, so the next SelectMap draws the change.
               return;
            }
            if (add)
            {
               // AddNodes receives a copy of the delta rather than the delta itself.
               mCurrentMap.AddNodes(new Dictionary<ManagedObject, MapEntityInfo>(delta));
            }
            else
            {
               mCurrentMap.RemoveNodes(delta);
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
            ShowMessage(e.Message);
         }
      }

      /// <summary>Draws the current map again from the objects to map.</summary>
      public void RefreshCurrentMap()
      {
         SelectMap(mCurrentKind);
      }

      #endregion

      #region Maps

      /// <summary>
      /// Always lists host resources, virtual machine resources and custom, with VMotion inserted
      /// third only when forVM is true.
      /// </summary>
      private void PopulateChooser(bool forVM)
      {
         mPopulating = true;
         mMapCombo.Items.Clear();
         mMapCombo.Items.Add(new MapItem(MapKind.HostResources, Resource.GetString("Maps.PhysicalMapView.HostResources")));
         mMapCombo.Items.Add(new MapItem(MapKind.VMResources, Resource.GetString("Maps.VirtualMapView.VMResourceMap")));
         if (forVM)
         {
            mMapCombo.Items.Add(new MapItem(MapKind.VMotionResources, Resource.GetString("Maps.VMotionMapView.VMotionMap")));
         }
         mMapCombo.Items.Add(new MapItem(MapKind.Custom, Resource.GetString("Maps.CustomMapView.CustomMap")));
         mPopulating = false;
      }

      private InventoryMapView NewMap(MapKind kind)
      {
         switch (kind)
         {
            case MapKind.VMResources:
               return new VirtualMapView();
            case MapKind.VMotionResources:
               return new VMotionMapView();
            case MapKind.Custom:
               return new CustomMapView();
            default:
               return new PhysicalMapView();
         }
      }

      private MapView.ConnectionType CustomConnections()
      {
         return new MapView.ConnectionType(mHostToVM.Checked, mHostToDatastore.Checked, mHostToNetwork.Checked,
                                           mVMtoDatastore.Checked, mVMtoNetwork.Checked,
                                           mShowAllHosts.Checked, mShowAllVMs.Checked);
      }

      /// <summary>Shows the map of the kind, drawn anew from the objects to map.</summary>
      private void SelectMap(MapKind kind)
      {
         mCurrentKind = kind;
         mPopulating = true;
         // A kind with no entry, such as VMotion after PopulateChooser(false), leaves the
         // selection as it was.
         foreach (MapItem item in mMapCombo.Items)
         {
            if (item.Kind == kind)
            {
               mMapCombo.SelectedItem = item;
            }
         }
         mPopulating = false;
         // The connection check boxes appear only for the custom map.
         mConnectionsPanel.Visible = kind == MapKind.Custom;

         InventoryMapView map;
         try
         {
            if (!mMaps.TryGetValue(kind, out map))
            {
               map = NewMap(kind);
               map.VIService = VIService;
               map.Dock = DockStyle.Fill;
               // The map stays hidden until the hide-and-show step below. BringToFront docks it
               // after the top chooser panel, because WinForms docks controls in reverse z-order,
               // so the map fills only the space below the panel.
               map.Visible = false;
               Controls.Add(map);
               map.BringToFront();
               mMaps[kind] = map;
            }
         }
         catch (Exception e)
         {
            // The map could not be made here (its graph editor's pictures need the ActiveX support).
            Log.Trace(e);
            ShowMessage(e.Message);
            return;
         }

         // Only the chosen map stays visible among the cached maps.
         foreach (InventoryMapView other in mMaps.Values)
         {
            if (other != map)
            {
               other.Visible = false;
            }
         }
         mCurrentMap = map;
         // A message from an earlier failure is hidden. A failure below shows it again.
         mMessageLabel.Visible = false;
         map.Visible = true;

         try
         {
            // The maps receive a copy, so changes they make to the dictionary never touch
            // mObjectSet.
            Dictionary<ManagedObject, MapEntityInfo> entities =
               new Dictionary<ManagedObject, MapEntityInfo>(mObjectSet.MapEntities);
            if (kind == MapKind.VMotionResources)
            {
               // Uses the tab's own object. InitManager never selects this kind.
               InventoryTreeNode vmNode = VIService.Inventory.GetNode(mManagedObject as ManagedEntity);
               ((VMotionMapView)map).CreateVMotionMapInventoryGraph(vmNode, entities);
            }
            else if (kind == MapKind.Custom)
            {
               ((CustomMapView)map).CreateInventoryGraph(entities, CustomConnections());
            }
            else
            {
               // Plain maps are emptied and rebuilt in full, so objects that left the set
               // disappear.
               map.ClearGraph();
               map.AddNodes(entities);
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
            ShowMessage(e.Message);
         }
      }

      private void ShowMessage(string text)
      {
         // The localized format string receives the error text as its argument. BringToFront puts
         // the label above the maps.
         mMessageLabel.Text = string.Format(Resource.GetString("Maps.GraphManagerView.MapFailed"), text);
         mMessageLabel.Visible = true;
         mMessageLabel.BringToFront();
      }

      private void mMapCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
         MapItem item = mMapCombo.SelectedItem as MapItem;
         // Ignores changes made by code and a reselection of the kind already shown.
         if (!mPopulating && item != null && item.Kind != mCurrentKind)
         {
            SelectMap(item.Kind);
         }
      }

      private void mConnection_CheckedChanged(object sender, EventArgs e)
      {
         // Ticks made while another map is shown are read by CustomConnections the next time the
         // custom map is selected.
         if (!mPopulating && mCurrentKind == MapKind.Custom)
         {
            SelectMap(MapKind.Custom);
         }
      }

      #endregion
   }
}
