/*
 * A wizard page that lets the user pick the task's target object from a navigation tree.
 * SetEntityType configures the tree for a type string, builds it from a root entity and reapplies
 * any preset selection. Each selection change sets the Next button. When the wizard is schedulable
 * and permission checking is on, a failed permission check disables Next and shows a warning
 * label. Otherwise the rules for the chosen entity type decide. ValidateData repeats only the
 * permission check. The summary lists the entity's type and name.
 */
namespace VpxClient.TaskScheduler
{
	using System;
    using System.Windows.Forms;
    using Vmomi;
    using VmomiSupport;
	using VpxClient.Common;
    using VpxClient.Common.Localization;
    using VpxClientCommon;

	public class WzTaskEntity : VpxClientCommon.WizardFramework.TocWzPage
	{
        enum EntityType { VM, HOST, POOL };

        private EvteTo.CustomControls.LabelEx staticInvalidEntity;
        private System.ComponentModel.Container components = null;
        private ManagedEntity   mSelectedEntity;
		private NavView         mNavView;
        /// <summary>
        /// Stays VM unless SetEntityType receives "host" or "pool", because "vmgroup" and unknown
        /// strings leave it unchanged.
        /// </summary>
        private EntityType      mEntityType = EntityType.VM; 
        /// <summary>
        /// When false, any selection that passes the permission check enables Next.
        /// </summary>
        private bool            bSelectionRequired = true;
        /// <summary>
        /// Write-only switch that turns on the permission check in ValidateData and in the
        /// selection handler.
        /// </summary>
        private bool            mEntityPerformingTask = false;

		public WzTaskEntity(VpxClientCommon.WizardFramework.TocWizard myBoss, int depth) : base(myBoss) {
			InitializeComponent();

			mTitle       = Resource.GetString("TaskScheduler.WzTaskEntity.SelectAnEntity");
            mSubtitle    = Resource.GetString("TaskScheduler.WzTaskEntity.ObjectOfTheTask");
            mTocEntry    = Resource.GetString("TaskScheduler.WzTaskEntity.SelectAnEntity");

            mGroupDepth  = depth;

			mNavView.TreeStyle = NavView.TreeStyles.Grey;

			// register for SelectionChanged events
			mNavView.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(mNavView_SelectionChanged);

            mPageContextID = 1134;
        }

        public void SetEntityType(string type, ManagedEntity rootEntity) {
            // Only fills a missing service, so a service assigned earlier is kept.
            if (null == mNavView.Service) {
                mNavView.Service = VpxClient.Common.Globals.Vmomi.Service;
            }
            if (type == "host") {
                mNavView.TreeFilter = NavView.TreeFilters.Hosts | NavView.TreeFilters.Pools | NavView.TreeFilters.Datacenters;
                mEntityType = EntityType.HOST;
            }
            else if (type == "vm") {
                mNavView.TreeFilter = NavView.TreeFilters.VMs | NavView.TreeFilters.Folders;
                mEntityType = EntityType.VM;
            }
            else if (type == "vmgroup") {
                // Shows VMs without folders and keeps the previous entity type, which is VM by
                // default.
                mNavView.TreeFilter = NavView.TreeFilters.VMs;
            }
            else if (type == "pool") {
                mNavView.TreeFilter = NavView.TreeFilters.Pools | NavView.TreeFilters.Hosts | NavView.TreeFilters.Clusters;
                mEntityType = EntityType.POOL;
            }
            else {
                // Any other string shows pools only and leaves the entity type as it was.
                mNavView.TreeFilter = NavView.TreeFilters.Pools;
            }

            mNavView.ShowDomainSelector = false;
            mNavView.SelectionOnlyMode  = true;
            mNavView.InitTree(rootEntity);
            mNavView.mTree.ExpandAll();

            // A preset stored through SelectedTaskEntity is applied only here, so set it before
            // calling SetEntityType.
            if (null != mSelectedEntity) {
                mNavView.SelectedObject = mSelectedEntity;
            }
        }

        public bool SelectionRequired {
            get { return bSelectionRequired; }
            set { bSelectionRequired = value; }
        }

        public bool EntityPerformingTask {
            set { mEntityPerformingTask = value; }
        }
        
        public override void OnDevalidate() {
			// Clears the tree selection when the page is invalidated.
			mNavView.SelectedObject = null;
		}   

        public void SetSubtitle(string sNewSubtitle) { mSubtitle = sNewSubtitle; }
		public void SetTitle(string sNewTitle)       { mTitle    = sNewTitle;    }
		public void SetTocEntry(string sTocEntry)    { mTocEntry = sTocEntry;    }

        /// <summary>
        /// Asymmetric: the setter stores a preset for SetEntityType, while the getter reads the
        /// tree's current selection.
        /// </summary>
        public ManagedEntity SelectedTaskEntity {
			set { mSelectedEntity = value; }
			get { return GetManagedEntity(); }
		}

