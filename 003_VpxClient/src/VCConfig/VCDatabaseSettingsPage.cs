/*
 * Binds the database password and the connection limit of an IDatabaseSettings to two text boxes.
 * The constructor builds the controls and then their localized text. AttachSettings stores the
 * settings, and OnLoad binds each setting to its box through the base class's ControlBinder.
 */
namespace VpxClient.VCConfig
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClient.Common.Localization;

   /// <summary>
   /// Wizard page for the database settings held by an IDatabaseSettings: the password the
   /// server logs in to its database with, and the most connections it opens. AttachSettings must
   /// be called before the page loads.
   /// </summary>
   internal class VCDatabaseSettingsPage : VCBasePage
   {
      #region Variables
      /// <summary>
      /// Null until AttachSettings runs; OnLoad binds from it with no null check.
      /// </summary>
      private IDatabaseSettings mSettings;
      #endregion

      private System.Windows.Forms.GroupBox staticGroupBoxDatabase;
      private System.Windows.Forms.Label staticLabelPassword;
      private System.Windows.Forms.TextBox mTextBoxPassword;
      private System.Windows.Forms.Label staticLabelMaxConnections;
      private System.Windows.Forms.TextBox mTextBoxMaxConnections;
      private System.Windows.Forms.Label staticLabelRestart;

      #region Construction/Destruction

      public VCDatabaseSettingsPage() : base()
      {
         InitializeComponent();

         // Runs after InitializeComponent because it sets the Text of controls that method
         // creates.
         LoadStrings();

         mPageContextID = 1188;
      }

      #endregion

      #region Public methods

      public void AttachSettings(IDatabaseSettings settings)
      {
         VpxDebug.Assert(null != settings);

         mSettings = settings;
      }

      #endregion

      #region Event handlers

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // The text box shows '*' for each character, as set in InitializeComponent; only the
         // display is masked.
         ControlBinder.Bind(mSettings.DBPassword, mTextBoxPassword);
         ControlBinder.Bind(mSettings.MaxDBConnection, mTextBoxMaxConnections);
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("VCWz.DatabaseSettingsPage.Title");
         mSubtitle = Resource.GetString("VCWz.DatabaseSettingsPage.SubTitle");
         mTocEntry = Resource.GetString("VCWz.DatabaseSettingsPage.TocEntry");
         mSummaryOption = string.Empty;

         staticGroupBoxDatabase.Text = Resource.GetString("VCWz.DatabaseSettingsPage.Database");
         staticLabelPassword.Text = Resource.GetString("VCWz.DatabaseSettingsPage.Password");
         staticLabelMaxConnections.Text = Resource.GetString("VCWz.DatabaseSettingsPage.MaxConnections");
         staticLabelRestart.Text = Resource.GetString("VCWz.DatabaseSettingsPage.Restart");
      }

      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// The restart note sits below the group box, directly on the page, so it spans the page's
      /// width rather than sitting among the box's rows.
      /// </summary>
      private void InitializeComponent()
      {
         this.staticGroupBoxDatabase = new System.Windows.Forms.GroupBox();
         this.staticLabelPassword = new System.Windows.Forms.Label();
         this.mTextBoxPassword = new System.Windows.Forms.TextBox();
         this.staticLabelMaxConnections = new System.Windows.Forms.Label();
         this.mTextBoxMaxConnections = new System.Windows.Forms.TextBox();
         this.staticLabelRestart = new System.Windows.Forms.Label();
         this.staticGroupBoxDatabase.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxDatabase
         // 
         this.staticGroupBoxDatabase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.staticGroupBoxDatabase.Controls.Add(this.staticLabelPassword);
         this.staticGroupBoxDatabase.Controls.Add(this.mTextBoxPassword);
         this.staticGroupBoxDatabase.Controls.Add(this.staticLabelMaxConnections);
         this.staticGroupBoxDatabase.Controls.Add(this.mTextBoxMaxConnections);
         this.staticGroupBoxDatabase.Location = new System.Drawing.Point(8, 8);
         this.staticGroupBoxDatabase.Name = "staticGroupBoxDatabase";
         this.staticGroupBoxDatabase.Size = new System.Drawing.Size(400, 96);
         this.staticGroupBoxDatabase.TabIndex = 0;
         this.staticGroupBoxDatabase.TabStop = false;
         // 
         // staticLabelPassword
         // 
         this.staticLabelPassword.Location = new System.Drawing.Point(12, 28);
         this.staticLabelPassword.Name = "staticLabelPassword";
         this.staticLabelPassword.Size = new System.Drawing.Size(200, 16);
         this.staticLabelPassword.TabIndex = 0;
         // 
         // mTextBoxPassword
         // 
         this.mTextBoxPassword.Location = new System.Drawing.Point(220, 25);
         this.mTextBoxPassword.Name = "mTextBoxPassword";
         this.mTextBoxPassword.PasswordChar = '*';
         this.mTextBoxPassword.Size = new System.Drawing.Size(160, 20);
         this.mTextBoxPassword.TabIndex = 1;
         // 
         // staticLabelMaxConnections
         // 
         this.staticLabelMaxConnections.Location = new System.Drawing.Point(12, 62);
         this.staticLabelMaxConnections.Name = "staticLabelMaxConnections";
         this.staticLabelMaxConnections.Size = new System.Drawing.Size(200, 16);
         this.staticLabelMaxConnections.TabIndex = 2;
         // 
         // mTextBoxMaxConnections
         // 
         this.mTextBoxMaxConnections.Location = new System.Drawing.Point(220, 59);
         this.mTextBoxMaxConnections.Name = "mTextBoxMaxConnections";
         this.mTextBoxMaxConnections.Size = new System.Drawing.Size(80, 20);
         this.mTextBoxMaxConnections.TabIndex = 3;
         // 
         // staticLabelRestart
         // 
         this.staticLabelRestart.Location = new System.Drawing.Point(8, 116);
         this.staticLabelRestart.Name = "staticLabelRestart";
         this.staticLabelRestart.Size = new System.Drawing.Size(400, 32);
         this.staticLabelRestart.TabIndex = 1;
         // 
         // VCDatabaseSettingsPage
         // 
         this.Controls.Add(this.staticGroupBoxDatabase);
         this.Controls.Add(this.staticLabelRestart);
         this.Name = "VCDatabaseSettingsPage";
         this.Size = new System.Drawing.Size(420, 300);
         this.staticGroupBoxDatabase.ResumeLayout(false);
         this.staticGroupBoxDatabase.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
