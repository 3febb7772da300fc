using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.VMMigration;
using VpxClientCommon.WizardFramework;
using Datastore = Vmomi.Datastore;
using DatastoreInfo = Vmomi.Vm.DatastoreInfo;
using DatastoreInfoArray = Vmomi.Vm.DatastoreInfoArray;
using RelocateSpec = Vmomi.Vm.RelocateSpec;

namespace VpxClient.VMConfig
{
	/// <summary>
	/// UI for user to choose a datastore for the Create New VM wizard.
	/// Uses both NWz and TocWizard.
	/// </summary>
	public class NWzDatastorePage : TocWzPage
	{
		/// <summary>
		/// Set only by the argument constructor; null when the page was built by the parameterless
		/// constructor, which the mode properties and several helpers check for.
		/// </summary>
		private NWz mNWz;		// Cast of mWizard
		/// <summary>
		/// True means per-disk placement through the disk locator control; false means one
		/// datastore for the whole VM. Toggled by the Advanced button and seeded by
		/// InitCurrentDatastore.
		/// </summary>
		private bool mUseAdvanced;
		/// <summary>
		/// These two are consulted only when scheduling and the wizard has no datastore yet, to
		/// reselect a stored choice.
		/// </summary>
		private Datastore mDefaultDatastore;
		private string mDatastoreName;

		#region Constructors
		// Parameterless constructor for Visual Studio Forms Designer
		public NWzDatastorePage()
		{
			InitializeComponent();
		}

		// Argument constructor.
		public NWzDatastorePage(TocWizard myBoss) : base (myBoss)
		{
			InitializeComponent();

			// This cast throws if the boss is not an NWz, so this page is usable only inside that
			// wizard.
			mNWz = (NWz) myBoss;
			mGroupDepth = 0;

			if (mNWz.Mode == NWzModes.OvfImport)
			{
				// Wizard page title
				mTitle = Resource.GetString("NWz.DatastorePage.ImportTitle");
				// Wizard page header status text
				mSubtitle = Resource.GetString("NWz.DatastorePage.ImportSubtitle");
				// Wizard TOC entry for this page
				mTocEntry = Resource.GetString("NWz.DatastorePage.ImportTOCentry");

				mHelpText.Text = Resource.GetString("NWz.DataStorePage.ImportHelp");
				mDescriptionLabel.Visible = false;
			}
			else
			{
				// Wizard page title
				mTitle = Resource.GetString("NWz.DatastorePage.Title");
				// Wizard page header status text
				mSubtitle = Resource.GetString("NWz.DatastorePage.Subtitle");
				// Wizard TOC entry for this page
				mTocEntry = Resource.GetString("NWz.DatastorePage.TOCentry");

				mHelpText.Text = Resource.GetString("NWz.DataStorePage.Help");
			}

			// The page always starts in the basic view; InitCurrentDatastore may switch it
			// afterwards.
			mUseAdvanced = false;

			mPageContextID = 1004;
		}

		#endregion Constructors

		#region Overrides

		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad (e);

			UpdateHelpTextLabel();

			InitializePage();
		}

		#endregion Overrides

		#region Methods

		private void HookUserControlDiskLocatorEvents()
		{
			UnhookUserControlDiskLocatorEvents();

			mUserControlDiskLocator.VmxDatastoreInfoChanged += new EventHandler(mUserControlDiskLocator_VmxDatastoreInfoChanged);
			mUserControlDiskLocator.DiskLocatorArrayChanged += new EventHandler(mUserControlDiskLocator_DiskLocatorArrayChanged);
		}

		private void UnhookUserControlDiskLocatorEvents()
		{
			mUserControlDiskLocator.VmxDatastoreInfoChanged -= new EventHandler(mUserControlDiskLocator_VmxDatastoreInfoChanged);
			mUserControlDiskLocator.DiskLocatorArrayChanged -= new EventHandler(mUserControlDiskLocator_DiskLocatorArrayChanged);
		}

