/*
 * Lets the user choose the DRS automation level and migration threshold for a new cluster. Choices
 * are written straight into the wizard's shared Cluster.DrsConfig as the radio buttons and track
 * bar change, not when the page is left. OnActivate reads DrsConfig back into the controls, so
 * earlier choices reappear when the user returns to the page. The track bar position and the
 * stored VmotionRate run in opposite directions and are converted by RateThresholdConversion.
 * AddSummaryItems builds the summary rows from DrsConfig alone.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Cluster.ClusterProperties.DRS;
using VpxClientCommon.WizardFramework;

namespace VpxClient.Cluster.NewClusterWizard
{
   public class DRSPg : TocWzPage
   {
      private IContainer components;
      private GroupBox mAutomationLevelGroupBox;
      private Label mStaticMigrationThresholdDetails;
      private Label staticAggressive;
      private Label staticConservative;
      private TrackBar mMigrationThresholdTrackBar;
      private Label staticMigrationThreshold;
      private RadioButton mFullyManualRadioButton;
      private Label staticFullyManualDetails;
      private RadioButton mPartiallyAutomatedRadioButton;
      private Label staticPartiallyAutomatedDetails;
      private RadioButton mFullyAutomatedRadioButton;
      private Label staticFullyAutomatedDetails;
      /// <summary>
      /// The wizard whose Cluster.DrsConfig this page edits; only the constructor that takes a
      /// parent sets it.
      /// </summary>
      private NewClusterWizard mParent;

      /// <summary>
      /// This constructor attaches no radio button handlers and leaves mParent unset, so checking
      /// the button here writes nothing to any DrsConfig.
      /// </summary>
      public DRSPg()
      {
         InitializeComponent();
         mFullyAutomatedRadioButton.Checked = true;
      }

      public DRSPg(TocWizard parent)
         : base(parent)
      {
         InitializeComponent();
         this.mParent = (NewClusterWizard) parent;
         this.mGroupDepth = 0;

         this.mTitle = Common.Localization.Resource.GetString("NewClusterWizard.DRS.Title");
         this.mSubtitle = Common.Localization.Resource.GetString("NewClusterWizard.DRS.SubTitle");
         this.mTocEntry = Common.Localization.Resource.GetString("NewClusterWizard.DRS.TOCentry");

         // Add the event handler for handling change event for the radiobuttons.
         this.mFullyManualRadioButton.CheckedChanged += new EventHandler(AutomationLevelCheckedChanged);
         this.mPartiallyAutomatedRadioButton.CheckedChanged += new EventHandler(AutomationLevelCheckedChanged);
         this.mFullyAutomatedRadioButton.CheckedChanged += new EventHandler(AutomationLevelCheckedChanged);
         // The handlers are attached before the defaults below, so that setting those defaults
         // fires them and pushes the values into DrsConfig.
         this.mMigrationThresholdTrackBar.ValueChanged += new EventHandler(this.mMigrationThresholdTrackBar_ValueChanged);

         // Setting the default settings.
         this.mMigrationThresholdTrackBar.Value = 3;
         // Checking this button fires AutomationLevelCheckedChanged, which stores fullyAutomated.
         // The track bar value 3 set just above reaches VmotionRate as 6 - 3 = 3 through its
         // ValueChanged handler.
         this.mFullyAutomatedRadioButton.Checked = true;
      }

      #region TocPageBase methods and properties
      /// <summary>
      /// Restores the controls from DrsConfig. The track bar is set first because the tip text is
      /// read from it.
      /// </summary>
      public override void OnActivate()
      {
         SetMigrationThresholdTrackBarValue();
         SetMigrationThresholdTip();
         SetAutomationLevelRadioButton();
         // Stores the rate even when DrsConfig had none. For example, a null VmotionRate leaves
         // the track bar at its position, say 3, and 3 is then written back.
         this.mParent.Cluster.DrsConfig.VmotionRate = RateThresholdConversion(this.mMigrationThresholdTrackBar.Value);
      }

      /// <summary>
      /// Fails only when none of the three automation radio buttons is checked.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         if (!this.mFullyAutomatedRadioButton.Checked &&
             !this.mFullyManualRadioButton.Checked &&
             !this.mPartiallyAutomatedRadioButton.Checked)
         {
            return PageValidationResult.Error;
         }

         return base.ValidateData();
      }

      /// <summary>
      /// Numbering starts at 1, so the field default 0 of mAutomationLevel names no level.
      /// </summary>
      public enum AutomationLevelValue
      {
         FullyManual = 1,
         PartiallyAutomated,
         FullyAutomated
      }

      /// <summary>
      /// Last level read from the radio buttons; only AutomationLevelCheckedChanged writes it.
      /// </summary>
      private AutomationLevelValue mAutomationLevel;

      /// <summary>
      /// Set the desired Automation Level according to the radiobutton
      /// </summary>
      private void SetAutomationLevel()
      {
         // A value matching no case, such as the field default 0, leaves DefaultVmBehavior as it
         // was.
         switch (this.mAutomationLevel)
         {
            case AutomationLevelValue.FullyManual:
               this.mParent.Cluster.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual;
               break;

            case AutomationLevelValue.PartiallyAutomated:
               this.mParent.Cluster.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated;
               break;

            case AutomationLevelValue.FullyAutomated:
               this.mParent.Cluster.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated;
               break;
         }
      }

      /// <summary>
      /// Set the desired radiobutton accoding the AutomationLevel
      /// </summary>
      private void SetAutomationLevelRadioButton()
      {
         // Checking a button here fires AutomationLevelCheckedChanged, which writes the same
         // behavior back. Any other behavior leaves the buttons as they are.
         if (this.mParent.Cluster.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual)
         {
            this.mFullyManualRadioButton.Checked = true;
         }
         else if (this.mParent.Cluster.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated)
         {
            this.mPartiallyAutomatedRadioButton.Checked = true;
         }
         else if (this.mParent.Cluster.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated)
         {
            this.mFullyAutomatedRadioButton.Checked = true;
         }
      }

      /// <summary>
      /// Reverses the 1..5 scale: 1 and 5 swap, 2 and 4 swap, and 3 stays 3. Applying it twice
      /// returns the input, so it converts in both directions between track bar position and
      /// VmotionRate.
      /// </summary>
      private static int RateThresholdConversion(int x)
      {
         int y = -x + 5 + 1;
         return y;
      }

      private void SetMigrationThresholdTrackBarValue()
      {
         // A missing rate leaves the track bar where it is; OnActivate then stores that position's
         // rate.
         if (this.mParent.Cluster.DrsConfig.VmotionRate == null)
            return;

         // Setting Value fires ValueChanged, which writes the same rate back and refreshes the
         // tip.
         this.mMigrationThresholdTrackBar.Value = RateThresholdConversion((int)this.mParent.Cluster.DrsConfig.VmotionRate);
      }

      /// <summary>
      /// TrackBar value to text display
      /// </summary>
      private void SetMigrationThresholdTip()
      {
         // The switch is on the rate, not the position, so track bar position 1 shows the texts
         // for rate 5. Any result outside 1..5 only asserts and keeps the old text.
         switch (RateThresholdConversion(this.mMigrationThresholdTrackBar.Value))
         {
            case 1:
               this.mStaticMigrationThresholdDetails.Text = Common.Localization.Resource.GetString("DRS.MigrationThreshold.1")
                  + Environment.NewLine + Common.Localization.Resource.GetString("DRS.MigrationThresholdDescription.1");
               break;
            case 2:
               this.mStaticMigrationThresholdDetails.Text = Common.Localization.Resource.GetString("DRS.MigrationThreshold.2")
                  + Environment.NewLine + Common.Localization.Resource.GetString("DRS.MigrationThresholdDescription.2");
               break;
            case 3:
               this.mStaticMigrationThresholdDetails.Text = Common.Localization.Resource.GetString("DRS.MigrationThreshold.3")
                  + Environment.NewLine + Common.Localization.Resource.GetString("DRS.MigrationThresholdDescription.3"); ;
               break;
            case 4:
               this.mStaticMigrationThresholdDetails.Text = Common.Localization.Resource.GetString("DRS.MigrationThreshold.4")
                  + Environment.NewLine + Common.Localization.Resource.GetString("DRS.MigrationThresholdDescription.4");
               break;
            case 5:
               this.mStaticMigrationThresholdDetails.Text = Common.Localization.Resource.GetString("DRS.MigrationThreshold.5")
                  + Environment.NewLine + Common.Localization.Resource.GetString("DRS.MigrationThresholdDescription.5");
               break;
            default:
               VpxDebug.Assert(false);
               break;
         }
      }

      #endregion

      #region Event Handlers
      /// <summary>
      /// Triggers the value of mAutomationLevel to be changed on check of radiobuttons. 
      /// </summary>
      /// <param name="sender">Source of the event</param>
      /// <param name="e">Event args</param>
      private void AutomationLevelCheckedChanged(object sender, EventArgs e)
      {
         // This runs for the button losing its check as well as for the one gaining it. Each time
         // it reads whichever button is checked now; if none is, the previous level is written
         // again.
         if (this.mFullyManualRadioButton.Checked)
         {
            mAutomationLevel = AutomationLevelValue.FullyManual;
         }
         else if (this.mPartiallyAutomatedRadioButton.Checked)
         {
            mAutomationLevel = AutomationLevelValue.PartiallyAutomated;
         }
         else if (this.mFullyAutomatedRadioButton.Checked)
         {
            mAutomationLevel = AutomationLevelValue.FullyAutomated;
         }
         SetAutomationLevel();
      }

      private void mMigrationThresholdTrackBar_ValueChanged(object sender, System.EventArgs e)
      {
         // For example, position 2 stores rate 6 - 2 = 4.
         this.mParent.Cluster.DrsConfig.VmotionRate = RateThresholdConversion(this.mMigrationThresholdTrackBar.Value);
         SetMigrationThresholdTip();
      }
      #endregion
      /// <summary>
      /// Adds nothing unless DRS is enabled in DrsConfig.
      /// </summary>
      public override void AddSummaryItems(ListView listView)
      {
         Vmomi.Cluster.DrsConfigInfo drsConfigNew = this.mParent.Cluster.DrsConfig;
         if ((VirtualInfrastructure.BoolOptional)true == (bool)drsConfigNew.Enabled)
         {
            // A blank row separates these rows from the rows added before them.
            AddSummaryItem(listView, String.Empty, String.Empty);
            AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.DRSPg.DRS"),
                           Common.Localization.Resource.GetString("NewClusterWizard.DRSPg.Enabled"));
            // The level and threshold rows appear only once VmotionRate holds a value, which
            // OnActivate and the track bar handler ensure.
            if (drsConfigNew.VmotionRate != null)
            {
               DrsAutomation.Level selectedLevel = DrsAutomation.EnumFromDrsBehavior(drsConfigNew.DefaultVmBehavior, null);
               String levelDescription = DrsAutomation.GetShortDisplayName(selectedLevel);
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.DRSPg.DRSAutomationLevel"),
                              levelDescription);
               string migration = null;
               // Only fully automated shows a threshold. Other levels leave migration null, so the
               // row shows the not-applicable text.
               if (drsConfigNew.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated)
               {
                  // VmotionRate already holds the rate, so it is passed without converting it from
                  // a track bar position.
                  migration = GetMigrationThresholdText((int)drsConfigNew.VmotionRate);
               }
               if (string.IsNullOrEmpty(migration))
               {
                  migration = VpxClient.Common.Localization.Resource.GetString("vpxClient.NA");
               }
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.DRSPg.DRSMigrationThreshold"),
                              migration);
            }
         }
      }

      /// <summary>
      /// Values outside 1..5 assert and return the number as text; for example, 7 gives "7".
      /// </summary>
      private String GetMigrationThresholdText(int n)
      {
         switch (n)
         {
            case 1: return Common.Localization.Resource.GetString("DRS.MigrationThreshold.1");
            case 2: return Common.Localization.Resource.GetString("DRS.MigrationThreshold.2");
            case 3: return Common.Localization.Resource.GetString("DRS.MigrationThreshold.3");
            case 4: return Common.Localization.Resource.GetString("DRS.MigrationThreshold.4");
            case 5: return Common.Localization.Resource.GetString("DRS.MigrationThreshold.5");
         }
         VpxDebug.Assert(false, "Invalid MigrationThreshold value");
         return n.ToString();
      }

      /// <summary>
      /// Adds one row with text1 in the first column and text2 as its subitem.
      /// </summary>
      private void AddSummaryItem(System.Windows.Forms.ListView listView, string text1, string text2)
      {
         ListViewItem item = new ListViewItem(text1);
         item.SubItems.Add(text2);
         listView.Items.Add(item);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Layout limits the track bar to 1..5 with LargeChange 1, so a page-up or page-down moves a
      /// single step.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRSPg));
         this.mAutomationLevelGroupBox = new System.Windows.Forms.GroupBox();
         this.mStaticMigrationThresholdDetails = new System.Windows.Forms.Label();
         this.staticAggressive = new System.Windows.Forms.Label();
         this.staticConservative = new System.Windows.Forms.Label();
         this.mMigrationThresholdTrackBar = new System.Windows.Forms.TrackBar();
         this.staticMigrationThreshold = new System.Windows.Forms.Label();
         this.staticFullyAutomatedDetails = new System.Windows.Forms.Label();
         this.mFullyAutomatedRadioButton = new System.Windows.Forms.RadioButton();
         this.staticPartiallyAutomatedDetails = new System.Windows.Forms.Label();
         this.mPartiallyAutomatedRadioButton = new System.Windows.Forms.RadioButton();
         this.staticFullyManualDetails = new System.Windows.Forms.Label();
         this.mFullyManualRadioButton = new System.Windows.Forms.RadioButton();
         this.mAutomationLevelGroupBox.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mMigrationThresholdTrackBar)).BeginInit();
         this.SuspendLayout();
         // 
         // mAutomationLevelGroupBox
         // 
         resources.ApplyResources(this.mAutomationLevelGroupBox, "mAutomationLevelGroupBox");
         this.mAutomationLevelGroupBox.Controls.Add(this.mStaticMigrationThresholdDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticAggressive);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticConservative);
         this.mAutomationLevelGroupBox.Controls.Add(this.mMigrationThresholdTrackBar);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticMigrationThreshold);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticFullyAutomatedDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.mFullyAutomatedRadioButton);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticPartiallyAutomatedDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.mPartiallyAutomatedRadioButton);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticFullyManualDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.mFullyManualRadioButton);
         this.mAutomationLevelGroupBox.Name = "mAutomationLevelGroupBox";
         this.mAutomationLevelGroupBox.TabStop = false;
         // 
         // mStaticMigrationThresholdDetails
         // 
         resources.ApplyResources(this.mStaticMigrationThresholdDetails, "mStaticMigrationThresholdDetails");
         this.mStaticMigrationThresholdDetails.Name = "mStaticMigrationThresholdDetails";
         // 
         // staticAggressive
         // 
         resources.ApplyResources(this.staticAggressive, "staticAggressive");
         this.staticAggressive.Name = "staticAggressive";
         // 
         // staticConservative
         // 
         resources.ApplyResources(this.staticConservative, "staticConservative");
         this.staticConservative.Name = "staticConservative";
         // 
         // mMigrationThresholdTrackBar
         // 
         resources.ApplyResources(this.mMigrationThresholdTrackBar, "mMigrationThresholdTrackBar");
         this.mMigrationThresholdTrackBar.LargeChange = 1;
         this.mMigrationThresholdTrackBar.Maximum = 5;
         this.mMigrationThresholdTrackBar.Minimum = 1;
         this.mMigrationThresholdTrackBar.Name = "mMigrationThresholdTrackBar";
         this.mMigrationThresholdTrackBar.Value = 1;
         this.mMigrationThresholdTrackBar.ValueChanged += new System.EventHandler(this.mMigrationThresholdTrackBar_ValueChanged);
         // 
         // staticMigrationThreshold
         // 
         resources.ApplyResources(this.staticMigrationThreshold, "staticMigrationThreshold");
         this.staticMigrationThreshold.Name = "staticMigrationThreshold";
         // 
         // staticFullyAutomatedDetails
         // 
         resources.ApplyResources(this.staticFullyAutomatedDetails, "staticFullyAutomatedDetails");
         this.staticFullyAutomatedDetails.Name = "staticFullyAutomatedDetails";
         // 
         // mFullyAutomatedRadioButton
         // 
         resources.ApplyResources(this.mFullyAutomatedRadioButton, "mFullyAutomatedRadioButton");
         this.mFullyAutomatedRadioButton.Name = "mFullyAutomatedRadioButton";
         // 
         // staticPartiallyAutomatedDetails
         // 
         resources.ApplyResources(this.staticPartiallyAutomatedDetails, "staticPartiallyAutomatedDetails");
         this.staticPartiallyAutomatedDetails.Name = "staticPartiallyAutomatedDetails";
         // 
         // mPartiallyAutomatedRadioButton
         // 
         resources.ApplyResources(this.mPartiallyAutomatedRadioButton, "mPartiallyAutomatedRadioButton");
         this.mPartiallyAutomatedRadioButton.Name = "mPartiallyAutomatedRadioButton";
         // 
         // staticFullyManualDetails
         // 
         resources.ApplyResources(this.staticFullyManualDetails, "staticFullyManualDetails");
         this.staticFullyManualDetails.Name = "staticFullyManualDetails";
         // 
         // mFullyManualRadioButton
         // 
         resources.ApplyResources(this.mFullyManualRadioButton, "mFullyManualRadioButton");
         this.mFullyManualRadioButton.Name = "mFullyManualRadioButton";
         // 
         // DRSPg
         // 
         this.Controls.Add(this.mAutomationLevelGroupBox);
         resources.ApplyResources(this, "$this");
         this.Name = "DRSPg";
         this.mAutomationLevelGroupBox.ResumeLayout(false);
         this.mAutomationLevelGroupBox.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mMigrationThresholdTrackBar)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
