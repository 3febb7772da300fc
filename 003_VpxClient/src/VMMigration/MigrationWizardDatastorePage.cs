/*
 * Drives a migration wizard page where the user either keeps each VM's current storage or
 * relocates it, in basic mode (one datastore for all) or advanced mode (per-disk placement through
 * the disk locator control). Callers store inputs with SetInitialState, SetVirtualMachines and
 * SetDatastoreInfoArray, and the page builds itself from them on the next OnActivate. OnActivate
 * then enables or disables the radio buttons based on the host's maintenance mode and the
 * validator. GetDatastore and GetDiskLocatorArray derive their results from two flags: whether
 * Keep is checked, and whether advanced mode is on. DatastoreChanged is raised after nearly every
 * change, often several times per user action.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClientCommon.WizardFramework;
using Vm = Vmomi.Vm;
using VpxClient.Common;

using VpxClient.Common.Localization;
using Vmomi;
using VmomiSupport;

namespace VpxClient.VMMigration
{
	internal class MigrationWizardDatastorePage : TocWzPage
	{
		private System.Windows.Forms.RadioButton mRadioButtonMove;
		private System.Windows.Forms.RadioButton mRadioButtonKeep;
		private UserControlDatastores mUserControlDatastores;
		private System.Windows.Forms.Panel mPanelHelper;
		private System.Windows.Forms.Label mLabelComment;
		private System.Windows.Forms.Button mButtonAdvanced;
		private UserControlDiskLocator mUserControlDiskLocator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Private copy of the datastore info; it is cloned when set and cloned again for each user
		/// control.
		/// </summary>
		private Vmomi.Vm.DatastoreInfoArray mDatastoreInfoArray;
		private Vmomi.Datastore mDatastore;
		private Vmomi.Vm.RelocateSpec.DiskLocatorArray mDiskLocatorArray;
		private Vmomi.VirtualMachineArray mVirtualMachines;
		private MigrationValidator mMigrationValidator = null;
		/// <summary>
		/// True while the per-disk locator is shown; GetRelocateDiskFlag returns this flag
		/// directly.
		/// </summary>
		private bool mUseAdvanced = false;
		/// <summary>
		/// Set by SetVirtualMachines and ReinitializePage, and cleared by OnActivate once the page
		/// has been rebuilt.
		/// </summary>
		private bool mReinitializeRequired = false;
		/// <summary>
		/// Makes InitializeUserControls attach the controls only once per rebuild; OnActivate
		/// resets it before calling Initialize.
		/// </summary>
		private bool mUserControlsInitialized = false;

		/// <summary>
		/// Raised with null EventArgs and no payload, so listeners must query GetDatastore or
		/// GetDiskLocatorArray themselves.
		/// </summary>
		public event System.EventHandler DatastoreChanged;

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

		public ArrayList VMInfoArray
		{
			get
			{
				return mUserControlDiskLocator.VMInfoArray;
			}
		}

		/// <summary>
		/// Set false during a hot upgrade, which hides the Advanced button.
		/// </summary>
		private bool mShowAdvancedSelector = true;

		public MigrationWizardDatastorePage()
		{
			InitializeComponent();
		}

		public MigrationWizardDatastorePage(TocWizard myBoss) 
			: base(myBoss)
		{
			InitializeComponent();

			LoadStrings();

			mPageContextID = 1127;

			mUserControlDiskLocator.VmxDatastoreInfoChanged += new System.EventHandler(mUserControlDiskLocator_VmxDatastoreInfoChanged);
			mUserControlDiskLocator.DiskLocatorArrayChanged += new System.EventHandler(mUserControlDiskLocator_DiskLocatorArrayChanged);
		}

        #region LoadString
        private void LoadStrings()
        {
            mTocEntry = Resource.GetString("VMMigration.MigrationWizardDataStore.SelectDataStore");
            mTitle = Resource.GetString("VMMigration.MigrationWizardDataStore.SelectDataStore");
            mSubtitle = Resource.GetString("VMMigration.MigrationWizardDataStore.DatastoreForVMMigration");
        }
        #endregion

		/// <summary>
		/// Only stores the preselection; it takes effect at the next rebuild, triggered by
		/// ReinitializePage or SetVirtualMachines.
		/// </summary>
		public void SetInitialState(Datastore datastore, Vm.RelocateSpec.DiskLocatorArray diskLocatorArray)
		{
			this.mDatastore = datastore;
			this.mDiskLocatorArray = diskLocatorArray;
		}

		public void ReinitializePage()
		{
			mReinitializeRequired = true;
		}

		/// <summary>
		/// Chooses the starting mode: with no datastore and no locators, keep; with locators null
		/// or empty, relocate in basic mode; otherwise advanced. Example: a datastore with a
		/// zero-count locator array gives relocate plus basic. mMigrationValidator must be set
		/// first because it is read without a null check.
		/// </summary>
		private void Initialize()
		{
			mUserControlDatastores.Dock = DockStyle.Fill;
			mUserControlDiskLocator.Dock = DockStyle.Fill;

			mShowAdvancedSelector = !mMigrationValidator.IsHotUpgrade(); ;

			if (this.mDatastore == null && (this.mDiskLocatorArray == null || this.mDiskLocatorArray.Count == 0))
			{
				SwitchToKeepLocation();
				return;
			}

			SwitchToRelocateFiles();

			if (this.mDiskLocatorArray == null || this.mDiskLocatorArray.Count == 0)
			{
				SwitchToBasicMode();
				return;
			}

			SwitchToAdvancedMode();
		}

		private void InitializeUserControls()
		{
			if (!mUserControlsInitialized)
			{
				InitializeUserControlDatastoreLocator();
				InitializeUserControlDatastores();
				this.mUserControlsInitialized = true;
			}
		}

		/// <summary>
		/// Anything other than Keep counts as relocating, including the state where neither radio
		/// button is checked.
		/// </summary>
		private bool GetRelocateFilesFlag() 
		{
			if (this.mRadioButtonKeep.Checked)
			{
				return false;
			}
			return true;
		}

		private bool GetRelocateDiskFlag()
		{
			return mUseAdvanced;
		}

		private void InitializeUserControlDatastoreLocator()
		{
			this.mUserControlDiskLocator.SetInitialConfigDatastore(this.mDatastore);
			this.mUserControlDiskLocator.SetDiskLocatorArray(this.mDiskLocatorArray);
			this.mUserControlDiskLocator.SetVirtualMachines(this.mVirtualMachines);
			Vm.DatastoreInfoArray datastoreInfoArray = GetDatastoreInfoArray();
			this.mUserControlDiskLocator.Attach(datastoreInfoArray);
			this.mUserControlDiskLocator.Initialize();
		}
		
		/// <summary>
		/// The stored datastore is preselected when present, otherwise the first one in the list is
		/// selected.
		/// </summary>
		private void InitializeUserControlDatastores()
		{
			if (this.mUserControlDatastores != null)
			{
				Vm.DatastoreInfoArray datastoreInfoArray = GetDatastoreInfoArray();

				mUserControlDatastores.Attach(datastoreInfoArray);
				if (mMigrationValidator.IsHotUpgrade())
				{
					mUserControlDatastores.ShowVmfs3PlusOnly = true;
				}
				else
				{
					mUserControlDatastores.ShowVmfs3PlusOnly = false;
				}
				mUserControlDatastores.Initialize();

				if (this.mDatastore != null)
				{
					mUserControlDatastores.SetSelectedDatastore(this.mDatastore);
				}
				else
				{
					mUserControlDatastores.SelectFirstDatastore();
				}
			}
		}

		public void SetVirtualMachines(VirtualMachineArray vmArray)
		{
			this.mVirtualMachines = vmArray;
			this.mReinitializeRequired = true;
		}

		/// <summary>
		/// Returns null when keeping files in place. Advanced mode returns each VM's own
		/// config-file datastore. Basic mode returns the same selected datastore for every VM.
		/// </summary>
		public Datastore GetDatastore(VirtualMachine vm)
		{

			if (GetRelocateFilesFlag())
			{
				if (GetRelocateDiskFlag())
				{
					return mUserControlDiskLocator.GetVmxDatastore(vm);
				}
				else
				{
					return this.mUserControlDatastores.GetSelectedDatastore();
				}
			}
			return null;
		}

		/// <summary>
		/// Linear search using ==, returning null when the array is unset or has no match.
		/// </summary>
		private Vm.DatastoreInfo GetDatastoreInfo(Datastore datastore)
		{
			if (this.mDatastoreInfoArray != null)
			{
				foreach(Vm.DatastoreInfo datastoreInfo in this.mDatastoreInfoArray)
				{
					if (datastoreInfo.Datastore.Datastore == datastore)
					{
						return datastoreInfo;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Non-null only when relocating in advanced mode; basic mode carries no per-disk
		/// placement.
		/// </summary>
		public Vm.RelocateSpec.DiskLocatorArray GetDiskLocatorArray(VirtualMachine vm)
		{
			if (GetRelocateFilesFlag())
			{
				if ( GetRelocateDiskFlag())
				{
					return this.mUserControlDiskLocator.GetDiskLocatorArray(vm);
				}
				else
				{
					return null;
				}
			}
			return null;
		}

		public void SetDatastoreInfoArray(Vm.DatastoreInfoArray datastoreInfoArray)
		{
			// Cloning means later edits to the caller's array do not reach the page; a null
			// argument throws on ValueClone.
			this.mDatastoreInfoArray = datastoreInfoArray.ValueClone() as Vm.DatastoreInfoArray;
		}

		/// <summary>
		/// A fresh clone on each call, so the two user controls never share an instance; returns an
		/// empty array when nothing was set.
		/// </summary>
		private Vm.DatastoreInfoArray GetDatastoreInfoArray()
		{
			Vm.DatastoreInfoArray arr = new Vm.DatastoreInfoArray();
			if (this.mDatastoreInfoArray != null)
			{
				arr = this.mDatastoreInfoArray.ValueClone() as Vm.DatastoreInfoArray;
			}
			return arr;
		}

		/// <summary>
		/// A missing validator counts as permission to keep the current location.
		/// </summary>
		private bool TestKeepCurrentLocation()
		{
      if (mMigrationValidator == null || mMigrationValidator.CheckCanKeepCurrentLocation())
      {

          return true;
      }
      return false;
		}

		private bool CanRelocatePerVirtualDisk()
		{
			if (mMigrationValidator == null)
			{
				return true;
			}

			if (mMigrationValidator.IsHotUpgrade())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Clearing mUserControlsInitialized before Initialize makes SwitchToRelocateFiles reattach
		/// the controls with the current inputs. The host is looked up from the first VM only, so
		/// mVirtualMachines must be non-empty.
		/// </summary>
		public override void OnActivate()
		{
			if (this.mReinitializeRequired)
			{
				this.mUserControlsInitialized = false;
				Initialize();
				this.mReinitializeRequired = false;
			}

			HostSystemNode hostNode = (HostSystemNode)Globals.Vmomi.Service.Inventory.
				GetNode((ManagedObject)Globals.Vmomi.Service.Inventory.HostFor[this.mVirtualMachines[0]]);
      bool keepCurrentLocation = TestKeepCurrentLocation();
			// On a host in maintenance mode, moving is disabled; if keeping is not allowed either,
			// the user has no valid choice.
			if(hostNode != null && hostNode.InMaintenanceMode)
			{
				mRadioButtonMove.Enabled = false;
				mRadioButtonMove.Checked = false;
				
				if (keepCurrentLocation)
				{
					mRadioButtonKeep.Enabled=true;
					mRadioButtonKeep.Checked = true;
				}
				else
				{
					mRadioButtonKeep.Enabled=false;
					
					// Returns early, so neither DatastoreChanged nor UpdateButtonNextEnabled runs
					// and Next stays disabled.
					mWizard.NextEnabled = false;
					return;
				}
			}
			else
			{
				if (keepCurrentLocation)
				{
					mRadioButtonKeep.Enabled = true;
				}
				else
				{
					mRadioButtonKeep.Enabled = false;
					mRadioButtonKeep.Checked = false;
					mRadioButtonMove.Checked = true;
				}
			}

			FireDatastoreChanged();
			UpdateButtonNextEnabled();
		}

	
		private void SwitchToKeepLocation()
		{
			this.mButtonAdvanced.Visible = false;

			this.mPanelHelper.Visible = false;
			this.mLabelComment.Visible = false;
			this.mButtonAdvanced.Enabled = false;

			// If Keep was unchecked, this raises CheckedChanged, which calls this method once
			// more; the second call finds Keep already checked and does not recurse again.
			this.mRadioButtonKeep.Checked = true;

			FireDatastoreChanged();

			UpdateButtonNextEnabled();
		}
		private void SwitchToRelocateFiles()
		{
			if (this.mShowAdvancedSelector)
			{
				this.mButtonAdvanced.Visible = true;
			}
			else
			{
				this.mButtonAdvanced.Visible = false;
			}

			this.mPanelHelper.Visible = true;
			this.mLabelComment.Visible = true;
			this.mButtonAdvanced.Enabled = true;
			// Both radio buttons share a parent, so checking Move clears Keep, and Keep's
			// CheckedChanged calls this method again. The guard in InitializeUserControls prevents
			// a second attach.
			this.mRadioButtonMove.Checked = true;

			InitializeUserControls();

			FireDatastoreChanged();

			UpdateButtonNextEnabled();
		}

		/// <summary>
		/// Warns only in basic relocate mode when the datastore list has no selected summary; keep
		/// and advanced modes always pass.
		/// </summary>
		public override PageValidationResult ValidateData()
		{
			Vmomi.DatastoreSummary datastoreSummary = null;

			if ( GetRelocateFilesFlag() && ! GetRelocateDiskFlag())
			{
				datastoreSummary = mUserControlDatastores.GetSelectedDatastoreSummary();
				if (datastoreSummary == null)
				{
					return PageValidationResult.ShowWarning;
				}
			}

			return PageValidationResult.OK;
		}

		private void mUserControlDatastores_SelectedDatastoreChanged(object sender, System.EventArgs e)
		{
			
			UpdateButtonNextEnabled();
			FireDatastoreChanged();
		}

		private void FireDatastoreChanged()
		{
			if (this.DatastoreChanged != null)
			{
				DatastoreChanged.Invoke(this, null);
			}
		}

		private void mRadioButtonKeep_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mRadioButtonKeep.Checked)
			{
				SwitchToKeepLocation();
			}
			else
			{
				SwitchToRelocateFiles();
			}
			FireDatastoreChanged();
		}

		/// <summary>
		/// Next is blocked only in basic relocate mode with nothing selected; keep and advanced
		/// modes always enable it.
		/// </summary>
		private void UpdateButtonNextEnabled()
		{
			if ((GetRelocateFilesFlag() && ! GetRelocateDiskFlag()))
			{
				Datastore datastore = this.mUserControlDatastores.GetSelectedDatastore();

				this.mWizard.NextEnabled = null != datastore;
			}
			else
			{
				this.mWizard.NextEnabled = true;
			}
		}

		#region AdvanceMentMode
		/// <summary>
		/// Toggles on mUseAdvanced. The switch methods only swap visibility and button text, so
		/// button state and the event are refreshed here.
		/// </summary>
		private void SwitchBetweenModes()
		{
			if (this.mUseAdvanced)
			{
				SwitchToBasicMode();
			}
			else
			{
				SwitchToAdvancedMode();
			}
			UpdateButtonNextEnabled();
			FireDatastoreChanged();
		}

		private void SwitchToBasicMode()
		{
			this.mUseAdvanced = false;
			this.mUserControlDatastores.Visible = true;
			this.mUserControlDiskLocator.Visible = false;
			this.mButtonAdvanced.Text = Resource.GetString("VMConfig.NWzDatastorePage.Advanced");
		}

		private void SwitchToAdvancedMode()
		{
			this.mUseAdvanced = true;
			this.mUserControlDatastores.Visible = false;
			this.mUserControlDiskLocator.Visible = true;
			this.mButtonAdvanced.Text = Resource.GetString("VMConfig.NWzDatastorePage.Basic");
		}
		#endregion

		private void mButtonAdvanced_Click(object sender, System.EventArgs e)
		{
			SwitchBetweenModes();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationWizardDatastorePage));
            this.mRadioButtonMove = new System.Windows.Forms.RadioButton();
            this.mRadioButtonKeep = new System.Windows.Forms.RadioButton();
            this.mLabelComment = new System.Windows.Forms.Label();
            this.mButtonAdvanced = new System.Windows.Forms.Button();
            this.mUserControlDiskLocator = new VpxClient.VMMigration.UserControlDiskLocator();
            this.mUserControlDatastores = new VpxClient.VMMigration.UserControlDatastores();
            this.mPanelHelper = new System.Windows.Forms.Panel();
            this.mPanelHelper.SuspendLayout();
            this.SuspendLayout();
            // 
            // mRadioButtonMove
            // 
            resources.ApplyResources(this.mRadioButtonMove, "mRadioButtonMove");
            this.mRadioButtonMove.Name = "mRadioButtonMove";
            // 
            // mRadioButtonKeep
            // 
            resources.ApplyResources(this.mRadioButtonKeep, "mRadioButtonKeep");
            this.mRadioButtonKeep.Checked = true;
            this.mRadioButtonKeep.Name = "mRadioButtonKeep";
            this.mRadioButtonKeep.TabStop = true;
            this.mRadioButtonKeep.CheckedChanged += new System.EventHandler(this.mRadioButtonKeep_CheckedChanged);
            // 
            // mLabelComment
            // 
            resources.ApplyResources(this.mLabelComment, "mLabelComment");
            this.mLabelComment.Name = "mLabelComment";
            // 
            // mButtonAdvanced
            // 
            resources.ApplyResources(this.mButtonAdvanced, "mButtonAdvanced");
            this.mButtonAdvanced.Name = "mButtonAdvanced";
            this.mButtonAdvanced.Click += new System.EventHandler(this.mButtonAdvanced_Click);
            // 
            // mUserControlDiskLocator
            // 
            resources.ApplyResources(this.mUserControlDiskLocator, "mUserControlDiskLocator");
            this.mUserControlDiskLocator.Name = "mUserControlDiskLocator";
            // 
            // mUserControlDatastores
            // 
            resources.ApplyResources(this.mUserControlDatastores, "mUserControlDatastores");
            this.mUserControlDatastores.Name = "mUserControlDatastores";
            this.mUserControlDatastores.SelectedDatastoreChanged += new System.EventHandler(this.mUserControlDatastores_SelectedDatastoreChanged);
            // 
            // mPanelHelper
            // 
            resources.ApplyResources(this.mPanelHelper, "mPanelHelper");
            this.mPanelHelper.Controls.Add(this.mUserControlDatastores);
            this.mPanelHelper.Controls.Add(this.mUserControlDiskLocator);
            this.mPanelHelper.Name = "mPanelHelper";
            // 
            // MigrationWizardDatastorePage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mLabelComment);
            this.Controls.Add(this.mRadioButtonMove);
            this.Controls.Add(this.mRadioButtonKeep);
            this.Controls.Add(this.mPanelHelper);
            this.Controls.Add(this.mButtonAdvanced);
            this.Name = "MigrationWizardDatastorePage";
            this.mPanelHelper.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Changes made in the per-disk locator are forwarded to listeners through the page's
		/// single DatastoreChanged event.
		/// </summary>
		private void mUserControlDiskLocator_VmxDatastoreInfoChanged(object sender, System.EventArgs e)
		{
			FireDatastoreChanged();
		}

		private void mUserControlDiskLocator_DiskLocatorArrayChanged(object sender, System.EventArgs e)
		{
			FireDatastoreChanged();
		}
	}
}