		public override void OnActivate()
		{
			// The selectors are rebuilt on every activation, so earlier wizard steps that change
			// the target are picked up here.
			InitializePage();
			FocusChildControl();
			// Next is enabled only after the selector contents are known, since the check reads
			// the current selection.
			UpdateNextEnabled();

			if (CloneVMMode || DeployVMMode)
			{
				// The selection is pushed back into the wizard on activation too, because no
				// change event may fire when the default selection is kept.
				EstablishCloneDatastore();
			}
		}

		private void FocusChildControl()
		{
			if (false == mUseAdvanced)
			{
				// With zero or one datastore there is nothing to choose, so focus moves straight
				// to Next.
				if (mUserControlDatastores.GetDatastoreCount() > 1)
				{
					// user needs to select a datastore; leave keyboard focus on mUserControlDatastores
					mUserControlDatastores.Focus();
					mUserControlDatastores.Select();
				}
				else
				{
					// only one datastore; advance to next wizard page
					((TocWizard) mNWz).FocusNext();
				}
			}
			else
			{
				// user already saw/chose values in advanced panel; advance to next wizard page
				((TocWizard) mNWz).FocusNext();
			}
		}

		private void InitializePage()
		{
			// These asserts only fire in debug builds; a release build continues with null wizard
			// outputs.
			VpxDebug.Assert(false == mNWz.mForceDatastore, "Shouldn't get to this page if forced");
			VpxDebug.Assert(null != mNWz.OutDatacenter);
			VpxDebug.Assert(null != mNWz.OutCluster);
			VpxDebug.Assert(null != mNWz.Target);

			PopulateDatastoreSelector();

			if (CloneVMMode || DeployVMMode)
			{
				PositionAdvancedButton();
			}
		}

		private void PositionAdvancedButton()
		{
			// We want to position the Advanced button below the datastore selector, but the datastore selector group
			// wasn't really designed for double booking.  A better design would have been to scroll the entire 
			// datastore selector group up, but scrolling the small list box will do today for the sake of 
			// time. We need to detect when the datastore selector runs into the button, then make the datastore 
			// selector smaller.

			Size szNew;

			Point ptSelector = mUserControlDatastores.Location;

			// The shrink happens only on overlap, and only then is the Advanced button shown and
			// enabled. With no overlap the button keeps its designer state.
			if (ptSelector.Y + mUserControlDatastores.Size.Height > this.mAdvancedBtn.Location.Y)
			{
				// datastore selector is running into the Advanced button; reduce selector height
				szNew = mUserControlDatastores.Size;
				// For example, a 200 px selector and a 23 px button give 200 - (23 + 4) = 173 px.
				// The extra 4 px leaves a gap above the button.
				szNew.Height = szNew.Height - (this.mAdvancedBtn.Size.Height + 4);

				mUserControlDatastores.Size = szNew;
				// The disk locator sits in the same place and takes the same size, so switching
				// views does not move the layout.
				mUserControlDiskLocator.Size = szNew;

				this.mAdvancedBtn.Visible = true;
				this.mAdvancedBtn.Enabled = true;
			}
		}


		// Lookup ConfigTarget, return array of DatastoreInfos for display to user
		public static DatastoreInfoArray GetDatastores(Vmomi.Vm.ConfigTarget target)
		{
			DatastoreInfoArray dsAll = new DatastoreInfoArray();
			// A null target or a target with no datastores gives an empty result, never null.
			if (null != target && null != target.Datastore)
			{
				dsAll = target.Datastore;
			}

			DatastoreInfoArray dsOK = new DatastoreInfoArray();

			// Read-only datastores are left out of the list offered to the user.
			// Converting that enum into a string gives us the pure camelCase.
			string sModeReadOnly = ConfigHelpers.StringifyEnum(Vmomi.Host.MountInfo.AccessMode.readOnly);

			foreach (DatastoreInfo dsInfo in dsAll)
			{
				// The mode is compared case-insensitively against the enum's camelCase name. Any
				// other mode, including a null one, is kept.
				bool match = (0 == String.Compare(dsInfo.Mode, sModeReadOnly, true));

				if (false == match)
				{
					dsOK.Append(dsInfo);
				}
			}

			return dsOK;
		}

