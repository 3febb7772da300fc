using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vmomi.Host;
using static Vmomi.Core.PropertyCollector;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vim=Vmomi;
using VmomiSupport;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.iSCSIInitiators
{
	/// <summary>
	/// Tabbed properties window for one initiator that follows host updates; a null adapter means
	/// the software adapter.
	/// </summary>
	public class FormiScsiInitiatorProps : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl miScsiTabHost;
		private System.Windows.Forms.Button mHelpButton;
		private System.Windows.Forms.Button mCloseButton;
		private System.Windows.Forms.TabPage mGeneralTab;
		private System.Windows.Forms.TabPage mDynamicDiscTab;
		private System.Windows.Forms.TabPage mStaticDiscTab;
		private System.Windows.Forms.TabPage mCHAPAuthTab;
				
		#region variables
		private bool miScsiSoftwareInitEnabled = false;
        /// <summary>
        /// Remembers whether a reboot was already pending, so the warning appears only when a
        /// change newly requires one.
        /// </summary>
        private bool mInitRebootNeededState = false;

        private InternetScsiHba miScsiHba = null;
		private StorageSystem mStorageSystem = null;
		private Vim.HostSystem mHost = null;
		private ScsiTopology.Interface mInterface = null;
		
		private PageiScsiGeneral miScsiGeneral = null;
		private PageiScsiDynamicDiscovery mDynamicDiscovery = null;
		private PageiScsiStaticDiscovery mStaticDiscovery = null;
		private PageiScsiAuthentication mAuthentication = null;
		
		private FilterTicket mFilter = null;
		private bool mWait = false;
		private bool mRescanRequired = false;
		#endregion
		
		/// <summary>
		/// Set WaitMode
		/// </summary>
		public delegate void SetWaitModeHandler(bool bWait);
		
		private System.ComponentModel.Container components = null;

		public FormiScsiInitiatorProps()
		{
			InitializeComponent();
			
			DialogsDisplayParams.SetDialogDisplayParams(this);
			
			// Fix Bug 287100: Help button not wired in *.resx
			this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
			
			// One shared delegate lets every page toggle the same wait flag on this form.
			SetWaitModeHandler setWaitMode = new SetWaitModeHandler(SetWaitMode);
			
			// Create each tabpage's controls and add them to the
			//  appropriate tabpage
			miScsiGeneral = new PageiScsiGeneral();
			mDynamicDiscovery = new PageiScsiDynamicDiscovery();
			mStaticDiscovery = new PageiScsiStaticDiscovery();
			mAuthentication = new PageiScsiAuthentication();

			// assign the SetWaitModeHandler to each page, so when we make any 
			//  back calls to update data it will set the form to wait mode as needed
			miScsiGeneral.WaitHandler = setWaitMode;
			mDynamicDiscovery.WaitHandler = setWaitMode;
			mStaticDiscovery.WaitHandler = setWaitMode;
			mAuthentication.WaitHandler = setWaitMode;

			miScsiGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			mDynamicDiscovery.Dock = System.Windows.Forms.DockStyle.Fill;
			mStaticDiscovery.Dock = System.Windows.Forms.DockStyle.Fill;
			mAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;

			mGeneralTab.Controls.Add(miScsiGeneral);
			mDynamicDiscTab.Controls.Add(mDynamicDiscovery);
			mStaticDiscTab.Controls.Add(mStaticDiscovery);
			mCHAPAuthTab.Controls.Add(mAuthentication);
		}

		/// <summary>
		/// override the form's WndProc function, checking if we are in "wait mode"
		///  if we are, then we want to bypass any keys or mouse events until we are 
		///  done processing
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (mWait)
			{
				// These two message codes are dropped while waiting, so clicks and key presses are
				// ignored; all other messages still pass through.
				if (m.Msg == 0x201 || m.Msg == 0x100)
				{
					return;
				}
			}

			base.WndProc (ref m);
		}

		/// <summary>
		/// Pages are able to set Wait mode after they process events that they need to
		/// </summary>
		private void SetWaitMode(bool bWait)
		{
			mWait = bWait;
		}

		/// <summary>
		/// A property so we can get/set the iSCSI Hba
		/// </summary>
		public InternetScsiHba iSCSIHba
		{
			get { return miScsiHba; }
			set
			{
				miScsiHba = value;

                string name;
                // A null adapter is treated as the software adapter and titled with the localized
                // software name instead of a device name.
                if (miScsiHba != null)
                {//This is not software adapter
                    name = miScsiHba.Device;
                }
                else
                {//We are looking at softwareAdapter
                    name = Resource.GetString("HostConfig.SCSIAdapters.iSCSISoftwareAdapter");
                }
                this.Text = string.Format(Resource.GetString("iSCSIInitiators.FormiScsiInitiatorProps.InitiatorParamProperties"), name);

				// Every page receives the same adapter, so they stay in step after a live update
				// replaces it.
				miScsiGeneral.iSCSIHba = value;
				mDynamicDiscovery.iSCSIHba = value;
				mStaticDiscovery.iSCSIHba = value;
				mAuthentication.iSCSIHba = value;
			}
		}

		/// <summary>
		/// A property so we can get/set the StorageSystem
		/// </summary>
		public StorageSystem StorageSystem
		{
			get { return mStorageSystem; }
			set
			{
				mStorageSystem = value;
				miScsiGeneral.StorageSystem = value;
				mDynamicDiscovery.StorageSystem = value;
				mStaticDiscovery.StorageSystem = value;
				mAuthentication.StorageSystem = value;
			}
		}

		/// <summary>
		/// Set only when an update finds the adapter in the topology; null until then.
		/// </summary>
		public ScsiTopology.Interface ScsiInterface
		{
			get
			{
				return mInterface;
			}
		}

		/// <summary>
		/// A property so we can set the HostSystem
		/// </summary>
		public Vim.HostSystem Host
		{
			set
			{
				// Host must be set after the adapter so the filter's first update can find it;
				// waiting starts here and ends on that update.
				mHost = value;
				miScsiGeneral.Host = value;

				// Create the StorageSystem Filter to monitor updates to the HBA's
				CreateStorageFilter();
				// set wait mode to true until we get the first update when we declare
				//  the filter
				mWait = true;
			}
		}

		/// <summary>
		/// a property to be able to check if any pages have requested a rescan
		/// </summary>
		public bool RescanRequired
		{
			get { return mRescanRequired; }
		}

		/// <summary>
		/// Create the Filter on the StorageSystem:  We only care when the Storage System creates new HBA's
		///  and that can happen when the camgr is used to rescan the adapters so the Initiator properties
		///  window is open
		/// </summary>
		private void CreateStorageFilter()
		{
			if (mHost != null)
			{
				// Replacing the host drops the earlier subscription so no stale handler keeps
				// firing.
				if (mFilter != null)
				{
					mFilter.Dispose();
					mFilter = null;
				}

				UpdatesHandler sysUpdateHndlr = new UpdatesHandler(OnStorageUpdate);
				FilterSpec sysFilterSpec = CreateStorageFilterSpec();
				
				UpdatesManager um = Globals.Vmomi.Service.UpdatesManager;
				// OnStorageUpdate is the callback that clears the wait state, so until it runs the
				// form cannot be closed.
				mFilter = um.CreateFilter(sysFilterSpec, false, sysUpdateHndlr);
			}
		}

		/// <summary>
		/// build the FilterSpecs so we can get updates when properties change
		/// </summary>
		private FilterSpec CreateStorageFilterSpec()
		{
			FilterSpec fs = FilterSpec.NewInstance();
			
			ObjectSpec osStorageSys = ObjectSpec.NewInstance();
			osStorageSys.Obj = mHost;
			fs.ObjectSet.Append(osStorageSys);
			
			PropertySpec psStorageSys = PropertySpec.NewInstance();
			psStorageSys.Type = typeof(Vim.HostSystem);
			// Watches only the reboot flag and storage configuration; other host changes produce
			// no update.
			psStorageSys.PathSet.Append(MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.RebootRequired);
			psStorageSys.PathSet.Append(MetaTypes.Vmomi.HostSystem.PropertyPath.Config.StorageDevice);
			fs.PropSet.Append(psStorageSys);

			return fs;
		}

		/// <summary>
		/// override the form's cursor property, if mWait is true, we want to set the
		///  cursor to WaitCursor so we know things are processing
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// While waiting the form reports the wait cursor regardless of what was assigned.
				if (!mWait)
				{
					return Cursors.Default;
				}
				else
				{
					return Cursors.WaitCursor;
				}
			}
			set
			{
				base.Cursor = value;
			}
		}


        private void ShowRebootWarning()
        {
            string caption = "iSCSIInitiators.FormiScsiInitiatorProps.ConfigurationChange";
            string message = "iSCSIInitiators.FormiScsiInitiatorProps.RebootRequired";
            VpxClientCommon.Util.Dialogs.ShowWarning(Resource.GetString(caption),
                                            Resource.GetString(message),
                                            MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

		/// <summary>
		/// when we receive an update from the host, we track whether a reboot is required
		///  and, if the HBA that we are related to is still present in the storage devices,
		///  we use its data to refresh the pages
		///  
		///  NOTE: -> This means that we discard any changes that the user enters if the 
		///   properties are updated 
		/// </summary>
		private void OnStorageUpdate(FilterUpdateArray fUpdates)
		{
			try
			{
				// Only see one of these for the time being
				Vmomi.Core.PropertyCollector.ObjectUpdateArray updates = fUpdates[0].ObjectSet;
				// Any update ends wait mode, even if it holds no relevant change.
				foreach (ObjectUpdate oUpdate in updates)
				{	
					// release wait cursor
					mWait = false;
					Globals.TheApp.Cursor = System.Windows.Forms.Cursors.Default;

					// see if HBA's have changed in the storagesystem (add/remove)
					foreach (Vim.Core.PropertyCollector.Change change in oUpdate.ChangeSet)
					{
                        if (change.Op_ == Vim.Core.PropertyCollector.Change.Op.assign)
						{
                            if (change.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.RebootRequired)
                            {
                                bool rebootNeeded = (bool)change.Val;
                                // A modify means the host changed while the window was open, so a
                                // newly required reboot is reported once.
                                if (oUpdate.Kind_ == Vim.Core.PropertyCollector.ObjectUpdate.Kind.modify)
                                {
                                    if (mInitRebootNeededState == false)
                                    {//configuration has changed while the FormiScsiInitiatorProps is opened
                                        if (rebootNeeded == true)
                                        {
                                            //update the state if user decides to ignore the reboot for now 
                                            mInitRebootNeededState = true;
                                            ShowRebootWarning();
                                        } 
                                    }
                                }
                                else if (oUpdate.Kind_ == Vim.Core.PropertyCollector.ObjectUpdate.Kind.enter)
                                {//new client connected or occurance of "Configurationtask " to host while FormiScsiInitiatorProps is opened 
                                    mInitRebootNeededState = rebootNeeded;
                                }
                            }
                            else if (change.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Config.StorageDevice)
                            {
                                // The adapter is refreshed only on later changes; the initial
                                // snapshot leaves the pages untouched.
                                if (oUpdate.Kind_ == Vim.Core.PropertyCollector.ObjectUpdate.Kind.modify)
                                {
                                    //configuration has changed while the FormiScsiInitiatorProps is opened
                                    string sID = (this.iSCSIHba == null ? null : this.iSCSIHba.Device);
                                    Vim.Host.InternetScsiHba table = GetiSCSIHBA(change.Val as StorageDeviceInfo, sID);
                                    // If the adapter is no longer present the pages keep their
                                    // previous adapter.
                                    if (table != null)
                                    {
                                        // Reassigning pushes host data into all pages, replacing
                                        // unsaved user edits.
                                        this.iSCSIHba = table;
                                    }
                                }
                            }
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported rather than rethrown, so one bad update does not end the
				// subscription handler.
				VpxClientCommon.Util.Dialogs.ShowException(ex);
			}
		}

		/// <summary>
		///  make sure we cannot close the form while we are processing data
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing is refused while waiting; if the first update never arrives the window stays
			// open.
			e.Cancel = mWait;
			if (!e.Cancel)
			{
				// update the RescanRequired
				mRescanRequired = miScsiGeneral.RescanRequired || 
					mDynamicDiscovery.RescanRequired || 
					mStaticDiscovery.RescanRequired || 
					mAuthentication.RescanRequired;
			}
		}

		/// <summary>
		/// get the HBA from the list of HBA's that correspond to the SCSI ID of the
		///  currently selected HBA on the ConfigurationPage
		/// </summary>
		private InternetScsiHba GetiSCSIHBA(StorageDeviceInfo cfg, string sID)
		{
			InternetScsiHba hba = null;
			//get the hba for which we are launching this wizard
			foreach (HostBusAdapter h in cfg.HostBusAdapter)
			{
				hba = h as InternetScsiHba;
				if (hba != null)
				{
					// A null ID selects the first software-based adapter; otherwise the device
					// name must match exactly.
					if ((sID == null && hba.IsSoftwareBased) || (hba.Device == sID))
					{
						break;
					}
					else
					{
						// Cleared so a non-matching adapter is never returned when the loop ends
						// without a match.
						hba = null;
					}
				}
			}

			if (hba != null)
			{
				foreach (ScsiTopology.Interface currInterface in cfg.ScsiTopology.Adapter)
				{
					// Matched by reference, so the topology must share the adapter instance from
					// the same snapshot.
					if (hba == currInterface.Adapter)
					{
						mInterface = currInterface;
						break;
					}
				}
			}
			return hba;
		}

		/// <summary>
		/// Gets or sets whether the iSCSI initiator is enabled
		/// </summary>
		public bool iSCSIInitiatorEnabled
		{
			get { return miScsiSoftwareInitEnabled; }
			set 
			{ 
				miScsiSoftwareInitEnabled = value;
				// Only the general page reflects the enabled state.
				miScsiGeneral.iSCSIEnabled = value;
			}
		}

				
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Disposing the filter stops host updates from calling into a disposed form.
				if (mFilter != null)
				{
					mFilter.Dispose();
					mFilter = null;
				}

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormiScsiInitiatorProps));
            this.miScsiTabHost = new System.Windows.Forms.TabControl();
            this.mGeneralTab = new System.Windows.Forms.TabPage();
            this.mDynamicDiscTab = new System.Windows.Forms.TabPage();
            this.mStaticDiscTab = new System.Windows.Forms.TabPage();
            this.mCHAPAuthTab = new System.Windows.Forms.TabPage();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.miScsiTabHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // miScsiTabHost
            // 
            resources.ApplyResources(this.miScsiTabHost, "miScsiTabHost");
            this.miScsiTabHost.Controls.Add(this.mGeneralTab);
            this.miScsiTabHost.Controls.Add(this.mDynamicDiscTab);
            this.miScsiTabHost.Controls.Add(this.mStaticDiscTab);
            this.miScsiTabHost.Controls.Add(this.mCHAPAuthTab);
            this.miScsiTabHost.Name = "miScsiTabHost";
            this.miScsiTabHost.SelectedIndex = 0;
            // 
            // mGeneralTab
            // 
            resources.ApplyResources(this.mGeneralTab, "mGeneralTab");
            this.mGeneralTab.Name = "mGeneralTab";
            // 
            // mDynamicDiscTab
            // 
            resources.ApplyResources(this.mDynamicDiscTab, "mDynamicDiscTab");
            this.mDynamicDiscTab.Name = "mDynamicDiscTab";
            // 
            // mStaticDiscTab
            // 
            resources.ApplyResources(this.mStaticDiscTab, "mStaticDiscTab");
            this.mStaticDiscTab.Name = "mStaticDiscTab";
            // 
            // mCHAPAuthTab
            // 
            resources.ApplyResources(this.mCHAPAuthTab, "mCHAPAuthTab");
            this.mCHAPAuthTab.Name = "mCHAPAuthTab";
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
            // 
            // FormiScsiInitiatorProps
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mCloseButton;
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.miScsiTabHost);
            this.Name = "FormiScsiInitiatorProps";
            this.ShowInTaskbar = false;
            this.miScsiTabHost.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void mCloseButton_Click(object sender, EventArgs e)
		{
			// update the RescanRequired
			mRescanRequired = miScsiGeneral.RescanRequired || 
				mDynamicDiscovery.RescanRequired || 
				mStaticDiscovery.RescanRequired || 
				mAuthentication.RescanRequired;
		}

		private void mHelpButton_Click(object sender, System.EventArgs e)
		{
			TabPage currPage = miScsiTabHost.SelectedTab;
			
			// Fix 287098: help locate incorrect
			int helpId = 1175;
			
			// The general page has separate help for hardware adapters and for the software
			// adapter or none.
			if (currPage == mGeneralTab)
			{
				if (miScsiHba != null && !miScsiHba.IsSoftwareBased)
				{
					helpId = 1167;
				}
				else
				{
					helpId = 1169;
				}
			}
			else if (currPage == mDynamicDiscTab)
			{
				helpId = 1171;
			}
			else if (currPage == mStaticDiscTab)
			{
				helpId = 1173;
			}
			
			VpxClient.Common.Util.Help.OpenHelp(helpId);
		}
	}
}
