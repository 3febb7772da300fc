/*
 * A modal dialog for client settings. The constructor loads the current values into its controls:
 * the command timeout, the limit on open consoles, the tasks/events page size and a
 * retrieve-contents flag. mBtnOk_Click writes these back only when OK is clicked. The three
 * NumericTextBox controls share OnValuesEntered, which rejects out-of-range input and reverts a
 * console limit that is lower than the number of consoles already connected. The hint and
 * getting-started buttons act at once, on both the current-user registry and every open property
 * view, so Cancel does not undo them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClient.Common.Controls;
using Microsoft.Win32;
using VpxClient.Common;

namespace VpxClient.ClientSettings
{
   /// <summary>
   /// Client settings dialog.
   /// </summary>
   public class Form : System.Windows.Forms.Form
   {
      /// <summary> Required designer variable. </summary>
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Upper bound for the console limit box, which the constructor sets to the range 1 to 100.
      /// </summary>
      private const int DEFAULT_CONSOLES_LIMIT = 100;
      /// <summary>
      /// Upper bound in seconds for a custom timeout, giving the range 1 to 600.
      /// </summary>
      private const int DEFAULT_TIMEOUT_LIMIT = 600;
           private Button mBtnCancel;
           private Button mBtnOk;
           private EvteTo.CustomControls.NumericTextBox mTxtTimeout;
           private Label label2;
           /// <summary>
           /// Service passed in by the caller; its timeout is read in the constructor and
           /// overwritten by mBtnOk_Click.
           /// </summary>
           private VmomiSupport.Service mService;
           private TabControl tabControl;
           private GroupBox groupBox1;
           private TabPage mTabConnection;
           private Button mHelpButton;
           private RadioButton mRadioUseServerDeflt;
           private RadioButton mRadioUseCustomVal;
           private GroupBox groupBox2;
           private Label mLabelConsoles;
           private EvteTo.CustomControls.NumericTextBox mNumConsolesLimit;
           /// <summary>
           /// Console limit as loaded, so that OK assigns MKSview.ConsolesLimit only when the user
           /// changed it.
           /// </summary>
           private int mOldNumConsolesLimit;
           private Button mButtonRestoreHints;
           private TabPage mTabListViews;
           private GroupBox groupBox3;
           private EvteTo.CustomControls.NumericTextBox mPageSize;
           private Label mLabelPageSize;
           private GroupBox groupBox5;
           private CheckBox mRetrieveContentsCheckBox;
           private GroupBox mGroupBoxGettingStarted;
           private Button mButtonRemoveTabs;
           private Button mButtonRestoreTabs;
           public Form(VmomiSupport.Service service)
           {
              //
              // Required for Windows Form Designer support
              //
              InitializeComponent();

              // InitializeComponent must run first because it creates the controls that the
              // following lines configure and replaces the designer's placeholder ranges, such as
              // Min -2147483648, with real ones.
              Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

              mService = service;
              // A null TimeoutSecs means the server default is in use, so the custom option is
              // checked only when a value is stored.
              mRadioUseCustomVal.Checked = mService.TimeoutSecs != null;
              // ActiveTimeoutSecs fills the box even when the server default applies, so switching
              // to a custom value starts from a number.
              mTxtTimeout.Value = mService.ActiveTimeoutSecs;
              // Each Default is set to the loaded value so that OnValuesEntered can revert to what
              // the dialog opened with.
              mTxtTimeout.Default = mTxtTimeout.Value;
              mTxtTimeout.Min = 1;
              mTxtTimeout.Max = DEFAULT_TIMEOUT_LIMIT;
              mTxtTimeout.OnInputCompleted += new OnInputCompleted(OnValuesEntered);
              mTxtTimeout.Enabled = mRadioUseCustomVal.Checked;

              mNumConsolesLimit.Value = MKSview.ConsolesLimit;
              mNumConsolesLimit.Default = mNumConsolesLimit.Value;
              mNumConsolesLimit.Min = 1;
              mNumConsolesLimit.Max = DEFAULT_CONSOLES_LIMIT;
              mNumConsolesLimit.OnInputCompleted += new OnInputCompleted(OnValuesEntered);
              mOldNumConsolesLimit = mNumConsolesLimit.Value;

              mPageSize.Value = VpxClientCommon.Util.Helper.GetTasksEventsPageSize();
              mPageSize.Default = mPageSize.Value;
              // The page size range comes from these helper values rather than the designer's 1 to
              // 1000.
              mPageSize.Min = Common.Util.Helper.TasksEventsMinPageSize;
              mPageSize.Max = Common.Util.Helper.TasksEventsGlobalPageSize;
              mPageSize.OnInputCompleted += new OnInputCompleted(OnValuesEntered);

              // The preference is stored as a string, so any value other than "yes", including a
              // missing one, leaves the box unchecked.
              mRetrieveContentsCheckBox.Checked = VpxClientCommon.Util.Helper.GetRetrieveContents() == "yes";
           }


           /// <summary> Clean up any resources being used.</summary>
           protected override void Dispose(bool disposing)
           {
              if (disposing)
              {
                 if (components != null)
                 {
                    components.Dispose();
                 }
              }
              base.Dispose(disposing);
           }


           #region Windows Form Designer generated code
           /// <summary> 
           /// Required method for Designer support - do not modify 
           /// the contents of this method with the code editor.
           /// </summary>
           private void InitializeComponent()
           {
              System.Windows.Forms.GroupBox mGroupBoxHints;
              System.Windows.Forms.Label mLabelHintDescription;

              System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form));
              this.mButtonRestoreHints = new System.Windows.Forms.Button();
              this.mBtnCancel = new System.Windows.Forms.Button();
              this.mBtnOk = new System.Windows.Forms.Button();
              this.label2 = new System.Windows.Forms.Label();
              this.tabControl = new System.Windows.Forms.TabControl();
              this.mTabConnection = new System.Windows.Forms.TabPage();
              this.mGroupBoxGettingStarted = new System.Windows.Forms.GroupBox();
              this.mButtonRemoveTabs = new System.Windows.Forms.Button();
              this.mButtonRestoreTabs = new System.Windows.Forms.Button();
              this.groupBox2 = new System.Windows.Forms.GroupBox();
              this.mNumConsolesLimit = new EvteTo.CustomControls.NumericTextBox();
              this.mLabelConsoles = new System.Windows.Forms.Label();
              this.groupBox1 = new System.Windows.Forms.GroupBox();
              this.mRadioUseServerDeflt = new System.Windows.Forms.RadioButton();
              this.mRadioUseCustomVal = new System.Windows.Forms.RadioButton();
              this.mTxtTimeout = new EvteTo.CustomControls.NumericTextBox();
              this.mTabListViews = new System.Windows.Forms.TabPage();
              this.groupBox5 = new System.Windows.Forms.GroupBox();
              this.mRetrieveContentsCheckBox = new System.Windows.Forms.CheckBox();
              this.groupBox3 = new System.Windows.Forms.GroupBox();
              this.mPageSize = new EvteTo.CustomControls.NumericTextBox();
              this.mLabelPageSize = new System.Windows.Forms.Label();
              this.mHelpButton = new System.Windows.Forms.Button();
              mGroupBoxHints = new System.Windows.Forms.GroupBox();
              mLabelHintDescription = new System.Windows.Forms.Label();
              mGroupBoxHints.SuspendLayout();
              this.tabControl.SuspendLayout();
              this.mTabConnection.SuspendLayout();
              this.mGroupBoxGettingStarted.SuspendLayout();
              this.groupBox2.SuspendLayout();
              this.groupBox1.SuspendLayout();
              this.mTabListViews.SuspendLayout();
              this.groupBox5.SuspendLayout();
              this.groupBox3.SuspendLayout();
              this.SuspendLayout();
              // 
              // mGroupBoxHints
              // 
              resources.ApplyResources(mGroupBoxHints, "mGroupBoxHints");
              mGroupBoxHints.Controls.Add(mLabelHintDescription);
              mGroupBoxHints.Controls.Add(this.mButtonRestoreHints);
              mGroupBoxHints.Name = "mGroupBoxHints";
              mGroupBoxHints.TabStop = false;
              // 
              // mLabelHintDescription
              // 
              resources.ApplyResources(mLabelHintDescription, "mLabelHintDescription");
              mLabelHintDescription.Name = "mLabelHintDescription";
              // 
              // mButtonRestoreHints
              // 
              resources.ApplyResources(this.mButtonRestoreHints, "mButtonRestoreHints");
              this.mButtonRestoreHints.Name = "mButtonRestoreHints";
              this.mButtonRestoreHints.UseVisualStyleBackColor = true;
              this.mButtonRestoreHints.Click += new System.EventHandler(this.mButtonRestoreHints_Click);
              // 
              // mBtnCancel
              // 
              resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
              this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
              this.mBtnCancel.Name = "mBtnCancel";
              // 
              // mBtnOk
              // 
              resources.ApplyResources(this.mBtnOk, "mBtnOk");
              this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
              this.mBtnOk.Name = "mBtnOk";
              this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
              // 
              // label2
              // 
              resources.ApplyResources(this.label2, "label2");
              this.label2.Name = "label2";
              // 
              // tabControl
              // 
              resources.ApplyResources(this.tabControl, "tabControl");
              this.tabControl.Controls.Add(this.mTabConnection);
              this.tabControl.Controls.Add(this.mTabListViews);
              this.tabControl.Name = "tabControl";
              this.tabControl.SelectedIndex = 0;
              // 
              // mTabConnection
              // 
              this.mTabConnection.Controls.Add(this.mGroupBoxGettingStarted);
              this.mTabConnection.Controls.Add(mGroupBoxHints);
              this.mTabConnection.Controls.Add(this.groupBox2);
              this.mTabConnection.Controls.Add(this.label2);
              this.mTabConnection.Controls.Add(this.groupBox1);
              resources.ApplyResources(this.mTabConnection, "mTabConnection");
              this.mTabConnection.Name = "mTabConnection";
              this.mTabConnection.UseVisualStyleBackColor = true;
              // 
              // mGroupBoxGettingStarted
              // 
              this.mGroupBoxGettingStarted.Controls.Add(this.mButtonRemoveTabs);
              this.mGroupBoxGettingStarted.Controls.Add(this.mButtonRestoreTabs);
              resources.ApplyResources(this.mGroupBoxGettingStarted, "mGroupBoxGettingStarted");
              this.mGroupBoxGettingStarted.Name = "mGroupBoxGettingStarted";
              this.mGroupBoxGettingStarted.TabStop = false;
              // 
              // mButtonRemoveTabs
              // 
              resources.ApplyResources(this.mButtonRemoveTabs, "mButtonRemoveTabs");
              this.mButtonRemoveTabs.Name = "mButtonRemoveTabs";
              this.mButtonRemoveTabs.UseVisualStyleBackColor = true;
              this.mButtonRemoveTabs.Click += new System.EventHandler(this.mButtonRemoveTabs_Click);
              // 
              // mButtonRestoreTabs
              // 
              resources.ApplyResources(this.mButtonRestoreTabs, "mButtonRestoreTabs");
              this.mButtonRestoreTabs.Name = "mButtonRestoreTabs";
              this.mButtonRestoreTabs.UseVisualStyleBackColor = true;
              this.mButtonRestoreTabs.Click += new System.EventHandler(this.mButtonRestoreTabs_Click);
              // 
              // groupBox2
              // 
              resources.ApplyResources(this.groupBox2, "groupBox2");
              this.groupBox2.Controls.Add(this.mNumConsolesLimit);
              this.groupBox2.Controls.Add(this.mLabelConsoles);
              this.groupBox2.Name = "groupBox2";
              this.groupBox2.TabStop = false;
              // 
              // mNumConsolesLimit
              // 
              resources.ApplyResources(this.mNumConsolesLimit, "mNumConsolesLimit");
              this.mNumConsolesLimit.Default = 0;
              this.mNumConsolesLimit.Max = 2147483647;
              this.mNumConsolesLimit.Min = -2147483648;
              this.mNumConsolesLimit.Name = "mNumConsolesLimit";
              this.mNumConsolesLimit.Value = 25;
              // 
              // mLabelConsoles
              // 
              resources.ApplyResources(this.mLabelConsoles, "mLabelConsoles");
              this.mLabelConsoles.Name = "mLabelConsoles";
              // 
              // groupBox1
              // 
              resources.ApplyResources(this.groupBox1, "groupBox1");
              this.groupBox1.Controls.Add(this.mRadioUseServerDeflt);
              this.groupBox1.Controls.Add(this.mRadioUseCustomVal);
              this.groupBox1.Controls.Add(this.mTxtTimeout);
              this.groupBox1.Name = "groupBox1";
              this.groupBox1.TabStop = false;
              // 
              // mRadioUseServerDeflt
              // 
              this.mRadioUseServerDeflt.Checked = true;
              resources.ApplyResources(this.mRadioUseServerDeflt, "mRadioUseServerDeflt");
              this.mRadioUseServerDeflt.Name = "mRadioUseServerDeflt";
              this.mRadioUseServerDeflt.TabStop = true;
              // 
              // mRadioUseCustomVal
              // 
              resources.ApplyResources(this.mRadioUseCustomVal, "mRadioUseCustomVal");
              this.mRadioUseCustomVal.Name = "mRadioUseCustomVal";
              this.mRadioUseCustomVal.CheckedChanged += new System.EventHandler(this.mRadioUseCustomVal_CheckedChanged);
              // 
              // mTxtTimeout
              // 
              resources.ApplyResources(this.mTxtTimeout, "mTxtTimeout");
              this.mTxtTimeout.Default = 0;
              this.mTxtTimeout.Max = 2147483647;
              this.mTxtTimeout.Min = -2147483648;
              this.mTxtTimeout.Name = "mTxtTimeout";
              this.mTxtTimeout.Value = -2147483648;
              // 
              // mTabListViews
              // 
              this.mTabListViews.Controls.Add(this.groupBox5);
              this.mTabListViews.Controls.Add(this.groupBox3);
              resources.ApplyResources(this.mTabListViews, "mTabListViews");
              this.mTabListViews.Name = "mTabListViews";
              this.mTabListViews.UseVisualStyleBackColor = true;
              // 
              // groupBox5
              // 
              this.groupBox5.Controls.Add(this.mRetrieveContentsCheckBox);
              resources.ApplyResources(this.groupBox5, "groupBox5");
              this.groupBox5.Name = "groupBox5";
              this.groupBox5.TabStop = false;
              // 
              // mRetrieveContentsCheckBox
              // 
              resources.ApplyResources(this.mRetrieveContentsCheckBox, "mRetrieveContentsCheckBox");
              this.mRetrieveContentsCheckBox.Name = "mRetrieveContentsCheckBox";
              this.mRetrieveContentsCheckBox.UseVisualStyleBackColor = true;
              // 
              // groupBox3
              // 
              resources.ApplyResources(this.groupBox3, "groupBox3");
              this.groupBox3.Controls.Add(this.mPageSize);
              this.groupBox3.Controls.Add(this.mLabelPageSize);
              this.groupBox3.Name = "groupBox3";
              this.groupBox3.TabStop = false;
              // 
              // mPageSize
              // 
              resources.ApplyResources(this.mPageSize, "mPageSize");
              this.mPageSize.Default = 0;
              this.mPageSize.Max = 1000;
              this.mPageSize.Min = 1;
              this.mPageSize.Name = "mPageSize";
              this.mPageSize.Value = 100;
              // 
              // mLabelPageSize
              // 
              resources.ApplyResources(this.mLabelPageSize, "mLabelPageSize");
              this.mLabelPageSize.Name = "mLabelPageSize";
              // 
              // mHelpButton
              // 
              resources.ApplyResources(this.mHelpButton, "mHelpButton");
              this.mHelpButton.Name = "mHelpButton";
              this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
              // 
              // Form
              // 
              resources.ApplyResources(this, "$this");
              this.CancelButton = this.mBtnCancel;
              this.Controls.Add(this.mHelpButton);
              this.Controls.Add(this.mBtnOk);
              this.Controls.Add(this.mBtnCancel);
              this.Controls.Add(this.tabControl);
              this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
              this.MaximizeBox = false;
              this.MinimizeBox = false;
              this.Name = "Form";
              this.ShowInTaskbar = false;
              this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
              mGroupBoxHints.ResumeLayout(false);
              this.tabControl.ResumeLayout(false);
              this.mTabConnection.ResumeLayout(false);
              this.mGroupBoxGettingStarted.ResumeLayout(false);
              this.groupBox2.ResumeLayout(false);
              this.groupBox2.PerformLayout();
              this.groupBox1.ResumeLayout(false);
              this.groupBox1.PerformLayout();
              this.mTabListViews.ResumeLayout(false);
              this.groupBox5.ResumeLayout(false);
              this.groupBox5.PerformLayout();
              this.groupBox3.ResumeLayout(false);
              this.groupBox3.PerformLayout();
              this.ResumeLayout(false);

           }
           #endregion

           private void mBtnOk_Click(object sender, System.EventArgs e)
           {
              // Null is kept when the server default is selected, which clears any earlier custom
              // timeout in both the service and RegKey.ClientKeys.
              int? timeout = null;
              if (mRadioUseCustomVal.Checked)
              {
                 timeout = mTxtTimeout.Value;
              }

              mService.TimeoutSecs = timeout;
              VpxClientCommon.Util.RegKey.ClientKeys.CmdTimeout = timeout;

              if (mOldNumConsolesLimit != mNumConsolesLimit.Value)
              {
                 MKSview.ConsolesLimit = mNumConsolesLimit.Value;
              }

              // The page size is saved from Text, the string the box displays, not from Value.
              VpxClientCommon.Util.RegKey.SavePreferencesProp(VpxClientCommon.Util.Helper.TasksEventsPageSizeKey, mPageSize.Text);
              // Stored as "yes" or "no", matching the comparison in the constructor.
              VpxClientCommon.Util.RegKey.SavePreferencesProp(VpxClientCommon.Util.Helper.RetrieveContentsKey, mRetrieveContentsCheckBox.Checked ? "yes" : "no");
           }

      /// <summary>
      /// If number of connected consoles is greater than User selected Consoles
      /// Limit,it will warn user 
      /// </summary>
      private void OnValuesEntered(Control editCtrl, InputCorrectness validity)
      {
         // Only the numeric boxes are handled, and they are the only controls wired to this
         // handler.
         if (editCtrl is NumericTextBox)
         {
            NumericTextBox nudCtrl = (NumericTextBox)editCtrl;

            if (validity == InputCorrectness.INVALID)
            {
               string sMsgBoxText = string.Empty;
               // The message uses the box's own Min and Max, so the timeout box reports 1 and 600.
               sMsgBoxText = string.Format(Common.Localization.Resource.GetString("ClientSettings.Form.EnterValidValue"), nudCtrl.Min, nudCtrl.Max);

               Dialogs.ShowError(sMsgBoxText);
               // Select focus to specified field
               nudCtrl.Focus();
            }
            //Display error message if user selected Consoles Limit less than number of connected consoles 
            else if (nudCtrl == mNumConsolesLimit &&
               Convert.ToInt32(nudCtrl.Text) < MKSview.ConsolesConnected)
            {
               // For example, with 5 consoles connected, entering 3 resets the text to the loaded
               // limit before the error is shown.
               nudCtrl.Text = nudCtrl.Default.ToString();
               DialogBox.ShowError("VpxClient.ClientSettings.Consoles.LimitExceeded", null);
               nudCtrl.Focus();
            }
         }
      }

      /// <summary>
      /// To launch help when Help button is clicked
      /// </summary>
      private void mHelpButton_Click(object sender, EventArgs e)
      {
         Common.Util.Help.OpenHelp(1023);
      }

      private void mRadioUseCustomVal_CheckedChanged(object sender, EventArgs e)
      {
         // The timeout box is editable only while a custom value is selected.
         mTxtTimeout.Enabled = mRadioUseCustomVal.Checked;
      }

      /// <summary>
      /// This function removes all the previous responses the user has chosen on checking the "don't remind me again" check box
      /// </summary>
      private void mButtonRestoreHints_Click(object sender, EventArgs e)
      {
         // Nothing is deleted unless the user answers Yes.
         DialogResult result = DialogBox.ShowYesNoQs("VpxClient.ClientSettings.Hints.ConfirmRestore",null);

         if (result == System.Windows.Forms.DialogResult.Yes) // process only if the user confirms
         {
            // CreateSubKey opens the key for writing, or creates it if it is missing, and each
            // named value under it is then deleted; an empty name is skipped.
            RegistryKey Hints = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\EvteTo\\Virtual Infrastructure Client\\Preferences\\UI\\SavedDialogResponses");
            if (Hints != null)
            {
               try
               {
                  String[] ValueNames = Hints.GetValueNames();
                  foreach (String value in ValueNames)
                  {
                     if (!string.IsNullOrEmpty(value))
                     {
                        Hints.DeleteValue(value);
                     }
                  }
               }
               catch (System.Exception err)
               {
                  // After an error the key is still closed and the button is still disabled.
                  DialogBox.ShowException(err);
               }
               Hints.Close();
            }
            mButtonRestoreHints.Enabled = false;
         }

      }

      /// <summary>
      /// To restore the removed getting started tabs.
      /// </summary>
      private void mButtonRestoreTabs_Click(object sender, EventArgs e)
      {
         // Opened writable; if the key does not exist the result is null, the registry step is
         // skipped, and the open views are still restored below.
         RegistryKey mDisabledTabsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(VpxClientCommon.PropViewBase.DisabledTabsKey, true);

         if (mDisabledTabsKey != null)
         {
            try
            {
               String[] valueNames = mDisabledTabsKey.GetValueNames();
               foreach (String value in valueNames)
               {
                  if (!string.IsNullOrEmpty(value))
                  {
                     mDisabledTabsKey.DeleteValue(value);
                  }
               }
            }
            catch (System.Exception err)
            {
               DialogBox.ShowException(err);
            }

            mDisabledTabsKey.Close();
         }

         Form1 globals = Common.Globals.TheApp;
         // Each property view gets its tabs back and refreshes its buttons immediately,
         // independent of OK.
         foreach (VpxClientCommon.PropViewBase pvBase in globals.MainView.InventoryView.PropView.PropViewBases)
         {
            pvBase.PutBackAllDisabledTabs();
            pvBase.ResetButtons();
         }

         // Only the opposite action is left enabled.
         mButtonRestoreTabs.Enabled = false;
         mButtonRemoveTabs.Enabled = true;
      }

      /// <summary>
      /// Remove all the getting started tabs.
      /// </summary>
      private void mButtonRemoveTabs_Click(object sender, EventArgs e)
      {
         // CreateSubKey makes sure the key exists even the first time; a single
         // "AllGettingStartedTabs" value marks every getting-started tab as removed, and Flush
         // writes it out before Close.
         RegistryKey mDisabledTabsKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(VpxClientCommon.PropViewBase.DisabledTabsKey);
         if (mDisabledTabsKey != null)
         {
            mDisabledTabsKey.SetValue("AllGettingStartedTabs", true);
            mDisabledTabsKey.Flush();
            mDisabledTabsKey.Close(); // close the mDisabledTabsKey explicitly
         }

         Form1 globals = Common.Globals.TheApp;
         foreach (VpxClientCommon.PropViewBase pvBase in globals.MainView.InventoryView.PropView.PropViewBases)
         {
            // Each id in sGettingStartedIds is removed from every open view, so the change shows
            // without a restart.
            foreach (ViewID id in VpxClientCommon.PropViewBase.sGettingStartedIds)
            {
               pvBase.RemoveTab(id);
            }
            pvBase.ResetButtons();
         }
         // Swapped so that only Restore is available until the tabs come back.
         mButtonRemoveTabs.Enabled = false;
         mButtonRestoreTabs.Enabled = true;
      }

           }
}
