/*
 * Wizard page that lets the user pick BusLogic or LsiLogic as the SCSI adapter type for a new
 * virtual machine. When the page activates, it scans the wizard's hardware device options for both
 * controller options. It then relabels each radio button by whether the chosen guest OS lists that
 * controller as supported, and preselects the guest OS's recommended controller if neither button
 * is checked yet. Validation passes the checked controller type to the owning wizard's
 * CreateSCSIControllers and keeps the button's text as the summary value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
    public class NWzSCSICtlr : TocWzPage
    {
        private System.Windows.Forms.GroupBox grpAdapters;
        private System.Windows.Forms.Label staticIDE;
        private System.Windows.Forms.Label staticSCSI;
        private System.Windows.Forms.Label staticATAPI;
        private System.Windows.Forms.RadioButton radBuslogic;
        private System.Windows.Forms.RadioButton radLsilogic;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only by the constructor that takes a wizard; the parameterless constructor leaves it
        /// null.
        /// </summary>
        private NWz mNWz;

        public NWzSCSICtlr()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        public NWzSCSICtlr(TocWizard myBoss)
            : base(myBoss)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The explicit cast throws InvalidCastException unless the wizard is an NWz, whose
            // options and hardware every later step reads.
            mNWz = (NWz)myBoss;
            mGroupDepth = 0;
            mTitle = Resource.GetString("VMConfig.NWzSCSICtlr.SelectIOAdapterTypes");
            mSubtitle = Resource.GetString("VMConfig.NWzSCSICtlr.IOAdapterTypes");
            mTocEntry = Resource.GetString("VMConfig.NWzSCSICtlr.IOAdapters");
            // mSummaryOption labels the value that ValidateData later stores in mSummaryValue.
            mSummaryOption = Resource.GetString("VMConfig.NWzSCSICtlr.SCSIAdapterType");
            mPageContextID = 1010;
        }

        public override void OnActivate()
        {
            // If several options of one kind appear in the list, the later one overwrites the
            // earlier.
            Vmomi.Vm.Device.VirtualBusLogicControllerOption busOpt = null;
            Vmomi.Vm.Device.VirtualLsiLogicControllerOption lsiOpt = null;
            foreach ( Vmomi.Vm.Device.VirtualDeviceOption opt in mNWz.Options.HardwareOptions.VirtualDeviceOption )
            {
                if ( opt is Vmomi.Vm.Device.VirtualBusLogicControllerOption )
                    busOpt = opt as Vmomi.Vm.Device.VirtualBusLogicControllerOption;
                else if ( opt is Vmomi.Vm.Device.VirtualLsiLogicControllerOption )
                    lsiOpt = opt as Vmomi.Vm.Device.VirtualLsiLogicControllerOption;
            }
            VpxDebug.Assert( busOpt != null, "Buslogic controller info is missing!");
            VpxDebug.Assert( lsiOpt != null, "LsiLogic controller info is missing!");

            { // Determine supported disk controllers

                bool busSupported = false, lsiSupported = false;
                // IDE controllers are skipped because this page only offers SCSI types; any other
                // type trips a debug assert and leaves both flags as they were.
                foreach( Type ctrlrType in mNWz.mHardware.GOS.SupportedDiskControllerList )
                {
                    if (ctrlrType == typeof(Vmomi.Vm.Device.VirtualBusLogicController) )
                        busSupported = true;
                    else if (ctrlrType == typeof(Vmomi.Vm.Device.VirtualLsiLogicController) )
                        lsiSupported = true;
                    else if (ctrlrType == typeof(Vmomi.Vm.Device.VirtualIDEController) )
                        continue;
                    else
                        VpxDebug.Assert(false, "Hey, unrecognized supported disk controller '"+ctrlrType.Name+"'!");
                }
                // An unsupported controller stays selectable; only its label switches to the
                // unsupported text, which ValidateData later copies into the summary.
                radBuslogic.Text = busSupported
                    ? Resource.GetString("NWz.SCSIController.BusLogicOK")
                    : Resource.GetString("NWz.SCSIController.BusLogicUnsupported");
                radLsilogic.Text = lsiSupported
                    ? Resource.GetString("NWz.SCSIController.LsiLogicOK")
                    : Resource.GetString("NWz.SCSIController.LsiLogicUnsupported");
            }

            // Set radio to recommended controller
            if (! radBuslogic.Checked && ! radLsilogic.Checked)
            {
                // Reached only when neither button is checked, so coming back to the page keeps
                // the user's earlier choice. Any recommendation other than BusLogic, including an
                // unrecognized one, falls through to LsiLogic after the debug assert.
                Vmomi.Vm.GuestOsDescriptor gos = mNWz.mHardware.GOS;
                if (gos.RecommendedSCSIController == typeof(Vmomi.Vm.Device.VirtualBusLogicController) )
                    radBuslogic.Checked = true;
                else
                {
                    VpxDebug.Assert(gos.RecommendedSCSIController == typeof(Vmomi.Vm.Device.VirtualLsiLogicController),
                                    "GuestOSDescriptor has an unrecognized recommended SCSI controller!");
                    radLsilogic.Checked = true;
                }
            }

            base.OnActivate();
        }

        public override PageValidationResult ValidateData()
        {
            // Anything other than a checked BusLogic button, including no selection, produces
            // LsiLogic controllers; OnActivate normally ensures one button is checked.
            if (radBuslogic.Checked)
            {
                // Runs on every successful validation of this page, each time with the currently
                // checked type.
                mNWz.CreateSCSIControllers(typeof(Vmomi.Vm.Device.VirtualBusLogicController));
                mSummaryValue = radBuslogic.Text;
            }
            else
            {
                mNWz.CreateSCSIControllers(typeof(Vmomi.Vm.Device.VirtualLsiLogicController));
                mSummaryValue = radLsilogic.Text;
            }

            return PageValidationResult.Ok;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NWzSCSICtlr));
            this.grpAdapters = new System.Windows.Forms.GroupBox();
            this.radLsilogic = new System.Windows.Forms.RadioButton();
            this.radBuslogic = new System.Windows.Forms.RadioButton();
            this.staticATAPI = new System.Windows.Forms.Label();
            this.staticSCSI = new System.Windows.Forms.Label();
            this.staticIDE = new System.Windows.Forms.Label();
            this.grpAdapters.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAdapters
            // 
            resources.ApplyResources(this.grpAdapters, "grpAdapters");
            this.grpAdapters.Controls.Add(this.radLsilogic);
            this.grpAdapters.Controls.Add(this.radBuslogic);
            this.grpAdapters.Controls.Add(this.staticATAPI);
            this.grpAdapters.Controls.Add(this.staticSCSI);
            this.grpAdapters.Controls.Add(this.staticIDE);
            this.grpAdapters.Name = "grpAdapters";
            this.grpAdapters.TabStop = false;
            // 
            // radLsilogic
            // 
            resources.ApplyResources(this.radLsilogic, "radLsilogic");
            this.radLsilogic.Name = "radLsilogic";
            // 
            // radBuslogic
            // 
            resources.ApplyResources(this.radBuslogic, "radBuslogic");
            this.radBuslogic.Name = "radBuslogic";
            // 
            // staticATAPI
            // 
            resources.ApplyResources(this.staticATAPI, "staticATAPI");
            this.staticATAPI.Name = "staticATAPI";
            // 
            // staticSCSI
            // 
            resources.ApplyResources(this.staticSCSI, "staticSCSI");
            this.staticSCSI.Name = "staticSCSI";
            // 
            // staticIDE
            // 
            resources.ApplyResources(this.staticIDE, "staticIDE");
            this.staticIDE.Name = "staticIDE";
            // 
            // NWzSCSICtlr
            // 
            this.Controls.Add(this.grpAdapters);
            resources.ApplyResources(this, "$this");
            this.Name = "NWzSCSICtlr";
            this.grpAdapters.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
