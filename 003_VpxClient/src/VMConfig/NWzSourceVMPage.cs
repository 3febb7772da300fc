/*
 * Wizard page where the user picks the virtual machine or template to clone or deploy from. On
 * activation it points a navigation tree at the global inventory service and filters it by mode:
 * in deploy mode it shows templates plus powered-off and suspended machines, and in clone mode
 * only powered-off and suspended machines. It also reselects any earlier pick. The tree's
 * selection handler stores the chosen machine in SourceVM and shows a warning label when task
 * permissions fail. It enables Next only when the machine's template flag matches the mode and,
 * when deploying a template, the deploy privilege is held. Validation hands SourceVM to the
 * wizard's EstablishOriginalVm, and the summary row reads the wizard's OriginalVM back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClient.Common.Localization;
using VpxClient.Common;

namespace VpxClient.VMConfig
{
    public class NWzSourceVMPage : TocWzPage
    {
        private NWz mNWz;
        private System.ComponentModel.Container components = null;
        private VpxClientCommon.NavView mNavView;
        private EvteTo.CustomControls.LabelEx staticInvalidEntity;
        /// <summary>
        /// Null until the selection handler sees a virtual machine; OnActivate reselects it in the
        /// tree whenever it is non-null.
        /// </summary>
        private Vmomi.VirtualMachine mSourceVM = null;
        /// <summary>
        /// Lets outside code preset or read the pick; a preset value is selected in the tree on the
        /// next activation.
        /// </summary>
        public Vmomi.VirtualMachine SourceVM
        {
            get { return mSourceVM; }
            set { mSourceVM = value; }
        }

        public NWzSourceVMPage(TocWizard wizard)
            : base(wizard)
        {
            InitializeComponent();
            mNWz = (NWz)wizard;
            // Clone mode gets the clone titles; every other mode gets the deploy texts.
            if ( mNWz.Mode == NWzModes.Clone )
            {
                mTitle = Resource.GetString("NWz.NWzSourceVMPage.TitleClone");
                mSubtitle = Resource.GetString("NWz.NWzSourceVMPage.SubTitleClone");
            }
            else
            {
                mTitle = Resource.GetString("VMConfig.NWzSourceVMPage.TitleDeploy");
                mSubtitle = Resource.GetString("NWz.NWzSourceVMPage.SubTitleDeploy");
            }
            mTocEntry = Resource.GetString("NWz.NWzSourceVMPage.Toc");

            // Subscribed once here, so each selection change in the tree runs
            // mNavView_SelectionChanged.
            mNavView.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(mNavView_SelectionChanged);
            mPageContextID = 1134;
        }

        /// <summary>
        /// Walks a folder's child entities recursively. It adds nodes for datacenters (children
        /// from both the VM and host folders) and folders, and makes the tree's selected object any
        /// machine whose template flag matches the mode; with several matches, the last one visited
        /// wins.
        /// </summary>
        void FillFromFolder(Vmomi.Folder f, TreeNodeCollection nodes)
        {
            Vmomi.ManagedEntityArray entities = f.GetChildEntity();

            for (int nentities = 0; nentities < entities.Count; nentities++)
            {
                Vmomi.ManagedEntity entity = entities[nentities];
                if (entity.GetType() == typeof(Vmomi.Datacenter))
                {
                    Vmomi.Datacenter dc = (Vmomi.Datacenter)entity;
                    TreeNode dcNode = new TreeNode(entity.GetName(), VpxClientCommon.TreeImages.Datacenter, VpxClientCommon.TreeImages.Datacenter);

                    nodes.Add(dcNode);
                    FillFromFolder(dc.GetVmFolder(), dcNode.Nodes);
                    FillFromFolder(dc.GetHostFolder(), dcNode.Nodes);

                    if (dcNode.Nodes.Count == 0)
                        dcNode.Nodes.Remove(dcNode);
                    // When a datacenter's only child carries the same text, the code detaches that
                    // child and adds each of its children to the datacenter node.
                    if (dcNode.Nodes.Count == 1 && dcNode.Text == dcNode.Nodes[0].Text)
                    {
                        TreeNode folderNode = dcNode.Nodes[0];
                        dcNode.Nodes.RemoveAt(0);
                        foreach (TreeNode node in folderNode.Nodes)
                            dcNode.Nodes.Add(node);
                    }

                    dcNode.Tag = null;
                }
                else if (entity.GetType() == typeof(Vmomi.Folder))
                {
                    TreeNode folderNode = new TreeNode(entity.GetName(), VpxClientCommon.TreeImages.Folder, VpxClientCommon.TreeImages.Folder);

                    nodes.Add(folderNode);
                    FillFromFolder((Vmomi.Folder)entity, folderNode.Nodes);

                    if (folderNode.Nodes.Count == 0)
                        folderNode.Nodes.Remove(folderNode);

                    folderNode.Tag = null;
                }
                else if (entity.GetType() == typeof(Vmomi.VirtualMachine))
                {
                    Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)entity;
                    Vmomi.Vm.ConfigInfo info = vm.GetConfig();
                    // Machines without config info are skipped; clone mode accepts only
                    // non-templates and deploy mode only templates.
                    if (info != null &&
                       ((mNWz.Mode == NWzModes.Clone  && ! info.Template) ||
                        (mNWz.Mode == NWzModes.Deploy && info.Template)))
                    {
                        mNavView.SelectedObject = vm;
                    }
                }
            }
        }

        public override void OnActivate()
        {
            // Next stays disabled until the selection handler approves a machine.
            mNWz.NextEnabled = false;
            try
            {
                Vmomi.ServiceInstanceContent service = VpxClient.Common.Globals.Vmomi.ServiceContent;
                Vmomi.Folder rootFolder = service.RootFolder;

                mNavView.Service = VpxClient.Common.Globals.Vmomi.Service;
                mNavView.ShowDomainSelector = false;
                mNavView.SelectionOnlyMode = true;
                // Templates are listed only in deploy mode; clone mode lists just powered-off and
                // suspended machines.
                if (mNWz.Mode == NWzModes.Deploy)
                    mNavView.TreeFilter = VpxClientCommon.NavView.TreeFilters.ShowTemplates |
                                          VpxClientCommon.NavView.TreeFilters.ShowPoweredOffVM |
                                          VpxClientCommon.NavView.TreeFilters.ShowSuspendedVM;
                else
                    mNavView.TreeFilter = VpxClientCommon.NavView.TreeFilters.ShowPoweredOffVM |
                                          VpxClientCommon.NavView.TreeFilters.ShowSuspendedVM;
                // The tree is rebuilt and fully expanded on each activation, then the earlier
                // pick, if any, is selected again.
                mNavView.InitTree(null);
                mNavView.mTree.ExpandAll();
                if (mSourceVM != null)
                {
                    mNavView.SelectedObject = mSourceVM;
                }
            }
            catch (System.Exception e)
            {
                // Any failure while setting up the tree is shown in a dialog titled with the page
                // title, and Next stays disabled.
                VpxClientCommon.Util.Dialogs.ShowException(e, mTitle);
            }
        }

        public override PageValidationResult ValidateData()
        {
            // Next is enabled only after the selection handler has stored a machine, so SourceVM
            // is normally non-null here.
            mNWz.EstablishOriginalVm(SourceVM);

            return PageValidationResult.Ok;
        }

        public override void AddSummaryItems(System.Windows.Forms.ListView list)
        {
            ListViewItem sum;
            if (mNWz.Mode == NWzModes.Clone)
            {
                // The template query returns a nullable bool; only a definite false gives the
                // plain clone label, while true or null gives the clone-from-template label.
                bool? template = VpxClient.Common.Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(mNWz.OriginalVM);
                if (template != null && (bool)template == false)
                    sum = new ListViewItem(Resource.GetString("NWz.Summary.SourceClone"));
                else
                    sum = new ListViewItem(Resource.GetString("NWz.Summary.SourceCloneTemplate"));
            }
            else
            {
                sum = new ListViewItem(Resource.GetString("NWz.Summary.SourceDeploy"));
            }
            // The name comes from the wizard's OriginalVM, as set by ValidateData, not from
            // mSourceVM directly.
            sum.SubItems.Add(mNWz.OriginalVM.GetName());
            list.Items.Add(sum);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzSourceVMPage));
            this.mNavView = new VpxClientCommon.NavView();
            this.staticInvalidEntity = new EvteTo.CustomControls.LabelEx();
            this.SuspendLayout();
            // 
            // mNavView
            // 
            this.mNavView.Active = false;
            resources.ApplyResources(this.mNavView, "mNavView");
            this.mNavView.AutoArrangeButtons = true;
            this.mNavView.BackColor = System.Drawing.SystemColors.Control;
            this.mNavView.Behavior = VpxClientCommon.NavView.Options.None;
            this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mNavView.BottomSeparator = false;
            this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.DropDownListComponent;
            this.mNavView.CanHideToolbar = true;
            this.mNavView.CanShowButtonsTextOptions = true;
            this.mNavView.CanShowVMs = true;
            this.mNavView.ControlIndex = 0;
            this.mNavView.DockPaddingExtend = 6;
            this.mNavView.GapBetweenButtons = 4;
            this.mNavView.HasBorder = false;
            this.mNavView.InsertControl = false;
            this.mNavView.LeftSeparator = false;
            this.mNavView.Name = "mNavView";
            this.mNavView.RightSeparator = false;
            this.mNavView.SelectedObject = null;
            this.mNavView.SelectionOnlyMode = true;
            this.mNavView.Serializable = false;
            this.mNavView.Service = null;
            this.mNavView.ShowDomainSelector = false;
            this.mNavView.SlidingBtnText = "";
            this.mNavView.StyleEx = ((long)(0));
            this.mNavView.TabStyleButtons = false;
            this.mNavView.ToolbarProp = "";
            this.mNavView.TopSeparator = false;
            this.mNavView.TreeFilter = ((VpxClientCommon.NavView.TreeFilters)(((VpxClientCommon.NavView.TreeFilters.ShowTemplates | VpxClientCommon.NavView.TreeFilters.ShowPoweredOffVM)
                        | VpxClientCommon.NavView.TreeFilters.ShowSuspendedVM)));
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.InventoryListView;
            this.mNavView.ViewID = ((EvteTo.CustomControls.ViewID)(0));
            this.mNavView.ViewType = ((EvteTo.CustomControls.ViewType)(0));
            // 
            // staticInvalidEntity
            // 
            resources.ApplyResources(this.staticInvalidEntity, "staticInvalidEntity");
            this.staticInvalidEntity.AntiAliasedText = false;
            this.staticInvalidEntity.Name = "staticInvalidEntity";
            // 
            // NWzSourceVMPage
            // 
            this.Controls.Add(this.staticInvalidEntity);
            this.Controls.Add(this.mNavView);
            this.Name = "NWzSourceVMPage";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

        private void mNavView_SelectionChanged(object sender)
        {
            // Next is turned off first, so every early exit below leaves it off.
            mNWz.NextEnabled = false;
            Vmomi.VirtualMachine vm = mNavView.SelectedObject as Vmomi.VirtualMachine;
            if (vm != null)
            {
                mNWz.NextEnabled = false;
                mSourceVM = vm;
                if (mSourceVM != null)
                {
                    SchedulableTocWizard wizard = mWizard as SchedulableTocWizard;
                    // The owning wizard is expected to be a SchedulableTocWizard; the warning
                    // label appears when ValidateTaskPermissions returns false, but Next is
                    // decided separately below.
                    staticInvalidEntity.Visible = !wizard.ValidateTaskPermissions(mSourceVM);

                    VirtualMachineNode node = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(mSourceVM) as VirtualMachineNode;
                    if (node != null)
                    {
                        // Deploying from a template also needs the deploy-template privilege on
                        // it; without it the handler returns with Next still disabled.
                        MethodNameISet perms = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(mSourceVM);
                        if (node.IsTemplate && mNWz.Mode == NWzModes.Deploy &&
                            !VpxClient.Common.Util.Helper.HasPrivilege(mSourceVM, perms,
                                                 VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Clone,
                                                 VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.DeployTemplate))
                        {
                            return;
                        }
                        // Next is enabled only when the template flag matches the mode: a plain
                        // machine for clone, a template for deploy. If the machine has no
                        // VirtualMachineNode in the inventory, Next stays disabled.
                        if ((!node.IsTemplate && mNWz.Mode == NWzModes.Clone) ||
                            ( node.IsTemplate && mNWz.Mode == NWzModes.Deploy))
                        {
                            mWizard.NextEnabled = true;
                        }
                    }
                }
            }
        }
    }
}
