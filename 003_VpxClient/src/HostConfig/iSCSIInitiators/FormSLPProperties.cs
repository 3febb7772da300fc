/*
 * Edits the SLP discovery settings held in an iSCSI HBA DiscoveryProperties object through five
 * mutually exclusive radio buttons and an agent host text box. The caller assigns DiscoveryProps,
 * which keeps that object and copies its enabled flag, method name and host onto the controls.
 * Reading DiscoveryProps writes the current control state back into the same stored object and
 * returns it, so the setter must run before the getter. The agent text box is enabled only while
 * the agent option is checked, kept in step by a CheckedChanged handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi.Host;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class FormSLPProperties : System.Windows.Forms.Form
   {
      #region Private members

      private System.Windows.Forms.RadioButton mNoSLPRadioButton;
      private System.Windows.Forms.RadioButton mUseDHCPRadioButton;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.RadioButton mUseBroadcastRadioButton;
      private System.Windows.Forms.RadioButton mUseMulticastRadioButton;
      private System.Windows.Forms.RadioButton mUseAgentRadioButton;
      private System.Windows.Forms.TextBox mDiscoveryAgent;
      private System.Windows.Forms.Button mHelpButton;
      private System.Windows.Forms.Button mCancelButton;
      private System.Windows.Forms.Button mOKButton;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private Vmomi.Host.InternetScsiHba.DiscoveryProperties mDiscProps;

      #endregion

      #region Ctor

      public FormSLPProperties()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

         // Sets the text box state once from the designer's initial check, since the handler
         // attached below only reacts to later changes.
         EnableAgentField();

         mUseAgentRadioButton.CheckedChanged += new EventHandler(mUseAgentRadioButton_CheckedChanged);
      }
      #endregion

      #region Public accessors / Methods

      public void Init()
      {
      }

      /// <summary>
      /// Shared by the constructor and the CheckedChanged handler so the initial state and later
      /// toggles follow the same rule.
      /// </summary>
      protected void EnableAgentField()
      {
         mDiscoveryAgent.Enabled = mUseAgentRadioButton.Checked;
      }

      /// <summary>
      /// Each read overwrites fields of the object given to the setter rather than returning a
      /// fresh copy, so a caller that discards the dialog after reading has still changed that
      /// object.
      /// </summary>
      public Vmomi.Host.InternetScsiHba.DiscoveryProperties DiscoveryProps
      {
         get
         {
            InitDiscProps();
            return mDiscProps;
         }

         set
         {
            mDiscProps = value;
            InitializeForm();
         }
      }

      private void InitializeForm()
      {
         // Starting from the no-SLP option means a null object, disabled discovery, or a method
         // name matching none of the four below all leave no-SLP selected.
         mNoSLPRadioButton.Checked = true;

         if ( null != mDiscProps )
         {
            // The host is copied even when discovery is disabled, so an agent name survives a
            // round trip through the dialog.
            mDiscoveryAgent.Text = mDiscProps.SlpHost;

            if ( false == mDiscProps.SlpDiscoveryEnabled )
            {
               mNoSLPRadioButton.Checked = true;
               return;
            }

            // The stored method is a string, so it is compared against the server-side name of
            // each enum value rather than the enum itself.
            if ( mDiscProps.SlpDiscoveryMethod_ == TypeOps.ServerGivenEnumName 
               ( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpDhcp ) )
            {
               mUseDHCPRadioButton.Checked = true;
            }
            else if ( mDiscProps.SlpDiscoveryMethod_ == TypeOps.ServerGivenEnumName
                                      ( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpAgent ) )
            {
               mUseAgentRadioButton.Checked = true;
            }
            else if ( mDiscProps.SlpDiscoveryMethod_ == TypeOps.ServerGivenEnumName
                                      ( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpMulticast ) )
            {
               mUseMulticastRadioButton.Checked = true;
            }
            else if ( mDiscProps.SlpDiscoveryMethod_ == TypeOps.ServerGivenEnumName
                      ( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpBroadcast ) )
            {
               mUseBroadcastRadioButton.Checked = true;
            }
         }
      }

      private void InitDiscProps()
      {
         // Precondition: DiscoveryProps must have been assigned a non-null object first.
         VpxDebug.Assert( null != mDiscProps, "DiscoveryProperties has not been set for SLP form" );

         mDiscProps.SlpHost = mDiscoveryAgent.Text;
         // Discovery counts as enabled whenever any option other than no-SLP is checked; for
         // example, checking multicast gives true plus the multicast method name.
         mDiscProps.SlpDiscoveryEnabled = false == mNoSLPRadioButton.Checked;

         // With no-SLP checked none of these branches runs, so the method name keeps whatever
         // value the object already had.
         if ( mUseDHCPRadioButton.Checked )
         {
            mDiscProps.SlpDiscoveryMethod_ = TypeOps.ServerGivenEnumName( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpDhcp );
         }
         else if ( mUseAgentRadioButton.Checked )
         {
            mDiscProps.SlpDiscoveryMethod_ = TypeOps.ServerGivenEnumName( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpAgent );
         }
         else if ( mUseMulticastRadioButton.Checked )
         {
            mDiscProps.SlpDiscoveryMethod_ = TypeOps.ServerGivenEnumName( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpMulticast );
         }
         else if ( mUseBroadcastRadioButton.Checked )
         {
            mDiscProps.SlpDiscoveryMethod_ = TypeOps.ServerGivenEnumName( Vmomi.Host.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.slpBroadcast );
         }   
      }

      #endregion

      #region Dispose
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion


      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() 
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSLPProperties));
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mDiscoveryAgent = new System.Windows.Forms.TextBox();
         this.mUseAgentRadioButton = new System.Windows.Forms.RadioButton();
         this.mUseMulticastRadioButton = new System.Windows.Forms.RadioButton();
         this.mUseBroadcastRadioButton = new System.Windows.Forms.RadioButton();
         this.mNoSLPRadioButton = new System.Windows.Forms.RadioButton();
         this.mUseDHCPRadioButton = new System.Windows.Forms.RadioButton();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.mCancelButton = new System.Windows.Forms.Button();
         this.mOKButton = new System.Windows.Forms.Button();
         this.panelEx1.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelEx1
         // 
         this.panelEx1.AccessibleDescription = resources.GetString("panelEx1.AccessibleDescription");
         this.panelEx1.AccessibleName = resources.GetString("panelEx1.AccessibleName");
         this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEx1.Anchor")));
         this.panelEx1.AutoScroll = ((bool)(resources.GetObject("panelEx1.AutoScroll")));
         this.panelEx1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMargin")));
         this.panelEx1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMinSize")));
         this.panelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.BackgroundImage")));
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.groupBox1);
         this.panelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEx1.Dock")));
         this.panelEx1.Enabled = ((bool)(resources.GetObject("panelEx1.Enabled")));
         this.panelEx1.Font = ((System.Drawing.Font)(resources.GetObject("panelEx1.Font")));
         this.panelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEx1.ImeMode")));
         this.panelEx1.Location = ((System.Drawing.Point)(resources.GetObject("panelEx1.Location")));
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEx1.RightToLeft")));
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         this.panelEx1.Size = ((System.Drawing.Size)(resources.GetObject("panelEx1.Size")));
         this.panelEx1.TabIndex = ((int)(resources.GetObject("panelEx1.TabIndex")));
         this.panelEx1.Text = resources.GetString("panelEx1.Text");
         this.panelEx1.Visible = ((bool)(resources.GetObject("panelEx1.Visible")));
         // 
         // groupBox1
         // 
         this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
         this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
         this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
         this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
         this.groupBox1.Controls.Add(this.mDiscoveryAgent);
         this.groupBox1.Controls.Add(this.mUseAgentRadioButton);
         this.groupBox1.Controls.Add(this.mUseMulticastRadioButton);
         this.groupBox1.Controls.Add(this.mUseBroadcastRadioButton);
         this.groupBox1.Controls.Add(this.mNoSLPRadioButton);
         this.groupBox1.Controls.Add(this.mUseDHCPRadioButton);
         this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
         this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
         this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
         this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
         this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
         this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
         this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = resources.GetString("groupBox1.Text");
         this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
         // 
         // mDiscoveryAgent
         // 
         this.mDiscoveryAgent.AccessibleDescription = resources.GetString("mDiscoveryAgent.AccessibleDescription");
         this.mDiscoveryAgent.AccessibleName = resources.GetString("mDiscoveryAgent.AccessibleName");
         this.mDiscoveryAgent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDiscoveryAgent.Anchor")));
         this.mDiscoveryAgent.AutoSize = ((bool)(resources.GetObject("mDiscoveryAgent.AutoSize")));
         this.mDiscoveryAgent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDiscoveryAgent.BackgroundImage")));
         this.mDiscoveryAgent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDiscoveryAgent.Dock")));
         this.mDiscoveryAgent.Enabled = ((bool)(resources.GetObject("mDiscoveryAgent.Enabled")));
         this.mDiscoveryAgent.Font = ((System.Drawing.Font)(resources.GetObject("mDiscoveryAgent.Font")));
         this.mDiscoveryAgent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDiscoveryAgent.ImeMode")));
         this.mDiscoveryAgent.Location = ((System.Drawing.Point)(resources.GetObject("mDiscoveryAgent.Location")));
         this.mDiscoveryAgent.MaxLength = ((int)(resources.GetObject("mDiscoveryAgent.MaxLength")));
         this.mDiscoveryAgent.Multiline = ((bool)(resources.GetObject("mDiscoveryAgent.Multiline")));
         this.mDiscoveryAgent.Name = "mDiscoveryAgent";
         this.mDiscoveryAgent.PasswordChar = ((char)(resources.GetObject("mDiscoveryAgent.PasswordChar")));
         this.mDiscoveryAgent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDiscoveryAgent.RightToLeft")));
         this.mDiscoveryAgent.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mDiscoveryAgent.ScrollBars")));
         this.mDiscoveryAgent.Size = ((System.Drawing.Size)(resources.GetObject("mDiscoveryAgent.Size")));
         this.mDiscoveryAgent.TabIndex = ((int)(resources.GetObject("mDiscoveryAgent.TabIndex")));
         this.mDiscoveryAgent.Text = resources.GetString("mDiscoveryAgent.Text");
         this.mDiscoveryAgent.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mDiscoveryAgent.TextAlign")));
         this.mDiscoveryAgent.Visible = ((bool)(resources.GetObject("mDiscoveryAgent.Visible")));
         this.mDiscoveryAgent.WordWrap = ((bool)(resources.GetObject("mDiscoveryAgent.WordWrap")));
         // 
         // mUseAgentRadioButton
         // 
         this.mUseAgentRadioButton.AccessibleDescription = resources.GetString("mUseAgentRadioButton.AccessibleDescription");
         this.mUseAgentRadioButton.AccessibleName = resources.GetString("mUseAgentRadioButton.AccessibleName");
         this.mUseAgentRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseAgentRadioButton.Anchor")));
         this.mUseAgentRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseAgentRadioButton.Appearance")));
         this.mUseAgentRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseAgentRadioButton.BackgroundImage")));
         this.mUseAgentRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseAgentRadioButton.CheckAlign")));
         this.mUseAgentRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseAgentRadioButton.Dock")));
         this.mUseAgentRadioButton.Enabled = ((bool)(resources.GetObject("mUseAgentRadioButton.Enabled")));
         this.mUseAgentRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseAgentRadioButton.FlatStyle")));
         this.mUseAgentRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mUseAgentRadioButton.Font")));
         this.mUseAgentRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mUseAgentRadioButton.Image")));
         this.mUseAgentRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseAgentRadioButton.ImageAlign")));
         this.mUseAgentRadioButton.ImageIndex = ((int)(resources.GetObject("mUseAgentRadioButton.ImageIndex")));
         this.mUseAgentRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseAgentRadioButton.ImeMode")));
         this.mUseAgentRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mUseAgentRadioButton.Location")));
         this.mUseAgentRadioButton.Name = "mUseAgentRadioButton";
         this.mUseAgentRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseAgentRadioButton.RightToLeft")));
         this.mUseAgentRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mUseAgentRadioButton.Size")));
         this.mUseAgentRadioButton.TabIndex = ((int)(resources.GetObject("mUseAgentRadioButton.TabIndex")));
         this.mUseAgentRadioButton.Text = resources.GetString("mUseAgentRadioButton.Text");
         this.mUseAgentRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseAgentRadioButton.TextAlign")));
         this.mUseAgentRadioButton.Visible = ((bool)(resources.GetObject("mUseAgentRadioButton.Visible")));
         // 
         // mUseMulticastRadioButton
         // 
         this.mUseMulticastRadioButton.AccessibleDescription = resources.GetString("mUseMulticastRadioButton.AccessibleDescription");
         this.mUseMulticastRadioButton.AccessibleName = resources.GetString("mUseMulticastRadioButton.AccessibleName");
         this.mUseMulticastRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseMulticastRadioButton.Anchor")));
         this.mUseMulticastRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseMulticastRadioButton.Appearance")));
         this.mUseMulticastRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseMulticastRadioButton.BackgroundImage")));
         this.mUseMulticastRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseMulticastRadioButton.CheckAlign")));
         this.mUseMulticastRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseMulticastRadioButton.Dock")));
         this.mUseMulticastRadioButton.Enabled = ((bool)(resources.GetObject("mUseMulticastRadioButton.Enabled")));
         this.mUseMulticastRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseMulticastRadioButton.FlatStyle")));
         this.mUseMulticastRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mUseMulticastRadioButton.Font")));
         this.mUseMulticastRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mUseMulticastRadioButton.Image")));
         this.mUseMulticastRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseMulticastRadioButton.ImageAlign")));
         this.mUseMulticastRadioButton.ImageIndex = ((int)(resources.GetObject("mUseMulticastRadioButton.ImageIndex")));
         this.mUseMulticastRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseMulticastRadioButton.ImeMode")));
         this.mUseMulticastRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mUseMulticastRadioButton.Location")));
         this.mUseMulticastRadioButton.Name = "mUseMulticastRadioButton";
         this.mUseMulticastRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseMulticastRadioButton.RightToLeft")));
         this.mUseMulticastRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mUseMulticastRadioButton.Size")));
         this.mUseMulticastRadioButton.TabIndex = ((int)(resources.GetObject("mUseMulticastRadioButton.TabIndex")));
         this.mUseMulticastRadioButton.Text = resources.GetString("mUseMulticastRadioButton.Text");
         this.mUseMulticastRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseMulticastRadioButton.TextAlign")));
         this.mUseMulticastRadioButton.Visible = ((bool)(resources.GetObject("mUseMulticastRadioButton.Visible")));
         // 
         // mUseBroadcastRadioButton
         // 
         this.mUseBroadcastRadioButton.AccessibleDescription = resources.GetString("mUseBroadcastRadioButton.AccessibleDescription");
         this.mUseBroadcastRadioButton.AccessibleName = resources.GetString("mUseBroadcastRadioButton.AccessibleName");
         this.mUseBroadcastRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseBroadcastRadioButton.Anchor")));
         this.mUseBroadcastRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseBroadcastRadioButton.Appearance")));
         this.mUseBroadcastRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseBroadcastRadioButton.BackgroundImage")));
         this.mUseBroadcastRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseBroadcastRadioButton.CheckAlign")));
         this.mUseBroadcastRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseBroadcastRadioButton.Dock")));
         this.mUseBroadcastRadioButton.Enabled = ((bool)(resources.GetObject("mUseBroadcastRadioButton.Enabled")));
         this.mUseBroadcastRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseBroadcastRadioButton.FlatStyle")));
         this.mUseBroadcastRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mUseBroadcastRadioButton.Font")));
         this.mUseBroadcastRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mUseBroadcastRadioButton.Image")));
         this.mUseBroadcastRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseBroadcastRadioButton.ImageAlign")));
         this.mUseBroadcastRadioButton.ImageIndex = ((int)(resources.GetObject("mUseBroadcastRadioButton.ImageIndex")));
         this.mUseBroadcastRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseBroadcastRadioButton.ImeMode")));
         this.mUseBroadcastRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mUseBroadcastRadioButton.Location")));
         this.mUseBroadcastRadioButton.Name = "mUseBroadcastRadioButton";
         this.mUseBroadcastRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseBroadcastRadioButton.RightToLeft")));
         this.mUseBroadcastRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mUseBroadcastRadioButton.Size")));
         this.mUseBroadcastRadioButton.TabIndex = ((int)(resources.GetObject("mUseBroadcastRadioButton.TabIndex")));
         this.mUseBroadcastRadioButton.Text = resources.GetString("mUseBroadcastRadioButton.Text");
         this.mUseBroadcastRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseBroadcastRadioButton.TextAlign")));
         this.mUseBroadcastRadioButton.Visible = ((bool)(resources.GetObject("mUseBroadcastRadioButton.Visible")));
         // 
         // mNoSLPRadioButton
         // 
         this.mNoSLPRadioButton.AccessibleDescription = resources.GetString("mNoSLPRadioButton.AccessibleDescription");
         this.mNoSLPRadioButton.AccessibleName = resources.GetString("mNoSLPRadioButton.AccessibleName");
         this.mNoSLPRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNoSLPRadioButton.Anchor")));
         this.mNoSLPRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mNoSLPRadioButton.Appearance")));
         this.mNoSLPRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNoSLPRadioButton.BackgroundImage")));
         this.mNoSLPRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoSLPRadioButton.CheckAlign")));
         this.mNoSLPRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNoSLPRadioButton.Dock")));
         this.mNoSLPRadioButton.Enabled = ((bool)(resources.GetObject("mNoSLPRadioButton.Enabled")));
         this.mNoSLPRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mNoSLPRadioButton.FlatStyle")));
         this.mNoSLPRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mNoSLPRadioButton.Font")));
         this.mNoSLPRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mNoSLPRadioButton.Image")));
         this.mNoSLPRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoSLPRadioButton.ImageAlign")));
         this.mNoSLPRadioButton.ImageIndex = ((int)(resources.GetObject("mNoSLPRadioButton.ImageIndex")));
         this.mNoSLPRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNoSLPRadioButton.ImeMode")));
         this.mNoSLPRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mNoSLPRadioButton.Location")));
         this.mNoSLPRadioButton.Name = "mNoSLPRadioButton";
         this.mNoSLPRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNoSLPRadioButton.RightToLeft")));
         this.mNoSLPRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mNoSLPRadioButton.Size")));
         this.mNoSLPRadioButton.TabIndex = ((int)(resources.GetObject("mNoSLPRadioButton.TabIndex")));
         this.mNoSLPRadioButton.Text = resources.GetString("mNoSLPRadioButton.Text");
         this.mNoSLPRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoSLPRadioButton.TextAlign")));
         this.mNoSLPRadioButton.Visible = ((bool)(resources.GetObject("mNoSLPRadioButton.Visible")));
         // 
         // mUseDHCPRadioButton
         // 
         this.mUseDHCPRadioButton.AccessibleDescription = resources.GetString("mUseDHCPRadioButton.AccessibleDescription");
         this.mUseDHCPRadioButton.AccessibleName = resources.GetString("mUseDHCPRadioButton.AccessibleName");
         this.mUseDHCPRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseDHCPRadioButton.Anchor")));
         this.mUseDHCPRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseDHCPRadioButton.Appearance")));
         this.mUseDHCPRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseDHCPRadioButton.BackgroundImage")));
         this.mUseDHCPRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDHCPRadioButton.CheckAlign")));
         this.mUseDHCPRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseDHCPRadioButton.Dock")));
         this.mUseDHCPRadioButton.Enabled = ((bool)(resources.GetObject("mUseDHCPRadioButton.Enabled")));
         this.mUseDHCPRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseDHCPRadioButton.FlatStyle")));
         this.mUseDHCPRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mUseDHCPRadioButton.Font")));
         this.mUseDHCPRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mUseDHCPRadioButton.Image")));
         this.mUseDHCPRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDHCPRadioButton.ImageAlign")));
         this.mUseDHCPRadioButton.ImageIndex = ((int)(resources.GetObject("mUseDHCPRadioButton.ImageIndex")));
         this.mUseDHCPRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseDHCPRadioButton.ImeMode")));
         this.mUseDHCPRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mUseDHCPRadioButton.Location")));
         this.mUseDHCPRadioButton.Name = "mUseDHCPRadioButton";
         this.mUseDHCPRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseDHCPRadioButton.RightToLeft")));
         this.mUseDHCPRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mUseDHCPRadioButton.Size")));
         this.mUseDHCPRadioButton.TabIndex = ((int)(resources.GetObject("mUseDHCPRadioButton.TabIndex")));
         this.mUseDHCPRadioButton.Text = resources.GetString("mUseDHCPRadioButton.Text");
         this.mUseDHCPRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDHCPRadioButton.TextAlign")));
         this.mUseDHCPRadioButton.Visible = ((bool)(resources.GetObject("mUseDHCPRadioButton.Visible")));
         // 
         // mHelpButton
         // 
         this.mHelpButton.AccessibleDescription = resources.GetString("mHelpButton.AccessibleDescription");
         this.mHelpButton.AccessibleName = resources.GetString("mHelpButton.AccessibleName");
         this.mHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mHelpButton.Anchor")));
         this.mHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mHelpButton.BackgroundImage")));
         this.mHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mHelpButton.Dock")));
         this.mHelpButton.Enabled = ((bool)(resources.GetObject("mHelpButton.Enabled")));
         this.mHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mHelpButton.FlatStyle")));
         this.mHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("mHelpButton.Font")));
         this.mHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("mHelpButton.Image")));
         this.mHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.ImageAlign")));
         this.mHelpButton.ImageIndex = ((int)(resources.GetObject("mHelpButton.ImageIndex")));
         this.mHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mHelpButton.ImeMode")));
         this.mHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("mHelpButton.Location")));
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mHelpButton.RightToLeft")));
         this.mHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("mHelpButton.Size")));
         this.mHelpButton.TabIndex = ((int)(resources.GetObject("mHelpButton.TabIndex")));
         this.mHelpButton.Text = resources.GetString("mHelpButton.Text");
         this.mHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.TextAlign")));
         this.mHelpButton.Visible = ((bool)(resources.GetObject("mHelpButton.Visible")));
         // 
         // mCancelButton
         // 
         this.mCancelButton.AccessibleDescription = resources.GetString("mCancelButton.AccessibleDescription");
         this.mCancelButton.AccessibleName = resources.GetString("mCancelButton.AccessibleName");
         this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCancelButton.Anchor")));
         this.mCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.BackgroundImage")));
         this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCancelButton.Dock")));
         this.mCancelButton.Enabled = ((bool)(resources.GetObject("mCancelButton.Enabled")));
         this.mCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCancelButton.FlatStyle")));
         this.mCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("mCancelButton.Font")));
         this.mCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("mCancelButton.Image")));
         this.mCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCancelButton.ImageAlign")));
         this.mCancelButton.ImageIndex = ((int)(resources.GetObject("mCancelButton.ImageIndex")));
         this.mCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCancelButton.ImeMode")));
         this.mCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("mCancelButton.Location")));
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCancelButton.RightToLeft")));
         this.mCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("mCancelButton.Size")));
         this.mCancelButton.TabIndex = ((int)(resources.GetObject("mCancelButton.TabIndex")));
         this.mCancelButton.Text = resources.GetString("mCancelButton.Text");
         this.mCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCancelButton.TextAlign")));
         this.mCancelButton.Visible = ((bool)(resources.GetObject("mCancelButton.Visible")));
         // 
         // mOKButton
         // 
         this.mOKButton.AccessibleDescription = resources.GetString("mOKButton.AccessibleDescription");
         this.mOKButton.AccessibleName = resources.GetString("mOKButton.AccessibleName");
         this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mOKButton.Anchor")));
         this.mOKButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.BackgroundImage")));
         this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mOKButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mOKButton.Dock")));
         this.mOKButton.Enabled = ((bool)(resources.GetObject("mOKButton.Enabled")));
         this.mOKButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mOKButton.FlatStyle")));
         this.mOKButton.Font = ((System.Drawing.Font)(resources.GetObject("mOKButton.Font")));
         this.mOKButton.Image = ((System.Drawing.Image)(resources.GetObject("mOKButton.Image")));
         this.mOKButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mOKButton.ImageAlign")));
         this.mOKButton.ImageIndex = ((int)(resources.GetObject("mOKButton.ImageIndex")));
         this.mOKButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mOKButton.ImeMode")));
         this.mOKButton.Location = ((System.Drawing.Point)(resources.GetObject("mOKButton.Location")));
         this.mOKButton.Name = "mOKButton";
         this.mOKButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mOKButton.RightToLeft")));
         this.mOKButton.Size = ((System.Drawing.Size)(resources.GetObject("mOKButton.Size")));
         this.mOKButton.TabIndex = ((int)(resources.GetObject("mOKButton.TabIndex")));
         this.mOKButton.Text = resources.GetString("mOKButton.Text");
         this.mOKButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mOKButton.TextAlign")));
         this.mOKButton.Visible = ((bool)(resources.GetObject("mOKButton.Visible")));
         // 
         // FormSLPProperties
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.mOKButton);
         this.Controls.Add(this.mCancelButton);
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.panelEx1);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "FormSLPProperties";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.panelEx1.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// CheckedChanged fires on both checking and unchecking, so choosing any other option also
      /// disables the agent text box.
      /// </summary>
      private void mUseAgentRadioButton_CheckedChanged(object sender, EventArgs e)
      {
         EnableAgentField();
      }

   }
}
