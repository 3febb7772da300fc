/*
 * Shows the server's authorization roles in a list next to a tree of the places where the selected
 * role is used. RolesView sets a property-collector filter on the authorization manager's role
 * list the first time it is activated. It refills the list from each enter or modify update and
 * then restores a selection. Each selection change makes RoleUsageControl start an asynchronous
 * permissions query for that role, and the reply rebuilds a tree of inventory entities. Under each
 * entity sit the users or groups granted the role there, with an overlaid icon when the permission
 * propagates. Init must run on both controls first, since the usage control gets its authorization
 * manager there.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using static Vmomi.Core.PropertyCollector;
using VirtualInfrastructure;
using Vmomi;
using VmomiSupport;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.UICommands;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClientCommon;
using Role = Vmomi.AuthorizationManager.Role;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.Admin
{
    #region RolesView
    public class RolesView: ViewData
    {
        #region Fields
        private EvteTo.CustomControls.ViewIDObject viewIDObject1;
        private RoleListControl mRoleListControl;
        private Splitter splitter1;
        private RoleUsageControl mRoleUsageControl;
        #endregion

        /// <summary>
        /// Raised after the list's selection changes and after every handled role update from the
        /// server; in the second case the event arguments are null.
        /// </summary>
        public event EventHandler SelectedRoleChanged;
        #region Constructor
        public RolesView()
        {
            InitializeComponent();
        }
        #endregion

        #region Public
        /// <summary>
        /// The parent must be an AdminPropView, or the cast throws. The handler is attached after
        /// both Init calls, so list selection events reach this view only once the usage control
        /// has its authorization manager.
        /// </summary>
        public override void Init(Form main, Control parent, long styleEx)
        {
            this.mParent = (AdminPropView)parent;
            mRoleListControl.Init();
            mRoleUsageControl.Init();
            mRoleListControl.SelectedRoleChanged += new EventHandler(mRoleListControl_SelectedRoleChanged);
        }

        public ListViewEx RolesList
        {
            get
            {
                return mRoleListControl.RolesList;
            }
        }

        public override void OnFirstActive()
        {
            base.OnFirstActive();
            // The role-list filter is created here rather than in Init, so role updates begin only
            // after the base class calls OnFirstActive.
            this.InitPropertyCollector();                      
        }
        #endregion

        #region protected

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // show the details for the selected role
            if((mRoleListControl.SelectedRole != null))
            {
                // Each visibility change re-runs ShowSelectedRole, which starts a new permissions
                // query unless one for the same role is still pending.
                ShowSelectedRole();
            }
        }

        /// <summary>
        /// Returns the currently selected role
        /// </summary>
        public Role SelectedRole
        {
            get
            {
                return mRoleListControl.SelectedRole;
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Layout values such as docking and sizes come from the resource file through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RolesView));
            this.viewIDObject1 = new EvteTo.CustomControls.ViewIDObject();
            this.mRoleListControl = new RoleListControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.mRoleUsageControl = new RoleUsageControl();
            this.SuspendLayout();
            // 
            // viewIDObject1
            // 
            this.viewIDObject1.ViewID = ((EvteTo.CustomControls.ViewID)(0));
            // 
            // mRoleListControl
            // 
            resources.ApplyResources(this.mRoleListControl, "mRoleListControl");
            this.mRoleListControl.BackColor = System.Drawing.SystemColors.Window;
            this.mRoleListControl.DockPadding.Top = 23;
            this.mRoleListControl.Name = "mRoleListControl";
            this.mRoleListControl.SelectedRole = null;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.BackColor = System.Drawing.Color.White;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // mRoleUsageControl
            // 
            resources.ApplyResources(this.mRoleUsageControl, "mRoleUsageControl");
            this.mRoleUsageControl.BackColor = System.Drawing.SystemColors.Window;
            this.mRoleUsageControl.DockPadding.Top = 23;
            this.mRoleUsageControl.Name = "mRoleUsageControl";
            // 
            // RolesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoArrangeButtons = false;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mRoleUsageControl);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.mRoleListControl);
            this.DockPadding.All = 4;
            this.Name = "RolesView";
            this.ResumeLayout(false);

        }

        private void mRoleListControl_SelectedRoleChanged(object sender, EventArgs e)
        {
            // Refreshes the usage pane first, then re-raises the list's event with this view as
            // the sender.
            ShowSelectedRole();
            SelectedRoleChanged(this, e);
        }

        private void ShowSelectedRole()
        {
            // The wait cursor covers only starting the query. SetRole returns before the
            // permissions arrive, so the tree fills later in OnPermissionsRetrieved.
            this.Cursor = Cursors.WaitCursor;
            Role role = mRoleListControl.SelectedRole;
            mRoleUsageControl.SetRole(role);
            // A null role clears the tree and sets an empty usage text, so no stale label stays
            // after the list loses its selection.
            if(role != null)
                mRoleUsageControl.UsageText = 
                    String.Format(Resource.GetString("Admin.RolesView.Usage_C"), role.Info.Label);
            else
                mRoleUsageControl.UsageText = "";
                   
            this.Cursor = Cursors.Arrow;
        }


        public void InitPropertyCollector()
        {
            AuthorizationManager authManager = VpxClient.Common.Globals.Vmomi.ServiceContent.AuthorizationManager;
            // Registers interest in the authorization manager's role-list property; changes to it
            // arrive through OnUpdates.
            CreateFilter(authManager, VmomiSupport.MetaTypes.Vmomi.AuthorizationManager.PropertyPath.RoleList);
        }

        protected override void OnUpdates(FilterUpdateArray fUpdates)
        {
            foreach (Vmomi.Core.PropertyCollector.FilterUpdate fu in fUpdates)
            {
                Vmomi.Core.PropertyCollector.ObjectUpdateArray ou = fu.ObjectSet;
                foreach(Vmomi.Core.PropertyCollector.ObjectUpdate o in ou)
                {
                    VpxDebug.Assert(o != null);
                    // Only enter and modify updates are handled; other kinds leave the list as it
                    // is. The first change in each update is taken as the whole role array.
                    if (o.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.modify ||
                     o.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.enter)
                    {
                        AuthorizationManager.RoleArray r = 
                            (AuthorizationManager.RoleArray)o.ChangeSet[0].Val;
                        // The selected label is captured before FillRoleList so that the same role
                        // can be selected again by name after the list is rebuilt.
                        string selected = null;
                        if (mRoleListControl.SelectedRole != null)
                            selected = mRoleListControl.SelectedRole.Info.Label;
                        mRoleListControl.FillRoleList(r);
                        
                        // Selection precedence is a name recorded in Authorization.NewRoleName,
                        // then the previously selected label, then the first role.
                        if(Authorization.NewRoleName != null)
                        {
                            // select the newly created role and reset global variable
                            mRoleListControl.SelectRole(Authorization.NewRoleName);
                            Authorization.NewRoleName = null;
                            // EditRoleName is checked only when NewRoleName is set. It puts the
                            // newly selected item straight into inline rename on column 0, which
                            // requires SelectRole to have left an item selected, since
                            // SelectedItems[0] is read.
                            if(Authorization.EditRoleName != null)
                            {
                                Authorization.EditRoleName = null;
                                ListViewItem lvi = mRoleListControl.RolesList.SelectedItems[0];
                                mRoleListControl.RolesList.CreateTextBox(lvi,0);
                            }
                        }
                        else if(selected != null)
                        {
                            mRoleListControl.SelectRole(selected);
                        }
                        else
                        {
                            mRoleListControl.SelectFirstRole();
                        }

                        // Raised even when the selection did not change, so listeners refresh
                        // after every handled role update.
                        SelectedRoleChanged(this, null);
                    }
                }
            }
        }

        public override void AfterViewActivated()
        {
            mParent.NewViewActivated();
        }

        public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
        {
            // Selection, rename and remove commands are all delegated to the role list control.
            return mRoleListControl.RolesList.GetSelection();
        }
        public override bool DoRename()
        {
            return mRoleListControl.RolesList.DoRename();
        }

        public override bool DoRemove()
        {
            return mRoleListControl.RolesList.DoDelete();
        }
        #endregion
        #region Private
        /// <summary>
        /// Set in Init; AfterViewActivated calls into it, so Init must run before the view is
        /// activated.
        /// </summary>
        AdminPropView mParent;
        #endregion
    }
    #endregion RolesView

    #region RoleUsageControl
    public partial class RoleUsageControl: System.Windows.Forms.UserControl
    {
        private TreeViewEx roleUsageTreeView;
        /// <summary>
        /// Role whose permissions were last requested. SetRole compares it by reference to skip a
        /// repeat query while a reply is pending.
        /// </summary>
        private Role mRole;
        private System.ComponentModel.Container components = null;
        private AuthorizationManager mAuthManager;
        private System.Windows.Forms.ImageList mImageListIcons;
        private System.Windows.Forms.Label mUsageLabel;
        /// <summary>
        /// Maps each managed entity already placed in the tree to its TreeNode, so each entity
        /// appears once. It is null until the first reply and is replaced with a new table for each
        /// non-null reply.
        /// </summary>
        private Hashtable mNodeMap;
        /// <summary>
        /// Only this call's reply is applied. Setting the field to null or to a newer call makes
        /// OnPermissionsRetrieved ignore older replies.
        /// </summary>
        MethodInvocation mOutstandingRetrievePermissionsCall; // the outstanding asynchronous call,
        // if any
        private int mnInheritanceImageOffset = 12;
        
        public RoleUsageControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Icons are added in the exact order of the TreeImages constants, which serve as
            // indexes into this list.
            mImageListIcons = new ImageList();
            mImageListIcons.Images.Add(Resource.GetImage("icons/blank"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/folder"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/datacenter"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/virtualMachine"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/folder-open"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/vm-folder"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/vm-folder-open"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/compute-resource"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/host"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/resourcePool"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/user"));
            mImageListIcons.Images.Add(Resource.GetImage("icons/group"));
            // Called last so that the overlaid copies come after all twelve base icons, at indexes
            // 12 to 23.
            AddInheritedImages(mImageListIcons);
            roleUsageTreeView.ImageList = mImageListIcons;
            mNodeMap = null;
        }

        public string UsageText
        {
            set
            {
                mUsageLabel.Text = value;
            }
        }

        public void Init()
        {
            this.mAuthManager = VpxClient.Common.Globals.Vmomi.ServiceContent.AuthorizationManager;
        }

        /// <summary>
        /// Image-list indexes of the base icons; FirstInheritedImage is the offset where the
        /// overlaid copies begin.
        /// </summary>
        public class TreeImages
        {
            public const int Blank               = 0;
            public const int Folder              = 1;
            public const int Datacenter          = 2;
            public const int VirtualMachine      = 3;
            public const int OpenFolder          = 4;
            public const int VirtualMachineFolder = 5;
            public const int OpenVirtualMachineFolder = 6;
            public const int ComputeResource = 7;
            public const int Host = 8;
            public const int ResourcePool = 9;
            public const int User                = 10;
            public const int Group               = 11;
            public const int FirstInheritedImage = 12;

        }

        /// <summary>
        /// Appends a copy of every image already in the list with the inheritance icon drawn over
        /// its top-left corner. Base index i then has its copy at i plus the old count; with 12
        /// base icons, User (10) maps to 22 and Group (11) to 23.
        /// </summary>
        public void AddInheritedImages(ImageList imglist)
        {
            mnInheritanceImageOffset = imglist.Images.Count;
            System.Drawing.Bitmap inheritance = Resource.GetImage("icons/inheritance") as System.Drawing.Bitmap;

            foreach (System.Drawing.Image img in imglist.Images)
            {
                System.Drawing.Image cimg = (System.Drawing.Image)img.Clone();
                System.Drawing.Graphics gcimg = System.Drawing.Graphics.FromImage(cimg);
                gcimg.DrawImage(inheritance, 0,0);
                imglist.Images.Add(cimg);
                gcimg.Dispose();
            }
        }

        /// <summary>
        /// Returns the node for an entity, first creating nodes for its ancestors by recursion so
        /// the tree follows the inventory path. It needs mNodeMap set, which OnPermissionsRetrieved
        /// does before calling it, and it returns null when the inventory has no node for the
        /// entity.
        /// </summary>
        System.Windows.Forms.TreeNode AddToTree(ManagedEntity m)
        {
            System.Windows.Forms.TreeNode tn = null;

            if (mNodeMap[m] != null)
                return (System.Windows.Forms.TreeNode)mNodeMap[m];

            VmomiSupport.InventoryTreeNode itn = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(m);
            if (itn == null)
            {
                return null;
            }

            ManagedEntity mParent;
            // Some parents are skipped so they never appear. A ComputeResource parent or a root
            // resource pool is replaced by its own parent, and a folder whose parent is a
            // Datacenter is replaced by that Datacenter; a skip happens only when that grandparent
            // node exists.
            if (itn.ParentNode != null)
            {
                mParent = (ManagedEntity)itn.Parent;

                if (Inventory.GetType(mParent, VpxClient.Common.Globals.Vmomi.Service.Inventory) == Inventory.Types.ComputeResource)
                {
                    if (itn.ParentNode.ParentNode != null)
                        mParent = itn.ParentNode.Parent as ManagedEntity;
                }
                else if (Helper.IsRootResourcePool(mParent))
                {
                    if (itn.ParentNode.ParentNode != null)
                        mParent = itn.ParentNode.Parent as ManagedEntity;
                }
                else if (Inventory.GetType(mParent, VpxClient.Common.Globals.Vmomi.Service.Inventory) == Inventory.Types.Folder &&
                    itn.ParentNode.Parent is Datacenter && itn.ParentNode.ParentNode != null)
                    mParent = itn.ParentNode.Parent as ManagedEntity;
            }
            else	// no node at all.
                mParent = null;

            System.Windows.Forms.TreeNode tnParent;
            // If the ancestor cannot be placed, the recursive call returns null and this node goes
            // at the root of the tree instead.
            if (mParent != null)
                tnParent = AddToTree(mParent);
            else
                tnParent = null;

            tn = null;
            String sName = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(m).Name;
            // Types are compared exactly, so a subclass of any listed type gets the blank icon. A
            // plain ComputeResource is shown with the host icon.
            if (m.GetType() == typeof(Datacenter))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.Datacenter, TreeImages.Datacenter);
            else if (m.GetType() == typeof(Vmomi.Folder))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.Folder, TreeImages.Folder);
            else if (m.GetType() == typeof(VirtualMachine))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.VirtualMachine, TreeImages.VirtualMachine);
            else if (m.GetType() == typeof(ClusterComputeResource))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.ComputeResource, TreeImages.ComputeResource);
            else if (m.GetType() == typeof(ComputeResource))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.Host, TreeImages.Host);
            else if (m.GetType() == typeof(HostSystem))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.Host, TreeImages.Host);
            else if (m.GetType() == typeof(ResourcePool))
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.ResourcePool, TreeImages.ResourcePool);
            else
                tn = new System.Windows.Forms.TreeNode(sName, TreeImages.Blank, TreeImages.Blank);

            if (tn != null)
            {
                if (tnParent != null)
                    tnParent.Nodes.Add(tn);
                else
                    this.roleUsageTreeView.Nodes.Add(tn);

                tn.Tag = m;
                // Recording the node lets later permissions on the same entity, or on its
                // descendants, reuse it instead of adding a duplicate.
                mNodeMap[m] = tn;
            }

            return tn;

        }

        /// <summary>
        /// Starts an asynchronous query for the role's permissions, and OnPermissionsRetrieved
        /// fills the tree later. The tree is cleared even on an early return, so a null role or a
        /// missing authorization manager leaves it empty.
        /// </summary>
        public void SetRole(Role role)
        {
            try
            {
                // clear existing list, but set global variable mRole
                roleUsageTreeView.Nodes.Clear();

                if(mAuthManager == null || role == null) 
                {
                    return;
                }                               
                
                if(mOutstandingRetrievePermissionsCall != null)
                {
                    // The outstanding call is for the same role!
                    if (mRole == role)
                        return;

                    // A pending query for another role has its return notification turned off and
                    // is dropped, so its reply cannot overwrite the new role's tree.
                    mOutstandingRetrievePermissionsCall.ReturnNotificationEnabled = false;
                    mOutstandingRetrievePermissionsCall = null;
                }

                mRole = role;
                mOutstandingRetrievePermissionsCall = mAuthManager.RetrieveRolePermissions(role.RoleId, 
                    new MethodInvocationReturnHandler(OnPermissionsRetrieved));
            }
            catch(Exception e)
            {
                // Any failure in starting the query goes to Helper.ConsumeException instead of
                // reaching the caller.
                Helper.ConsumeException(e);
            }
        }

        private void OnPermissionsRetrieved(MethodInvocation mi)
        {
            // Ignores replies from calls that SetRole has since replaced or cleared, by comparing
            // the invocation by reference.
            if (mi != this.mOutstandingRetrievePermissionsCall)
                return;

            this.mOutstandingRetrievePermissionsCall = null;

            // A null return value leaves the tree empty and keeps the previous node map.
            if (mi.ReturnValue == null)
                return;

            AuthorizationManager.PermissionArray pa = (AuthorizationManager.PermissionArray)mi.ReturnValue;

            mNodeMap = new Hashtable();

            // With no permissions, a single message node from the resources is the whole tree.
            if (pa.Count == 0)
            {
                roleUsageTreeView.Nodes.Add(Resource.GetString("Admin.RoleUsageControl.Role"));
                return;
            }

            foreach (AuthorizationManager.Permission p in pa)
            {
                ManagedEntity m = p.Entity;
                System.Windows.Forms.TreeNode tn = AddToTree(m);
                if (tn == null)
                    continue;

                int n = TreeImages.User;
                if (p.Group)
                    n = TreeImages.Group;

                if (p.Propagate)
                    n += mnInheritanceImageOffset;

                // Principals are always inserted at index 0, while entity children are always
                // appended, so principals come first under an entity and later principals sit
                // above earlier ones. For example, a propagating group permission uses image 11
                // plus 12, which is 23.
                tn.Nodes.Insert(0, new System.Windows.Forms.TreeNode(p.Principal, n, n));
                
            }

            roleUsageTreeView.ExpandAll();
        }
#region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose, not on a finalizer
            // call.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
#endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoleUsageControl));
            this.roleUsageTreeView = new TreeViewEx();
            this.mUsageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // roleUsageTreeView
            // 
            this.roleUsageTreeView.AntiAliasedText = false;
            this.roleUsageTreeView.BackColor = System.Drawing.Color.White;
            this.roleUsageTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roleUsageTreeView.DisplayMessage = "";
            resources.ApplyResources(this.roleUsageTreeView, "roleUsageTreeView");
            this.roleUsageTreeView.FireNodeAddedEvent = false;
            this.roleUsageTreeView.ItemHeight = 16;
            this.roleUsageTreeView.MaxLengthInlineEditing = 80;
            this.roleUsageTreeView.Name = "roleUsageTreeView";
            this.roleUsageTreeView.PropagateUp = true;
            this.roleUsageTreeView.SelectionOnly = false;
            // 
            // mUsageLabel
            //             
            resources.ApplyResources(this.mUsageLabel, "mUsageLabel");
            this.mUsageLabel.AutoEllipsis = true;
            this.mUsageLabel.Name = "mUsageLabel";
            // 
            // RoleUsageControl
            // 
            this.Controls.Add(this.mUsageLabel);            
            this.Controls.Add(this.roleUsageTreeView);
            this.Name = "RoleUsageControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion RoleUsageControl
}
