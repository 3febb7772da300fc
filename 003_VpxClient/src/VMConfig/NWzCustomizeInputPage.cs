/*
 * Asks the user for the values that the wizard's clone customization spec leaves open: the
 * computer or host name and the IP addresses of up to four NICs. OnLoad reads the spec and enables
 * a field only where the spec holds an unknown generator, and it hides the IP fields of NICs the
 * spec lacks. Every edit re-runs EnableNextBtn, which keeps Next off while an enabled field is
 * empty. ValidateData checks the name and writes fixed name and IP values into the same spec
 * object, and AddSummaryItems lists the enabled fields. OnActivate reloads the fields when the
 * wizard's spec object has changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vmomi.Vm.Customization;

namespace VpxClient.VMConfig
{
   public class NWzCustomizeInputPage : TocWzPage
    {
        private NWz mNWz = null;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// label1 to label4 and ipAddressEdit1 to ipAddressEdit4 pair with entries 0 to 3 of the
        /// spec's NicSettingMap; label0 goes with the name box.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.Label label2;
        private EvteTo.CustomControls.IPAddressEdit ipAddressEdit1;
        private System.Windows.Forms.Label label3;
        private EvteTo.CustomControls.IPAddressEdit ipAddressEdit2;
        private System.Windows.Forms.Label label4;
        private EvteTo.CustomControls.IPAddressEdit ipAddressEdit3;
        private EvteTo.CustomControls.IPAddressEdit ipAddressEdit4;
        private System.Windows.Forms.TextBox mComputerNameEdit;
        private System.Windows.Forms.Label label5;

        // Specification
        Vmomi.Vm.Customization.Specification mSpec;
        
        public NWzCustomizeInputPage( TocWizard wizard ) : base( wizard )
        {
            this.mGroupDepth = 1;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Throws InvalidCastException unless the wizard is an NWz; the page reads and updates
            // the wizard's clone spec and Next button through this field.
            mNWz = (NWz) wizard;

            mTitle	    = Resource.GetString("NWz.NWzCustomizeInputPage.Title");
            mSubtitle   = Resource.GetString("NWz.NWzCustomizeInputPage.SubTitle");
            mTocEntry   = Resource.GetString("NWz.NWzCustomizeInputPage.Toc");
            mPageContextID = 1144;
        }        

        /// <summary>
        /// Runs at form load and again from OnActivate when the spec has changed; it sets each
        /// field's Enabled and Visible from the spec's generator types, not from their values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);


            // The page edits this spec in place in ValidateData, and OnActivate compares it with
            // the wizard's current spec to decide whether to reload.
            mSpec = mNWz.OutCloneSpec.Customization;

            // Hostname
            // Check if current spec allows user to specify ComputerName/HostName
            Vmomi.Vm.Customization.NameGenerator hostname = null;
            // The types are compared exactly, so subclasses of LinuxPrep or Sysprep fall through
            // like any other identity, e.g. a sysprep answer file, and the name field is disabled.
            if (mSpec.Identity.GetType() == typeof(Vmomi.Vm.Customization.LinuxPrep))
            {
                Vmomi.Vm.Customization.LinuxPrep linux = (Vmomi.Vm.Customization.LinuxPrep)mSpec.Identity;
                hostname = linux.HostName;
            }
            else if (mSpec.Identity.GetType() == typeof(Vmomi.Vm.Customization.Sysprep))
            {
                Vmomi.Vm.Customization.Sysprep win = (Vmomi.Vm.Customization.Sysprep)mSpec.Identity;
                hostname = win.UserData.ComputerName;
            }

            if (hostname != null)
            {
                // Only an UnknownNameGenerator leaves the name open for input; any other generator
                // type disables the box, and its label follows.
                mComputerNameEdit.Enabled = (hostname.GetType() == typeof(Vmomi.Vm.Customization.UnknownNameGenerator));
                this.label0.Enabled = mComputerNameEdit.Enabled;
            }
            else
            {
                // An identity of neither exact type, or one with no name generator, leaves nothing
                // to enter.
                mComputerNameEdit.Enabled = false;
                this.label0.Enabled = false;
            }
            
            // IP address for NIC #1
            if (mSpec.NicSettingMap.Count >= 1 && mSpec.NicSettingMap[0] != null)
            {
                // Check if current spec allows user to specify IP address for 1st NIC
                if (mSpec.NicSettingMap[0].Adapter.Ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
                {
                    // Only an UnknownIpGenerator asks for an address here; the box is emptied on
                    // every load, so a reload discards an address typed earlier.
                    this.label1.Enabled = true;
                    this.ipAddressEdit1.Enabled = true;
                    this.ipAddressEdit1.AddressString = "";
                }
                else
                {
                    // Any other generator type keeps the spec's own address setting, and the
                    // disabled box is left out of validation and the summary.
                    this.label1.Enabled = false;
                    this.ipAddressEdit1.Enabled = false;
                }
            }
            else
            {
                this.label1.Visible = false;
                this.ipAddressEdit1.Visible = false;
            }

            // IP address for NIC #2
            if (mSpec.NicSettingMap.Count >= 2 && mSpec.NicSettingMap[1] != null)
            {
                // Check if current spec allows user to specify IP address for 2nd NIC
                if (mSpec.NicSettingMap[1].Adapter.Ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
                {
                    // Entries 1 to 3 follow the same rules as entry 0.
                    this.label2.Enabled = true;
                    this.ipAddressEdit2.Enabled = true;
                    this.ipAddressEdit2.AddressString = "";
                }
                else
                {
                    this.label2.Enabled = false;
                    this.ipAddressEdit2.Enabled = false;
                }
            }
            else
            {
                this.label2.Visible = false;
                this.ipAddressEdit2.Visible = false;
            }

            // IP address for NIC #3
            if (mSpec.NicSettingMap.Count >= 3 && mSpec.NicSettingMap[2] != null)
            {
                // Check if current spec allows user to specify IP address for 3rd NIC
                if (mSpec.NicSettingMap[2].Adapter.Ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
                {
                    this.label3.Enabled = true;
                    this.ipAddressEdit3.Enabled = true;
                    this.ipAddressEdit3.AddressString = "";
                }
                else
                {
                    this.label3.Enabled = false;
                    this.ipAddressEdit3.Enabled = false;
                }
            }
            else
            {
                this.label3.Visible = false;
                this.ipAddressEdit3.Visible = false;
            }

            // IP address for NIC #4
            if (mSpec.NicSettingMap.Count >= 4 && mSpec.NicSettingMap[3] != null)
            {
                // Check if current spec allows user to specify IP address for 4th NIC
                if (mSpec.NicSettingMap[3].Adapter.Ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
                {
                    this.label4.Enabled = true;
                    this.ipAddressEdit4.Enabled = true;
                    this.ipAddressEdit4.AddressString = "";
                }
                else
                {
                    this.label4.Enabled = false;
                    this.ipAddressEdit4.Enabled = false;
                }
            }
            else
            {
                this.label4.Visible = false;
                this.ipAddressEdit4.Visible = false;
            }
        }

        /// <summary>
        /// Next is recomputed before the base activation runs, so the button reflects the fields as
        /// loaded. The customization page hands over a new copy of the spec each time it is passed,
        /// so the fields are loaded again for it, and the values entered go into that copy.
        /// </summary>
        public override void OnActivate()
        {
            // This is a reference comparison: while the wizard still holds the same spec object,
            // the fields keep what the user typed.
            if (mSpec != mNWz.OutCloneSpec.Customization)
            {
                OnLoad(EventArgs.Empty);
            }
            EnableNextBtn();
            
            base.OnActivate();
        }


        public override void AddSummaryItems(ListView list)
        {
            ListViewItem item;
            
            // Summarize ComputerName/HostName
            if (this.mComputerNameEdit.Enabled)
            {
                // Rows appear only for enabled fields; the name is trimmed here just as
                // ValidateData trims it.
                item = new ListViewItem (Resource.GetString("NWz.Summary.InputCpuName"));
                item.SubItems.Add (this.mComputerNameEdit.Text.Trim());
                list.Items.Add(item);
            }

            // Summarize IP address for NIC #1
            if (this.ipAddressEdit1.Enabled)
            {
                item = new ListViewItem (Resource.GetString("NWz.Summary.InputNic1IP"));
                list.Items.Add(item);
                item.SubItems.Add (this.ipAddressEdit1.AddressString);
            }

            // Summarize IP address for NIC #2
            if (this.ipAddressEdit2.Enabled)
            {
                item = new ListViewItem (Resource.GetString("NWz.Summary.InputNic2IP"));
                item.SubItems.Add (this.ipAddressEdit2.AddressString);
                list.Items.Add(item);
            }

            // Summarize IP address for NIC #3
            if (this.ipAddressEdit3.Enabled)
            {
                item = new ListViewItem (Resource.GetString("NWz.Summary.InputNic3IP"));
                item.SubItems.Add (this.ipAddressEdit3.AddressString);
                list.Items.Add(item);
            }

            // Summarize IP address for NIC #4
            if (this.ipAddressEdit4.Enabled)
            {
                item = new ListViewItem (Resource.GetString("NWz.Summary.InputNic4IP"));
                item.SubItems.Add (this.ipAddressEdit4.AddressString);
                list.Items.Add(item);
            }
        }


        public override PageValidationResult ValidateData()
        {
            // Modify Hostname
            if (this.mComputerNameEdit.Enabled)
            {
                // remove whitespace
                this.mComputerNameEdit.Text = this.mComputerNameEdit.Text.Trim();
                
                // The trimmed text is written back to the box, so a name of only spaces counts as
                // blank; the error is shown under the page title and focus returns to the box.
                if (this.mComputerNameEdit.Text.Length == 0)
                {
                    // show error dialog
                    string msg = Resource.GetString("ImageCustomization.WzCustomizeCpuName.BlankNameError");
                    Dialogs.ShowError(msg, this.mTitle);
                    this.mComputerNameEdit.Select();
                    return PageValidationResult.INVALID;
                }
                
                // "*" is accepted as it is. Any other name may use only letters, digits and
                // hyphens, in either case, and must not be all digits: "web-01" passes, while
                // "1234" and "web_01" fail.
                if (this.mComputerNameEdit.Text != "*" &&
                    !Regex.IsMatch(this.mComputerNameEdit.Text, "^(?![0-9]*$)([a-z0-9-]+$)", RegexOptions.IgnoreCase))
                {
                    // show error dialog
                    string msg = Resource.GetString("ImageCustomization.WzCustomizeCpuName.InvalidNameError");
                    Dialogs.ShowError(msg, this.mTitle);
                    this.mComputerNameEdit.Select();
                    return PageValidationResult.INVALID;
                }
            
                // Both name checks run before anything is written to the spec, so a rejected name
                // leaves the spec unchanged.
                Vmomi.Vm.Customization.FixedName hostName = 
                    new Vmomi.Vm.Customization.FixedName();
                hostName.Name = this.mComputerNameEdit.Text.Trim();
                
                if (this.mSpec.Identity.GetType() == typeof(Vmomi.Vm.Customization.LinuxPrep))
                {
                    Vmomi.Vm.Customization.LinuxPrep linux = (Vmomi.Vm.Customization.LinuxPrep)this.mSpec.Identity;
                    linux.HostName = hostName;
                }
                else
                {
                    // OnLoad enables the box only for an exact LinuxPrep or Sysprep identity, so
                    // once the LinuxPrep test fails this is the Sysprep case.
                    Vmomi.Vm.Customization.Sysprep win = (Vmomi.Vm.Customization.Sysprep)this.mSpec.Identity;
                    win.UserData.ComputerName = hostName;
                }
            }

            // Modify 1st IP address
            if (this.ipAddressEdit1.Enabled)
            {
                // The typed address replaces the open generator with a fixed one; the string is
                // used exactly as the control returns it, with no further format check here.
                Vmomi.Vm.Customization.FixedIp ip = 
                    new Vmomi.Vm.Customization.FixedIp();
                ip.IpAddress = this.ipAddressEdit1.AddressString;
                this.mSpec.NicSettingMap[0].Adapter.Ip = ip;
            }

            // Modify 2nd IP address
            if (this.ipAddressEdit2.Enabled)
            {
                // Boxes 2 to 4 write map entries 1 to 3 in the same way.
                Vmomi.Vm.Customization.FixedIp ip = 
                    new Vmomi.Vm.Customization.FixedIp();
                ip.IpAddress = this.ipAddressEdit2.AddressString;
                this.mSpec.NicSettingMap[1].Adapter.Ip = ip;
            }
        
            // Modify 3rd IP address
            if (this.ipAddressEdit3.Enabled)
            {
                Vmomi.Vm.Customization.FixedIp ip = 
                    new Vmomi.Vm.Customization.FixedIp();
                ip.IpAddress = this.ipAddressEdit3.AddressString;
                this.mSpec.NicSettingMap[2].Adapter.Ip = ip;
            }

            // Modify 4th IP address
            if (this.ipAddressEdit4.Enabled)
            {
                Vmomi.Vm.Customization.FixedIp ip = 
                    new Vmomi.Vm.Customization.FixedIp();
                ip.IpAddress = this.ipAddressEdit4.AddressString;
                this.mSpec.NicSettingMap[3].Adapter.Ip = ip;
            }

            // Only the name can make the page invalid; IP values are not checked here.
            return  PageValidationResult.VALID;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzCustomizeInputPage));
            this.label1 = new System.Windows.Forms.Label();
            this.label0 = new System.Windows.Forms.Label();
            this.mComputerNameEdit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ipAddressEdit1 = new EvteTo.CustomControls.IPAddressEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ipAddressEdit2 = new EvteTo.CustomControls.IPAddressEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.ipAddressEdit3 = new EvteTo.CustomControls.IPAddressEdit();
            this.ipAddressEdit4 = new EvteTo.CustomControls.IPAddressEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label0
            // 
            resources.ApplyResources(this.label0, "label0");
            this.label0.Name = "label0";
            // 
            // mComputerNameEdit
            // 
            resources.ApplyResources(this.mComputerNameEdit, "mComputerNameEdit");
            this.mComputerNameEdit.Name = "mComputerNameEdit";
            this.mComputerNameEdit.TextChanged += new System.EventHandler(this.mComputerNameEdit_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ipAddressEdit1
            // 
            this.ipAddressEdit1.Address = 0;
            this.ipAddressEdit1.AddressString = "";
            resources.ApplyResources(this.ipAddressEdit1, "ipAddressEdit1");
            this.ipAddressEdit1.Name = "ipAddressEdit1";
            this.ipAddressEdit1.IpAddressChanged += new System.EventHandler(this.ipAddressEdit1_IpAddressChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ipAddressEdit2
            // 
            this.ipAddressEdit2.Address = 0;
            this.ipAddressEdit2.AddressString = "";
            resources.ApplyResources(this.ipAddressEdit2, "ipAddressEdit2");
            this.ipAddressEdit2.Name = "ipAddressEdit2";
            this.ipAddressEdit2.IpAddressChanged += new System.EventHandler(this.ipAddressEdit2_IpAddressChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ipAddressEdit3
            // 
            this.ipAddressEdit3.Address = 0;
            this.ipAddressEdit3.AddressString = "";
            resources.ApplyResources(this.ipAddressEdit3, "ipAddressEdit3");
            this.ipAddressEdit3.Name = "ipAddressEdit3";
            this.ipAddressEdit3.IpAddressChanged += new System.EventHandler(this.ipAddressEdit3_IpAddressChanged);
            // 
            // ipAddressEdit4
            // 
            this.ipAddressEdit4.Address = 0;
            this.ipAddressEdit4.AddressString = "";
            resources.ApplyResources(this.ipAddressEdit4, "ipAddressEdit4");
            this.ipAddressEdit4.Name = "ipAddressEdit4";
            this.ipAddressEdit4.IpAddressChanged += new System.EventHandler(this.ipAddressEdit4_IpAddressChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";            
            // 
            // NWzCustomizeInputPage
            // 
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.mComputerNameEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ipAddressEdit1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ipAddressEdit2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ipAddressEdit3);
            this.Controls.Add(this.ipAddressEdit4);
            this.Name = "NWzCustomizeInputPage";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Next stays off while any enabled field is empty. The checks run on the name first, then
        /// on NIC boxes 1 to 4, and the first empty one decides; disabled boxes never block.
        /// Example: name "vm1", with box 1 enabled and empty, turns Next off even when boxes 2 to 4
        /// are filled.
        /// </summary>
        private void EnableNextBtn()
        {
            if (this.mComputerNameEdit.Enabled &&
                this.mComputerNameEdit.Text.Trim().Length == 0)
            {
                this.mNWz.NextEnabled = false;
            }
            else
            if (this.ipAddressEdit1.Enabled &&
                this.ipAddressEdit1.AddressString.Length == 0)
            {
                this.mNWz.NextEnabled = false;
            }
            else
            if (this.ipAddressEdit2.Enabled &&
                this.ipAddressEdit2.AddressString.Length == 0)
            {
                this.mNWz.NextEnabled = false;
            }
            else
            if (this.ipAddressEdit3.Enabled &&
                this.ipAddressEdit3.AddressString.Length == 0)
            {
                this.mNWz.NextEnabled = false;
            }
            else
            if (this.ipAddressEdit4.Enabled &&
                this.ipAddressEdit4.AddressString.Length == 0)
            {
                this.mNWz.NextEnabled = false;
            }
            else
            {
                this.mNWz.NextEnabled = true;
            }
        }

        /// <summary>
        /// Each field change recomputes Next, so the button tracks typing without waiting for
        /// validation.
        /// </summary>
        private void mComputerNameEdit_TextChanged(object sender, EventArgs e)
        {
            EnableNextBtn();
        }

        /// <summary>
        /// Address edits in any of the four boxes feed the same check.
        /// </summary>
        private void ipAddressEdit1_IpAddressChanged(object sender, EventArgs e)
        {
            EnableNextBtn();
        }

        private void ipAddressEdit2_IpAddressChanged(object sender, EventArgs e)
        {
            EnableNextBtn();
        }

        private void ipAddressEdit3_IpAddressChanged(object sender, EventArgs e)
        {
            EnableNextBtn();
        }

        private void ipAddressEdit4_IpAddressChanged(object sender, EventArgs e)
        {
            EnableNextBtn();
        }
    }
}