		// Given a VM, get an array of its virtual disks.
		private Vmomi.Vm.Device.VirtualDiskArray GetVirtualDiskArray(Vmomi.VirtualMachine virtualMachine)
		{
			Vmomi.Vm.Device.VirtualDiskArray vdArray = new Vmomi.Vm.Device.VirtualDiskArray();

			if (null != virtualMachine)
			{
				Vmomi.Vm.ConfigInfo config = virtualMachine.GetConfig();

				if (null != config)
				{
					Vmomi.Vm.VirtualHardware hardware = config.Hardware;

					if (null != hardware)
					{
						Vmomi.Vm.Device.VirtualDeviceArray devices = hardware.Device;

						if (null != devices)
						{
							foreach (Vmomi.Vm.Device.VirtualDevice vd in devices)
							{
								if (vd is Vmomi.Vm.Device.VirtualDisk)
								{
									vdArray.Append((Vmomi.Vm.Device.VirtualDisk) vd);
								}
							}
						}
					}
				}
			}

			return vdArray;
		}

		private void PopulateDatastoreSelector()
		{
			// NWzValidationPage already retrieved the target.ds
			DatastoreInfoArray dsArray = GetDatastores(mNWz.Target);

			PopulateBasicSelector(dsArray);

			PopulateAdvancedSelector(dsArray);
		}

		private DatastoreInfo GetInitialDatastoreInfo()
		{
			if( mNWz != null )
				return mNWz.OutDatastore;
			return null;
		}

		private void PopulateBasicSelector(Vmomi.Vm.DatastoreInfoArray datastoreInfoArray)
		{
			mUserControlDatastores.Attach(datastoreInfoArray);

			// The current selection is read before Initialize, which may clear it, so that a
			// reactivation can restore what the user had picked.
			Datastore initialDatastore = mUserControlDatastores.GetSelectedDatastore();

			mUserControlDatastores.Initialize();

			DatastoreInfo initialInfo = GetInitialDatastoreInfo();

			// The stored name or default is used only when scheduling and the wizard holds no
			// datastore yet, so a choice the user has already made is never overridden.
			if( mNWz.IsScheduling && initialInfo == null )
			{
				// A stored name takes precedence over the default datastore, and the loop stops at
				// the first match.
				if( mDatastoreName != null || mDefaultDatastore != null)
				{
					foreach (DatastoreInfo datastoreInfo in datastoreInfoArray)
					{
						// The schedule info has a ds name different from the default.
						// Select the stored ds name.
						// If the user has selected another ds, do not forcibly 
						// select the ds that was stored earlier.
						if( mDatastoreName != null )
						{
							if( datastoreInfo.Datastore.Name == mDatastoreName )
							{
								initialInfo = datastoreInfo;
								break;
							}
						}
						else if( mDefaultDatastore != null && datastoreInfo.Datastore.Datastore == mDefaultDatastore)
						{
							initialInfo = datastoreInfo;
							break;
						}
					}
				}
			}

			// Priority is: the wizard's datastore or scheduled match, then the previous UI
			// selection, then the first item.
			if (null != initialInfo)
			{
				mUserControlDatastores.SetSelectedDatastore(initialInfo);
			}
			else if (null == initialDatastore)
			{
				// should always be able to selected first item
				mUserControlDatastores.SelectFirstDatastore();
			}
			else
			{
				mUserControlDatastores.SetSelectedDatastore(initialDatastore);
			}
		}

