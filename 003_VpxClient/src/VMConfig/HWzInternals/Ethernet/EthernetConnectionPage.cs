/*
 * A hardware wizard page for one virtual Ethernet adapter. The user picks an adapter type, chooses
 * between a named network and a legacy network (each with its own drop-down list), and sets
 * whether the device connects at power on. Once the page loads, its controls are bound to the
 * device builder returned by GetDeviceBuilder, and only then are the change handlers attached.
 * Each change to a network radio button or list recomputes SelectionValid, which drives both the
 * Next button and ValidateData. AddSummaryItems hands the same builder to EthernetSummaryBuilder
 * to fill the wizard's summary list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.ControlBinding;


namespace VpxClient.VMConfig.HWzInternals.Ethernet 
{
   /// <summary>
   /// ethernet wizard page for VM Configuration wizards
   /// </summary>
   internal class EthernetConnectionPage : HWzBasePage
   {
      #region Member Variables
      private System.Windows.Forms.ComboBox mComboBoxNetworks;
      private System.Windows.Forms.GroupBox staticGroupBoxDeviceStatus;
      private System.Windows.Forms.CheckBox mCheckBoxConnectAtPowerOn;
      private System.Windows.Forms.GroupBox staticGroupBoxNetworkConnections;
      private System.Windows.Forms.GroupBox staticGroupBoxAdapterType;
      private System.Windows.Forms.RadioButton mRadioButtonType1;
      private System.Windows.Forms.RadioButton mRadioButtonType2;
      private System.Windows.Forms.RadioButton radioButton2;
      private System.Windows.Forms.ComboBox comboBox1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ComboBox mComboBoxLegacyNetworks;
      private System.Windows.Forms.RadioButton mRadioButtonLegacyNetworks;
      private System.Windows.Forms.RadioButton mRadioButtonNamedNetworks;
      private System.Windows.Forms.RadioButton mRadioButtonType3;
      private System.Windows.Forms.LinkLabel linkAdapter;
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// These binders live as long as the page; BindGuiMediator uses them to connect the power-on
      /// checkbox and the named-network list to the builder.
      /// </summary>
      private ICheckBoxBinder mConnectAtPowerOnBinder = new CheckBoxBinder();
      private IComboBoxBinder mNetworkConnectionsBinder = new ComboBoxBinder();
      #endregion // Member Variables

      #region Construction

      public EthernetConnectionPage()
      {
         InitializeComponent();
         LoadStrings();
         mPageContextID = 1160;
      }
      public EthernetConnectionPage(TocWizard myBoss) : 
         base(myBoss) 
      { 
         InitializeComponent(); 
         LoadStrings(); 
         mPageContextID = 1160;
      }

      /// <summary>
      /// The cast throws InvalidCastException if the wizard's current device builder is not a
      /// VirtualEthernetBuilder, and every binding and validation step on this page goes through
      /// it.
      /// </summary>
      private VirtualEthernetBuilder Ethernet
      {  // Convenient shortcut
         get { return (VirtualEthernetBuilder)this.GetDeviceBuilder(); }
      }
      #endregion // Construction
    
      #region Overrides
      /// <summary>
      /// The handlers are attached after BindGuiMediator, so setting initial values during binding
      /// does not run them; OnActivate sets the Next button's state instead.
      /// </summary>
      protected override void OnLoad(EventArgs e) {
         base.OnLoad(e);
         BindGuiMediator();
         mComboBoxLegacyNetworks.SelectedIndexChanged += new EventHandler(mComboBoxLegacyNetworks_SelectedIndexChanged);
         mRadioButtonLegacyNetworks.CheckedChanged += new EventHandler(mRadioButtonLegacyNetworks_CheckedChanged);
         mRadioButtonNamedNetworks.CheckedChanged += new EventHandler(mRadioButtonNamedNetworks_CheckedChanged);
         mComboBoxNetworks.SelectedIndexChanged += new EventHandler(mComboBoxNetworks_SelectedIndexChanged);
      }
      private void BindGuiMediator() {
         // two way bind the checkbox
         mConnectAtPowerOnBinder.Bind(this.Ethernet.ConnectAtPowerOnSwitch, 
                                      this.mCheckBoxConnectAtPowerOn);
 
         // bind the combobox
         mNetworkConnectionsBinder.Bind(mComboBoxNetworks, 
                                              this.Ethernet.GetNetworkConnections());
         this.GuiMediator.Bind(this.Ethernet.GetLegacyNetworkConnections(), 
                               this.mComboBoxLegacyNetworks);

         // two-way bind the radio buttons to the list of adapter types
         this.Ethernet.SetupAdapterButtons( new RadioButton[] { mRadioButtonType1, 
                                                                mRadioButtonType2,
                                                                mRadioButtonType3 }, 
                                            this.GuiMediator);

          // Each network radio button is tagged with the network type it stands for, and the tags
          // are set before the Bind call below that receives these buttons.
          mRadioButtonNamedNetworks.Tag = VirtualEthernetBuilder.NetworkTypeEnum.Named;
          mRadioButtonLegacyNetworks.Tag = VirtualEthernetBuilder.NetworkTypeEnum.Legacy;
         // set up the network radio buttons
         this.GuiMediator.Bind(this.Ethernet.NetworkTypeSwitch, 
                               new RadioButton[] { mRadioButtonNamedNetworks, 
                                                   mRadioButtonLegacyNetworks});
         // Only the list that matches the builder's current network type starts enabled; if the
         // type is neither Named nor Legacy, both lists start disabled.
         this.mComboBoxNetworks.Enabled = VirtualEthernetBuilder.NetworkTypeEnum.Named == Ethernet.NetworkType;
         this.mComboBoxLegacyNetworks.Enabled = VirtualEthernetBuilder.NetworkTypeEnum.Legacy == Ethernet.NetworkType;
         // Without legacy support, the legacy radio button and list are disabled, overriding the
         // enabling done just above.
         if (!this.Ethernet.HasLegacyNetworkSupport()) {
            UpdateLegacyNetworkControls();
         }
      }
      private void UpdateLegacyNetworkControls() {
         mRadioButtonLegacyNetworks.Enabled = false;
         mComboBoxLegacyNetworks.Enabled = false;

       }
      private void LoadStrings() 
      {
         mTitle = Resource.GetString("HWz.EthernetConnectionPage.Title");
         mSubtitle = Resource.GetString("HWz.EthernetConnectionPage.SubTitle");
         mTocEntry = Resource.GetString("HWz.EthernetConnectionPage.TocEntry");
         // The link covers exactly the text substituted for {0}. For example, with the format "See
         // {0} now" and the substituted text "article", the start is 4 and the length is 7, so
         // only "article" in "See article now" is clickable.
         linkAdapter.LinkArea = new LinkArea(Resource.GetString("HWz.EthernetConnectionPage.NetworkPerf").IndexOf( "{0}" ), Resource.GetString("HWz.EthernetConnectionPage.VMwareKB").Length);
         linkAdapter.Text = string.Format(Resource.GetString("HWz.EthernetConnectionPage.NetworkPerf"), Resource.GetString("HWz.EthernetConnectionPage.VMwareKB"));
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         // Only the designer's component container is disposed here; the binders are not.
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// This method is required for Windows Forms designer support.
      /// Do not change the method contents inside the source code editor. The Forms designer might
      /// not be able to load this method if it was changed manually.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetConnectionPage));
         this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
         this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
         this.staticGroupBoxNetworkConnections = new System.Windows.Forms.GroupBox();
         this.label1 = new System.Windows.Forms.Label();
         this.mComboBoxLegacyNetworks = new System.Windows.Forms.ComboBox();
         this.mRadioButtonLegacyNetworks = new System.Windows.Forms.RadioButton();
         this.mRadioButtonNamedNetworks = new System.Windows.Forms.RadioButton();
         this.mComboBoxNetworks = new System.Windows.Forms.ComboBox();
         this.comboBox1 = new System.Windows.Forms.ComboBox();
         this.radioButton2 = new System.Windows.Forms.RadioButton();
         this.staticGroupBoxAdapterType = new System.Windows.Forms.GroupBox();
         this.linkAdapter = new System.Windows.Forms.LinkLabel();
         this.mRadioButtonType3 = new System.Windows.Forms.RadioButton();
         this.mRadioButtonType2 = new System.Windows.Forms.RadioButton();
         this.mRadioButtonType1 = new System.Windows.Forms.RadioButton();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.staticGroupBoxNetworkConnections.SuspendLayout();
         this.staticGroupBoxAdapterType.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxDeviceStatus
         // 
         this.staticGroupBoxDeviceStatus.Controls.Add(this.mCheckBoxConnectAtPowerOn);
         resources.ApplyResources(this.staticGroupBoxDeviceStatus, "staticGroupBoxDeviceStatus");
         this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
         this.staticGroupBoxDeviceStatus.TabStop = false;
         // 
         // mCheckBoxConnectAtPowerOn
         // 
         resources.ApplyResources(this.mCheckBoxConnectAtPowerOn, "mCheckBoxConnectAtPowerOn");
         this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
         // 
         // staticGroupBoxNetworkConnections
         // 
         this.staticGroupBoxNetworkConnections.Controls.Add(this.label1);
         this.staticGroupBoxNetworkConnections.Controls.Add(this.mComboBoxLegacyNetworks);
         this.staticGroupBoxNetworkConnections.Controls.Add(this.mRadioButtonLegacyNetworks);
         this.staticGroupBoxNetworkConnections.Controls.Add(this.mRadioButtonNamedNetworks);
         this.staticGroupBoxNetworkConnections.Controls.Add(this.mComboBoxNetworks);
         resources.ApplyResources(this.staticGroupBoxNetworkConnections, "staticGroupBoxNetworkConnections");
         this.staticGroupBoxNetworkConnections.Name = "staticGroupBoxNetworkConnections";
         this.staticGroupBoxNetworkConnections.TabStop = false;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mComboBoxLegacyNetworks
         // 
         this.mComboBoxLegacyNetworks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mComboBoxLegacyNetworks, "mComboBoxLegacyNetworks");
         this.mComboBoxLegacyNetworks.Name = "mComboBoxLegacyNetworks";
         // 
         // mRadioButtonLegacyNetworks
         // 
         resources.ApplyResources(this.mRadioButtonLegacyNetworks, "mRadioButtonLegacyNetworks");
         this.mRadioButtonLegacyNetworks.Name = "mRadioButtonLegacyNetworks";
         // 
         // mRadioButtonNamedNetworks
         // 
         resources.ApplyResources(this.mRadioButtonNamedNetworks, "mRadioButtonNamedNetworks");
         this.mRadioButtonNamedNetworks.Name = "mRadioButtonNamedNetworks";
         // 
         // mComboBoxNetworks
         // 
         this.mComboBoxNetworks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mComboBoxNetworks, "mComboBoxNetworks");
         this.mComboBoxNetworks.Name = "mComboBoxNetworks";
         // 
         // comboBox1
         // 
         resources.ApplyResources(this.comboBox1, "comboBox1");
         this.comboBox1.Name = "comboBox1";
         // 
         // radioButton2
         // 
         resources.ApplyResources(this.radioButton2, "radioButton2");
         this.radioButton2.Name = "radioButton2";
         // 
         // staticGroupBoxAdapterType
         // 
         this.staticGroupBoxAdapterType.Controls.Add(this.linkAdapter);
         this.staticGroupBoxAdapterType.Controls.Add(this.mRadioButtonType3);
         this.staticGroupBoxAdapterType.Controls.Add(this.mRadioButtonType2);
         this.staticGroupBoxAdapterType.Controls.Add(this.mRadioButtonType1);
         resources.ApplyResources(this.staticGroupBoxAdapterType, "staticGroupBoxAdapterType");
         this.staticGroupBoxAdapterType.Name = "staticGroupBoxAdapterType";
         this.staticGroupBoxAdapterType.TabStop = false;
         // 
         // linkAdapter
         // 
         resources.ApplyResources(this.linkAdapter, "linkAdapter");
         this.linkAdapter.Name = "linkAdapter";
         this.linkAdapter.TabStop = true;
         this.linkAdapter.UseCompatibleTextRendering = true;
         this.linkAdapter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnKBLinkClicked);
         // 
         // mRadioButtonType3
         // 
         resources.ApplyResources(this.mRadioButtonType3, "mRadioButtonType3");
         this.mRadioButtonType3.Name = "mRadioButtonType3";
         // 
         // mRadioButtonType2
         // 
         resources.ApplyResources(this.mRadioButtonType2, "mRadioButtonType2");
         this.mRadioButtonType2.Name = "mRadioButtonType2";
         // 
         // mRadioButtonType1
         // 
         resources.ApplyResources(this.mRadioButtonType1, "mRadioButtonType1");
         this.mRadioButtonType1.Name = "mRadioButtonType1";
         // 
         // EthernetConnectionPage
         // 
         this.Controls.Add(this.staticGroupBoxAdapterType);
         this.Controls.Add(this.staticGroupBoxDeviceStatus);
         this.Controls.Add(this.staticGroupBoxNetworkConnections);
         resources.ApplyResources(this, "$this");
         this.Name = "EthernetConnectionPage";
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.staticGroupBoxNetworkConnections.ResumeLayout(false);
         this.staticGroupBoxAdapterType.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      public override PageValidationResult ValidateData()
      {
         return (SelectionValid() ? PageValidationResult.Valid : PageValidationResult.Invalid );
      }
      
      /// <summary>
      /// The result is true only when the list for the current network type has a selected item. An
      /// empty selection, or any network type other than Named or Legacy, gives false.
      /// </summary>
      private bool SelectionValid() {
         bool ret = false;
         if (VirtualEthernetBuilder.NetworkTypeEnum.Named == Ethernet.NetworkType) {
            ret = (null == Ethernet.GetNetworkConnections().SelectedItem) ? false : true;
         } else if (VirtualEthernetBuilder.NetworkTypeEnum.Legacy == Ethernet.NetworkType) {
            ret = (null == Ethernet.GetLegacyNetworkConnections().SelectedItem) ? false : true;
         }
         return ret;
      }

      public override void OnBack() 
      {
         base.OnBack();
      }
      public override void OnDevalidate() 
      {
         base.OnDevalidate();
      }
      /// <summary>
      /// The Next button is refreshed on every activation, because selections may have changed
      /// while another page was shown.
      /// </summary>
      public override void OnActivate() 
      {
         EnableNextPageButton( SelectionValid() );
         base.OnActivate();
      }

      /// <summary>
      /// A null list is asserted and then skipped, so nothing is added.
      /// </summary>
      public override void AddSummaryItems(ListView list) 
      {
         VpxDebug.Assert(null != list);
         if (null != list) {
            ISummaryWriter summaryWriter = new ListViewSummaryWriter(list);
            DeviceSummaryBuilder deviceSummaryBuilder = new EthernetSummaryBuilder();
            // The writer and the device builder must both be attached before BuildDeviceSummary
            // reads them.
            deviceSummaryBuilder.AttachSummaryWriter(summaryWriter);
            deviceSummaryBuilder.AttachDeviceBuilder(Ethernet);
            deviceSummaryBuilder.BuildDeviceSummary();
         }
      }
      #endregion

      /// <summary>
      /// Switching radio buttons raises CheckedChanged on both buttons, so each handler only
      /// updates its own list and then recomputes the Next button.
      /// </summary>
      private void mRadioButtonNamedNetworks_CheckedChanged(object sender, EventArgs e) {
         mComboBoxNetworks.Enabled = (mRadioButtonNamedNetworks.Checked);
         EnableNextPageButton( SelectionValid() );
      }

      private void mRadioButtonLegacyNetworks_CheckedChanged(object sender, EventArgs e) {
         mComboBoxLegacyNetworks.Enabled = (mRadioButtonLegacyNetworks.Checked);
         EnableNextPageButton( SelectionValid() );
      }

      private void mComboBoxNetworks_SelectedIndexChanged( object sender, EventArgs e ) {
         EnableNextPageButton( SelectionValid() );
      }

      private void mComboBoxLegacyNetworks_SelectedIndexChanged( object sender, EventArgs e ) {
         EnableNextPageButton( SelectionValid() );
      }

      /// <summary>
      /// Opens a fixed knowledge-base address with the system's default handler through
      /// Process.Start.
      /// </summary>
      private void OnKBLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
         System.Diagnostics.Process.Start("http://kb.example/kb/1001805");
      }
   }
}
