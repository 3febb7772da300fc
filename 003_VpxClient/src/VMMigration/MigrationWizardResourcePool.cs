/*
 * Drives the resource-pool step of the migration wizard, with the tree limited to resource pools
 * and hosts. On activation it selects the navigation root if nothing is selected yet. Each
 * selection handler runs the inherited handling, and then the Pool test decides whether Next is
 * enabled. A resource pool must also grant the assign-VM-to-pool privilege; without it an error is
 * shown and Next is disabled without running the test.
 */
using System;
using System.Drawing;
using System.Resources;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VmomiSupport;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using ID = VmomiSupport.PrivilegeIds.Resource;

namespace VpxClient.VMMigration
{
    /// <summary>
    /// MigrationWizardResourcePool
    ///
    /// The wizard page used to select the resource pool of the destination
    /// of the migrated virtual machine.
    /// </summary>
    internal class MigrationWizardResourcePool : MigrationWizardDest
    {
        /// <summary>
        /// Builds only the layout. Unlike the other constructor, it sets no tree filter, display
        /// strings or page context id.
        /// </summary>
        public MigrationWizardResourcePool()
        {
            this.InitializeComponent();
        }
        public MigrationWizardResourcePool(TocWizard myBoss) :
            base (myBoss)
        {
            SetTreeFiters(sTreeFilters);
		    InitializeComponent();

            // ReadDisplayStrings is virtual, so an override in a subclass runs here, before that
            // subclass's own constructor body.
            ReadDisplayStrings();
            mPageContextID = 1126;
        }

        //provide the strings shown in the page the chance to change based on client type
        protected virtual void ReadDisplayStrings()
        {
            mTocEntry = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardResourcePool.SelectResourcePool" );
            mTitle = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardResourcePool.SelectResourcePool" );
            mSubtitle = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardResourcePool.SelectResourcePoolForVMMigration" );
        }

        public override void OnActivate()
        {
           base.OnActivate();

            // The root is preselected only when nothing is selected, so a choice the user already
            // made is kept when the page is shown again.
            if (mUserControlNavView.GetSelectedObject() == null)
            {
                VmomiSupport.InventoryTreeNode root = GetNavigationRoot();

                if (root != null)
                {
                    mUserControlNavView.SetSelectedObject(root.ManagedObject);
                }
            }

        }

        protected override void OnClusterComputeResourceSelected(object source, NavViewEventArgs args)
        {
            base.OnClusterComputeResourceSelected(source, args); // perform existing logic

            bool ok = RunTests(EnumTest.Pool);
            if (ok)
            {
                EnableButtonNext();
                return;	// Compatibility checks passed.
            }

            DisableButtonNext();
        }

        protected override void OnHostSystemSelected(object source, NavViewEventArgs args)
        {
            base.OnHostSystemSelected(source, args); // perform existing logic

            bool ok = RunTests(EnumTest.Pool);
            if (ok)
            {
                EnableButtonNext();
                return;	// Compatibility checks passed.
            }

            DisableButtonNext();
        }

        protected override void OnResourcePoolSelected(object source, NavViewEventArgs args)
        {
            base.OnResourcePoolSelected(source, args); // perform existing logic

            // The privilege check comes before the Pool test, so a pool the user cannot assign to
            // is rejected with its own message.
            bool resourcePoolOk = Helper.CheckPrivilegeOnEntity(args.ResourcePool, ID.AssignVMToPool);
            if(!resourcePoolOk)
            {
            	 string message = Resource.GetString("MigrationWizardResourcePool.NoPermissionAssignVMToPool");
            	 ShowTextError(message);
            	 DisableButtonNext();
            	 return;
            }
            
            bool ok = RunTests(EnumTest.Pool);
            if (ok)
            {
                EnableButtonNext();
                return;	// Compatibility checks passed.
            }

            DisableButtonNext();
        }

        protected override void OnNothingSelected(object sender, System.EventArgs e)
        {

            ClearErrors();

            // Next is disabled here, so an empty selection does not keep the button state left by
            // an earlier choice.
            DisableButtonNext();

            base.OnNothingSelected(sender, e); // perform existing logic
        }

        /// <summary>
        /// Applies the resource settings to the inherited mUserControlNavView, which already exists
        /// here because the base constructor runs before this one.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(MigrationWizardResourcePool));
            this.SuspendLayout();
            // 
            // mUserControlNavView
            // 
            this.mUserControlNavView.Name = "mUserControlNavView";
            this.mUserControlNavView.Size = ((System.Drawing.Size)(resources.GetObject("mUserControlNavView.Size")));
            // 
            // MigrationWizardResourcePool
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MigrationWizardResourcePool";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

		// ************************************************************************
		// Constants
		// ************************************************************************
		static readonly VpxClientCommon.NavView.TreeFilters sTreeFilters = NavView.TreeFilters.ResourcePool | NavView.TreeFilters.Host;

    }
}