		private void PopulateAdvancedSelector(Vmomi.Vm.DatastoreInfoArray datastoreInfoArray)
		{
			// Events are unhooked while the control is repopulated so that setup does not push
			// half-built disk maps into the wizard; they are rehooked at the end.
			UnhookUserControlDiskLocatorEvents();

			mUserControlDiskLocator.Attach(datastoreInfoArray);

			if (null != mNWz && null != mNWz.OriginalVM)
			{
				// establish VM's current values
				mUserControlDiskLocator.SetVirtualMachine(mNWz.OriginalVM);
			}

			if (null != mNWz && null != mNWz.OutCloneSpec && null != mNWz.OutCloneSpec.Location)
			{
				// establish disk values from parent
				// if there is no parent, user will select "default" for each disk in mUserControlDiskLocator
				mUserControlDiskLocator.SetDiskLocatorArray(mNWz.OutCloneSpec.Location.Disk);
			}

			mUserControlDiskLocator.Initialize();

			HookUserControlDiskLocatorEvents();
		}

		public override PageValidationResult ValidateData()
		{
			return PageValidationResult.Success;
		}

		private void EstablishDatastore(DatastoreInfo datastoreInfo)
		{
			// normal, clone, and deploy operations

			if (null != mNWz)
			{
				mNWz.EstablishDatastore(datastoreInfo);
			}
		}

		private void EstablishDiskMap(RelocateSpec.DiskLocatorArray diskLocatorArray)
		{
			// clone and deploy operations

			if (CloneVMMode || DeployVMMode)
			{
				mNWz.EstablishDiskMap(diskLocatorArray);
			}
		}

		private void EstablishNormalDatastore()
		{
			DatastoreInfo datastoreInfo = mUserControlDatastores.GetSelectedDatastoreInfo();

			// normal, clone, and deploy operations
			EstablishDatastore(datastoreInfo);
		}

		private void EstablishCloneDatastore()
		{
			if (mUseAdvanced)
			{
				EstablishCloneDatastoreAdvanced();
			}
			else
			{
				EstablishCloneDatastoreBasic();
			}
		}

		private void EstablishCloneDatastoreBasic()
		{
			// ignore this if we're in the wrong mode
			if (mUseAdvanced)
			{
				return;
			}

			// when user selects one datastore for whole VM ....
			DatastoreInfo datastoreInfo = mUserControlDatastores.GetSelectedDatastoreInfo();

			EstablishDatastore(datastoreInfo);
			// A null disk map means every disk follows the single datastore.
			EstablishDiskMap(null);
		}

		private void EstablishCloneDatastoreAdvanced()
		{
			// ignore this if we're in the wrong mode
			if (false == mUseAdvanced)
			{
				return;
			}

			// primary output is the .vmx home location
			DatastoreInfo datastoreOfConfigFile = mUserControlDiskLocator.GetVmxDatastoreInfo(mNWz.OriginalVM);
			EstablishDatastore(datastoreOfConfigFile);

			// secondary output is a mapping of disks to datastores
			RelocateSpec.DiskLocatorArray diskLocatorArray = mUserControlDiskLocator.GetDiskLocatorArray(GetVirtualMachine());
			mNWz.EstablishDiskMap(diskLocatorArray);
		}

		public override void AddSummaryItems(ListView listView)
		{
			if (NewVMMode)
			{
				AddNormalSummaryItems(listView);
			}
			else if (ImportVMMode)
			{
				AddImportSummaryItems(listView);
			}
			else if (CloneVMMode || DeployVMMode)
			{
				AddCloneSummaryItems(listView);
			}
		}

		public void InitCurrentDatastore(RelocateSpec spec)
		{
			// Any per-disk entry in the spec opens the page in the advanced view.
			mUseAdvanced = (0 < spec.Disk.Count);
			mDefaultDatastore = spec.Datastore;

			mUserControlDiskLocator.SetDiskLocatorArray(spec.Disk);
			mUserControlDiskLocator.SetInitialConfigDatastore(spec.Datastore);
			ShowAdvancedView(mUseAdvanced);
		}

