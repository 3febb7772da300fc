/*
 * Shows the CHAP authentication state of an iSCSI HBA and lets the user change it. Assigning
 * iSCSIHba fills the CHAP name label and enables the configure button only when the HBA reports
 * CHAP as settable. A click opens a CHAP dialog on a copy of the current settings. If the user
 * confirms changed values, the update is sent through StorageSystem, and WaitHandler is switched
 * on. OnAuthPropsChangeCompleted then reports any error or marks that a rescan is needed, and
 * switches wait mode off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vmomi.Host;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VirtualInfrastructure;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class PageiScsiAuthentication : UserControl
   {
      #region Fields

      private System.Windows.Forms.Label staticCHAPHeader;
      private System.Windows.Forms.Label staticDefaultCredDesc;
      private System.Windows.Forms.Button mAuthCfgButton;
      /// <summary>
      /// Assign through iSCSIHba rather than directly, so the page is refreshed.
      /// </summary>
      private InternetScsiHba miScsiHba;
      private StorageSystem mStorageSystem;
      /// <summary>
      /// Optional callback: it receives true once an update has been issued and false when that
      /// update completes; every call is null-checked.
      /// </summary>
      public FormiScsiInitiatorProps.SetWaitModeHandler WaitHandler;
      private System.Windows.Forms.Label staticCHAPName;
      private LabelEx mCHAPName;
      /// <summary>
      /// Set only after an update succeeds; nothing in this class clears it.
      /// </summary>
      private bool mRescanRequired;
      private System.ComponentModel.Container components = null;

      #endregion

       #region Constructor
      public PageiScsiAuthentication()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         mAuthCfgButton.Click += new EventHandler(mAuthCfgButton_Click);
      }

      #endregion
      #region Public Properties
      public InternetScsiHba iSCSIHba
      {
         get
         {
            return miScsiHba;
         }
         set
         {
            miScsiHba = value;

            // Refreshes the label and button for the new HBA; a null HBA leaves the label at "not
            // specified" and the button disabled.
            InitializePage();
         }
      }

      public StorageSystem StorageSystem
      {
         get
         {
            return mStorageSystem;
         }
         set
         {
            mStorageSystem = value;
         }
      }

      public bool RescanRequired
      {
         get
         {
            return mRescanRequired;
         }
      }

      #endregion
      #region Private Properties

      private void InitializePage()
      {
         bool hasHBA = (null != miScsiHba);

         // The label is reset first, so it keeps this text when there is no HBA or CHAP is
         // disabled.
         this.mCHAPName.Text = Resource.GetString("iSCSIInitiators.PageiScsiAuthentication.NotSpecified");

         this.mAuthCfgButton.Enabled = hasHBA;

         if (hasHBA)
         {
            // Get the authentication settings.
            InternetScsiHba.AuthenticationProperties authProps  = miScsiHba.AuthenticationProperties_;
            InternetScsiHba.AuthenticationCapabilities authCaps = miScsiHba.AuthenticationCapabilities_;

            if (authProps.ChapAuthEnabled)
            {
               this.mCHAPName.Text = authProps.ChapName;
            }

            // Overrides the earlier hasHBA setting: even with an HBA, the button is enabled only
            // if CHAP is settable.
            mAuthCfgButton.Enabled = authCaps.ChapAuthSettable;
         }
      }

      private void OnAuthPropsChangeCompleted(MethodInvocation method)
      {
         // On failure the error is shown and RescanRequired stays unchanged.
         if (null != method.Error)
         {
            Dialogs.ShowException(method.Error);
         }
         else
         { // Set mRescanRequired to remind that a Rescan-All is required.
            mRescanRequired = true;
         }

         if (null != WaitHandler)
         {
            // Runs on both success and failure, so wait mode is always cleared once the update
            // returns.
            WaitHandler(false);  // Done, reset wait mode
         }
      }
      
      #endregion

      #region Disposal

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

      #endregion

      #region Component Designer generated code

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageiScsiAuthentication));
         this.staticCHAPHeader = new System.Windows.Forms.Label();
         this.staticDefaultCredDesc = new System.Windows.Forms.Label();
         this.staticCHAPName = new System.Windows.Forms.Label();
         this.mCHAPName = new EvteTo.CustomControls.LabelEx();
         this.mAuthCfgButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // staticCHAPHeader
         // 
         this.staticCHAPHeader.AccessibleDescription = resources.GetString("staticCHAPHeader.AccessibleDescription");
         this.staticCHAPHeader.AccessibleName = resources.GetString("staticCHAPHeader.AccessibleName");
         this.staticCHAPHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticCHAPHeader.Anchor")));
         this.staticCHAPHeader.AutoSize = ((bool)(resources.GetObject("staticCHAPHeader.AutoSize")));
         this.staticCHAPHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticCHAPHeader.Dock")));
         this.staticCHAPHeader.Enabled = ((bool)(resources.GetObject("staticCHAPHeader.Enabled")));
         this.staticCHAPHeader.Font = ((System.Drawing.Font)(resources.GetObject("staticCHAPHeader.Font")));
         this.staticCHAPHeader.Image = ((System.Drawing.Image)(resources.GetObject("staticCHAPHeader.Image")));
         this.staticCHAPHeader.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPHeader.ImageAlign")));
         this.staticCHAPHeader.ImageIndex = ((int)(resources.GetObject("staticCHAPHeader.ImageIndex")));
         this.staticCHAPHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticCHAPHeader.ImeMode")));
         this.staticCHAPHeader.Location = ((System.Drawing.Point)(resources.GetObject("staticCHAPHeader.Location")));
         this.staticCHAPHeader.Name = "staticCHAPHeader";
         this.staticCHAPHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticCHAPHeader.RightToLeft")));
         this.staticCHAPHeader.Size = ((System.Drawing.Size)(resources.GetObject("staticCHAPHeader.Size")));
         this.staticCHAPHeader.TabIndex = ((int)(resources.GetObject("staticCHAPHeader.TabIndex")));
         this.staticCHAPHeader.Text = resources.GetString("staticCHAPHeader.Text");
         this.staticCHAPHeader.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPHeader.TextAlign")));
         this.staticCHAPHeader.Visible = ((bool)(resources.GetObject("staticCHAPHeader.Visible")));
         // 
         // staticDefaultCredDesc
         // 
         this.staticDefaultCredDesc.AccessibleDescription = resources.GetString("staticDefaultCredDesc.AccessibleDescription");
         this.staticDefaultCredDesc.AccessibleName = resources.GetString("staticDefaultCredDesc.AccessibleName");
         this.staticDefaultCredDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDefaultCredDesc.Anchor")));
         this.staticDefaultCredDesc.AutoSize = ((bool)(resources.GetObject("staticDefaultCredDesc.AutoSize")));
         this.staticDefaultCredDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDefaultCredDesc.Dock")));
         this.staticDefaultCredDesc.Enabled = ((bool)(resources.GetObject("staticDefaultCredDesc.Enabled")));
         this.staticDefaultCredDesc.Font = ((System.Drawing.Font)(resources.GetObject("staticDefaultCredDesc.Font")));
         this.staticDefaultCredDesc.Image = ((System.Drawing.Image)(resources.GetObject("staticDefaultCredDesc.Image")));
         this.staticDefaultCredDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultCredDesc.ImageAlign")));
         this.staticDefaultCredDesc.ImageIndex = ((int)(resources.GetObject("staticDefaultCredDesc.ImageIndex")));
         this.staticDefaultCredDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDefaultCredDesc.ImeMode")));
         this.staticDefaultCredDesc.Location = ((System.Drawing.Point)(resources.GetObject("staticDefaultCredDesc.Location")));
         this.staticDefaultCredDesc.Name = "staticDefaultCredDesc";
         this.staticDefaultCredDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDefaultCredDesc.RightToLeft")));
         this.staticDefaultCredDesc.Size = ((System.Drawing.Size)(resources.GetObject("staticDefaultCredDesc.Size")));
         this.staticDefaultCredDesc.TabIndex = ((int)(resources.GetObject("staticDefaultCredDesc.TabIndex")));
         this.staticDefaultCredDesc.Text = resources.GetString("staticDefaultCredDesc.Text");
         this.staticDefaultCredDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultCredDesc.TextAlign")));
         this.staticDefaultCredDesc.Visible = ((bool)(resources.GetObject("staticDefaultCredDesc.Visible")));
         // 
         // staticCHAPName
         // 
         this.staticCHAPName.AccessibleDescription = resources.GetString("staticCHAPName.AccessibleDescription");
         this.staticCHAPName.AccessibleName = resources.GetString("staticCHAPName.AccessibleName");
         this.staticCHAPName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticCHAPName.Anchor")));
         this.staticCHAPName.AutoSize = ((bool)(resources.GetObject("staticCHAPName.AutoSize")));
         this.staticCHAPName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticCHAPName.Dock")));
         this.staticCHAPName.Enabled = ((bool)(resources.GetObject("staticCHAPName.Enabled")));
         this.staticCHAPName.Font = ((System.Drawing.Font)(resources.GetObject("staticCHAPName.Font")));
         this.staticCHAPName.Image = ((System.Drawing.Image)(resources.GetObject("staticCHAPName.Image")));
         this.staticCHAPName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPName.ImageAlign")));
         this.staticCHAPName.ImageIndex = ((int)(resources.GetObject("staticCHAPName.ImageIndex")));
         this.staticCHAPName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticCHAPName.ImeMode")));
         this.staticCHAPName.Location = ((System.Drawing.Point)(resources.GetObject("staticCHAPName.Location")));
         this.staticCHAPName.Name = "staticCHAPName";
         this.staticCHAPName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticCHAPName.RightToLeft")));
         this.staticCHAPName.Size = ((System.Drawing.Size)(resources.GetObject("staticCHAPName.Size")));
         this.staticCHAPName.TabIndex = ((int)(resources.GetObject("staticCHAPName.TabIndex")));
         this.staticCHAPName.Text = resources.GetString("staticCHAPName.Text");
         this.staticCHAPName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPName.TextAlign")));
         this.staticCHAPName.Visible = ((bool)(resources.GetObject("staticCHAPName.Visible")));
         // 
         // mCHAPName
         // 
         this.mCHAPName.AccessibleDescription = resources.GetString("mCHAPName.AccessibleDescription");
         this.mCHAPName.AccessibleName = resources.GetString("mCHAPName.AccessibleName");
         this.mCHAPName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCHAPName.Anchor")));
         this.mCHAPName.AntiAliasedText = false;
         this.mCHAPName.AutoSize = ((bool)(resources.GetObject("mCHAPName.AutoSize")));
         this.mCHAPName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCHAPName.Dock")));
         this.mCHAPName.Enabled = ((bool)(resources.GetObject("mCHAPName.Enabled")));
         this.mCHAPName.Font = ((System.Drawing.Font)(resources.GetObject("mCHAPName.Font")));
         this.mCHAPName.Image = ((System.Drawing.Image)(resources.GetObject("mCHAPName.Image")));
         this.mCHAPName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCHAPName.ImageAlign")));
         this.mCHAPName.ImageIndex = ((int)(resources.GetObject("mCHAPName.ImageIndex")));
         this.mCHAPName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCHAPName.ImeMode")));
         this.mCHAPName.Location = ((System.Drawing.Point)(resources.GetObject("mCHAPName.Location")));
         this.mCHAPName.Name = "mCHAPName";
         this.mCHAPName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCHAPName.RightToLeft")));
         this.mCHAPName.Size = ((System.Drawing.Size)(resources.GetObject("mCHAPName.Size")));
         this.mCHAPName.TabIndex = ((int)(resources.GetObject("mCHAPName.TabIndex")));
         this.mCHAPName.Text = resources.GetString("mCHAPName.Text");
         this.mCHAPName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCHAPName.TextAlign")));
         this.mCHAPName.Visible = ((bool)(resources.GetObject("mCHAPName.Visible")));
         // 
         // mAuthCfgButton
         // 
         this.mAuthCfgButton.AccessibleDescription = resources.GetString("mAuthCfgButton.AccessibleDescription");
         this.mAuthCfgButton.AccessibleName = resources.GetString("mAuthCfgButton.AccessibleName");
         this.mAuthCfgButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mAuthCfgButton.Anchor")));
         this.mAuthCfgButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mAuthCfgButton.BackgroundImage")));
         this.mAuthCfgButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mAuthCfgButton.Dock")));
         this.mAuthCfgButton.Enabled = ((bool)(resources.GetObject("mAuthCfgButton.Enabled")));
         this.mAuthCfgButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mAuthCfgButton.FlatStyle")));
         this.mAuthCfgButton.Font = ((System.Drawing.Font)(resources.GetObject("mAuthCfgButton.Font")));
         this.mAuthCfgButton.Image = ((System.Drawing.Image)(resources.GetObject("mAuthCfgButton.Image")));
         this.mAuthCfgButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAuthCfgButton.ImageAlign")));
         this.mAuthCfgButton.ImageIndex = ((int)(resources.GetObject("mAuthCfgButton.ImageIndex")));
         this.mAuthCfgButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mAuthCfgButton.ImeMode")));
         this.mAuthCfgButton.Location = ((System.Drawing.Point)(resources.GetObject("mAuthCfgButton.Location")));
         this.mAuthCfgButton.Name = "mAuthCfgButton";
         this.mAuthCfgButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mAuthCfgButton.RightToLeft")));
         this.mAuthCfgButton.Size = ((System.Drawing.Size)(resources.GetObject("mAuthCfgButton.Size")));
         this.mAuthCfgButton.TabIndex = ((int)(resources.GetObject("mAuthCfgButton.TabIndex")));
         this.mAuthCfgButton.Text = resources.GetString("mAuthCfgButton.Text");
         this.mAuthCfgButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAuthCfgButton.TextAlign")));
         this.mAuthCfgButton.Visible = ((bool)(resources.GetObject("mAuthCfgButton.Visible")));
         // 
         // PageiScsiAuthentication
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mAuthCfgButton);
         this.Controls.Add(this.mCHAPName);
         this.Controls.Add(this.staticCHAPName);
         this.Controls.Add(this.staticDefaultCredDesc);
         this.Controls.Add(this.staticCHAPHeader);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "PageiScsiAuthentication";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);
      }

      #endregion

      #region Authentication Properties Approval

      // Function to compare authentication settings
      // IN:  authProps - authentication properties to check against
      // RET: TRUE  - if current authentication settings differs from given settings
      //      FALSE - if there is no detectable difference
      private bool AreAuthPropsDifferent(InternetScsiHba.AuthenticationProperties authProps)
      {
         // Compares the three CHAP fields one by one against the HBA's current values; the first
         // mismatch returns true.
         InternetScsiHba.AuthenticationProperties currProps = miScsiHba.AuthenticationProperties_;

         // Check if chap auth must be enabled
         if (currProps.ChapAuthEnabled != authProps.ChapAuthEnabled)
         {
            return true;
         }
         // Check if chap name changed
         if (currProps.ChapName != authProps.ChapName)
         {
            return true;
         }
         // Check if chap secret changed
         if (currProps.ChapSecret != authProps.ChapSecret)
         {
            return true;
         }
         return false;
      }
      #endregion

      #region Authentication Properties Define/Change
      private void mAuthCfgButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Ignores the click while the control shows the wait cursor.
            if (System.Windows.Forms.Cursors.WaitCursor == this.Cursor)
               return;

            DialogResult dr;
            InternetScsiHba.AuthenticationProperties authProp = null;
            using (FormCHAPAuthentication authForm = new FormCHAPAuthentication( /*mAllowIndirectSelection*/ false))
            {
               authForm.InitiatorName = miScsiHba.IScsiName;

               // The dialog gets a separate object holding copies of the three fields, so its
               // edits can be compared afterwards with the HBA's own values.
               authProp = new InternetScsiHba.AuthenticationProperties();
               authProp.ChapAuthEnabled = miScsiHba.AuthenticationProperties_.ChapAuthEnabled;
               authProp.ChapName = miScsiHba.AuthenticationProperties_.ChapName;
               authProp.ChapSecret = miScsiHba.AuthenticationProperties_.ChapSecret;

               authForm.AuthProps = authProp;

               // The dialog result and the edited properties are both read before the using block
               // disposes the form.
               dr = authForm.ShowDialog(this);
               // Update auth properties
               authProp = authForm.AuthProps;
            }
            // Compare user setting with current settings
            if (DialogResult.OK == dr && AreAuthPropsDifferent(authProp))
            {
               // Pending window messages are processed before the update call is issued.
               Application.DoEvents();

               // Update iSCSI CHAP Authentication settings
               Cursor.Current = Cursors.WaitCursor;

               // The result is delivered to OnAuthPropsChangeCompleted through the return handler
               // passed here.
               this.mStorageSystem.UpdateInternetScsiAuthenticationProperties(miScsiHba.Device,
                                                                                authProp,
                                                                                new MethodInvocationReturnHandler(OnAuthPropsChangeCompleted));

               if (null != WaitHandler)
               {
                  // Wait mode is set only after the call was issued without throwing.
                  WaitHandler(true);	// Set wait mode
               }
            }
         }
         catch (Exception ex)
         {
            // Exceptions from the dialog or the update call are shown to the user.
            // WaitHandler(true) is skipped in that case, so no reset is expected.
            Dialogs.ShowException(ex);
         }
      }
      #endregion
   }
}
