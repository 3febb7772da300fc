/*
 * Edits the automatic power-on and power-off settings of one virtual machine, held in an
 * AutoPowerInfo object, in a dialog with a startup group and a shutdown group. Setting
 * AutoPowerInfo loads the object into the controls through InitForm. Control events then mark the
 * startup or shutdown half as changed, and UpdateAPI writes only the marked halves back, either
 * when the form applies changes or when AutoPowerInfo is read. A delay of -1 in the object stands
 * for the host default, shown as the default radio with the host's default delay in the text box.
 * ValidateForm rejects negative or unreadable delays, and AdjustLayout stacks the controls to fit
 * label text measured at run time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Overrides ValidateForm and ApplyChanges of FormPropertiesBase to check and write back the two
   /// delay settings.
   /// </summary>
   public class FormVMAutostartSettings : FormPropertiesBase
   {
      private GroupBox mStartupGroup;
      private RadioButton mStartupUseDefaultRadio;
      private Label label2;
      private NumericTextBox mStartupDelay;
      private Label label3;
      private CheckBox mContinueOnHeartbeat;
      private GroupBox mShutdownGroup;
      private Label label4;
      private Label label5;
      private Label label1;
      private ComboBox mShutdownActionCombo;
      private NumericTextBox mShutdownDelay;
      private RadioButton mStartupUseSpecified;
      private RadioButton mShutdownUseSpecified;
      private RadioButton mShutdownUseDefault;
      private Label label6;
      private Label label7;
      /// <summary>
      /// Settings being edited; assigned through AutoPowerInfo, loaded into the controls by
      /// InitForm and written to by UpdateAPI.
      /// </summary>
      private Vmomi.Host.AutoStartManager.AutoPowerInfo mAPI;
      /// <summary>
      /// Host-wide delays shown in the text boxes when a setting uses the default (-1); only the
      /// two-argument constructor fills them, otherwise they stay 0.
      /// </summary>
      private int mDefaultStartDelay;
      private int mDefaultStopDelay;
      /// <summary>
      /// Dirty flags for the startup and shutdown halves; set by control events, cleared at the end
      /// of InitForm, and read by UpdateAPI to decide which half to write.
      /// </summary>
      private bool mDefaultStartChanged;
      private bool mDefaultStopChanged;
      private Label label8;
      private System.ComponentModel.Container components;

      /// <summary>
      /// Wires only the radio, check box and combo events; default delays stay 0 and the text
      /// boxes' input and text events are not hooked here.
      /// </summary>
      public FormVMAutostartSettings()
      {
         InitializeComponent();

         mStartupUseDefaultRadio.CheckedChanged += new EventHandler(mStartupUseDefaultRadio_CheckedChanged);
         mShutdownUseDefault.CheckedChanged += new EventHandler(mShutdownUseDefault_CheckedChanged);
         mContinueOnHeartbeat.CheckedChanged += new EventHandler(mContinueOnHeartbeat_CheckedChanged);
         mShutdownActionCombo.SelectedIndexChanged += new EventHandler(mShutdownActionCombo_SelectedIndexChanged);

         this.AdjustLayout();
      }

      /// <summary>
      /// Stores the host defaults both for InitForm and as the NumericTextBox Default values, then
      /// hooks every control that can change a setting so any edit raises the matching dirty flag.
      /// </summary>
      public FormVMAutostartSettings(int nDefaultStartDelay, int nDefaultStopDelay)
      {
         InitializeComponent();

         mDefaultStartDelay = nDefaultStartDelay;
         mDefaultStopDelay = nDefaultStopDelay;
         mStartupDelay.Default = nDefaultStartDelay;
         mShutdownDelay.Default = nDefaultStopDelay;
         mStartupDelay.OnInputCompleted += new OnInputCompleted(this.OnValuesEntered);
         mShutdownDelay.OnInputCompleted += new OnInputCompleted(this.OnValuesEntered);

         mStartupUseDefaultRadio.CheckedChanged += new EventHandler(mStartupUseDefaultRadio_CheckedChanged);
         mShutdownUseDefault.CheckedChanged += new EventHandler(mShutdownUseDefault_CheckedChanged);
         mContinueOnHeartbeat.CheckedChanged += new EventHandler(mContinueOnHeartbeat_CheckedChanged);
         mShutdownActionCombo.SelectedIndexChanged += new EventHandler(mShutdownActionCombo_SelectedIndexChanged);
         mStartupDelay.TextChanged += new EventHandler(mStartupDelay_TextChanged);
         mShutdownDelay.TextChanged += new EventHandler(mShutdownDelay_TextChanged);

         mHelpID = 1180;

         this.AdjustLayout();
      }

      private void AdjustLayout()
      {
         // Startup group first, since the shutdown group is placed under it; the dialog then gets
         // 80 pixels below the shutdown group, so a group bottom of 300 gives a height of 380.
         AdjustStartGroup();
         AdjustShutdownGroup();

         // Adjust the size of the dlg itself
         this.Height = mShutdownGroup.Bottom + 40 + 40;
      }

      private void AdjustStartGroup()
      {
         // Stacks the startup controls top to bottom from label6's measured height, so longer text
         // pushes everything below it down and the group ends 8 pixels under label8.
         AdjustLabelHeight(label6, label6.Width);
         mStartupUseDefaultRadio.Top = label6.Bottom + 8;
         mStartupUseSpecified.Top = mStartupUseDefaultRadio.Bottom + 2;
         label3.Top = label2.Top = mStartupUseSpecified.Bottom + 8;
         mStartupDelay.Top = label2.Top - 2;
         label8.Top = mContinueOnHeartbeat.Top = mStartupDelay.Bottom + 5;
         AdjustLabelHeight(label8, label8.Width);
         mStartupGroup.Height = label8.Bottom + 8;
      }

      private void AdjustShutdownGroup()
      {
         // Depends on AdjustStartGroup having already set the startup group's final height.
         mShutdownGroup.Top = mStartupGroup.Bottom + 8;
         AdjustLabelHeight(label7, label7.Width);
         mShutdownUseDefault.Top = label7.Bottom + 8;
         mShutdownUseSpecified.Top = mShutdownUseDefault.Bottom + 2;
         label4.Top = label5.Top = mShutdownUseSpecified.Bottom + 8;
         mShutdownDelay.Top = label5.Top - 2;
         mShutdownActionCombo.Top = mShutdownDelay.Bottom + 1;
         label1.Top = mShutdownActionCombo.Top + 2;
         mShutdownGroup.Height = mShutdownActionCombo.Bottom + 8;
      }

      private void AdjustLabelHeight(Label lbl, int width)
      {
         // Sets a label's height to whole lines of its font for a fixed width, estimating the line
         // count from the text's single-line width; widths below 1 return early so the division
         // never sees zero.
         VpxDebug.Assert(width > 0, "Width of label has to be greater than 0.");

         if (width < 1)
         {
            return;
         }

         Graphics g = this.CreateGraphics();
         SizeF txtSize = g.MeasureString(lbl.Text, lbl.Font);
         // The cast applies to the measured width before the integer division, and +1 adds a line
         // for the remainder; text 350 pixels wide in a 200-pixel label gives 350/200 + 1 = 2
         // lines.
         int nlines = (int)txtSize.Width / width + 1;
         lbl.Height = nlines * lbl.Font.Height;
         lbl.Width = width;
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      private void OnValuesEntered( Control editCtrl, InputCorrectness validity )
      {
         // Runs when a NumericTextBox finishes input. Enough shows the allowed range from the
         // box's Min and Max (0 to 65535 as set up) and returns focus; Correct compares the typed
         // delay with mAPI and marks the half dirty only when they differ.
         if (validity == InputCorrectness.Enough)
         {
            string strMessage = String.Empty;
            if (editCtrl is NumericTextBox)
            {
               NumericTextBox numCtrl = (NumericTextBox)editCtrl;
               strMessage = String.Format(VpxClient.Common.Localization.Resource.GetString("ClientSettings.Form.EnterValidValue"), numCtrl.Min, numCtrl.Max);
            }
            else
            {
               // Only numeric boxes are hooked to this handler; any other control returns without
               // a message.
               return;
            }
            Dialogs.ShowError(strMessage);
            editCtrl.Focus();
         }
         else if (validity == InputCorrectness.Correct)
         {
            if ((NumericTextBox)editCtrl == mStartupDelay)
            {
               if (mAPI.StartDelay != Convert.ToInt32(mStartupDelay.Text))
               {
                  mDefaultStartChanged = true;
               }
            }
            else if ((NumericTextBox)editCtrl == mShutdownDelay)
            {
               if (mAPI.StopDelay != Convert.ToInt32(mShutdownDelay.Text))
               {
                  mDefaultStopChanged = true;
               }
            }
         }
      }

      protected override bool ValidateForm()
      {
         // Checks only delays whose specified radio is on, since a default setting ignores its
         // text box; the startup box comes first and false is returned at the first bad box, so at
         // most one error is shown per attempt.
         if (mStartupUseSpecified.Checked)
         {
            try
            {
               // Convert.ToInt32 throws on empty text, non-digits or values beyond int range; the
               // catch turns all of these into the same error as a negative number.
               int startDelay = Convert.ToInt32(mStartupDelay.Text);
               if (startDelay < 0)
               {
                  HandleInvalidInput(mStartupDelay);
                  return false;
               }
            }
            catch (Exception ex)
            {
               VpxClient.Common.Util.Helper.ConsumeException(ex);
               HandleInvalidInput(mStartupDelay);
               return false;
            }
         }
         
         if (mShutdownUseSpecified.Checked)
         {
            try
            {
               int shutdownDelay = Convert.ToInt32(mShutdownDelay.Text);

               if (shutdownDelay < 0)
               {
                  HandleInvalidInput(mShutdownDelay);
                  return false;
               }
            }
            catch (Exception ex)
            {
               VpxClient.Common.Util.Helper.ConsumeException(ex);
               HandleInvalidInput(mShutdownDelay);
               return false;
            }
         }

         // Both delays passed, so the base form's own checks decide the result.
         return base.ValidateForm();      
      }

      private void HandleInvalidInput(TextBox textBox)
      {
         Dialogs.ShowError(Resource.GetString("HostConfig.VMStartupShutdownList.SpecifyDelay"));
         // Focusing and selecting all text lets the user type straight over the bad value.
         textBox.Focus();
         textBox.SelectAll();
      }

      private void EnableStartupSettings()
      {
         // Delay and heartbeat check box apply only to a specified startup, so they follow that
         // radio.
         mStartupDelay.Enabled = mStartupUseSpecified.Checked;
         mContinueOnHeartbeat.Enabled = mStartupUseSpecified.Checked;
      }

      private void EnableShutdownSettings()
      {
         mShutdownDelay.Enabled = mShutdownUseSpecified.Checked;
         mShutdownActionCombo.Enabled = mShutdownUseSpecified.Checked;
      } 

      private void InitForm()
      {
         // Items are added in a fixed order, guest shutdown, power off, suspend, which is the
         // index order UpdateAPI maps back to stop actions.
         mShutdownActionCombo.Items.Clear();
         mShutdownActionCombo.Items.Add(Resource.GetString("HostConfig.FormVMStartupShutdown.GuestShutDown"));
         mShutdownActionCombo.Items.Add(Resource.GetString("Toolbars.VirtualMachineToolbar.PowerOff"));
         mShutdownActionCombo.Items.Add(Resource.GetString("vpxClient.SummaryView.Suspend"));

         if (null != mAPI)
         {
            // -1 means the VM follows the host default: the default radio is checked and the
            // host's default delay is shown in the box.
            if (-1 == mAPI.StartDelay)
            {
               mStartupUseDefaultRadio.Checked = true;
               mStartupDelay.Text = mDefaultStartDelay.ToString();
            }
            else
            {
               mStartupUseSpecified.Checked = true;

               mStartupDelay.Text = mAPI.StartDelay.ToString();

               // Heartbeat is read only for a specified startup; any exception leaves the check
               // box as it was.
               try
               {
                  mContinueOnHeartbeat.Checked = Vmomi.Host.AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.Yes == mAPI.WaitForHeartbeat;
               }
               catch { }
            }

            if (-1 == mAPI.StopDelay)
            {
               mShutdownUseDefault.Checked = true;
               mShutdownDelay.Text = mDefaultStopDelay.ToString();
            }
            else
            {
               mShutdownUseSpecified.Checked = true;

               mShutdownDelay.Text = mAPI.StopDelay.ToString();
            }

            // Set the initial selected index
            try
            {
               // Index 0 first, so a stop action hitting the default case shows guest shutdown.
               mShutdownActionCombo.SelectedIndex = 0;

               // Matches the action's text form, the same strings UpdateAPI writes from the Action
               // enum names.
               string stopAction = mAPI.StopAction.ToString();
               switch (stopAction)
               {
                  case "guestShutdown":
                     mShutdownActionCombo.SelectedIndex = 0;
                     break;
                  case "powerOff":
                     mShutdownActionCombo.SelectedIndex = 1;
                     break;
                  case "suspend":
                     mShutdownActionCombo.SelectedIndex = 2;
                     break;
                  default:
                     break;
               }
            }
            catch { }
         }
         // Setting Checked, Text and SelectedIndex above fires the change handlers, which raise
         // these flags; clearing them here means only later user edits are written back.
         mDefaultStartChanged = false;
         mDefaultStopChanged = false;
      }
      
      private void UpdateAPI()
      {
         // Each half is written only when flagged, so untouched settings keep the values loaded
         // from the object.
         if (mDefaultStartChanged)
         {
            if (mStartupUseDefaultRadio.Checked)
            {
               // Default startup: delay -1, power on as the start action and the system default
               // for the heartbeat wait.
               mAPI.StartDelay = -1;
               mAPI.StartAction = Vmomi.Host.AutoStartManager.Action.powerOn.ToString();
               mAPI.WaitForHeartbeat = Vmomi.Host.AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.SystemDefault;
            }
            else
            {
               // Convert.ToInt32 throws if the box does not hold a whole number, so the text needs
               // to be valid before this runs.
               mAPI.StartDelay = Convert.ToInt32(mStartupDelay.Text);
               if (mContinueOnHeartbeat.Checked)
               {
                  mAPI.WaitForHeartbeat = Vmomi.Host.AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.Yes;
               }
               else
               {
                  mAPI.WaitForHeartbeat = Vmomi.Host.AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.No;
               }
            }
         }

         if (mDefaultStopChanged)
         {
            if (mShutdownUseDefault.Checked)
            {
               mAPI.StopDelay = -1;
               mAPI.StopAction = Vmomi.Host.AutoStartManager.Action.systemDefault.ToString();
            }
            else
            {
               mAPI.StopDelay = Convert.ToInt32(mShutdownDelay.Text);
               // Indices follow the item order from InitForm; with no selection (-1) the default
               // case leaves StopAction unchanged.
               switch (mShutdownActionCombo.SelectedIndex)
               {
                  case 0:
                     mAPI.StopAction = Vmomi.Host.AutoStartManager.Action.guestShutdown.ToString();
                     break;
                  case 1:
                     mAPI.StopAction = Vmomi.Host.AutoStartManager.Action.powerOff.ToString();
                     break;
                  case 2:
                     mAPI.StopAction = Vmomi.Host.AutoStartManager.Action.suspend.ToString();
                     break;
                  default:
                     break;
               }
            }//if - mShutdownUseDefault
         }//if - mDefaultStopChanged
      }//UpdateAPI

      protected override void ApplyChanges()
      {
         // mAPI is brought up to date before the base form continues its apply step.
         UpdateAPI();         
         base.ApplyChanges();
      }

      /// <summary>
      /// Setting loads the controls, so it belongs after construction and before the user edits;
      /// reading first writes any flagged edits into mAPI, and since the flags stay set, every
      /// later read writes them again.
      /// </summary>
      public Vmomi.Host.AutoStartManager.AutoPowerInfo AutoPowerInfo
      {
         get
         {
            UpdateAPI();
            return mAPI;
         }
         set
         {
            mAPI = value;
            this.InitForm();
         }
      }


      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVMAutostartSettings));
         this.mStartupGroup = new System.Windows.Forms.GroupBox();
         this.label8 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.mContinueOnHeartbeat = new System.Windows.Forms.CheckBox();
         this.label3 = new System.Windows.Forms.Label();
         this.mStartupDelay = new EvteTo.CustomControls.NumericTextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.mStartupUseSpecified = new System.Windows.Forms.RadioButton();
         this.mStartupUseDefaultRadio = new System.Windows.Forms.RadioButton();
         this.mShutdownGroup = new System.Windows.Forms.GroupBox();
         this.label7 = new System.Windows.Forms.Label();
         this.mShutdownActionCombo = new System.Windows.Forms.ComboBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.mShutdownDelay = new EvteTo.CustomControls.NumericTextBox();
         this.label5 = new System.Windows.Forms.Label();
         this.mShutdownUseSpecified = new System.Windows.Forms.RadioButton();
         this.mShutdownUseDefault = new System.Windows.Forms.RadioButton();
         this.mStartupGroup.SuspendLayout();
         this.mShutdownGroup.SuspendLayout();
         this.SuspendLayout();
         // 
         // mStartupGroup
         // 
         this.mStartupGroup.Controls.Add(this.label8);
         this.mStartupGroup.Controls.Add(this.label6);
         this.mStartupGroup.Controls.Add(this.mContinueOnHeartbeat);
         this.mStartupGroup.Controls.Add(this.label3);
         this.mStartupGroup.Controls.Add(this.mStartupDelay);
         this.mStartupGroup.Controls.Add(this.label2);
         this.mStartupGroup.Controls.Add(this.mStartupUseSpecified);
         this.mStartupGroup.Controls.Add(this.mStartupUseDefaultRadio);
         resources.ApplyResources(this.mStartupGroup, "mStartupGroup");
         this.mStartupGroup.Name = "mStartupGroup";
         this.mStartupGroup.TabStop = false;
         // 
         // label8
         // 
         this.label8.AutoEllipsis = true;
         resources.ApplyResources(this.label8, "label8");
         this.label8.Name = "label8";
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // mContinueOnHeartbeat
         // 
         resources.ApplyResources(this.mContinueOnHeartbeat, "mContinueOnHeartbeat");
         this.mContinueOnHeartbeat.Name = "mContinueOnHeartbeat";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // mStartupDelay
         // 
         this.mStartupDelay.Default = 0;
         resources.ApplyResources(this.mStartupDelay, "mStartupDelay");
         this.mStartupDelay.Max = 65535;
         this.mStartupDelay.Min = 0;
         this.mStartupDelay.Name = "mStartupDelay";
         this.mStartupDelay.Value = 0;
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // mStartupUseSpecified
         // 
         resources.ApplyResources(this.mStartupUseSpecified, "mStartupUseSpecified");
         this.mStartupUseSpecified.Name = "mStartupUseSpecified";
         // 
         // mStartupUseDefaultRadio
         // 
         resources.ApplyResources(this.mStartupUseDefaultRadio, "mStartupUseDefaultRadio");
         this.mStartupUseDefaultRadio.Name = "mStartupUseDefaultRadio";
         // 
         // mShutdownGroup
         // 
         resources.ApplyResources(this.mShutdownGroup, "mShutdownGroup");
         this.mShutdownGroup.Controls.Add(this.label7);
         this.mShutdownGroup.Controls.Add(this.mShutdownActionCombo);
         this.mShutdownGroup.Controls.Add(this.label1);
         this.mShutdownGroup.Controls.Add(this.label4);
         this.mShutdownGroup.Controls.Add(this.mShutdownDelay);
         this.mShutdownGroup.Controls.Add(this.label5);
         this.mShutdownGroup.Controls.Add(this.mShutdownUseSpecified);
         this.mShutdownGroup.Controls.Add(this.mShutdownUseDefault);
         this.mShutdownGroup.Name = "mShutdownGroup";
         this.mShutdownGroup.TabStop = false;
         // 
         // label7
         // 
         this.label7.AutoEllipsis = true;
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // mShutdownActionCombo
         // 
         this.mShutdownActionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mShutdownActionCombo, "mShutdownActionCombo");
         this.mShutdownActionCombo.Name = "mShutdownActionCombo";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // mShutdownDelay
         // 
         this.mShutdownDelay.Default = 0;
         resources.ApplyResources(this.mShutdownDelay, "mShutdownDelay");
         this.mShutdownDelay.Max = 65535;
         this.mShutdownDelay.Min = 0;
         this.mShutdownDelay.Name = "mShutdownDelay";
         this.mShutdownDelay.Value = 0;
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // mShutdownUseSpecified
         // 
         resources.ApplyResources(this.mShutdownUseSpecified, "mShutdownUseSpecified");
         this.mShutdownUseSpecified.Name = "mShutdownUseSpecified";
         // 
         // mShutdownUseDefault
         // 
         resources.ApplyResources(this.mShutdownUseDefault, "mShutdownUseDefault");
         this.mShutdownUseDefault.Name = "mShutdownUseDefault";
         // 
         // FormVMAutostartSettings
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mShutdownGroup);
         this.Controls.Add(this.mStartupGroup);
         this.Name = "FormVMAutostartSettings";
         this.ShowInTaskbar = false;
         this.Controls.SetChildIndex(this.mStartupGroup, 0);
         this.Controls.SetChildIndex(this.mShutdownGroup, 0);
         this.mStartupGroup.ResumeLayout(false);
         this.mStartupGroup.PerformLayout();
         this.mShutdownGroup.ResumeLayout(false);
         this.mShutdownGroup.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Only the default radio is hooked, but checking the specified radio in the same group
      /// unchecks this one, so this runs for either choice and keeps the enabled state and dirty
      /// flag in step.
      /// </summary>
      private void mStartupUseDefaultRadio_CheckedChanged(object sender, EventArgs e)
      {
         EnableStartupSettings();
         mDefaultStartChanged = true;
      }

      private void mShutdownUseDefault_CheckedChanged(object sender, EventArgs e)
      {
         EnableShutdownSettings();
         mDefaultStopChanged = true;
      }

      /// <summary>
      /// Heartbeat and stop-action changes only mark their half dirty; they do not change which
      /// controls are enabled.
      /// </summary>
      private void mContinueOnHeartbeat_CheckedChanged(object sender, EventArgs e)
      {
         mDefaultStartChanged = true;
      }

      private void mShutdownActionCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
         mDefaultStopChanged = true;
      }

      /// <summary>
      /// Fires on every keystroke and also when InitForm sets the text, which is why InitForm
      /// clears the flags afterwards.
      /// </summary>
      private void mStartupDelay_TextChanged(object sender, EventArgs e)
      {
         mDefaultStartChanged = true;
      }

      private void mShutdownDelay_TextChanged(object sender, EventArgs e)
      {
         mDefaultStopChanged = true;
      }
   }
}