		public void InitDatastoreName(string sDatastoreName)
		{
			// The first and last characters are stripped, so "[ds1]" becomes "ds1". The input must
			// be non-null and at least two characters long, or Remove throws.
			mDatastoreName = sDatastoreName.Remove(0, 1);
			mDatastoreName = mDatastoreName.Remove(mDatastoreName.Length - 1, 1);
		}

		public void AddNormalSummaryItems(ListView listView)
		{
			mSummaryOption = Resource.GetString("NWz.Summary.Datastore");

			if (null != mNWz.OutDatastore)
			{
				// user has made a selection
				mSummaryValue = mNWz.OutDatastore.Name;
			}
			else
			{
				// user hasn't made a selection yet
				mSummaryValue = string.Empty;
			}

			base.AddSummaryItems (listView);
		}

		public void AddImportSummaryItems(ListView listView)
		{
			mSummaryOption = Resource.GetString("NWz.Summary.Datastore");

			if (null != mNWz.OutDatastore)
			{
				// user has made a selection
				mSummaryValue = mNWz.OutDatastore.Name;
			}
			else
			{
				// user hasn't made a selection yet
				mSummaryValue = string.Empty;
			}

			base.AddSummaryItems (listView);
		}

		private void AddCloneSummaryItems(ListView listView)
		{
			// No summary lines are added when there is no clone spec location.
			RelocateSpec relocateSpec = GetRelocateSpec();

			if (null != relocateSpec)
			{
				Vmomi.VirtualMachine virtualMachine = GetVirtualMachine();

				Datastore datastore;
				RelocateSpec.DiskLocatorArray diskLocatorArray; 

				// can't clone to a different host, so can't use migrationWizard.VirtualMachines
				if (mUseAdvanced)
				{
					datastore = mUserControlDiskLocator.GetVmxDatastore(virtualMachine);
					diskLocatorArray = mUserControlDiskLocator.GetDiskLocatorArray(virtualMachine);
				}
				else
				{
					datastore = mUserControlDatastores.GetSelectedDatastore();
					diskLocatorArray = null;
				}

				RelocateSummaryBuilder relocateSummaryBuilder = new RelocateSummaryBuilder(virtualMachine, datastore, diskLocatorArray);
				// The builder needs the service to resolve names; this must be set before
				// AddSummaryItems.
				relocateSummaryBuilder.VIService = ((TocWizard) mNWz).Service;
				relocateSummaryBuilder.AddSummaryItems(listView);
			}
		}

		private bool CloneVMMode
		{
			get	{ return (null != mNWz && NWzModes.Clone == mNWz.Mode); }
		}

		private bool DeployVMMode
		{
			get	{ return (null != mNWz && NWzModes.Deploy == mNWz.Mode); }
		}

		private bool NewVMMode
		{
			get	{ return (null != mNWz && NWzModes.Normal == mNWz.Mode); }
		}

		private bool ImportVMMode
		{
			get	{ return (null != mNWz && NWzModes.OvfImport == mNWz.Mode); }
		}

		private Vmomi.Vm.RelocateSpec GetRelocateSpec()
		{
			if (null != mNWz && null != mNWz.OutCloneSpec)
			{
				return mNWz.OutCloneSpec.Location;
			}

			return null;
		}

		private Vmomi.VirtualMachine GetVirtualMachine()
		{
			return mNWz.OriginalVM;
		}
		#endregion Methods

		#region Inner class - ListViewItem builder

		private class RelocateSummaryBuilder : MigrationSummaryBuilder
		{
			public RelocateSummaryBuilder(Vmomi.VirtualMachine vm, Datastore ds, Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocatorArray)
			{
				UserControlDiskLocator.VMInfo vmInfo = new UserControlDiskLocator.VMInfo(vm, ds, diskLocatorArray);
				mVMInfoArray.Add(vmInfo);
			}