		/// <summary>
		/// GetManagedEntity returns the ManagedEntity at the currently selected node.
		/// </summary>
        private ManagedEntity GetManagedEntity() {
            // The as cast gives null when the selected object is not a ManagedEntity.
            return mNavView.SelectedObject as ManagedEntity;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if(null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData() {
            VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard schedTocWiz = mWizard as VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard;

            // The type-specific rules from the selection handler are not rechecked here. A
            // non-schedulable wizard, or permission checking turned off, always yields Valid.
            if (null != schedTocWiz && mEntityPerformingTask && !schedTocWiz.ValidateTaskPermissions(mNavView.SelectedObject as ManagedEntity)) {
                return VpxClientCommon.WizardFramework.PageValidationResult.Invalid;
            }
            return VpxClientCommon.WizardFramework.PageValidationResult.Valid;
        }

		public override void AddSummaryItems(System.Windows.Forms.ListView list) {
            ListViewItem newItem;
            String       sType = "";

            switch (mEntityType) {
                case EntityType.HOST: sType = Resource.GetString("TaskScheduler.WzTaskEntity.HostEntity"); break;
                case EntityType.POOL: sType = Resource.GetString("TaskScheduler.WzTaskEntity.PoolEntity"); break;
                case EntityType.VM:   sType = Resource.GetString("TaskScheduler.WzTaskEntity.VMEntity");   break;
            }

            if (sType != "") {
                newItem = new ListViewItem(sType);
            
                ManagedEntity newEntity = GetManagedEntity();

                // With no selection, the summary gets no row even though the type is known.
                if (null != newEntity) {
                    newItem.SubItems.Add(newEntity.GetName());
                    list.Items.Add(newItem);
                }
            }
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzTaskEntity));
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
            this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.IconsOnlyButtonText;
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
            this.mNavView.ShowDomainSelector = false;
            this.mNavView.SlidingBtnText = "";
            this.mNavView.StyleEx = ((long)(0));
            this.mNavView.TabStyleButtons = false;
            this.mNavView.ToolbarProp = "";
            this.mNavView.TopSeparator = false;
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.Grey;
            this.mNavView.ViewID = EvteTo.CustomControls.ViewID.Undefined;
            this.mNavView.ViewType = EvteTo.CustomControls.ViewType.Default;
            // 
            // staticInvalidEntity
            // 
            resources.ApplyResources(this.staticInvalidEntity, "staticInvalidEntity");
            this.staticInvalidEntity.AntiAliasedText = false;
            this.staticInvalidEntity.Name = "staticInvalidEntity";
            // 
            // WzTaskEntity
            // 
            this.Controls.Add(this.staticInvalidEntity);
            this.Controls.Add(this.mNavView);
            resources.ApplyResources(this, "$this");
            this.Name = "WzTaskEntity";
            this.ResumeLayout(false);

        }
		private void mNavView_SelectionChanged(object sender) {
            VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard schedTocWiz = mWizard as VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard;

            // The label is hidden first, so it stays visible only while the permission check
            // fails.
            this.staticInvalidEntity.Visible = false;

            if (null != schedTocWiz && mEntityPerformingTask && !schedTocWiz.ValidateTaskPermissions(mNavView.SelectedObject as ManagedEntity)) {
                mWizard.NextEnabled = false;
                this.staticInvalidEntity.Visible = true;
            }
            else if (bSelectionRequired) {
                if (EntityType.VM == mEntityType) {
                    VirtualMachine vm = mNavView.SelectedObject as VirtualMachine;
                    // Next starts disabled and is enabled only for a VM whose inventory node
                    // exists and is not a template.
                    mWizard.NextEnabled = false;
                    if (null != vm) {
                        VirtualMachineNode vmNode = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(vm) as VirtualMachineNode;
                        if (null != vmNode && !vmNode.IsTemplate) {
                            mWizard.NextEnabled = true;
                        }
                    }
                }
                else if (EntityType.POOL == mEntityType) {
                    // Either a resource pool or a compute resource counts as a valid pool target.
                    mWizard.NextEnabled = (null != mNavView.SelectedObject as ResourcePool || null != mNavView.SelectedObject as ComputeResource);
                }
                else if (EntityType.HOST == mEntityType) {
                    // Accepts a host, or a compute resource that is not a cluster, so selecting a
                    // cluster disables Next.
                    mWizard.NextEnabled = (null != mNavView.SelectedObject as HostSystem || (null != mNavView.SelectedObject as ComputeResource && null == mNavView.SelectedObject as ClusterComputeResource));
                }
            }
            else {
    			// The selection is optional, so Next is enabled whatever is picked.
    			mWizard.NextEnabled = true;
	    	}
		}
	}
}
