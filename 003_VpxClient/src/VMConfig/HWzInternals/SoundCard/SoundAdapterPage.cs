using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SoundCard
{
    /// <summary>
    /// Summary description for SoundAdapterPage.
    /// </summary>
    internal class SoundAdapterPage : HWzBasePage
    {
        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox mGroupBoxConnection;
        private System.Windows.Forms.RadioButton mRadioButtonUseDefault;
        private System.Windows.Forms.ComboBox mComboBoxSoundAdapters;
        private System.Windows.Forms.GroupBox staticGroupBoxDeviceStatus;
        private System.Windows.Forms.CheckBox mCheckBoxConnectAtPowerOn;
        private System.Windows.Forms.RadioButton mRadioButtonUseSpecific;

        /// <summary>
        /// Initializes the controls for the Page.
        /// Must be called only once, in the constructor.
        /// </summary>
        /// <remarks>
        /// The Windows Forms Designer generated code cannot be edited via an editing application
        /// because code and resource files needs to go through the MultiLizTool
        /// </remarks>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SoundAdapterPage ) );
            this.mGroupBoxConnection = new System.Windows.Forms.GroupBox();
            this.mComboBoxSoundAdapters = new System.Windows.Forms.ComboBox();
            this.mRadioButtonUseSpecific = new System.Windows.Forms.RadioButton();
            this.mRadioButtonUseDefault = new System.Windows.Forms.RadioButton();
            this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
            this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
            this.mGroupBoxConnection.SuspendLayout();
            this.staticGroupBoxDeviceStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGroupBoxConnection
            // 
            this.mGroupBoxConnection.Controls.Add( this.mComboBoxSoundAdapters );
            this.mGroupBoxConnection.Controls.Add( this.mRadioButtonUseSpecific );
            this.mGroupBoxConnection.Controls.Add( this.mRadioButtonUseDefault );
            resources.ApplyResources( this.mGroupBoxConnection, "mGroupBoxConnection" );
            this.mGroupBoxConnection.Name = "mGroupBoxConnection";
            this.mGroupBoxConnection.TabStop = false;
            // 
            // mComboBoxSoundAdapters
            // 
            this.mComboBoxSoundAdapters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.mComboBoxSoundAdapters, "mComboBoxSoundAdapters" );
            this.mComboBoxSoundAdapters.Name = "mComboBoxSoundAdapters";
            // 
            // mRadioButtonUseSpecific
            // 
            resources.ApplyResources( this.mRadioButtonUseSpecific, "mRadioButtonUseSpecific" );
            this.mRadioButtonUseSpecific.Name = "mRadioButtonUseSpecific";
            this.mRadioButtonUseSpecific.CheckedChanged += new System.EventHandler( this.mRadioButtonUseSpecific_CheckedChanged );
            // 
            // mRadioButtonUseDefault
            // 
            resources.ApplyResources( this.mRadioButtonUseDefault, "mRadioButtonUseDefault" );
            this.mRadioButtonUseDefault.Name = "mRadioButtonUseDefault";
            // 
            // staticGroupBoxDeviceStatus
            // 
            resources.ApplyResources( this.staticGroupBoxDeviceStatus, "staticGroupBoxDeviceStatus" );
            this.staticGroupBoxDeviceStatus.Controls.Add( this.mCheckBoxConnectAtPowerOn );
            this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
            this.staticGroupBoxDeviceStatus.TabStop = false;
            // 
            // mCheckBoxConnectAtPowerOn
            // 
            resources.ApplyResources( this.mCheckBoxConnectAtPowerOn, "mCheckBoxConnectAtPowerOn" );
            this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
            // 
            // SoundAdapterPage
            // 
            this.Controls.Add( this.staticGroupBoxDeviceStatus );
            this.Controls.Add( this.mGroupBoxConnection );
            resources.ApplyResources( this, "$this" );
            this.Name = "SoundAdapterPage";
            this.mGroupBoxConnection.ResumeLayout( false );
            this.staticGroupBoxDeviceStatus.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

        
        /// <summary>
        /// Loads the page title, subtitle and table of contents entry.
        /// </summary>
        /// <remarks>
        /// This method is not part of the designer generated code
        /// </remarks>
        private void LoadResourceStrings()
        {
            mTitle = Resource.GetString( "SoundCard.SoundAdapterPage.Audio" );
            mSubtitle = Resource.GetString( "SoundCard.SoundAdapterPage.Providesaudiovmhost" );
            mTocEntry = Resource.GetString( "SoundCard.SoundAdapterPage.Audio" );
            mSummaryOption = string.Empty;
        }

        public SoundAdapterPage()
        {
            InitializeComponent();
            LoadResourceStrings();
        }



        /// <summary>
        /// Null when the wizard's builder is not a SoundCardBuilder; BindControls checks for that.
        /// </summary>
        private SoundCardBuilder SoundCardBuilder
        {
            get { return GetDeviceBuilder() as SoundCardBuilder; }
        }

        /// <summary>
        /// Raise the <see cref="Page.Load"> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        /// <remarks>Initializes GUI components and bind GUI components to data model.</remarks>
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // DataBinding happens after initialization
            BindControls();

            // Runs after binding, so the combo box enabled state matches the radio button chosen
            // from the builder's initial choice.
            UpdateComboBoxSoundAdaptersEnabled();
        }

        /// <summary>
        /// Bind GUI components to data model.
        /// </summary>
        private void BindControls()
        {
            // Without a sound card builder, nothing is bound and the controls keep their designer
            // defaults.
            if( SoundCardBuilder != null )
            {
                // bind data to controls
                GuiMediator.Bind( SoundCardBuilder.SoundAdapters, mComboBoxSoundAdapters );

                // set properties for RadioButtons used by Enum Switch
                mRadioButtonUseDefault.Tag  = SoundCardBuilder.EnumSoundAdapter.Default; 
                // The Tag values tell the enum switch binding which state each radio button stands
                // for.
                mRadioButtonUseSpecific.Tag = SoundCardBuilder.EnumSoundAdapter.Specific;

                GuiMediator.Bind( SoundCardBuilder.EnumSoundAdapterSwitch, 
                                  new RadioButton[] { mRadioButtonUseDefault, mRadioButtonUseSpecific } );

                GuiMediator.Bind( SoundCardBuilder.ConnectAtPowerOnSwitch, mCheckBoxConnectAtPowerOn );
           }
        }



        #region IPageUI implementation

        /// <summary>
        /// Append summary of this page to a single line string.
        /// </summary>
        /// <param name="list">Text of this page is appended to ListView.</param>
        public override void AddSummaryItems( ListView list )
        {
            VpxDebug.Assert( null != list );
            // A null list adds nothing to the summary.
            if ( null != list ) {

                // summary writer responsible to add a row to list
                ISummaryWriter writer = new ListViewSummaryWriter( list );

                // add summary using device summary builder and summary writer
                DeviceSummaryBuilder builder = new SoundCardSummaryBuilder();
                builder.AttachSummaryWriter( writer );
                builder.AttachDeviceBuilder( GetDeviceBuilder() );

                builder.BuildDeviceSummary();
            }
        }

        #endregion

        /// <summary>
        /// Update mComboBoxSoundAdapters.Enabled according to radio button selection.
        /// </summary>
        private void UpdateComboBoxSoundAdaptersEnabled()
        {
            // A specific adapter can be picked only while "use specific" is checked.
            mComboBoxSoundAdapters.Enabled = mRadioButtonUseSpecific.Checked;
        }



        #region SoundAdapterPage event handlers

        /// <summary>
        /// RadioButton CheckedChanged event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mRadioButtonUseSpecific_CheckedChanged( object sender, EventArgs e )
        {
            // Only UseSpecific is hooked, which is enough because the two radio buttons are
            // exclusive and both change together.
            UpdateComboBoxSoundAdaptersEnabled();
        }

        #endregion
    }
}
