/*
 * Collects the name and inventory folder for a virtual machine the owning NWz wizard will create,
 * clone or import, and writes both back into that wizard. On each activation, InitializePage first
 * sets up the folder tree (or hides it on a single-host inventory) and picks a starting folder,
 * then proposes a name, reserving a unique one through the inventory service when the wizard holds
 * none. Every edit of the name box and every tree selection runs AbleNext, which re-derives
 * mSelFolder from the tree and enables Next only when the name and folder both pass. ValidateData
 * rejects a name already used under mSelFolder, then commits folder and name; Normal and OvfImport
 * modes store the name in OutConfig.Name, other modes in OutTargetName. The mNameReserved flag
 * tracks a pending reservation so it is released when the name is re-proposed, edited or the page
 * is disposed.
 */
namespace VpxClient.VMConfig
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using VpxClient.Common;
    using VpxClient.Common.Localization;
    using VpxClient.Common.Util;
    using EvteTo.CustomControls;
    using VpxClientCommon;
    using VpxClientCommon.WizardFramework;
    using VpxClientCommon.SchedulableWizardFramework;
    using VirtualInfrastructure;
    using Vmomi;
    using VmomiSupport;
    using PrivilegeIds = VmomiSupport.PrivilegeIds;

    public class NWzNameLocPage : TocWzPage
    {
        protected System.Windows.Forms.Label lblInstructions;
        public System.Windows.Forms.Label lblName;
        private EvteTo.CustomControls.ValidatingTextBox txtName;
        protected System.Windows.Forms.Label lblFolder;
        private VpxClientCommon.NavView mNavFolders;
        protected System.Windows.Forms.Label lblHostClient;
        /// <summary>
        /// True while a name obtained from ReserveUniqueNameForNewChild is still pending;
        /// GetUniqueName, OnNameChanged and Dispose check it before discarding the latest
        /// reservation.
        /// </summary>
        private bool mNameReserved = false;
        /// <summary>
        /// When true, a blank or whitespace-only name does not disable Next, and the non-Normal,
        /// non-OvfImport modes leave a blank target name blank instead of generating one.
        /// </summary>
        private bool mAllowEmptyName = false;
        /// <summary>
        /// The owning wizard, cast from the constructor argument; it supplies mode, input
        /// datacenter and default or forced folder, and receives the chosen name and folder.
        /// </summary>
        private NWz mNWz;
        /// <summary>
        /// Localized format string; each top-level folder that fails QualifyFolder has its node
        /// text substituted into it and is shown in gray.
        /// </summary>
        private string mGrayFlag;
        /// <summary>
        /// Made visible when the wizard reports that task permissions on the selected folder are
        /// missing.
        /// </summary>
        private EvteTo.CustomControls.LabelEx staticInvalidEntity;
        protected System.Windows.Forms.Label lblNameFromVMXfile;
        /// <summary>
        /// Target folder for the VM; set by InitializeLocation and AbleNext, cleared by AbleNext
        /// when the tree selection does not qualify, and read by GetUniqueName, CheckUniqueName and
        /// ValidateData.
        /// </summary>
        private Folder mSelFolder;

        /// <summary>
        /// Read by InitializeName, AbleNext, OnNameChanged and ValidateData; InitializeLocation
        /// switches it on only for the duration of one AbleNext call.
        /// </summary>
        public bool AllowEmptyName
        {
            get
            {
                return mAllowEmptyName;
            }
            set
            {
                mAllowEmptyName = value;
            }
        }

        /// <summary>
        /// Write-only, like Title and Subtitle below; the constructor sets the mode-specific
        /// default, so a value assigned here after construction replaces it.
        /// </summary>
        public string TocEntry
        {
            set
            {
                mTocEntry = value;
            }
        }

        public string Title
        {
            set
            {
                mTitle = value;
            }
        }

        public string Subtitle
        {
            set
            {
                mSubtitle = value;
            }
        }

        /// <summary>
        /// Returns true if the folder has the necessary privileges to
        /// create the virtual machine.
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        protected virtual bool QualifyFolder(Folder folder)
        {
            // Only Normal and OvfImport modes check privileges; every other mode accepts any
            // folder through the else branch.
            if (mNWz.Mode == NWzModes.Normal
                || mNWz.Mode == NWzModes.OvfImport)
            {
                // Create on the folder is required for both typical and custom setups.
                if (!VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                         folder, PrivilegeIds.VirtualMachine.Inventory.Create))
                {
                    return false;
                }

                // A typical setup needs rights to add a new disk; a custom setup accepts any one
                // of new disk, existing disk or raw device, so a user holding only AddExistingDisk
                // qualifies for custom but not typical.
                if (mNWz.IsTypical==true)
                {
                    return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                              folder, PrivilegeIds.VirtualMachine.Config.AddNewDisk);
                }
                else
                {
                    return
                         VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                              folder, PrivilegeIds.VirtualMachine.Config.AddNewDisk) ||

                         VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                              folder, PrivilegeIds.VirtualMachine.Config.AddExistingDisk) ||

                         VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                              folder, PrivilegeIds.VirtualMachine.Config.RawDevice);
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Leaves mNWz null and skips the mode-specific titles and labels.
        /// </summary>
        public NWzNameLocPage()
        {
            InitializeComponent();
            Helper.SetMaxLength(txtName);
        }

        public NWzNameLocPage(TocWizard myBoss) : base(myBoss)
        {
            InitializeComponent();
            Helper.SetMaxLength(txtName);

            // The cast throws InvalidCastException for a wizard that is not an NWz; mNWz must be
            // set before the mode switch below reads it.
            mNWz = (NWz) myBoss;

            mGrayFlag = Resource.GetString("NWz.NameLocPage.InsufficientPrivileges");
            mGroupDepth = 0;

            // OvfImport gets import-specific titles, table-of-contents entry and labels; all other
            // modes share the generic text.
            switch (mNWz.Mode)
            {
                case NWzModes.OvfImport:
                    mTitle = Resource.GetString("NWz.NameLocPage.ImportTitle");
                    mSubtitle = Resource.GetString("NWz.NameLocPage.ImportSubtitle");
                    mTocEntry = Resource.GetString("NWz.NameLocPage.ImportTOCentry");

                    lblInstructions.Text = Resource.GetString("NWz.NameLocPage.ImportDescription");
                    lblHostClient.Text = Resource.GetString("NWz.NameLocPage.ImportHostLabel");
                    break;

                default:
                    mTitle = Resource.GetString("NWz.NameLocPage.Title");
                    mSubtitle = Resource.GetString("NWz.NameLocPage.Subtitle");
                    mTocEntry = Resource.GetString("NWz.NameLocPage.TOCentry");

                    lblInstructions.Text = Resource.GetString("NWz.NameLocPage.Description");
                    lblHostClient.Text = Resource.GetString("NWz.NameLocPage.HostLabel");
                    break;
            }

            mPageContextID = 1002;
        }

        public override void AddSummaryItems(ListView list)
        {
            // handle name.
            ListViewItem name = new ListViewItem(Resource.GetString("NWz.Summary.NameColon"));

            // The same mode split that ValidateData and OnNameChanged use to store the name, so
            // the summary shows what was committed.
            switch (mNWz.Mode)
            {
                case NWzModes.Normal:
                case NWzModes.OvfImport:
                    name.SubItems.Add(mNWz.OutConfig.Name);
                    break;

                default:
                    name.SubItems.Add(mNWz.OutTargetName);
                    break;
            }
            list.Items.Add(name);

            // The folder row is left out on a single-host inventory, where the folder tree is
            // hidden, and also whenever the wizard holds no folder.
            if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                // handle folder.
                ListViewItem folder = new ListViewItem(Resource.GetString("NWz.Summary.Folder"));

                if (mNWz.OutFolder != null)
                {
                    folder.SubItems.Add(Globals.Vmomi.Service.Inventory.GetName(mNWz.OutFolder));
                    list.Items.Add(folder);
                }
            }
        }

        /// <summary>
        /// Runs on every activation, so returning to this page rebuilds the tree from current
        /// wizard state; a name already stored is kept rather than regenerated.
        /// </summary>
        public override void OnActivate()
        {
            InitializePage();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            txtName.Focus();
            txtName.Select();
        }

        private void InitializePage()
        {
            // The service must be assigned before InitializeLocation calls InitTree on this view.
            this.mNavFolders.Service = Globals.Vmomi.Service;
            // Location comes first because GetUniqueName reserves within mSelFolder, which
            // InitializeLocation sets; with mSelFolder still null the proposed name would be an
            // empty string.
            InitializeLocation();
            InitializeName();
            mNavFolders.Focus();
            txtName.Focus();
            txtName.SelectAll();

            // The note about the name coming from a VMX file is shown only when the wizard deploys
            // from one.
            this.lblNameFromVMXfile.Visible = mNWz.DeployFromVmx;
        }

        private void InitializeName()
        {
            switch (mNWz.Mode)
            {
                // Normal mode generates a name only when none is stored and ignores
                // AllowEmptyName, so a name typed on an earlier visit survives.
                case NWzModes.Normal:
                    if ((mNWz.OutConfig.Name == string.Empty) || (mNWz.OutConfig.Name == null))
                    {
                        mNWz.OutConfig.Name = GetUniqueName();
                    }
                    txtName.Text = mNWz.OutConfig.Name;
                    break;

                case NWzModes.OvfImport:
                    if (mNWz.OutConfig.Name == null || mNWz.OutConfig.Name == string.Empty)
                    {
                        // OvfImport defaults to the ID of the VM being imported and makes no
                        // reservation.
                        mNWz.OutConfig.Name = mNWz.OvfImportVm.ID;
                    }
                    txtName.Text = mNWz.OutConfig.Name;
                    break;

                default:
                    if (mNWz.OutTargetName == null
                        || mNWz.OutTargetName == string.Empty)
                    {
                        // In the remaining modes a blank target name stays blank when
                        // AllowEmptyName is true.
                        if (!AllowEmptyName)
                        {
                            mNWz.OutTargetName = GetUniqueName();
                        }
                    }
                    txtName.Text = mNWz.OutTargetName;
                    break;
            }
        }

        // 079859.  We need to track what name we've proposed to the user so that if they then open
        // the folder tree, we'll be careful to ensure that we don't pick a name that the user
        // doesn't know about already.  We did that by tracking what name we're proposing, and then
        // discarding that proposed name if we change our mind.
        private string GetUniqueName()
        {
            if (mNameReserved)
            {
                // Haven't committed to that name yet.
                Globals.Vmomi.Service.Inventory.DiscardLatestChildNameReservation();
            }
            mNameReserved = true;

            // With no folder there is nothing to reserve against, so an empty string is returned.
            if (mSelFolder != null)
            {
                // Asks the inventory service for an unused child name under mSelFolder for a
                // VirtualMachine; the reservation stays pending until the next discard.
                return Globals.Vmomi.Service.Inventory.ReserveUniqueNameForNewChild(mSelFolder, typeof(VirtualMachine));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Initializes the Folder Tree --
        /// 		
        /// 	Called from "OnActivate"
        /// </summary>
        private void InitializeLocation()
        {
            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                // HostClient Case-
                // VM has to be created in either mDefaultFolder or mForceFolder.
                // There is no way for defaultFolder to be null here since this is HostClient case.
                VpxDebug.Assert(mNWz.mForceFolder, "HostClient case should always force the VM folder!");
                lblFolder.Visible = false;
                mNavFolders.Enabled = false;
                mNavFolders.Visible = false;
                mSelFolder = mNWz.mDefaultFolder;
                // Moves the host label up into the row of the hidden folder label so no gap is
                // left.
                lblHostClient.Location = new Point(lblHostClient.Location.X, lblFolder.Location.Y);
                lblHostClient.Visible = true;
            }
            else
            {
                // Replaces the wider filter set in InitializeComponent so the tree lists only VM
                // and template inventory folders.
                mNavFolders.TreeFilter = NavView.TreeFilters.VMandVmTemplateInventoryFolders;

                // Either initialize the tree.
                if (mNWz.Mode != NWzModes.Clone)
                {
                    // Non-clone wizards show only the input datacenter's tree; clones start at the
                    // inventory root so any datacenter can become the target.
                    mNavFolders.InitTree(mNWz.mInDatacenter);
                }
                else
                {
                    mNavFolders.InitTree(Globals.Vmomi.Service.Inventory.RootFolder);
                }

                TreeNode tn = mNavFolders.NavTree.Nodes[0];

                if (tn != null)
                {
                    tn.Expand();

                    // For a clone, the input datacenter is preselected and its root VM folder
                    // becomes the provisional mSelFolder.
                    if (mNWz.Mode == NWzModes.Clone)
                    {
                        if (mNWz.mInDatacenter != null)
                        {
                            DatacenterNode dn = (DatacenterNode) Globals.Vmomi.Service.Inventory.GetNode(mNWz.mInDatacenter);

                            mSelFolder = dn.RootVirtualMachineFolder.ManagedObject as Folder;

                            mNavFolders.SelectedObject = mNWz.mInDatacenter;
                        }
                        else
                        {
                            // Without an input datacenter, the first child of the currently
                            // selected node is selected instead.
                            NodeInfo ni = mNavFolders.InfoForSelectedNode;

                            if ((ni != null) && (ni.node != null) && (ni.node.childNodes != null) && (ni.node.childNodes.Count > 0))
                            {
                                InventoryTreeNode nodeChildDatacenter = ni.node.childNodes[0];
                                mNavFolders.SelectedObject = nodeChildDatacenter.ManagedObject;
                            }
                        }

                        mNavFolders.SelectedNode.Expand();
                    }

                    // Kind of an ugly hack, but it is necessary -
                    // 063399 - To ensure that we do not pass true into the
                    // QualifyFolder call inside the AbleNext call below
                    bool oldEmptyName = AllowEmptyName;
                    // Forcing the flag lets AbleNext pass its name check even though
                    // InitializeName has not filled the box yet, so it goes on to derive
                    // mSelFolder from the preselection.
                    AllowEmptyName = true;
                    AbleNext();
                    AllowEmptyName = oldEmptyName;
                }

                // Gray the remaining folders.
                foreach (TreeNode child in mNavFolders.NavTree.Nodes)
                {
                    NodeInfo ni = child.Tag as NodeInfo;

                    if (ni == null)
                        continue;

                    if ((ni.node.ManagedObject is Folder) && !QualifyFolder(ni.node.ManagedObject as Folder))
                    {
                        child.ForeColor = SystemColors.GrayText;
                        child.Text = string.Format(mGrayFlag, child.Text);
                    }
                }

                // Force the tree to fully update its internal selection state, using the information
                // we've previously learned about.
                mNavFolders.SelectedObject = null;

                // Honor previously chosen folder before first-time-by-user selected folders.
                if (mNWz.OutFolder != null)
                {
                    // A folder already stored in the wizard wins over the tree-derived folder,
                    // which in turn wins over the wizard's default folder.
                    mSelFolder = mNWz.OutFolder;
                }
                else if (mSelFolder == null)
                {
                    mSelFolder = mNWz.mDefaultFolder;
                }
                mNavFolders.SelectedObject = mSelFolder;

                // If the selected folder is the root VM folder of its datacenter, select the
                // enclosing datacenter instead.
                if (mSelFolder != null)
                {
                    Datacenter dc = Globals.Vmomi.Service.Inventory.DatacenterFor[mSelFolder];

                    if (dc != null)
                    {
                        DatacenterNode dcn = (DatacenterNode) Globals.Vmomi.Service.Inventory.GetNode(dc);
                        Folder f = dcn.RootVirtualMachineFolder.ManagedObject as Folder;
                        if (f == mSelFolder)
                        {
                            // It would be "nice" to select the folder and datacenter, but the tree as implemented doesn't support
                            // multiple simultaneous selections.
                            mNavFolders.SelectedObject = dc;
                        }
                    }
                }

                if (mNavFolders.SelectedObject == null)
                {
                    // Auto-select only datacenter.
                    mNavFolders.SelectedObject = (ManagedObject) AutoSelectSingleDatacenter(tn);
                }

                // Prevent navigation away in wizards with forced folder.
                if (mNWz.mForceFolder)
                {
                    mNavFolders.Enabled = false;
                }
            }

            // Final Next check against the settled selection; in the single-host branch this is
            // the only check, and with the folder forced it depends on the name alone.
            AbleNext();
        }

        /// <summary>
        /// Walks down while each level has exactly one child; the first datacenter met on that
        /// chain is returned only if it has no child nodes. Example: root, one folder, one
        /// datacenter with no children returns that datacenter; a datacenter with a child folder,
        /// or a root with two children, returns null.
        /// </summary>
        private static Datacenter AutoSelectSingleDatacenter(TreeNode rootnode)
        {
            TreeNode nd = rootnode;

            while (nd.Nodes.Count == 1) // while only one child
            {
                TreeNode child = nd.Nodes[0];
                child.Expand();

                NodeInfo ninFirst = child.Tag as NodeInfo;

                if ((ninFirst != null) && (ninFirst.node != null) && (ninFirst.node.ManagedObject is Datacenter))
                {
                    if (child.Nodes.Count == 0)
                    {
                        return ninFirst.node.ManagedObject as Datacenter;
                    }
                    else
                    {
                        return null;
                    }
                }

                nd = child;
            }

            return null;
        }

        private void AbleNext()
        {
            // Trimming makes a whitespace-only name count as empty, e.g. "   " becomes "" and
            // fails unless AllowEmptyName.
            string nametext = txtName.Text.Trim();

            bool nameOk = AllowEmptyName || (nametext != string.Empty);

            // With a forced folder the folder checks are skipped and mSelFolder is left as
            // InitializeLocation set it; Next then depends on the name only. A failing name also
            // skips them, keeping the previous mSelFolder.
            if (nameOk && (!mNWz.mForceFolder))
            {
                // A selected datacenter is mapped to its root VM folder by this property.
                ManagedObject mo = VMFolderSelectedInNavView;

                nameOk = mo != null;

                if (nameOk)
                {
                    VpxClientCommon.Util.Inventory.Types type = VpxClientCommon.Util.Inventory.GetType(mo, Globals.Vmomi.Service.Inventory);

                    // Any inventory type other than a VM folder fails, such as a selected VM.
                    nameOk = type == VpxClientCommon.Util.Inventory.Types.VirtualMachineFolder;
                }

                if (nameOk)
                {
                    nameOk = QualifyFolder(mo as Folder);
                }

                // Keeps mSelFolder in step with the tree: a qualifying folder is stored, anything
                // else clears it, which makes ValidateData fail.
                if (nameOk)
                {
                    mSelFolder = (Folder) mo;
                }
                else
                {
                    mSelFolder = null;
                }
            }

            mNWz.NextEnabled = nameOk;
        }

        private ManagedObject VMFolderSelectedInNavView
        {
            get
            {
                // Reading this property has a side effect: in Clone mode each read stores a
                // selected datacenter in OutDatacenter.
                ManagedObject mo = mNavFolders.SelectedObject;

                if (mo is Datacenter)
                {
                    if (mNWz.Mode == NWzModes.Clone)
                    {
                        mNWz.OutDatacenter = (Datacenter) mo;
                    }

                    // User has choosen a Datacenter- need to que this data up from the datacenter node
                    DatacenterNode dcn = (DatacenterNode) Globals.Vmomi.Service.Inventory.GetNode(mo);

                    // Without a root VM folder node the Datacenter itself is returned.
                    if (dcn.RootVirtualMachineFolder != null)
                    {
                        mo = dcn.RootVirtualMachineFolder.ManagedObject;
                    }
                }

                return mo;
            }
        }

        /// <summary>
        /// Return true if Name is unique among the child nodes of
        /// the selected folder.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool CheckUniqueName(string name)
        {
            // Convenience overload that discards the duplicate name.
            string not_used = string.Empty;
            return CheckUniqueName(name, out not_used);
        }

        /// <summary>
        /// Return true if Name is unique among the child nodes of
        /// the selected folder.
        /// If not, dupname contains the duplicate.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dupname"></param>
        /// <returns></returns>
        private bool CheckUniqueName(string name, out string dupname)
        {
            dupname = string.Empty;

            // With no folder there are no siblings to compare, so any name counts as unique.
            if (mSelFolder == null)
            {
                return true;
            }

            InventoryTreeNode folderNode = Globals.Vmomi.Service.Inventory.GetNode(mSelFolder);

            if (folderNode.childNodes != null)
            {
                // Every child node the inventory holds for the folder is compared, whatever its
                // type.
                foreach (InventoryTreeNode vm in folderNode.childNodes)
                {
                    // Comparison ignores case, so "Web01" collides with an existing "WEB01";
                    // dupname receives the existing spelling for the error message.
                    if (string.Compare(vm.Name, name, true) == 0)
                    {
                        dupname = vm.Name;
                        return false;
                    }
                }
            }

            return true;
        }

        public override PageValidationResult ValidateData()
        {
            string namestr = txtName.Text.Trim();

            VpxDebug.Assert((namestr != string.Empty) || AllowEmptyName);

            string dup;
            // The boolean result is ignored; a non-empty dup is what signals a clash.
            CheckUniqueName(namestr, out dup);

            if (string.Empty != dup)
            {
                MessageBox.Show(string.Format(Resource.GetString("NWz.NameLocPage.DuplicateName"), dup),
                                Resource.GetString("NWz.NameLocPage.TOCentry"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtName.Focus();
                txtName.SelectAll();
                return PageValidationResult.Fail;
            }

            // No message is shown here; Next is normally already disabled in this state by
            // AbleNext.
            if (mSelFolder == null)
            {
                return PageValidationResult.Fail;
            }

            // The folder is handed to the wizard before the name is stored.
            mNWz.EstablishFolder(mSelFolder);

            switch (mNWz.Mode)
            {
                case NWzModes.Normal:
                case NWzModes.OvfImport:
                    mNWz.OutConfig.Name = namestr;
                    break;

                default:
                    mNWz.OutTargetName = namestr;
                    break;
            }

            return PageValidationResult.Pass;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases a reservation still pending when the page goes away, for example when
                // the wizard is cancelled before the name is edited.
                if ( mNameReserved )
                {
                    Globals.Vmomi.Service.Inventory.DiscardLatestChildNameReservation();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the controls and applies localized layout from the form's resources; the only
        /// behaviour wired here is TextChanged to OnNameChanged and SelectionChanged to
        /// nav_SelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzNameLocPage));
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtName = new EvteTo.CustomControls.ValidatingTextBox();
            this.mNavFolders = new VpxClientCommon.NavView();
            this.lblHostClient = new System.Windows.Forms.Label();
            this.staticInvalidEntity = new EvteTo.CustomControls.LabelEx();
            this.lblNameFromVMXfile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.Name = "lblInstructions";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.FinalFormat = "";
            this.txtName.InputFormat = "";
            this.txtName.Name = "txtName";
            this.txtName.TextChanged += new System.EventHandler(this.OnNameChanged);
            // 
            // mNavFolders
            // 
            this.mNavFolders.Active = false;
            resources.ApplyResources(this.mNavFolders, "mNavFolders");
            this.mNavFolders.AutoArrangeButtons = false;
            this.mNavFolders.BackColor = System.Drawing.SystemColors.Control;
            this.mNavFolders.Behavior = VpxClientCommon.NavView.Options.NotInUse;
            this.mNavFolders.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mNavFolders.BottomSeparator = false;
            this.mNavFolders.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mNavFolders.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.IconOnly;
            this.mNavFolders.CanHideToolbar = true;
            this.mNavFolders.CanShowButtonsTextOptions = true;
            this.mNavFolders.CanShowVMs = true;
            this.mNavFolders.ControlIndex = 0;
            this.mNavFolders.DockPaddingExtend = 6;
            this.mNavFolders.GapBetweenButtons = 4;
            this.mNavFolders.HasBorder = false;
            this.mNavFolders.InsertControl = false;
            this.mNavFolders.LeftSeparator = false;
            this.mNavFolders.Name = "mNavFolders";
            this.mNavFolders.RightSeparator = false;
            this.mNavFolders.SelectedObject = null;
            this.mNavFolders.SelectionOnlyMode = true;
            this.mNavFolders.Serializable = false;
            this.mNavFolders.Service = null;
            this.mNavFolders.ShowDomainSelector = false;
            this.mNavFolders.SlidingBtnText = "";
            this.mNavFolders.StyleEx = ((long)(0));
            this.mNavFolders.TabStyleButtons = false;
            this.mNavFolders.ToolbarProp = "";
            this.mNavFolders.TopSeparator = false;
            this.mNavFolders.TreeFilter = ((VpxClientCommon.NavView.TreeFilters)(((((VpxClientCommon.NavView.TreeFilters.VirtualMachines | VpxClientCommon.NavView.TreeFilters.VmTemplates)
                        | VpxClientCommon.NavView.TreeFilters.VirtualMachineFolders)
                        | VpxClientCommon.NavView.TreeFilters.VMandVmTemplateInventoryFolders)
                        | VpxClientCommon.NavView.TreeFilters.Datacenters)));
            this.mNavFolders.TreeStyle = ((VpxClientCommon.NavView.TreeStyles)(VpxClientCommon.NavView.TreeStyles.SingleSelect | VpxClientCommon.NavView.TreeStyles.SelectTreeNodes));
            this.mNavFolders.ViewID = EvteTo.CustomControls.ViewID.NoToolbar;
            this.mNavFolders.ViewType = EvteTo.CustomControls.ViewType.NoButtons;
            this.mNavFolders.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(this.nav_SelectionChanged);
            // 
            // lblHostClient
            // 
            resources.ApplyResources(this.lblHostClient, "lblHostClient");
            this.lblHostClient.Name = "lblHostClient";
            // 
            // staticInvalidEntity
            // 
            resources.ApplyResources(this.staticInvalidEntity, "staticInvalidEntity");
            this.staticInvalidEntity.AntiAliasedText = false;
            this.staticInvalidEntity.Name = "staticInvalidEntity";
            // 
            // lblNameFromVMXfile
            // 
            resources.ApplyResources(this.lblNameFromVMXfile, "lblNameFromVMXfile");
            this.lblNameFromVMXfile.Name = "lblNameFromVMXfile";
            // 
            // NWzNameLocPage
            // 
            this.Controls.Add(this.lblNameFromVMXfile);
            this.Controls.Add(this.staticInvalidEntity);
            this.Controls.Add(this.lblHostClient);
            this.Controls.Add(this.mNavFolders);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblInstructions);
            resources.ApplyResources(this, "$this");
            this.Name = "NWzNameLocPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void OnNameChanged(object sender, System.EventArgs e)
        {
            // Once the text changes, the shown name may no longer be the reserved one, so the
            // reservation is dropped and the flag cleared.
            if (mNameReserved)
            {
                // Have to reconsider.
                Globals.Vmomi.Service.Inventory.DiscardLatestChildNameReservation();
                mNameReserved = false;
            }

            string namestr = txtName.Text.Trim();
            // make sure whitespace is not considered as a valid input as well.
            if (AllowEmptyName || namestr != string.Empty)
            {
                // The name is written to the wizard on each change, not only in ValidateData; a
                // blank entry with AllowEmptyName false writes nothing and leaves the last stored
                // name in place.
                switch (mNWz.Mode)
                {
                    case NWzModes.Normal:
                    case NWzModes.OvfImport:
                        mNWz.OutConfig.Name = namestr;
                        break;

                    default:
                        mNWz.OutTargetName = namestr;
                        break;
                }
            }

            // Next is re-evaluated for the new text.
            AbleNext();
        }

        private void nav_SelectionChanged(object sender)
        {
            SchedulableTocWizard sTsMyBoss;

            // The owning wizard, viewed as a SchedulableTocWizard, supplies the task-permission
            // check below.
            sTsMyBoss = mWizard as SchedulableTocWizard;

            // AbleNext sets mSelFolder to the newly selected folder, so it runs before the check.
            AbleNext();

            // The permission label is recomputed only while a folder is selected.
            if (mSelFolder != null)
            {
                staticInvalidEntity.Visible = !sTsMyBoss.ValidateTaskPermissions(mSelFolder);
            }
        }
    }
}
