/*
 * Drives a wizard that builds a guest customization specification for a virtual machine and can
 * store it as a scheduled Customize call. The constructor creates every page once and keeps it in
 * a field. SpecItem's setter maps the spec's OS type string through SetGuestOS to a GuestOSType,
 * and AddPages and RethreadPages use that value to pick the Windows or Linux page sequence.
 * Rethread relinks the pages from four inputs: the OS choice, whether the identity is sysprep
 * text, the network page's typical-settings answer and AskToSave. It then refreshes the table of
 * contents. SetTaskAction packs SpecData as the single argument of the Customize action, and
 * InitFromScheduledTaskSpec reads that argument back; the wizard also acts as the VM page's
 * validator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using VpxClient.VMMigration;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.WizardFramework;
using Vmomi;
using Vmomi.Action;
using Vmomi.Option;
using Vmomi.Vm.Customization;
using VmomiSupport;

namespace VpxClient.ImageCustomization
{
    /// <summary>
    /// Guest OS Customization wizard
    /// </summary>
    public class WzCustomize : SchedulableTocWizard, VpxClient.VMMigration.IVirtualMachineValidator
    {
        /// <summary>
        /// Selects the VM to customize
        /// </summary>
        private MigrationWizardSrcVM mPageVM;

        /// <summary>
        /// Chooses Windows or Linux for Guest OS
        /// </summary>
        private WzCustomizeSelectOS mPageSelectOS;

        /// <summary>
        /// Windows specific - org and name
        /// </summary>
        private WzCustomizeNameOrg mPageNameOrg;

        /// <summary>
        /// Windows/Linux - CPU count and host name
        /// </summary>
        private WzCustomizeCpuName mPageCpuName;

        /// <summary>
        /// Windows specific
        /// </summary>
        private WzCustomizeAdminPassword mPageAdminPassword;

        /// <summary>
        /// Windows specific
        /// </summary>
        private WzCustomizeTimezone mPageTimeZone;

        /// <summary>
        /// Windows/Linux - Networking 
        /// </summary>
        private WzCustomizeNetwork mPageNetwork;

        /// <summary>
        /// Windows specific
        /// </summary>
        private WzCustomizeDomain mPageDomain;

        /// <summary>
        /// Windows/Linux - Network customization
        /// </summary>
        private WzCustomizeNetworkCustom mPageNetworkCustom;

        /// <summary>
        /// Linux specific - DNS, gateway, suffix settings
        /// </summary>
        private WzCustomizeLinuxDNS mPageLinuxDNS;

        /// <summary>
        /// Windows/Linux - spec options
        /// </summary>
        private WzCustomizeOptions mPageOptions;

        /// <summary>
        /// Windows specific - product license settings
        /// </summary>
        private WzCustomizeProductLicense mPageLicense;

        /// <summary>
        /// Windows specific
        /// </summary>
        private WzCustomizeRunOnce mRunOnce;

        /// <summary>
        /// Windows/Linux - save spec info given by user
        /// </summary>
        private WzCustomizeSaveSpec mPageSave;

        /// <summary>
        /// Windows specific - when user has supplied a sysprep text file
        /// </summary>
        private WzCustomizeCustomSysprep mPageCustomSysprep;

        /// <summary>
        /// Windows/Linux - Summary page
        /// </summary>
        private TocSummaryPage mPageSummary;

        /// <summary>
        /// Designer container; Dispose releases it only when it was created.
        /// </summary>
        private Container components;
        
        /// <summary>
        /// Guest OS class, set by SetGuestOS or, for a stored task, from the spec's Options type;
        /// none makes AddPages add every page.
        /// </summary>
        private GuestOSType mGuestOS;
        /// <summary>
        /// Raw OS type string last passed to SetGuestOS; by the time the constructor builds its
        /// title, SpecItem's setter has already filled it from the spec.
        /// </summary>
        private string mGuestOSStr = "" ;

        /// <summary>
        /// Spec item being edited; SpecData, SpecInfo and UseCustomSysprep all read through it, and
        /// only SpecData's setter creates one when it is null.
        /// </summary>
        private CustomizationSpecItem mSpecItem;
        /// <summary>
        /// Passed to RethreadPages as saveSpec, so the save page joins the chain only when this is
        /// true.
        /// </summary>
        private bool mAskToSave;
        /// <summary>
        /// Fetched once in the constructor and shared with the CPU/name page and the custom network
        /// page.
        /// </summary>
        private OptionManager mOptionManager;

        /// <summary>
        /// Set this property to true if the Save specification should be asked. This should be
        /// set if the assocaited task created in customization spec manager
        /// </summary>
        public bool AskToSave
        {
            get
            {
                return mAskToSave;
            }
            set
            {
                mAskToSave = value;
            }
        }

        /// <summary>
        /// Reads the save page's own answer, so it reports what the user chose there rather than
        /// AskToSave.
        /// </summary>
        public bool Save
        {
            get
            {
                return mPageSave.Save;
            }
        }

        public bool CanAddDeleteNIC
        {
            get
            {
                return mCanAddDeleteNIC;
            }
            set
            {
                mCanAddDeleteNIC = value;
            }
        }
        private bool mCanAddDeleteNIC = true;

        /// <summary>
        /// Order matters: SpecItem is assigned before the title is built because its setter runs
        /// SetGuestOS and fills mGuestOS and mGuestOSStr; specItem and its Info must be non-null
        /// since the setter reads value.Info.Type.
        /// </summary>
        public WzCustomize(CustomizationSpecItem specItem)
        {
            InitializeComponent();

            DialogsDisplayParams.SetDialogDisplayParams(this);

            mSpecItem = specItem;
            SpecItem = specItem;
            mAskToSave = false;

            mOptionManager = Globals.Vmomi.ServiceContent.Setting;

            // Determine the wizard name
            string wzTitle = Resource.GetString("ImageCustomization.WzCustomize.WizardName");
            // The format receives the client name and the OS type followed by a space, so an empty
            // type leaves only that trailing space.
            wzTitle = String.Format(wzTitle, "EvteTo Infrastructure Client", mGuestOSStr + " ");
            
            this.Text = wzTitle;
            Service = Globals.Vmomi.Service;

            // Gather up the wizard pages
            mPageVM = new MigrationWizardSrcVM(this, Resource.GetString("VMMigration.MigrationWizardSrcVM.SubtitleCustomize"));
            mPageSelectOS = new WzCustomizeSelectOS(this);
            mPageCustomSysprep = new WzCustomizeCustomSysprep(this);

            mPageNameOrg = new WzCustomizeNameOrg(this);

            mPageCpuName = new WzCustomizeCpuName(this);
            mPageCpuName.OptionManager = mOptionManager;
            mPageLicense = new WzCustomizeProductLicense(this);

            // This parameter cannot be set into the object if the object has to be reused in 
            // the other wizard encap.
            mPageAdminPassword = new WzCustomizeAdminPassword(this);

            mPageTimeZone = new WzCustomizeTimezone(this);

            mPageNetwork = new WzCustomizeNetwork(this);

            mPageNetworkCustom = new WzCustomizeNetworkCustom(this);
            mPageNetworkCustom.OptionManager = mOptionManager;

            mPageDomain = new WzCustomizeDomain(this);

            mPageLinuxDNS = new WzCustomizeLinuxDNS(this);

            mPageOptions = new WzCustomizeOptions(this);

            mRunOnce = new WzCustomizeRunOnce(this);

            mPageSave = new WzCustomizeSaveSpec(this);

            string wizTitle = Resource.GetString("ImageCustomization.WzCustomize.SummaryTitle");
            string wizSubtitle = Resource.GetString("ImageCustomization.WzCustomize.SummarySubtitle");
            mPageSummary = new TocSummaryPage(this, wizTitle, wizSubtitle);

            // Set up the table of contents width
            mTocWidth = 180;

            // Lets the VM page call Validate, so only non-template VMs for which
            // HasPrivilegesForEntity holds can be picked.
            mPageVM.VirtualMachineValidator = this;

            // Set the information to take the help page 
            mHelpFileName = Constants.HELP_FILE_NAME;
            mWzContextHelpID = (uint)WizardHelpID.ID_WzCustomize;
        }

        /// <summary>
        /// AddPages to the wizard depending on the Guest OS selection.
        /// </summary>
        public override void AddPages()
        {
            // With no OS known yet every page is added; the Rethread call at the end then links
            // only the subset that fits the current choices.
            if (mGuestOS == GuestOSType.none)
            {
               // The VM page is added only while scheduling.
               if (this.IsScheduling)
                  mPages.AddPage( mPageVM);
                mPages.AddPage( mPageSelectOS);
                mPages.AddPage( mPageNameOrg);
                // The CPU/name and options pages are told the OS before being added; in this
                // branch it is still none.
                mPageCpuName.SetGuestOS(mGuestOS);
                mPages.AddPage( mPageCpuName);
                mPages.AddPage( mPageLicense);
                mPages.AddPage( mPageAdminPassword);
                mPages.AddPage( mPageTimeZone);
                mPages.AddPage( mRunOnce);
                mPages.AddPage( mPageCustomSysprep);
                mPages.AddPage( mPageNetwork);
                mPages.AddPage( mPageNetworkCustom);
                mPages.AddPage( mPageLinuxDNS);
                mPages.AddPage( mPageDomain);
                // Although the options page has only 1 option now for both Linux & Windows, the options page will be shown anyway when linux
                // is selected in case other options are added in future splitting the options page for Windows & Linux. For now the code is not added to differentiate the pages.
                mPageOptions.SetGuestOS(mGuestOS);

                mPages.AddPage( mPageOptions);
                mPages.AddPage( mPageSave);
                mPages.AddPage( mPageSummary);
            }
            else
            {
                // With a known OS only that OS's pages are added, and true is passed for the
                // network and save flags so both optional pages are present in the list.
                ICollection pages;
                if (mGuestOS == GuestOSType.Linux)
                {
                    pages = GetPagesForLinux(true, true);
                    foreach (TocWzPage pg in pages)
                        mPages.AddPage(pg);
                }
                else if (mGuestOS == GuestOSType.Windows || mGuestOS == GuestOSType.UnsupportedWindows)
                {
                    // UnsupportedWindows also gets the Windows pages; UseCustomSysprep chooses the
                    // sysprep-text page instead of the individual identity pages.
                    pages = GetPagesForWin(UseCustomSysprep, true, true);
                    foreach (TocWzPage pg in pages)
                        mPages.AddPage(pg);
                }
                else
                {
                    // Shouldn't get here since mGuestOS is only given the 2 values.
                    VpxDebug.Assert(false, "Should not get here");
                }
            }
            // Initialize runs before rethreading; passing mPageSelectOS always takes the
            // RethreadPages branch in Rethread.
            mPages.Initialize();
            Rethread(mPageSelectOS);

            // Any non-Linux value, including none, preselects Windows on the OS page.
            if ( mGuestOS != GuestOSType.Linux)
            {
                mPageSelectOS.GuestOS = Resource.GetString("ImageCustomization.WzCustomizeGuestOS.Windows");
            }
        }

        /// <summary>
        /// The getter dereferences mSpecItem without a check, so a spec item must exist; only the
        /// setter creates one.
        /// </summary>
        public Specification SpecData
        {
            get
            {
                return mSpecItem.Spec;
            }
            set
            {
                if (mSpecItem == null) mSpecItem = new CustomizationSpecItem();
                mSpecItem.Spec = value;
            }
        }

        /// <summary>
        /// True only when Identity is exactly SysprepText: the runtime type is compared, so a
        /// subclass would not match.
        /// </summary>
        public bool UseCustomSysprep
        {
            get
            {
                return SpecData != null && SpecData.Identity != null && SpecData.Identity.GetType() == typeof(SysprepText);
            }
        }

        public CustomizationSpecInfo SpecInfo
        {
            get
            {
                return mSpecItem.Info;
            }
        }


        /// <summary>
        /// Setting the item re-derives the guest OS and retitles the wizard through SetGuestOS;
        /// value and value.Info must be non-null.
        /// </summary>
        public CustomizationSpecItem SpecItem
        {
            get
            {
                return mSpecItem;
            }
            set
            {
               mSpecItem = value;
               SetGuestOS(value.Info.Type);
            }
        }


        public GuestOSType GuestOS
        {
            get
            {
                return mGuestOS;
            }
        }

        /// <summary>
        /// Lower-cases the string and maps it: listed legacy names to UnsupportedWindows, listed
        /// newer names and plain "windows" to Windows, empty or "none" to none. For example
        /// "WinXPPro" becomes "winxppro" and so Windows, while an unlisted "other" falls to Linux;
        /// a null os throws at ToLower.
        /// </summary>
        public void SetGuestOS(string os)
        {
          mGuestOSStr = os;

          switch (os.ToLower())
            {
                case "win31":
                case "win95":
                case "win98":
                case "winme":
                case "winnt":
                case "nt4":
                case "winxphome":
                    mGuestOS = GuestOSType.UnsupportedWindows;
                    break;
                case "windows 2000 pro":
                case "win2000pro":
                case "win2000":
                case "windows 2000 server":
                case "win2000serv":
                case "win2000advserv":
                case "windows xp pro":
                case "winxppro":
                case "windows 2003 server":
                case "winnetweb":
                case "winnetstandard":
                case "winnetenterprise":
                case "windows":
                    mGuestOS = GuestOSType.Windows;
                    break;
                case "":
                case "none":
                    mGuestOS = GuestOSType.none;
                    break;
                // Every unrecognised string lands here, not only Linux names.
                default:
                    mGuestOS = GuestOSType.Linux;
                    break;
            }

            // Rebuilds the window title from the new os value, in the same format the constructor
            // uses.
            string wzTitle = Resource.GetString("ImageCustomization.WzCustomize.WizardName");
            wzTitle = String.Format(wzTitle, "EvteTo Infrastructure Client", os + " ");
            string startCaption = Resource.GetString("ImageCustomization.WzCustomize.StartCaption");
            startCaption = String.Format(startCaption, wzTitle);
            string startSubCaption = Resource.GetString("ImageCustomization.WzCustomize.StartSubCaption");
            startSubCaption = String.Format(startSubCaption, wzTitle);
            string endCaption = Resource.GetString("ImageCustomization.WzCustomize.EndCaption");
            endCaption = String.Format(endCaption, wzTitle);
            
            this.Text = wzTitle;
        }

        /// <summary>
        /// Adjust the wizard based on the thread assuming target page is reachable on the path.
        /// </summary>
        public void Rethread(TocWzPage target)
        {
            // Only the OS page, the network page or a null target relinks the pages; any non-Linux
            // OS counts as Windows, and non-typical network settings bring in the custom network
            // page.
            if (target == mPageSelectOS 
                || target == null // Null target is passed from the login wizard
                || target == mPageNetwork)
            {
                // If the target page is reachable, then just rethreading from the target should suffice. However, if the target is not reachable, then
                // from one of the pages before it, rethread for this Linux/Windows situation.
                RethreadPages(mGuestOS != GuestOSType.Linux,
                    UseCustomSysprep,
                    !mPageNetwork.TypicalSettings(),
                    mAskToSave);
            }

            // Runs for every target, so the table of contents reflects the chain whether or not it
            // was relinked.
            RepopulateToc();
        }

        /// <summary>
        /// Return true is this is windows os.
        /// </summary>
        /// <returns></returns>
        public bool IsWindows()
        {
            // Only GuestOSType.Windows counts; UnsupportedWindows and none return false.
            return mGuestOS == GuestOSType.Windows;
        }

        protected override void SetTaskManagedEntity()
        {
            // The scheduled task targets the VM chosen on the VM page.
            mManagedEntity = mPageVM.SourceVM;
        }

        protected override void SetTaskAction()
        {
            // Builds a Customize method action whose single argument is the current SpecData, the
            // same slot InitFromScheduledTaskSpec reads back as Argument[0].
            MethodActionArgument arg = new MethodActionArgument();
            mMethodAction = new MethodAction();
            mMethodAction.Name = MetaTypes.Vmomi.VirtualMachine.Customize;
            mMethodAction.Argument = new MethodActionArgumentArray();
            arg.Value = SpecData;
            mMethodAction.Argument.Append(arg);
        }

        protected override void InitFromScheduledTaskSpec()
        {
            // Runs the base first; the lines below then read mManagedEntity and mMethodAction.
            base.InitFromScheduledTaskSpec();
            mPageVM.SourceVM = mManagedEntity as VirtualMachine;

            SpecData = mMethodAction.Argument[0].Value as Specification;
            if (SpecData != null)
            {
                mPageSelectOS.SuppressInitialization = true;
                // The spec's Options type, not its type string, decides the OS here: WinOptions
                // gives Windows and LinuxOptions gives Linux.
                if (SpecData.Options is WinOptions)
                {
                    mPageSelectOS.GuestOS = Resource.GetString("ImageCustomization.WzCustomizeGuestOS.Windows");
                    mGuestOS = GuestOSType.Windows;
                }
                else if (SpecData.Options is LinuxOptions)
                {
                    mPageSelectOS.GuestOS = Resource.GetString("ImageCustomization.WzCustomizeGuestOS.Linux");
                    mGuestOS = GuestOSType.Linux;
                }
                else
                {
                    VpxDebug.Assert(false, "Invalid option specified for customization");
                }
            }
            mPageSelectOS.HideCustomizationSpec = true;

            // Stored passwords are flagged as not plain text; the admin password page copies this
            // flag into m_pwChanged, so an unchanged password is not encrypted again.
            Sysprep sysprep = SpecData.Identity as Sysprep;
            if (sysprep != null && sysprep.GuiUnattended != null && sysprep.GuiUnattended.Password != null)
            {
                sysprep.GuiUnattended.Password.PlainText = false;
            }
            if (sysprep != null && sysprep.Identification != null && sysprep.Identification.DomainAdminPassword != null)
            {
                sysprep.Identification.DomainAdminPassword.PlainText = false;
            }

            // NIC and global IP settings from the stored spec are handed straight to the network
            // and Linux DNS pages.
            mPageNetwork.NicSettings = SpecData.NicSettingMap;
            mPageLinuxDNS.GlobalIPSettings = SpecData.GlobalIPSettings;
        }
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
               if (components != null) 
               {
                        components.Dispose();
               }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Only resources and the Next click handler are set up here; the controls themselves
        /// belong to the base wizard form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WzCustomize));
            ((ISupportInitialize)(this.picWatermark)).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            base.SuspendLayout();
            // 
            // picWatermark
            // 
            resources.ApplyResources(this.picWatermark, "picWatermark");
            // 
            // tocTOC
            // 
            resources.ApplyResources(this.tocTOC, "tocTOC");
            // 
            // pnlHeading
            // 
            resources.ApplyResources(this.pnlHeading, "pnlHeading");
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            // 
            // lblSubtitle
            // 
            resources.ApplyResources(this.lblSubtitle, "lblSubtitle");
            // 
            // mGrayText
            // 
            resources.ApplyResources(this.mGrayText, "mGrayText");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Click += new EventHandler(this.mWzView_WzNextClicked);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            // 
            // pnlPage
            // 
            resources.ApplyResources(this.pnlPage, "pnlPage");
            // 
            // WzCustomize
            // 
            resources.ApplyResources(this, "$this");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "WzCustomize";
            this.NextEnabled = true;
            base.ShowInTaskbar = false;
           ((ISupportInitialize)(this.picWatermark)).EndInit();
            this.pnlHeading.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            base.ResumeLayout(false);

        }
        #endregion

        #region Private methods
        private void mWzView_WzNextClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rethread the wizard pages based on type of guest OS selected, wheather custom sysprep is used for windows os,
        /// whether the network settings are typical and whether the spec is to be saved or not.
        /// </summary>
        /// <param name="win"></param>
        /// <param name="customSysprep"></param>
        /// <param name="customNetwork"></param>
        /// <param name="saveSpec"></param>
        private void RethreadPages(bool win, bool customSysprep, bool customNetwork, bool saveSpec)
        {
            // Relinks from scratch: the thread is reset, then the optional VM page, the OS page if
            // still reachable, and the OS-specific pages are collected in order.
            ArrayList newPages = new ArrayList();
            mPages.ResetThread();

            // The VM page leads only when scheduling a spec whose Options are still null;
            // mSpecItem must be non-null here.
            if (this.IsScheduling
                && mSpecItem.Spec.Options == null) // For new encapsulation
                newPages.Add(mPageVM);

            if (mPages.IsReachable(mPageSelectOS))
                newPages.Add(mPageSelectOS);

            // win/Linux
            if (win)
            {
                newPages.AddRange(this.GetPagesForWin(customSysprep, customNetwork, saveSpec));
            }
            else
            {
                newPages.AddRange(this.GetPagesForLinux(customNetwork, saveSpec));
            }
            // The CPU/name and options pages are told the current OS on every relink.
            mPageCpuName.SetGuestOS(mGuestOS);
            mPageOptions.SetGuestOS(mGuestOS);

            // connect together the new thread
            TocWzPage thePrevPage = newPages[0] as TocWzPage;
            if (mPages.FirstPage != thePrevPage)
            {
                mPages.InjectFront(thePrevPage);
            }
            // Drops the head so the loop links only the pages that follow it.
            newPages.Remove(thePrevPage);
            foreach (TocWzPage thePage in newPages)
            {
                mPages.Rethread(thePrevPage, thePage);
                thePrevPage = thePage;
            }

            // Ends the chain at the last linked page, always the summary.
            mPages.RethreadEndAt(thePrevPage);
        }

        /// <summary>
        /// Sysprep text replaces the six identity pages and drops the domain page; network, options
        /// and summary are always present, and the schedule page goes before the summary only if it
        /// is still reachable while scheduling.
        /// </summary>
        private ICollection GetPagesForWin(bool customSysprep, bool customNetwork, bool saveSpec)
        {
            ArrayList pagesWin = new ArrayList();

            if (customSysprep)
                pagesWin.Add(mPageCustomSysprep);
            else
            {
                pagesWin.Add(mPageNameOrg);
                pagesWin.Add(mPageCpuName);

                pagesWin.Add(mPageLicense);

                pagesWin.Add(mPageAdminPassword);

                pagesWin.Add(mPageTimeZone);

                pagesWin.Add(mRunOnce);
            }

            pagesWin.Add(mPageNetwork);

            if (customNetwork)
                pagesWin.Add(mPageNetworkCustom);

            if (!customSysprep)
                pagesWin.Add(mPageDomain);

            pagesWin.Add(mPageOptions);

            if (saveSpec)
                pagesWin.Add(mPageSave);

            if (this.IsScheduling && mPages.IsReachable(mPageSchedule))
                pagesWin.Add(mPageSchedule);

            pagesWin.Add(mPageSummary);

            return pagesWin;
        }

        /// <summary>
        /// CPU/name, network and DNS pages, with the custom network and save pages added by flag;
        /// none of the Windows identity or options pages appear.
        /// </summary>
        private ICollection GetPagesForLinux(bool customNetwork, bool saveSpec)
        {
            ArrayList pagesLinux = new ArrayList();

            pagesLinux.Add(mPageCpuName);


            pagesLinux.Add(mPageNetwork);

            if (customNetwork)
                pagesLinux.Add(mPageNetworkCustom);

            pagesLinux.Add(mPageLinuxDNS);

            if (saveSpec)
                pagesLinux.Add(mPageSave);

            if (this.IsScheduling && mPages.IsReachable(mPageSchedule))
                pagesLinux.Add(mPageSchedule);

            pagesLinux.Add(mPageSummary);

            return pagesLinux;
        }
        #endregion
        #region Validation function

        /// <summary>
        /// A VM passes only if it is non-null, not a template, and HasPrivilegesForEntity returns
        /// true for it; both checks are computed before they are combined.
        /// </summary>
        public bool Validate(VirtualMachine virtualMachine)
        {
            if (virtualMachine == null)
            {
                return false;
            }

            bool hasUpdatePrivilegeToVm = this.HasPrivilegesForEntity(virtualMachine);
            bool isVM = (false == Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(virtualMachine));

            if (isVM && hasUpdatePrivilegeToVm)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
