/*
 * Draws a preview of virtual switches for the add-networking wizard. Switch controls are stacked
 * top to bottom on a white, bordered panel, with an optional label above it. Init stores the host
 * network configuration, which AddSwitch needs before it can look up a switch by name. The newest
 * switch becomes the current one, and AddAdapter and RemoveAdapter act only on it. Each addition
 * re-runs LayoutSwitches over the whole list, and ClearAll empties both the list and the panel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Vim = Vmomi;

namespace VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard
{
	public class PreviewControl : UserControl
	{
		private void InitializeComponent()
		{
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreviewControl));
         this.mBackgroundPanel = new System.Windows.Forms.Panel();
         this.mPreviewLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mBackgroundPanel
         // 
         this.mBackgroundPanel.AccessibleDescription = resources.GetString("mBackgroundPanel.AccessibleDescription");
         this.mBackgroundPanel.AccessibleName = resources.GetString("mBackgroundPanel.AccessibleName");
         this.mBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBackgroundPanel.Anchor")));
         this.mBackgroundPanel.AutoScroll = ((bool)(resources.GetObject("mBackgroundPanel.AutoScroll")));
         this.mBackgroundPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMargin")));
         this.mBackgroundPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMinSize")));
         this.mBackgroundPanel.BackColor = System.Drawing.Color.White;
         this.mBackgroundPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBackgroundPanel.BackgroundImage")));
         this.mBackgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.mBackgroundPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBackgroundPanel.Dock")));
         this.mBackgroundPanel.Enabled = ((bool)(resources.GetObject("mBackgroundPanel.Enabled")));
         this.mBackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("mBackgroundPanel.Font")));
         this.mBackgroundPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBackgroundPanel.ImeMode")));
         this.mBackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("mBackgroundPanel.Location")));
         this.mBackgroundPanel.Name = "mBackgroundPanel";
         this.mBackgroundPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBackgroundPanel.RightToLeft")));
         this.mBackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.Size")));
         this.mBackgroundPanel.TabIndex = ((int)(resources.GetObject("mBackgroundPanel.TabIndex")));
         this.mBackgroundPanel.Text = resources.GetString("mBackgroundPanel.Text");
         this.mBackgroundPanel.Visible = ((bool)(resources.GetObject("mBackgroundPanel.Visible")));
         // 
         // mPreviewLabel
         // 
         this.mPreviewLabel.AccessibleDescription = resources.GetString("mPreviewLabel.AccessibleDescription");
         this.mPreviewLabel.AccessibleName = resources.GetString("mPreviewLabel.AccessibleName");
         this.mPreviewLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPreviewLabel.Anchor")));
         this.mPreviewLabel.AutoSize = ((bool)(resources.GetObject("mPreviewLabel.AutoSize")));
         this.mPreviewLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPreviewLabel.Dock")));
         this.mPreviewLabel.Enabled = ((bool)(resources.GetObject("mPreviewLabel.Enabled")));
         this.mPreviewLabel.Font = ((System.Drawing.Font)(resources.GetObject("mPreviewLabel.Font")));
         this.mPreviewLabel.Image = ((System.Drawing.Image)(resources.GetObject("mPreviewLabel.Image")));
         this.mPreviewLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mPreviewLabel.ImageAlign")));
         this.mPreviewLabel.ImageIndex = ((int)(resources.GetObject("mPreviewLabel.ImageIndex")));
         this.mPreviewLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPreviewLabel.ImeMode")));
         this.mPreviewLabel.Location = ((System.Drawing.Point)(resources.GetObject("mPreviewLabel.Location")));
         this.mPreviewLabel.Name = "mPreviewLabel";
         this.mPreviewLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPreviewLabel.RightToLeft")));
         this.mPreviewLabel.Size = ((System.Drawing.Size)(resources.GetObject("mPreviewLabel.Size")));
         this.mPreviewLabel.TabIndex = ((int)(resources.GetObject("mPreviewLabel.TabIndex")));
         this.mPreviewLabel.Text = resources.GetString("mPreviewLabel.Text");
         this.mPreviewLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mPreviewLabel.TextAlign")));
         this.mPreviewLabel.Visible = ((bool)(resources.GetObject("mPreviewLabel.Visible")));
         // 
         // PreviewControl
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.AddRange(new System.Windows.Forms.Control[] {this.mPreviewLabel,
                                                                    this.mBackgroundPanel});
         this.DockPadding.Top = 16;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "PreviewControl";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

		}
		#region Properties

		public Vim.AboutInfo AboutInfo
		{
			get { return mAboutInfo; }
			set { mAboutInfo = value; }
		}

		public VSwitchControl CurrentSwitch
		{
			get { return mCurrentVSwitchControl; }
		}

		/// <summary>
		/// Showing the label keeps 16 pixels of top dock padding for it; hiding it sets the padding
		/// to 0 so the docked content reaches the top.
		/// </summary>
		public bool HasPreviewLabel
		{
			get { return mbHasPreviewLabel; }
			set 
			{ 
				mbHasPreviewLabel = value;	
				mPreviewLabel.Visible = value;
				if (mbHasPreviewLabel)
				{
					DockPadding.Top = 16;
				}
				else
				{
					DockPadding.Top = 0;
				}
			}
		}

		#endregion

		#region Constructor
		
		/// <summary>
		/// The control fills its parent and starts with the label shown, an empty switch list and
		/// the layout cursor at 0.
		/// </summary>
		public PreviewControl()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.HasPreviewLabel = true;

			this.Dock = DockStyle.Fill;

			mSwitches = new ArrayList();

			mY = 0;			
		}

		#endregion

		#region Public Methods

		public void Init(Vim.Host.NetworkConfig networkConfig)
		{
			mNetworkConfig = networkConfig;
		}

		public void RefreshDiagram()
		{
			foreach (VSwitchControl vSwitch in mSwitches)
				vSwitch.RefreshDiagram();
		}

		public bool IsNew
		{
			set { mIsNew = value; }
			get { return mIsNew; }
		}

		/// <summary>
		/// Finds the switch configuration whose Name equals vSwitchId, wraps it in a new control
		/// with VMs hidden, makes it current and lays out all switches again. If any step throws,
		/// the exception is dropped and the earlier current control, or null, is returned.
		/// </summary>
		public VSwitchControl AddSwitch(Util.PortGroupType type, string vSwitchId)
		{
         try
         {
            Vim.Host.VirtualSwitch.Config vSwitchConfig = null;

            foreach(Vim.Host.VirtualSwitch.Config config in mNetworkConfig.Vswitch)
            {
               if(config.Name == vSwitchId)
               {
                  vSwitchConfig = config;
                  // When IsNew is set and the match is not the first entry, the first entry is
                  // removed from the configuration list, and this list is the same object that was
                  // passed to Init.
                  if(mIsNew && mNetworkConfig.Vswitch[0].Name != vSwitchId)
                  {
                     mNetworkConfig.Vswitch.RemoveAt(0);
                  }
                  break;
               }
            }

            // If no name matched, vSwitchConfig is still null when it is passed here.
            VSwitchControl vSwitchControl = new VSwitchControl(mNetworkConfig, vSwitchConfig, mAboutInfo, false);

            vSwitchControl.ShowVMs = false;
            vSwitchControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mCurrentVSwitchControl = vSwitchControl;
            mSwitches.Add(vSwitchControl);
            mBackgroundPanel.Controls.Add(vSwitchControl);
            LayoutSwitches();
         }

         catch(Exception)
         {
         }

		   return mCurrentVSwitchControl;
		}

		/// <summary>
		/// Passing false for bLayout leaves the control unpositioned until a later call runs
		/// LayoutSwitches.
		/// </summary>
		public void AddControl(VSwitchControl control, bool bLayout)
		{
			mSwitches.Add(control);
			mBackgroundPanel.Controls.Add(control);
			if(bLayout)
				LayoutSwitches();
		}

		/// <summary>
		/// Uses the control made by the last AddSwitch; any exception, including the one from a
		/// null current control before any AddSwitch, is dropped and nothing is drawn.
		/// </summary>
		public void AddAdapter(AccessMethodItem adapter)
		{
         try
         {
            mCurrentVSwitchControl.AddAdapter(adapter.Name, adapter.Bandwidth, adapter.Usage, adapter.State);
            mCurrentVSwitchControl.Invalidate();
         }
         catch(Exception)
         {
         }
		}

		public void RemoveAdapter(string name)
		{
         try
         {
            mCurrentVSwitchControl.RemoveAdapter(name);
            mCurrentVSwitchControl.Invalidate();
         }
         catch(Exception)
         {
         }
		}

		public void ClearAll()
		{
         try
         {
            mBackgroundPanel.Controls.Clear();
            mSwitches.Clear();
            // Once the children are gone, the panel is painted with its own back color to erase
            // what was drawn on it; mY returns to 0 so the next layout starts at the top.
            Graphics g = mBackgroundPanel.CreateGraphics();
            Rectangle rect = mBackgroundPanel.ClientRectangle;

            using(SolidBrush brush = new SolidBrush(mBackgroundPanel.BackColor))
            {
               g.FillRectangle(brush, rect);
            }

            mY = 0;
         
            g.Dispose();
         }
         catch(Exception ee)
         {
            ee.ToString(); // used to avoid "unused variable" warning
         }
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// Starts at the top and leaves mY below the last switch. Two switches 100 high from
		/// 0 land at y 0 and 116, and mY ends at 232. On a control 500 wide, each is 484 wide
		/// unless its minimum width is larger.
		/// </summary>
		private void LayoutSwitches()
		{
			int nMarginWidth = 0;
			mY = 0;
			for (int i=0;i<mSwitches.Count;i++)
			{
				VSwitchControl vSwitch = (VSwitchControl)mSwitches[i];
				vSwitch.Location = new Point(nMarginWidth, mY);
				vSwitch.Width = Math.Max(vSwitch.MinimumSize.Width, Width - nMarginWidth - 16);
				vSwitch.Height = vSwitch.MinimumSize.Height;	
				mY += vSwitch.Size.Height + 16;
			}
		}

		#endregion
		#region Class data 

		Panel mBackgroundPanel;	// Panel to hold VSwitches

		ArrayList mSwitches;	// List of VSwitches
		VSwitchControl mCurrentVSwitchControl; // VSwitch we're drawing adapters for
		int mY;	// Coordinate marking where to draw next VSwitch

		Vim.Host.NetworkConfig mNetworkConfig;	// Data to render

		bool mbHasPreviewLabel;	
		Label mPreviewLabel;

		bool mIsNew;	// New or Edit ?

		Vim.AboutInfo mAboutInfo;

		#endregion

		#region Cleanup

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

		#endregion

		private System.ComponentModel.Container components = null;
	}
}
