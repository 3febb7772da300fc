namespace VpxClient.TaskScheduler {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using VirtualInfrastructure;
    using VpxClient.Common.Localization;
    using VpxClientCommon.SchedulableWizardFramework;
    using VMX = VmomiSupport.MetaTypes.Vmomi;

    /// <summary>
    /// Wizard page that picks the power operation a scheduled task performs on its virtual
    /// machine; a power-on may also ask for the host to power on on. The choice becomes the
    /// wizard's method, and the wizard rethreads its pages to it.
    /// </summary>
    public class WzSelectPowerState : VpxClientCommon.WizardFramework.TocWzPage {
        private System.Windows.Forms.RadioButton mPowerOn;
        private System.Windows.Forms.RadioButton mPowerOff;
        private System.Windows.Forms.RadioButton mSuspend;
        private System.Windows.Forms.RadioButton mReset;
        private System.Windows.Forms.RadioButton mShutdownGuest;
        private System.Windows.Forms.CheckBox mSelectHost;
        private System.ComponentModel.Container components = null;

        public WzSelectPowerState(VpxClientCommon.WizardFramework.TocWizard myBoss, int depth) : base(myBoss) {
            InitializeComponent();
            mTitle       = Resource.GetString("TaskScheduler.WzSelectPowerState.SelectPowerOperation");
            mSubtitle    = Resource.GetString("TaskScheduler.WzSelectPowerState.OperationToPerform");
            mTocEntry    = Resource.GetString("TaskScheduler.WzSelectPowerState.SelectPowerOperation");

            mGroupDepth  = depth;
        }

        /// <summary>
        /// The buttons in order, with the method each one stands for.
        /// </summary>
        private object[][] Operations {
            get {
                return new object[][] {
                    new object[] { mPowerOn,       VMX.VirtualMachine.PowerOn },
                    new object[] { mPowerOff,      VMX.VirtualMachine.PowerOff },
                    new object[] { mSuspend,       VMX.VirtualMachine.Suspend },
                    new object[] { mReset,         VMX.VirtualMachine.Reset },
                    new object[] { mShutdownGuest, VMX.VirtualMachine.ShutdownGuest },
                };
            }
        }

        /// <summary>The method of the checked button, or null when none is checked.</summary>
        private MethodName SelectedMethod {
            get {
                foreach (object[] op in Operations) {
                    if (((RadioButton)op[0]).Checked) {
                        return (MethodName)op[1];
                    }
                }
                return null;
            }
        }

        /// <summary>True when a power-on is to ask for its host.</summary>
        public bool GetCheckSelectHostFromMethod() {
            return mPowerOn.Checked && mSelectHost.Checked;
        }

        public void SetCheckSelectHostFromMethod(bool check) {
            mSelectHost.Checked = check;
        }

        /// <summary>Checks the button of the method; a method of no button checks none.</summary>
        public void SetCheckStateFromMethod(MethodName name) {
            foreach (object[] op in Operations) {
                ((RadioButton)op[0]).Checked = name != null && name.Equals(op[1]);
            }
            mSelectHost.Enabled = mPowerOn.Checked;
        }

        /// <summary>
        /// Makes the checked operation the wizard's method and has the wizard rethread its pages:
        /// a power-on that asks for its host goes through the host page.
        /// </summary>
        private void ApplySelection() {
            mSelectHost.Enabled = mPowerOn.Checked;
            MethodName method = SelectedMethod;
            SchedulableTocWizard schedTocWiz = mWizard as SchedulableTocWizard;
            if (method != null && schedTocWiz != null) {
                schedTocWiz.MethodName = method;
                WzChangePowerState powerWizard = mWizard as WzChangePowerState;
                if (powerWizard != null) {
                    powerWizard.RethreadFromMethod();
                }
            }
            if (mWizard != null) {
                mWizard.NextEnabled = (VpxClientCommon.WizardFramework.PageValidationResult.Valid == ValidateData());
            }
        }

        public override void OnActivate() {
            mSelectHost.Enabled = mPowerOn.Checked;
            mWizard.NextEnabled = (VpxClientCommon.WizardFramework.PageValidationResult.Valid == ValidateData());
        }

        /// <summary>An operation must be chosen to move on.</summary>
        public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData() {
            if (null != SelectedMethod) {
                return VpxClientCommon.WizardFramework.PageValidationResult.Valid;
            }
            return VpxClientCommon.WizardFramework.PageValidationResult.Invalid;
        }

        public override void AddSummaryItems(System.Windows.Forms.ListView list) {
            foreach (object[] op in Operations) {
                RadioButton button = (RadioButton)op[0];
                if (button.Checked) {
                    ListViewItem newItem = new ListViewItem(Resource.GetString("TaskScheduler.WzSelectPowerState.PowerOperation"));
                    newItem.SubItems.Add(button.Text);
                    list.Items.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(null != components) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.mPowerOn = new System.Windows.Forms.RadioButton();
            this.mPowerOff = new System.Windows.Forms.RadioButton();
            this.mSuspend = new System.Windows.Forms.RadioButton();
            this.mReset = new System.Windows.Forms.RadioButton();
            this.mShutdownGuest = new System.Windows.Forms.RadioButton();
            this.mSelectHost = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // The buttons are stacked; the host check box sits under Power on, indented.
            // 
            int y = 16;
            foreach (RadioButton button in new RadioButton[] { mPowerOn, mPowerOff, mSuspend, mReset, mShutdownGuest }) {
                button.AutoSize = true;
                button.Location = new System.Drawing.Point(16, y);
                button.CheckedChanged += new System.EventHandler(this.OnOperationChanged);
                this.Controls.Add(button);
                y += (button == mPowerOn) ? 48 : 24;
            }
            this.mPowerOn.Name = "mPowerOn";
            this.mPowerOn.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.PowerOn");
            this.mPowerOff.Name = "mPowerOff";
            this.mPowerOff.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.PowerOff");
            this.mSuspend.Name = "mSuspend";
            this.mSuspend.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.Suspend");
            this.mReset.Name = "mReset";
            this.mReset.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.Reset");
            this.mShutdownGuest.Name = "mShutdownGuest";
            this.mShutdownGuest.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.ShutdownGuest");
            // 
            // mSelectHost
            // 
            this.mSelectHost.AutoSize = true;
            this.mSelectHost.Enabled = false;
            this.mSelectHost.Location = new System.Drawing.Point(36, 40);
            this.mSelectHost.Name = "mSelectHost";
            this.mSelectHost.Text = Resource.GetString("TaskScheduler.WzSelectPowerState.SelectHost");
            this.mSelectHost.CheckedChanged += new System.EventHandler(this.OnOperationChanged);
            this.Controls.Add(this.mSelectHost);
            // 
            // WzSelectPowerState
            // 
            this.Name = "WzSelectPowerState";
            this.ResumeLayout(false);
        }

        private void OnOperationChanged(object sender, EventArgs e) {
            // A button being unchecked is followed by the other one being checked; only the
            // checked one applies.
            RadioButton button = sender as RadioButton;
            if (button != null && !button.Checked) {
                return;
            }
            ApplySelection();
        }
    }
}