			public override void AddSummaryItems(ListView listView)
			{
				ArrayList array = new ArrayList();
				// Only the relocate part is shown here. The destination and priority sections of
				// the base class are left out because clone fields for them are never filled.
				array.AddRange(CreateRelocateSummary());

				foreach (ListViewItem item in array)
				{
					listView.Items.Add(item);
				}
			}
		}

		#endregion Inner class - ListViewItem builder

		#region Event handlers and udpate helpers

		/// <summary>
		/// Handles Advanced button Click event by toggling between the basic and advanced views.
		/// </summary>
		private void mAdvancedBtn_Click(object sender, EventArgs e)
		{
			// After the toggle the wizard outputs are re-established in the new mode, so they
			// always match the visible view.
			mUseAdvanced = ! mUseAdvanced;

			ShowAdvancedView(mUseAdvanced);

			UpdateHelpTextLabel();
			EstablishCloneDatastore();
		}

		private void ShowAdvancedView(bool bShowAdvanced)
		{
			if (false == bShowAdvanced)
			{
				// display UserControlDatastores values
				mAdvancedBtn.Text = Resource.GetString("VMConfig.NWzDatastorePage.Advanced");
				mUserControlDiskLocator.Visible = false;
				mUserControlDatastores.Visible = true;
			}
			else
			{
				// display UserControlDiskLocator values
				mAdvancedBtn.Text = Resource.GetString("VMConfig.NWzDatastorePage.Basic");
				mUserControlDiskLocator.Visible = true;
				mUserControlDatastores.Visible = false;
			}

			UpdateNextEnabled();
		}

		/// <summary>
		/// Provides page-specific help text based on state of Advanced button.
		/// </summary>
		private void UpdateHelpTextLabel()
		{
			string	sHelpText = string.Empty;
			
			if (false == this.IsDestinationTemplate())
			{
				if (mUseAdvanced)
				{
					sHelpText = Resource.GetString("NWz.DataStorePage.AdvHelp");
				}
				else if (mNWz.Mode == NWzModes.OvfImport)
				{
					sHelpText = Resource.GetString("NWz.DataStorePage.ImportHelp");
				}
				else
				{
					sHelpText = Resource.GetString("NWz.DataStorePage.Help");
				}
			}
			else
			{
				// same as above, using Template strings
				if (mUseAdvanced)
				{
					sHelpText = Resource.GetString("Template.DataStorePage.AdvHelp");
				}
				else
				{
					sHelpText = Resource.GetString("Template.DataStorePage.Help");
				}
			}

			// Template strings are used when a subclass overrides IsDestinationTemplate. An empty
			// result leaves the existing help text in place.
			if (string.Empty != sHelpText)
			{
				mHelpText.Text = sHelpText;
			}
		}

		protected virtual bool IsDestinationTemplate()
		{
			// override if we're cloning a template

			return false;
		}

		private void mUserControlDatastores_SelectedDatastoreChanged(object sender, EventArgs e)
		{
			// New and import modes write only the datastore. Clone and deploy also clear the disk
			// map through the basic path.
			if (NewVMMode || ImportVMMode)
			{
				EstablishNormalDatastore();
			}
			else
			{
				EstablishCloneDatastoreBasic();
			}

			UpdateNextEnabled();
		}

		private void mUserControlDiskLocator_VmxDatastoreInfoChanged(object sender, EventArgs e)
		{
			EstablishCloneDatastoreAdvanced();
			UpdateNextEnabled();
		}

		private void mUserControlDiskLocator_DiskLocatorArrayChanged(object sender, EventArgs e)
		{
			EstablishCloneDatastoreAdvanced();
			UpdateNextEnabled();
		}

