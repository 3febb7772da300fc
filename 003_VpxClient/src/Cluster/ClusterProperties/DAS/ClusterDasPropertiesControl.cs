/*
 * Shows the HA settings of a cluster and binds its controls to an IClusterDasEditor. Initialize
 * either takes the dialog's editor and hides the HA check box, or builds an IClusterDasEditorImpl
 * of its own from a configuration and shows the check box; both then run Bind, which rewires the
 * bindings and the HA switch handler and hands the editor to a VMHmSettingsController. Monitoring
 * settings go the other way through that controller, which is given this control as its
 * IHaSettingsView: DisplayHmSettings writes them onto the controls, and the handlers pass the
 * user's changes back to the controller. The IHaSettingsView getters read the editor, or the
 * controls directly while no editor is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Cluster.ClusterProperties.DAS.Controllers;
using VpxClient.Cluster.ClusterProperties.DAS.Views;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   /// <summary>
   /// The HA (DAS) page of the cluster settings dialog and of the new cluster wizard: the number
   /// of host failures allowed, admission control, the restart priority and isolation response
   /// machines get, and virtual machine monitoring with its sensitivity (VMHmSettingsController
   /// keeps that in the advanced options). The controls are bound to an IClusterDasEditor; the
   /// wizard gives a configuration instead, which the page edits through an editor of its own and
   /// shows with its own HA switch.
   /// </summary>
   internal class ClusterDasPropertiesControl : UserControl, IHaSettingsView
   {
      #region Fields

      /// <summary>
      /// Either the editor the dialog gives or mOwnEditor; null until one of the Initialize
      /// overloads runs.
      /// </summary>
      private IClusterDasEditor mEditor;
      /// <summary>
      /// Set only by the configuration overload of Initialize.
      /// </summary>
      private IClusterDasEditorImpl mOwnEditor;
      private VMHmSettingsController mController;
      private ControlBinder mControlBinder = new ControlBinder();
      /// <summary>
      /// True while DisplayHmSettings writes the monitoring controls, so the CheckedChanged events
      /// it raises are not sent back to the controller as user changes.
      /// </summary>
      private bool mShowingHmSettings;
      /// <summary>
      /// Whether the HA check box is shown, which makes the group boxes follow its state.
      /// </summary>
      private bool mHasOwnSwitch;

      private CheckBox mEnableDasCheckBox;
      private GroupBox mHostFailuresGroupBox;
      private Label staticFailoverLevel;
      private NumericUpDown mFailoverLevel;
      private GroupBox mAdmissionControlGroupBox;
      private RadioButton mPreventRadioButton;
      private RadioButton mAllowRadioButton;
      private GroupBox mVmOptionsGroupBox;
      private Label staticRestartPriority;
      private ComboBox mRestartPriorityComboBox;
      private Label staticIsolationResponse;
      private ComboBox mIsolationResponseComboBox;
      private GroupBox mMonitoringGroupBox;
      private CheckBox mEnableMonitoringCheckBox;
      private Label staticSensitivity;
      private RadioButton mLowRadioButton;
      private RadioButton mMediumRadioButton;
      private RadioButton mHighRadioButton;
      private RadioButton mCustomRadioButton;
      private Button mAdvancedOptionsButton;

      #endregion

      public ClusterDasPropertiesControl()
      {
         InitializeComponent();
         // Made after InitializeComponent and given this control as its view; it has no editor
         // until Bind calls its Initialize.
         mController = new VMHmSettingsController(this);
      }

      #region Initialization

      /// <summary>Binds the page to the cluster settings dialog's HA editor.</summary>
      public void Initialize(IClusterDasEditor editor)
      {
         VpxDebug.Assert(null != editor);
         mEditor = editor;
         mHasOwnSwitch = false;
         mEnableDasCheckBox.Visible = false;
         Bind();
      }

      /// <summary>
      /// Shows a configuration the wizard makes: the page edits it through an editor of its own,
      /// and its HA switch is shown.
      /// </summary>
      public void Initialize(Vmomi.Cluster.DasConfigInfo info)
      {
         mOwnEditor = new IClusterDasEditorImpl();
         mOwnEditor.Initialize(info);
         mEditor = mOwnEditor;
         mHasOwnSwitch = true;
         mEnableDasCheckBox.Visible = true;
         Bind();
      }

      private void Bind()
      {
         // Drops the bindings of an earlier Initialize so the controls are not left bound to an
         // earlier editor.
         mControlBinder.UnbindAll();
         // Removing before adding keeps a single subscription when Bind runs again with the same
         // editor.
         mEditor.EnableService.StateChanged -= new EventHandler(OnEnableServiceChanged);
         mEditor.EnableService.StateChanged += new EventHandler(OnEnableServiceChanged);
         mControlBinder.Bind(mEditor.EnableService, mEnableDasCheckBox);
         mControlBinder.Bind(mEditor.FailoverLevel, mFailoverLevel);
         // Prevent stands for admission control on and Allow for off; the getter below reads
         // Prevent as the enabled state when there is no editor.
         mControlBinder.Bind(mEditor.AdmissionControlEnabled, mPreventRadioButton, mAllowRadioButton);
         mControlBinder.Bind(mEditor.RestartPriority, mRestartPriorityComboBox);
         mControlBinder.Bind(mEditor.IsolationResponse, mIsolationResponseComboBox);
         // The controller gets the editor only after the bindings are in place.
         mController.Initialize(mEditor);
         // StateChanged fires only on a change, so the enabled state of the groups is set here
         // once for the current value.
         ShowServiceState();
      }

      /// <summary>With its own HA switch, the page's settings can be changed only while HA is on.</summary>
      private void ShowServiceState()
      {
         // For example, with its own switch and HA off, on is false and all four group boxes are
         // disabled; without its own switch they stay enabled whatever the state.
         bool on = !mHasOwnSwitch || mEditor.EnableService.State;
         mHostFailuresGroupBox.Enabled = on;
         mAdmissionControlGroupBox.Enabled = on;
         mVmOptionsGroupBox.Enabled = on;
         mMonitoringGroupBox.Enabled = on;
      }

      #endregion

      #region Properties

      /// <summary>Whether the page offers the advanced options of HA.</summary>
      public bool EnableAdvancedOptions
      {
         get { return mAdvancedOptionsButton.Visible; }
         set { mAdvancedOptionsButton.Visible = value; }
      }

      /// <summary>The virtual machine monitoring settings chosen.</summary>
      public AdvancedVMHmSettings HealthMonitoringSettings
      {
         get { return mController.HealthMonitoringSettings; }
      }

      #endregion

      #region IHaSettingsView Members

      public void DisplayHmSettings(AdvancedVMHmSettings advancedDasSettings)
      {
         // Set before writing the controls and cleared in finally, so an exception cannot leave
         // user changes ignored.
         mShowingHmSettings = true;
         try
         {
            mEnableMonitoringCheckBox.Checked = advancedDasSettings.FailoverEnabled;
            mLowRadioButton.Checked = advancedDasSettings.AdvancedDasSettingsType == VMHmSettingsType.Low;
            mMediumRadioButton.Checked = advancedDasSettings.AdvancedDasSettingsType == VMHmSettingsType.Medium;
            mHighRadioButton.Checked = advancedDasSettings.AdvancedDasSettingsType == VMHmSettingsType.High;
            mCustomRadioButton.Checked = advancedDasSettings.AdvancedDasSettingsType == VMHmSettingsType.Custom;
            // Custom is shown only while the settings are custom: it can't be picked.
            mCustomRadioButton.Visible = mCustomRadioButton.Checked;
            // The sensitivity label and buttons follow the monitoring check box, which itself
            // stays enabled so monitoring can be turned back on.
            bool on = advancedDasSettings.FailoverEnabled;
            staticSensitivity.Enabled = on;
            mLowRadioButton.Enabled = on;
            mMediumRadioButton.Enabled = on;
            mHighRadioButton.Enabled = on;
            mCustomRadioButton.Enabled = on;
         }
         finally
         {
            mShowingHmSettings = false;
         }
      }

      public int FailoverLevel
      {
         // Without an editor the value comes straight from the control.
         get { return mEditor == null ? (int)mFailoverLevel.Value : mEditor.FailoverLevel.Value; }
      }

      public Vmomi.Cluster.DasVmSettings.RestartPriority RestartPriority
      {
         get
         {
            // The choice is null when there is no editor or nothing is selected; both cases fall
            // back to medium, the editor's own default.
            IClusterDasEditorImpl.EnumChoice choice = mEditor == null ? null
               : mEditor.RestartPriority.SelectedItem as IClusterDasEditorImpl.EnumChoice;
            return choice == null ? Vmomi.Cluster.DasVmSettings.RestartPriority.medium
                                  : (Vmomi.Cluster.DasVmSettings.RestartPriority)choice.Value;
         }
      }

      public Vmomi.Cluster.DasVmSettings.IsolationResponse IsolationResponse
      {
         get
         {
            IClusterDasEditorImpl.EnumChoice choice = mEditor == null ? null
               : mEditor.IsolationResponse.SelectedItem as IClusterDasEditorImpl.EnumChoice;
            // Falls back to powerOff, the editor's default, in the same cases.
            return choice == null ? Vmomi.Cluster.DasVmSettings.IsolationResponse.powerOff
                                  : (Vmomi.Cluster.DasVmSettings.IsolationResponse)choice.Value;
         }
      }

      public bool AdmissionControlEnabled
      {
         get { return mEditor == null ? mPreventRadioButton.Checked : mEditor.AdmissionControlEnabled.State; }
      }

      public bool EnableService
      {
         get { return mEditor == null ? mEnableDasCheckBox.Checked : mEditor.EnableService.State; }
      }

      #endregion

      #region Event handlers

      private void OnEnableServiceChanged(object sender, EventArgs e)
      {
         ShowServiceState();
      }

      private void OnEnableMonitoringChanged(object sender, EventArgs e)
      {
         // Only a change the user makes is passed to the controller.
         if (!mShowingHmSettings)
         {
            mController.ChangeEnableHm(mEnableMonitoringCheckBox.Checked);
         }
      }

      private void OnSensitivityChanged(object sender, EventArgs e)
      {
         RadioButton button = (RadioButton)sender;
         // CheckedChanged fires both for the button turned off and for the one turned on; only the
         // one turned on is forwarded, so a single change of sensitivity reaches the controller
         // once.
         if (mShowingHmSettings || !button.Checked)
         {
            return;
         }
         // The Tag of each sensitivity button holds its VMHmSettingsType; Custom has no handler
         // attached, so it is never forwarded.
         mController.ChangePredefinedConfiguration((VMHmSettingsType)button.Tag);
      }

      private void OnAdvancedOptionsClick(object sender, EventArgs e)
      {
         // Starts from the sensitivity type of the current settings.
         mController.ChangeAdvancedOptions(HealthMonitoringSettings.AdvancedDasSettingsType);
      }

      #endregion

      #region Component Designer generated code

      /// <summary>
      /// The failover level range comes from the editor's constants, and the sensitivity buttons
      /// carry their types in Tag for OnSensitivityChanged.
      /// </summary>
      private void InitializeComponent()
      {
         this.mEnableDasCheckBox = new CheckBox();
         this.mHostFailuresGroupBox = new GroupBox();
         this.staticFailoverLevel = new Label();
         this.mFailoverLevel = new NumericUpDown();
         this.mAdmissionControlGroupBox = new GroupBox();
         this.mPreventRadioButton = new RadioButton();
         this.mAllowRadioButton = new RadioButton();
         this.mVmOptionsGroupBox = new GroupBox();
         this.staticRestartPriority = new Label();
         this.mRestartPriorityComboBox = new ComboBox();
         this.staticIsolationResponse = new Label();
         this.mIsolationResponseComboBox = new ComboBox();
         this.mMonitoringGroupBox = new GroupBox();
         this.mEnableMonitoringCheckBox = new CheckBox();
         this.staticSensitivity = new Label();
         this.mLowRadioButton = new RadioButton();
         this.mMediumRadioButton = new RadioButton();
         this.mHighRadioButton = new RadioButton();
         this.mCustomRadioButton = new RadioButton();
         this.mAdvancedOptionsButton = new Button();
         ((System.ComponentModel.ISupportInitialize)(this.mFailoverLevel)).BeginInit();
         this.SuspendLayout();
         // 
         // mEnableDasCheckBox
         // 
         this.mEnableDasCheckBox.Location = new Point(12, 8);
         this.mEnableDasCheckBox.Size = new Size(420, 20);
         this.mEnableDasCheckBox.Name = "mEnableDasCheckBox";
         this.mEnableDasCheckBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.EnableDas");
         // 
         // mHostFailuresGroupBox
         // 
         this.mHostFailuresGroupBox.Location = new Point(8, 32);
         this.mHostFailuresGroupBox.Size = new Size(424, 52);
         this.mHostFailuresGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mHostFailuresGroupBox.Name = "mHostFailuresGroupBox";
         this.mHostFailuresGroupBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.HostFailures");
         this.mHostFailuresGroupBox.Controls.Add(this.staticFailoverLevel);
         this.mHostFailuresGroupBox.Controls.Add(this.mFailoverLevel);
         this.staticFailoverLevel.Location = new Point(10, 22);
         this.staticFailoverLevel.Size = new Size(250, 18);
         this.staticFailoverLevel.Name = "staticFailoverLevel";
         this.staticFailoverLevel.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.FailoverLevel");
         this.mFailoverLevel.Location = new Point(270, 20);
         this.mFailoverLevel.Size = new Size(50, 20);
         this.mFailoverLevel.Minimum = IClusterDasEditorImpl.MinFailoverLevel;
         this.mFailoverLevel.Maximum = IClusterDasEditorImpl.MaxFailoverLevel;
         this.mFailoverLevel.Name = "mFailoverLevel";
         // 
         // mAdmissionControlGroupBox
         // 
         this.mAdmissionControlGroupBox.Location = new Point(8, 90);
         this.mAdmissionControlGroupBox.Size = new Size(424, 74);
         this.mAdmissionControlGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mAdmissionControlGroupBox.Name = "mAdmissionControlGroupBox";
         this.mAdmissionControlGroupBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.AdmissionControl");
         this.mAdmissionControlGroupBox.Controls.Add(this.mPreventRadioButton);
         this.mAdmissionControlGroupBox.Controls.Add(this.mAllowRadioButton);
         this.mPreventRadioButton.Location = new Point(10, 20);
         this.mPreventRadioButton.Size = new Size(404, 20);
         this.mPreventRadioButton.Name = "mPreventRadioButton";
         this.mPreventRadioButton.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.Prevent");
         this.mAllowRadioButton.Location = new Point(10, 44);
         this.mAllowRadioButton.Size = new Size(404, 20);
         this.mAllowRadioButton.Name = "mAllowRadioButton";
         this.mAllowRadioButton.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.Allow");
         // 
         // mVmOptionsGroupBox
         // 
         this.mVmOptionsGroupBox.Location = new Point(8, 170);
         this.mVmOptionsGroupBox.Size = new Size(424, 80);
         this.mVmOptionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mVmOptionsGroupBox.Name = "mVmOptionsGroupBox";
         this.mVmOptionsGroupBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.VmOptions");
         this.mVmOptionsGroupBox.Controls.Add(this.staticRestartPriority);
         this.mVmOptionsGroupBox.Controls.Add(this.mRestartPriorityComboBox);
         this.mVmOptionsGroupBox.Controls.Add(this.staticIsolationResponse);
         this.mVmOptionsGroupBox.Controls.Add(this.mIsolationResponseComboBox);
         this.staticRestartPriority.Location = new Point(10, 23);
         this.staticRestartPriority.Size = new Size(200, 18);
         this.staticRestartPriority.Name = "staticRestartPriority";
         this.staticRestartPriority.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.RestartPriority");
         this.mRestartPriorityComboBox.Location = new Point(214, 20);
         this.mRestartPriorityComboBox.Size = new Size(196, 21);
         this.mRestartPriorityComboBox.Name = "mRestartPriorityComboBox";
         this.staticIsolationResponse.Location = new Point(10, 51);
         this.staticIsolationResponse.Size = new Size(200, 18);
         this.staticIsolationResponse.Name = "staticIsolationResponse";
         this.staticIsolationResponse.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.IsolationResponse");
         this.mIsolationResponseComboBox.Location = new Point(214, 48);
         this.mIsolationResponseComboBox.Size = new Size(196, 21);
         this.mIsolationResponseComboBox.Name = "mIsolationResponseComboBox";
         // 
         // mMonitoringGroupBox
         // 
         this.mMonitoringGroupBox.Location = new Point(8, 256);
         this.mMonitoringGroupBox.Size = new Size(424, 130);
         this.mMonitoringGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mMonitoringGroupBox.Name = "mMonitoringGroupBox";
         this.mMonitoringGroupBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.VmMonitoring");
         this.mMonitoringGroupBox.Controls.Add(this.mEnableMonitoringCheckBox);
         this.mMonitoringGroupBox.Controls.Add(this.staticSensitivity);
         this.mMonitoringGroupBox.Controls.Add(this.mLowRadioButton);
         this.mMonitoringGroupBox.Controls.Add(this.mMediumRadioButton);
         this.mMonitoringGroupBox.Controls.Add(this.mHighRadioButton);
         this.mMonitoringGroupBox.Controls.Add(this.mCustomRadioButton);
         this.mMonitoringGroupBox.Controls.Add(this.mAdvancedOptionsButton);
         this.mEnableMonitoringCheckBox.Location = new Point(10, 20);
         this.mEnableMonitoringCheckBox.Size = new Size(404, 20);
         this.mEnableMonitoringCheckBox.Name = "mEnableMonitoringCheckBox";
         this.mEnableMonitoringCheckBox.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.EnableVmMonitoring");
         this.mEnableMonitoringCheckBox.CheckedChanged += new EventHandler(this.OnEnableMonitoringChanged);
         this.staticSensitivity.Location = new Point(26, 46);
         this.staticSensitivity.Size = new Size(100, 18);
         this.staticSensitivity.Name = "staticSensitivity";
         this.staticSensitivity.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.Sensitivity");
         this.mLowRadioButton.Location = new Point(130, 44);
         this.mLowRadioButton.Size = new Size(70, 20);
         this.mLowRadioButton.Name = "mLowRadioButton";
         this.mLowRadioButton.Tag = VMHmSettingsType.Low;
         this.mLowRadioButton.Text = Resource.GetString("Low");
         this.mLowRadioButton.CheckedChanged += new EventHandler(this.OnSensitivityChanged);
         this.mMediumRadioButton.Location = new Point(200, 44);
         this.mMediumRadioButton.Size = new Size(80, 20);
         this.mMediumRadioButton.Name = "mMediumRadioButton";
         this.mMediumRadioButton.Tag = VMHmSettingsType.Medium;
         this.mMediumRadioButton.Text = Resource.GetString("Medium");
         this.mMediumRadioButton.CheckedChanged += new EventHandler(this.OnSensitivityChanged);
         this.mHighRadioButton.Location = new Point(280, 44);
         this.mHighRadioButton.Size = new Size(70, 20);
         this.mHighRadioButton.Name = "mHighRadioButton";
         this.mHighRadioButton.Tag = VMHmSettingsType.High;
         this.mHighRadioButton.Text = Resource.GetString("High");
         this.mHighRadioButton.CheckedChanged += new EventHandler(this.OnSensitivityChanged);
         this.mCustomRadioButton.Location = new Point(350, 44);
         this.mCustomRadioButton.Size = new Size(70, 20);
         this.mCustomRadioButton.Name = "mCustomRadioButton";
         this.mCustomRadioButton.Tag = VMHmSettingsType.Custom;
         this.mCustomRadioButton.Text = Resource.GetString("Custom");
         this.mCustomRadioButton.Visible = false;
         this.mAdvancedOptionsButton.Location = new Point(294, 94);
         this.mAdvancedOptionsButton.Size = new Size(120, 24);
         this.mAdvancedOptionsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mAdvancedOptionsButton.Name = "mAdvancedOptionsButton";
         this.mAdvancedOptionsButton.Text = Resource.GetString("DAS.ClusterDasPropertiesControl.AdvancedOptions");
         this.mAdvancedOptionsButton.Click += new EventHandler(this.OnAdvancedOptionsClick);
         // 
         // ClusterDasPropertiesControl
         // 
         this.Controls.Add(this.mEnableDasCheckBox);
         this.Controls.Add(this.mHostFailuresGroupBox);
         this.Controls.Add(this.mAdmissionControlGroupBox);
         this.Controls.Add(this.mVmOptionsGroupBox);
         this.Controls.Add(this.mMonitoringGroupBox);
         this.Name = "ClusterDasPropertiesControl";
         this.Size = new Size(442, 465);
         ((System.ComponentModel.ISupportInitialize)(this.mFailoverLevel)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
