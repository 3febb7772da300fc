/*
 * Wizard page for choosing an ISO image file as the CD-ROM backing. Every change to the path text
 * box, whether typed or filled in by the datastore browser, is written straight into
 * CdRom.IsoImageFile, and the Next button is enabled only while that path is non-empty. On load,
 * the connect-at-power-on checkbox is bound to the device's switch through GuiMediator, and the
 * Browse button is enabled only when the builder's datastore browser grants browse privilege.
 * Control layout and text come from the resource file; the title, subtitle and table-of-contents
 * entry come from localized Resource strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization; 

namespace VpxClient.VMConfig.HWzInternals.CdRom
{
   internal class CdRomIsoImagePage : CdRomBasePage
   {
      private Label staticLabelPageTitle;
      private GroupBox staticGroupBoxIsoImage;
      private Button mButtonBrowse;
      private TextBox mTextBoxIsoImage;
      private GroupBox staticGroupBoxDeviceStatus;
      private CheckBox mCheckBoxConnectAtPowerOn;
   
      /// <summary>
      ///    Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public CdRomIsoImagePage()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      /// <summary>
      /// The wizard uses this constructor; the parameterless one only builds the controls and
      /// leaves the titles and mPageContextID unset.
      /// </summary>
      public CdRomIsoImagePage(TocWizard myBoss) : base(myBoss)
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         LoadStrings(); 
         mPageContextID = 1159;
      }

      /// <summary>
      ///    Clean up any resources being used.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CdRomIsoImagePage));
            this.staticLabelPageTitle = new System.Windows.Forms.Label();
            this.staticGroupBoxIsoImage = new System.Windows.Forms.GroupBox();
            this.mButtonBrowse = new System.Windows.Forms.Button();
            this.mTextBoxIsoImage = new System.Windows.Forms.TextBox();
            this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
            this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
            this.staticGroupBoxIsoImage.SuspendLayout();
            this.staticGroupBoxDeviceStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticLabelPageTitle
            // 
            this.staticLabelPageTitle.AccessibleDescription = resources.GetString("staticLabelPageTitle.AccessibleDescription");
            this.staticLabelPageTitle.AccessibleName = resources.GetString("staticLabelPageTitle.AccessibleName");
            this.staticLabelPageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelPageTitle.Anchor")));
            this.staticLabelPageTitle.AutoSize = ((bool)(resources.GetObject("staticLabelPageTitle.AutoSize")));
            this.staticLabelPageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelPageTitle.Dock")));
            this.staticLabelPageTitle.Enabled = ((bool)(resources.GetObject("staticLabelPageTitle.Enabled")));
            this.staticLabelPageTitle.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelPageTitle.Font")));
            this.staticLabelPageTitle.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelPageTitle.Image")));
            this.staticLabelPageTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPageTitle.ImageAlign")));
            this.staticLabelPageTitle.ImageIndex = ((int)(resources.GetObject("staticLabelPageTitle.ImageIndex")));
            this.staticLabelPageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelPageTitle.ImeMode")));
            this.staticLabelPageTitle.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelPageTitle.Location")));
            this.staticLabelPageTitle.Name = "staticLabelPageTitle";
            this.staticLabelPageTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelPageTitle.RightToLeft")));
            this.staticLabelPageTitle.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelPageTitle.Size")));
            this.staticLabelPageTitle.TabIndex = ((int)(resources.GetObject("staticLabelPageTitle.TabIndex")));
            this.staticLabelPageTitle.Text = resources.GetString("staticLabelPageTitle.Text");
            this.staticLabelPageTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPageTitle.TextAlign")));
            this.staticLabelPageTitle.Visible = ((bool)(resources.GetObject("staticLabelPageTitle.Visible")));
            // 
            // staticGroupBoxIsoImage
            // 
            this.staticGroupBoxIsoImage.AccessibleDescription = resources.GetString("staticGroupBoxIsoImage.AccessibleDescription");
            this.staticGroupBoxIsoImage.AccessibleName = resources.GetString("staticGroupBoxIsoImage.AccessibleName");
            this.staticGroupBoxIsoImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxIsoImage.Anchor")));
            this.staticGroupBoxIsoImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxIsoImage.BackgroundImage")));
            this.staticGroupBoxIsoImage.Controls.Add(this.mButtonBrowse);
            this.staticGroupBoxIsoImage.Controls.Add(this.mTextBoxIsoImage);
            this.staticGroupBoxIsoImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxIsoImage.Dock")));
            this.staticGroupBoxIsoImage.Enabled = ((bool)(resources.GetObject("staticGroupBoxIsoImage.Enabled")));
            this.staticGroupBoxIsoImage.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxIsoImage.Font")));
            this.staticGroupBoxIsoImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxIsoImage.ImeMode")));
            this.staticGroupBoxIsoImage.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxIsoImage.Location")));
            this.staticGroupBoxIsoImage.Name = "staticGroupBoxIsoImage";
            this.staticGroupBoxIsoImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxIsoImage.RightToLeft")));
            this.staticGroupBoxIsoImage.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxIsoImage.Size")));
            this.staticGroupBoxIsoImage.TabIndex = ((int)(resources.GetObject("staticGroupBoxIsoImage.TabIndex")));
            this.staticGroupBoxIsoImage.TabStop = false;
            this.staticGroupBoxIsoImage.Text = resources.GetString("staticGroupBoxIsoImage.Text");
            this.staticGroupBoxIsoImage.Visible = ((bool)(resources.GetObject("staticGroupBoxIsoImage.Visible")));
            // 
            // mButtonBrowse
            // 
            this.mButtonBrowse.AccessibleDescription = resources.GetString("mButtonBrowse.AccessibleDescription");
            this.mButtonBrowse.AccessibleName = resources.GetString("mButtonBrowse.AccessibleName");
            this.mButtonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonBrowse.Anchor")));
            this.mButtonBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.BackgroundImage")));
            this.mButtonBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonBrowse.Dock")));
            this.mButtonBrowse.Enabled = ((bool)(resources.GetObject("mButtonBrowse.Enabled")));
            this.mButtonBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonBrowse.FlatStyle")));
            this.mButtonBrowse.Font = ((System.Drawing.Font)(resources.GetObject("mButtonBrowse.Font")));
            this.mButtonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.Image")));
            this.mButtonBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.ImageAlign")));
            this.mButtonBrowse.ImageIndex = ((int)(resources.GetObject("mButtonBrowse.ImageIndex")));
            this.mButtonBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonBrowse.ImeMode")));
            this.mButtonBrowse.Location = ((System.Drawing.Point)(resources.GetObject("mButtonBrowse.Location")));
            this.mButtonBrowse.Name = "mButtonBrowse";
            this.mButtonBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonBrowse.RightToLeft")));
            this.mButtonBrowse.Size = ((System.Drawing.Size)(resources.GetObject("mButtonBrowse.Size")));
            this.mButtonBrowse.TabIndex = ((int)(resources.GetObject("mButtonBrowse.TabIndex")));
            this.mButtonBrowse.Text = resources.GetString("mButtonBrowse.Text");
            this.mButtonBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.TextAlign")));
            this.mButtonBrowse.Visible = ((bool)(resources.GetObject("mButtonBrowse.Visible")));
            this.mButtonBrowse.Click += new System.EventHandler(this.mButtonBrowse_Click);
            // 
            // mTextBoxIsoImage
            // 
            this.mTextBoxIsoImage.AccessibleDescription = resources.GetString("mTextBoxIsoImage.AccessibleDescription");
            this.mTextBoxIsoImage.AccessibleName = resources.GetString("mTextBoxIsoImage.AccessibleName");
            this.mTextBoxIsoImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxIsoImage.Anchor")));
            this.mTextBoxIsoImage.AutoSize = ((bool)(resources.GetObject("mTextBoxIsoImage.AutoSize")));
            this.mTextBoxIsoImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxIsoImage.BackgroundImage")));
            this.mTextBoxIsoImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxIsoImage.Dock")));
            this.mTextBoxIsoImage.Enabled = ((bool)(resources.GetObject("mTextBoxIsoImage.Enabled")));
            this.mTextBoxIsoImage.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxIsoImage.Font")));
            this.mTextBoxIsoImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxIsoImage.ImeMode")));
            this.mTextBoxIsoImage.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxIsoImage.Location")));
            this.mTextBoxIsoImage.MaxLength = ((int)(resources.GetObject("mTextBoxIsoImage.MaxLength")));
            this.mTextBoxIsoImage.Multiline = ((bool)(resources.GetObject("mTextBoxIsoImage.Multiline")));
            this.mTextBoxIsoImage.Name = "mTextBoxIsoImage";
            this.mTextBoxIsoImage.PasswordChar = ((char)(resources.GetObject("mTextBoxIsoImage.PasswordChar")));
            this.mTextBoxIsoImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxIsoImage.RightToLeft")));
            this.mTextBoxIsoImage.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxIsoImage.ScrollBars")));
            this.mTextBoxIsoImage.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxIsoImage.Size")));
            this.mTextBoxIsoImage.TabIndex = ((int)(resources.GetObject("mTextBoxIsoImage.TabIndex")));
            this.mTextBoxIsoImage.Text = resources.GetString("mTextBoxIsoImage.Text");
            this.mTextBoxIsoImage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxIsoImage.TextAlign")));
            this.mTextBoxIsoImage.Visible = ((bool)(resources.GetObject("mTextBoxIsoImage.Visible")));
            this.mTextBoxIsoImage.WordWrap = ((bool)(resources.GetObject("mTextBoxIsoImage.WordWrap")));
            this.mTextBoxIsoImage.TextChanged += new System.EventHandler(this.mTextBoxIsoImage_TextChanged);
            // 
            // staticGroupBoxDeviceStatus
            // 
            this.staticGroupBoxDeviceStatus.AccessibleDescription = resources.GetString("staticGroupBoxDeviceStatus.AccessibleDescription");
            this.staticGroupBoxDeviceStatus.AccessibleName = resources.GetString("staticGroupBoxDeviceStatus.AccessibleName");
            this.staticGroupBoxDeviceStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxDeviceStatus.Anchor")));
            this.staticGroupBoxDeviceStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxDeviceStatus.BackgroundImage")));
            this.staticGroupBoxDeviceStatus.Controls.Add(this.mCheckBoxConnectAtPowerOn);
            this.staticGroupBoxDeviceStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxDeviceStatus.Dock")));
            this.staticGroupBoxDeviceStatus.Enabled = ((bool)(resources.GetObject("staticGroupBoxDeviceStatus.Enabled")));
            this.staticGroupBoxDeviceStatus.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxDeviceStatus.Font")));
            this.staticGroupBoxDeviceStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxDeviceStatus.ImeMode")));
            this.staticGroupBoxDeviceStatus.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxDeviceStatus.Location")));
            this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
            this.staticGroupBoxDeviceStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxDeviceStatus.RightToLeft")));
            this.staticGroupBoxDeviceStatus.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxDeviceStatus.Size")));
            this.staticGroupBoxDeviceStatus.TabIndex = ((int)(resources.GetObject("staticGroupBoxDeviceStatus.TabIndex")));
            this.staticGroupBoxDeviceStatus.TabStop = false;
            this.staticGroupBoxDeviceStatus.Text = resources.GetString("staticGroupBoxDeviceStatus.Text");
            this.staticGroupBoxDeviceStatus.Visible = ((bool)(resources.GetObject("staticGroupBoxDeviceStatus.Visible")));
            // 
            // mCheckBoxConnectAtPowerOn
            // 
            this.mCheckBoxConnectAtPowerOn.AccessibleDescription = resources.GetString("mCheckBoxConnectAtPowerOn.AccessibleDescription");
            this.mCheckBoxConnectAtPowerOn.AccessibleName = resources.GetString("mCheckBoxConnectAtPowerOn.AccessibleName");
            this.mCheckBoxConnectAtPowerOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxConnectAtPowerOn.Anchor")));
            this.mCheckBoxConnectAtPowerOn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxConnectAtPowerOn.Appearance")));
            this.mCheckBoxConnectAtPowerOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxConnectAtPowerOn.BackgroundImage")));
            this.mCheckBoxConnectAtPowerOn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxConnectAtPowerOn.CheckAlign")));
            this.mCheckBoxConnectAtPowerOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxConnectAtPowerOn.Dock")));
            this.mCheckBoxConnectAtPowerOn.Enabled = ((bool)(resources.GetObject("mCheckBoxConnectAtPowerOn.Enabled")));
            this.mCheckBoxConnectAtPowerOn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxConnectAtPowerOn.FlatStyle")));
            this.mCheckBoxConnectAtPowerOn.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxConnectAtPowerOn.Font")));
            this.mCheckBoxConnectAtPowerOn.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxConnectAtPowerOn.Image")));
            this.mCheckBoxConnectAtPowerOn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxConnectAtPowerOn.ImageAlign")));
            this.mCheckBoxConnectAtPowerOn.ImageIndex = ((int)(resources.GetObject("mCheckBoxConnectAtPowerOn.ImageIndex")));
            this.mCheckBoxConnectAtPowerOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxConnectAtPowerOn.ImeMode")));
            this.mCheckBoxConnectAtPowerOn.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxConnectAtPowerOn.Location")));
            this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
            this.mCheckBoxConnectAtPowerOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxConnectAtPowerOn.RightToLeft")));
            this.mCheckBoxConnectAtPowerOn.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxConnectAtPowerOn.Size")));
            this.mCheckBoxConnectAtPowerOn.TabIndex = ((int)(resources.GetObject("mCheckBoxConnectAtPowerOn.TabIndex")));
            this.mCheckBoxConnectAtPowerOn.Text = resources.GetString("mCheckBoxConnectAtPowerOn.Text");
            this.mCheckBoxConnectAtPowerOn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxConnectAtPowerOn.TextAlign")));
            this.mCheckBoxConnectAtPowerOn.Visible = ((bool)(resources.GetObject("mCheckBoxConnectAtPowerOn.Visible")));
            // 
            // CdRomIsoImagePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.staticGroupBoxDeviceStatus);
            this.Controls.Add(this.staticGroupBoxIsoImage);
            this.Controls.Add(this.staticLabelPageTitle);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CdRomIsoImagePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.staticGroupBoxIsoImage.ResumeLayout(false);
            this.staticGroupBoxDeviceStatus.ResumeLayout(false);
            this.ResumeLayout(false);

      }
      #endregion

      private void LoadStrings() 
      {
         mTitle = Resource.GetString("HWz.CdRomIsoImagePage.Title");
         mSubtitle = Resource.GetString("HWz.CdRomIsoImagePage.SubTitle");
         mTocEntry = Resource.GetString("HWz.CdRomIsoImagePage.TocEntry");          
      }

      /// <summary>
      /// Always valid, because an empty path is blocked by disabling Next rather than by
      /// validation.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         return PageValidationResult.Valid;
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
      /// Next is re-evaluated on every activation because the path may have been set or cleared on
      /// an earlier visit; a null path and an empty path both keep Next disabled.
      /// </summary>
      public override void OnActivate()
      {
         base.OnActivate();
         // This type of device only works if there is an ISO image to reference
         EnableNextPageButton((CdRom.IsoImageFile != null) && (CdRom.IsoImageFile.Length != 0));
      }

      public override void AddSummaryItems(ListView list)
      {
      }

      /// <summary>
      /// Each null check guards the next member access, so a missing builder or browser UI gives
      /// false.
      /// </summary>
      private bool GetBrowseDatastorePrivilege()
      {
         return GetDeviceBuilder() != null
            && GetDeviceBuilder().DatastoreBrowserUI != null
            && GetDeviceBuilder().DatastoreBrowserUI.BrowsePrivilege;
      }

      /// <summary>
      /// The privilege check overrides the Enabled value the designer loaded from resources.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         GuiMediator.Bind(CdRom.ConnectAtPowerOnSwitch, mCheckBoxConnectAtPowerOn);
         mButtonBrowse.Enabled = GetBrowseDatastorePrivilege();
      }

      /// <summary>
      /// Only a successful browse changes the text box, and that change runs
      /// mTextBoxIsoImage_TextChanged, which stores the path and updates Next; a cancelled browse
      /// keeps the previous path.
      /// </summary>
      private void mButtonBrowse_Click(object sender, EventArgs e)
      {
         if (GetDeviceBuilder() != null && GetDeviceBuilder().DatastoreBrowserUI != null)
         {
            string broseDest = String.Empty;
            bool result = GetDeviceBuilder().DatastoreBrowserUI.BrowseForIsoImage(out broseDest); 
            if (result)
            {
               mTextBoxIsoImage.Text = broseDest;
            }
         }
      }

      /// <summary>
      /// When CdRom is null, typed text reaches neither the device nor the Next button.
      /// </summary>
      private void mTextBoxIsoImage_TextChanged(object sender, EventArgs e)
      {
         if (CdRom != null)
         {
            CdRom.IsoImageFile = mTextBoxIsoImage.Text;
            EnableNextPageButton(String.Empty != CdRom.IsoImageFile);
         }
      }
   }
}
