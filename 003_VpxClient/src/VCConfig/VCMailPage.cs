/*
 * Presents a wizard page where the user edits an SMTP server host and account, backed by an
 * ISmtpServerSettings object. The caller passes the settings in through AttachSettings. When the
 * page loads, each setting is bound to its text box through ControlBinder. The constructor fills
 * the page's title, subtitle and table-of-contents text from localized resources, and the Leave
 * handlers strip surrounding whitespace from what the user typed.
 */
namespace VpxClient.VCConfig
{
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Resources;
   using VpxClientCommon.WizardFramework;

   internal class VCMailPage : VpxClient.VCConfig.VCBasePage
   {
      #region Variables
      /// <summary>
      /// Source of the SMTP host and account values; it stays null until AttachSettings runs, so it
      /// must be set before the page loads.
      /// </summary>
      private ISmtpServerSettings mSettings;
      #endregion

      private System.Windows.Forms.GroupBox staticGroupBoxMail;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox mTextBoxSmtpAccount;
      private System.Windows.Forms.TextBox mTextBoxSmtpServer;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #region Construction/Destruction

      // ************************************************************************

      public VCMailPage() : base()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         LoadStrings();

         // Context identifier for this page, stored in a field inherited from VCBasePage.
         mPageContextID = 1029;
      }

      // ************************************************************************

      #endregion

      #region Public methods

      // ************************************************************************

      public void AttachSettings(ISmtpServerSettings settings)
      {
         VpxDebug.Assert(null != settings);

         // Stores the reference only; binding the values to controls waits until OnLoad.
         mSettings = settings;
      }

      #endregion

      #region Event handlers

