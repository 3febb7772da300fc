/*
 * A page of the VM configuration editor for advanced CPU settings: which host processors the VM
 * may be scheduled on, and the hyperthreaded core sharing mode. The constructor tags each checkbox
 * in the node panel with the integer parsed from its text and fills the sharing combo in enum
 * order. Activate copies the editor's output spec into the controls, creating an empty affinity
 * record when the target has more than one CPU and none exists. Deactivate writes the checked
 * processors back to the spec and can refuse to let the page close. A new combo selection writes
 * straight to the spec, but only once Activate has finished, as the mIsActivated flag controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using Vmomi.Vm;

namespace VpxClient.VMConfig
{
	public class RPCpuAdvanced : GenericPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox mGrpAffinity;
		private System.Windows.Forms.Label mLblSelectAffinity;
		private System.Windows.Forms.RadioButton mRadNoAffinity;
		private System.Windows.Forms.RadioButton mRadAffinity;
		private System.Windows.Forms.Panel mPnlNodes;
		private System.Windows.Forms.CheckBox mChk1;
		private System.Windows.Forms.CheckBox mChk2;
		private System.Windows.Forms.CheckBox mChk3;
		private System.Windows.Forms.CheckBox mChk4;
		private System.Windows.Forms.CheckBox mChk5;
		private System.Windows.Forms.CheckBox mChk6;
		private System.Windows.Forms.CheckBox mChk7;
		private System.Windows.Forms.CheckBox mChk8;
		private System.Windows.Forms.CheckBox mChk9;
		private System.Windows.Forms.CheckBox mChk10;
		private System.Windows.Forms.CheckBox mChk11;
		private System.Windows.Forms.CheckBox mChk12;
		private System.Windows.Forms.CheckBox mChk13;
		private System.Windows.Forms.CheckBox mChk14;
		private System.Windows.Forms.CheckBox mChk15;
		private System.Windows.Forms.CheckBox mChk16;
		private System.Windows.Forms.CheckBox mChk17;
		private System.Windows.Forms.CheckBox mChk18;
		private System.Windows.Forms.CheckBox mChk19;
		private System.Windows.Forms.CheckBox mChk20;
		private System.Windows.Forms.CheckBox mChk21;
		private System.Windows.Forms.CheckBox mChk22;
		private System.Windows.Forms.CheckBox mChk23;
		private System.Windows.Forms.CheckBox mChk24;
		private System.Windows.Forms.CheckBox mChk25;
		private System.Windows.Forms.CheckBox mChk26;
		private System.Windows.Forms.CheckBox mChk27;
		private System.Windows.Forms.CheckBox mChk28;
		private System.Windows.Forms.CheckBox mChk29;
		private System.Windows.Forms.CheckBox mChk30;
		private System.Windows.Forms.CheckBox mChk31;
		private System.Windows.Forms.CheckBox mChk32;
		private System.Windows.Forms.Label mLblHyperthreading;
		private System.Windows.Forms.GroupBox mGrpHtSharing;
		private System.Windows.Forms.Label mLblMode;
		private System.Windows.Forms.ComboBox mCmbHtSharing;
		private System.Windows.Forms.Label mLblHtInfo;
		private System.Windows.Forms.Label mLblHtSharing;

		private AffinityInfo mAffinityInfo;
		private string mSummaryNull;
		private string mSummaryFormat;

		/// <summary>
		/// Returns true when the target has more than one CPU and AutoVmotion is not true, or when
		/// a sharing mode string is set. Because of the second test, a single-CPU target that
		/// carries a sharing mode still shows the page.
		/// </summary>
		public static bool ShouldShow(ConfigEditor ce)
		{
			if (ce.Target.NumCpus > 1 && ce.Target.AutoVmotion != true)
				return true;

			String htSharing = ce.OutSpec.Flags.HtSharing_;
			if ((htSharing != null) && (htSharing != String.Empty))
				return true;

			return false;
		}

		/// <summary>
		/// The initial 4 is overwritten from NumCpus on every Activate.
		/// </summary>
		private int mAffinityCount = 4;

		public RPCpuAdvanced()
		{
			InitializeComponent();
		}
		public RPCpuAdvanced(ConfigEditor ce) : base (ce)
		{
			InitializeComponent();
			mName = Resource.GetString("CfgEdit.RPCpuAdvanced.AdvancedCPU");

			mSummaryNull = Resource.GetString("CfgEdit.RPCpuAdvanced.SummaryNull");
			mSummaryFormat = Resource.GetString("CfgEdit.RPCpuAdvanced.SummaryFormat");

			foreach (Control nodesCheckbox in mPnlNodes.Controls)
			{
				// all of the controls in the pannel will be check boxes that contain numbers starting at 0
				VpxDebug.Assert(nodesCheckbox is CheckBox);
				// The tag holds the processor number that Activate and Deactivate compare against
				// the affinity set. Convert.ToInt32 throws if a checkbox's text is not numeric, so
				// that text must stay a plain number.
				nodesCheckbox.Tag = Convert.ToInt32(nodesCheckbox.Text);
			}

			// Items are added in the order any, none, internal_. Activate and OnHtSharingSelected
			// cast directly between SelectedIndex and the enum, so this order must match the
			// enum's numeric values.
			mCmbHtSharing.Items.AddRange(new object[] { 
				GetHtSharingMode(FlagInfo.HtSharing.any),
				GetHtSharingMode(FlagInfo.HtSharing.none),
				GetHtSharingMode(FlagInfo.HtSharing.internal_) });

			mHelpID = 1107;
		}

		public override string GetSummary()
		{			
			String htSharing = mCE.OutSpec.Flags.HtSharing_;

			if (htSharing != null && htSharing != String.Empty) {
				// Formats the localized mode name into the summary template. A null or empty mode
				// gives the fixed null summary instead.
				return String.Format(mSummaryFormat, GetHtSharingMode(htSharing));
			} else {
				return mSummaryNull;
			}
		}

		public override void Activate(EvteTo.CustomControls.ListViewEx list, System.Windows.Forms.ListViewItem item)
		{
		    base.Activate(list, item);
			// Cleared so that setting SelectedIndex below does not write back to the spec through
			// OnHtSharingSelected. It is set true again at the end of Activate.
			mIsActivated = false;

			mAffinityCount = mCE.Target.NumCpus;
			// Example: with NumCpus 2 and no affinity record, an empty IntArray is attached. This
			// lets the group show "no affinity" and gives Deactivate a set to fill.
			if (mAffinityCount > 1 && mCE.OutSpec.CpuAffinity == null)
			{
				mCE.OutSpec.CpuAffinity = AffinityInfo.NewInstance();
				mCE.OutSpec.CpuAffinity.AffinitySet = new VirtualInfrastructure.IntArray();
			}
			mAffinityInfo = mCE.OutSpec.CpuAffinity;

			mGrpAffinity.Visible = (mAffinityCount > 1 && mCE.Target.AutoVmotion != true);
			if (mGrpAffinity.Visible)
			{
				VpxDebug.Assert(mAffinityInfo != null);	// because mAffinityCount is > 1

				// An empty set selects the no-affinity radio. Each radio change runs
				// OnAffinityRadio, which enables the node panel only for the affinity choice.
				mRadNoAffinity.Checked = (mAffinityInfo.AffinitySet.Count == 0);
				mRadAffinity.Checked = (mAffinityInfo.AffinitySet.Count > 0);

				foreach (CheckBox node in mPnlNodes.Controls)
				{
					int nodeNum = (int) node.Tag;
					// Example: with 4 CPUs, the checkboxes tagged 0 to 3 are shown and the rest
					// are hidden. The inner loop then checks each box whose number appears in the
					// set.
					node.Visible = nodeNum < mAffinityCount;
					node.Checked = false;
					foreach (int nodeAlreadyAffined in mAffinityInfo.AffinitySet)
					{
						if (nodeAlreadyAffined == nodeNum) // The Node is selected in the config file
						{
							node.Checked = true;	  // but don't mark the config editor as destined for save because the user didn't change anything
							break;
						}
					}
				}

				// Set up the Hyperthreading label
				int cpuCoreCount = mCE.Target.NumCpuCores; // initially, this holds the number of physical cores present on the host

				VpxDebug.Assert(cpuCoreCount <= mAffinityCount);
				// Example: 2 cores with 4 CPUs selects the active text, 4 with 4 selects inactive,
				// and a zero in either selects unknown.
				if (cpuCoreCount == 0 || mAffinityCount == 0)
				{
					mLblHtInfo.Text = Resource.GetString("CfgEdit.RPCpuAdvanced.HyperThreadingUnknown");
				}
				else if (cpuCoreCount != mAffinityCount)
				{
					mLblHtInfo.Text = Resource.GetString("CfgEdit.RPCpuAdvanced.HyperThreadingActive");
				}
				else
				{
					mLblHtInfo.Text = Resource.GetString("CfgEdit.RPCpuAdvanced.HyperThreadingInactive");
				}
			}			

			// Set up the HT Sharing pane
			string mode = mCE.OutSpec.Flags.HtSharing_;
			mGrpHtSharing.Visible = (mode != null) && (mode != string.Empty);
			if (mGrpHtSharing.Visible) {
				// The enum from HtSharingFromString is used directly as the combo index.
				mCmbHtSharing.SelectedIndex = (int)ConfigHelpers.HtSharingFromString(mode);
			}

			// Deal with permissions
			// The Affinity information is stored in the resource pool
			if (!mCE.Privileges.Resource) {
				// Disabling the page's direct children, the two group boxes, also disables
				// everything inside them. Deactivate then skips the affinity write because
				// mGrpAffinity.Enabled is false.
				foreach (Control c in this.Controls) {
					c.Enabled = false;
				}
			}

			mIsActivated = true;
		}

		public override bool Deactivate()
		{
			if (mGrpAffinity.Visible && mGrpAffinity.Enabled)
			{
				VpxDebug.Assert(mAffinityInfo != null);
				// The set is rebuilt from scratch each time, so choosing no affinity leaves it
				// empty.
				mAffinityInfo.AffinitySet.Clear();
				if (mRadAffinity.Checked)
				{
					foreach (CheckBox chkNode in mPnlNodes.Controls)
					{
						// When the no-affinity radio has disabled the panel, its checkboxes report
						// Enabled as false and are skipped.
						if (chkNode.Enabled && chkNode.Checked)
						{
							int chkNodeNum = (int) chkNode.Tag;
							mAffinityInfo.AffinitySet.Append(chkNodeNum);
						}
					}

					// Example: with 4 virtual CPUs and 2 boxes checked, the error is formatted
					// with 4 and false is returned to keep the page open. The set already holds
					// the partial selection at that point.
					if (mAffinityInfo.AffinitySet.Count > 0
						&& mAffinityInfo.AffinitySet.Count < mCE.OutSpec.NumCPUs)
					{
						string message = Resource.GetString("CfgEdit.RPCpuAdvanced.TooFewAffinities");
						Dialogs.ShowError(
							String.Format(message, mCE.OutSpec.NumCPUs),
							mName
							);
						return false;
					}
				}
			}
			// Reached when the affinity group is hidden or disabled, or when the selection passed
			// the check.
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Converts the stored string to the enum and reuses the enum overload.
		/// </summary>
		string GetHtSharingMode(string htSharing)
		{
			return GetHtSharingMode(ConfigHelpers.HtSharingFromString(htSharing));
		}

		string GetHtSharingMode(FlagInfo.HtSharing htSharing)
		{
			// An enum value that no case handles yields an empty string.
			string text = String.Empty;

			switch (htSharing)
			{
				case FlagInfo.HtSharing.any:
					text = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingAny");
					break;
				case FlagInfo.HtSharing.none:
					text = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingNone");
					break;
				case FlagInfo.HtSharing.internal_:
					text = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingInternal");
					break;
			}

			return text;
		}

		#region Generated designer code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RPCpuAdvanced));
			this.mGrpAffinity = new System.Windows.Forms.GroupBox();
			this.mLblHyperthreading = new System.Windows.Forms.Label();
			this.mPnlNodes = new System.Windows.Forms.Panel();
			this.mChk16 = new System.Windows.Forms.CheckBox();
			this.mChk15 = new System.Windows.Forms.CheckBox();
			this.mChk14 = new System.Windows.Forms.CheckBox();
			this.mChk13 = new System.Windows.Forms.CheckBox();
			this.mChk12 = new System.Windows.Forms.CheckBox();
			this.mChk11 = new System.Windows.Forms.CheckBox();
			this.mChk10 = new System.Windows.Forms.CheckBox();
			this.mChk9 = new System.Windows.Forms.CheckBox();
			this.mChk8 = new System.Windows.Forms.CheckBox();
			this.mChk7 = new System.Windows.Forms.CheckBox();
			this.mChk6 = new System.Windows.Forms.CheckBox();
			this.mChk5 = new System.Windows.Forms.CheckBox();
			this.mChk4 = new System.Windows.Forms.CheckBox();
			this.mChk3 = new System.Windows.Forms.CheckBox();
			this.mChk2 = new System.Windows.Forms.CheckBox();
			this.mChk1 = new System.Windows.Forms.CheckBox();
			this.mRadAffinity = new System.Windows.Forms.RadioButton();
			this.mRadNoAffinity = new System.Windows.Forms.RadioButton();
			this.mLblSelectAffinity = new System.Windows.Forms.Label();
			this.mLblHtInfo = new System.Windows.Forms.Label();
			this.mGrpHtSharing = new System.Windows.Forms.GroupBox();
			this.mLblHtSharing = new System.Windows.Forms.Label();
			this.mCmbHtSharing = new System.Windows.Forms.ComboBox();
			this.mLblMode = new System.Windows.Forms.Label();
			this.mChk17 = new System.Windows.Forms.CheckBox();
			this.mChk18 = new System.Windows.Forms.CheckBox();
			this.mChk19 = new System.Windows.Forms.CheckBox();
			this.mChk20 = new System.Windows.Forms.CheckBox();
			this.mChk21 = new System.Windows.Forms.CheckBox();
			this.mChk22 = new System.Windows.Forms.CheckBox();
			this.mChk23 = new System.Windows.Forms.CheckBox();
			this.mChk24 = new System.Windows.Forms.CheckBox();
			this.mChk25 = new System.Windows.Forms.CheckBox();
			this.mChk26 = new System.Windows.Forms.CheckBox();
			this.mChk27 = new System.Windows.Forms.CheckBox();
			this.mChk28 = new System.Windows.Forms.CheckBox();
			this.mChk29 = new System.Windows.Forms.CheckBox();
			this.mChk30 = new System.Windows.Forms.CheckBox();
			this.mChk31 = new System.Windows.Forms.CheckBox();
			this.mChk32 = new System.Windows.Forms.CheckBox();
			this.mGrpAffinity.SuspendLayout();
			this.mPnlNodes.SuspendLayout();
			this.mGrpHtSharing.SuspendLayout();
			this.SuspendLayout();
			// 
			// mGrpAffinity
			// 
			this.mGrpAffinity.AccessibleDescription = resources.GetString("mGrpAffinity.AccessibleDescription");
			this.mGrpAffinity.AccessibleName = resources.GetString("mGrpAffinity.AccessibleName");
			this.mGrpAffinity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGrpAffinity.Anchor")));
			this.mGrpAffinity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGrpAffinity.BackgroundImage")));
			this.mGrpAffinity.Controls.Add(this.mLblHyperthreading);
			this.mGrpAffinity.Controls.Add(this.mPnlNodes);
			this.mGrpAffinity.Controls.Add(this.mRadAffinity);
			this.mGrpAffinity.Controls.Add(this.mRadNoAffinity);
			this.mGrpAffinity.Controls.Add(this.mLblSelectAffinity);
			this.mGrpAffinity.Controls.Add(this.mLblHtInfo);
			this.mGrpAffinity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGrpAffinity.Dock")));
			this.mGrpAffinity.Enabled = ((bool)(resources.GetObject("mGrpAffinity.Enabled")));
			this.mGrpAffinity.Font = ((System.Drawing.Font)(resources.GetObject("mGrpAffinity.Font")));
			this.mGrpAffinity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGrpAffinity.ImeMode")));
			this.mGrpAffinity.Location = ((System.Drawing.Point)(resources.GetObject("mGrpAffinity.Location")));
			this.mGrpAffinity.Name = "mGrpAffinity";
			this.mGrpAffinity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGrpAffinity.RightToLeft")));
			this.mGrpAffinity.Size = ((System.Drawing.Size)(resources.GetObject("mGrpAffinity.Size")));
			this.mGrpAffinity.TabIndex = ((int)(resources.GetObject("mGrpAffinity.TabIndex")));
			this.mGrpAffinity.TabStop = false;
			this.mGrpAffinity.Text = resources.GetString("mGrpAffinity.Text");
			this.mGrpAffinity.Visible = ((bool)(resources.GetObject("mGrpAffinity.Visible")));
			// 
			// mLblHyperthreading
			// 
			this.mLblHyperthreading.AccessibleDescription = resources.GetString("mLblHyperthreading.AccessibleDescription");
			this.mLblHyperthreading.AccessibleName = resources.GetString("mLblHyperthreading.AccessibleName");
			this.mLblHyperthreading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLblHyperthreading.Anchor")));
			this.mLblHyperthreading.AutoSize = ((bool)(resources.GetObject("mLblHyperthreading.AutoSize")));
			this.mLblHyperthreading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLblHyperthreading.Dock")));
			this.mLblHyperthreading.Enabled = ((bool)(resources.GetObject("mLblHyperthreading.Enabled")));
			this.mLblHyperthreading.Font = ((System.Drawing.Font)(resources.GetObject("mLblHyperthreading.Font")));
			this.mLblHyperthreading.Image = ((System.Drawing.Image)(resources.GetObject("mLblHyperthreading.Image")));
			this.mLblHyperthreading.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHyperthreading.ImageAlign")));
			this.mLblHyperthreading.ImageIndex = ((int)(resources.GetObject("mLblHyperthreading.ImageIndex")));
			this.mLblHyperthreading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLblHyperthreading.ImeMode")));
			this.mLblHyperthreading.Location = ((System.Drawing.Point)(resources.GetObject("mLblHyperthreading.Location")));
			this.mLblHyperthreading.Name = "mLblHyperthreading";
			this.mLblHyperthreading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLblHyperthreading.RightToLeft")));
			this.mLblHyperthreading.Size = ((System.Drawing.Size)(resources.GetObject("mLblHyperthreading.Size")));
			this.mLblHyperthreading.TabIndex = ((int)(resources.GetObject("mLblHyperthreading.TabIndex")));
			this.mLblHyperthreading.Text = resources.GetString("mLblHyperthreading.Text");
			this.mLblHyperthreading.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHyperthreading.TextAlign")));
			this.mLblHyperthreading.Visible = ((bool)(resources.GetObject("mLblHyperthreading.Visible")));
			// 
			// mPnlNodes
			// 
			this.mPnlNodes.AccessibleDescription = resources.GetString("mPnlNodes.AccessibleDescription");
			this.mPnlNodes.AccessibleName = resources.GetString("mPnlNodes.AccessibleName");
			this.mPnlNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPnlNodes.Anchor")));
			this.mPnlNodes.AutoScroll = ((bool)(resources.GetObject("mPnlNodes.AutoScroll")));
			this.mPnlNodes.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mPnlNodes.AutoScrollMargin")));
			this.mPnlNodes.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mPnlNodes.AutoScrollMinSize")));
			this.mPnlNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPnlNodes.BackgroundImage")));
			this.mPnlNodes.Controls.Add(this.mChk32);
			this.mPnlNodes.Controls.Add(this.mChk31);
			this.mPnlNodes.Controls.Add(this.mChk30);
			this.mPnlNodes.Controls.Add(this.mChk29);
			this.mPnlNodes.Controls.Add(this.mChk28);
			this.mPnlNodes.Controls.Add(this.mChk27);
			this.mPnlNodes.Controls.Add(this.mChk26);
			this.mPnlNodes.Controls.Add(this.mChk25);
			this.mPnlNodes.Controls.Add(this.mChk24);
			this.mPnlNodes.Controls.Add(this.mChk23);
			this.mPnlNodes.Controls.Add(this.mChk22);
			this.mPnlNodes.Controls.Add(this.mChk21);
			this.mPnlNodes.Controls.Add(this.mChk20);
			this.mPnlNodes.Controls.Add(this.mChk19);
			this.mPnlNodes.Controls.Add(this.mChk18);
			this.mPnlNodes.Controls.Add(this.mChk17);
			this.mPnlNodes.Controls.Add(this.mChk16);
			this.mPnlNodes.Controls.Add(this.mChk15);
			this.mPnlNodes.Controls.Add(this.mChk14);
			this.mPnlNodes.Controls.Add(this.mChk13);
			this.mPnlNodes.Controls.Add(this.mChk12);
			this.mPnlNodes.Controls.Add(this.mChk11);
			this.mPnlNodes.Controls.Add(this.mChk10);
			this.mPnlNodes.Controls.Add(this.mChk9);
			this.mPnlNodes.Controls.Add(this.mChk8);
			this.mPnlNodes.Controls.Add(this.mChk7);
			this.mPnlNodes.Controls.Add(this.mChk6);
			this.mPnlNodes.Controls.Add(this.mChk5);
			this.mPnlNodes.Controls.Add(this.mChk4);
			this.mPnlNodes.Controls.Add(this.mChk3);
			this.mPnlNodes.Controls.Add(this.mChk2);
			this.mPnlNodes.Controls.Add(this.mChk1);
			this.mPnlNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPnlNodes.Dock")));
			this.mPnlNodes.Enabled = ((bool)(resources.GetObject("mPnlNodes.Enabled")));
			this.mPnlNodes.Font = ((System.Drawing.Font)(resources.GetObject("mPnlNodes.Font")));
			this.mPnlNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPnlNodes.ImeMode")));
			this.mPnlNodes.Location = ((System.Drawing.Point)(resources.GetObject("mPnlNodes.Location")));
			this.mPnlNodes.Name = "mPnlNodes";
			this.mPnlNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPnlNodes.RightToLeft")));
			this.mPnlNodes.Size = ((System.Drawing.Size)(resources.GetObject("mPnlNodes.Size")));
			this.mPnlNodes.TabIndex = ((int)(resources.GetObject("mPnlNodes.TabIndex")));
			this.mPnlNodes.Text = resources.GetString("mPnlNodes.Text");
			this.mPnlNodes.Visible = ((bool)(resources.GetObject("mPnlNodes.Visible")));
			// 
			// mChk16
			// 
			this.mChk16.AccessibleDescription = resources.GetString("mChk16.AccessibleDescription");
			this.mChk16.AccessibleName = resources.GetString("mChk16.AccessibleName");
			this.mChk16.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk16.Anchor")));
			this.mChk16.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk16.Appearance")));
			this.mChk16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk16.BackgroundImage")));
			this.mChk16.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk16.CheckAlign")));
			this.mChk16.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk16.Dock")));
			this.mChk16.Enabled = ((bool)(resources.GetObject("mChk16.Enabled")));
			this.mChk16.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk16.FlatStyle")));
			this.mChk16.Font = ((System.Drawing.Font)(resources.GetObject("mChk16.Font")));
			this.mChk16.Image = ((System.Drawing.Image)(resources.GetObject("mChk16.Image")));
			this.mChk16.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk16.ImageAlign")));
			this.mChk16.ImageIndex = ((int)(resources.GetObject("mChk16.ImageIndex")));
			this.mChk16.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk16.ImeMode")));
			this.mChk16.Location = ((System.Drawing.Point)(resources.GetObject("mChk16.Location")));
			this.mChk16.Name = "mChk16";
			this.mChk16.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk16.RightToLeft")));
			this.mChk16.Size = ((System.Drawing.Size)(resources.GetObject("mChk16.Size")));
			this.mChk16.TabIndex = ((int)(resources.GetObject("mChk16.TabIndex")));
			this.mChk16.Text = resources.GetString("mChk16.Text");
			this.mChk16.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk16.TextAlign")));
			this.mChk16.Visible = ((bool)(resources.GetObject("mChk16.Visible")));
			// 
			// mChk15
			// 
			this.mChk15.AccessibleDescription = resources.GetString("mChk15.AccessibleDescription");
			this.mChk15.AccessibleName = resources.GetString("mChk15.AccessibleName");
			this.mChk15.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk15.Anchor")));
			this.mChk15.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk15.Appearance")));
			this.mChk15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk15.BackgroundImage")));
			this.mChk15.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk15.CheckAlign")));
			this.mChk15.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk15.Dock")));
			this.mChk15.Enabled = ((bool)(resources.GetObject("mChk15.Enabled")));
			this.mChk15.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk15.FlatStyle")));
			this.mChk15.Font = ((System.Drawing.Font)(resources.GetObject("mChk15.Font")));
			this.mChk15.Image = ((System.Drawing.Image)(resources.GetObject("mChk15.Image")));
			this.mChk15.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk15.ImageAlign")));
			this.mChk15.ImageIndex = ((int)(resources.GetObject("mChk15.ImageIndex")));
			this.mChk15.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk15.ImeMode")));
			this.mChk15.Location = ((System.Drawing.Point)(resources.GetObject("mChk15.Location")));
			this.mChk15.Name = "mChk15";
			this.mChk15.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk15.RightToLeft")));
			this.mChk15.Size = ((System.Drawing.Size)(resources.GetObject("mChk15.Size")));
			this.mChk15.TabIndex = ((int)(resources.GetObject("mChk15.TabIndex")));
			this.mChk15.Text = resources.GetString("mChk15.Text");
			this.mChk15.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk15.TextAlign")));
			this.mChk15.Visible = ((bool)(resources.GetObject("mChk15.Visible")));
			// 
			// mChk14
			// 
			this.mChk14.AccessibleDescription = resources.GetString("mChk14.AccessibleDescription");
			this.mChk14.AccessibleName = resources.GetString("mChk14.AccessibleName");
			this.mChk14.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk14.Anchor")));
			this.mChk14.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk14.Appearance")));
			this.mChk14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk14.BackgroundImage")));
			this.mChk14.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk14.CheckAlign")));
			this.mChk14.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk14.Dock")));
			this.mChk14.Enabled = ((bool)(resources.GetObject("mChk14.Enabled")));
			this.mChk14.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk14.FlatStyle")));
			this.mChk14.Font = ((System.Drawing.Font)(resources.GetObject("mChk14.Font")));
			this.mChk14.Image = ((System.Drawing.Image)(resources.GetObject("mChk14.Image")));
			this.mChk14.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk14.ImageAlign")));
			this.mChk14.ImageIndex = ((int)(resources.GetObject("mChk14.ImageIndex")));
			this.mChk14.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk14.ImeMode")));
			this.mChk14.Location = ((System.Drawing.Point)(resources.GetObject("mChk14.Location")));
			this.mChk14.Name = "mChk14";
			this.mChk14.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk14.RightToLeft")));
			this.mChk14.Size = ((System.Drawing.Size)(resources.GetObject("mChk14.Size")));
			this.mChk14.TabIndex = ((int)(resources.GetObject("mChk14.TabIndex")));
			this.mChk14.Text = resources.GetString("mChk14.Text");
			this.mChk14.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk14.TextAlign")));
			this.mChk14.Visible = ((bool)(resources.GetObject("mChk14.Visible")));
			// 
			// mChk13
			// 
			this.mChk13.AccessibleDescription = resources.GetString("mChk13.AccessibleDescription");
			this.mChk13.AccessibleName = resources.GetString("mChk13.AccessibleName");
			this.mChk13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk13.Anchor")));
			this.mChk13.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk13.Appearance")));
			this.mChk13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk13.BackgroundImage")));
			this.mChk13.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk13.CheckAlign")));
			this.mChk13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk13.Dock")));
			this.mChk13.Enabled = ((bool)(resources.GetObject("mChk13.Enabled")));
			this.mChk13.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk13.FlatStyle")));
			this.mChk13.Font = ((System.Drawing.Font)(resources.GetObject("mChk13.Font")));
			this.mChk13.Image = ((System.Drawing.Image)(resources.GetObject("mChk13.Image")));
			this.mChk13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk13.ImageAlign")));
			this.mChk13.ImageIndex = ((int)(resources.GetObject("mChk13.ImageIndex")));
			this.mChk13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk13.ImeMode")));
			this.mChk13.Location = ((System.Drawing.Point)(resources.GetObject("mChk13.Location")));
			this.mChk13.Name = "mChk13";
			this.mChk13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk13.RightToLeft")));
			this.mChk13.Size = ((System.Drawing.Size)(resources.GetObject("mChk13.Size")));
			this.mChk13.TabIndex = ((int)(resources.GetObject("mChk13.TabIndex")));
			this.mChk13.Text = resources.GetString("mChk13.Text");
			this.mChk13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk13.TextAlign")));
			this.mChk13.Visible = ((bool)(resources.GetObject("mChk13.Visible")));
			// 
			// mChk12
			// 
			this.mChk12.AccessibleDescription = resources.GetString("mChk12.AccessibleDescription");
			this.mChk12.AccessibleName = resources.GetString("mChk12.AccessibleName");
			this.mChk12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk12.Anchor")));
			this.mChk12.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk12.Appearance")));
			this.mChk12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk12.BackgroundImage")));
			this.mChk12.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk12.CheckAlign")));
			this.mChk12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk12.Dock")));
			this.mChk12.Enabled = ((bool)(resources.GetObject("mChk12.Enabled")));
			this.mChk12.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk12.FlatStyle")));
			this.mChk12.Font = ((System.Drawing.Font)(resources.GetObject("mChk12.Font")));
			this.mChk12.Image = ((System.Drawing.Image)(resources.GetObject("mChk12.Image")));
			this.mChk12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk12.ImageAlign")));
			this.mChk12.ImageIndex = ((int)(resources.GetObject("mChk12.ImageIndex")));
			this.mChk12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk12.ImeMode")));
			this.mChk12.Location = ((System.Drawing.Point)(resources.GetObject("mChk12.Location")));
			this.mChk12.Name = "mChk12";
			this.mChk12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk12.RightToLeft")));
			this.mChk12.Size = ((System.Drawing.Size)(resources.GetObject("mChk12.Size")));
			this.mChk12.TabIndex = ((int)(resources.GetObject("mChk12.TabIndex")));
			this.mChk12.Text = resources.GetString("mChk12.Text");
			this.mChk12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk12.TextAlign")));
			this.mChk12.Visible = ((bool)(resources.GetObject("mChk12.Visible")));
			// 
			// mChk11
			// 
			this.mChk11.AccessibleDescription = resources.GetString("mChk11.AccessibleDescription");
			this.mChk11.AccessibleName = resources.GetString("mChk11.AccessibleName");
			this.mChk11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk11.Anchor")));
			this.mChk11.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk11.Appearance")));
			this.mChk11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk11.BackgroundImage")));
			this.mChk11.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk11.CheckAlign")));
			this.mChk11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk11.Dock")));
			this.mChk11.Enabled = ((bool)(resources.GetObject("mChk11.Enabled")));
			this.mChk11.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk11.FlatStyle")));
			this.mChk11.Font = ((System.Drawing.Font)(resources.GetObject("mChk11.Font")));
			this.mChk11.Image = ((System.Drawing.Image)(resources.GetObject("mChk11.Image")));
			this.mChk11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk11.ImageAlign")));
			this.mChk11.ImageIndex = ((int)(resources.GetObject("mChk11.ImageIndex")));
			this.mChk11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk11.ImeMode")));
			this.mChk11.Location = ((System.Drawing.Point)(resources.GetObject("mChk11.Location")));
			this.mChk11.Name = "mChk11";
			this.mChk11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk11.RightToLeft")));
			this.mChk11.Size = ((System.Drawing.Size)(resources.GetObject("mChk11.Size")));
			this.mChk11.TabIndex = ((int)(resources.GetObject("mChk11.TabIndex")));
			this.mChk11.Text = resources.GetString("mChk11.Text");
			this.mChk11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk11.TextAlign")));
			this.mChk11.Visible = ((bool)(resources.GetObject("mChk11.Visible")));
			// 
			// mChk10
			// 
			this.mChk10.AccessibleDescription = resources.GetString("mChk10.AccessibleDescription");
			this.mChk10.AccessibleName = resources.GetString("mChk10.AccessibleName");
			this.mChk10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk10.Anchor")));
			this.mChk10.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk10.Appearance")));
			this.mChk10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk10.BackgroundImage")));
			this.mChk10.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk10.CheckAlign")));
			this.mChk10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk10.Dock")));
			this.mChk10.Enabled = ((bool)(resources.GetObject("mChk10.Enabled")));
			this.mChk10.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk10.FlatStyle")));
			this.mChk10.Font = ((System.Drawing.Font)(resources.GetObject("mChk10.Font")));
			this.mChk10.Image = ((System.Drawing.Image)(resources.GetObject("mChk10.Image")));
			this.mChk10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk10.ImageAlign")));
			this.mChk10.ImageIndex = ((int)(resources.GetObject("mChk10.ImageIndex")));
			this.mChk10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk10.ImeMode")));
			this.mChk10.Location = ((System.Drawing.Point)(resources.GetObject("mChk10.Location")));
			this.mChk10.Name = "mChk10";
			this.mChk10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk10.RightToLeft")));
			this.mChk10.Size = ((System.Drawing.Size)(resources.GetObject("mChk10.Size")));
			this.mChk10.TabIndex = ((int)(resources.GetObject("mChk10.TabIndex")));
			this.mChk10.Text = resources.GetString("mChk10.Text");
			this.mChk10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk10.TextAlign")));
			this.mChk10.Visible = ((bool)(resources.GetObject("mChk10.Visible")));
			// 
			// mChk9
			// 
			this.mChk9.AccessibleDescription = resources.GetString("mChk9.AccessibleDescription");
			this.mChk9.AccessibleName = resources.GetString("mChk9.AccessibleName");
			this.mChk9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk9.Anchor")));
			this.mChk9.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk9.Appearance")));
			this.mChk9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk9.BackgroundImage")));
			this.mChk9.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk9.CheckAlign")));
			this.mChk9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk9.Dock")));
			this.mChk9.Enabled = ((bool)(resources.GetObject("mChk9.Enabled")));
			this.mChk9.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk9.FlatStyle")));
			this.mChk9.Font = ((System.Drawing.Font)(resources.GetObject("mChk9.Font")));
			this.mChk9.Image = ((System.Drawing.Image)(resources.GetObject("mChk9.Image")));
			this.mChk9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk9.ImageAlign")));
			this.mChk9.ImageIndex = ((int)(resources.GetObject("mChk9.ImageIndex")));
			this.mChk9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk9.ImeMode")));
			this.mChk9.Location = ((System.Drawing.Point)(resources.GetObject("mChk9.Location")));
			this.mChk9.Name = "mChk9";
			this.mChk9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk9.RightToLeft")));
			this.mChk9.Size = ((System.Drawing.Size)(resources.GetObject("mChk9.Size")));
			this.mChk9.TabIndex = ((int)(resources.GetObject("mChk9.TabIndex")));
			this.mChk9.Text = resources.GetString("mChk9.Text");
			this.mChk9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk9.TextAlign")));
			this.mChk9.Visible = ((bool)(resources.GetObject("mChk9.Visible")));
			// 
			// mChk8
			// 
			this.mChk8.AccessibleDescription = resources.GetString("mChk8.AccessibleDescription");
			this.mChk8.AccessibleName = resources.GetString("mChk8.AccessibleName");
			this.mChk8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk8.Anchor")));
			this.mChk8.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk8.Appearance")));
			this.mChk8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk8.BackgroundImage")));
			this.mChk8.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk8.CheckAlign")));
			this.mChk8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk8.Dock")));
			this.mChk8.Enabled = ((bool)(resources.GetObject("mChk8.Enabled")));
			this.mChk8.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk8.FlatStyle")));
			this.mChk8.Font = ((System.Drawing.Font)(resources.GetObject("mChk8.Font")));
			this.mChk8.Image = ((System.Drawing.Image)(resources.GetObject("mChk8.Image")));
			this.mChk8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk8.ImageAlign")));
			this.mChk8.ImageIndex = ((int)(resources.GetObject("mChk8.ImageIndex")));
			this.mChk8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk8.ImeMode")));
			this.mChk8.Location = ((System.Drawing.Point)(resources.GetObject("mChk8.Location")));
			this.mChk8.Name = "mChk8";
			this.mChk8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk8.RightToLeft")));
			this.mChk8.Size = ((System.Drawing.Size)(resources.GetObject("mChk8.Size")));
			this.mChk8.TabIndex = ((int)(resources.GetObject("mChk8.TabIndex")));
			this.mChk8.Text = resources.GetString("mChk8.Text");
			this.mChk8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk8.TextAlign")));
			this.mChk8.Visible = ((bool)(resources.GetObject("mChk8.Visible")));
			// 
			// mChk7
			// 
			this.mChk7.AccessibleDescription = resources.GetString("mChk7.AccessibleDescription");
			this.mChk7.AccessibleName = resources.GetString("mChk7.AccessibleName");
			this.mChk7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk7.Anchor")));
			this.mChk7.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk7.Appearance")));
			this.mChk7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk7.BackgroundImage")));
			this.mChk7.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk7.CheckAlign")));
			this.mChk7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk7.Dock")));
			this.mChk7.Enabled = ((bool)(resources.GetObject("mChk7.Enabled")));
			this.mChk7.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk7.FlatStyle")));
			this.mChk7.Font = ((System.Drawing.Font)(resources.GetObject("mChk7.Font")));
			this.mChk7.Image = ((System.Drawing.Image)(resources.GetObject("mChk7.Image")));
			this.mChk7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk7.ImageAlign")));
			this.mChk7.ImageIndex = ((int)(resources.GetObject("mChk7.ImageIndex")));
			this.mChk7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk7.ImeMode")));
			this.mChk7.Location = ((System.Drawing.Point)(resources.GetObject("mChk7.Location")));
			this.mChk7.Name = "mChk7";
			this.mChk7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk7.RightToLeft")));
			this.mChk7.Size = ((System.Drawing.Size)(resources.GetObject("mChk7.Size")));
			this.mChk7.TabIndex = ((int)(resources.GetObject("mChk7.TabIndex")));
			this.mChk7.Text = resources.GetString("mChk7.Text");
			this.mChk7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk7.TextAlign")));
			this.mChk7.Visible = ((bool)(resources.GetObject("mChk7.Visible")));
			// 
			// mChk6
			// 
			this.mChk6.AccessibleDescription = resources.GetString("mChk6.AccessibleDescription");
			this.mChk6.AccessibleName = resources.GetString("mChk6.AccessibleName");
			this.mChk6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk6.Anchor")));
			this.mChk6.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk6.Appearance")));
			this.mChk6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk6.BackgroundImage")));
			this.mChk6.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk6.CheckAlign")));
			this.mChk6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk6.Dock")));
			this.mChk6.Enabled = ((bool)(resources.GetObject("mChk6.Enabled")));
			this.mChk6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk6.FlatStyle")));
			this.mChk6.Font = ((System.Drawing.Font)(resources.GetObject("mChk6.Font")));
			this.mChk6.Image = ((System.Drawing.Image)(resources.GetObject("mChk6.Image")));
			this.mChk6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk6.ImageAlign")));
			this.mChk6.ImageIndex = ((int)(resources.GetObject("mChk6.ImageIndex")));
			this.mChk6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk6.ImeMode")));
			this.mChk6.Location = ((System.Drawing.Point)(resources.GetObject("mChk6.Location")));
			this.mChk6.Name = "mChk6";
			this.mChk6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk6.RightToLeft")));
			this.mChk6.Size = ((System.Drawing.Size)(resources.GetObject("mChk6.Size")));
			this.mChk6.TabIndex = ((int)(resources.GetObject("mChk6.TabIndex")));
			this.mChk6.Text = resources.GetString("mChk6.Text");
			this.mChk6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk6.TextAlign")));
			this.mChk6.Visible = ((bool)(resources.GetObject("mChk6.Visible")));
			// 
			// mChk5
			// 
			this.mChk5.AccessibleDescription = resources.GetString("mChk5.AccessibleDescription");
			this.mChk5.AccessibleName = resources.GetString("mChk5.AccessibleName");
			this.mChk5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk5.Anchor")));
			this.mChk5.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk5.Appearance")));
			this.mChk5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk5.BackgroundImage")));
			this.mChk5.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk5.CheckAlign")));
			this.mChk5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk5.Dock")));
			this.mChk5.Enabled = ((bool)(resources.GetObject("mChk5.Enabled")));
			this.mChk5.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk5.FlatStyle")));
			this.mChk5.Font = ((System.Drawing.Font)(resources.GetObject("mChk5.Font")));
			this.mChk5.Image = ((System.Drawing.Image)(resources.GetObject("mChk5.Image")));
			this.mChk5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk5.ImageAlign")));
			this.mChk5.ImageIndex = ((int)(resources.GetObject("mChk5.ImageIndex")));
			this.mChk5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk5.ImeMode")));
			this.mChk5.Location = ((System.Drawing.Point)(resources.GetObject("mChk5.Location")));
			this.mChk5.Name = "mChk5";
			this.mChk5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk5.RightToLeft")));
			this.mChk5.Size = ((System.Drawing.Size)(resources.GetObject("mChk5.Size")));
			this.mChk5.TabIndex = ((int)(resources.GetObject("mChk5.TabIndex")));
			this.mChk5.Text = resources.GetString("mChk5.Text");
			this.mChk5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk5.TextAlign")));
			this.mChk5.Visible = ((bool)(resources.GetObject("mChk5.Visible")));
			// 
			// mChk4
			// 
			this.mChk4.AccessibleDescription = resources.GetString("mChk4.AccessibleDescription");
			this.mChk4.AccessibleName = resources.GetString("mChk4.AccessibleName");
			this.mChk4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk4.Anchor")));
			this.mChk4.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk4.Appearance")));
			this.mChk4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk4.BackgroundImage")));
			this.mChk4.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk4.CheckAlign")));
			this.mChk4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk4.Dock")));
			this.mChk4.Enabled = ((bool)(resources.GetObject("mChk4.Enabled")));
			this.mChk4.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk4.FlatStyle")));
			this.mChk4.Font = ((System.Drawing.Font)(resources.GetObject("mChk4.Font")));
			this.mChk4.Image = ((System.Drawing.Image)(resources.GetObject("mChk4.Image")));
			this.mChk4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk4.ImageAlign")));
			this.mChk4.ImageIndex = ((int)(resources.GetObject("mChk4.ImageIndex")));
			this.mChk4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk4.ImeMode")));
			this.mChk4.Location = ((System.Drawing.Point)(resources.GetObject("mChk4.Location")));
			this.mChk4.Name = "mChk4";
			this.mChk4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk4.RightToLeft")));
			this.mChk4.Size = ((System.Drawing.Size)(resources.GetObject("mChk4.Size")));
			this.mChk4.TabIndex = ((int)(resources.GetObject("mChk4.TabIndex")));
			this.mChk4.Text = resources.GetString("mChk4.Text");
			this.mChk4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk4.TextAlign")));
			this.mChk4.Visible = ((bool)(resources.GetObject("mChk4.Visible")));
			// 
			// mChk3
			// 
			this.mChk3.AccessibleDescription = resources.GetString("mChk3.AccessibleDescription");
			this.mChk3.AccessibleName = resources.GetString("mChk3.AccessibleName");
			this.mChk3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk3.Anchor")));
			this.mChk3.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk3.Appearance")));
			this.mChk3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk3.BackgroundImage")));
			this.mChk3.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk3.CheckAlign")));
			this.mChk3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk3.Dock")));
			this.mChk3.Enabled = ((bool)(resources.GetObject("mChk3.Enabled")));
			this.mChk3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk3.FlatStyle")));
			this.mChk3.Font = ((System.Drawing.Font)(resources.GetObject("mChk3.Font")));
			this.mChk3.Image = ((System.Drawing.Image)(resources.GetObject("mChk3.Image")));
			this.mChk3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk3.ImageAlign")));
			this.mChk3.ImageIndex = ((int)(resources.GetObject("mChk3.ImageIndex")));
			this.mChk3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk3.ImeMode")));
			this.mChk3.Location = ((System.Drawing.Point)(resources.GetObject("mChk3.Location")));
			this.mChk3.Name = "mChk3";
			this.mChk3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk3.RightToLeft")));
			this.mChk3.Size = ((System.Drawing.Size)(resources.GetObject("mChk3.Size")));
			this.mChk3.TabIndex = ((int)(resources.GetObject("mChk3.TabIndex")));
			this.mChk3.Text = resources.GetString("mChk3.Text");
			this.mChk3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk3.TextAlign")));
			this.mChk3.Visible = ((bool)(resources.GetObject("mChk3.Visible")));
			// 
			// mChk2
			// 
			this.mChk2.AccessibleDescription = resources.GetString("mChk2.AccessibleDescription");
			this.mChk2.AccessibleName = resources.GetString("mChk2.AccessibleName");
			this.mChk2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk2.Anchor")));
			this.mChk2.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk2.Appearance")));
			this.mChk2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk2.BackgroundImage")));
			this.mChk2.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk2.CheckAlign")));
			this.mChk2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk2.Dock")));
			this.mChk2.Enabled = ((bool)(resources.GetObject("mChk2.Enabled")));
			this.mChk2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk2.FlatStyle")));
			this.mChk2.Font = ((System.Drawing.Font)(resources.GetObject("mChk2.Font")));
			this.mChk2.Image = ((System.Drawing.Image)(resources.GetObject("mChk2.Image")));
			this.mChk2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk2.ImageAlign")));
			this.mChk2.ImageIndex = ((int)(resources.GetObject("mChk2.ImageIndex")));
			this.mChk2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk2.ImeMode")));
			this.mChk2.Location = ((System.Drawing.Point)(resources.GetObject("mChk2.Location")));
			this.mChk2.Name = "mChk2";
			this.mChk2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk2.RightToLeft")));
			this.mChk2.Size = ((System.Drawing.Size)(resources.GetObject("mChk2.Size")));
			this.mChk2.TabIndex = ((int)(resources.GetObject("mChk2.TabIndex")));
			this.mChk2.Text = resources.GetString("mChk2.Text");
			this.mChk2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk2.TextAlign")));
			this.mChk2.Visible = ((bool)(resources.GetObject("mChk2.Visible")));
			// 
			// mChk1
			// 
			this.mChk1.AccessibleDescription = resources.GetString("mChk1.AccessibleDescription");
			this.mChk1.AccessibleName = resources.GetString("mChk1.AccessibleName");
			this.mChk1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk1.Anchor")));
			this.mChk1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk1.Appearance")));
			this.mChk1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk1.BackgroundImage")));
			this.mChk1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk1.CheckAlign")));
			this.mChk1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk1.Dock")));
			this.mChk1.Enabled = ((bool)(resources.GetObject("mChk1.Enabled")));
			this.mChk1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk1.FlatStyle")));
			this.mChk1.Font = ((System.Drawing.Font)(resources.GetObject("mChk1.Font")));
			this.mChk1.Image = ((System.Drawing.Image)(resources.GetObject("mChk1.Image")));
			this.mChk1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk1.ImageAlign")));
			this.mChk1.ImageIndex = ((int)(resources.GetObject("mChk1.ImageIndex")));
			this.mChk1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk1.ImeMode")));
			this.mChk1.Location = ((System.Drawing.Point)(resources.GetObject("mChk1.Location")));
			this.mChk1.Name = "mChk1";
			this.mChk1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk1.RightToLeft")));
			this.mChk1.Size = ((System.Drawing.Size)(resources.GetObject("mChk1.Size")));
			this.mChk1.TabIndex = ((int)(resources.GetObject("mChk1.TabIndex")));
			this.mChk1.Text = resources.GetString("mChk1.Text");
			this.mChk1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk1.TextAlign")));
			this.mChk1.Visible = ((bool)(resources.GetObject("mChk1.Visible")));
			// 
			// mRadAffinity
			// 
			this.mRadAffinity.AccessibleDescription = resources.GetString("mRadAffinity.AccessibleDescription");
			this.mRadAffinity.AccessibleName = resources.GetString("mRadAffinity.AccessibleName");
			this.mRadAffinity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadAffinity.Anchor")));
			this.mRadAffinity.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadAffinity.Appearance")));
			this.mRadAffinity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadAffinity.BackgroundImage")));
			this.mRadAffinity.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadAffinity.CheckAlign")));
			this.mRadAffinity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadAffinity.Dock")));
			this.mRadAffinity.Enabled = ((bool)(resources.GetObject("mRadAffinity.Enabled")));
			this.mRadAffinity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadAffinity.FlatStyle")));
			this.mRadAffinity.Font = ((System.Drawing.Font)(resources.GetObject("mRadAffinity.Font")));
			this.mRadAffinity.Image = ((System.Drawing.Image)(resources.GetObject("mRadAffinity.Image")));
			this.mRadAffinity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadAffinity.ImageAlign")));
			this.mRadAffinity.ImageIndex = ((int)(resources.GetObject("mRadAffinity.ImageIndex")));
			this.mRadAffinity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadAffinity.ImeMode")));
			this.mRadAffinity.Location = ((System.Drawing.Point)(resources.GetObject("mRadAffinity.Location")));
			this.mRadAffinity.Name = "mRadAffinity";
			this.mRadAffinity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadAffinity.RightToLeft")));
			this.mRadAffinity.Size = ((System.Drawing.Size)(resources.GetObject("mRadAffinity.Size")));
			this.mRadAffinity.TabIndex = ((int)(resources.GetObject("mRadAffinity.TabIndex")));
			this.mRadAffinity.Text = resources.GetString("mRadAffinity.Text");
			this.mRadAffinity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadAffinity.TextAlign")));
			this.mRadAffinity.Visible = ((bool)(resources.GetObject("mRadAffinity.Visible")));
			this.mRadAffinity.CheckedChanged += new System.EventHandler(this.OnAffinityRadio);
			// 
			// mRadNoAffinity
			// 
			this.mRadNoAffinity.AccessibleDescription = resources.GetString("mRadNoAffinity.AccessibleDescription");
			this.mRadNoAffinity.AccessibleName = resources.GetString("mRadNoAffinity.AccessibleName");
			this.mRadNoAffinity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadNoAffinity.Anchor")));
			this.mRadNoAffinity.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadNoAffinity.Appearance")));
			this.mRadNoAffinity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadNoAffinity.BackgroundImage")));
			this.mRadNoAffinity.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadNoAffinity.CheckAlign")));
			this.mRadNoAffinity.Checked = true;
			this.mRadNoAffinity.Cursor = System.Windows.Forms.Cursors.Default;
			this.mRadNoAffinity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadNoAffinity.Dock")));
			this.mRadNoAffinity.Enabled = ((bool)(resources.GetObject("mRadNoAffinity.Enabled")));
			this.mRadNoAffinity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadNoAffinity.FlatStyle")));
			this.mRadNoAffinity.Font = ((System.Drawing.Font)(resources.GetObject("mRadNoAffinity.Font")));
			this.mRadNoAffinity.Image = ((System.Drawing.Image)(resources.GetObject("mRadNoAffinity.Image")));
			this.mRadNoAffinity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadNoAffinity.ImageAlign")));
			this.mRadNoAffinity.ImageIndex = ((int)(resources.GetObject("mRadNoAffinity.ImageIndex")));
			this.mRadNoAffinity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadNoAffinity.ImeMode")));
			this.mRadNoAffinity.Location = ((System.Drawing.Point)(resources.GetObject("mRadNoAffinity.Location")));
			this.mRadNoAffinity.Name = "mRadNoAffinity";
			this.mRadNoAffinity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadNoAffinity.RightToLeft")));
			this.mRadNoAffinity.Size = ((System.Drawing.Size)(resources.GetObject("mRadNoAffinity.Size")));
			this.mRadNoAffinity.TabIndex = ((int)(resources.GetObject("mRadNoAffinity.TabIndex")));
			this.mRadNoAffinity.TabStop = true;
			this.mRadNoAffinity.Text = resources.GetString("mRadNoAffinity.Text");
			this.mRadNoAffinity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadNoAffinity.TextAlign")));
			this.mRadNoAffinity.Visible = ((bool)(resources.GetObject("mRadNoAffinity.Visible")));
			this.mRadNoAffinity.CheckedChanged += new System.EventHandler(this.OnAffinityRadio);
			// 
			// mLblSelectAffinity
			// 
			this.mLblSelectAffinity.AccessibleDescription = resources.GetString("mLblSelectAffinity.AccessibleDescription");
			this.mLblSelectAffinity.AccessibleName = resources.GetString("mLblSelectAffinity.AccessibleName");
			this.mLblSelectAffinity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLblSelectAffinity.Anchor")));
			this.mLblSelectAffinity.AutoSize = ((bool)(resources.GetObject("mLblSelectAffinity.AutoSize")));
			this.mLblSelectAffinity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLblSelectAffinity.Dock")));
			this.mLblSelectAffinity.Enabled = ((bool)(resources.GetObject("mLblSelectAffinity.Enabled")));
			this.mLblSelectAffinity.Font = ((System.Drawing.Font)(resources.GetObject("mLblSelectAffinity.Font")));
			this.mLblSelectAffinity.Image = ((System.Drawing.Image)(resources.GetObject("mLblSelectAffinity.Image")));
			this.mLblSelectAffinity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblSelectAffinity.ImageAlign")));
			this.mLblSelectAffinity.ImageIndex = ((int)(resources.GetObject("mLblSelectAffinity.ImageIndex")));
			this.mLblSelectAffinity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLblSelectAffinity.ImeMode")));
			this.mLblSelectAffinity.Location = ((System.Drawing.Point)(resources.GetObject("mLblSelectAffinity.Location")));
			this.mLblSelectAffinity.Name = "mLblSelectAffinity";
			this.mLblSelectAffinity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLblSelectAffinity.RightToLeft")));
			this.mLblSelectAffinity.Size = ((System.Drawing.Size)(resources.GetObject("mLblSelectAffinity.Size")));
			this.mLblSelectAffinity.TabIndex = ((int)(resources.GetObject("mLblSelectAffinity.TabIndex")));
			this.mLblSelectAffinity.Text = resources.GetString("mLblSelectAffinity.Text");
			this.mLblSelectAffinity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblSelectAffinity.TextAlign")));
			this.mLblSelectAffinity.Visible = ((bool)(resources.GetObject("mLblSelectAffinity.Visible")));
			// 
			// mLblHtInfo
			// 
			this.mLblHtInfo.AccessibleDescription = resources.GetString("mLblHtInfo.AccessibleDescription");
			this.mLblHtInfo.AccessibleName = resources.GetString("mLblHtInfo.AccessibleName");
			this.mLblHtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLblHtInfo.Anchor")));
			this.mLblHtInfo.AutoSize = ((bool)(resources.GetObject("mLblHtInfo.AutoSize")));
			this.mLblHtInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLblHtInfo.Dock")));
			this.mLblHtInfo.Enabled = ((bool)(resources.GetObject("mLblHtInfo.Enabled")));
			this.mLblHtInfo.Font = ((System.Drawing.Font)(resources.GetObject("mLblHtInfo.Font")));
			this.mLblHtInfo.Image = ((System.Drawing.Image)(resources.GetObject("mLblHtInfo.Image")));
			this.mLblHtInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHtInfo.ImageAlign")));
			this.mLblHtInfo.ImageIndex = ((int)(resources.GetObject("mLblHtInfo.ImageIndex")));
			this.mLblHtInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLblHtInfo.ImeMode")));
			this.mLblHtInfo.Location = ((System.Drawing.Point)(resources.GetObject("mLblHtInfo.Location")));
			this.mLblHtInfo.Name = "mLblHtInfo";
			this.mLblHtInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLblHtInfo.RightToLeft")));
			this.mLblHtInfo.Size = ((System.Drawing.Size)(resources.GetObject("mLblHtInfo.Size")));
			this.mLblHtInfo.TabIndex = ((int)(resources.GetObject("mLblHtInfo.TabIndex")));
			this.mLblHtInfo.Text = resources.GetString("mLblHtInfo.Text");
			this.mLblHtInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHtInfo.TextAlign")));
			this.mLblHtInfo.Visible = ((bool)(resources.GetObject("mLblHtInfo.Visible")));
			// 
			// mGrpHtSharing
			// 
			this.mGrpHtSharing.AccessibleDescription = resources.GetString("mGrpHtSharing.AccessibleDescription");
			this.mGrpHtSharing.AccessibleName = resources.GetString("mGrpHtSharing.AccessibleName");
			this.mGrpHtSharing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGrpHtSharing.Anchor")));
			this.mGrpHtSharing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGrpHtSharing.BackgroundImage")));
			this.mGrpHtSharing.Controls.Add(this.mLblHtSharing);
			this.mGrpHtSharing.Controls.Add(this.mCmbHtSharing);
			this.mGrpHtSharing.Controls.Add(this.mLblMode);
			this.mGrpHtSharing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGrpHtSharing.Dock")));
			this.mGrpHtSharing.Enabled = ((bool)(resources.GetObject("mGrpHtSharing.Enabled")));
			this.mGrpHtSharing.Font = ((System.Drawing.Font)(resources.GetObject("mGrpHtSharing.Font")));
			this.mGrpHtSharing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGrpHtSharing.ImeMode")));
			this.mGrpHtSharing.Location = ((System.Drawing.Point)(resources.GetObject("mGrpHtSharing.Location")));
			this.mGrpHtSharing.Name = "mGrpHtSharing";
			this.mGrpHtSharing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGrpHtSharing.RightToLeft")));
			this.mGrpHtSharing.Size = ((System.Drawing.Size)(resources.GetObject("mGrpHtSharing.Size")));
			this.mGrpHtSharing.TabIndex = ((int)(resources.GetObject("mGrpHtSharing.TabIndex")));
			this.mGrpHtSharing.TabStop = false;
			this.mGrpHtSharing.Text = resources.GetString("mGrpHtSharing.Text");
			this.mGrpHtSharing.Visible = ((bool)(resources.GetObject("mGrpHtSharing.Visible")));
			// 
			// mLblHtSharing
			// 
			this.mLblHtSharing.AccessibleDescription = resources.GetString("mLblHtSharing.AccessibleDescription");
			this.mLblHtSharing.AccessibleName = resources.GetString("mLblHtSharing.AccessibleName");
			this.mLblHtSharing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLblHtSharing.Anchor")));
			this.mLblHtSharing.AutoSize = ((bool)(resources.GetObject("mLblHtSharing.AutoSize")));
			this.mLblHtSharing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLblHtSharing.Dock")));
			this.mLblHtSharing.Enabled = ((bool)(resources.GetObject("mLblHtSharing.Enabled")));
			this.mLblHtSharing.Font = ((System.Drawing.Font)(resources.GetObject("mLblHtSharing.Font")));
			this.mLblHtSharing.Image = ((System.Drawing.Image)(resources.GetObject("mLblHtSharing.Image")));
			this.mLblHtSharing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHtSharing.ImageAlign")));
			this.mLblHtSharing.ImageIndex = ((int)(resources.GetObject("mLblHtSharing.ImageIndex")));
			this.mLblHtSharing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLblHtSharing.ImeMode")));
			this.mLblHtSharing.Location = ((System.Drawing.Point)(resources.GetObject("mLblHtSharing.Location")));
			this.mLblHtSharing.Name = "mLblHtSharing";
			this.mLblHtSharing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLblHtSharing.RightToLeft")));
			this.mLblHtSharing.Size = ((System.Drawing.Size)(resources.GetObject("mLblHtSharing.Size")));
			this.mLblHtSharing.TabIndex = ((int)(resources.GetObject("mLblHtSharing.TabIndex")));
			this.mLblHtSharing.Text = resources.GetString("mLblHtSharing.Text");
			this.mLblHtSharing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHtSharing.TextAlign")));
			this.mLblHtSharing.Visible = ((bool)(resources.GetObject("mLblHtSharing.Visible")));
			// 
			// mCmbHtSharing
			// 
			this.mCmbHtSharing.AccessibleDescription = resources.GetString("mCmbHtSharing.AccessibleDescription");
			this.mCmbHtSharing.AccessibleName = resources.GetString("mCmbHtSharing.AccessibleName");
			this.mCmbHtSharing.AllowDrop = true;
			this.mCmbHtSharing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCmbHtSharing.Anchor")));
			this.mCmbHtSharing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCmbHtSharing.BackgroundImage")));
			this.mCmbHtSharing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCmbHtSharing.Dock")));
			this.mCmbHtSharing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mCmbHtSharing.Enabled = ((bool)(resources.GetObject("mCmbHtSharing.Enabled")));
			this.mCmbHtSharing.Font = ((System.Drawing.Font)(resources.GetObject("mCmbHtSharing.Font")));
			this.mCmbHtSharing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCmbHtSharing.ImeMode")));
			this.mCmbHtSharing.IntegralHeight = ((bool)(resources.GetObject("mCmbHtSharing.IntegralHeight")));
			this.mCmbHtSharing.ItemHeight = ((int)(resources.GetObject("mCmbHtSharing.ItemHeight")));
			this.mCmbHtSharing.Location = ((System.Drawing.Point)(resources.GetObject("mCmbHtSharing.Location")));
			this.mCmbHtSharing.MaxDropDownItems = ((int)(resources.GetObject("mCmbHtSharing.MaxDropDownItems")));
			this.mCmbHtSharing.MaxLength = ((int)(resources.GetObject("mCmbHtSharing.MaxLength")));
			this.mCmbHtSharing.Name = "mCmbHtSharing";
			this.mCmbHtSharing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCmbHtSharing.RightToLeft")));
			this.mCmbHtSharing.Size = ((System.Drawing.Size)(resources.GetObject("mCmbHtSharing.Size")));
			this.mCmbHtSharing.TabIndex = ((int)(resources.GetObject("mCmbHtSharing.TabIndex")));
			this.mCmbHtSharing.Text = resources.GetString("mCmbHtSharing.Text");
			this.mCmbHtSharing.Visible = ((bool)(resources.GetObject("mCmbHtSharing.Visible")));
			this.mCmbHtSharing.SelectedIndexChanged += new System.EventHandler(this.OnHtSharingSelected);
			// 
			// mLblMode
			// 
			this.mLblMode.AccessibleDescription = resources.GetString("mLblMode.AccessibleDescription");
			this.mLblMode.AccessibleName = resources.GetString("mLblMode.AccessibleName");
			this.mLblMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLblMode.Anchor")));
			this.mLblMode.AutoSize = ((bool)(resources.GetObject("mLblMode.AutoSize")));
			this.mLblMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLblMode.Dock")));
			this.mLblMode.Enabled = ((bool)(resources.GetObject("mLblMode.Enabled")));
			this.mLblMode.Font = ((System.Drawing.Font)(resources.GetObject("mLblMode.Font")));
			this.mLblMode.Image = ((System.Drawing.Image)(resources.GetObject("mLblMode.Image")));
			this.mLblMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblMode.ImageAlign")));
			this.mLblMode.ImageIndex = ((int)(resources.GetObject("mLblMode.ImageIndex")));
			this.mLblMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLblMode.ImeMode")));
			this.mLblMode.Location = ((System.Drawing.Point)(resources.GetObject("mLblMode.Location")));
			this.mLblMode.Name = "mLblMode";
			this.mLblMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLblMode.RightToLeft")));
			this.mLblMode.Size = ((System.Drawing.Size)(resources.GetObject("mLblMode.Size")));
			this.mLblMode.TabIndex = ((int)(resources.GetObject("mLblMode.TabIndex")));
			this.mLblMode.Text = resources.GetString("mLblMode.Text");
			this.mLblMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblMode.TextAlign")));
			this.mLblMode.Visible = ((bool)(resources.GetObject("mLblMode.Visible")));
			// 
			// mChk17
			// 
			this.mChk17.AccessibleDescription = resources.GetString("mChk17.AccessibleDescription");
			this.mChk17.AccessibleName = resources.GetString("mChk17.AccessibleName");
			this.mChk17.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk17.Anchor")));
			this.mChk17.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk17.Appearance")));
			this.mChk17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk17.BackgroundImage")));
			this.mChk17.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk17.CheckAlign")));
			this.mChk17.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk17.Dock")));
			this.mChk17.Enabled = ((bool)(resources.GetObject("mChk17.Enabled")));
			this.mChk17.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk17.FlatStyle")));
			this.mChk17.Font = ((System.Drawing.Font)(resources.GetObject("mChk17.Font")));
			this.mChk17.Image = ((System.Drawing.Image)(resources.GetObject("mChk17.Image")));
			this.mChk17.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk17.ImageAlign")));
			this.mChk17.ImageIndex = ((int)(resources.GetObject("mChk17.ImageIndex")));
			this.mChk17.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk17.ImeMode")));
			this.mChk17.Location = ((System.Drawing.Point)(resources.GetObject("mChk17.Location")));
			this.mChk17.Name = "mChk17";
			this.mChk17.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk17.RightToLeft")));
			this.mChk17.Size = ((System.Drawing.Size)(resources.GetObject("mChk17.Size")));
			this.mChk17.TabIndex = ((int)(resources.GetObject("mChk17.TabIndex")));
			this.mChk17.Text = resources.GetString("mChk17.Text");
			this.mChk17.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk17.TextAlign")));
			this.mChk17.Visible = ((bool)(resources.GetObject("mChk17.Visible")));
			// 
			// mChk18
			// 
			this.mChk18.AccessibleDescription = resources.GetString("mChk18.AccessibleDescription");
			this.mChk18.AccessibleName = resources.GetString("mChk18.AccessibleName");
			this.mChk18.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk18.Anchor")));
			this.mChk18.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk18.Appearance")));
			this.mChk18.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk18.BackgroundImage")));
			this.mChk18.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk18.CheckAlign")));
			this.mChk18.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk18.Dock")));
			this.mChk18.Enabled = ((bool)(resources.GetObject("mChk18.Enabled")));
			this.mChk18.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk18.FlatStyle")));
			this.mChk18.Font = ((System.Drawing.Font)(resources.GetObject("mChk18.Font")));
			this.mChk18.Image = ((System.Drawing.Image)(resources.GetObject("mChk18.Image")));
			this.mChk18.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk18.ImageAlign")));
			this.mChk18.ImageIndex = ((int)(resources.GetObject("mChk18.ImageIndex")));
			this.mChk18.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk18.ImeMode")));
			this.mChk18.Location = ((System.Drawing.Point)(resources.GetObject("mChk18.Location")));
			this.mChk18.Name = "mChk18";
			this.mChk18.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk18.RightToLeft")));
			this.mChk18.Size = ((System.Drawing.Size)(resources.GetObject("mChk18.Size")));
			this.mChk18.TabIndex = ((int)(resources.GetObject("mChk18.TabIndex")));
			this.mChk18.Text = resources.GetString("mChk18.Text");
			this.mChk18.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk18.TextAlign")));
			this.mChk18.Visible = ((bool)(resources.GetObject("mChk18.Visible")));
			// 
			// mChk19
			// 
			this.mChk19.AccessibleDescription = resources.GetString("mChk19.AccessibleDescription");
			this.mChk19.AccessibleName = resources.GetString("mChk19.AccessibleName");
			this.mChk19.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk19.Anchor")));
			this.mChk19.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk19.Appearance")));
			this.mChk19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk19.BackgroundImage")));
			this.mChk19.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk19.CheckAlign")));
			this.mChk19.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk19.Dock")));
			this.mChk19.Enabled = ((bool)(resources.GetObject("mChk19.Enabled")));
			this.mChk19.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk19.FlatStyle")));
			this.mChk19.Font = ((System.Drawing.Font)(resources.GetObject("mChk19.Font")));
			this.mChk19.Image = ((System.Drawing.Image)(resources.GetObject("mChk19.Image")));
			this.mChk19.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk19.ImageAlign")));
			this.mChk19.ImageIndex = ((int)(resources.GetObject("mChk19.ImageIndex")));
			this.mChk19.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk19.ImeMode")));
			this.mChk19.Location = ((System.Drawing.Point)(resources.GetObject("mChk19.Location")));
			this.mChk19.Name = "mChk19";
			this.mChk19.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk19.RightToLeft")));
			this.mChk19.Size = ((System.Drawing.Size)(resources.GetObject("mChk19.Size")));
			this.mChk19.TabIndex = ((int)(resources.GetObject("mChk19.TabIndex")));
			this.mChk19.Text = resources.GetString("mChk19.Text");
			this.mChk19.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk19.TextAlign")));
			this.mChk19.Visible = ((bool)(resources.GetObject("mChk19.Visible")));
			// 
			// mChk20
			// 
			this.mChk20.AccessibleDescription = resources.GetString("mChk20.AccessibleDescription");
			this.mChk20.AccessibleName = resources.GetString("mChk20.AccessibleName");
			this.mChk20.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk20.Anchor")));
			this.mChk20.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk20.Appearance")));
			this.mChk20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk20.BackgroundImage")));
			this.mChk20.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk20.CheckAlign")));
			this.mChk20.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk20.Dock")));
			this.mChk20.Enabled = ((bool)(resources.GetObject("mChk20.Enabled")));
			this.mChk20.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk20.FlatStyle")));
			this.mChk20.Font = ((System.Drawing.Font)(resources.GetObject("mChk20.Font")));
			this.mChk20.Image = ((System.Drawing.Image)(resources.GetObject("mChk20.Image")));
			this.mChk20.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk20.ImageAlign")));
			this.mChk20.ImageIndex = ((int)(resources.GetObject("mChk20.ImageIndex")));
			this.mChk20.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk20.ImeMode")));
			this.mChk20.Location = ((System.Drawing.Point)(resources.GetObject("mChk20.Location")));
			this.mChk20.Name = "mChk20";
			this.mChk20.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk20.RightToLeft")));
			this.mChk20.Size = ((System.Drawing.Size)(resources.GetObject("mChk20.Size")));
			this.mChk20.TabIndex = ((int)(resources.GetObject("mChk20.TabIndex")));
			this.mChk20.Text = resources.GetString("mChk20.Text");
			this.mChk20.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk20.TextAlign")));
			this.mChk20.Visible = ((bool)(resources.GetObject("mChk20.Visible")));
			// 
			// mChk21
			// 
			this.mChk21.AccessibleDescription = resources.GetString("mChk21.AccessibleDescription");
			this.mChk21.AccessibleName = resources.GetString("mChk21.AccessibleName");
			this.mChk21.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk21.Anchor")));
			this.mChk21.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk21.Appearance")));
			this.mChk21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk21.BackgroundImage")));
			this.mChk21.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk21.CheckAlign")));
			this.mChk21.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk21.Dock")));
			this.mChk21.Enabled = ((bool)(resources.GetObject("mChk21.Enabled")));
			this.mChk21.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk21.FlatStyle")));
			this.mChk21.Font = ((System.Drawing.Font)(resources.GetObject("mChk21.Font")));
			this.mChk21.Image = ((System.Drawing.Image)(resources.GetObject("mChk21.Image")));
			this.mChk21.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk21.ImageAlign")));
			this.mChk21.ImageIndex = ((int)(resources.GetObject("mChk21.ImageIndex")));
			this.mChk21.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk21.ImeMode")));
			this.mChk21.Location = ((System.Drawing.Point)(resources.GetObject("mChk21.Location")));
			this.mChk21.Name = "mChk21";
			this.mChk21.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk21.RightToLeft")));
			this.mChk21.Size = ((System.Drawing.Size)(resources.GetObject("mChk21.Size")));
			this.mChk21.TabIndex = ((int)(resources.GetObject("mChk21.TabIndex")));
			this.mChk21.Text = resources.GetString("mChk21.Text");
			this.mChk21.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk21.TextAlign")));
			this.mChk21.Visible = ((bool)(resources.GetObject("mChk21.Visible")));
			// 
			// mChk22
			// 
			this.mChk22.AccessibleDescription = resources.GetString("mChk22.AccessibleDescription");
			this.mChk22.AccessibleName = resources.GetString("mChk22.AccessibleName");
			this.mChk22.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk22.Anchor")));
			this.mChk22.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk22.Appearance")));
			this.mChk22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk22.BackgroundImage")));
			this.mChk22.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk22.CheckAlign")));
			this.mChk22.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk22.Dock")));
			this.mChk22.Enabled = ((bool)(resources.GetObject("mChk22.Enabled")));
			this.mChk22.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk22.FlatStyle")));
			this.mChk22.Font = ((System.Drawing.Font)(resources.GetObject("mChk22.Font")));
			this.mChk22.Image = ((System.Drawing.Image)(resources.GetObject("mChk22.Image")));
			this.mChk22.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk22.ImageAlign")));
			this.mChk22.ImageIndex = ((int)(resources.GetObject("mChk22.ImageIndex")));
			this.mChk22.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk22.ImeMode")));
			this.mChk22.Location = ((System.Drawing.Point)(resources.GetObject("mChk22.Location")));
			this.mChk22.Name = "mChk22";
			this.mChk22.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk22.RightToLeft")));
			this.mChk22.Size = ((System.Drawing.Size)(resources.GetObject("mChk22.Size")));
			this.mChk22.TabIndex = ((int)(resources.GetObject("mChk22.TabIndex")));
			this.mChk22.Text = resources.GetString("mChk22.Text");
			this.mChk22.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk22.TextAlign")));
			this.mChk22.Visible = ((bool)(resources.GetObject("mChk22.Visible")));
			// 
			// mChk23
			// 
			this.mChk23.AccessibleDescription = resources.GetString("mChk23.AccessibleDescription");
			this.mChk23.AccessibleName = resources.GetString("mChk23.AccessibleName");
			this.mChk23.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk23.Anchor")));
			this.mChk23.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk23.Appearance")));
			this.mChk23.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk23.BackgroundImage")));
			this.mChk23.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk23.CheckAlign")));
			this.mChk23.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk23.Dock")));
			this.mChk23.Enabled = ((bool)(resources.GetObject("mChk23.Enabled")));
			this.mChk23.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk23.FlatStyle")));
			this.mChk23.Font = ((System.Drawing.Font)(resources.GetObject("mChk23.Font")));
			this.mChk23.Image = ((System.Drawing.Image)(resources.GetObject("mChk23.Image")));
			this.mChk23.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk23.ImageAlign")));
			this.mChk23.ImageIndex = ((int)(resources.GetObject("mChk23.ImageIndex")));
			this.mChk23.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk23.ImeMode")));
			this.mChk23.Location = ((System.Drawing.Point)(resources.GetObject("mChk23.Location")));
			this.mChk23.Name = "mChk23";
			this.mChk23.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk23.RightToLeft")));
			this.mChk23.Size = ((System.Drawing.Size)(resources.GetObject("mChk23.Size")));
			this.mChk23.TabIndex = ((int)(resources.GetObject("mChk23.TabIndex")));
			this.mChk23.Text = resources.GetString("mChk23.Text");
			this.mChk23.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk23.TextAlign")));
			this.mChk23.Visible = ((bool)(resources.GetObject("mChk23.Visible")));
			// 
			// mChk24
			// 
			this.mChk24.AccessibleDescription = resources.GetString("mChk24.AccessibleDescription");
			this.mChk24.AccessibleName = resources.GetString("mChk24.AccessibleName");
			this.mChk24.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk24.Anchor")));
			this.mChk24.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk24.Appearance")));
			this.mChk24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk24.BackgroundImage")));
			this.mChk24.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk24.CheckAlign")));
			this.mChk24.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk24.Dock")));
			this.mChk24.Enabled = ((bool)(resources.GetObject("mChk24.Enabled")));
			this.mChk24.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk24.FlatStyle")));
			this.mChk24.Font = ((System.Drawing.Font)(resources.GetObject("mChk24.Font")));
			this.mChk24.Image = ((System.Drawing.Image)(resources.GetObject("mChk24.Image")));
			this.mChk24.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk24.ImageAlign")));
			this.mChk24.ImageIndex = ((int)(resources.GetObject("mChk24.ImageIndex")));
			this.mChk24.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk24.ImeMode")));
			this.mChk24.Location = ((System.Drawing.Point)(resources.GetObject("mChk24.Location")));
			this.mChk24.Name = "mChk24";
			this.mChk24.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk24.RightToLeft")));
			this.mChk24.Size = ((System.Drawing.Size)(resources.GetObject("mChk24.Size")));
			this.mChk24.TabIndex = ((int)(resources.GetObject("mChk24.TabIndex")));
			this.mChk24.Text = resources.GetString("mChk24.Text");
			this.mChk24.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk24.TextAlign")));
			this.mChk24.Visible = ((bool)(resources.GetObject("mChk24.Visible")));
			// 
			// mChk25
			// 
			this.mChk25.AccessibleDescription = resources.GetString("mChk25.AccessibleDescription");
			this.mChk25.AccessibleName = resources.GetString("mChk25.AccessibleName");
			this.mChk25.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk25.Anchor")));
			this.mChk25.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk25.Appearance")));
			this.mChk25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk25.BackgroundImage")));
			this.mChk25.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk25.CheckAlign")));
			this.mChk25.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk25.Dock")));
			this.mChk25.Enabled = ((bool)(resources.GetObject("mChk25.Enabled")));
			this.mChk25.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk25.FlatStyle")));
			this.mChk25.Font = ((System.Drawing.Font)(resources.GetObject("mChk25.Font")));
			this.mChk25.Image = ((System.Drawing.Image)(resources.GetObject("mChk25.Image")));
			this.mChk25.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk25.ImageAlign")));
			this.mChk25.ImageIndex = ((int)(resources.GetObject("mChk25.ImageIndex")));
			this.mChk25.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk25.ImeMode")));
			this.mChk25.Location = ((System.Drawing.Point)(resources.GetObject("mChk25.Location")));
			this.mChk25.Name = "mChk25";
			this.mChk25.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk25.RightToLeft")));
			this.mChk25.Size = ((System.Drawing.Size)(resources.GetObject("mChk25.Size")));
			this.mChk25.TabIndex = ((int)(resources.GetObject("mChk25.TabIndex")));
			this.mChk25.Text = resources.GetString("mChk25.Text");
			this.mChk25.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk25.TextAlign")));
			this.mChk25.Visible = ((bool)(resources.GetObject("mChk25.Visible")));
			// 
			// mChk26
			// 
			this.mChk26.AccessibleDescription = resources.GetString("mChk26.AccessibleDescription");
			this.mChk26.AccessibleName = resources.GetString("mChk26.AccessibleName");
			this.mChk26.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk26.Anchor")));
			this.mChk26.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk26.Appearance")));
			this.mChk26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk26.BackgroundImage")));
			this.mChk26.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk26.CheckAlign")));
			this.mChk26.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk26.Dock")));
			this.mChk26.Enabled = ((bool)(resources.GetObject("mChk26.Enabled")));
			this.mChk26.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk26.FlatStyle")));
			this.mChk26.Font = ((System.Drawing.Font)(resources.GetObject("mChk26.Font")));
			this.mChk26.Image = ((System.Drawing.Image)(resources.GetObject("mChk26.Image")));
			this.mChk26.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk26.ImageAlign")));
			this.mChk26.ImageIndex = ((int)(resources.GetObject("mChk26.ImageIndex")));
			this.mChk26.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk26.ImeMode")));
			this.mChk26.Location = ((System.Drawing.Point)(resources.GetObject("mChk26.Location")));
			this.mChk26.Name = "mChk26";
			this.mChk26.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk26.RightToLeft")));
			this.mChk26.Size = ((System.Drawing.Size)(resources.GetObject("mChk26.Size")));
			this.mChk26.TabIndex = ((int)(resources.GetObject("mChk26.TabIndex")));
			this.mChk26.Text = resources.GetString("mChk26.Text");
			this.mChk26.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk26.TextAlign")));
			this.mChk26.Visible = ((bool)(resources.GetObject("mChk26.Visible")));
			// 
			// mChk27
			// 
			this.mChk27.AccessibleDescription = resources.GetString("mChk27.AccessibleDescription");
			this.mChk27.AccessibleName = resources.GetString("mChk27.AccessibleName");
			this.mChk27.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk27.Anchor")));
			this.mChk27.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk27.Appearance")));
			this.mChk27.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk27.BackgroundImage")));
			this.mChk27.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk27.CheckAlign")));
			this.mChk27.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk27.Dock")));
			this.mChk27.Enabled = ((bool)(resources.GetObject("mChk27.Enabled")));
			this.mChk27.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk27.FlatStyle")));
			this.mChk27.Font = ((System.Drawing.Font)(resources.GetObject("mChk27.Font")));
			this.mChk27.Image = ((System.Drawing.Image)(resources.GetObject("mChk27.Image")));
			this.mChk27.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk27.ImageAlign")));
			this.mChk27.ImageIndex = ((int)(resources.GetObject("mChk27.ImageIndex")));
			this.mChk27.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk27.ImeMode")));
			this.mChk27.Location = ((System.Drawing.Point)(resources.GetObject("mChk27.Location")));
			this.mChk27.Name = "mChk27";
			this.mChk27.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk27.RightToLeft")));
			this.mChk27.Size = ((System.Drawing.Size)(resources.GetObject("mChk27.Size")));
			this.mChk27.TabIndex = ((int)(resources.GetObject("mChk27.TabIndex")));
			this.mChk27.Text = resources.GetString("mChk27.Text");
			this.mChk27.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk27.TextAlign")));
			this.mChk27.Visible = ((bool)(resources.GetObject("mChk27.Visible")));
			// 
			// mChk28
			// 
			this.mChk28.AccessibleDescription = resources.GetString("mChk28.AccessibleDescription");
			this.mChk28.AccessibleName = resources.GetString("mChk28.AccessibleName");
			this.mChk28.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk28.Anchor")));
			this.mChk28.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk28.Appearance")));
			this.mChk28.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk28.BackgroundImage")));
			this.mChk28.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk28.CheckAlign")));
			this.mChk28.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk28.Dock")));
			this.mChk28.Enabled = ((bool)(resources.GetObject("mChk28.Enabled")));
			this.mChk28.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk28.FlatStyle")));
			this.mChk28.Font = ((System.Drawing.Font)(resources.GetObject("mChk28.Font")));
			this.mChk28.Image = ((System.Drawing.Image)(resources.GetObject("mChk28.Image")));
			this.mChk28.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk28.ImageAlign")));
			this.mChk28.ImageIndex = ((int)(resources.GetObject("mChk28.ImageIndex")));
			this.mChk28.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk28.ImeMode")));
			this.mChk28.Location = ((System.Drawing.Point)(resources.GetObject("mChk28.Location")));
			this.mChk28.Name = "mChk28";
			this.mChk28.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk28.RightToLeft")));
			this.mChk28.Size = ((System.Drawing.Size)(resources.GetObject("mChk28.Size")));
			this.mChk28.TabIndex = ((int)(resources.GetObject("mChk28.TabIndex")));
			this.mChk28.Text = resources.GetString("mChk28.Text");
			this.mChk28.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk28.TextAlign")));
			this.mChk28.Visible = ((bool)(resources.GetObject("mChk28.Visible")));
			// 
			// mChk29
			// 
			this.mChk29.AccessibleDescription = resources.GetString("mChk29.AccessibleDescription");
			this.mChk29.AccessibleName = resources.GetString("mChk29.AccessibleName");
			this.mChk29.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk29.Anchor")));
			this.mChk29.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk29.Appearance")));
			this.mChk29.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk29.BackgroundImage")));
			this.mChk29.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk29.CheckAlign")));
			this.mChk29.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk29.Dock")));
			this.mChk29.Enabled = ((bool)(resources.GetObject("mChk29.Enabled")));
			this.mChk29.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk29.FlatStyle")));
			this.mChk29.Font = ((System.Drawing.Font)(resources.GetObject("mChk29.Font")));
			this.mChk29.Image = ((System.Drawing.Image)(resources.GetObject("mChk29.Image")));
			this.mChk29.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk29.ImageAlign")));
			this.mChk29.ImageIndex = ((int)(resources.GetObject("mChk29.ImageIndex")));
			this.mChk29.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk29.ImeMode")));
			this.mChk29.Location = ((System.Drawing.Point)(resources.GetObject("mChk29.Location")));
			this.mChk29.Name = "mChk29";
			this.mChk29.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk29.RightToLeft")));
			this.mChk29.Size = ((System.Drawing.Size)(resources.GetObject("mChk29.Size")));
			this.mChk29.TabIndex = ((int)(resources.GetObject("mChk29.TabIndex")));
			this.mChk29.Text = resources.GetString("mChk29.Text");
			this.mChk29.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk29.TextAlign")));
			this.mChk29.Visible = ((bool)(resources.GetObject("mChk29.Visible")));
			// 
			// mChk30
			// 
			this.mChk30.AccessibleDescription = resources.GetString("mChk30.AccessibleDescription");
			this.mChk30.AccessibleName = resources.GetString("mChk30.AccessibleName");
			this.mChk30.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk30.Anchor")));
			this.mChk30.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk30.Appearance")));
			this.mChk30.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk30.BackgroundImage")));
			this.mChk30.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk30.CheckAlign")));
			this.mChk30.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk30.Dock")));
			this.mChk30.Enabled = ((bool)(resources.GetObject("mChk30.Enabled")));
			this.mChk30.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk30.FlatStyle")));
			this.mChk30.Font = ((System.Drawing.Font)(resources.GetObject("mChk30.Font")));
			this.mChk30.Image = ((System.Drawing.Image)(resources.GetObject("mChk30.Image")));
			this.mChk30.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk30.ImageAlign")));
			this.mChk30.ImageIndex = ((int)(resources.GetObject("mChk30.ImageIndex")));
			this.mChk30.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk30.ImeMode")));
			this.mChk30.Location = ((System.Drawing.Point)(resources.GetObject("mChk30.Location")));
			this.mChk30.Name = "mChk30";
			this.mChk30.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk30.RightToLeft")));
			this.mChk30.Size = ((System.Drawing.Size)(resources.GetObject("mChk30.Size")));
			this.mChk30.TabIndex = ((int)(resources.GetObject("mChk30.TabIndex")));
			this.mChk30.Text = resources.GetString("mChk30.Text");
			this.mChk30.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk30.TextAlign")));
			this.mChk30.Visible = ((bool)(resources.GetObject("mChk30.Visible")));
			// 
			// mChk31
			// 
			this.mChk31.AccessibleDescription = resources.GetString("mChk31.AccessibleDescription");
			this.mChk31.AccessibleName = resources.GetString("mChk31.AccessibleName");
			this.mChk31.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk31.Anchor")));
			this.mChk31.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk31.Appearance")));
			this.mChk31.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk31.BackgroundImage")));
			this.mChk31.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk31.CheckAlign")));
			this.mChk31.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk31.Dock")));
			this.mChk31.Enabled = ((bool)(resources.GetObject("mChk31.Enabled")));
			this.mChk31.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk31.FlatStyle")));
			this.mChk31.Font = ((System.Drawing.Font)(resources.GetObject("mChk31.Font")));
			this.mChk31.Image = ((System.Drawing.Image)(resources.GetObject("mChk31.Image")));
			this.mChk31.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk31.ImageAlign")));
			this.mChk31.ImageIndex = ((int)(resources.GetObject("mChk31.ImageIndex")));
			this.mChk31.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk31.ImeMode")));
			this.mChk31.Location = ((System.Drawing.Point)(resources.GetObject("mChk31.Location")));
			this.mChk31.Name = "mChk31";
			this.mChk31.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk31.RightToLeft")));
			this.mChk31.Size = ((System.Drawing.Size)(resources.GetObject("mChk31.Size")));
			this.mChk31.TabIndex = ((int)(resources.GetObject("mChk31.TabIndex")));
			this.mChk31.Text = resources.GetString("mChk31.Text");
			this.mChk31.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk31.TextAlign")));
			this.mChk31.Visible = ((bool)(resources.GetObject("mChk31.Visible")));
			// 
			// mChk32
			// 
			this.mChk32.AccessibleDescription = resources.GetString("mChk32.AccessibleDescription");
			this.mChk32.AccessibleName = resources.GetString("mChk32.AccessibleName");
			this.mChk32.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChk32.Anchor")));
			this.mChk32.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChk32.Appearance")));
			this.mChk32.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChk32.BackgroundImage")));
			this.mChk32.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk32.CheckAlign")));
			this.mChk32.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChk32.Dock")));
			this.mChk32.Enabled = ((bool)(resources.GetObject("mChk32.Enabled")));
			this.mChk32.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChk32.FlatStyle")));
			this.mChk32.Font = ((System.Drawing.Font)(resources.GetObject("mChk32.Font")));
			this.mChk32.Image = ((System.Drawing.Image)(resources.GetObject("mChk32.Image")));
			this.mChk32.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk32.ImageAlign")));
			this.mChk32.ImageIndex = ((int)(resources.GetObject("mChk32.ImageIndex")));
			this.mChk32.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChk32.ImeMode")));
			this.mChk32.Location = ((System.Drawing.Point)(resources.GetObject("mChk32.Location")));
			this.mChk32.Name = "mChk32";
			this.mChk32.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChk32.RightToLeft")));
			this.mChk32.Size = ((System.Drawing.Size)(resources.GetObject("mChk32.Size")));
			this.mChk32.TabIndex = ((int)(resources.GetObject("mChk32.TabIndex")));
			this.mChk32.Text = resources.GetString("mChk32.Text");
			this.mChk32.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChk32.TextAlign")));
			this.mChk32.Visible = ((bool)(resources.GetObject("mChk32.Visible")));
			// 
			// RPCpuAdvanced
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mGrpAffinity);
			this.Controls.Add(this.mGrpHtSharing);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RPCpuAdvanced";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.mGrpAffinity.ResumeLayout(false);
			this.mPnlNodes.ResumeLayout(false);
			this.mGrpHtSharing.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region event handlers

		private void OnAffinityRadio(object sender, System.EventArgs e)
		{
			// The panel's enabled state decides which checkboxes Deactivate reads.
			mPnlNodes.Enabled = mRadAffinity.Checked;
		}
		private void OnHtSharingSelected(object sender, System.EventArgs e)
		{
			if (mCmbHtSharing.SelectedIndex >= 0)
			{
				// This cast relies on the item order set up in the constructor.
				FlagInfo.HtSharing trueMode = (FlagInfo.HtSharing)mCmbHtSharing.SelectedIndex;
				string modeText = String.Empty;
				switch (trueMode)
				{
					case FlagInfo.HtSharing.any:
						modeText = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingTextAny");
						break;
					case FlagInfo.HtSharing.none:
						modeText = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingTextNone");
						break;
					case FlagInfo.HtSharing.internal_:
						modeText = Resource.GetString("CfgEdit.RPCpuAdvanced.HtSharingTextInternal");
						break;
				}

				mLblHtSharing.Text = modeText;
				// Only after activation is the choice written to the spec and the summary list
				// entry refreshed. Before that, only the description label changes.
				if (mIsActivated) 
				{
					mCE.OutSpec.Flags.HtSharing_ = ConfigHelpers.HtSharingToString(trueMode);
					mCE.UpdateSummary(mList, mListItem);
				}
			}
		}
		#endregion

	}
}
