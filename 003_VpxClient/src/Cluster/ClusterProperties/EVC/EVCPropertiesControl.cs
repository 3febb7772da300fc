/*
 * Shows the cluster's EVC mode as three radio buttons bound to the editor's ConfigToEVCMode
 * choice, and OnModeChanged checks every change against the editor's legal modes and
 * CanEnableService. Attach must hand over the editor before OnLoad, which binds the buttons,
 * subscribes the handler and fills the current-mode and blocker labels once. Dispose undoes the
 * subscription and the binding. A refused choice is put back to the configured mode, and
 * mReverting keeps that put-back from being checked again.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.EVC
{
   /// <summary>
   /// The EVC page of the cluster settings dialog: EVC off, or the mode for Intel or AMD hosts,
   /// with what keeps a mode from being set (hosts of both vendors, hosts not connected, hosts
   /// without EVC support or with older software, running machines). Choosing a mode that a host
   /// of the cluster can't meet, or any mode while something blocks EVC, is refused with the
   /// reason and the choice goes back. The Advanced button shows the CPU features the current
   /// mode guarantees (EVCAdvancedForm).
   /// </summary>
   internal class EVCPropertiesControl : UserControl
   {
      #region Fields

      private IClusterEVCEditor mEditor;
      private ControlBinder mControlBinder = new ControlBinder();
      /// <summary>
      /// Set only while a refused choice is being put back, so that OnModeChanged ignores any
      /// change event the put-back raises.
      /// </summary>
      private bool mReverting;

      private Label staticDescription;
      private GroupBox mModeGroupBox;
      private RadioButton mDisabledRadioButton;
      private RadioButton mIntelRadioButton;
      private RadioButton mAmdRadioButton;
      private Label staticCurrentMode;
      private Label mCurrentModeLabel;
      private Label mBlockersLabel;
      private Button mAdvancedButton;

      #endregion

      public EVCPropertiesControl()
      {
         InitializeComponent();
      }

      /// <summary>Must be called before the page first loads.</summary>
      public void Attach(IClusterEVCEditor editor)
      {
         VpxDebug.Assert(null != editor);
         mEditor = editor;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Attach has to run first, because every step below reads the editor.
         VpxDebug.Assert(null != mEditor);
         // Button i stands for mode i: disabled, intel_merom, amd_rev_e.
         mControlBinder.Bind(mEditor.ConfigToEVCMode, mDisabledRadioButton, mIntelRadioButton, mAmdRadioButton);
         mEditor.ConfigToEVCMode.ChoiceChanged += new EventHandler(OnModeChanged);
         // Both labels are filled only here, so they show the state when the page loaded and not a
         // mode chosen since.
         mCurrentModeLabel.Text = ModeName(mEditor.ConfiguredEVCMode);
         mBlockersLabel.Text = BlockersText();
      }

      protected override void Dispose(bool disposing)
      {
         // Without an editor, Attach never ran and there is nothing to undo. The handler is
         // removed with a new delegate, which matches the one added because it names the same
         // method on the same object.
         if (disposing && mEditor != null)
         {
            mEditor.ConfigToEVCMode.ChoiceChanged -= new EventHandler(OnModeChanged);
            mControlBinder.UnbindAll();
         }
         base.Dispose(disposing);
      }

      private static string ModeName(EVCMode.Mode mode)
      {
         switch (mode)
         {
            case EVCMode.Mode.intel_merom:
               return Resource.GetString("ClusterProperties.EVC.Merom");
            case EVCMode.Mode.amd_rev_e:
               return Resource.GetString("ClusterProperties.EVC.RevE");
            // Disabled, and any other value, shows the disabled text.
            default:
               return Resource.GetString("ClusterProperties.EVC.SpoofingDisabled");
         }
      }

      /// <summary>What keeps EVC from being turned on, one line a reason; empty when nothing does.</summary>
      private string BlockersText()
      {
         // Each reason ends with a line break. With no reason the result is an empty string, which
         // leaves the label blank.
         StringBuilder text = new StringBuilder();
         if (mEditor.HetroHostsBlockingEVC)
         {
            text.AppendLine(Resource.GetString("ClusterProperties.EVC.HeterogeneousHosts"));
         }
         if (mEditor.DisconnectedHostsBlockingEVC)
         {
            text.AppendLine(Resource.GetString("ClusterProperties.EVC.DisconnectedHosts"));
         }
         if (mEditor.ActiveVMsBlockingEVC)
         {
            text.AppendLine(Resource.GetString("ClusterProperties.EVC.ActiveVMs"));
         }
         foreach (Vmomi.HostSystem host in mEditor.BadHardwareHosts)
         {
            text.AppendLine(String.Format(Resource.GetString("ClusterProperties.EVC.BadHardwareHost"),
                                          Common.Globals.Vmomi.Service.Inventory.GetName(host)));
         }
         foreach (Vmomi.HostSystem host in mEditor.BadSoftwareHosts)
         {
            text.AppendLine(String.Format(Resource.GetString("ClusterProperties.EVC.BadSoftwareHost"),
                                          Common.Globals.Vmomi.Service.Inventory.GetName(host)));
         }
         return text.ToString();
      }

      /// <summary>
      /// Checks the mode chosen: a mode the hosts can't all meet, or any mode while EVC is blocked,
      /// is refused and the configured mode is chosen again.
      /// </summary>
      private void OnModeChanged(object sender, EventArgs e)
      {
         if (mReverting)
         {
            return;
         }
         EVCMode.Mode mode = (EVCMode.Mode)mEditor.ConfigToEVCMode.GetChoice();
         string refusal = null;
         // Turning EVC off, or keeping the configured mode, always passes; only a new mode is
         // checked. Legality is checked first, so a mode outside LegalEVCModes is refused by name
         // before any blockers are listed. Example: EVC is configured off and AMD is chosen but is
         // not legal, so the ModeNotLegal message names the AMD mode and the disabled button is
         // chosen again.
         if (mode != EVCMode.Mode.disabled && mode != mEditor.ConfiguredEVCMode)
         {
            if (!EVCMode.Contains(mEditor.LegalEVCModes, mode))
            {
               refusal = String.Format(Resource.GetString("ClusterProperties.EVC.ModeNotLegal"), ModeName(mode));
            }
            else if (!mEditor.CanEnableService)
            {
               refusal = Resource.GetString("ClusterProperties.EVC.CannotEnable") + Environment.NewLine + BlockersText();
            }
         }
         if (refusal != null)
         {
            VpxClientCommon.Util.Dialogs.ShowError(refusal, Resource.GetString("Common.Util.Error"));
            mReverting = true;
            // The finally block clears the flag even if SetChoice throws, so later changes are
            // still checked.
            try
            {
               mEditor.ConfigToEVCMode.SetChoice((int)mEditor.ConfiguredEVCMode);
            }
            finally
            {
               mReverting = false;
            }
         }
      }

      private void mAdvancedButton_Click(object sender, EventArgs e)
      {
         // The using block disposes the form once the modal dialog closes.
         using (EVCAdvancedForm form = new EVCAdvancedForm())
         {
            form.Attach(mEditor);
            form.ShowDialog(this);
         }
      }

      #region Component Designer generated code

      /// <summary>
      /// The Tag values 0, 1 and 2 follow the order in which OnLoad passes the buttons to the
      /// binder.
      /// </summary>
      private void InitializeComponent()
      {
         this.staticDescription = new Label();
         this.mModeGroupBox = new GroupBox();
         this.mDisabledRadioButton = new RadioButton();
         this.mIntelRadioButton = new RadioButton();
         this.mAmdRadioButton = new RadioButton();
         this.staticCurrentMode = new Label();
         this.mCurrentModeLabel = new Label();
         this.mBlockersLabel = new Label();
         this.mAdvancedButton = new Button();
         this.SuspendLayout();
         // 
         // staticDescription
         // 
         this.staticDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticDescription.Location = new Point(8, 8);
         this.staticDescription.Size = new Size(424, 46);
         this.staticDescription.Name = "staticDescription";
         this.staticDescription.Text = Resource.GetString("ClusterProperties.EVC.Description");
         // 
         // mModeGroupBox
         // 
         this.mModeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mModeGroupBox.Location = new Point(8, 58);
         this.mModeGroupBox.Size = new Size(424, 96);
         this.mModeGroupBox.Name = "mModeGroupBox";
         this.mModeGroupBox.Text = Resource.GetString("ClusterProperties.EVC.Mode");
         this.mModeGroupBox.Controls.Add(this.mDisabledRadioButton);
         this.mModeGroupBox.Controls.Add(this.mIntelRadioButton);
         this.mModeGroupBox.Controls.Add(this.mAmdRadioButton);
         this.mDisabledRadioButton.Location = new Point(12, 20);
         this.mDisabledRadioButton.Size = new Size(400, 20);
         this.mDisabledRadioButton.Name = "mDisabledRadioButton";
         this.mDisabledRadioButton.Tag = 0;
         this.mDisabledRadioButton.Text = Resource.GetString("ClusterProperties.EVC.Disable");
         this.mIntelRadioButton.Location = new Point(12, 44);
         this.mIntelRadioButton.Size = new Size(400, 20);
         this.mIntelRadioButton.Name = "mIntelRadioButton";
         this.mIntelRadioButton.Tag = 1;
         this.mIntelRadioButton.Text = Resource.GetString("ClusterProperties.EVC.EnableIntel");
         this.mAmdRadioButton.Location = new Point(12, 68);
         this.mAmdRadioButton.Size = new Size(400, 20);
         this.mAmdRadioButton.Name = "mAmdRadioButton";
         this.mAmdRadioButton.Tag = 2;
         this.mAmdRadioButton.Text = Resource.GetString("ClusterProperties.EVC.EnableAmd");
         // 
         // current mode
         // 
         this.staticCurrentMode.Location = new Point(8, 164);
         this.staticCurrentMode.Size = new Size(120, 18);
         this.staticCurrentMode.Name = "staticCurrentMode";
         this.staticCurrentMode.Text = Resource.GetString("ClusterProperties.EVC.CurrentMode");
         this.mCurrentModeLabel.Location = new Point(132, 164);
         this.mCurrentModeLabel.Size = new Size(300, 18);
         this.mCurrentModeLabel.Name = "mCurrentModeLabel";
         this.mBlockersLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mBlockersLabel.ForeColor = Color.DarkRed;
         this.mBlockersLabel.Location = new Point(8, 190);
         this.mBlockersLabel.Size = new Size(424, 120);
         this.mBlockersLabel.Name = "mBlockersLabel";
         // 
         // mAdvancedButton
         // 
         this.mAdvancedButton.Location = new Point(312, 318);
         this.mAdvancedButton.Size = new Size(120, 24);
         this.mAdvancedButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.mAdvancedButton.Name = "mAdvancedButton";
         this.mAdvancedButton.Text = Resource.GetString("ClusterProperties.EVC.Advanced");
         this.mAdvancedButton.Click += new EventHandler(this.mAdvancedButton_Click);
         // 
         // EVCPropertiesControl
         // 
         this.Controls.Add(this.staticDescription);
         this.Controls.Add(this.mModeGroupBox);
         this.Controls.Add(this.staticCurrentMode);
         this.Controls.Add(this.mCurrentModeLabel);
         this.Controls.Add(this.mBlockersLabel);
         this.Controls.Add(this.mAdvancedButton);
         this.Name = "EVCPropertiesControl";
         this.Size = new Size(442, 360);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
