/*
 * Shows and edits a host's automatic VM start and stop settings in a properties form. Init stores
 * the host, its AutoStartManager and a Config object, then RefreshForm copies that config's
 * defaults into the controls. Control event handlers write each change straight back into the same
 * mAutoStartCfg, which the startup-order list also changes through MoveItem and the edit dialog.
 * ApplyChanges sorts the config's PowerInfo entries into start order and sends the whole config to
 * the manager's Reconfigure. Init must run before any handler fires, since every handler reads
 * mAutoStartCfg.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Util;



using EvteTo.CustomControls;
using Vmomi;
using VirtualInfrastructure;


namespace VpxClient.HostConfig
{
   using Host = Vmomi.Host;
	public class FormVMStartupShutdown : FormPropertiesBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label staticSystemSettings;
		private System.Windows.Forms.CheckBox mAutoStartStopCheckBox;
		private System.Windows.Forms.GroupBox groupBoxDefaultStartupDelay;
		private System.Windows.Forms.Label staticStartupDropdownLabel;
		private System.Windows.Forms.CheckBox mContinueOnVmToolsCheckBox;
		private System.Windows.Forms.GroupBox groupBoxDefaultShutdownDelay;
		private System.Windows.Forms.Label staticShutdownDropdownLabel;
		private System.Windows.Forms.Label staticStartupOrder;
		private System.Windows.Forms.Label staticStartupOrderDesc;
		private System.Windows.Forms.Panel mTopPanel;
		private System.Windows.Forms.Panel mBottomPanel;
		private System.Windows.Forms.Button mMoveUpButton;
		private System.Windows.Forms.Button mMoveDownButton;
		private System.Windows.Forms.Button mEditButton;
		private EvteTo.CustomControls.NumericTextBox mDefaultStartDelay;
		private EvteTo.CustomControls.NumericTextBox mDefaultShutdownDelay;
		private System.Windows.Forms.Label staticStartupSeconds;
		private System.Windows.Forms.Label staticShutdownSeconds;
              
		HostSystem mHost;
		Vmomi.Host.AutoStartManager mAutoStartManager;
		/// <summary>
		/// Working config shared by every handler, the startup-order list and ApplyChanges; edits
		/// go into this object directly rather than into a separate copy.
		/// </summary>
		Vmomi.Host.AutoStartManager.Config mAutoStartCfg;
		VMStartupShutdownList mStartupOrderList;
		private System.Windows.Forms.Label staticDefaultShutdownAction;
		private System.Windows.Forms.ComboBox mDefaultShutdownAction;

		/// <summary>
		/// Handlers are attached only after InitializeComponent has created the controls;
		/// SetEnabledStates then runs with the auto-start box unchecked, so the delay groups and
		/// the order list start out disabled until Init loads a config.
		/// </summary>
		public FormVMStartupShutdown()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();


			// Add any constructor code after InitializeComponent call
			mAutoStartStopCheckBox.CheckedChanged += new System.EventHandler(this.mAutoStartStopCheckBox_CheckedChanged);
			mDefaultStartDelay.Validating += new CancelEventHandler(this.mDefaultStartDelay_Validating);
			mDefaultShutdownDelay.Validating += new CancelEventHandler(this.mDefaultShutdownDelay_Validating);
			mDefaultStartDelay.Validated += new System.EventHandler(this.mDefaultStartDelay_Validated);
			mDefaultShutdownDelay.Validated += new System.EventHandler(this.mDefaultShutdownDelay_Validated);
			mContinueOnVmToolsCheckBox.CheckedChanged += new System.EventHandler(this.mContinueOnVmToolsCheckBox_CheckedChanged);
			mStartupOrderList.List.SelectedIndexChanged += new System.EventHandler(this.mStartupOrderList_SelectedIndexChanged);
			mDefaultShutdownAction.SelectedIndexChanged += new System.EventHandler(this.mDefaultShutdownAction_SelectedIndexChanged);
			mMoveUpButton.Click += new EventHandler(this.mMoveUpButton_Click);
			mMoveDownButton.Click += new EventHandler(this.mMoveDownButton_Click);
			mEditButton.Click += new EventHandler(this.mEditButton_Click);

			mDefaultShutdownDelay.OnInputCompleted += new OnInputCompleted(OnValuesEntered);
			mDefaultStartDelay.OnInputCompleted += new OnInputCompleted(OnValuesEntered);

			SetEnabledStates();

			mHelpID = 1076;
		}

		/// <summary>
		/// Fills the shutdown-action combo in the order guestShutdown, powerOff, suspend, because
		/// RefreshForm and mDefaultShutdownAction_SelectedIndexChanged both map indexes 0, 1 and 2
		/// to those actions. RefreshForm runs before the list is set up, so checkbox events it
		/// raises see an empty selection.
		/// </summary>
		public void Init(HostSystem host, Host.AutoStartManager manager, Host.AutoStartManager.Config config)
		{
			this.mHost = host;
			this.mAutoStartManager = manager;
			this.mAutoStartCfg = config;

			// The boxes' Default values keep the host's stored delays, which mEditButton_Click
			// falls back on when a box has been cleared.
			this.mDefaultShutdownDelay.Default = (int)config.Defaults.StopDelay;
			this.mDefaultStartDelay.Default = (int)config.Defaults.StartDelay;

			this.mDefaultShutdownAction.Items.Clear();
			mDefaultShutdownAction.Items.Add(VpxClient.Common.Localization.Resource.GetString("HostConfig.FormVMStartupShutdown.GuestShutDown"));
			mDefaultShutdownAction.Items.Add(VpxClient.Common.Localization.Resource.GetString("vpxClient.SummaryView.Poweroff"));
			mDefaultShutdownAction.Items.Add(VpxClient.Common.Localization.Resource.GetString("vpxClient.SummaryView.Suspend"));

			RefreshForm();

			mStartupOrderList.Init(this.mHost, true);
			mStartupOrderList.Refresh(config);
		}

      protected override bool ValidateForm()
      {
         // Uses &&, so the shutdown box is not checked when the start box already fails.
         return mDefaultStartDelay.DoValidation() && mDefaultShutdownDelay.DoValidation();
      }

		/// <summary>
		/// Reacts only to Incomplete input from a NumericTextBox: it shows the allowed range built
		/// from the box's Min and Max (0 and 65535 as set in the designer) and puts focus back on
		/// the box. Any other control is ignored.
		/// </summary>
		private void OnValuesEntered(Control editCtrl, EvteTo.CustomControls.InputCorrectness validity)
		{
			//show the error message
			if(validity == InputCorrectness.Incomplete)
			{
				string errorString = string.Empty;

				if(editCtrl is NumericTextBox)
				{
					NumericTextBox valueNumericTextBox = (NumericTextBox)editCtrl;
                   
					errorString = string.Format(VpxClient.Common.Localization.Resource.GetString("ClientSettings.Form.EnterValidValue"),
												valueNumericTextBox.Min, valueNumericTextBox.Max);
				}
				else
				{
					return;
				}

				VpxClientCommon.Util.Dialogs.ShowError(errorString);
				editCtrl.Focus();
			}
		}

		
		/// <summary>
		/// Resets the checkbox and the three list buttons, then reads each default in its own try
		/// block, so one unreadable value leaves the others to load.
		/// </summary>
		protected override void RefreshForm()
		{
			mAutoStartStopCheckBox.Checked = false;
			mMoveUpButton.Enabled = false;
			mMoveDownButton.Enabled = false;
			mEditButton.Enabled = false;
			if (null != this.mAutoStartCfg.Defaults)
			{
				try
				{
					// Setting Checked raises mAutoStartStopCheckBox_CheckedChanged, which writes
					// the value back to the config and updates the enabled states. If the cast
					// throws, the box stays unchecked from the reset above.
					mAutoStartStopCheckBox.Checked = (bool)this.mAutoStartCfg.Defaults.Enabled;
				}
				catch
				{
				}
				try
				{
					this.mDefaultStartDelay.Text = this.mAutoStartCfg.Defaults.StartDelay.ToString();
				}
				catch
				{
					// On failure the box and the config are both set to 0, so the form and the
					// config that gets sent agree.
					this.mDefaultStartDelay.Text = "0";
					this.mAutoStartCfg.Defaults.StartDelay = 0;
				}
				try
				{
					this.mDefaultShutdownDelay.Text = this.mAutoStartCfg.Defaults.StopDelay.ToString();
				}
				catch
				{
					this.mDefaultShutdownDelay.Text = "0";
					this.mAutoStartCfg.Defaults.StopDelay = 0;
				}
				try
				{
					this.mContinueOnVmToolsCheckBox.Checked = (bool)this.mAutoStartCfg.Defaults.WaitForHeartbeat;
				}
				catch {}
				try
				{
					// An unknown StopAction string leaves the combo selection unchanged; a
					// matching one raises SelectedIndexChanged, which writes the same action back.
					switch (this.mAutoStartCfg.Defaults.StopAction)
					{
						case "guestShutdown":
							this.mDefaultShutdownAction.SelectedIndex = 0;
							break;
						case "powerOff":
							this.mDefaultShutdownAction.SelectedIndex = 1;
							break;
						case "suspend":
							this.mDefaultShutdownAction.SelectedIndex = 2;
							break;
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Sorting must come before Reconfigure so PowerInfo is sent in start order. Errors thrown
		/// by the call are shown in a dialog; errors reported later by the asynchronous call go to
		/// AsyncError.Handler.
		/// </summary>
		protected override void ApplyChanges()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				SortConfig();

				mAutoStartManager.Reconfigure(mAutoStartCfg, new MethodInvocationReturnHandler(VpxClient.Common.Util.AsyncError.Handler));

				this.Cursor = Cursors.Arrow;
			}
			catch(Exception ex)
			{
				VpxClientCommon.Util.Dialogs.ShowException(ex, VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
			}
		}

		private void SortConfig()
		{
			// With an empty PowerInfo this is QuickSort(0, -1), which does nothing.
			QuickSort(0, this.mAutoStartCfg.PowerInfo.Count - 1);
		}

		/// <summary>
		/// Recursive quicksort over PowerInfo using Compare. It is not stable, so entries that
		/// compare equal, such as two with StartOrder -1, may change places.
		/// </summary>
		private void QuickSort(int lower, int upper)
		{
			if (lower < upper)
			{
				int middle = Pivot(lower, upper);
				QuickSort(lower, middle -1);
				QuickSort(middle + 1, upper);
			}
		}

		/// <summary>
		/// Takes the entry at lower as the pivot. left moves past entries that sort at or before
		/// it, right moves past entries that sort after it, and out-of-place pairs are swapped. The
		/// final swap puts the pivot at right, which is its sorted index.
		/// </summary>
		private int Pivot(int lower, int upper)
		{
			int left = lower + 1;
			Host.AutoStartManager.AutoPowerInfo pivot = this.mAutoStartCfg.PowerInfo[lower];

			int right = upper;
			while (left <= right) 
			{
				while (left <= right && Compare(this.mAutoStartCfg.PowerInfo[left], pivot) <= 0)
				{
					left++;
				}
				while (left <= right && Compare(this.mAutoStartCfg.PowerInfo[right], pivot) > 0)
				{
					right--;
				}

				if (left < right) 
				{
					Swap(left, right);
					left++;
					right--;
				}
			}
			Swap(lower, right);
			return right;
		}

		/// <summary>
		/// Swaps by Remove and Insert rather than by assigning to indexes. For example, swapping 0
		/// and 3 in [A,B,C,D] goes [B,C,D], then [B,C,A,D], then [B,C,A], and ends as [D,B,C,A].
		/// </summary>
		private void Swap(int left, int right)
		{
			// swap items and adjust vmlist positions, too
			if (left == right)
			{
				return;
			}
			Host.AutoStartManager.AutoPowerInfo api1 = this.mAutoStartCfg.PowerInfo[left];
			Host.AutoStartManager.AutoPowerInfo api2 = this.mAutoStartCfg.PowerInfo[right];

			// Removing api1 moves everything after it down one place, so api2 is now at right - 1
			// and inserting there puts api1 just ahead of it.
			this.mAutoStartCfg.PowerInfo.Remove(api1);
			this.mAutoStartCfg.PowerInfo.Insert(right - 1,api1);

			this.mAutoStartCfg.PowerInfo.Remove(api2);
			this.mAutoStartCfg.PowerInfo.Insert(left,api2);
		}
		/// <summary>
		/// Orders entries with a start order by StartOrder, then entries with StartOrder -1, then
		/// entries whose StartAction is "none". The sign of the result follows the usual comparer
		/// rule, where negative means api1 sorts first.
		/// </summary>
		private int Compare(Host.AutoStartManager.AutoPowerInfo api1, Host.AutoStartManager.AutoPowerInfo api2)
		{

			if (api1.StartAction == Vmomi.Host.AutoStartManager.Action.none.ToString())
			{
				if (api2.StartAction == Vmomi.Host.AutoStartManager.Action.none.ToString())
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else if (api1.StartOrder == -1)
			{
				if (api2.StartAction == Vmomi.Host.AutoStartManager.Action.none.ToString())
				{
					return -1;
				}
				else if(api2.StartOrder == -1)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else
			{
				// api1 has a start order. It sorts before any api2 whose StartOrder is not
				// positive.
				if (api2.StartOrder > 0)
				{
					return api1.StartOrder.CompareTo(api2.StartOrder);
				}
				else
				{
					return -1;
				}
			}
		}

		private void SetEnabledStates()
		{
			// The move and edit buttons need both auto-start switched on and a selected row.
			bool selected = (0 < mStartupOrderList.List.SelectedItems.Count);

			mStartupOrderList.Enabled = mAutoStartStopCheckBox.Checked;

            mMoveDownButton.Enabled = mAutoStartStopCheckBox.Checked ? selected: false;
			mMoveUpButton.Enabled = mAutoStartStopCheckBox.Checked ? selected : false;
			mEditButton.Enabled = mAutoStartStopCheckBox.Checked ? selected : false;

			groupBoxDefaultStartupDelay.Enabled = mAutoStartStopCheckBox.Checked;
			groupBoxDefaultShutdownDelay.Enabled = mAutoStartStopCheckBox.Checked;
		}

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

        #region Designer Generated Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVMStartupShutdown));
            this.staticSystemSettings = new System.Windows.Forms.Label();
            this.mAutoStartStopCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBoxDefaultStartupDelay = new System.Windows.Forms.GroupBox();
            this.staticStartupSeconds = new System.Windows.Forms.Label();
            this.mDefaultStartDelay = new EvteTo.CustomControls.NumericTextBox();
            this.mContinueOnVmToolsCheckBox = new System.Windows.Forms.CheckBox();
            this.staticStartupDropdownLabel = new System.Windows.Forms.Label();
			this.groupBoxDefaultShutdownDelay = new System.Windows.Forms.GroupBox();
            this.mDefaultShutdownAction = new System.Windows.Forms.ComboBox();
            this.staticDefaultShutdownAction = new System.Windows.Forms.Label();
            this.staticShutdownSeconds = new System.Windows.Forms.Label();
            this.mDefaultShutdownDelay = new EvteTo.CustomControls.NumericTextBox();
            this.staticShutdownDropdownLabel = new System.Windows.Forms.Label();
            this.staticStartupOrder = new System.Windows.Forms.Label();
            this.staticStartupOrderDesc = new System.Windows.Forms.Label();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.mStartupOrderList = new VpxClient.HostConfig.VMStartupShutdownList();
            this.mEditButton = new System.Windows.Forms.Button();
            this.mMoveDownButton = new System.Windows.Forms.Button();
            this.mMoveUpButton = new System.Windows.Forms.Button();
			this.groupBoxDefaultStartupDelay.SuspendLayout();
			this.groupBoxDefaultShutdownDelay.SuspendLayout();
            this.mTopPanel.SuspendLayout();
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticSystemSettings
            // 
            resources.ApplyResources(this.staticSystemSettings, "staticSystemSettings");
            this.staticSystemSettings.Name = "staticSystemSettings";
            // 
            // mAutoStartStopCheckBox
            // 
            resources.ApplyResources(this.mAutoStartStopCheckBox, "mAutoStartStopCheckBox");
            this.mAutoStartStopCheckBox.Name = "mAutoStartStopCheckBox";
            // 
            // groupBoxDefaultStartupDelay
            // 
            resources.ApplyResources(this.groupBoxDefaultStartupDelay, "groupBoxDefaultStartupDelay");
            this.groupBoxDefaultStartupDelay.Controls.Add(this.staticStartupSeconds);
            this.groupBoxDefaultStartupDelay.Controls.Add(this.mDefaultStartDelay);
            this.groupBoxDefaultStartupDelay.Controls.Add(this.mContinueOnVmToolsCheckBox);
            this.groupBoxDefaultStartupDelay.Controls.Add(this.staticStartupDropdownLabel);
            this.groupBoxDefaultStartupDelay.Name = "groupBoxDefaultStartupDelay";
            this.groupBoxDefaultStartupDelay.TabStop = false;
            // 
            // staticStartupSeconds
            // 
            resources.ApplyResources(this.staticStartupSeconds, "staticStartupSeconds");
            this.staticStartupSeconds.Name = "staticStartupSeconds";
            // 
            // mDefaultStartDelay
            // 
            this.mDefaultStartDelay.Default = 0;
            resources.ApplyResources(this.mDefaultStartDelay, "mDefaultStartDelay");
            this.mDefaultStartDelay.Max = 65535;
            this.mDefaultStartDelay.Min = 0;
            this.mDefaultStartDelay.Name = "mDefaultStartDelay";
            this.mDefaultStartDelay.Value = 0;
            // 
            // mContinueOnVmToolsCheckBox
            // 
            resources.ApplyResources(this.mContinueOnVmToolsCheckBox, "mContinueOnVmToolsCheckBox");
            this.mContinueOnVmToolsCheckBox.Name = "mContinueOnVmToolsCheckBox";
            // 
            // staticStartupDropdownLabel
            // 
            resources.ApplyResources(this.staticStartupDropdownLabel, "staticStartupDropdownLabel");
            this.staticStartupDropdownLabel.Name = "staticStartupDropdownLabel";
            // 
            // groupBoxDefaultShutdownDelay
            // 
            resources.ApplyResources(this.groupBoxDefaultShutdownDelay, "groupBoxDefaultShutdownDelay");
            this.groupBoxDefaultShutdownDelay.Controls.Add(this.mDefaultShutdownAction);
            this.groupBoxDefaultShutdownDelay.Controls.Add(this.staticDefaultShutdownAction);
            this.groupBoxDefaultShutdownDelay.Controls.Add(this.staticShutdownSeconds);
            this.groupBoxDefaultShutdownDelay.Controls.Add(this.mDefaultShutdownDelay);
            this.groupBoxDefaultShutdownDelay.Controls.Add(this.staticShutdownDropdownLabel);
            this.groupBoxDefaultShutdownDelay.Name = "groupBoxDefaultShutdownDelay";
            this.groupBoxDefaultShutdownDelay.TabStop = false;
            // 
            // mDefaultShutdownAction
            // 
            this.mDefaultShutdownAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mDefaultShutdownAction, "mDefaultShutdownAction");
            this.mDefaultShutdownAction.Name = "mDefaultShutdownAction";
            // 
            // staticDefaultShutdownAction
            // 
            resources.ApplyResources(this.staticDefaultShutdownAction, "staticDefaultShutdownAction");
            this.staticDefaultShutdownAction.Name = "staticDefaultShutdownAction";
            // 
            // staticShutdownSeconds
            // 
            resources.ApplyResources(this.staticShutdownSeconds, "staticShutdownSeconds");
            this.staticShutdownSeconds.Name = "staticShutdownSeconds";
            // 
            // mDefaultShutdownDelay
            // 
            this.mDefaultShutdownDelay.Default = 0;
            resources.ApplyResources(this.mDefaultShutdownDelay, "mDefaultShutdownDelay");
            this.mDefaultShutdownDelay.Max = 65535;
            this.mDefaultShutdownDelay.Min = 0;
            this.mDefaultShutdownDelay.Name = "mDefaultShutdownDelay";
            this.mDefaultShutdownDelay.Value = 0;
            // 
            // staticShutdownDropdownLabel
            // 
            resources.ApplyResources(this.staticShutdownDropdownLabel, "staticShutdownDropdownLabel");
            this.staticShutdownDropdownLabel.Name = "staticShutdownDropdownLabel";
            // 
            // staticStartupOrder
            // 
            resources.ApplyResources(this.staticStartupOrder, "staticStartupOrder");
            this.staticStartupOrder.Name = "staticStartupOrder";
            // 
            // staticStartupOrderDesc
            // 
            resources.ApplyResources(this.staticStartupOrderDesc, "staticStartupOrderDesc");
            this.staticStartupOrderDesc.Name = "staticStartupOrderDesc";
            // 
            // mTopPanel
            // 
            resources.ApplyResources(this.mTopPanel, "mTopPanel");
            this.mTopPanel.Controls.Add(this.mAutoStartStopCheckBox);
            this.mTopPanel.Controls.Add(this.staticSystemSettings);
            this.mTopPanel.Controls.Add(this.groupBoxDefaultStartupDelay);
            this.mTopPanel.Controls.Add(this.groupBoxDefaultShutdownDelay);
            this.mTopPanel.Name = "mTopPanel";
            // 
            // mBottomPanel
            // 
            resources.ApplyResources(this.mBottomPanel, "mBottomPanel");
            this.mBottomPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mBottomPanel.Controls.Add(this.mStartupOrderList);
            this.mBottomPanel.Controls.Add(this.mEditButton);
            this.mBottomPanel.Controls.Add(this.mMoveDownButton);
            this.mBottomPanel.Controls.Add(this.mMoveUpButton);
            this.mBottomPanel.Controls.Add(this.staticStartupOrder);
            this.mBottomPanel.Controls.Add(this.staticStartupOrderDesc);
            this.mBottomPanel.Name = "mBottomPanel";
            // 
            // mStartupOrderList
            // 
            resources.ApplyResources(this.mStartupOrderList, "mStartupOrderList");
            this.mStartupOrderList.Name = "mStartupOrderList";
            // 
            // mEditButton
            // 
            resources.ApplyResources(this.mEditButton, "mEditButton");
            this.mEditButton.Name = "mEditButton";
            // 
            // mMoveDownButton
            // 
            resources.ApplyResources(this.mMoveDownButton, "mMoveDownButton");
            this.mMoveDownButton.Name = "mMoveDownButton";
            // 
            // mMoveUpButton
            // 
            resources.ApplyResources(this.mMoveUpButton, "mMoveUpButton");
            this.mMoveUpButton.Name = "mMoveUpButton";
            // 
            // FormVMStartupShutdown
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.mBottomPanel);
            this.Name = "FormVMStartupShutdown";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.mBottomPanel, 0);
            this.Controls.SetChildIndex(this.mTopPanel, 0);
			this.groupBoxDefaultStartupDelay.ResumeLayout(false);
			this.groupBoxDefaultStartupDelay.PerformLayout();
			this.groupBoxDefaultShutdownDelay.ResumeLayout(false);
			this.groupBoxDefaultShutdownDelay.PerformLayout();
            this.mTopPanel.ResumeLayout(false);
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

		/// <summary>
		/// Does nothing until Init has supplied a config with Defaults.
		/// </summary>
		private void mAutoStartStopCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (null != this.mAutoStartCfg.Defaults)
			{
				this.mAutoStartCfg.Defaults.Enabled = mAutoStartStopCheckBox.Checked;
				SetEnabledStates();
			}
		}

		private void mDefaultStartDelay_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				// An empty box stores a null delay and non-numeric text throws into the catch.
				// Setting e.Cancel there keeps focus in the box until the text is fixed.
				if (0 < this.mDefaultStartDelay.Text.Length)
				{
					Int32 num = System.Convert.ToInt32(this.mDefaultStartDelay.Text);
					this.mAutoStartCfg.Defaults.StartDelay = num;
				}
				else
				{
					this.mAutoStartCfg.Defaults.StartDelay = null;
				}
			}
			catch
			{
				VpxClientCommon.Util.Dialogs.ShowError( VpxClient.Common.Localization.Resource.GetString("HostConfig.FormVMStartupShutdown.NumericValue"), VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
				e.Cancel = true;
			}
		}

		private void mDefaultShutdownDelay_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				if (0 < this.mDefaultShutdownDelay.Text.Length)
				{
					Int32 num = System.Convert.ToInt32(this.mDefaultShutdownDelay.Text);
					this.mAutoStartCfg.Defaults.StopDelay = num;
				}
				else
				{
					this.mAutoStartCfg.Defaults.StopDelay = null;
				}
			}
			catch
			{
				VpxClientCommon.Util.Dialogs.ShowError( VpxClient.Common.Localization.Resource.GetString("HostConfig.FormVMStartupShutdown.NumericValue"), VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Runs only after Validating passed. An empty box leaves the null that Validating stored.
		/// </summary>
		private void mDefaultStartDelay_Validated(object sender, System.EventArgs e)
		{
			if (null != this.mAutoStartCfg.Defaults)
			{
				if (0 < this.mDefaultStartDelay.Text.Length)
				{
					this.mAutoStartCfg.Defaults.StartDelay = Convert.ToInt32(this.mDefaultStartDelay.Text);
				}
			}
		}

		private void mDefaultShutdownDelay_Validated(object sender, System.EventArgs e)
		{
			if (null != this.mAutoStartCfg.Defaults)
			{
				if (0 < this.mDefaultShutdownDelay.Text.Length)
				{
					this.mAutoStartCfg.Defaults.StopDelay = Convert.ToInt32(this.mDefaultShutdownDelay.Text);
				}
			}
		}

		private void mContinueOnVmToolsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (null != this.mAutoStartCfg.Defaults)
			{
				this.mAutoStartCfg.Defaults.WaitForHeartbeat = this.mContinueOnVmToolsCheckBox.Checked;
			}
		}

		private void mMoveUpButton_Click(object sender, System.EventArgs e)
		{
			// SelectedItems[0] needs a selection; this is met because the button is enabled only
			// while a row is selected. MoveItem gets the config by ref so it can change its
			// PowerInfo order.
			ListViewItem item = this.mStartupOrderList.List.SelectedItems[0];
			if (item != null)
			{
				this.mStartupOrderList.MoveItem(item, ref mAutoStartCfg, true);
			}
		}

		private void mMoveDownButton_Click(object sender, System.EventArgs e)
		{
			ListViewItem item = this.mStartupOrderList.List.SelectedItems[0];
			if (item != null)
			{
				this.mStartupOrderList.MoveItem(item, ref mAutoStartCfg, false);
			}
		}

		/// <summary>
		/// Move up is disabled when the selected row's index is 1 and move down on the last row.
		/// Edit is disabled for rows that IsItemInManualStartup reports. This handler does not
		/// check the auto-start box; SetEnabledStates covers that case.
		/// </summary>
		private void mStartupOrderList_SelectedIndexChanged(object sender, System.EventArgs e)
		{ 
			bool selected = (0 < mStartupOrderList.List.SelectedItems.Count);

			mMoveUpButton.Enabled = selected;
			mMoveDownButton.Enabled = selected;
			mEditButton.Enabled = selected;

			if (selected)
			{
				ListViewItem item = mStartupOrderList.List.SelectedItems[0];
				if (1 == item.Index)
				{
					mMoveUpButton.Enabled = false;
				}
				if (item.Index == mStartupOrderList.List.Items.Count - 1)
				{
					mMoveDownButton.Enabled = false;
				}

				if (mStartupOrderList.IsItemInManualStartup(item))
				{
					mEditButton.Enabled = false;
				}
			}
		}

		private void mEditButton_Click(object sender, System.EventArgs e)
		{
			ListViewItem item = mStartupOrderList.List.SelectedItems[0];

			// Clearing a delay box sets its default delay to null; the box's Default, the delay the
			// host has stored, is passed in its place.
			using (FormVMAutostartSettings form = new FormVMAutostartSettings(this.mAutoStartCfg.Defaults.StartDelay ?? this.mDefaultStartDelay.Default, this.mAutoStartCfg.Defaults.StopDelay ?? this.mDefaultShutdownDelay.Default))
			{
				// The dialog edits a clone, so cancelling leaves the original entry in the config
				// unchanged.
				Host.AutoStartManager.AutoPowerInfo api = mStartupOrderList.List.GetItemTag(item) as Host.AutoStartManager.AutoPowerInfo;
                Host.AutoStartManager.AutoPowerInfo clonedApi = api.ValueClone() as Host.AutoStartManager.AutoPowerInfo;
                
				form.AutoPowerInfo = clonedApi;
				if (form.ShowDialog() == DialogResult.OK)
				{
                    // Replace the object with the updated object
                    mAutoStartCfg.PowerInfo.Remove(api);
                    // The edited entry goes to the end of PowerInfo; ApplyChanges puts it back in
                    // order by sorting before it sends the config.
                    mAutoStartCfg.PowerInfo.Append(clonedApi);
					
                    mStartupOrderList.List.SetItemTag(item, clonedApi);
					mStartupOrderList.UpdateSubItems(item);
					mStartupOrderList.Refresh();
				}
			}
		}

		/// <summary>
		/// Index -1, meaning no selection, matches no case and leaves StopAction unchanged.
		/// </summary>
		private void mDefaultShutdownAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object selection = this.mDefaultShutdownAction.SelectedItem;
			switch (this.mDefaultShutdownAction.SelectedIndex)
			{
				case 0:
					this.mAutoStartCfg.Defaults.StopAction = Host.AutoStartManager.Action.guestShutdown.ToString();
					break;
				case 1:
					this.mAutoStartCfg.Defaults.StopAction = Host.AutoStartManager.Action.powerOff.ToString();
					break;
				case 2:
					this.mAutoStartCfg.Defaults.StopAction = Host.AutoStartManager.Action.suspend.ToString();
					break;
			}
		}
	}
}