      // ************************************************************************

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // Dereferences mSettings, so AttachSettings has to have been called before the page is
         // shown.
         ControlBinder.Bind(mSettings.SmtpServerHost, mTextBoxSmtpServer);
         ControlBinder.Bind(mSettings.SmtpServerAccount, mTextBoxSmtpAccount);
      }

      // ************************************************************************

      private void LoadStrings()
      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("VCWz.MailPage.Title");
         mSubtitle   = VpxClient.Common.Localization.Resource.GetString("VCWz.MailPage.SubTitle");
         mTocEntry = VpxClient.Common.Localization.Resource.GetString("VCWz.MailPage.TocEntry");
         mSummaryOption = string.Empty;
      }
      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
               components.Dispose();
         }
         // Base disposal runs whether or not the components above were released.
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VCMailPage));
         this.staticGroupBoxMail = new System.Windows.Forms.GroupBox();
         this.mTextBoxSmtpAccount = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.mTextBoxSmtpServer = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.staticGroupBoxMail.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxMail
         // 
         this.staticGroupBoxMail.AccessibleDescription = resources.GetString("staticGroupBoxMail.AccessibleDescription");
         this.staticGroupBoxMail.AccessibleName = resources.GetString("staticGroupBoxMail.AccessibleName");
         this.staticGroupBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxMail.Anchor")));
         this.staticGroupBoxMail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxMail.BackgroundImage")));
         this.staticGroupBoxMail.Controls.Add(this.mTextBoxSmtpAccount);
         this.staticGroupBoxMail.Controls.Add(this.label2);
         this.staticGroupBoxMail.Controls.Add(this.mTextBoxSmtpServer);
         this.staticGroupBoxMail.Controls.Add(this.label1);
         this.staticGroupBoxMail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxMail.Dock")));
         this.staticGroupBoxMail.Enabled = ((bool)(resources.GetObject("staticGroupBoxMail.Enabled")));
         this.staticGroupBoxMail.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxMail.Font")));
         this.staticGroupBoxMail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxMail.ImeMode")));
         this.staticGroupBoxMail.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxMail.Location")));
         this.staticGroupBoxMail.Name = "staticGroupBoxMail";
         this.staticGroupBoxMail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxMail.RightToLeft")));
         this.staticGroupBoxMail.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxMail.Size")));
         this.staticGroupBoxMail.TabIndex = ((int)(resources.GetObject("staticGroupBoxMail.TabIndex")));
         this.staticGroupBoxMail.TabStop = false;
         this.staticGroupBoxMail.Text = resources.GetString("staticGroupBoxMail.Text");
         this.staticGroupBoxMail.Visible = ((bool)(resources.GetObject("staticGroupBoxMail.Visible")));
         // 
         // mTextBoxSmtpAccount
         // 
         this.mTextBoxSmtpAccount.AccessibleDescription = resources.GetString("mTextBoxSmtpAccount.AccessibleDescription");
         this.mTextBoxSmtpAccount.AccessibleName = resources.GetString("mTextBoxSmtpAccount.AccessibleName");
         this.mTextBoxSmtpAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxSmtpAccount.Anchor")));
         this.mTextBoxSmtpAccount.AutoSize = ((bool)(resources.GetObject("mTextBoxSmtpAccount.AutoSize")));
         this.mTextBoxSmtpAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxSmtpAccount.BackgroundImage")));
         this.mTextBoxSmtpAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxSmtpAccount.Dock")));
         this.mTextBoxSmtpAccount.Enabled = ((bool)(resources.GetObject("mTextBoxSmtpAccount.Enabled")));
         this.mTextBoxSmtpAccount.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxSmtpAccount.Font")));
         this.mTextBoxSmtpAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxSmtpAccount.ImeMode")));
         this.mTextBoxSmtpAccount.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxSmtpAccount.Location")));
         this.mTextBoxSmtpAccount.MaxLength = ((int)(resources.GetObject("mTextBoxSmtpAccount.MaxLength")));
         this.mTextBoxSmtpAccount.Multiline = ((bool)(resources.GetObject("mTextBoxSmtpAccount.Multiline")));
         this.mTextBoxSmtpAccount.Name = "mTextBoxSmtpAccount";
         this.mTextBoxSmtpAccount.PasswordChar = ((char)(resources.GetObject("mTextBoxSmtpAccount.PasswordChar")));
         this.mTextBoxSmtpAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxSmtpAccount.RightToLeft")));
         this.mTextBoxSmtpAccount.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxSmtpAccount.ScrollBars")));
         this.mTextBoxSmtpAccount.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxSmtpAccount.Size")));
         this.mTextBoxSmtpAccount.TabIndex = ((int)(resources.GetObject("mTextBoxSmtpAccount.TabIndex")));
         this.mTextBoxSmtpAccount.Text = resources.GetString("mTextBoxSmtpAccount.Text");
         this.mTextBoxSmtpAccount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxSmtpAccount.TextAlign")));
         this.mTextBoxSmtpAccount.Visible = ((bool)(resources.GetObject("mTextBoxSmtpAccount.Visible")));
         this.mTextBoxSmtpAccount.WordWrap = ((bool)(resources.GetObject("mTextBoxSmtpAccount.WordWrap")));
         this.mTextBoxSmtpAccount.Leave += new System.EventHandler(this.mTextBoxSmtpAccount_Leave);
         // 
         // label2
         // 
         this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
         this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
         this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
         this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
         this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
         this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
         this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
         this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
         this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
         this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
         this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
         this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
         this.label2.Name = "label2";
         this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
         this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
         this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
         this.label2.Text = resources.GetString("label2.Text");
         this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
         this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
         // 
         // mTextBoxSmtpServer
         // 
         this.mTextBoxSmtpServer.AccessibleDescription = resources.GetString("mTextBoxSmtpServer.AccessibleDescription");
         this.mTextBoxSmtpServer.AccessibleName = resources.GetString("mTextBoxSmtpServer.AccessibleName");
         this.mTextBoxSmtpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxSmtpServer.Anchor")));
         this.mTextBoxSmtpServer.AutoSize = ((bool)(resources.GetObject("mTextBoxSmtpServer.AutoSize")));
         this.mTextBoxSmtpServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxSmtpServer.BackgroundImage")));
         this.mTextBoxSmtpServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxSmtpServer.Dock")));
         this.mTextBoxSmtpServer.Enabled = ((bool)(resources.GetObject("mTextBoxSmtpServer.Enabled")));
         this.mTextBoxSmtpServer.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxSmtpServer.Font")));
         this.mTextBoxSmtpServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxSmtpServer.ImeMode")));
         this.mTextBoxSmtpServer.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxSmtpServer.Location")));
         this.mTextBoxSmtpServer.MaxLength = ((int)(resources.GetObject("mTextBoxSmtpServer.MaxLength")));
         this.mTextBoxSmtpServer.Multiline = ((bool)(resources.GetObject("mTextBoxSmtpServer.Multiline")));
         this.mTextBoxSmtpServer.Name = "mTextBoxSmtpServer";
         this.mTextBoxSmtpServer.PasswordChar = ((char)(resources.GetObject("mTextBoxSmtpServer.PasswordChar")));
         this.mTextBoxSmtpServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxSmtpServer.RightToLeft")));
         this.mTextBoxSmtpServer.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxSmtpServer.ScrollBars")));
         this.mTextBoxSmtpServer.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxSmtpServer.Size")));
         this.mTextBoxSmtpServer.TabIndex = ((int)(resources.GetObject("mTextBoxSmtpServer.TabIndex")));
         this.mTextBoxSmtpServer.Text = resources.GetString("mTextBoxSmtpServer.Text");
         this.mTextBoxSmtpServer.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxSmtpServer.TextAlign")));
         this.mTextBoxSmtpServer.Visible = ((bool)(resources.GetObject("mTextBoxSmtpServer.Visible")));
         this.mTextBoxSmtpServer.WordWrap = ((bool)(resources.GetObject("mTextBoxSmtpServer.WordWrap")));
         this.mTextBoxSmtpServer.Leave += new System.EventHandler(this.mTextBoxSmtpServer_Leave);
         // 
         // label1
         // 
         this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
         this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
         this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
         this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
         this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
         this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
         this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
         this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
         this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
         this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
         this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
         this.label1.Name = "label1";
         this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
         this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
         this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
         this.label1.Text = resources.GetString("label1.Text");
         this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
         this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
         // 
         // VCMailPage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticGroupBoxMail);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "VCMailPage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.staticGroupBoxMail.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

       private void mTextBoxSmtpServer_Leave(object sender, EventArgs e)
       {
           // Trimming when focus leaves turns "  host  " into "host" in the box, so stray spaces
           // typed around the server name do not remain.
           mTextBoxSmtpServer.Text = mTextBoxSmtpServer.Text.Trim();
       }

       private void mTextBoxSmtpAccount_Leave(object sender, EventArgs e)
       {
           // The account field gets the same trimming when focus leaves it.
           mTextBoxSmtpAccount.Text = mTextBoxSmtpAccount.Text.Trim();
       }
   }
}
