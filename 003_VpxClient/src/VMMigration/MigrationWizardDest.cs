/*
 * Hosts an inventory navigation tree beside a compatibility panel and turns tree selections into
 * decisions about the wizard's Next button. Selection events from the tree control are routed
 * through virtual handlers that re-raise them as this page's own events, and subclasses override
 * those handlers to add checks. Checks write their messages to the compatibility panel. RunTests
 * asks the shared MigrationValidator and then shows its exception, its events or a success text.
 * The Next state is cached in a field so that OnActivate can restore it when the user returns to
 * the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.VMConfig;
using static VpxClientCommon.NavView;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMMigration
{
	internal class MigrationWizardDest
		:
		TocWzPage, INavViewEvents
	{
		/// <summary>
		/// Object selected the first time the tree is initialized through the ManagedEntity
		/// overload; it is ignored on later initializations.
		/// </summary>
		private ManagedObject mInitialNode;
		private MigrationCompatibilityUserControl mUserControlCompatibility;
		private System.Windows.Forms.Label mLabelCompatibility;
		private InventoryTreeNode mRootTreeNode;
		/// <summary>
		/// Mirrors the last value pushed to the wizard's Next button so it survives leaving and
		/// re-entering the page.
		/// </summary>
		private bool mNextButtonEnabled;
		/// <summary>
		/// Set once the initial selection has been applied, so that later activations keep the
		/// user's current selection.
		/// </summary>
		private bool mNavigationViewInitialized;
		private TreeFilters mTreeFilters;
		private bool mMigrationMode;
		private MigrationValidator mMigrationValidator;
		private System.ComponentModel.IContainer components;
		private bool mBoolMigrate;
		protected UserControlNavView mUserControlNavView;
		private IHostValidator mHostValidator = new VpxClient.VMConfig.HostValidator();
		private Vmomi.VirtualMachineArray mVirtualMachineArray = new Vmomi.VirtualMachineArray();

		public bool MigrationMode
		{
			get
			{
				return mMigrationMode;
			}

			set
			{
				mMigrationMode = value;
			}
		}

		/// <summary>
		/// Stores the node to select later and sets the root now; the selection only takes effect
		/// on the next InitializeNavigationView, normally from OnActivate.
		/// </summary>
		public void SetInitialState(ManagedObject initialRoot, ManagedObject initialNode)
		{
			mInitialNode = initialNode;

			SetNavigationRoot(
				Globals.Vmomi.Service.Inventory.GetNode(initialRoot)
				);
		}

		public MigrationValidator MigrationValidator
		{
			get
			{
				return mMigrationValidator;
			}

			set
			{
				mMigrationValidator = value;
			}
		}

		public INavViewEvents	INavViewEvents
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Occurs when a Cluster is selected.
		/// </summary>
		public event NavViewEventHandler ClusterComputeResourceSelected;

		/// <summary>
		/// Occurs when a Host is selected.
		/// </summary>
		public event NavViewEventHandler HostSystemSelected;

		/// <summary>
		/// Occurs when a Resource Pool is selected.
		/// </summary>
		public event NavViewEventHandler ResourcePoolSelected;
		
		/// <summary>
		/// Occurs when Nothing is selected.
		/// </summary>
		public event EventHandler		 NothingSelected;

		internal IHostValidator 
			HostValidator
		{
			get
			{
				return mHostValidator;
			}

			set
			{
				mHostValidator = value;
			}
		}
		
		/// <summary>
		/// Both the getter and the setter go through ValueClone instead of handing out or keeping
		/// the caller's array reference directly.
		/// </summary>
		public Vmomi.VirtualMachineArray	VirtualMachineArray
		{
			get
			{
				return mVirtualMachineArray.ValueClone() as Vmomi.VirtualMachineArray;
			}

			set
			{
				mVirtualMachineArray = value.ValueClone() as Vmomi.VirtualMachineArray;
			}
		}

		public bool BoolMigrate
		{
			get
			{
				return mBoolMigrate;
			}

			set
			{
				mBoolMigrate = value;
			}
		}

		#region Public and Protected Functions
		public MigrationWizardDest()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Events are hooked after InitializeComponent because the navigation control does not
		/// exist before it.
		/// </summary>
		public MigrationWizardDest(TocWizard myBoss)
			:
			base(myBoss)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Navigation View Events
			HookNavViewEvents();
		}

		public void ResetNavigationRoot()
		{
			SetNavigationRoot((InventoryTreeNode) null);
		}

		/// <summary>
		/// Compares by reference, so setting the current root again does nothing and does not call
		/// OnNavigationRootChanged.
		/// </summary>
		public void SetNavigationRoot(InventoryTreeNode root)
		{
			if (root != mRootTreeNode)
			{
				mRootTreeNode = root;
				OnNavigationRootChanged();
			}
		}

		public void SetNavigationRoot(ManagedObject managedObject)
		{
			InventoryTreeNode treeNode =
				Globals.Vmomi.Service.Inventory.GetNode(managedObject);
			SetNavigationRoot(treeNode);
		}

		public InventoryTreeNode GetNavigationRoot()
		{
			return mRootTreeNode;
		}

		/// <summary>
		/// An overridable method that is invoked when the navigation root is changed.
		/// </summary>
		protected virtual void OnNavigationRootChanged()
		{
		}

		/// <summary>
		/// Sets the selected ManagedObject.
		/// </summary>
		/// <param name="managedObject">
		/// If managedObject is null, no object is selected.
		/// </param>
		public virtual void SetSelection(ManagedObject managedObject)
		{
			mUserControlNavView.SetSelectedObject(managedObject);
		}

		public virtual void SetSelection(InventoryTreeNode treeNode)
		{
			if (treeNode != null)
			{
				mUserControlNavView.SetSelectedObject(treeNode.ManagedObject);
			}
			else
			{
				mUserControlNavView.SetSelectedObject(null);
			}
		}

		/// <summary>
		/// Hooks the navigation view events.
		/// </summary>

		private void HookNavViewEvents()
		{
			// Unhook them first.
			UnhookNavViewEvents();

			// The preceding unhook removes any earlier subscription, so calling this more than
			// once does not run each handler twice per event.
			mUserControlNavView.ClusterComputeResourceSelected += new NavViewEventHandler(OnClusterComputeResourceSelected);
			mUserControlNavView.HostSystemSelected += new NavViewEventHandler(OnHostSystemSelected);
			mUserControlNavView.ResourcePoolSelected += new NavViewEventHandler(OnResourcePoolSelected);
			mUserControlNavView.NothingSelected += new EventHandler(OnNothingSelected);
		}

		/// <summary>
		/// Unhooks the navigation view events.
		/// </summary>

		private void UnhookNavViewEvents()
		{
			mUserControlNavView.ClusterComputeResourceSelected -= new NavViewEventHandler(OnClusterComputeResourceSelected);
			mUserControlNavView.HostSystemSelected -= new NavViewEventHandler(OnHostSystemSelected);
			mUserControlNavView.ResourcePoolSelected -= new NavViewEventHandler(OnResourcePoolSelected);
			mUserControlNavView.NothingSelected -= new EventHandler(OnNothingSelected);
		}

		/// <summary>
		/// Initializes the navigation view.
		/// </summary>

		protected void InitializeNavigationView(InventoryTreeNode root, TreeFilters filters)
		{
			// A null root, or a root whose object is not a ManagedEntity, passes a null entity to
			// the tree.
			Vmomi.ManagedEntity managedEntity = null;

			if (root != null)
			{
				ManagedObject managedObject = root.ManagedObject;
				managedEntity = managedObject as Vmomi.ManagedEntity;
			}

			InitializeNavigationView(managedEntity, filters);
		}

		/// <summary>
		/// Initializes the navigation view.
		/// </summary>

		protected void InitializeNavigationView(Vmomi.ManagedEntity root, TreeFilters filters)
		{
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				mUserControlNavView.Initialize(root, filters);

				// Applies mInitialNode only on the first initialization, for example when
				// OnActivate runs again after the user goes Back.
				if (!mNavigationViewInitialized)
				{
					mUserControlNavView.SetSelectedObject(mInitialNode);

					mNavigationViewInitialized = true;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Initializes the navigation view.
		/// </summary>

		protected void InitializeNavigationView(ManagedObject root, TreeFilters filters)
		{
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// This overload builds the tree but never applies the initial selection or sets
				// the first-time flag.
				mUserControlNavView.Initialize(root as Vmomi.ManagedEntity, filters);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}
		#endregion Public and Protected Functions

		#region Private functions
		private void ShowValidationResults()
		{
			bool ok			=	mMigrationValidator.GetLastSucceeded();

			ClearErrors();

			Exception exception	=	mMigrationValidator.GetLastException();
			Vmomi.Event.EventArray eventArray	=	mMigrationValidator.GetLastEventArray();

			// An exception takes priority over events, and the success text appears only when
			// there is neither an exception nor any event.
			if (exception != null)
			{
				mUserControlCompatibility.ShowException(exception);
			}
			else if (eventArray != null && eventArray.Count > 0)
			{
				mUserControlCompatibility.ShowEventArray(eventArray);
			}
			else
			{
				string str = Resource.GetString("VMMigration.MigrationWizardDest.ValidationSucceeded");
				mUserControlCompatibility.ShowText(str);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal, not when called from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// base
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MigrationWizardDest));
			this.mLabelCompatibility = new System.Windows.Forms.Label();
			this.mUserControlCompatibility = new MigrationCompatibilityUserControl();
			this.mUserControlNavView = new UserControlNavView();
			this.SuspendLayout();
			// 
			// mLabelCompatibility
			// 
			this.mLabelCompatibility.AccessibleDescription = resources.GetString("mLabelCompatibility.AccessibleDescription");
			this.mLabelCompatibility.AccessibleName = resources.GetString("mLabelCompatibility.AccessibleName");
			this.mLabelCompatibility.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelCompatibility.Anchor")));
			this.mLabelCompatibility.AutoSize = ((bool)(resources.GetObject("mLabelCompatibility.AutoSize")));
			this.mLabelCompatibility.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelCompatibility.Dock")));
			this.mLabelCompatibility.Enabled = ((bool)(resources.GetObject("mLabelCompatibility.Enabled")));
			this.mLabelCompatibility.Font = ((System.Drawing.Font)(resources.GetObject("mLabelCompatibility.Font")));
			this.mLabelCompatibility.Image = ((System.Drawing.Image)(resources.GetObject("mLabelCompatibility.Image")));
			this.mLabelCompatibility.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelCompatibility.ImageAlign")));
			this.mLabelCompatibility.ImageIndex = ((int)(resources.GetObject("mLabelCompatibility.ImageIndex")));
			this.mLabelCompatibility.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelCompatibility.ImeMode")));
			this.mLabelCompatibility.Location = ((System.Drawing.Point)(resources.GetObject("mLabelCompatibility.Location")));
			this.mLabelCompatibility.Name = "mLabelCompatibility";
			this.mLabelCompatibility.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelCompatibility.RightToLeft")));
			this.mLabelCompatibility.Size = ((System.Drawing.Size)(resources.GetObject("mLabelCompatibility.Size")));
			this.mLabelCompatibility.TabIndex = ((int)(resources.GetObject("mLabelCompatibility.TabIndex")));
			this.mLabelCompatibility.Text = resources.GetString("mLabelCompatibility.Text");
			this.mLabelCompatibility.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelCompatibility.TextAlign")));
			this.mLabelCompatibility.Visible = ((bool)(resources.GetObject("mLabelCompatibility.Visible")));
			// 
			// mUserControlCompatibility
			// 
			this.mUserControlCompatibility.AccessibleDescription = resources.GetString("mUserControlCompatibility.AccessibleDescription");
			this.mUserControlCompatibility.AccessibleName = resources.GetString("mUserControlCompatibility.AccessibleName");
			this.mUserControlCompatibility.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUserControlCompatibility.Anchor")));
			this.mUserControlCompatibility.AutoScroll = ((bool)(resources.GetObject("mUserControlCompatibility.AutoScroll")));
			this.mUserControlCompatibility.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mUserControlCompatibility.AutoScrollMargin")));
			this.mUserControlCompatibility.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mUserControlCompatibility.AutoScrollMinSize")));
			this.mUserControlCompatibility.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUserControlCompatibility.BackgroundImage")));
			this.mUserControlCompatibility.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUserControlCompatibility.Dock")));
			this.mUserControlCompatibility.Enabled = ((bool)(resources.GetObject("mUserControlCompatibility.Enabled")));
			this.mUserControlCompatibility.Font = ((System.Drawing.Font)(resources.GetObject("mUserControlCompatibility.Font")));
			this.mUserControlCompatibility.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUserControlCompatibility.ImeMode")));
			this.mUserControlCompatibility.Location = ((System.Drawing.Point)(resources.GetObject("mUserControlCompatibility.Location")));
			this.mUserControlCompatibility.Name = "mUserControlCompatibility";
			this.mUserControlCompatibility.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUserControlCompatibility.RightToLeft")));
			this.mUserControlCompatibility.Size = ((System.Drawing.Size)(resources.GetObject("mUserControlCompatibility.Size")));
			this.mUserControlCompatibility.TabIndex = ((int)(resources.GetObject("mUserControlCompatibility.TabIndex")));
			this.mUserControlCompatibility.Visible = ((bool)(resources.GetObject("mUserControlCompatibility.Visible")));
			// 
			// mUserControlNavView
			// 
			this.mUserControlNavView.AccessibleDescription = resources.GetString("mUserControlNavView.AccessibleDescription");
			this.mUserControlNavView.AccessibleName = resources.GetString("mUserControlNavView.AccessibleName");
			this.mUserControlNavView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUserControlNavView.Anchor")));
			this.mUserControlNavView.AutoScroll = ((bool)(resources.GetObject("mUserControlNavView.AutoScroll")));
			this.mUserControlNavView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mUserControlNavView.AutoScrollMargin")));
			this.mUserControlNavView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mUserControlNavView.AutoScrollMinSize")));
			this.mUserControlNavView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUserControlNavView.BackgroundImage")));
			this.mUserControlNavView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUserControlNavView.Dock")));
			this.mUserControlNavView.Enabled = ((bool)(resources.GetObject("mUserControlNavView.Enabled")));
			this.mUserControlNavView.Font = ((System.Drawing.Font)(resources.GetObject("mUserControlNavView.Font")));
			this.mUserControlNavView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUserControlNavView.ImeMode")));
			this.mUserControlNavView.Location = ((System.Drawing.Point)(resources.GetObject("mUserControlNavView.Location")));
			this.mUserControlNavView.Name = "mUserControlNavView";
			this.mUserControlNavView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUserControlNavView.RightToLeft")));
			this.mUserControlNavView.Size = ((System.Drawing.Size)(resources.GetObject("mUserControlNavView.Size")));
			this.mUserControlNavView.TabIndex = ((int)(resources.GetObject("mUserControlNavView.TabIndex")));
			this.mUserControlNavView.Visible = ((bool)(resources.GetObject("mUserControlNavView.Visible")));
			// 
			// MigrationWizardDest
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mUserControlNavView);
			this.Controls.Add(this.mLabelCompatibility);
			this.Controls.Add(this.mUserControlCompatibility);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MigrationWizardDest";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region "Navigation view events"
		/// <summary>
		/// Re-raises the tree event with this page as the sender. Subclass overrides call this base
		/// method so that outside subscribers are still notified.
		/// </summary>
		protected virtual void OnClusterComputeResourceSelected(object source, NavViewEventArgs args)
		{
			if (ClusterComputeResourceSelected != null)
			{
				ClusterComputeResourceSelected(this,args);
			}
		}
		
		protected virtual void OnHostSystemSelected(object source, NavViewEventArgs args)
		{
			if (HostSystemSelected != null)
			{
				HostSystemSelected(this,args);
			}

		}
		
		protected virtual void OnResourcePoolSelected(object source, NavViewEventArgs args)
		{
			if (ResourcePoolSelected != null)
			{
				ResourcePoolSelected(this,args);
			}
		}

		protected virtual void OnNothingSelected(object sender, EventArgs e)
		{
			if (NothingSelected != null)
			{
				NothingSelected(this, e);
			}
		}
		#endregion

#endregion Designer generated code
		protected void EnableButtonNext()
		{
			// Updates the wizard and the cached flag together so that OnActivate restores exactly
			// what was last shown.
			mWizard.NextEnabled = mNextButtonEnabled = true;
		}

		protected void DisableButtonNext()
		{
			mWizard.NextEnabled = mNextButtonEnabled = false;
		}

		#region "display errors"

		protected void ShowTextError(string text)
		{
			mUserControlCompatibility.ShowText(text);
		}

		protected void ClearErrors()
		{
			mUserControlCompatibility.Clear();
		}
		#endregion

		#region "for debug" 
		[System.Diagnostics.Conditional("DEBUG")]
		private void DebugShowTests()
		{
			StringArray tests	=	mMigrationValidator.GetLastTests();
			string now = String.Empty;

			foreach (String test in tests)
			{
				now += test;
				now += ' ';
			}

			Vmomi.HostSystem hostSystem	=	mMigrationValidator.HostSystem;

			string hostName = "null";

			if (hostSystem != null)
			{
				hostName = hostSystem.GetName();
			}

			now += String.Format(" {0} ", hostName);

			Vmomi.ResourcePool resourcePool	=	mMigrationValidator.ResourcePool;

			string resourcePoolName = "null";

			if (resourcePool != null)
			{
				resourcePoolName = resourcePool.GetName();
			}

			now	+=	String.Format("{0} ", resourcePoolName);

			string rootName = "null";

			if (mMigrationValidator.ClusterRootPool != null)
			{
				rootName = mMigrationValidator.ClusterRootPool.GetName();
			}

			now	+= String.Format("{0} ", rootName);

			mLabelCompatibility.Text = now;
			mLabelCompatibility.Refresh();
		}
		#endregion

		/// <summary>
		/// Shows a validating message and repaints at once, because the validator call below runs
		/// on the UI thread. When no validator is assigned, it returns true without testing.
		/// </summary>
		protected bool RunTests(params EnumTest [] enums)
		{
			bool ok = true;

			ClearErrors();

			string str = Resource.GetString("VMMigration.MigrationWizardDest.Validating");
			mUserControlCompatibility.ShowText(str);
			mUserControlCompatibility.Refresh();
			
			// Pauses half a second after painting the message and before validation starts.
			System.Threading.Thread.Sleep(500);

			// Validate
			if (mMigrationValidator != null)
			{
				// The validator decides the result, and the panel is then replaced with its
				// detailed outcome.
				ok = mMigrationValidator.RunTests(enums);
				ShowValidationResults();
			}

			return ok;
		}

		protected virtual bool CheckHostSystemState(Vmomi.HostSystem hostSystem)
		{
			if (hostSystem == null)
			{
				// Nothing to check
				return true;
			}

			// The inventory node for a host is cast to HostSystemNode to read the connection and
			// maintenance state cached there.
			HostSystemNode	hostSystemNode = (HostSystemNode) Globals.Vmomi.Service.Inventory.GetNode(hostSystem);

			bool connected		=	Vmomi.HostSystem.ConnectionState.connected == hostSystemNode.ConnectionState;

			string str;

			if (!connected)
			{
				str = Resource.GetString("VMMigration.MigrationWizardDest.HostDisconnected");
				ShowTextError(str);
				return false;
			}

			// This is checked only for connected hosts, so a disconnected host shows just the
			// disconnected message.
			bool inMaintenanceMode = hostSystemNode.InMaintenanceMode;

			if (inMaintenanceMode)
			{
				str = Resource.GetString("VMMigration.MigrationWizardDest.HostInMaintenanceMode");
				ShowTextError(str);
				return false;
			}

			return true;
		}

		protected bool CheckClusterDrsEnabled(Vmomi.ClusterComputeResource cluster)
		{
			Vmomi.Cluster.ConfigInfoEx clusterConfigInfoEx	=
				cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx ;

			VpxDebug.Assert(clusterConfigInfoEx != null);

			Vmomi.Cluster.DrsConfigInfo drsConfig	=	clusterConfigInfoEx.DrsConfig;

			// An enabled DRS configuration passes silently, and a disabled one shows the
			// DRS-disabled message and returns false.
			if ((bool)drsConfig.Enabled)
			{
				return true;
			}
			else
			{
				string str = Resource.GetString("VMMigration.MigrationWizardDest.ClusterDrsDisabled");
				ShowTextError(str);
				return false;
			}
		}

		protected bool ClusterAutomated(Vmomi.ClusterComputeResource cluster)
		{
			Vmomi.Cluster.ConfigInfoEx clusterConfigInfoEx	=
				cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx ;

			VpxDebug.Assert(clusterConfigInfoEx != null);

			Vmomi.Cluster.DrsConfigInfo drsConfig	=	clusterConfigInfoEx.DrsConfig;

			// A fully or partially automated default behavior returns true. Manual behavior, or
			// DRS disabled, returns false.
			if ((bool)drsConfig.Enabled)
			{
				if (drsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated)
				{
					return true;
				}
				else if (drsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated)
				{
					// If partially automated we are ok.
					return true;
				}
				else if (drsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual)
				{
					// Never automated
					return false;
				}
			}

			// DRS not enabled, and therefore never automated.
			return false;
		}
	
		public override void OnActivate()
		{
			// Next is forced off before base activation, then restored from mNextButtonEnabled;
			// for example, a page left with Next enabled comes back with Next enabled.
			mWizard.NextEnabled = false;

			base.OnActivate();

			if (mNextButtonEnabled)
			{
				EnableButtonNext();
			}
			else
			{
				DisableButtonNext();
			}

			// The tree is rebuilt on every activation from the current root and the filters set
			// through SetTreeFiters.
			InitializeNavigationView(
				GetNavigationRoot(),
				mTreeFilters
				);
		}

		protected void SetTreeFiters(TreeFilters treeFilters)
		{
			mTreeFilters = treeFilters;
		}

		/// <summary>
		/// Subclasses can call this to warn the user about one way upgrade.
		/// </summary>
		protected void CheckAndWarnOneWayUpgrade()
		{
			// Does nothing when no validator has been assigned.
			if(this.MigrationValidator != null)
			    this.MigrationValidator.CheckAndWarnOneWayUpgrade();			
		}
	}
}
