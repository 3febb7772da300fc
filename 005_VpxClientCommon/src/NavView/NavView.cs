namespace VpxClientCommon
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VirtualInfrastructure;
   using VmomiSupport;
   using VpxClientCommon.Localization;
   using VpxClientCommon.Util;

   /// <summary>
   /// Raised by a NavView when the selected node changes.
   /// </summary>
   public delegate void SelectionChangedEventHandler(NavView sender);

   /// <summary>
   /// The inventory tree: shows the entities of the service's inventory below a root entity, one
   /// node an entity, and follows the inventory's changes. The tree style chooses which part of
   /// the inventory is shown (hosts and clusters, virtual machines and templates, datastores or
   /// networks) and how the tree looks; the tree filter chooses which entities can be selected
   /// and which virtual machines are shown at all.
   /// </summary>
   /// <remarks>
   /// Entities that another entity stands for are masked: the host and virtual machine folders of
   /// a datacenter, the root resource pool of a compute resource and the host of a standalone
   /// compute resource get no node of their own; their children hang under the entity that masks
   /// them. Entities whose type is not in the filter stay in the tree, greyed and not selectable,
   /// as long as something selectable lies below them.
   /// </remarks>
   public class NavView : ViewEx
   {
      #region Enums and delegates

      /// <summary>
      /// The part of the inventory the tree shows (the low byte: HostClust, VMs, Datastores or
      /// Networks, each under several names) and flags for the tree's look. A style without a part
      /// leaves the part to the tree filter.
      /// </summary>
      [Flags]
      public enum TreeStyles
      {
         None                        = 0,
         none                        = None,

         // Hosts and clusters: folders, datacenters, clusters, hosts, resource pools, VMs.
         HostClust                   = 0x01,
         Hosts                       = HostClust,
         Host                        = HostClust,
         HostAndCluster              = HostClust,
         HostsAndClusters            = HostClust,
         HostsAndClustersView        = HostClust,
         Physical                    = HostClust,
         ResPool                     = HostClust,
         HostsAndVMs                 = HostClust,

         // Virtual machines and templates in their folders.
         VMs                         = 0x02,
         Virtual                     = VMs,
         VM                          = VMs,
         VmAndTemplate               = VMs,
         VMsAndTemplatesView         = VMs,
         vmsAndTemplates             = VMs,
         Folders                     = VMs,
         HostsVMsTemplatesAndFolders = VMs,

         // Datastores of the datacenters.
         Datastores                  = 0x03,
         Datastore                   = Datastores,
         StorageView                 = Datastores,
         DatastoreFolders            = Datastores,

         // Networks of the datacenters.
         Networks                    = 0x04,
         Network                     = Networks,
         NetworksView                = Networks,
         NetworkFolders              = Networks,

         // Look of the tree.
         HasBorder                   = 0x00000100,
         ShowIcons                   = 0x00000200,
         SingleSelect                = 0x00000400,
         SelectTreeNodes             = 0x00000800,
         CheckBoxesEx                = 0x00001000,
         CHECKBOX                    = CheckBoxesEx,
         EXPANDABLE                  = 0x00002000,
         Grey                        = 0x00004000,
         MoreInfo                    = 0x00008000,
         Minimized                   = 0x00010000,
         Shortcuts                   = 0x00020000,
         InventoryListView           = 0x00040000,
         DomainTreeView              = 0x00080000,
         ShowPoolsAndVMs             = 0x00100000,
         XP                          = 0x00200000,
      }

      /// <summary>
      /// Which entities can be selected (the entity bits; none set means every entity), which
      /// virtual machines are shown (the state bits; none set means every state), and modes the
      /// pages beside the tree read (the tree adds HostsTreeVM, VirtualMachinesTreeVM,
      /// DatastoresTreeVM or NetworksTreeVM for the part of the inventory it shows).
      /// </summary>
      [Flags]
      public enum TreeFilters
      {
         // Entities.
         DatacenterFolders               = 0x00000001,
         Datacenters                     = 0x00000002,
         ComputeResourceFolders          = 0x00000004,
         VirtualMachineFolders           = 0x00000008,
         ComputeResources                = 0x00000010,
         HostSystems                     = 0x00000020,
         ResourcePools                   = 0x00000040,
         VirtualMachines                 = 0x00000080,
         Templates                       = 0x00000100,
         Datastores                      = 0x00000200,
         Networks                        = 0x00000400,

         // States of the virtual machines shown.
         ShowPoweredOnVM                 = 0x00001000,
         ShowPoweredOffVM                = 0x00002000,
         ShowSuspendedVM                 = 0x00004000,
         ShowTemplates                   = 0x00008000,

         // Modes read by the pages beside the tree.
         DatastoresTreeVM                = 0x00010000,
         NetworksTreeVM                  = 0x00020000,
         TasksEvents                     = 0x00040000,
         AlarmsEvents                    = 0x00080000,
         Hidden                          = 0x00100000,
         UseClusterProviders             = 0x00200000,
         CanUnitTestVIPlugins            = 0x00400000,
         CanUnitTestInfo                 = 0x00800000,
         VirtualMachinesTreeVM           = 0x01000000,
         HostsTreeVM                     = 0x02000000,

         // Other names and groups.
         DataCenterFolders               = DatacenterFolders,
         Datacenter                      = Datacenters,
         DataCenterLevelTrees            = Datacenters,
         Folders                         = DatacenterFolders | ComputeResourceFolders | VirtualMachineFolders,
         Groups                          = Folders,
         VMandVmTemplateInventoryFolders = VirtualMachineFolders,
         ComputeResource                 = ComputeResources,
         ClusterCompute                  = ComputeResources,
         ClusterComputeResources         = ComputeResources,
         Clusters                        = ComputeResources,
         Host                            = HostSystems,
         Hosts                           = HostSystems,
         HostClusters                    = ComputeResources | HostSystems,
         allHosts                        = DatacenterFolders | Datacenters | ComputeResourceFolders | ComputeResources | HostSystems,
         HostsAndCluster                 = allHosts,
         ResourcePool                    = ResourcePools,
         Pools                           = ResourcePools,
         All_Pools                       = ResourcePools,
         Pools_Only                      = ResourcePools,
         VApps                           = ResourcePools,
         VirtualMachine                  = VirtualMachines,
         VMs                             = VirtualMachines,
         VmTemplates                     = Templates,
         // The folders of the virtual machines and templates tree (a location to put one in).
         VmsAndTemplates                 = Datacenters | VirtualMachineFolders,
         Vms_and_Vm_Templates            = Datacenters | VirtualMachineFolders,
         ComputeResourceAncestor         = DatacenterFolders | Datacenters | ComputeResourceFolders | ComputeResources,
         DATACENTER_AND_SUBORDS          = DatacenterFolders | Datacenters | ComputeResourceFolders,
         All                             = 0x000007FF | ShowPoweredOnVM | ShowPoweredOffVM | ShowSuspendedVM | ShowTemplates,
      }

      /// <summary>How the view behaves in its container; kept for the container to read.</summary>
      public enum Options
      {
         None               = 0,
         none               = None,
         NONE               = None,
         NotInUse           = 1,
         Enable             = 2,
         VERTICAL_SELECTION = 3,
      }

      /// <summary>Raised for each managed object that left the inventory.</summary>
      public delegate void RemoveManagedObjectHandler(ManagedObject mo);

      /// <summary>Raised when a dragged node is dropped on another node.</summary>
      public delegate void OnDragDropHandler(NavView navView, TreeNode draggedNode, TreeNode droppedNode);

      #endregion

      #region Constants

      private const TreeStyles  STYLE_PART_MASK  = (TreeStyles)0xFF;
      private const TreeFilters FILTER_ENTITIES  = (TreeFilters)0x000007FF;
      private const TreeFilters FILTER_VM_STATES = TreeFilters.ShowPoweredOnVM | TreeFilters.ShowPoweredOffVM |
                                                   TreeFilters.ShowSuspendedVM | TreeFilters.ShowTemplates;
      private const TreeFilters FILTER_PARTS     = TreeFilters.HostsTreeVM | TreeFilters.VirtualMachinesTreeVM |
                                                   TreeFilters.DatastoresTreeVM | TreeFilters.NetworksTreeVM;
      private const int         DEFAULT_WIDTH    = 240;

      #endregion

      #region Fields

      /// <summary>The tree control.</summary>
      public NavTree mTree;

      /// <summary>The splitter that sizes the view when it is docked beside a property view.</summary>
      public Splitter m_splitter;

      private ComboBox                          mDomainSelector;
      private ImageList                         mImages;
      private Service                           mService;
      private InventoryData                     mInventory;
      private ManagedObject                     mRootEntity;
      private bool                              mTreeInitialized;
      private TreeStyles                        mTreeStyle = TreeStyles.HostClust;
      private TreeFilters                       mTreeFilter = TreeFilters.All;
      private Options                           mBehavior = Options.None;
      private bool                              mSelectionOnlyMode;
      private bool                              mShowDomainSelector;
      private bool                              mCanShowVMs = true;
      private bool                              mSerializable;
      private bool                              mSyncing;
      private ManagedObject                     mLastSelected;
      private Hashtable                         mHiddenTypes = new Hashtable();
      private Dictionary<InventoryTreeNode, TreeNode> mNodes = new Dictionary<InventoryTreeNode, TreeNode>();

      #endregion

      #region Events

      public event SelectionChangedEventHandler SelectionChanged;
      public event EventHandler TreeStyleChanged;
      public event RemoveManagedObjectHandler OnRemoveManagedObject;
      public event OnDragDropHandler OnDrop;

      #endregion

      #region Constructor

      public NavView()
      {
         mImages = TreeImages.CreateImageList();

         mTree = new NavTree(this);
         mTree.Dock = DockStyle.Fill;
         mTree.HideSelection = false;
         mTree.ImageList = mImages;
         mTree.LabelEdit = true;
         mTree.AllowDrop = true;
         mTree.BorderStyle = BorderStyle.None;
         mTree.BeforeSelect += new TreeViewCancelEventHandler(OnTreeBeforeSelect);
         mTree.AfterSelect += new TreeViewEventHandler(OnTreeAfterSelect);
         mTree.BeforeLabelEdit += new NodeLabelEditEventHandler(OnTreeBeforeLabelEdit);
         mTree.AfterLabelEdit += new NodeLabelEditEventHandler(OnTreeAfterLabelEdit);
         mTree.ItemDrag += new ItemDragEventHandler(OnTreeItemDrag);
         mTree.DragOver += new DragEventHandler(OnTreeDragOver);
         mTree.DragDrop += new DragEventHandler(OnTreeDragDrop);

         mDomainSelector = new ComboBox();
         mDomainSelector.Dock = DockStyle.Top;
         mDomainSelector.DropDownStyle = ComboBoxStyle.DropDownList;
         mDomainSelector.Items.AddRange(new object[] {
            Resource.GetString("NavView_HostClust"),
            Resource.GetString("NavView_VMTemplates"),
            Resource.GetString("NavView_Datastores"),
            Resource.GetString("NavView_Networks")});
         mDomainSelector.SelectedIndex = DomainIndex(mTreeStyle);
         mDomainSelector.Visible = false;
         mDomainSelector.SelectedIndexChanged += new EventHandler(OnDomainSelected);

         m_splitter = new Splitter();
         m_splitter.Dock = DockStyle.Left;

         Controls.Add(mTree);
         Controls.Add(mDomainSelector);
      }

      #endregion

      #region Properties

      /// <summary>The tree control.</summary>
      public NavTree NavTree
      {
         get { return mTree; }
      }

      /// <summary>The service whose inventory the tree shows.</summary>
      public Service Service
      {
         get { return mService; }
         set
         {
            if (mService == value)
            {
               return;
            }
            UnhookInventory();
            mService = value;
         }
      }

      public TreeStyles TreeStyle
      {
         get { return mTreeStyle; }
         set
         {
            if (mTreeStyle == value)
            {
               return;
            }
            mTreeStyle = value;
            ApplyLook();
            if (mSerializable)
            {
               RegKey.SaveUIProp(Name + ".TreeStyle", ((int)mTreeStyle).ToString());
            }
            mDomainSelector.SelectedIndex = DomainIndex(PartOf(mTreeStyle, mTreeFilter));
            if (mTreeInitialized)
            {
               Refill();
               if (mTree.SelectedNode == null && mTree.Nodes.Count > 0)
               {
                  mTree.SelectedNode = mTree.Nodes[0];
               }
            }
            if (TreeStyleChanged != null)
            {
               TreeStyleChanged(this, EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// The filter set, plus the mode of the part of the inventory the tree shows: HostsTreeVM,
      /// VirtualMachinesTreeVM, DatastoresTreeVM or NetworksTreeVM (a mode read back and set again
      /// does not stay once the tree shows another part). Setting it refills an initialized tree.
      /// </summary>
      public TreeFilters TreeFilter
      {
         get
         {
            TreeFilters filter = mTreeFilter & ~FILTER_PARTS;
            TreeStyles part = PartOf(mTreeStyle, mTreeFilter);
            if (part == TreeStyles.Datastores)
            {
               filter |= TreeFilters.DatastoresTreeVM;
            }
            else if (part == TreeStyles.Networks)
            {
               filter |= TreeFilters.NetworksTreeVM;
            }
            else if (part == TreeStyles.VMs)
            {
               filter |= TreeFilters.VirtualMachinesTreeVM;
            }
            else if (part == TreeStyles.HostClust)
            {
               filter |= TreeFilters.HostsTreeVM;
            }
            return filter;
         }
         set
         {
            SetTreeFilter(value);
            if (mTreeInitialized)
            {
               Refill();
            }
         }
      }

      public Options Behavior
      {
         get { return mBehavior; }
         set { mBehavior = value; }
      }

      /// <summary>A tree only to pick from: no renaming, no dragging.</summary>
      public bool SelectionOnlyMode
      {
         get { return mSelectionOnlyMode; }
         set
         {
            mSelectionOnlyMode = value;
            mTree.LabelEdit = !value;
            mTree.AllowDrop = !value;
         }
      }

      /// <summary>Shows a list above the tree to switch between the inventory trees.</summary>
      public bool ShowDomainSelector
      {
         get { return mShowDomainSelector; }
         set
         {
            mShowDomainSelector = value;
            mDomainSelector.Visible = value;
         }
      }

      /// <summary>Whether virtual machines and templates can appear at all.</summary>
      public bool CanShowVMs
      {
         get { return mCanShowVMs; }
         set
         {
            if (mCanShowVMs == value)
            {
               return;
            }
            mCanShowVMs = value;
            if (mTreeInitialized)
            {
               Refill();
            }
         }
      }

      /// <summary>Whether the tree style is saved and restored with the user's settings.</summary>
      public override bool Serializable
      {
         get { return mSerializable; }
         set { mSerializable = value; }
      }

      public TreeNode SelectedNode
      {
         get { return mTree.SelectedNode; }
      }

      /// <summary>
      /// The managed object of the selected node, or null. Setting an object the tree does not show
      /// selects the nearest shown entity above it.
      /// </summary>
      public ManagedObject SelectedObject
      {
         get
         {
            NodeInfo info = InfoForSelectedNode;
            return info == null || info.node == null ? null : info.node.ManagedObject;
         }
         set
         {
            if (value == null)
            {
               mTree.SelectedNode = null;
               return;
            }
            TreeNode node = NodeRepresenting(value);
            if (node != null)
            {
               node.EnsureVisible();
               mTree.SelectedNode = node;
            }
         }
      }

      /// <summary>The NodeInfo of the selected node, or null when nothing is selected.</summary>
      public NodeInfo InfoForSelectedNode
      {
         get
         {
            TreeNode node = mTree.SelectedNode;
            return node == null ? null : node.Tag as NodeInfo;
         }
      }

      #endregion

      #region ViewEx overrides

      /// <summary>Docks the view at the left of its parent with its splitter beside it.</summary>
      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);
         Dock = DockStyle.Left;
         if (Width < DEFAULT_WIDTH)
         {
            Width = DEFAULT_WIDTH;
         }
         m_splitter.Dock = DockStyle.Left;
      }

      public override void ViewActivated()
      {
         base.ViewActivated();
         mTree.Select();
      }

      /// <summary>
      /// The selected object in a list, or null when nothing is selected. The tree's selection
      /// holds while another view has the focus: the toolbars and the menus of the lists beside
      /// the tree act on it (InventoryView.GetCurrNavViewSelectionObject).
      /// </summary>
      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         ManagedObject mo = SelectedObject;
         if (mo == null)
         {
            return null;
         }
         ArrayList list = new ArrayList(1);
         list.Add(mo);
         return list;
      }

      /// <summary>Starts renaming the selected node while the tree has the focus.</summary>
      public override bool DoRename()
      {
         if (!mTree.Focused || mTree.SelectedNode == null)
         {
            return false;
         }
         DoBeginEdit(mTree.SelectedNode);
         return true;
      }

      /// <summary>
      /// Removes the selected entity from the inventory, after the user confirms, while the tree
      /// has the focus. The root of the tree is never removed.
      /// </summary>
      public override bool DoRemove()
      {
         if (!mTree.Focused || mTree.SelectedNode == null)
         {
            return false;
         }
         Vmomi.ManagedEntity entity = SelectedObject as Vmomi.ManagedEntity;
         if (entity == null || mSelectionOnlyMode || mTree.SelectedNode.Parent == null)
         {
            return true;
         }
         string text = string.Format(Resource.GetString("NavView_RemoveConfirm"), entity.GetName());
         if (Dialogs.ShowYesNoQs(text, Resource.GetString("NavView_RemoveCaption")) == DialogResult.Yes)
         {
            Service service = mService;
            entity.Destroy(delegate(MethodInvocation mi) { AsyncError.Handler(mi, service); });
         }
         return true;
      }

      #endregion

      #region Tree setup

      /// <summary>
      /// Fills the tree with the inventory below root (the inventory's root folder when null) and
      /// follows the inventory's changes from then on.
      /// </summary>
      public void InitTree(Vmomi.ManagedEntity root)
      {
         if (mService == null || mService.Inventory == null)
         {
            return;
         }
         mRootEntity = root;
         HookInventory();
         if (mSerializable)
         {
            string saved = null;
            RegKey.GetUIProp(Name + ".TreeStyle", ref saved);
            int style;
            if (!string.IsNullOrEmpty(saved) && int.TryParse(saved, out style))
            {
               mTreeStyle = (TreeStyles)style;
               ApplyLook();
               mDomainSelector.SelectedIndex = DomainIndex(PartOf(mTreeStyle, mTreeFilter));
            }
         }
         mTreeInitialized = true;
         mTree.Nodes.Clear();
         mNodes.Clear();
         Refill();
         if ((mTreeStyle & TreeStyles.EXPANDABLE) != 0)
         {
            mTree.ExpandAll();
         }
         else if (mTree.Nodes.Count > 0)
         {
            mTree.Nodes[0].Expand();
         }
         if (mTree.SelectedNode == null && mTree.Nodes.Count > 0 && !mSelectionOnlyMode)
         {
            mTree.SelectedNode = mTree.Nodes[0];
         }
      }

      /// <summary>Sets the filter without refilling the tree; RefreshTree shows it.</summary>
      public void SetTreeFilter(TreeFilters filter)
      {
         mTreeFilter = filter;
      }

      /// <summary>Fills the tree again from the inventory, keeping the selection.</summary>
      public virtual void RefreshTree()
      {
         Refill();
      }

      /// <summary>Empties the tree; it stays empty until InitTree is called again.</summary>
      public void Clear()
      {
         UnhookInventory();
         mTreeInitialized = false;
         mTree.Nodes.Clear();
         mNodes.Clear();
      }

      /// <summary>Takes the node of an inventory node out of the tree.</summary>
      public virtual void RemoveNode(InventoryTreeNode iTreeNode)
      {
         TreeNode node = GetNode(iTreeNode);
         if (node != null)
         {
            // A selection in what goes hands itself to the parent.
            bool selectedInside = false;
            for (TreeNode t = mTree.SelectedNode; t != null && !selectedInside; t = t.Parent)
            {
               selectedInside = t == node;
            }
            TreeNode parent = node.Parent;
            node.Remove();
            ForgetNodes(node);
            if (selectedInside && parent != null)
            {
               mTree.SelectedNode = parent;
            }
         }
      }

      /// <summary>Whether a type of entity (VirtualMachine or Template) is shown.</summary>
      public bool ShowingType(Inventory.Types type)
      {
         return !mHiddenTypes.Contains(type);
      }

      /// <summary>Shows or hides a type of entity (VirtualMachine or Template).</summary>
      public void ShowType(Inventory.Types type, bool show)
      {
         if (show)
         {
            mHiddenTypes.Remove(type);
         }
         else
         {
            mHiddenTypes[type] = true;
         }
         if (mTreeInitialized)
         {
            Refill();
         }
      }

      #endregion

      #region Nodes

      /// <summary>The tree node of an inventory node, or null when the tree does not show it.</summary>
      public TreeNode GetNode(InventoryTreeNode node)
      {
         TreeNode treeNode;
         if (node != null && mNodes.TryGetValue(node, out treeNode))
         {
            return treeNode;
         }
         return null;
      }

      /// <summary>The tree node of the managed object with this server-unique id, or null.</summary>
      public TreeNode GetNode(string suid)
      {
         foreach (KeyValuePair<InventoryTreeNode, TreeNode> pair in mNodes)
         {
            if (pair.Key.ManagedObject != null && pair.Key.ManagedObject.Suid == suid)
            {
               return pair.Value;
            }
         }
         return null;
      }

      /// <summary>Expands the node of the object, when the tree shows it.</summary>
      public void ExpandNodeIfRepresented(ManagedObject mo)
      {
         if (mInventory == null)
         {
            return;
         }
         TreeNode node = GetNode(mInventory.GetNode(mo));
         if (node != null)
         {
            node.Expand();
         }
      }

      /// <summary>A node greyed because its entity type is not in the filter.</summary>
      public bool IsNonSelectableNode(TreeNode node)
      {
         NodeInfo info = node == null ? null : node.Tag as NodeInfo;
         return info == null || !info.Selectable;
      }

      /// <summary>The inventory type of the node's entity.</summary>
      public Inventory.Types NodeType(TreeNode node)
      {
         NodeInfo info = node == null ? null : node.Tag as NodeInfo;
         if (info == null || info.node == null)
         {
            return Inventory.Types.None;
         }
         return Inventory.GetType(info.node.ManagedObject, mInventory);
      }

      /// <summary>Starts renaming a node, unless the tree is only for picking or it is the root.</summary>
      public void DoBeginEdit(TreeNode node)
      {
         if (node != null && CanRename(node))
         {
            node.EnsureVisible();
            node.BeginEdit();
         }
      }

      /// <summary>
      /// Whether the entity gets no node of its own because its parent stands for it: the host and
      /// virtual machine folders of a datacenter, the root resource pool of a compute resource and
      /// the host of a standalone compute resource.
      /// </summary>
      public static bool IsMasked(ManagedObject entity, ManagedObject parent)
      {
         if (parent is Vmomi.Datacenter && entity is Vmomi.Folder)
         {
            return true;
         }
         if (parent is Vmomi.ComputeResource && entity is Vmomi.ResourcePool)
         {
            return true;
         }
         if (parent is Vmomi.ComputeResource && !(parent is Vmomi.ClusterComputeResource) &&
             entity is Vmomi.HostSystem)
         {
            return true;
         }
         return false;
      }

      #endregion

      #region Filling

      /// <summary>One node the tree is to show.</summary>
      private class Wanted
      {
         public InventoryTreeNode Node;
         public bool Selectable;
         public List<Wanted> Children = new List<Wanted>();
      }

      /// <summary>
      /// The part shown. A style without a part takes it from the filter: the folder tree for
      /// virtual machine folders or templates without hosts, the datastore or network tree for
      /// those alone, the hosts and clusters tree otherwise.
      /// </summary>
      private static TreeStyles PartOf(TreeStyles style, TreeFilters filter)
      {
         TreeStyles part = style & STYLE_PART_MASK;
         if (part != TreeStyles.None)
         {
            return part;
         }
         TreeFilters entities = filter & FILTER_ENTITIES;
         TreeFilters hostSide = TreeFilters.ComputeResourceFolders | TreeFilters.ComputeResources |
                                TreeFilters.HostSystems | TreeFilters.ResourcePools;
         TreeFilters dcLevel  = TreeFilters.DatacenterFolders | TreeFilters.Datacenters;
         if (entities == 0)
         {
            return (filter & TreeFilters.ShowTemplates) != 0 ? TreeStyles.VMs : TreeStyles.HostClust;
         }
         if ((entities & hostSide) == 0 &&
             (entities & (TreeFilters.VirtualMachineFolders | TreeFilters.Templates)) != 0)
         {
            return TreeStyles.VMs;
         }
         if ((entities & ~(dcLevel | TreeFilters.Datastores)) == 0 && (entities & TreeFilters.Datastores) != 0)
         {
            return TreeStyles.Datastores;
         }
         if ((entities & ~(dcLevel | TreeFilters.Networks)) == 0 && (entities & TreeFilters.Networks) != 0)
         {
            return TreeStyles.Networks;
         }
         return TreeStyles.HostClust;
      }

      private static int DomainIndex(TreeStyles part)
      {
         switch (part)
         {
            case TreeStyles.VMs:        return 1;
            case TreeStyles.Datastores: return 2;
            case TreeStyles.Networks:   return 3;
            default:                    return 0;
         }
      }

      private InventoryTreeNode RootNode
      {
         get
         {
            if (mInventory == null)
            {
               return null;
            }
            return mRootEntity == null ? mInventory.Root : mInventory.GetNode(mRootEntity);
         }
      }

      /// <summary>Brings the tree in line with the inventory, reusing the nodes it has.</summary>
      private void Refill()
      {
         if (!mTreeInitialized || mInventory == null)
         {
            return;
         }
         ManagedObject selected = SelectedObject;
         InventoryTreeNode selectedNode = selected == null ? null : mInventory.GetNode(selected);
         List<Wanted> wanted = new List<Wanted>();
         InventoryTreeNode root = RootNode;
         if (root != null)
         {
            Wanted top = new Wanted();
            top.Node = root;
            top.Selectable = Selects(root);
            top.Children = WantedChildren(root, PartOf(mTreeStyle, mTreeFilter));
            wanted.Add(top);
         }

         mSyncing = true;
         mTree.BeginUpdate();
         try
         {
            Sync(mTree.Nodes, wanted);
            mNodes.Clear();
            MapNodes(mTree.Nodes);
            mTree.CheckForNewNodes();

            // A selected entity that left the tree hands the selection to its nearest shown
            // ancestor.
            // (Under Mono a removed node can stay the tree's selected node: it has no tree then.)
            if (selected != null && (mTree.SelectedNode == null || mTree.SelectedNode.TreeView == null
                                     || SelectedObject != selected))
            {
               TreeNode node = null;
               for (InventoryTreeNode n = selectedNode; n != null && node == null; n = n.ParentNode)
               {
                  node = GetNode(n);
               }
               if (node == null && selectedNode == null)
               {
                  node = NodeRepresenting(selected);
               }
               mTree.SelectedNode = node;
            }
         }
         finally
         {
            mTree.EndUpdate();
            mSyncing = false;
         }
         RaiseSelectionChangedIfMoved();
         BeginPendingEdit();
      }

      private List<Wanted> WantedChildren(InventoryTreeNode node, TreeStyles part)
      {
         List<Wanted> result = new List<Wanted>();
         foreach (InventoryTreeNode child in node.childNodes)
         {
            if (!FollowsBranch(node, child, part))
            {
               continue;
            }
            if (IsMasked(child.ManagedObject, node.ManagedObject))
            {
               result.AddRange(WantedChildren(child, part));
               continue;
            }
            if (!Shows(child))
            {
               continue;
            }
            Wanted w = new Wanted();
            w.Node = child;
            w.Selectable = Selects(child);
            w.Children = WantedChildren(child, part);
            // A greyed container is kept only when something selectable lies below it.
            if (w.Selectable || w.Children.Count > 0)
            {
               result.Add(w);
            }
         }
         return result;
      }

      /// <summary>Below a datacenter, each part follows its own branch.</summary>
      private static bool FollowsBranch(InventoryTreeNode parent, InventoryTreeNode child, TreeStyles part)
      {
         Vmomi.Datacenter dc = parent.ManagedObject as Vmomi.Datacenter;
         if (dc == null)
         {
            return true;
         }
         switch (part)
         {
            case TreeStyles.VMs:
               return child.ManagedObject == dc.GetVmFolder();
            case TreeStyles.Datastores:
               return child.ManagedObject is Vmomi.Datastore;
            case TreeStyles.Networks:
               return child.ManagedObject is Vmomi.Network;
            default:
               return child.ManagedObject == dc.GetHostFolder();
         }
      }

      /// <summary>Whether a virtual machine passes the state filter and the hidden types.</summary>
      private bool Shows(InventoryTreeNode node)
      {
         VirtualMachineNode vmNode = node as VirtualMachineNode;
         if (vmNode == null)
         {
            return true;
         }
         if (!mCanShowVMs)
         {
            return false;
         }
         TreeFilters states = mTreeFilter & FILTER_VM_STATES;
         if (vmNode.IsTemplate)
         {
            return !mHiddenTypes.Contains(Inventory.Types.Template) &&
                   (states == 0 || (states & TreeFilters.ShowTemplates) != 0);
         }
         if (mHiddenTypes.Contains(Inventory.Types.VirtualMachine))
         {
            return false;
         }
         if (states == 0)
         {
            return true;
         }
         switch (vmNode.PowerState)
         {
            case Vmomi.VirtualMachine.PowerState.poweredOn:
               return (states & TreeFilters.ShowPoweredOnVM) != 0;
            case Vmomi.VirtualMachine.PowerState.suspended:
               return (states & TreeFilters.ShowSuspendedVM) != 0;
            default:
               return (states & TreeFilters.ShowPoweredOffVM) != 0;
         }
      }

      /// <summary>Whether the entity's type is in the filter (every type when none is set).</summary>
      private bool Selects(InventoryTreeNode node)
      {
         TreeFilters entities = mTreeFilter & FILTER_ENTITIES;
         return entities == 0 || (EntityBits(node) & entities) != 0;
      }

      private static TreeFilters EntityBits(InventoryTreeNode node)
      {
         ManagedObject mo = node.ManagedObject;
         if (mo is Vmomi.Folder)
         {
            FolderNode folder = node as FolderNode;
            Type folderType = folder == null ? null : folder.FolderType;
            if (folderType == typeof(Vmomi.ComputeResource))
            {
               return TreeFilters.ComputeResourceFolders;
            }
            if (folderType == typeof(Vmomi.VirtualMachine))
            {
               return TreeFilters.VirtualMachineFolders;
            }
            return TreeFilters.DatacenterFolders;
         }
         // An entity also counts as the entities it masks: a datacenter as its root folders, a
         // compute resource as its root resource pool and, standalone, as its host.
         if (mo is Vmomi.Datacenter)
         {
            return TreeFilters.Datacenters | TreeFilters.ComputeResourceFolders | TreeFilters.VirtualMachineFolders;
         }
         if (mo is Vmomi.ClusterComputeResource)
         {
            return TreeFilters.ComputeResources | TreeFilters.ResourcePools;
         }
         if (mo is Vmomi.ComputeResource)
         {
            return TreeFilters.ComputeResources | TreeFilters.ResourcePools | TreeFilters.HostSystems;
         }
         if (mo is Vmomi.HostSystem)
         {
            return TreeFilters.HostSystems;
         }
         if (mo is Vmomi.ResourcePool)
         {
            return TreeFilters.ResourcePools;
         }
         if (mo is Vmomi.VirtualMachine)
         {
            VirtualMachineNode vmNode = node as VirtualMachineNode;
            return vmNode != null && vmNode.IsTemplate ? TreeFilters.Templates : TreeFilters.VirtualMachines;
         }
         if (mo is Vmomi.Datastore)
         {
            return TreeFilters.Datastores;
         }
         if (mo is Vmomi.Network)
         {
            return TreeFilters.Networks;
         }
         return 0;
      }

      private void Sync(TreeNodeCollection nodes, List<Wanted> wanted)
      {
         for (int i = 0; i < wanted.Count; i++)
         {
            Wanted w = wanted[i];
            TreeNode node = null;
            for (int j = i; j < nodes.Count; j++)
            {
               NodeInfo info = nodes[j].Tag as NodeInfo;
               if (info != null && info.node == w.Node)
               {
                  node = nodes[j];
                  break;
               }
            }
            if (node == null)
            {
               node = new TreeNode(w.Node.Name);
               node.Tag = new NodeInfo(w.Node);
               UpdateNode(node, w);
               nodes.Insert(i, node);
            }
            else
            {
               if (node.Index != i)
               {
                  bool expanded = node.IsExpanded;
                  node.Remove();
                  nodes.Insert(i, node);
                  if (expanded)
                  {
                     node.Expand();
                  }
               }
               UpdateNode(node, w);
            }
            Sync(node.Nodes, w.Children);
         }
         while (nodes.Count > wanted.Count)
         {
            nodes.RemoveAt(nodes.Count - 1);
         }
      }

      private void UpdateNode(TreeNode node, Wanted w)
      {
         NodeInfo info = (NodeInfo)node.Tag;
         info.Selectable = w.Selectable;
         string name = w.Node.Name;
         if (node.Text != name && !node.IsEditing)
         {
            node.Text = name;
         }
         int image = TreeImages.ImageFor(w.Node);
         if (node.ImageIndex != image)
         {
            node.ImageIndex = image;
            node.SelectedImageIndex = image;
         }
         Color color = w.Selectable ? mTree.ForeColor : SystemColors.GrayText;
         if (node.ForeColor != color)
         {
            node.ForeColor = color;
         }
      }

      private void MapNodes(TreeNodeCollection nodes)
      {
         foreach (TreeNode node in nodes)
         {
            NodeInfo info = node.Tag as NodeInfo;
            if (info != null && info.node != null)
            {
               mNodes[info.node] = node;
            }
            MapNodes(node.Nodes);
         }
      }

      private void ForgetNodes(TreeNode node)
      {
         NodeInfo info = node.Tag as NodeInfo;
         if (info != null && info.node != null)
         {
            mNodes.Remove(info.node);
         }
         foreach (TreeNode child in node.Nodes)
         {
            ForgetNodes(child);
         }
      }

      /// <summary>The node of the object, or of the nearest entity above it that the tree shows.</summary>
      private TreeNode NodeRepresenting(ManagedObject mo)
      {
         if (mInventory == null)
         {
            return null;
         }
         for (InventoryTreeNode n = mInventory.GetNode(mo); n != null; n = n.ParentNode)
         {
            TreeNode node = GetNode(n);
            if (node != null)
            {
               return node;
            }
         }
         return null;
      }

      private void ApplyLook()
      {
         mTree.CheckBoxesEx = (mTreeStyle & TreeStyles.CheckBoxesEx) != 0;
         mTree.BorderStyle = (mTreeStyle & TreeStyles.HasBorder) != 0 ? BorderStyle.FixedSingle : BorderStyle.None;
      }

      #endregion

      #region Inventory changes

      private void HookInventory()
      {
         InventoryData inventory = mService == null ? null : mService.Inventory;
         if (inventory == mInventory)
         {
            return;
         }
         UnhookInventory();
         mInventory = inventory;
         if (mInventory != null)
         {
            mInventory.InventoryChangeListeners += new InventoryChangeHandler(OnInventoryChanged);
         }
      }

      private void UnhookInventory()
      {
         if (mInventory != null)
         {
            mInventory.InventoryChangeListeners -= new InventoryChangeHandler(OnInventoryChanged);
            mInventory = null;
         }
      }

      /// <summary>
      /// Nodes that left the inventory leave the tree and are reported; then the tree is brought
      /// in line with the inventory (new nodes, new names, moved entities, state changes that the
      /// filter reads).
      /// </summary>
      private void OnInventoryChanged(InventoryData inventory, List<InventoryTreeNode> changedNodes,
                                      List<InventoryTreeNode> removedNodes)
      {
         if (IsDisposed)
         {
            return;
         }
         if (mTreeInitialized)
         {
            foreach (InventoryTreeNode node in removedNodes)
            {
               if (GetNode(node) != null)
               {
                  RemoveNode(node);
               }
            }
         }
         foreach (InventoryTreeNode node in removedNodes)
         {
            if (OnRemoveManagedObject != null)
            {
               OnRemoveManagedObject(node.ManagedObject);
            }
         }
         Refill();
      }

      /// <summary>
      /// An entity just created for renaming in place (Inventory.PendingEditObject) is selected
      /// and its name opened for editing as soon as it appears in the tree.
      /// </summary>
      private void BeginPendingEdit()
      {
         ManagedObject pending = Inventory.PendingEditObject;
         if (pending == null || mSelectionOnlyMode || mInventory == null)
         {
            return;
         }
         TreeNode node = GetNode(mInventory.GetNode(pending));
         if (node == null)
         {
            return;
         }
         Inventory.PendingEditObject = null;
         node.EnsureVisible();
         mTree.SelectedNode = node;
         DoBeginEdit(node);
      }

      #endregion

      #region Tree events

      private void RaiseSelectionChangedIfMoved()
      {
         ManagedObject selected = SelectedObject;
         if (selected == mLastSelected)
         {
            return;
         }
         mLastSelected = selected;
         if (SelectionChanged != null)
         {
            SelectionChanged(this);
         }
      }

      private void OnTreeBeforeSelect(object sender, TreeViewCancelEventArgs e)
      {
         if (!mSyncing && IsNonSelectableNode(e.Node))
         {
            e.Cancel = true;
         }
      }

      private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
      {
         if (!mSyncing)
         {
            RaiseSelectionChangedIfMoved();
         }
      }

      private bool CanRename(TreeNode node)
      {
         NodeInfo info = node.Tag as NodeInfo;
         return !mSelectionOnlyMode && node.Parent != null && info != null && info.node != null &&
                info.node.ManagedObject is Vmomi.ManagedEntity;
      }

      private void OnTreeBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
      {
         if (!CanRename(e.Node))
         {
            e.CancelEdit = true;
         }
      }

      /// <summary>
      /// A new name is sent to the server; the node keeps its old text until the inventory reports
      /// the rename.
      /// </summary>
      private void OnTreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
      {
         e.CancelEdit = true;
         if (e.Label == null)
         {
            return;
         }
         string name = e.Label.Trim();
         NodeInfo info = e.Node.Tag as NodeInfo;
         Vmomi.ManagedEntity entity = info == null || info.node == null ? null : info.node.ManagedObject as Vmomi.ManagedEntity;
         if (entity == null || name == e.Node.Text)
         {
            return;
         }
         if (name.Length == 0)
         {
            Dialogs.ShowError(VpxClientCommonStrings.vpxClient_NameMustBeSpecified);
            return;
         }
         Service service = mService;
         entity.Rename(name, delegate(MethodInvocation mi) { AsyncError.Handler(mi, service); });
      }

      private void OnTreeItemDrag(object sender, ItemDragEventArgs e)
      {
         TreeNode node = e.Item as TreeNode;
         if (mSelectionOnlyMode || node == null || node.Parent == null || IsNonSelectableNode(node))
         {
            return;
         }
         mTree.SelectedNode = node;
         mTree.DragObjects = new ArrayList();
         mTree.DragObjects.Add(((NodeInfo)node.Tag).node.ManagedObject);
         // The objects stay after the call: under Mono the drop may be handled once it has returned.
         mTree.DoDragDrop(node, DragDropEffects.Move);
      }

      private TreeNode DropTarget(DragEventArgs e, out TreeNode dragged)
      {
         dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
         TreeNode target = mTree.GetNodeAt(mTree.PointToClient(new Point(e.X, e.Y)));
         if (dragged == null || target == null || dragged.TreeView != mTree || !(target.Tag is NodeInfo))
         {
            return null;
         }
         // A node can't be dropped on itself or below itself.
         for (TreeNode n = target; n != null; n = n.Parent)
         {
            if (n == dragged)
            {
               return null;
            }
         }
         return target;
      }

      private void OnTreeDragOver(object sender, DragEventArgs e)
      {
         TreeNode dragged;
         e.Effect = DropTarget(e, out dragged) == null ? DragDropEffects.None : DragDropEffects.Move;
      }

      private void OnTreeDragDrop(object sender, DragEventArgs e)
      {
         TreeNode dragged;
         TreeNode target = DropTarget(e, out dragged);
         if (target != null && OnDrop != null)
         {
            OnDrop(this, dragged, target);
         }
      }

      private void OnDomainSelected(object sender, EventArgs e)
      {
         TreeStyles part;
         switch (mDomainSelector.SelectedIndex)
         {
            case 1:  part = TreeStyles.VMs;        break;
            case 2:  part = TreeStyles.Datastores; break;
            case 3:  part = TreeStyles.Networks;   break;
            default: part = TreeStyles.HostClust;  break;
         }
         if (part != PartOf(mTreeStyle, mTreeFilter))
         {
            TreeStyle = (mTreeStyle & ~STYLE_PART_MASK) | part;
         }
      }

      #endregion

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            UnhookInventory();
         }
         base.Dispose(disposing);
         if (disposing && mImages != null)
         {
            mImages.Dispose();
            mImages = null;
         }
      }

      #endregion
   }
}
