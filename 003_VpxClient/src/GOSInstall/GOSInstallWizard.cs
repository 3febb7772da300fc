/*
 * Wizard that installs a guest OS on an existing VM by temporarily pointing its CD-ROM at the
 * chosen install medium. The constructor reads the VM's config, environment options and datastore
 * browser, and builds five pages plus one reusable console form; AddPages then records the CD-ROM
 * and boot settings to restore. Public methods carry out the steps: ReconfigureForInstall edits
 * the CD-ROM and boot delay, PowerOnForInstall starts the VM and shows the console, InstallTools
 * mounts the tools installer and shows it again, and ReconfigureToNormal writes the saved CD-ROM
 * back. mReconfigured tracks whether a restore is still owed, and cancelling the wizard performs
 * it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.GOSInstall
{
	/// <summary>
	/// Summary description for GOSInstallWizard.
	/// </summary>
	public class GOSInstallWizard : VpxClientCommon.WizardFramework.TocWizard
	{
        /// <summary>
        /// True when the config option reports boot options as supported; every read and write of
        /// boot options is gated on it.
        /// </summary>
        protected bool             mVmHasNewBIOS                       = false;

        public Vmomi.VirtualMachine mVM                                = null;

        public Vmomi.Vm.ConfigInfo            mConfigInfo             = null;
        public Vmomi.EnvironmentBrowser       mEnvBrowser             = null;
        public Vmomi.Vm.ConfigOption          mConfigOption           = null;
        public Vmomi.Vm.ConfigTarget          mConfigTarget           = null;
        public Vmomi.Host.DatastoreBrowser    mDatastoreBrowser       = null;

        public VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface mDSBUI;
        private PageGeneral        mPageGeneral                        = null;
        private PageMedium         mPageMedium                         = null;
        private PageDoInstall      mPageDoInstall                      = null;
        private PageTools          mPageTools                          = null;
        private PageRTC            mPageRTC                            = null;

        private FormInstallationConsole 
            mFormInstallConsole                                        = null;

        /// <summary>
        /// Original CD-ROM device and backing captured by SaveOldStuff; ReconfigureToNormal
        /// restores the VM from a clone of mOldCdrom.
        /// </summary>
        private Vmomi.Vm.Device.VirtualCdrom
                                   mOldCdrom                           = null;
        private Vmomi.Vm.Device.VirtualDevice.BackingInfo
                                   mOldCdromBacking                    = null;
        private Vmomi.Vm.BootOptions 
                                   mOldBootOptions                     = null;
        /// <summary>
        /// Device key of the chosen CD-ROM; it is -1 until SaveOldStuff finds one, and is then
        /// passed to ConnectCDROM.
        /// </summary>
        private Int32              mCdromKey                           = -1;
        /// <summary>
        /// True from a successful ReconfigureForInstall until ReconfigureToNormal succeeds;
        /// DoCancel restores the VM only while it is set.
        /// </summary>
        protected bool             mReconfigured                       = false;

        public bool ShowConsoleWhenDone {
            get {
                VpxDebug.Assert(mPageRTC != null, "ShowConsoleWhenDone accessed before wizard construction or wrong ctor used.");
                // Returns false rather than throwing when the parameterless constructor was used,
                // since no pages exist then.
                return mPageRTC != null  &&  mPageRTC.ShowConsoleWhenDone;
            }
        }

        public bool VmHasNewBIOS {
            get {
                return mVmHasNewBIOS;
            }
        }

        /// <summary>
        /// Bus and unit address of the CD-ROM, for example "ide1:0", used to connect and disconnect
        /// the client device.
        /// </summary>
        private string             mCdromNode                          = string.Empty;
        private string             mConfigFilePath                     = string.Empty;

        /// <summary>
        /// Sets only the layout width; the pages, VM data and console form all stay null with this
        /// constructor.
        /// </summary>
        public GOSInstallWizard()
        {
			InitializeComponent();

			mTocWidth = 200;
        }

        public GOSInstallWizard(Vmomi.VirtualMachine vm)
        {
            InitializeComponent();

            mVM = vm;

            mConfigInfo   = vm.GetConfig();
            mEnvBrowser   = vm.GetEnvironmentBrowser();
            // Null arguments query the defaults for this VM's environment; the option supplies the
            // boot-options capability and the target supplies the datastore list.
            mConfigOption = mEnvBrowser.QueryConfigOption(null, null);
            mConfigTarget = mEnvBrowser.QueryConfigTarget(null);
            mDatastoreBrowser
                          = mEnvBrowser.GetDatastoreBrowser();

            // Datastore browser UI built from the global service, the config target's datastores
            // and this VM's datastore browser.
            mDSBUI        = new VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface(
                                               VpxClient.Common.Globals.Vmomi.Service,
                                               mConfigTarget.Datastore,
                                               mDatastoreBrowser);
            mPageGeneral  = new PageGeneral(this);
            mPageMedium   = new PageMedium(this);
            mPageDoInstall= new PageDoInstall(this);
            // The install page names the guest in its "insert the CD" prompt.
            mPageDoInstall.GOSName = mConfigInfo.GuestFullName;
            mPageTools    = new PageTools(this);
            mPageRTC      = new PageRTC(this);

            // Created once and reused for every console showing; Dispose releases it.
            mFormInstallConsole = new FormInstallationConsole(this);
        }

        public override void AddPages()
        {
            // Pages appear in the order they are added, and Initialize runs only after all five
            // are in.
            mPages.Preallocate(5);
                        
            mPages.AddPage(mPageGeneral);
            mPages.AddPage(mPageMedium);
            mPages.AddPage(mPageDoInstall);
            mPages.AddPage(mPageTools);
            mPages.AddPage(mPageRTC);

            mPages.Initialize();

            // The settings snapshot is taken after page setup; if the VM has no CD-ROM, the medium
            // page is marked unable to run instead of the wizard aborting.
            if (!SaveOldStuff()) {
                mPageMedium.CantRun = true;
            }
        }

        public override void DoFinish()
        {
            // A successful run has already restored the VM by this point, so mReconfigured is
            // expected to be false.
            VpxDebug.Assert(!mReconfigured, "Hey, VM didn't get reconfigured back to normal!");
        }

        public override void DoCancel(System.ComponentModel.CancelEventArgs e)
        {
            // Only a reconfiguration that actually happened is undone; the wait cursor covers the
            // blocking restore task.
            if (mReconfigured) {
                this.Cursor = Cursors.WaitCursor;
                ReconfigureToNormal();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Records what ReconfigureToNormal needs: the boot options when supported, the preferred
        /// CD-ROM with its key and backing, and its bus:unit node string. Returns false after
        /// showing an error when the VM has no CD-ROM.
        /// </summary>
        private bool SaveOldStuff()
        {
            mVmHasNewBIOS = mConfigOption.Capabilities.BootOptionsSupported;
            if (mVmHasNewBIOS) {
                mOldBootOptions = mConfigInfo.BootOptions;
            }

            // The first CD-ROM seen is taken as is; each later one goes through CompareCdroms,
            // which may replace it.
            foreach (Vmomi.Vm.Device.VirtualDevice vd in mConfigInfo.Hardware.Device) {
                if (vd is Vmomi.Vm.Device.VirtualCdrom) {
                    if (mOldCdrom != null) {
                        CompareCdroms(mConfigInfo.Hardware.Device, vd);
                    } else {
                        mOldCdrom = (Vmomi.Vm.Device.VirtualCdrom) vd;
                    }
                }
            }

            if (mOldCdrom == null) {
                VpxClientCommon.Util.Dialogs.ShowError(
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.NoCDROM"),
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                return false;
            }
            mCdromKey = mOldCdrom.Key;

            VpxDebug.Assert(mOldCdrom.Backing != null, "Hey, CDROM has no backing!");
            mOldCdromBacking = mOldCdrom.Backing;
            Vmomi.Vm.Device.VirtualController
                cdromController = (Vmomi.Vm.Device.VirtualController) VpxClient.VMConfig.ConfigHelpers.FindDevice(
                                            mConfigInfo.Hardware.Device, mOldCdrom.ControllerKey);
            if (cdromController is Vmomi.Vm.Device.VirtualIDEController) {
                // Example: a CD-ROM at unit 0 on an IDE controller with bus number 1 gives
                // "ide1:0"; a SCSI controller gives the same numbers with a "scsi" prefix.
                mCdromNode = "ide" + cdromController.BusNumber.ToString() + ":" + mOldCdrom.UnitNumber.ToString();
            } else {
                VpxDebug.Assert(typeof(Vmomi.Vm.Device.VirtualSCSIController).IsAssignableFrom(cdromController.GetType()),
                                "Hey, CDROM controller is neither IDE nor SCSI!");
                mCdromNode = "scsi" + cdromController.BusNumber.ToString() + ":" + mOldCdrom.UnitNumber.ToString();
            }
            return true;    // keep going
        }

        /// <summary>
        /// Decides whether vd should replace mOldCdrom, looking first at controller type (IDE
        /// against SCSI), then at the controllers' bus numbers, then at unit numbers on a shared
        /// controller.
        /// </summary>
        private void CompareCdroms(Vmomi.Vm.Device.VirtualDeviceArray devices,
                                   Vmomi.Vm.Device.VirtualDevice vd)
        {
            VpxDebug.Assert(vd is Vmomi.Vm.Device.VirtualCdrom, "Hey, not a CDROM!");
            Vmomi.Vm.Device.VirtualController cdrom1Controller =
                (Vmomi.Vm.Device.VirtualController)VpxClient.VMConfig.ConfigHelpers.FindDevice(devices, vd.ControllerKey);
            Vmomi.Vm.Device.VirtualController cdrom2Controller =
                (Vmomi.Vm.Device.VirtualController)VpxClient.VMConfig.ConfigHelpers.FindDevice(devices, mOldCdrom.ControllerKey);
            if (cdrom1Controller is Vmomi.Vm.Device.VirtualIDEController  &&  cdrom2Controller is Vmomi.Vm.Device.VirtualSCSIController) {
                // Current CDROM is IDE, already found one is SCSI - current one is generally a better choice.
                return;
            } else if (cdrom1Controller is Vmomi.Vm.Device.VirtualSCSIController  &&  cdrom2Controller is Vmomi.Vm.Device.VirtualIDEController ) {
                // Current CDROM is SCSI, found one is IDE - found one is generally a better choice.
                mOldCdrom = vd as Vmomi.Vm.Device.VirtualCdrom;
                return;
            }
            if (cdrom1Controller.BusNumber < cdrom2Controller.BusNumber) {
                // Current CDROM is on lower bus than found one - current one is generally a better choice.
                return;
            } else if (cdrom1Controller.BusNumber > cdrom2Controller.BusNumber) {
                mOldCdrom = vd as Vmomi.Vm.Device.VirtualCdrom;
                return;
            }
            VpxDebug.Assert(cdrom1Controller == cdrom2Controller, "Hey! Strange controller type or duplicate controller");
            // Same controller - choose lower unit number
            if (vd.UnitNumber < mOldCdrom.UnitNumber) {
                mOldCdrom = vd as Vmomi.Vm.Device.VirtualCdrom;
            }
        }

        public void InvalidateLaterPages()
        {
            base.ForceRedoFrom(mPages.CurrentPage);
        }

        /// <summary>
        /// Applies one edit to the VM: the saved CD-ROM with the backing type and parameter from
        /// the medium page, plus boot options when supported. Blocks until the task ends; on
        /// failure it logs, shows an error and returns false, leaving mReconfigured unchanged.
        /// </summary>
        public bool ReconfigureForInstall()
        {
            // Do the reconfig
            Vmomi.Vm.ConfigSpec spec = Vmomi.Vm.ConfigSpec.NewInstance();

            Vmomi.Vm.Device.VirtualCdrom
                cdrom = (Vmomi.Vm.Device.VirtualCdrom) mOldCdrom.ValueClone();
            // A fresh ConnectInfo replaces the saved one, so StartConnected is the only connection
            // setting given.
            cdrom.Connectable = Vmomi.Vm.Device.VirtualDevice.ConnectInfo.NewInstance();
            // The backing is a new empty instance of the type chosen on the medium page; at most
            // the device name or the ISO file name is filled in below.
            cdrom.Backing = (Vmomi.Vm.Device.VirtualDevice.BackingInfo)VpxClient.VMConfig.ConfigHelpers.NewInstanceOf(mPageMedium.BackingType);
            // The install page picks its prompt from the same type.
            mPageDoInstall.CDBackingType = mPageMedium.BackingType;

            if (cdrom.Backing is Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo) {
                // Don't start connected on the VM.  Apparently VC *knows* the VI Client's
                // got that and is doing it soon.
                cdrom.Connectable.StartConnected = false;
            } else {
                cdrom.Connectable.StartConnected = true;
                if (cdrom.Backing is Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo) {
                    ((Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo)cdrom.Backing).DeviceName = mPageMedium.BackingParam;
                } else if (cdrom.Backing is Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo) {
                    ((Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo)cdrom.Backing).FileName = mPageMedium.BackingParam;
                }
            }

            Vmomi.Vm.Device.VirtualDeviceSpec change = Vmomi.Vm.Device.VirtualDeviceSpec.NewInstance();
            // An edit keyed by the cloned device's key, so the existing CD-ROM is changed in place
            // rather than a new one being added.
            change.Operation_ = Vmomi.Vm.Device.VirtualDeviceSpec.Operation.edit;
            change.Device = cdrom;
            spec.DeviceChange.Append(change);

            if (mVmHasNewBIOS) {
                spec.BootOptions = Vmomi.Vm.BootOptions.NewInstance();
                spec.BootOptions.EnterBIOSSetup = false;
                if (cdrom.Backing is Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo) {
                    // Remote passthrough media are connected only after power-on in
                    // PowerOnForInstall, so the boot is delayed by 30000 milliseconds to leave
                    // room for that; other media boot without delay.
                    spec.BootOptions.BootDelay = 30000;
                } else {
                    spec.BootOptions.BootDelay = 0;
                }
            }

            Vmomi.Task task = mVM.Reconfigure(spec);
            // Watch waits on the task, and the outcome is then read from its info.
            VpxClientCommon.TaskMonitor.Watch(task, VpxClientCommon.TaskMonitor.Options.NoPublish, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
            Vmomi.TaskInfo ti = task.GetInfo();
            if (ti.State_ != Vmomi.TaskInfo.State.success) {
                VirtualInfrastructure.Utils.Log.Trace(ti.Error);
                VpxClientCommon.Util.Dialogs.ShowError(
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.ReconfigureFailure"),
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                return false;
            }
            mReconfigured = true;
            return true;
        }

        /// <summary>
        /// Powers the VM on, links in a client-side CD-ROM when that medium was chosen, then shows
        /// the console modally. Returns true only when the user closes it with Complete; any other
        /// close powers the VM off and returns false. A failed power-on or device connection shows
        /// a dialog and returns false without showing the console.
        /// </summary>
        public bool PowerOnForInstall()
        {
            // Do the PowerOn.  This will fail in the cases of an inaccessible remote drive,
            // an inaccessible ISO image file or a bad drive mapping.
            Vmomi.Task task = mVM.PowerOn((Vmomi.HostSystem)null);
            VpxClientCommon.TaskMonitor.Watch(task, VpxClientCommon.TaskMonitor.Options.NoPublish, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
            Vmomi.TaskInfo ti = task.GetInfo();
            if (ti.State_ != Vmomi.TaskInfo.State.success) {
                VirtualInfrastructure.Utils.Log.Trace(ti.Error);
                VpxClientCommon.Util.Dialogs.ShowError(
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.PowerOnFailure"),
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                return false;
            }

            // If there's a client-mounted device, it needs to be linked in.            
            if (mPageMedium.BackingType == typeof(Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo)) {

                string clientDevice = mPageMedium.BackingParam;
                // BackingParam2 is passed as the disconnect-and-reconnect flag of ConnectCDROM.
                bool disconnectAndReconnect = mPageMedium.BackingParam2;
                                    
                // Uses the bus:unit node and device key found by SaveOldStuff to attach the client
                // device to the VM's CD-ROM.
                bool success = VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.ConnectCDROM(mVM, clientDevice, mCdromNode, true, disconnectAndReconnect, mCdromKey);
                if (!success) {
                    VpxClientCommon.Util.Dialogs.ShowError(
                        VpxClient.Common.Localization.Resource.GetString("GosInstall.General.DeviceConnectionFailure"),
                        VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                    return false;
                }
            }

            // Set our console form up and show it.  Note that the actual MKS will
            // not be started until the form becomes visible, after we set
            // VIService and Target.
            mFormInstallConsole.VIService            = VpxClient.Common.Globals.Vmomi.Service;
            // Only the first assignment on this form takes effect, since the Target setter ignores
            // later ones.
            mFormInstallConsole.Target               = mVM;
            // Must be set before ShowDialog, because the form asserts it is hidden whenever this
            // changes.
            mFormInstallConsole.InstallingTools      = false;
            DialogResult dr = mFormInstallConsole.ShowDialog(this);

            if (dr != DialogResult.OK) {
                task = mVM.PowerOff();
                VpxClientCommon.TaskMonitor.Watch(task, VpxClientCommon.TaskMonitor.Options.NoPublish, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
            }

            return dr == DialogResult.OK;
        }

        /// <summary>
        /// Undoes the install setup. A client-mounted device is disconnected first, whether or not
        /// a reconfiguration happened; then, if mReconfigured is set, the saved CD-ROM is written
        /// back. mReconfigured clears only on success, so a failed restore can be tried again.
        /// </summary>
        public bool ReconfigureToNormal()
        {
            if (mPageMedium.BackingType == typeof(Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo)) {
                // Client-mounted:  be sure to unmount.
                VpxClient.Common.Globals.Vmomi.ClientDeviceMKS.DisconnectClientDevice(mVM, mPageMedium.BackingParam, mCdromNode);
            }

            if (mReconfigured) {

                Vmomi.Vm.ConfigSpec spec = Vmomi.Vm.ConfigSpec.NewInstance();

                Vmomi.Vm.Device.VirtualCdrom
                    cdrom = (Vmomi.Vm.Device.VirtualCdrom) mOldCdrom.ValueClone();
                Vmomi.Vm.Device.VirtualDeviceSpec change = Vmomi.Vm.Device.VirtualDeviceSpec.NewInstance();
                change.Operation_ = Vmomi.Vm.Device.VirtualDeviceSpec.Operation.edit;
                change.Device = cdrom;
                spec.DeviceChange.Append(change);

                if (mVmHasNewBIOS) {
                    spec.BootOptions = Vmomi.Vm.BootOptions.NewInstance();
                    // Only the boot delay is reset, so the 30000 delay used for remote passthrough
                    // installs goes back to 0.
                    spec.BootOptions.BootDelay = 0;
                }

                Vmomi.Task task = mVM.Reconfigure(spec);
                VpxClientCommon.TaskMonitor.Watch(task, VpxClientCommon.TaskMonitor.Options.NoPublish, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
                Vmomi.TaskInfo ti = task.GetInfo();
                if (ti.State_ != Vmomi.TaskInfo.State.success) {
                    VirtualInfrastructure.Utils.Log.Trace(ti.Error);
                    VpxClientCommon.Util.Dialogs.ShowError(
                        VpxClient.Common.Localization.Resource.GetString("GosInstall.General.ReReconfigureFailure"),
                        VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                    return false;
                }
                mReconfigured = false;
            } // mReconfigured

            return true;
        }

        /// <summary>
        /// Mounts the tools installer, shows the console in tools mode and unmounts afterwards
        /// whatever the outcome. VIService and Target are not set here; the form keeps the values
        /// an earlier PowerOnForInstall gave it, and without them it shows no console view. Returns
        /// true only when the console closes with Complete.
        /// </summary>
        public bool InstallTools()
        {
            // Do the CDROM mounting (this is simpler than for the GOS)
            mVM.MountToolsInstaller();

            // Set our console form up and show it.
            mFormInstallConsole.InstallingTools = true;
            DialogResult dr = mFormInstallConsole.ShowDialog(this);

            // Do the CDROM un-mounting
            mVM.UnmountToolsInstaller();

            if (dr != DialogResult.OK) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the VM and waits on the task; the console form's reboot button calls it. A
        /// failure is logged and shown, and false is returned.
        /// </summary>
        public bool Reboot()
        {
            Vmomi.Task task = mVM.Reset();
            VpxClientCommon.TaskMonitor.Watch(task, VpxClientCommon.TaskMonitor.Options.NoPublish, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
            Vmomi.TaskInfo ti = task.GetInfo();
            if (ti.State_ != Vmomi.TaskInfo.State.success) {
                VirtualInfrastructure.Utils.Log.Trace(ti.Error);
                VpxClientCommon.Util.Dialogs.ShowError(
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.RebootFailure"),
                    VpxClient.Common.Localization.Resource.GetString("GosInstall.General.Caption"));
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // The console form is not in components, so it is disposed explicitly here.
                if (mFormInstallConsole != null) {
                    mFormInstallConsole.Dispose();
                    mFormInstallConsole = null;
                }

                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GOSInstallWizard));
            ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // picWatermark
            // 
            resources.ApplyResources(this.picWatermark, "picWatermark");
            // 
            // tocTOC
            // 
            this.tocTOC.LineColor = System.Drawing.Color.Black;
            // 
            // GOSInstallWizard
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "GOSInstallWizard";
            ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).EndInit();
            this.pnlHeading.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
} // namespace
