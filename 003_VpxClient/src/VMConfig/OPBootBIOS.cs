/*
 * Edits the VM's boot options, namely the boot delay and whether to force BIOS setup on the next
 * boot. Activate copies mCE.OutSpec.BootOptions into the controls, creating the object if absent,
 * and Deactivate writes the controls back. GetSummary reads only OutSpec, so its text follows the
 * last Deactivate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VirtualInfrastructure.Utils;
using Vim=Vmomi;

namespace VpxClient.VMConfig
{
	public class OPBootBIOS : GenericPage
	{
      /// <summary>
      /// The page is meant to be shown only when the config options report boot options support.
      /// </summary>
      public static bool ShouldShow(Vim.Vm.ConfigOption co)
      {
         return co.Capabilities.BootOptionsSupported;
      }

      protected string    mSummaryNormal;
      protected string    mSummaryBIOS;
      protected string    mSummaryDelayFormat;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label staticDelay;
		private System.Windows.Forms.CheckBox mChkForceBIOS;
		private System.Windows.Forms.GroupBox mGrpDelay;
		private System.Windows.Forms.NumericUpDown mNudDelay;
		private System.Windows.Forms.GroupBox mGrpForceBIOS;

      public OPBootBIOS()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      public OPBootBIOS(ConfigEditor ce) : base(ce) 
      {
         InitializeComponent();
         mName = Resource.GetString("VMConfig.OPBootBIOS.Title");
			mSummaryNormal    = Resource.GetString("CfgEdit.OPBootBIOS.SummaryNormal");
			mSummaryBIOS      = Resource.GetString("VMConfig.OPBootBIOS.SummaryBIOS");
         mSummaryDelayFormat = Resource.GetString("VMConfig.OPBootBIOS.SummaryDelayFormat");
	      mHelpID = 1100;
   	}

		public override string GetSummary()
		{
			if (null != mCE.OutSpec.BootOptions)
			{
				// Comparing with true treats an unset value as false, and forcing BIOS setup takes
				// precedence over any delay.
				if (true == mCE.OutSpec.BootOptions.EnterBIOSSetup)
					return mSummaryBIOS;

				if (null != mCE.OutSpec.BootOptions.BootDelay)
				{
					// Any set delay, including 0, uses the delay format. Once Deactivate has run,
					// BootDelay is always set, so the normal summary no longer appears.
					string summary = String.Format(mSummaryDelayFormat, mCE.OutSpec.BootOptions.BootDelay);
			      return summary;
				}
			}
			return mSummaryNormal;
		}
		
		public override void Activate(EvteTo.CustomControls.ListViewEx list, ListViewItem item)
		{
			base.Activate(list, item);

			// Guarantees BootOptions exists, so Deactivate can assign to it without a null check.
			if (null == mCE.OutSpec.BootOptions)
				mCE.OutSpec.BootOptions = Vim.Vm.BootOptions.NewInstance();

			// The designer limits the spinner to 0–10000 in steps of 100.
			if (null != mCE.OutSpec.BootOptions.BootDelay)
				mNudDelay.Value = (decimal)(long)mCE.OutSpec.BootOptions.BootDelay;
			else
				mNudDelay.Value = 0;

			mChkForceBIOS.Checked = true == mCE.OutSpec.BootOptions.EnterBIOSSetup;

			mIsActivated = true;
		}

		public override bool Deactivate()
		{
			// Both values are written on every deactivation, even if the user changed nothing.
			mCE.OutSpec.BootOptions.BootDelay        = (long)mNudDelay.Value;
			mCE.OutSpec.BootOptions.EnterBIOSSetup   = mChkForceBIOS.Checked;
			return true;
		}

		private void OnChange(object sender, EventArgs e)
		{
			// Events raised before mIsActivated is set, including those caused by Activate filling
			// the controls, do not refresh the summary.
			if (mIsActivated)
				mCE.UpdateSummary( mList, mListItem );
		}
	
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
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

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPBootBIOS));
			this.staticDelay = new System.Windows.Forms.Label();
			this.mChkForceBIOS = new System.Windows.Forms.CheckBox();
			this.mGrpDelay = new System.Windows.Forms.GroupBox();
			this.mNudDelay = new System.Windows.Forms.NumericUpDown();
			this.mGrpForceBIOS = new System.Windows.Forms.GroupBox();
			this.mGrpDelay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mNudDelay)).BeginInit();
			this.mGrpForceBIOS.SuspendLayout();
			this.SuspendLayout();
			// 
			// staticDelay
			// 
			resources.ApplyResources(this.staticDelay, "staticDelay");
			this.staticDelay.Name = "staticDelay";
			// 
			// mChkForceBIOS
			// 
			resources.ApplyResources(this.mChkForceBIOS, "mChkForceBIOS");
			this.mChkForceBIOS.Name = "mChkForceBIOS";
			this.mChkForceBIOS.UseVisualStyleBackColor = true;
			this.mChkForceBIOS.CheckedChanged += new System.EventHandler(this.OnChange);
			// 
			// mGrpDelay
			// 
			resources.ApplyResources(this.mGrpDelay, "mGrpDelay");
			this.mGrpDelay.Controls.Add(this.mNudDelay);
			this.mGrpDelay.Controls.Add(this.staticDelay);
			this.mGrpDelay.Name = "mGrpDelay";
			this.mGrpDelay.TabStop = false;
			// 
			// mNudDelay
			// 
			resources.ApplyResources(this.mNudDelay, "mNudDelay");
			this.mNudDelay.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.mNudDelay.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.mNudDelay.Name = "mNudDelay";
			this.mNudDelay.ValueChanged += new System.EventHandler(this.OnChange);
			// 
			// mGrpForceBIOS
			// 
			this.mGrpForceBIOS.Controls.Add(this.mChkForceBIOS);
			resources.ApplyResources(this.mGrpForceBIOS, "mGrpForceBIOS");
			this.mGrpForceBIOS.Name = "mGrpForceBIOS";
			this.mGrpForceBIOS.TabStop = false;
			// 
			// OPBootBIOS
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mGrpForceBIOS);
			this.Controls.Add(this.mGrpDelay);
			this.Name = "OPBootBIOS";
			this.mGrpDelay.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mNudDelay)).EndInit();
			this.mGrpForceBIOS.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion
	}
}