		private void UpdateNextEnabled()
		{
			if (mUseAdvanced)
			{
				// The advanced view only requires that some datastore exists; it does not check
				// the individual disk choices.
				if (mUserControlDiskLocator.GetDatastoreArrayCount() > 0)
				{
					EnableButtonNext();
				}
				else
				{
					DisableButtonNext();
				}
			}
			else
			{
				if (null != mUserControlDatastores.GetSelectedDatastoreInfo())
				{
					EnableButtonNext();
				}
				else
				{
					DisableButtonNext();
				}
			}
		}

		private void EnableButtonNext()
		{
			if (null != mWizard)
			{
				mWizard.NextEnabled = true;
			}
		}

		private void DisableButtonNext()
		{
			if (null != mWizard)
			{
				mWizard.NextEnabled = false;
			}
		}

		#endregion Event handlers and udpate helpers

		#region Windows Form Designer generated code

		protected System.Windows.Forms.Label mHelpText;
		protected System.Windows.Forms.Label mDescriptionLabel;
		private System.Windows.Forms.ImageList imgDatastores;
		
		private System.Windows.Forms.Button mAdvancedBtn;
		private VpxClient.VMMigration.UserControlDatastores mUserControlDatastores;
		private VpxClient.VMMigration.UserControlDiskLocator mUserControlDiskLocator;
		private System.ComponentModel.IContainer components;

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

			base.Dispose (disposing);
		}



		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzDatastorePage));
			this.mHelpText = new System.Windows.Forms.Label();
			this.mDescriptionLabel = new System.Windows.Forms.Label();
			this.imgDatastores = new System.Windows.Forms.ImageList(this.components);
			this.mAdvancedBtn = new System.Windows.Forms.Button();
			this.mUserControlDatastores = new VpxClient.VMMigration.UserControlDatastores();
			this.mUserControlDiskLocator = new VpxClient.VMMigration.UserControlDiskLocator();
			this.SuspendLayout();
			// 
			// mHelpText
			// 
			resources.ApplyResources(this.mHelpText, "mHelpText");
			this.mHelpText.Name = "mHelpText";
			// 
			// mDescriptionLabel
			// 
			resources.ApplyResources(this.mDescriptionLabel, "label2");
			this.mDescriptionLabel.Name = "label2";
			// 
			// imgDatastores
			// 
			this.imgDatastores.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDatastores.ImageStream")));
			this.imgDatastores.TransparentColor = System.Drawing.Color.Transparent;
			this.imgDatastores.Images.SetKeyName(0, "");
			// 
			// mAdvancedBtn
			// 
			resources.ApplyResources(this.mAdvancedBtn, "mAdvancedBtn");
			this.mAdvancedBtn.Name = "mAdvancedBtn";
			this.mAdvancedBtn.Click += new System.EventHandler(this.mAdvancedBtn_Click);
			// 
			// mUserControlDatastores
			// 
			resources.ApplyResources(this.mUserControlDatastores, "mUserControlDatastores");
			this.mUserControlDatastores.Name = "mUserControlDatastores";
			this.mUserControlDatastores.ShowVmfs3PlusOnly = false;
			this.mUserControlDatastores.SelectedDatastoreChanged += new System.EventHandler(this.mUserControlDatastores_SelectedDatastoreChanged);
			// 
			// mUserControlDiskLocator
			// 
			resources.ApplyResources(this.mUserControlDiskLocator, "mUserControlDiskLocator");
			this.mUserControlDiskLocator.Name = "mUserControlDiskLocator";
			// 
			// NWzDatastorePage
			// 
			this.Controls.Add(this.mUserControlDatastores);
			this.Controls.Add(this.mAdvancedBtn);
			this.Controls.Add(this.mDescriptionLabel);
			this.Controls.Add(this.mHelpText);
			this.Controls.Add(this.mUserControlDiskLocator);
			resources.ApplyResources(this, "$this");
			this.Name = "NWzDatastorePage";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
