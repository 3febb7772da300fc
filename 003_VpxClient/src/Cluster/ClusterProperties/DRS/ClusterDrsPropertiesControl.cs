/*
 * Builds the DRS page and keeps it in step with the editor given to Attach. The three automation
 * radio buttons are bound through a ControlBinder. The migration threshold is synced by hand in
 * both directions: a rate change in the editor moves the track bar and rewrites its text, and a
 * track bar move writes the converted position back. The advanced-options button copies the
 * editor's options into a modal form and writes them back only on OK. Dispose undoes the
 * subscription and bindings that OnLoad makes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// The DRS page of the cluster settings dialog: the automation level of the cluster (manual,
   /// partially or fully automated), the migration threshold (from conservative, rate 5, to
   /// aggressive, rate 1), and the advanced options of DRS. The controls are bound to the
   /// dialog's IClusterDrsEditor.
   /// </summary>
   internal class ClusterDrsPropertiesControl : UserControl
   {
      #region Fields

      private IClusterDrsEditor mEditor;
      private ControlBinder mControlBinder = new ControlBinder();

      private GroupBox mAutomationLevelGroupBox;
      private RadioButton mManualRadioButton;
      private Label staticManualDetails;
      private RadioButton mPartiallyAutomatedRadioButton;
      private Label staticPartiallyAutomatedDetails;
      private RadioButton mFullyAutomatedRadioButton;
      private Label staticFullyAutomatedDetails;
      private Label staticMigrationThreshold;
      private Label staticConservative;
      private TrackBar mMigrationThresholdTrackBar;
      private Label staticAggressive;
      private Label mMigrationThresholdDetails;
      private Button mAdvancedOptionsButton;

      #endregion

      public ClusterDrsPropertiesControl()
      {
         InitializeComponent();
      }

      /// <summary>Must be called before the page first loads, because OnLoad binds against this editor.</summary>
      public void Attach(IClusterDrsEditor editor)
      {
         VpxDebug.Assert(null != editor);
         mEditor = editor;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         VpxDebug.Assert(null != mEditor);

         // Button i stands for level i: Manual, PartiallyAutomated, Automated.
         mControlBinder.Bind(mEditor.Automation, mManualRadioButton, mPartiallyAutomatedRadioButton,
                             mFullyAutomatedRadioButton);
         // Without this subscription, a rate changed elsewhere would not move the track bar.
         mEditor.MigrationRate.ChoiceChanged += new EventHandler(OnMigrationRateChanged);
         // Shows the rate the editor already holds, because no ChoiceChanged fires for it.
         ShowMigrationRate();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && mEditor != null)
         {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in OnLoad, and the editor no longer refers to the disposed page.
            mEditor.MigrationRate.ChoiceChanged -= new EventHandler(OnMigrationRateChanged);
            mControlBinder.UnbindAll();
         }
         base.Dispose(disposing);
      }

      /// <summary>The track bar's position of a rate, and back: position 1 is rate 5, position 5 is rate 1.</summary>
      private static int RateThresholdConversion(int x)
      {
         // The mapping is its own inverse, since 6 - (6 - x) = x: rate 2 gives position 4, and
         // position 4 gives rate 2.
         return 6 - x;
      }

      private void ShowMigrationRate()
      {
         // Clamped to the track bar's Minimum and Maximum, 1 to 5, because TrackBar.Value throws
         // outside them, and only these rates name a threshold resource; a rate of 0 shows as 1.
         int rate = Math.Max(1, Math.Min(5, mEditor.MigrationRate.GetChoice()));
         // Moving the position raises ValueChanged, so OnTrackBarValueChanged calls SetChoice with
         // the rate converted back, the clamped rate where clamping took place.
         mMigrationThresholdTrackBar.Value = RateThresholdConversion(rate);
         mMigrationThresholdDetails.Text = Resource.GetString("DRS.MigrationThreshold." + rate)
            + Environment.NewLine + Resource.GetString("DRS.MigrationThresholdDescription." + rate);
      }

      #region Event handlers

      private void OnMigrationRateChanged(object sender, EventArgs e)
      {
         ShowMigrationRate();
      }

      private void OnTrackBarValueChanged(object sender, EventArgs e)
      {
         // Nothing is written until Attach has supplied an editor.
         if (mEditor != null)
         {
            mEditor.MigrationRate.SetChoice(RateThresholdConversion(mMigrationThresholdTrackBar.Value));
         }
      }

      private void OnAdvancedOptionsClick(object sender, EventArgs e)
      {
         using (ClusterDrsAdvancedOptionsForm form = new ClusterDrsAdvancedOptionsForm())
         {
            // The form's own localized title is the format's argument.
            form.Text = String.Format(Resource.GetString("DRS.ClusterDrsPropertiesControl.DRS"), form.Text);
            form.AdvancedOptions = mEditor.AdvancedOptions;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
               // On Cancel the editor keeps its options; on OK the getter builds a new array from
               // the grid.
               mEditor.AdvancedOptions = form.AdvancedOptions;
            }
         }
      }

      #endregion

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.mAutomationLevelGroupBox = new GroupBox();
         this.mManualRadioButton = new RadioButton();
         this.staticManualDetails = new Label();
         this.mPartiallyAutomatedRadioButton = new RadioButton();
         this.staticPartiallyAutomatedDetails = new Label();
         this.mFullyAutomatedRadioButton = new RadioButton();
         this.staticFullyAutomatedDetails = new Label();
         this.staticMigrationThreshold = new Label();
         this.staticConservative = new Label();
         this.mMigrationThresholdTrackBar = new TrackBar();
         this.staticAggressive = new Label();
         this.mMigrationThresholdDetails = new Label();
         this.mAdvancedOptionsButton = new Button();
         ((System.ComponentModel.ISupportInitialize)(this.mMigrationThresholdTrackBar)).BeginInit();
         this.SuspendLayout();
         // 
         // mAutomationLevelGroupBox
         // 
         this.mAutomationLevelGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mAutomationLevelGroupBox.Location = new Point(8, 8);
         this.mAutomationLevelGroupBox.Size = new Size(424, 352);
         this.mAutomationLevelGroupBox.Name = "mAutomationLevelGroupBox";
         this.mAutomationLevelGroupBox.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.AutomationLevel");
         this.mAutomationLevelGroupBox.Controls.Add(this.mManualRadioButton);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticManualDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.mPartiallyAutomatedRadioButton);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticPartiallyAutomatedDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.mFullyAutomatedRadioButton);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticFullyAutomatedDetails);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticMigrationThreshold);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticConservative);
         this.mAutomationLevelGroupBox.Controls.Add(this.mMigrationThresholdTrackBar);
         this.mAutomationLevelGroupBox.Controls.Add(this.staticAggressive);
         this.mAutomationLevelGroupBox.Controls.Add(this.mMigrationThresholdDetails);
         // 
         // mManualRadioButton
         // 
         this.mManualRadioButton.Location = new Point(12, 22);
         this.mManualRadioButton.Size = new Size(400, 20);
         this.mManualRadioButton.Name = "mManualRadioButton";
         this.mManualRadioButton.Tag = 0;
         this.mManualRadioButton.Text = Resource.GetString("DRS.DrsAutomation.Manual");
         this.staticManualDetails.Location = new Point(30, 44);
         this.staticManualDetails.Size = new Size(384, 30);
         this.staticManualDetails.Name = "staticManualDetails";
         this.staticManualDetails.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.ManualDetails");
         // 
         // mPartiallyAutomatedRadioButton
         // 
         this.mPartiallyAutomatedRadioButton.Location = new Point(12, 78);
         this.mPartiallyAutomatedRadioButton.Size = new Size(400, 20);
         this.mPartiallyAutomatedRadioButton.Name = "mPartiallyAutomatedRadioButton";
         this.mPartiallyAutomatedRadioButton.Tag = 1;
         this.mPartiallyAutomatedRadioButton.Text = Resource.GetString("DRS.DrsAutomation.PartiallyAutomated");
         this.staticPartiallyAutomatedDetails.Location = new Point(30, 100);
         this.staticPartiallyAutomatedDetails.Size = new Size(384, 30);
         this.staticPartiallyAutomatedDetails.Name = "staticPartiallyAutomatedDetails";
         this.staticPartiallyAutomatedDetails.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.PartiallyAutomatedDetails");
         // 
         // mFullyAutomatedRadioButton
         // 
         this.mFullyAutomatedRadioButton.Location = new Point(12, 134);
         this.mFullyAutomatedRadioButton.Size = new Size(400, 20);
         this.mFullyAutomatedRadioButton.Name = "mFullyAutomatedRadioButton";
         this.mFullyAutomatedRadioButton.Tag = 2;
         this.mFullyAutomatedRadioButton.Text = Resource.GetString("DRS.DrsAutomation.Automated");
         this.staticFullyAutomatedDetails.Location = new Point(30, 156);
         this.staticFullyAutomatedDetails.Size = new Size(384, 30);
         this.staticFullyAutomatedDetails.Name = "staticFullyAutomatedDetails";
         this.staticFullyAutomatedDetails.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.FullyAutomatedDetails");
         // 
         // migration threshold
         // 
         this.staticMigrationThreshold.Location = new Point(30, 196);
         this.staticMigrationThreshold.Size = new Size(384, 18);
         this.staticMigrationThreshold.Name = "staticMigrationThreshold";
         this.staticMigrationThreshold.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.MigrationThreshold");
         this.staticConservative.Location = new Point(30, 222);
         this.staticConservative.Size = new Size(80, 18);
         this.staticConservative.Name = "staticConservative";
         this.staticConservative.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.Conservative");
         this.mMigrationThresholdTrackBar.Location = new Point(112, 214);
         this.mMigrationThresholdTrackBar.Size = new Size(200, 45);
         this.mMigrationThresholdTrackBar.Minimum = 1;
         this.mMigrationThresholdTrackBar.Maximum = 5;
         this.mMigrationThresholdTrackBar.LargeChange = 1;
         this.mMigrationThresholdTrackBar.Value = 3;
         this.mMigrationThresholdTrackBar.Name = "mMigrationThresholdTrackBar";
         this.mMigrationThresholdTrackBar.ValueChanged += new EventHandler(this.OnTrackBarValueChanged);
         this.staticAggressive.Location = new Point(318, 222);
         this.staticAggressive.Size = new Size(90, 18);
         this.staticAggressive.Name = "staticAggressive";
         this.staticAggressive.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.Aggressive");
         this.mMigrationThresholdDetails.Location = new Point(30, 262);
         this.mMigrationThresholdDetails.Size = new Size(384, 80);
         this.mMigrationThresholdDetails.Name = "mMigrationThresholdDetails";
         // 
         // mAdvancedOptionsButton
         // 
         this.mAdvancedOptionsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.mAdvancedOptionsButton.Location = new Point(312, 370);
         this.mAdvancedOptionsButton.Size = new Size(120, 24);
         this.mAdvancedOptionsButton.Name = "mAdvancedOptionsButton";
         this.mAdvancedOptionsButton.Text = Resource.GetString("DRS.ClusterDrsPropertiesControl.AdvancedOptions");
         this.mAdvancedOptionsButton.Click += new EventHandler(this.OnAdvancedOptionsClick);
         // 
         // ClusterDrsPropertiesControl
         // 
         this.Controls.Add(this.mAutomationLevelGroupBox);
         this.Controls.Add(this.mAdvancedOptionsButton);
         this.Name = "ClusterDrsPropertiesControl";
         this.Size = new Size(442, 420);
         ((System.ComponentModel.ISupportInitialize)(this.mMigrationThresholdTrackBar)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
