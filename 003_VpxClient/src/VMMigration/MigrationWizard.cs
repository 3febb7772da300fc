/*
 * Runs a multi-page wizard that moves one or more virtual machines to a cluster or host, a
 * resource pool and a datastore, either as a live migration or as a relocation, and can also
 * rebuild itself from a saved scheduled task. Initialize, or the scheduled-task decoders, fill the
 * shared target fields (compute resource, host, pool, inventory nodes). AddPages then uses those
 * fields to choose which pages appear, wires each page's selection events back into this class and
 * applies the skip rules. Page events update the same fields, fetch datastore constraints again
 * and re-skip dependent pages. A single MigrationValidator is shared with the pages, and
 * GetWizardOutput, SetTaskAction and AccumulateSummary read the final choices back out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.SchedulableWizardFramework;

namespace VpxClient.VMMigration
{

   /// <summary>
   /// Hands itself to the VM selection page as that page's validator in HookVmPage, so Validate
   /// below decides which machines the page accepts.
   /// </summary>
   internal class MigrationWizard : SchedulableTocWizard, IVirtualMachineValidator
   {
      /// <summary>
      /// Disposed in Dispose when it is non-null.
      /// </summary>
      private System.ComponentModel.Container components;

      /// <summary>
      /// All pages are created once in the constructor, and AddPages picks which of them join the
      /// wizard. AddPagesNormal can set mPagePool to null when no pool choice is needed, which is
      /// why most methods null-check the page fields before using them.
      /// </summary>
      MigrationWizardSrcVM mPageVM;
      MigrationWizardClusterPage mPageCluster;
      MigrationWizardHostPage mPageHost;
      MigrationWizardResourcePool mPagePool;
      MigrationWizardDatastorePage mPageDatastore;
      MigrationPriorityPage mMigrationPriorityPage;
      TocSummaryPage mPageSummary;

      public MigrationWizard()
      {
         InitializeComponent();

         DialogsDisplayParams.SetDialogDisplayParams(this);

         mTocWidth = 170;
         mGrayText.Text = String.Empty;

         // Stored so that AccumulateSummary can hand the same service to the summary builder.
         this.Service = (VmomiSupport.Service)Globals.Vmomi.Service;

         mPageVM = new MigrationWizardSrcVM(this, Resource.GetString("VMMigration.MigrationWizardSrcVM.SubtitleMigrate"));

         mPageCluster = new MigrationWizardClusterPage(this);
         mPageHost = new MigrationWizardHostPage(this);
         mPagePool = new MigrationWizardResourcePool(this);
         mPageDatastore = new MigrationWizardDatastorePage(this);
         mMigrationPriorityPage = new  MigrationPriorityPage(this);
         mPageSummary = new TocSummaryPage(this);
         mHelpFileName = Constants.HELP_FILE_NAME;
         mWzContextHelpID = 1123;
      }

      /// <summary>
      /// One validator instance is passed by reference to the cluster, host, pool and datastore
      /// pages. It holds the host, cluster, pool and VM list, and its HotMigration flag resets
      /// mMigrationMode whenever the VM list changes. The field initializer runs before the
      /// constructor body, so the instance exists before any other code can use it.
      /// </summary>
      MigrationValidator mMigrationValidator = new MigrationValidator();

      /// <summary>
      /// The chosen target host is stored only in the validator, so reading or writing this
      /// property keeps the wizard and every hooked page looking at the same host. When the
      /// validator is null, a read returns null and a write is dropped.
      /// </summary>
      Vmomi.HostSystem HostSystem
      {
         get
         {
            if (null != mMigrationValidator)
            {
               return mMigrationValidator.HostSystem;
            }
            return null;
         }
         set
         {
            if (null != mMigrationValidator)
            {
               mMigrationValidator.HostSystem = value;
            }
         }
      }



      /// <summary>
      /// Removing the handler before adding it means that a repeated call still leaves exactly one
      /// subscription, because the removed delegate has the same target and method as the one that
      /// is added.
      /// </summary>
      private void HookVmPage()
      {
         if (null != mPageVM)
         {
            mPageVM.VirtualMachineValidator = this;
            mPageVM.SelectionChanged -= new EventHandler(mPageVM_SelectionChanged);
            mPageVM.SelectionChanged += new EventHandler(mPageVM_SelectionChanged);
         }
      }

      /// <summary>
      /// Routes the cluster page's navigation events to the mPageCluster_ handlers below, then
      /// gives the page the shared validator and the migration mode as it stands when this method
      /// runs.
      /// </summary>
      private void HookClusterPage()
      {
         if (null != mPageCluster)
         {
            mPageCluster.INavViewEvents.ClusterComputeResourceSelected += new NavViewEventHandler(mPageCluster_ClusterComputeResourceSelected);
            mPageCluster.INavViewEvents.HostSystemSelected += new NavViewEventHandler(mPageCluster_HostSystemSelected);
            mPageCluster.INavViewEvents.ResourcePoolSelected += new NavViewEventHandler(mPageCluster_ResourcePoolSelected);
            mPageCluster.INavViewEvents.NothingSelected += new EventHandler(mPageCluster_NothingSelected);

            mPageCluster.MigrationValidator = mMigrationValidator;
            mPageCluster.MigrationMode = mMigrationMode;
         }
      }

      /// <summary>
      /// Same wiring as HookClusterPage, but the events go to the mPageHost_ handlers.
      /// </summary>
      private void HookHostPage()
      {
         if (null != mPageHost)
         {
            mPageHost.INavViewEvents.ClusterComputeResourceSelected += new NavViewEventHandler(mPageHost_ClusterComputeResourceSelected);
            mPageHost.INavViewEvents.HostSystemSelected += new NavViewEventHandler(mPageHost_HostSystemSelected);
            mPageHost.INavViewEvents.ResourcePoolSelected += new NavViewEventHandler(mPageHost_ResourcePoolSelected);
            mPageHost.INavViewEvents.NothingSelected += new EventHandler(mPageHost_NothingSelected);

            mPageHost.MigrationValidator = mMigrationValidator;
            mPageHost.MigrationMode = mMigrationMode;
         }
      }

      /// <summary>
      /// Same wiring as HookClusterPage, but the events go to the mPagePool_ handlers. When
      /// AddPagesNormal has dropped the pool page, mPagePool is null and nothing is wired.
      /// </summary>
      private void HookPoolPage()
      {
         if (null != mPagePool)
         {
            mPagePool.INavViewEvents.ClusterComputeResourceSelected += new NavViewEventHandler(mPagePool_ClusterComputeResourceSelected);
            mPagePool.INavViewEvents.HostSystemSelected += new NavViewEventHandler(mPagePool_HostSystemSelected);
            mPagePool.INavViewEvents.ResourcePoolSelected += new NavViewEventHandler(mPagePool_ResourcePoolSelected);
            mPagePool.INavViewEvents.NothingSelected += new EventHandler(mPagePool_NothingSelected);
            mPagePool.MigrationValidator = mMigrationValidator;
            mPagePool.MigrationMode = mMigrationMode;
         }
      }

      /// <summary>
      /// The datastore page raises no selection events to this class. It only receives the shared
      /// validator.
      /// </summary>
      private void HookDatastorePage()
      {
         if (null != mPageDatastore)
         {
            mPageDatastore.MigrationValidator = mMigrationValidator;
         }
      }

      /// <summary>
      /// The source VMs. The field is replaced only through VirtualMachines or SetVirtualMachine,
      /// and both of those call OnVirtualMachinesChanged afterwards.
      /// </summary>
      Vmomi.VirtualMachineArray mVirtualMachineArray;
      /// <summary>
      /// Inventory nodes for a preselected target. AddPagesNormal reads which of them are set: a
      /// host node fixes the target completely, while a cluster node alone still leaves a host to
      /// choose.
      /// </summary>
      VmomiSupport.ClusterNode mClusterNode;
      VmomiSupport.HostSystemNode mHostSystemNode;
      VmomiSupport.ComputeResourceNode mComputeResourceNode;
      VmomiSupport.InventoryTreeNode mInventoryTreeNode;
      /// <summary>
      /// Target pool. A non-null value when AddPages runs removes the pool page.
      /// OnResourcePoolChanged keeps this field and the validator's pool the same.
      /// </summary>
      Vmomi.ResourcePool mResourcePool;

      /// <summary>
      /// Target cluster or standalone compute resource. It selects the environment browser used for
      /// constraints and serves as the root of the pool page.
      /// </summary>
      Vmomi.ComputeResource mComputeResource;

      /// <summary>
      /// Seeds the target from the launch context and is expected before AddPages, which reads
      /// these fields to choose pages. The fields are cleared first so that a second call cannot
      /// keep an old host or cluster. The node type then picks the path: a cluster keeps only the
      /// cluster node and its constraints, a host node fixes the host, and a standalone compute
      /// resource fixes the host through the host node of its compute resource.
      /// </summary>
      public void Initialize(Vmomi.VirtualMachineArray virtualMachineArray, Vmomi.ComputeResource computeResource, Vmomi.ResourcePool resourcePool)
      {
         mClusterNode = null;
         mHostSystemNode = null;
         mComputeResource = null;
         mResourcePool = null;
         HostSystem = null;

         // Assigns the property rather than the field, so the VMs reach the pages and the
         // validator. This also resets mMigrationMode from the validator's HotMigration, which
         // overwrites any Migrate value set earlier.
         VirtualMachines = virtualMachineArray;
         mComputeResource = computeResource;
         mInventoryTreeNode = GetNode(computeResource);
         // When the compute resource has no inventory node, the node fields stay null and no
         // constraints are fetched. AddPagesNormal will then add both the cluster page and the
         // host page.
         if (null != mInventoryTreeNode)
         {
            VirtualInfrastructure.ManagedObject mo = mInventoryTreeNode.ManagedObject;
            // The cluster test must come before the ComputeResource test, because a
            // ClusterComputeResource also satisfies the broader `is Vmomi.ComputeResource` check
            // further down.
            if (mInventoryTreeNode.ManagedObject is Vmomi.ClusterComputeResource)
            {
               mClusterNode = GetNode(mo) as VmomiSupport.ClusterNode;
               RetrieveConstraints(computeResource as Vmomi.ClusterComputeResource);
            }
            else if (mInventoryTreeNode.ManagedObject is Vmomi.HostSystem)
            {
               mHostSystemNode = GetNode(mo) as VmomiSupport.HostSystemNode;
               HostSystem = mHostSystemNode.ManagedObject as Vmomi.HostSystem;
               // RetrieveConstraints receives a null compute resource here, so it clears both
               // config targets and the datastore page starts with an empty list.
               RetrieveConstraints(null, HostSystem);
            }
            else if (mInventoryTreeNode.ManagedObject is Vmomi.ComputeResource)
            {
               mComputeResourceNode = GetNode(mo) as VmomiSupport.ComputeResourceNode;
               mHostSystemNode = mComputeResourceNode.HostSystemNode;
               HostSystem = mHostSystemNode.ManagedObject as Vmomi.HostSystem;
               RetrieveConstraints(mComputeResource, HostSystem);
            }

            else
            {
               VpxDebug.Assert(false, "InventoryTreeNode.ManagedObject wrong type");
            }
         }
         // The pool is applied last, after the node logic, so the clearing at the top cannot undo
         // it.
         mResourcePool = resourcePool;
      }

      /// <summary>
      /// Fixes the target host from outside after Initialize and fetches constraints again for the
      /// current compute resource together with that host. The cluster and compute-resource nodes
      /// are left unchanged.
      /// </summary>
      public void SetHost(Vmomi.HostSystem hostSystem)
      {
         mHostSystemNode = GetNode(hostSystem) as VmomiSupport.HostSystemNode;
         HostSystem = mHostSystemNode.ManagedObject as Vmomi.HostSystem;
         RetrieveConstraints(mComputeResource, HostSystem);
      }

      /// <summary>
      /// Looks up the inventory tree node for a managed object. The `as` cast yields null when the
      /// lookup returns something other than an InventoryTreeNode.
      /// </summary>
      static VmomiSupport.InventoryTreeNode GetNode(VirtualInfrastructure.ManagedObject managedObject)
      {
         return Globals.Vmomi.Service.Inventory.GetNode(managedObject) as VmomiSupport.InventoryTreeNode;
      }

      /// <summary>
      /// Returns the host of a compute resource by way of its ComputeResourceNode, so the object
      /// passed in must map to that kind of node.
      /// </summary>
      Vmomi.HostSystem GetComputeResourceHost(Vmomi.ComputeResource computeResource)
      {
         VmomiSupport.ComputeResourceNode crNode =
            Globals.Vmomi.Service.Inventory.GetNode(computeResource) as
            VmomiSupport.ComputeResourceNode;
         return crNode.HostSystemNode.ManagedObject as Vmomi.HostSystem;
      }


      /// <summary>
      /// True for live migration and false for relocation. It selects the scheduled action, the
      /// move priority, and whether the priority and datastore pages appear.
      /// OnVirtualMachinesChanged and EditMigrationTask both overwrite it.
      /// </summary>
      bool mMigrationMode;

      /// <summary>
      /// Setting the mode does not re-run the page skip rules. Those rules read the field again the
      /// next time AddPages or a selection handler runs.
      /// </summary>
      public bool Migrate
      {
         get { return mMigrationMode; }
         set
         {
            mMigrationMode = value;
         }
      }


      /// <summary>
      /// Pushes a new VM list to the pages and the validator. The validator receives the list
      /// before mMigrationMode is read from its HotMigration, so the mode reflects the new VMs. The
      /// cluster page is re-rooted at the root folder here.
      /// </summary>
      private void OnVirtualMachinesChanged()
      {
         if (null != mPageCluster)
         {
            mPageCluster.VirtualMachineArray = mVirtualMachineArray;
            mPageCluster.SetNavigationRoot(Globals.Vmomi.Service.Inventory.RootFolder);
         }
         if (null != mPageHost)
         {
            mPageHost.VirtualMachineArray = mVirtualMachineArray;
         }

         mMigrationValidator.VirtualMachineArray = mVirtualMachineArray;
         mMigrationMode = mMigrationValidator.HotMigration;

         if (null != mPageDatastore)
         {
            mPageDatastore.SetVirtualMachines(mVirtualMachineArray);
         }
      }

      #region SetVirtualMachine/GetVirtualMachine

      /// <summary>
      /// Returns the VM only when exactly one is held. None or several (for example a Count of 3)
      /// give null, which keeps the single-VM comparison in mPageVM_SelectionChanged meaningful.
      /// </summary>
      Vmomi.VirtualMachine GetVirtualMachine()
      {
         if ((null != mVirtualMachineArray) && (1 == mVirtualMachineArray.Count))
         {
            return mVirtualMachineArray[0];
         }
         return null;
      }

      /// <summary>
      /// Replaces the list with a one-element list, or with an empty list for null, and then
      /// notifies the pages. It returns early when that same single VM is already held. Example:
      /// with a held list [A, B] and A passed in, Count is 2, so a new list [A] is built and the
      /// pages are updated.
      /// </summary>
      void SetVirtualMachine(Vmomi.VirtualMachine virtualMachine)
      {
         if (null != mVirtualMachineArray && 1 == mVirtualMachineArray.Count
            && mVirtualMachineArray[0] == virtualMachine)
         {
            return;
         }

         mVirtualMachineArray = new Vmomi.VirtualMachineArray();
         if (null != virtualMachine)
         {
            mVirtualMachineArray.Append(virtualMachine);
         }

         OnVirtualMachinesChanged();
      }

      /// <summary>
      /// The setter also accepts null, and OnVirtualMachinesChanged then passes that null on to the
      /// pages and the validator.
      /// </summary>
      public Vmomi.VirtualMachineArray VirtualMachines
      {
         get { return mVirtualMachineArray; }
         set
         {
            mVirtualMachineArray = value;
            OnVirtualMachinesChanged();
         }
      }

      /// <summary>
      /// Comes straight from the datastore page, which the shown code never sets to null after the
      /// constructor.
      /// </summary>
      public System.Collections.ArrayList VMInfoArray
      {
         get
         {
            return mPageDatastore.VMInfoArray;
         }
      }

      #endregion //SetVirtualMachine/GetVirtualMachine

      #region Constraints
      /// <summary>
      /// Cluster-only form of the method below: the host is passed as null.
      /// </summary>
      private void RetrieveConstraints(Vmomi.ComputeResource cluster)
      {
         RetrieveConstraints(cluster, null);
      }

      /// <summary>
      /// Config targets from the compute resource's environment browser. mCompliant is queried with
      /// a null host and mNoncompliant with the chosen host, and only mNoncompliant's datastores
      /// are sent to the datastore page.
      /// </summary>
      Vmomi.Vm.ConfigTarget mCompliant;
      Vmomi.Vm.ConfigTarget mNoncompliant;

      /// <summary>
      /// Both targets are cleared first, so a null compute resource or a null environment browser
      /// leaves the datastore page with an empty list instead of the previous datastores. When host
      /// is null, both queries pass null.
      /// </summary>
      private void RetrieveConstraints(Vmomi.ComputeResource cluster, Vmomi.HostSystem host)
      {
         mCompliant = null;
         mNoncompliant = null;

         if (null != cluster)
         {
            Vmomi.EnvironmentBrowser envBrowser = cluster.GetEnvironmentBrowser();
            if (null != envBrowser)
            {
               mCompliant = envBrowser.QueryConfigTarget(null);
               mNoncompliant = envBrowser.QueryConfigTarget(host);
            }
         }
         // Runs on every path, including when nothing was fetched, so the datastore page always
         // rebuilds.
         OnConfigTargetChanged();

      }

      /// <summary>
      /// Sends the new datastore list to the page and then calls ReinitializePage so that the page
      /// rebuilds from that list. When no target exists, an empty DatastoreInfoArray is sent in
      /// place of null.
      /// </summary>
      private void OnConfigTargetChanged()
      {
         if (null != mPageDatastore)
         {
            if (null != mNoncompliant)
            {
                  mPageDatastore.SetDatastoreInfoArray(mNoncompliant.Datastore);
            }
            else
            {
               mPageDatastore.SetDatastoreInfoArray(new Vmomi.Vm.DatastoreInfoArray());
            }
            mPageDatastore.ReinitializePage();
         }
      }
      #endregion //Constraints

      #region Design
      /// <summary>
      /// Decides whether the host page is needed. A non-cluster or null resource makes the `is`
      /// test fail, so the result is false. For a cluster, relocation always needs a host, while
      /// live migration needs one only when DRS is disabled. Example: a cluster with DRS Enabled
      /// true and mMigrationMode true returns false, so the host page is skipped.
      /// </summary>
      private bool ClusterNeedsHostToPinVm(Vmomi.ComputeResource compRsrc)
      {
         if (compRsrc is Vmomi.ClusterComputeResource)
         {
            Vmomi.ClusterComputeResource cluster = compRsrc as Vmomi.ClusterComputeResource;
            Vmomi.Cluster.ConfigInfoEx config = cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
            VpxDebug.Assert( null != config );
            Vmomi.Cluster.DrsConfigInfo drs = config.DrsConfig;
            if (!mMigrationMode)
            {
               return true;
            }
            else
            {
               if ((bool)drs.Enabled)
               {
                  return false;
               }
               else
               {
                  return true;
               }
            }
         }
         return false;
      }
      #endregion //Design

      /// <summary>
      /// Uses the datacenter of the first VM, or null when there are no VMs. The scheduled-task
      /// path roots the cluster page here.
      /// </summary>
      public Vmomi.Datacenter GetCurrentDatacenter()
      {
         Vmomi.Datacenter datacenter = null;
         if ((null != mVirtualMachineArray) && (mVirtualMachineArray.Count > 0))
         {
            Vmomi.VirtualMachine vm = mVirtualMachineArray[0];
            datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[vm];
         }
         return datacenter;
      }

      /// <summary>
      /// Adds only the pages whose choice Initialize has not already fixed. The VM page is added
      /// only when no VMs were supplied. The cluster page is added only when neither a cluster node
      /// nor a host node is known. The host page is added whenever the host node is unknown, rooted
      /// at the cluster node, which may be null.
      /// </summary>
      private void AddPagesNormal()
      {

         if (null == mVirtualMachineArray || mVirtualMachineArray.Count == 0)
         {
            mPages.AddPage(mPageVM);
         }
         if (mComputeResource is Vmomi.ClusterComputeResource)
         {
            mMigrationValidator.Cluster = mComputeResource as Vmomi.ClusterComputeResource;
         }

         if ((null == mClusterNode) && (null == mHostSystemNode))
         {
            mPages.AddPage (mPageCluster);
            mPageCluster.SetNavigationRoot(Globals.Vmomi.Service.Inventory.Root);
         }

         if (null == mHostSystemNode)
         {
            mPages.AddPage (mPageHost);
            mPageHost.SetNavigationRoot(mClusterNode);
         }

         // CheckIfNeedResourcePoolPage is evaluated only when no pool was supplied, and it may set
         // mResourcePool to the host's root pool. When the pool page is not needed, mPagePool
         // becomes null, so later pool-page calls do nothing, and the validator receives the pool
         // directly.
         if (null == mResourcePool && CheckIfNeedResourcePoolPage() )
         {
            mPages.AddPage (mPagePool);
            mPagePool.SetInitialState(mComputeResource, mResourcePool);
         }
         else
         {
            mPagePool = null;
            mMigrationValidator.ResourcePool = mResourcePool;
         }

         mPages.AddPage (mPageDatastore);

         mPages.AddPage (mMigrationPriorityPage);
      }

      Vmomi.Datastore mDatastore;

      /// <summary>
      /// Rebuilds the full page set for editing a saved task, prefilled from the fields set by
      /// EditMigrationTask or EditRelocationTask. RetrieveConstraints runs before the datastore
      /// page's SetInitialState, so the page already has its datastore list when the saved
      /// datastore and disk locators are applied.
      /// </summary>
      private void AddPagesFromSceduledTask()
      {
         mPages.AddPage (mPageVM);
         mPageVM.SetVirtualMachine( GetVirtualMachine());

         mPages.AddPage (mPageCluster);
         Vmomi.Datacenter datacenter = GetCurrentDatacenter();
         mPageCluster.SetNavigationRoot(datacenter);

         // A known host is preselected in preference to its cluster. With neither known, the
         // cluster page keeps only its datacenter root.
         if (null == mHostSystemNode)
         {
            if (null != mClusterNode)
            {
               mPageCluster.SetInitialState(datacenter, mClusterNode.ManagedObject );
            }
         }
         else
         {
            mPageCluster.SetInitialState(datacenter, mHostSystemNode.ManagedObject);
         }

         mPages.AddPage (mPageHost);

         mPages.AddPage (mPagePool);
         mPagePool.SetInitialState(mComputeResource, mResourcePool);

         mPages.AddPage (mPageDatastore);

         mPages.AddPage (mMigrationPriorityPage);

         if (null != mPageDatastore)
         {
            RetrieveConstraints(mComputeResource, HostSystem);
            mPageDatastore.SetInitialState(mDatastore, mDiskLocatorArray);
         }
      }

      /// <summary>
      /// The order of steps matters. The sequence is recorded first, while mPagePool is still set,
      /// so the pool page stays in that sequence even if AddPagesNormal drops it. Pages are then
      /// added and initialized, events are hooked, and only after that do the skip rules run,
      /// because they need the pages in place.
      /// </summary>
      public override void AddPages()
      {
         BuildPageSequence();

         if (!mFromSceduledTask)
         {
            AddPagesNormal ();
         }
         else
         {
            AddPagesFromSceduledTask();
         }
         
         // The summary page is always the last page in both paths.
         mPages.AddPage (mPageSummary);

         mPages.Initialize ();

         HookVmPage();
         HookClusterPage();
         HookHostPage();
         HookPoolPage();
         HookDatastorePage();

		   ManagePriorityPage();
         ManageDatastorePage();

         // The host page is skipped unless the compute resource is a cluster that needs a host.
         // SkipPage ignores the page when it was never added.
         if (!ClusterNeedsHostToPinVm(mComputeResource))
         {
            SkipPage(mPageHost);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// The list is cleared first so that repeated visits to the summary page do not add the same
      /// rows twice.
      /// </summary>
      public override void AccumulateSummary(ListView list)
      {
         list.Items.Clear();
         MigrationSummaryBuilder builder = new MigrationSummaryBuilder(this);
         builder.VIService = this.Service;
         builder.AddSummaryItems(list);
      }

      /// <summary>
      /// The scheduled task is attached to the first VM only, or to null when there are none.
      /// </summary>
      protected override void SetTaskManagedEntity()
      {
         mManagedEntity = null;
         if((null != mVirtualMachineArray) && (0 < mVirtualMachineArray.Count))
         {
            mManagedEntity = mVirtualMachineArray[0];
         }
      }

      /// <summary>
      /// Live migration that is not a hot upgrade schedules the migrate action, and every other
      /// case schedules the relocate action. InitFromScheduledTaskSpec reads back either one of
      /// them.
      /// </summary>
      protected override void SetTaskAction()
      {
         if (mMigrationMode && !mMigrationValidator.IsHotUpgrade())
         {
            mMethodAction = MethodActionBuilder.InitMigrateAction(this);
         }
         else
         {
            mMethodAction = MethodActionBuilder.InitRelocateAction(this);
         }
      }

      /// <summary>
      /// Set only in InitFromScheduledTaskSpec, which therefore has to run before AddPages for the
      /// scheduled-task page path to be taken.
      /// </summary>
      bool mFromSceduledTask;

      /// <summary>
      /// mMethodAction is read after the base call, and its name chooses which decoder fills the
      /// target fields. Any other name trips the assertion and leaves the fields unset.
      /// </summary>
      protected override void InitFromScheduledTaskSpec()
      {
         base.InitFromScheduledTaskSpec();
         mFromSceduledTask = true;
         if (mMethodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Migrate)
         {
            InitFromMigrateAction();
         }
         else if (mMethodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Relocate)
         {
            InitFromRelocateAction();
         }
         else
         {
            VpxDebug.Assert(false, "Invalid method action for VM Migration");
         }
      }

      #region Output
      /// <summary>
      /// Relocation returns the default priority. Live migration returns high or low depending on
      /// the priority page's HighPriority setting.
      /// </summary>
      public Vmomi.VirtualMachine.MovePriority GetMovePriority()
      {
         if (!mMigrationMode)
         {
            return Vmomi.VirtualMachine.MovePriority.defaultPriority;
         }
         else
         {
            if (mMigrationPriorityPage.HighPriority)
            {
               return Vmomi.VirtualMachine.MovePriority.highPriority;
            }
            else
            {
               return Vmomi.VirtualMachine.MovePriority.lowPriority;
            }
         }
      }

      /// <summary>
      /// Convenience form that discards the hot-migration flag.
      /// </summary>
      public void GetWizardOutput(
         Vmomi.VirtualMachine vm,
         out Vmomi.HostSystem host,
         out Vmomi.ResourcePool pool,
         out Vmomi.Datastore datastore,
         out Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocatorArray,
         out Vmomi.VirtualMachine.MovePriority movePriority)
      {

         bool hotMigration = false;
         GetWizardOutput(vm, out host, out pool, out datastore, out diskLocatorArray, out movePriority, out hotMigration);
      }

      /// <summary>
      /// Host and pool apply to the whole wizard, while the datastore and disk locators are read
      /// per VM from the datastore page and are null for a null vm. hotMigration reports the
      /// current mode.
      /// </summary>
      public void GetWizardOutput(
         Vmomi.VirtualMachine vm,
         out Vmomi.HostSystem host,
         out Vmomi.ResourcePool pool,
         out Vmomi.Datastore datastore,
         out Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocatorArray,
         out Vmomi.VirtualMachine.MovePriority movePriority,
         out bool hotMigration)
      {
         host = HostSystem;
         pool = mResourcePool;
         if (null != vm)
         {
            datastore = mPageDatastore.GetDatastore(vm);
            diskLocatorArray = mPageDatastore.GetDiskLocatorArray(vm);
         }
         else
         {
            datastore = null;
            diskLocatorArray = null;
         }
         movePriority = GetMovePriority();

         hotMigration = mMigrationMode;
      }
      #endregion //Output

      #region Scheduled Task Initialization
      /// <summary>
      /// Walks up from the host's node and returns the first ancestor that is a ClusterNode.
      /// Because each step tests the parent, the host node itself is never returned. The result is
      /// null for a null host or when no ancestor is a cluster. Example: for a host under cluster
      /// C, the first iteration sees parent C and returns it.
      /// </summary>
      VmomiSupport.ClusterNode FindHostCluster(Vmomi.HostSystem hostSystem)
      {
         VmomiSupport.ClusterNode result = null;
         if (null != hostSystem)
         {
            VmomiSupport.HostSystemNode hostSystemNode = Globals.Vmomi.Service.Inventory.GetNode(hostSystem) as VmomiSupport.HostSystemNode;
            for (VmomiSupport.InventoryTreeNode node = hostSystemNode; (null != node); node = node.ParentNode)
            {
               if (node.ParentNode is VmomiSupport.ClusterNode)
               {
                  return node.ParentNode as VmomiSupport.ClusterNode;
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Decodes the saved migrate call's arguments by position: 0 is the pool, 1 the host, 2 the
      /// priority. The priority page is set to high only for highPriority, so low and default both
      /// leave it off.
      /// </summary>
      private void InitFromMigrateAction()
      {
         Vmomi.VirtualMachine vm = mManagedEntity as Vmomi.VirtualMachine;
         mPageVM.SourceVM = vm;
         Vmomi.Action.MethodActionArgument argResourcePool = mMethodAction.Argument[0];
         Vmomi.Action.MethodActionArgument argHostSystem = mMethodAction.Argument[1];
         Vmomi.Action.MethodActionArgument argPriority = mMethodAction.Argument[2];

         Vmomi.ResourcePool resourcePool = argResourcePool.Value as Vmomi.ResourcePool;
         Vmomi.HostSystem  hostSystem = argHostSystem.Value as Vmomi.HostSystem;
         mMigrationPriorityPage.HighPriority = Vmomi.VirtualMachine.MovePriority.highPriority == 
            ((Vmomi.VirtualMachine.MovePriority)argPriority.Value);

         EditMigrationTask(vm,  hostSystem, resourcePool);
      }

      /// <summary>
      /// mMigrationMode is set after SetVirtualMachine, because that call resets the mode from the
      /// validator. The compute resource is derived from the pool. The cluster node is then
      /// replaced by the host's enclosing cluster whenever a host is known, and for a standalone
      /// host FindHostCluster returns null.
      /// </summary>
      void EditMigrationTask(Vmomi.VirtualMachine virtualMachine, Vmomi.HostSystem hostSystem, Vmomi.ResourcePool resourcePool)
      {
         SetVirtualMachine(virtualMachine);
         mMigrationMode = true;
         mResourcePool = resourcePool;
         HostSystem = hostSystem;
         mComputeResource = Globals.Vmomi.Service.Inventory.ComputeResourceFor[resourcePool];
         if (mComputeResource is Vmomi.ClusterComputeResource)
         {
            mClusterNode = GetNode(mComputeResource) as VmomiSupport.ClusterNode;
         }
         else
         {
            mComputeResourceNode = GetNode(mComputeResource) as VmomiSupport.ComputeResourceNode;
         }

         mHostSystemNode = GetNode(hostSystem) as VmomiSupport.HostSystemNode;
         if (null != this.HostSystem)
         {
            mClusterNode = FindHostCluster(this.HostSystem);
         }
      }

      /// <summary>
      /// The relocate call carries one RelocateSpec argument, whose host, pool, datastore and disk
      /// placements are unpacked.
      /// </summary>
      private void InitFromRelocateAction()
      {
         Vmomi.VirtualMachine vm = mManagedEntity as Vmomi.VirtualMachine;
         Vmomi.Action.MethodActionArgument arg = mMethodAction.Argument[0];

         Vmomi.Vm.RelocateSpec spec = arg.Value as Vmomi.Vm.RelocateSpec;
         EditRelocationTask(vm, spec.Host, spec.Pool, spec.Datastore, spec.Disk);
      }


      /// <summary>
      /// Per-disk placements from a saved relocate spec. AddPagesFromSceduledTask applies them to
      /// the datastore page.
      /// </summary>
      Vmomi.Vm.RelocateSpec.DiskLocatorArray mDiskLocatorArray;

      /// <summary>
      /// Unlike EditMigrationTask, this method leaves the mode as OnVirtualMachinesChanged set it,
      /// and it updates the compute resource only when a pool is given. The cluster node follows
      /// the same host-first rule.
      /// </summary>
      void EditRelocationTask(Vmomi.VirtualMachine virtualMachine, Vmomi.HostSystem hostSystem, Vmomi.ResourcePool resourcePool, Vmomi.Datastore datastore, Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocatorArray)
      {
         SetVirtualMachine(virtualMachine);
         mResourcePool = resourcePool;
         HostSystem = hostSystem;

         if (null != resourcePool)
         {
            mComputeResource = Globals.Vmomi.Service.Inventory.ComputeResourceFor[resourcePool];
         }

         if (mComputeResource is Vmomi.ClusterComputeResource)
         {
            mClusterNode = GetNode(mComputeResource) as VmomiSupport.ClusterNode;
         }
         else
         {
            mComputeResourceNode = GetNode(mComputeResource) as VmomiSupport.ComputeResourceNode;
         }

         mHostSystemNode = GetNode(hostSystem) as VmomiSupport.HostSystemNode;
         if (null != HostSystem)
         {
            mClusterNode = FindHostCluster(HostSystem);
         }

         mDatastore = datastore;
         // A null disk array becomes an empty array, so the datastore page always receives a
         // non-null list.
         if (null != diskLocatorArray)
         {
            mDiskLocatorArray = diskLocatorArray.ValueClone() as Vmomi.Vm.RelocateSpec.DiskLocatorArray;
         }
         else
         {
            mDiskLocatorArray = new Vmomi.Vm.RelocateSpec.DiskLocatorArray();
         }
      }
      #endregion //Scheduled Task Initialization

      #region MigrationWizardClusterPage events

      /// <summary>
      /// Choosing a cluster clears the host, re-roots the host page at that cluster, fetches
      /// cluster-wide constraints and shows or hides the host page according to
      /// ClusterNeedsHostToPinVm. The skip changes and ManagePriorityPage and ManageDatastorePage
      /// run before RepopulateToc so the table of contents reflects them. The pool is cleared
      /// before the pool page is re-rooted.
      /// </summary>
      private void mPageCluster_ClusterComputeResourceSelected(object source, NavViewEventArgs args)
      {
         string name = args.ClusterComputeResource.GetName();
         VpxDebug.Assert(null != args.ClusterComputeResource);


         mComputeResource = args.ClusterComputeResource;
         HostSystem = null;
         mPageHost.SetNavigationRoot(args.ClusterComputeResource);
         RetrieveConstraints(args.ClusterComputeResource);
         if (ClusterNeedsHostToPinVm(args.ClusterComputeResource))
         {
            UnskipPage(mPageHost);
         }
         else
         {
            SkipPage(mPageHost);
         }
         ForceRedoFrom(mPageCluster);

         ManagePriorityPage();
         ManageDatastorePage();


         mPages.RepopulateToc(tocTOC);
         OnResourcePoolChanged(null);

         UpdateResourcePoolPageRoot();
         mMigrationValidator.Cluster = args.ClusterComputeResource;
      }

      /// <summary>
      /// Choosing a host directly fixes the target, so the host page is skipped and the validator's
      /// cluster is cleared. Constraints and the pool root are refreshed only when the host
      /// actually changed. The pool page is also skipped when CheckIfNeedResourcePoolPage finds no
      /// choice to make.
      /// </summary>
      private void mPageCluster_HostSystemSelected(object source, NavViewEventArgs args)
      {
         string name = args.HostSystem.GetName();

         if (HostSystem != args.HostSystem)
         {
            HostSystem = args.HostSystem;
            RetrieveConstraints(args.ComputeResource, args.HostSystem);

            if (null != mPagePool)
            {
               mPagePool.SetNavigationRoot(args.ComputeResource);
            }
         }

         SkipPage(mPageHost);

         if (!CheckIfNeedResourcePoolPage())  {
            SkipPage(mPagePool);
         }
         ForceRedoFrom(mPageCluster);
         ManagePriorityPage();
         ManageDatastorePage();
         RepopulateToc();
         OnResourcePoolChanged(null);
         mMigrationValidator.Cluster = null;
      }

      /// <summary>
      /// Returns true when a pool still has to be chosen. With no host or no host node yet, it
      /// returns true. When the first VM already belongs to the host's compute resource, or the
      /// host has no root pool, it returns false. When the root pool has no child pools it returns
      /// false and, if no pool was chosen, makes the root pool the target. Example: a root pool
      /// without children and a null mResourcePool gives mResourcePool = root and a result of
      /// false.
      /// </summary>
      bool CheckIfNeedResourcePoolPage()
      {
         if (null == HostSystem
            || null == mHostSystemNode)
         {
            return true;
         }
         VmomiSupport.InventoryData inventory = Globals.Vmomi.Service.Inventory;
         // Indexes the first VM, so at least one VM must be held once a host is set.
         if (inventory.ComputeResourceFor[mVirtualMachineArray[0] as Vmomi.ManagedEntity] ==
             inventory.ComputeResourceFor[HostSystem as Vmomi.HostSystem])
         {
            return false;
         }
         Vmomi.ResourcePool hostRootpool = inventory.ResourcePoolFor[HostSystem];
         if (null == hostRootpool)
         {
            return false;
         }

         Vmomi.ResourcePool childPool = VmomiSupport.Inventory.Util.AnyChildOfType<Vmomi.ResourcePool>(hostRootpool, inventory.Topology);
         if (null == childPool)
         {
            if (null == mResourcePool)
            {
               mResourcePool = hostRootpool;
            }
            return false;
         }
         return true;
      }

      /// <summary>
      /// This event is not expected from this page. The pool and the validator's cluster are still
      /// cleared.
      /// </summary>
      private void mPageCluster_ResourcePoolSelected(object source, NavViewEventArgs args)
      {
         // Not supposed to be selected here!
         VpxDebug.Assert(false);
         OnResourcePoolChanged(null);
         mMigrationValidator.Cluster = null;
      }

      /// <summary>
      /// Clearing the selection empties the target: RetrieveConstraints(null) leaves the datastore
      /// page with no datastores, and the pool page is re-rooted at the now-null compute resource.
      /// </summary>
      private void mPageCluster_NothingSelected(object sender, EventArgs e)
      {
         mComputeResource = null;
         HostSystem = null;
         ForceRedoFrom(mPageCluster);
         RetrieveConstraints(null);
         OnResourcePoolChanged(null);
         UpdateResourcePoolPageRoot();
         mMigrationValidator.Cluster = null;
      }
      #endregion //MigrationWizardClusterPage events

      #region MigrationWizardHostPage events

      /// <summary>
      /// Choosing a cluster on the host page clears the host and fetches cluster-wide constraints
      /// again.
      /// </summary>
      private void mPageHost_ClusterComputeResourceSelected(object source, NavViewEventArgs args)
      {
         string name = args.ClusterComputeResource.GetName();

         HostSystem = null;
         ForceRedoFrom(mPageHost);
         RetrieveConstraints(mComputeResource, HostSystem);
         UpdateResourcePoolPageRoot();
      }

      /// <summary>
      /// Stores the host first, so ManagePriorityPage and ManageDatastorePage read a validator that
      /// already knows the new host. Constraints are then fetched for that host.
      /// </summary>
      private void mPageHost_HostSystemSelected(object source, NavViewEventArgs args)
      {
         string name = args.HostSystem.GetName();
         VpxDebug.Assert(null != mComputeResource);

         HostSystem = args.HostSystem;
         VpxDebug.Assert(null != HostSystem);

         ManagePriorityPage();
         ManageDatastorePage();
         RetrieveConstraints(mComputeResource, HostSystem);
      }

      private void mPageHost_ResourcePoolSelected(object source, NavViewEventArgs args)
      {
         // Not supposed to be selected here!
         VpxDebug.Assert(false);
      }

      /// <summary>
      /// Deselecting the host drops back to cluster-wide constraints.
      /// </summary>
      private void mPageHost_NothingSelected(object sender, EventArgs args)
      {
         VpxDebug.Assert(null != mComputeResource);
         HostSystem = null;
         RetrieveConstraints(mComputeResource, HostSystem);
      }
      #endregion //MigrationWizardHostPage events

      #region MigrationWizardResourcePool events

      /// <summary>
      /// Acts only on a real change, and the chained assignment stores the pool in both the wizard
      /// and the validator.
      /// </summary>
      void OnResourcePoolChanged(Vmomi.ResourcePool resourcePool)
      {
         if (mResourcePool != resourcePool)
         {
            mMigrationValidator.ResourcePool = mResourcePool = resourcePool;
            if (null != mResourcePool)
            {
               string name = mResourcePool.GetName();
            }
         }
      }

      /// <summary>
      /// For each of the pool page's events, the event's ResourcePool argument is taken as the
      /// target pool.
      /// </summary>
      void mPagePool_ClusterComputeResourceSelected(Object source, NavViewEventArgs args)
      {
         OnResourcePoolChanged(args.ResourcePool);
         VpxDebug.Assert(null != args.ResourcePool);
      }

      void mPagePool_HostSystemSelected(Object source, NavViewEventArgs args)
      {
         OnResourcePoolChanged(args.ResourcePool);
         VpxDebug.Assert(null != args.ResourcePool);
      }

      void mPagePool_ResourcePoolSelected(Object source, NavViewEventArgs args)
      {
         OnResourcePoolChanged(args.ResourcePool);
         VpxDebug.Assert(null != args.ResourcePool);
      }

      /// <summary>
      /// Clearing the pool page's selection clears the target pool.
      /// </summary>
      void mPagePool_NothingSelected(Object sender, EventArgs e)
      {
         OnResourcePoolChanged(null);
      }
      #endregion //MigrationWizardResourcePool events

      /// <summary>
      /// Does nothing when the pool page was dropped in AddPagesNormal.
      /// </summary>
      void UpdateResourcePoolPageRoot()
      {
         if (null != mPagePool)
         {
            mPagePool.SetNavigationRoot(mComputeResource);
         }
      }

      /// <summary>
      /// Acts only when the page's single VM differs from the one the wizard holds.
      /// SetVirtualMachine resets the mode from the validator, so the datastore and priority rules
      /// run again and the table of contents is rebuilt.
      /// </summary>
      private void mPageVM_SelectionChanged(object sender, EventArgs e)
      {
         Vmomi.VirtualMachine vm = this.mPageVM.GetVirtualMachine();
         if (vm != GetVirtualMachine())
         {
            SetVirtualMachine(vm);
            ForceRedoFrom(mPageVM);
            ManageDatastorePage();
		      ManagePriorityPage();
            mPages.RepopulateToc(tocTOC);
         }
      }

      /// <summary>
      /// A VM is accepted only when it is non-null, the user has privileges on it and it is not a
      /// template.
      /// </summary>
      public bool Validate(Vmomi.VirtualMachine virtualMachine)
      {
         if (null == virtualMachine)
         {
            return false;
         }

         bool hasPrivilegesForVm =  HasPrivilegesForEntity(virtualMachine);
         bool virtualMachineIsNotTemplate = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(virtualMachine) == false;

         return (hasPrivilegesForVm && virtualMachineIsNotTemplate);
      }

      /// <summary>
      /// The fixed order of all created pages. GetPageBefore uses it to find where a hidden page
      /// should be linked back in, including pages that were never added.
      /// </summary>
      ArrayList mPageSequence = new ArrayList();

      private void BuildPageSequence()
      {
         AddPageSequence(mPageVM);
         AddPageSequence(mPageCluster);
         AddPageSequence(mPageHost);
         AddPageSequence(mPagePool);
         AddPageSequence(mPageDatastore);
         AddPageSequence(mMigrationPriorityPage);
         AddPageSequence(mPageSummary);
      }

      /// <summary>
      /// Null pages are not recorded, so a page dropped before this runs is left out of the order.
      /// </summary>
      private void AddPageSequence(TocWzPage page)
      {
         if (null != page)
         {
            mPageSequence.Add(page);
         }
      }

      /// <summary>
      /// Walks backwards from page through the fixed order and returns the nearest page that mPages
      /// reports reachable. It returns null for the first page or when no earlier page is
      /// reachable. Example: asked for the pool page (index 3) while the host page (2) is skipped,
      /// it returns the cluster page (1).
      /// </summary>
      private TocWzPage GetPageBefore(TocWzPage page)
      {
         TocWzPage result = null;
         VpxDebug.Assert(null != page);
         if (null != page)
         {
            int index = mPageSequence.IndexOf(page);
            if (-1 == index)
            {
               VpxDebug.Assert(false, "Wizard page is not in the sequence");
            }
            else
            {
               if (index > 0)
               {
                  for (int i = index - 1; i >= 0; i--)
                  {
                     TocWzPage page2 = mPageSequence[i] as TocWzPage;
                     if (mPages.IsReachable(page2))
                     {
                        result = page2;
                        break;
                     }
                  }
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Only a reachable page is skipped, so repeated calls and pages that were never added are
      /// ignored.
      /// </summary>
      private void SkipPage(TocWzPage page)
      {
         if (null != page && mPages.IsReachable(page))
         {
            mPages.SkipPage(page);
         }
      }

      /// <summary>
      /// Links page back in after its nearest reachable predecessor: Rethread when it is already
      /// reachable, InjectPage otherwise. When there is no predecessor, nothing changes.
      /// </summary>
      private void UnskipPage(TocWzPage page)
      {
         if (null != page)
         {
            TocWzPage prevPge = GetPageBefore(page);
            if (null != prevPge)
            {
               if (mPages.IsReachable(page))
               {
                  mPages.Rethread(prevPge, page);
               }
               else
               {
                  mPages.InjectPage(page, prevPge);
               }
            }
         }
      }
      /// <summary>
      /// The hot-upgrade check comes first and wins over the mode. The datastore page is hidden
      /// only for a live migration that is not a hot upgrade, and is shown for relocation.
      /// </summary>
      private void ManageDatastorePage()
      {
         if (mMigrationValidator.IsHotUpgrade())
         {
            UnskipPage(mPageDatastore);
         }
         else if (mMigrationMode)
         {
            SkipPage(mPageDatastore);
         }
         else
         {
            UnskipPage(mPageDatastore);
         }
      }

      /// <summary>
      /// The priority page is shown only for a live migration that is not a hot upgrade, the same
      /// case in which SetTaskAction schedules the migrate action that carries a priority.
      /// </summary>
      private void ManagePriorityPage()
      {
         if (mMigrationMode)
         {
            if (mMigrationValidator.IsHotUpgrade())
            {
               SkipPage(mMigrationPriorityPage);
            }
            else
            {
               UnskipPage(mMigrationPriorityPage);
            }
         }
         else
         {
            SkipPage(mMigrationPriorityPage);
         }
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Applies layout and form properties from the class's resource file. Layout is suspended on
      /// the heading panel, the button panel and the form while the properties are set, then
      /// resumed without forcing an immediate layout.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MigrationWizard));
         this.pnlHeading.SuspendLayout();
         this.pnlButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // mPageSchedule
         // 
         ((Control)this.mPageSchedule).Name = "mPageSchedule";
         // 
         // picWatermark
         // 
         this.picWatermark.Location = ((System.Drawing.Point)(resources.GetObject("picWatermark.Location")));
         this.picWatermark.Name = "picWatermark";
         // 
         // tocTOC
         // 
         this.tocTOC.Name = "tocTOC";
         this.tocTOC.Size = ((System.Drawing.Size)(resources.GetObject("tocTOC.Size")));
         // 
         // pnlHeading
         // 
         this.pnlHeading.Name = "pnlHeading";
         this.pnlHeading.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeading.Size")));
         // 
         // lblTitle
         // 
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
         // 
         // lblSubtitle
         // 
         this.lblSubtitle.Name = "lblSubtitle";
         this.lblSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("lblSubtitle.Size")));
         // 
         // mGrayText
         // 
         this.mGrayText.Location = ((System.Drawing.Point)(resources.GetObject("mGrayText.Location")));
         this.mGrayText.Name = "mGrayText";
         // 
         // pnlButtons
         // 
         this.pnlButtons.Location = ((System.Drawing.Point)(resources.GetObject("pnlButtons.Location")));
         this.pnlButtons.Name = "pnlButtons";
         this.pnlButtons.Size = ((System.Drawing.Size)(resources.GetObject("pnlButtons.Size")));
         // 
         // btnBack
         // 
         this.btnBack.Location = ((System.Drawing.Point)(resources.GetObject("btnBack.Location")));
         this.btnBack.Name = "btnBack";
         // 
         // btnNext
         // 
         this.btnNext.Location = ((System.Drawing.Point)(resources.GetObject("btnNext.Location")));
         this.btnNext.Name = "btnNext";
         // 
         // BtnCancel
         // 
         this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
         this.BtnCancel.Name = "BtnCancel";
         // 
         // pnlPage
         // 
         this.pnlPage.Name = "pnlPage";
         this.pnlPage.Size = ((System.Drawing.Size)(resources.GetObject("pnlPage.Size")));
         // 
         // MigrationWizard
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "MigrationWizard";
         this.NextEnabled = true;
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.pnlHeading.ResumeLayout(false);
         this.pnlButtons.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
