/*
 * Provides the wizard page where the source virtual machine is picked from a navigation tree
 * limited to virtual machines and their compute-resource ancestors. Each tree selection change
 * disables Next and stores the selection if it is a virtual machine. It then checks task
 * permissions through the schedulable wizard, shows the invalid-entity label when they fail, and
 * raises SelectionChanged. An optional IVirtualMachineValidator is consulted when the selection
 * changes and again in ValidateData; with no validator set, every machine passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMMigration
{
    /// <summary>
    /// MigrationWizardSrcVM
    ///
    /// A control that holds a virtual machine tree. The tree shows what VMs
    /// are at what level. The user selects which VM to use in the tree.
    /// </summary>
    internal class MigrationWizardSrcVM : TocWzPage
    {
        // ************************************************************************
        // Constants
        // ************************************************************************
        static readonly NavView.TreeFilters sTreeFilters =
            NavView.TreeFilters.ComputeResourceAncestor | NavView.TreeFilters.VirtualMachine;

        // ************************************************************************
        // Private members
        // ************************************************************************

        System.ComponentModel.Container components = null;
        private NavView mNavView;
        private EvteTo.CustomControls.LabelEx staticInvalidEntity;
        /// <summary>
        /// Holds the last tree selection that was a virtual machine, or null when the latest
        /// selection was something else. It is set by the selection handler or directly through
        /// SourceVM.
        /// </summary>
        private Vmomi.VirtualMachine mVirtualMachine;

        // ************************************************************************
        // Public properties
        // ************************************************************************
        public Vmomi.VirtualMachine SourceVM
        {
            get { return mVirtualMachine; }
            // Assigning here changes only the stored machine and leaves the tree selection as it
            // is; SetVirtualMachine moves the tree instead.
            set { mVirtualMachine = value; }
        }
        
        public event EventHandler SelectionChanged;

        public Vmomi.VirtualMachine GetVirtualMachine()
        {
            return mVirtualMachine;
        }

        /// <summary>
        /// Sets the tree selection rather than the field, so mVirtualMachine changes only if the
        /// tree reports the change through mNavView_SelectionChanged.
        /// </summary>
        public void SetVirtualMachine(Vmomi.VirtualMachine virtualMachine)
        {
            mNavView.SelectedObject = virtualMachine;
        }
        
        private IVirtualMachineValidator mVirtualMachineValidator;

        public IVirtualMachineValidator VirtualMachineValidator
        {
            get { return this.mVirtualMachineValidator; }
            set { this.mVirtualMachineValidator = value; }
        }


        // ************************************************************************
        // Constructors
        // ************************************************************************
        public MigrationWizardSrcVM(TocWizard wizard, string subTitle ) : base( wizard )
        {
            InitializeComponent();

            mTitle = Resource.GetString( "NWz.NWzSourceVMPage.Toc" );
            mTocEntry = Resource.GetString( "NWz.NWzSourceVMPage.Toc" );
            this.mPageContextID = 1134;

            // Must run after InitializeComponent because it overrides designer values such as
            // SelectionOnlyMode and TreeStyle.
            PopulateNavView();
        }

        void PopulateNavView()
        {
            // setup NavView
            mNavView.Service = (VmomiSupport.Service)VpxClient.Common.Globals.Vmomi.Service;
            mNavView.ShowDomainSelector = false;
            mNavView.SelectionOnlyMode = true;
            mNavView.TreeStyle = NavView.TreeStyles.HasBorder | NavView.TreeStyles.ShowIcons;
            mNavView.TreeFilter = sTreeFilters;
            // The handler is attached before InitTree, so it is in place for any selection change
            // raised while the tree is built.
            mNavView.SelectionChanged += new SelectionChangedEventHandler(mNavView_SelectionChanged);
            mNavView.InitTree( null );
        }


        // ************************************************************************
        // Public methods
        // ************************************************************************
        public override PageValidationResult ValidateData()
        {
            Vmomi.VirtualMachine vm = GetVirtualMachine();

            // With no validator set, Validate returns true, so even a null machine yields Success.
            if( Validate( vm ) )
            {
                return PageValidationResult.Success;
            }
            else
            {
                return PageValidationResult.Failed;
            }
        }

        // ************************************************************************
        // Protected methods
        // ************************************************************************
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

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationWizardSrcVM));
            this.mNavView = new VpxClientCommon.NavView();
            this.staticInvalidEntity = new EvteTo.CustomControls.LabelEx();
            this.SuspendLayout();
            // 
            // mNavView
            // 
            this.mNavView.Active = false;
            this.mNavView.AutoArrangeButtons = false;
            this.mNavView.BackColor = System.Drawing.SystemColors.Control;
            this.mNavView.Behavior = VpxClientCommon.NavView.Options.None;
            this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mNavView.BottomSeparator = false;
            this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ShowAll;
            this.mNavView.CanHideToolbar = true;
            this.mNavView.CanShowButtonsTextOptions = true;
            this.mNavView.CanShowVMs = true;
            this.mNavView.ControlIndex = 0;
            this.mNavView.DockPaddingExtend = 6;
            this.mNavView.GapBetweenButtons = 4;
            this.mNavView.HasBorder = false;
            this.mNavView.InsertControl = false;
            this.mNavView.LeftSeparator = false;
            resources.ApplyResources(this.mNavView, "mNavView");
            this.mNavView.Name = "mNavView";
            this.mNavView.RightSeparator = false;
            this.mNavView.SelectedObject = null;
            this.mNavView.SelectionOnlyMode = false;
            this.mNavView.ShowDomainSelector = false;
            this.mNavView.SlidingBtnText = "";
            this.mNavView.StyleEx = ((long)(0));
            this.mNavView.TabStyleButtons = false;
            this.mNavView.ToolbarProp = "";
            this.mNavView.TopSeparator = false;
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.MoreInfo;
            this.mNavView.ViewID = EvteTo.CustomControls.ViewID.ViewID_5;
            this.mNavView.ViewType = EvteTo.CustomControls.ViewType.ExplorerView;
            // 
            // staticInvalidEntity
            // 
            resources.ApplyResources(this.staticInvalidEntity, "staticInvalidEntity");
            this.staticInvalidEntity.AntiAliasedText = false;
            this.staticInvalidEntity.Name = "staticInvalidEntity";
            // 
            // MigrationWizardSrcVM
            // 
            this.Controls.Add(this.staticInvalidEntity);
            this.Controls.Add(this.mNavView);
            resources.ApplyResources(this, "$this");
            this.Name = "MigrationWizardSrcVM";
            this.ResumeLayout(false);

        }
        #endregion

        // ************************************************************************
        // Event handlers
        // ************************************************************************
        private void mNavView_SelectionChanged( object sender )
        {
            // Next is turned off first. A selection that is not a virtual machine, such as an
            // ancestor node, leaves it off and raises no SelectionChanged event.
            DisableButtonNext();

            mVirtualMachine = mNavView.SelectedObject as Vmomi.VirtualMachine;

            if (mVirtualMachine != null)
            {
                var wizard = mWizard as VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard;
                // The permission result shows the invalid-entity label when the check fails, and
                // it also sets Next on the wizard.
                bool valid = wizard.ValidateTaskPermissions(GetVirtualMachine());
                staticInvalidEntity.Visible = !valid;
                wizard.NextEnabled = valid;

                // Listeners are notified after the permission check and before the validator runs,
                // whether or not the permission check passed.
                FireSelectionChanged();

                if (valid && Validate(mVirtualMachine))
                {
                    EnableButtonNext();
                }
            }
        }

        // ************************************************************************
        // Notifier support
        // ************************************************************************
        private void FireSelectionChanged()
        {
            if( SelectionChanged != null )
            {
                SelectionChanged( this, EventArgs.Empty );
            }
        }

        // ************************************************************************
        // Private methods
        // ************************************************************************
        private void EnableButtonNext()
        {
            mWizard.NextEnabled = true;
        }

        private void DisableButtonNext()
        {
            mWizard.NextEnabled = false;
        }

        bool Validate(Vmomi.VirtualMachine virtualMachine)
        {
            // Short-circuits: when VirtualMachineValidator is null, no validator is called and any
            // machine, including null, is accepted.
            return ((VirtualMachineValidator == null) || VirtualMachineValidator.Validate(virtualMachine));
        }


    }
}
