/*
 * A wizard page that chooses between typical networking, where each adapter gets only DHCP, and
 * custom networking. On its first activation it keeps the spec's NIC map as a snapshot. On every
 * activation it applies any map passed in through NicSettings. It then selects Typical only when
 * the adapter count still matches the snapshot, no adapter carries custom settings and, for
 * non-Linux guests, no DNS suffixes are set. When the user switches to Typical, the spec's NIC map
 * is rewritten. The mIsSystemChecked flag makes the handler ignore one radio change made by code.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using VpxClientCommon.WizardFramework;

namespace VpxClient.ImageCustomization
{
    public class WzCustomizeNetwork : TocWzPage
    {
        private System.Windows.Forms.RadioButton mRadioCustom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton mRadioTypical;
        private System.Windows.Forms.Label headerlabel;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        public WzCustomizeNetwork(TocWizard wizard) : base(wizard)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.Title");
            mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.SubTitle");
            mTocEntry = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.Toc");
            // mIsSystemChecked starts true, so if this assignment raises CheckedChanged, the
            // handler uses up the flag and returns without touching the NIC map.
            mRadioTypical.Checked = true;
            mPageContextID = 1117;
        }

        public bool TypicalSettings()
        {
            return mRadioTypical.Checked;
        }
         
        /// <summary>
        /// Write-only. A non-null value replaces the spec's NIC map on every later activation of
        /// this page.
        /// </summary>
        public Vmomi.Vm.Customization.AdapterMappingArray NicSettings
        {
            set
            {
                mNicSettings = value;
            }
        }

        public override void OnActivate()
        {
            WzCustomize wzCustomize = (WzCustomize)this.mWizard;

            if(mNicSettings != null)
            {
                wzCustomize.SpecData.NicSettingMap = mNicSettings;
            }

            // Complete ensures the snapshot is taken only on the first activation. Later visits
            // compare against that first map.
            if(!Complete)
            {
                mOriginalNicSettingMap = wzCustomize.SpecData.NicSettingMap;
                Complete = true;
            }

            try
            {
                Vmomi.Vm.Customization.AdapterMappingArray adapters = wzCustomize.SpecData.NicSettingMap;
                // Custom is the default, and Typical is selected below only if every check passes.
                // If checking Custom unchecks Typical, the handler sees Typical unchecked and
                // leaves the spec alone, though it clears a still-set flag.
                mRadioCustom.Checked = true;
                bool isTypical = true;

                //windows dns suffix
                if(wzCustomize.GuestOS != GuestOSType.Linux 
                    && wzCustomize.SpecData.GlobalIPSettings.DnsSuffixList != null)
                {
                    if(wzCustomize.SpecData.GlobalIPSettings.DnsSuffixList.Count > 0)
                    {
                        isTypical = false;
                    }
                }

                if(isTypical)
                {
                    // A count that differs from the snapshot (for example 2, then 3) means custom,
                    // without looking at individual adapters.
                    if(mOriginalNicSettingMap.Count != adapters.Count)
                    {
                        isTypical = false;
                    }
                    else
                    {
                        foreach(Vmomi.Vm.Customization.AdapterMapping adapter in adapters)
                        {
                            if(IsAdapterCustomized(adapter) == true)
                            {
                                isTypical = false;
                                break;
                            }
                        }
                    }
                }

                if(isTypical)
                {
                    // The flag is set before Typical is checked, so the CheckedChanged that
                    // follows is ignored and the map just inspected is not rewritten.
                    mIsSystemChecked = true;
                    mRadioTypical.Checked = true;
                }
            }
            catch (Exception e)
            {
                VpxClient.Common.Util.Helper.ConsumeException(e);
                VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
            }

            mWizard.FocusNext();
        }

        /// <summary>
        /// Returns true when the IP generator is any type other than exactly DhcpIpGenerator, or
        /// when any DNS list, gateway list, WINS server or subnet mask is non-empty. For example,
        /// DHCP with a null gateway and an empty DNS list gives false, and adding one gateway gives
        /// true.
        /// </summary>
        private bool IsAdapterCustomized(Vmomi.Vm.Customization.AdapterMapping adapter)
        {
            if(adapter.Adapter.Ip.GetType() != typeof(Vmomi.Vm.Customization.DhcpIpGenerator) ||
                (adapter.Adapter.DnsServerList != null && adapter.Adapter.DnsServerList.Count > 0) ||
                (adapter.Adapter.Gateway != null && adapter.Adapter.Gateway.Count > 0) ||
                (adapter.Adapter.PrimaryWINS != null && adapter.Adapter.PrimaryWINS.Length > 0) ||
                (adapter.Adapter.SecondaryWINS != null && adapter.Adapter.SecondaryWINS.Length > 0) ||
                (adapter.Adapter.SubnetMask != null && adapter.Adapter.SubnetMask.Length > 0))
            {
                return true;
            }

            return false;
        }

        public override PageValidationResult ValidateData()
        {
            WzCustomize wzCustomize = (WzCustomize) this.mWizard;

            // The page passes itself to Rethread and always reports success, since it has no input
            // that can fail.
            wzCustomize.Rethread(this);

            return PageValidationResult.SUCCESS;
        }

        public override void AddSummaryItems(ListView list)
        {
            ListViewItem lv = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.Summary1"));
            
            if(this.mRadioTypical.Checked)
                lv.SubItems.Add(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.Summary2"));
            else
                lv.SubItems.Add(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNetwork.Summary3"));

            list.Items.Add(lv);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeNetwork));
            this.mRadioCustom = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.mRadioTypical = new System.Windows.Forms.RadioButton();
            this.headerlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mRadioCustom
            // 
            resources.ApplyResources(this.mRadioCustom, "mRadioCustom");
            this.mRadioCustom.Name = "mRadioCustom";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mRadioTypical
            // 
            resources.ApplyResources(this.mRadioTypical, "mRadioTypical");
            this.mRadioTypical.Name = "mRadioTypical";
            this.mRadioTypical.CheckedChanged += new System.EventHandler(this.OnTypicalCheckedChanged);
            // 
            // headerlabel
            // 
            resources.ApplyResources(this.headerlabel, "headerlabel");
            this.headerlabel.Name = "headerlabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WzCustomizeNetwork
            // 
            this.Controls.Add(this.mRadioCustom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mRadioTypical);
            this.Controls.Add(this.headerlabel);
            this.Controls.Add(this.label1);
            this.Name = "WzCustomizeNetwork";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs when Typical is checked and when it is unchecked. A set mIsSystemChecked marks a
        /// change made by code, so the flag is cleared and that one event is ignored.
        /// </summary>
        private void OnTypicalCheckedChanged(object sender, System.EventArgs e)
        {
            if(mIsSystemChecked == true)
            {
                mIsSystemChecked = false;
                return;
            }

            // Only a user's switch to Typical changes the spec. Switching to Custom keeps the
            // current map.
            if(mRadioTypical.Checked)
            {
                WzCustomize wzCustomize = (WzCustomize)this.mWizard;

                Vmomi.Vm.Customization.AdapterMappingArray adapters = wzCustomize.SpecData.NicSettingMap;

                // If the counts differ and every adapter in the snapshot uses DHCP, the snapshot
                // map is restored. For example, 2 DHCP adapters first and 3 now gives back the
                // 2-entry map. Otherwise the current adapters are reset in place, which also
                // happens when the counts match or no snapshot exists.
                if(mOriginalNicSettingMap != null && mOriginalNicSettingMap.Count != adapters.Count)
                {
                    bool dhcpAll = true;
                    foreach(Vmomi.Vm.Customization.AdapterMapping adapter in mOriginalNicSettingMap)
                    {
                        if(adapter.Adapter.Ip.GetType() != typeof(Vmomi.Vm.Customization.DhcpIpGenerator))
                        {
                            dhcpAll = false;
                            break;
                        }
                    }

                    if(dhcpAll == true)
                    {
                        wzCustomize.SpecData.NicSettingMap = mOriginalNicSettingMap;
                    }
                    else
                    {
                        ConvertAllToTypicalWithNoSpecialSettings(wzCustomize.SpecData.NicSettingMap);
                    }
                }
                else
                {
                    ConvertAllToTypicalWithNoSpecialSettings(wzCustomize.SpecData.NicSettingMap);
                }
            }
        }

        /// <summary>
        /// Gives each adapter a fresh IPSettings that holds only a DHCP generator, which drops its
        /// DNS, gateway, WINS and subnet values. A null or empty array is left alone.
        /// </summary>
        private void ConvertAllToTypicalWithNoSpecialSettings(Vmomi.Vm.Customization.AdapterMappingArray adapters)
        {
            if(adapters != null && adapters.Count > 0)
            {
                foreach(Vmomi.Vm.Customization.AdapterMapping adapter in adapters)
                {
                    adapter.Adapter = new Vmomi.Vm.Customization.IPSettings();
                    adapter.Adapter.Ip = new Vmomi.Vm.Customization.DhcpIpGenerator();
                }
            }
        }

        /// <summary>
        /// A null value means the spec's own map is kept.
        /// </summary>
        private Vmomi.Vm.Customization.AdapterMappingArray mNicSettings;
        private Vmomi.Vm.Customization.AdapterMappingArray mOriginalNicSettingMap;
        /// <summary>
        /// One-shot flag. When true, the next Typical CheckedChanged is treated as coming from code
        /// and must not rewrite the NIC map.
        /// </summary>
        private bool mIsSystemChecked = true;
    }
}
