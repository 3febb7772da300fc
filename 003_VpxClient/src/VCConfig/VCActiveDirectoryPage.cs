/*
 * Binds a page of directory settings to its controls and keeps the optional rows' enabled state in
 * step with their check boxes. The constructor builds the controls and then fills in their
 * localized text. AttachSettings stores the settings object. OnLoad binds five settings to five
 * controls through the base class's ControlBinder and then syncs the enabled state. Both check
 * boxes share one CheckedChanged handler that repeats that sync.
 */
namespace VpxClient.VCConfig
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClient.Common.Localization;

   /// <summary>
   /// Wizard page for the directory settings held by an IActiveDirectorySettings: the directory
   /// timeout, the query limit and the validation of users and groups. The limit and the period
   /// can be edited only while their enable box is checked. AttachSettings must be called before
   /// the page loads.
   /// </summary>
   internal class VCActiveDirectoryPage : VCBasePage
   {
      #region Variables
      /// <summary>
      /// Null until AttachSettings runs; OnLoad reads it with no null check, so a page loaded
      /// before attaching fails at the first Bind.
      /// </summary>
      private IActiveDirectorySettings mSettings;
      #endregion

      private System.Windows.Forms.GroupBox staticGroupBoxDirectory;
      private System.Windows.Forms.Label staticLabelTimeout;
      private System.Windows.Forms.TextBox mTextBoxTimeout;
      private System.Windows.Forms.Label staticLabelTimeoutUnits;
      private System.Windows.Forms.CheckBox mCheckBoxQueryLimit;
      private System.Windows.Forms.Label staticLabelQueryLimit;
      private System.Windows.Forms.TextBox mTextBoxQueryLimit;
      private System.Windows.Forms.CheckBox mCheckBoxValidation;
      private System.Windows.Forms.Label staticLabelValidationPeriod;
      private System.Windows.Forms.TextBox mTextBoxValidationPeriod;
      private System.Windows.Forms.Label staticLabelValidationUnits;

      #region Construction/Destruction

      public VCActiveDirectoryPage() : base()
      {
         InitializeComponent();

         // Must follow InitializeComponent, since LoadStrings writes the Text of controls that
         // method creates; in the reverse order those fields are still null.
         LoadStrings();

         mPageContextID = 1028;
      }

      #endregion

      #region Public methods

      public void AttachSettings(IActiveDirectorySettings settings)
      {
         VpxDebug.Assert(null != settings);

         mSettings = settings;
      }

      #endregion

      #region Event handlers

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         ControlBinder.Bind(mSettings.ConnectionTimeout, mTextBoxTimeout);
         ControlBinder.Bind(mSettings.EnableQueryLimit, mCheckBoxQueryLimit);
         ControlBinder.Bind(mSettings.QuerySizeLimit, mTextBoxQueryLimit);
         ControlBinder.Bind(mSettings.EnableValidation, mCheckBoxValidation);
         ControlBinder.Bind(mSettings.ValidationPeriod, mTextBoxValidationPeriod);

         // CheckedChanged fires only on a change, so the boxes are synced once after binding.
         UpdateControls();
      }

      /// <summary>
      /// Wired to both check boxes in InitializeComponent; a change to either one recomputes the
      /// enabled state of both rows.
      /// </summary>
      private void mCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

      private void UpdateControls()
      {
         // Each chained assignment copies one Checked value to every control of its row. With the
         // query limit box cleared, its label and text box are both disabled, while the box itself
         // and the timeout row are never touched here.
         staticLabelQueryLimit.Enabled = mTextBoxQueryLimit.Enabled = mCheckBoxQueryLimit.Checked;
         staticLabelValidationPeriod.Enabled = mTextBoxValidationPeriod.Enabled =
            staticLabelValidationUnits.Enabled = mCheckBoxValidation.Checked;
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("VCWz.ActiveDirectoryPage.Title");
         mSubtitle = Resource.GetString("VCWz.ActiveDirectoryPage.SubTitle");
         mTocEntry = Resource.GetString("VCWz.ActiveDirectoryPage.TocEntry");
         mSummaryOption = string.Empty;

         staticGroupBoxDirectory.Text = Resource.GetString("VCWz.ActiveDirectoryPage.Directory");
         staticLabelTimeout.Text = Resource.GetString("VCWz.ActiveDirectoryPage.Timeout");
         staticLabelTimeoutUnits.Text = Resource.GetString("VCWz.ActiveDirectoryPage.Seconds");
         mCheckBoxQueryLimit.Text = Resource.GetString("VCWz.ActiveDirectoryPage.EnableQueryLimit");
         staticLabelQueryLimit.Text = Resource.GetString("VCWz.ActiveDirectoryPage.QueryLimit");
         mCheckBoxValidation.Text = Resource.GetString("VCWz.ActiveDirectoryPage.EnableValidation");
         staticLabelValidationPeriod.Text = Resource.GetString("VCWz.ActiveDirectoryPage.ValidationPeriod");
         staticLabelValidationUnits.Text = Resource.GetString("VCWz.ActiveDirectoryPage.Minutes");
      }

      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Lays out one group box: the timeout row on top, then each check box with its dependent row
      /// indented below it (x 30 against 12), with tab order running 0 to 9 down the rows.
      /// </summary>
      private void InitializeComponent()
      {
         this.staticGroupBoxDirectory = new System.Windows.Forms.GroupBox();
         this.staticLabelTimeout = new System.Windows.Forms.Label();
         this.mTextBoxTimeout = new System.Windows.Forms.TextBox();
         this.staticLabelTimeoutUnits = new System.Windows.Forms.Label();
         this.mCheckBoxQueryLimit = new System.Windows.Forms.CheckBox();
         this.staticLabelQueryLimit = new System.Windows.Forms.Label();
         this.mTextBoxQueryLimit = new System.Windows.Forms.TextBox();
         this.mCheckBoxValidation = new System.Windows.Forms.CheckBox();
         this.staticLabelValidationPeriod = new System.Windows.Forms.Label();
         this.mTextBoxValidationPeriod = new System.Windows.Forms.TextBox();
         this.staticLabelValidationUnits = new System.Windows.Forms.Label();
         this.staticGroupBoxDirectory.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxDirectory
         // 
         this.staticGroupBoxDirectory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.staticGroupBoxDirectory.Controls.Add(this.staticLabelTimeout);
         this.staticGroupBoxDirectory.Controls.Add(this.mTextBoxTimeout);
         this.staticGroupBoxDirectory.Controls.Add(this.staticLabelTimeoutUnits);
         this.staticGroupBoxDirectory.Controls.Add(this.mCheckBoxQueryLimit);
         this.staticGroupBoxDirectory.Controls.Add(this.staticLabelQueryLimit);
         this.staticGroupBoxDirectory.Controls.Add(this.mTextBoxQueryLimit);
         this.staticGroupBoxDirectory.Controls.Add(this.mCheckBoxValidation);
         this.staticGroupBoxDirectory.Controls.Add(this.staticLabelValidationPeriod);
         this.staticGroupBoxDirectory.Controls.Add(this.mTextBoxValidationPeriod);
         this.staticGroupBoxDirectory.Controls.Add(this.staticLabelValidationUnits);
         this.staticGroupBoxDirectory.Location = new System.Drawing.Point(8, 8);
         this.staticGroupBoxDirectory.Name = "staticGroupBoxDirectory";
         this.staticGroupBoxDirectory.Size = new System.Drawing.Size(400, 200);
         this.staticGroupBoxDirectory.TabIndex = 0;
         this.staticGroupBoxDirectory.TabStop = false;
         // 
         // staticLabelTimeout
         // 
         this.staticLabelTimeout.Location = new System.Drawing.Point(12, 26);
         this.staticLabelTimeout.Name = "staticLabelTimeout";
         this.staticLabelTimeout.Size = new System.Drawing.Size(200, 16);
         this.staticLabelTimeout.TabIndex = 0;
         // 
         // mTextBoxTimeout
         // 
         this.mTextBoxTimeout.Location = new System.Drawing.Point(220, 23);
         this.mTextBoxTimeout.Name = "mTextBoxTimeout";
         this.mTextBoxTimeout.Size = new System.Drawing.Size(80, 20);
         this.mTextBoxTimeout.TabIndex = 1;
         // 
         // staticLabelTimeoutUnits
         // 
         this.staticLabelTimeoutUnits.Location = new System.Drawing.Point(306, 26);
         this.staticLabelTimeoutUnits.Name = "staticLabelTimeoutUnits";
         this.staticLabelTimeoutUnits.Size = new System.Drawing.Size(80, 16);
         this.staticLabelTimeoutUnits.TabIndex = 2;
         // 
         // mCheckBoxQueryLimit
         // 
         this.mCheckBoxQueryLimit.Location = new System.Drawing.Point(12, 60);
         this.mCheckBoxQueryLimit.Name = "mCheckBoxQueryLimit";
         this.mCheckBoxQueryLimit.Size = new System.Drawing.Size(370, 20);
         this.mCheckBoxQueryLimit.TabIndex = 3;
         this.mCheckBoxQueryLimit.CheckedChanged += new System.EventHandler(this.mCheckBox_CheckedChanged);
         // 
         // staticLabelQueryLimit
         // 
         this.staticLabelQueryLimit.Location = new System.Drawing.Point(30, 88);
         this.staticLabelQueryLimit.Name = "staticLabelQueryLimit";
         this.staticLabelQueryLimit.Size = new System.Drawing.Size(182, 16);
         this.staticLabelQueryLimit.TabIndex = 4;
         // 
         // mTextBoxQueryLimit
         // 
         this.mTextBoxQueryLimit.Location = new System.Drawing.Point(220, 85);
         this.mTextBoxQueryLimit.Name = "mTextBoxQueryLimit";
         this.mTextBoxQueryLimit.Size = new System.Drawing.Size(80, 20);
         this.mTextBoxQueryLimit.TabIndex = 5;
         // 
         // mCheckBoxValidation
         // 
         this.mCheckBoxValidation.Location = new System.Drawing.Point(12, 124);
         this.mCheckBoxValidation.Name = "mCheckBoxValidation";
         this.mCheckBoxValidation.Size = new System.Drawing.Size(370, 20);
         this.mCheckBoxValidation.TabIndex = 6;
         this.mCheckBoxValidation.CheckedChanged += new System.EventHandler(this.mCheckBox_CheckedChanged);
         // 
         // staticLabelValidationPeriod
         // 
         this.staticLabelValidationPeriod.Location = new System.Drawing.Point(30, 152);
         this.staticLabelValidationPeriod.Name = "staticLabelValidationPeriod";
         this.staticLabelValidationPeriod.Size = new System.Drawing.Size(182, 16);
         this.staticLabelValidationPeriod.TabIndex = 7;
         // 
         // mTextBoxValidationPeriod
         // 
         this.mTextBoxValidationPeriod.Location = new System.Drawing.Point(220, 149);
         this.mTextBoxValidationPeriod.Name = "mTextBoxValidationPeriod";
         this.mTextBoxValidationPeriod.Size = new System.Drawing.Size(80, 20);
         this.mTextBoxValidationPeriod.TabIndex = 8;
         // 
         // staticLabelValidationUnits
         // 
         this.staticLabelValidationUnits.Location = new System.Drawing.Point(306, 152);
         this.staticLabelValidationUnits.Name = "staticLabelValidationUnits";
         this.staticLabelValidationUnits.Size = new System.Drawing.Size(80, 16);
         this.staticLabelValidationUnits.TabIndex = 9;
         // 
         // VCActiveDirectoryPage
         // 
         this.Controls.Add(this.staticGroupBoxDirectory);
         this.Name = "VCActiveDirectoryPage";
         this.Size = new System.Drawing.Size(420, 300);
         this.staticGroupBoxDirectory.ResumeLayout(false);
         this.staticGroupBoxDirectory.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
