/*
 * Lets the user pick the number of virtual CPUs for the virtual machine being configured. Each
 * activation fills a drop-down list from the wizard's hardware options, drops counts above the
 * target's or the guest OS's limit, and preselects the count already in the wizard's output
 * config. ValidateData writes the chosen count back into that config and into the summary value.
 * The first StoreInitialSettings call records a value that RestoreInitialSettings later writes
 * back into the config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{               
    public class NWzCPUPage : TocWzPage
    {
        private ComboBox mCmbCPUs;
        private Label staticVCPUs;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NWz                         mNWz;
        /// <summary>
        /// Set once, from the list's selected index, by the first StoreInitialSettings call.
        /// </summary>
        private int                         mInitialCPUNum;
        private int                         mDefaultCPUCount = -1;
        /// <summary>
        /// Stays true until StoreInitialSettings first runs; while it is true,
        /// RestoreInitialSettings leaves the config alone.
        /// </summary>
        private bool                        mFirstActivation  = true;

        public NWzCPUPage() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public NWzCPUPage(TocWizard myBoss)
            : base(myBoss)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Throws InvalidCastException unless the owning wizard is an NWz; later methods read
            // its hardware, target and output config through this field.
            mNWz = (NWz)myBoss;
            mGroupDepth = 0;
            mTitle = Resource.GetString("VMConfig.HPVirtualCPU.VirtualCPUs");
            mSubtitle = Resource.GetString("VMConfig.NWzCPUPage.ConfigureVirtualProcessors");
            mTocEntry = Resource.GetString("VMConfig.NWzCPUPage.CPUs");
            mSummaryOption = Resource.GetString("VMConfig.HPVirtualCPU.VirtualCPUs") + ":";
            mPageContextID = 1006;
        }

        public int DefaultCPUCount
        {
            set
            {
                mDefaultCPUCount = value;
            }
        }

        public override void OnActivate()
        {
            base.OnActivate();

            // Guest OS supported max CPUs.
            int guestOSmaxCpus = mNWz.mHardware.GOS.SupportedMaxCPUs;

            // Target supported max CPUs.
            int targetMaxCpus = mNWz.Target.NumCpus;

            // Clearing first drops the designer's placeholder items and any list from an earlier
            // activation, so the list is rebuilt from the current limits each time.
            mCmbCPUs.Items.Clear();
            
            // A limit of zero or less means no limit. Example: options 1, 2, 4 and 8, with a
            // target of 4 CPUs and a guest OS maximum of 2, leave 1 and 2.
            foreach (int cpuNum in mNWz.Options.HardwareOptions.NumCPU)
            {
                // The target may limit the number of VCPUs.
                if (targetMaxCpus > 0 && cpuNum > targetMaxCpus)
                    continue;
                // The GOS may limit the number of VCPUs.
                if (guestOSmaxCpus > 0 && cpuNum > guestOSmaxCpus)
                    continue;
                mCmbCPUs.Items.Add(cpuNum.ToString());
            }
            // Checks in debug builds that more than one choice remains after filtering.
            VpxDebug.Assert(mCmbCPUs.Items.Count > 1);

            {
                // The first entry is selected when there is no config, the count is null or -1, or
                // the stored count was filtered out of the list.
                int selIndex = 0;
                if (mNWz.OutConfig!=null   &&
                    mNWz.OutConfig.NumCPUs!=null &&
                    (int)mNWz.OutConfig.NumCPUs != -1 )
                {
                    String numCPUstr = mNWz.OutConfig.NumCPUs.ToString();

                    // Items are stored as strings, so the stored count is matched by its text.
                    for (int i=0; i<mCmbCPUs.Items.Count; i++)
                    {
                        if (numCPUstr == (String)mCmbCPUs.Items[i])
                        {
                            selIndex = i;
                            break;
                        }
                    }
                }
                mCmbCPUs.SelectedIndex = selIndex;
            }
        }
        public override PageValidationResult ValidateData()
        {
            // The list is a DropDownList filled only with numbers, so its text parses as an int.
            int        numCPUs = Convert.ToInt32 (mCmbCPUs.Text);

            mNWz.OutConfig.NumCPUs = numCPUs;

            mSummaryValue = numCPUs.ToString();

            return PageValidationResult.VALID;
        }

        public override void RestoreInitialSettings()
        {
            if (!mFirstActivation)
            {
              mNWz.OutConfig.NumCPUs = mInitialCPUNum;
            }
        }

        protected override void StoreInitialSettings()
        {
            if (mFirstActivation)
            {
                mInitialCPUNum = mCmbCPUs.SelectedIndex;
                mFirstActivation = false;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzCPUPage));
            this.mCmbCPUs = new System.Windows.Forms.ComboBox();
            this.staticVCPUs = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mCmbCPUs
            // 
            this.mCmbCPUs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mCmbCPUs, "mCmbCPUs");
            this.mCmbCPUs.Items.AddRange(new object[] {
            resources.GetString("mCmbCPUs.Items"),
            resources.GetString("mCmbCPUs.Items1"),
            resources.GetString("mCmbCPUs.Items2")});
            this.mCmbCPUs.Name = "mCmbCPUs";
            // 
            // staticVCPUs
            // 
            resources.ApplyResources(this.staticVCPUs, "staticVCPUs");
            this.staticVCPUs.Name = "staticVCPUs";
            // 
            // NWzCPUPage
            // 
            this.Controls.Add(this.mCmbCPUs);
            this.Controls.Add(this.staticVCPUs);
            resources.ApplyResources(this, "$this");
            this.Name = "NWzCPUPage";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
