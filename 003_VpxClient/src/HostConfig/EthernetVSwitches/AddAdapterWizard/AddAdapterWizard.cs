/*
 * Walks the user through pages for choosing physical network adapters, ordering them and reviewing
 * a summary, then applies the changes to the host's network system. The constructor stores the
 * host network state, copies the target switch's specification into Spec and builds the three
 * pages, which read and write shared state through this class's properties. On finish, adapters
 * listed in pNicArr are first detached from every switch in vSwitches that holds them, and then
 * the queued specifications in VsUpdates and PgUpdates are sent. Cancelling empties both queues.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Vmomi.Host;
using VirtualInfrastructure;

namespace VpxClient.HostConfig.EthernetVSwitches.AddAdapterWizard
{
	/// <summary>
	/// Summary description for AddAdapterWizard
	/// </summary>
	public class AddAdapterWizard : TocWizard
	{
		private System.ComponentModel.Container components;
		
		// Wizard Pages
		protected SelectNetworkAdapter mSelectNetworkAdapter;
		protected SelectNicOrder mSelectNicOrder;
		protected SummaryPg mSummaryPg;
		#region props...
		private NetworkSystem mNetworkSystem;
		private VirtualSwitchArray mvSwitches;
		private VirtualSwitch mvSwitch;
		VirtualSwitch.Specification mSpec;
		PhysicalNicArray mPhysicalNics;
		/// <summary>
		/// Adapters chosen for detaching; RemoveNicFromVSwitch matches them to switch adapters by
		/// Device name.
		/// </summary>
		PhysicalNicArray mPnicArr;
		NetworkInfo mNetworkInfo;
		/// <summary>
		/// Pending changes keyed by name: switch names map to VirtualSwitch.Specification and port
		/// group names map to PortGroup.Specification, the casts UpdatePg relies on.
		/// </summary>
		Hashtable mVsUpdates;
		Hashtable mPgUpdates;
		/// <summary>
		/// Device names checked by the console guard in RemoveNicFromVSwitch; this list is separate
		/// from pNicArr, which drives the actual removal.
		/// </summary>
		ArrayList mAdapters;

		public VirtualSwitchArray vSwitches 
		{
			get { return this.mvSwitches; }
		}
		
		public VirtualSwitch.Specification Spec 
		{
			get { return this.mSpec; }
			set { this.mSpec = value; }
		}
		
		public NetworkSystem NetworkSys 
		{
			get { return this.mNetworkSystem; }
		}
		
		public VirtualSwitch vSwitch 
		{
			get { return this.mvSwitch; }
		}
		
		public PhysicalNicArray PhysicalNics 
		{
			get { return this.mPhysicalNics; }
		}
		
		public PhysicalNicArray pNicArr 
		{
			get { return this.mPnicArr; }
			set { this.mPnicArr = value; }
		}

		public NetworkInfo NetworkInfo 
		{
			get { return this.mNetworkInfo; }
		}
		
		public Hashtable PgUpdates 
		{
			get { return this.mPgUpdates; }
			set { this.mPgUpdates = value; }
		}
		
		public Hashtable VsUpdates 
		{
			get { return this.mVsUpdates; }
			set { this.mVsUpdates = value; }
		}
		public ArrayList Adapters 
		{
			get { return this.mAdapters; }
			set { this.mAdapters = value; }
		}
		#endregion

		#region constructor...
		/// <summary>
		/// Only builds the layout: host state, pages and the update tables are left unset.
		/// </summary>
		public AddAdapterWizard()
		{
			InitializeComponent();
		}
		public AddAdapterWizard(NetworkSystem networkSystem, VirtualSwitchArray vSwitches, VirtualSwitch vSwitch, PhysicalNicArray pnics, NetworkInfo networkInfo)
		{
			InitializeComponent();
			VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
			mGrayText.Text =  string.Empty;
			mNetworkSystem = networkSystem;
			mvSwitches = vSwitches;
			mvSwitch = vSwitch;
			mPhysicalNics = pnics;
			mNetworkInfo = networkInfo; 
			mPgUpdates = new Hashtable();
			mVsUpdates = new Hashtable();
			mPnicArr = new PhysicalNicArray();
			mAdapters = new ArrayList();
			// The pages are given this Spec object, not vSwitch.Spec itself.
			mSpec = (VirtualSwitch.Specification)vSwitch.Spec.ValueClone();
			// Wizard Pages 
			mSelectNetworkAdapter = new SelectNetworkAdapter(this,
															 mNetworkSystem,mvSwitches,mvSwitch,mPhysicalNics,mSpec);
			mSelectNicOrder = new SelectNicOrder(this);
			mSummaryPg = new SummaryPg(this);

			mHelpFileName = Constants.HELP_FILE_NAME;
			mWzContextHelpID = 0x4c8;
		}
		#endregion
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

		/// <summary>
		/// The order of AddPage calls is the order the pages are shown, and Initialize runs only
		/// after all three are added.
		/// </summary>
		public override void AddPages()
		{
			mPages.AddPage(mSelectNetworkAdapter);
			mPages.AddPage(mSelectNicOrder);
			mPages.AddPage(mSummaryPg);
			mPages.Initialize();
		}

		/// <summary>
		/// Queued updates are sent only when the console guard passes, but base.DoFinish runs in
		/// either case. An exception from any host call goes to the error dialog and skips
		/// base.DoFinish.
		/// </summary>
		public override void DoFinish()
		{
			try
			{
				if (RemoveNicFromVSwitch())
				{
					UpdatePg();
				}
				base.DoFinish();
			}
			catch (Exception ex)
			{
				Dialogs.ShowException(ex,Resource.GetString("AddAdapterWizard.AddAdapterWizard.AddAdapter"));
			}
		}

		public override void DoCancel(CancelEventArgs e) 
		{
			mPgUpdates.Clear();
			mVsUpdates.Clear();
		}

		/// <summary>
		/// Switch specifications are sent before port group specifications, and Hashtable key order
		/// within each table is unspecified.
		/// </summary>
		private void UpdatePg() 
		{
			foreach (string name in mVsUpdates.Keys) 
			{
				mNetworkSystem.UpdateVirtualSwitch(name,(VirtualSwitch.Specification)mVsUpdates[name]);
			}

			foreach (string name in mPgUpdates.Keys) 
			{
				mNetworkSystem.UpdatePortGroup(name,(PortGroup.Specification)mPgUpdates[name]);
			}
		}

		/// <summary>
		/// The first pass only checks and can reject; the second pass makes the changes, so a
		/// rejection leaves every switch untouched.
		/// </summary>
		private bool RemoveNicFromVSwitch()
		{
			foreach(VirtualSwitch vSwitch in mvSwitches) 
			{
			
				// Refuses to take a switch's only adapter when that switch holds the port group of
				// the single console vnic. With zero or several console vnics the check is
				// skipped. No switch has been updated yet when it returns false.
				if (vSwitch.Pnic.Count ==1 &&
					mAdapters.Contains(vSwitch.Pnic[0].Device) &&
					mNetworkInfo.ConsoleVnic.Count == 1){
					foreach(PortGroup pGroup in vSwitch.Portgroup){
						if (pGroup.Spec.Name == mNetworkInfo.ConsoleVnic[0].Portgroup) {
							Dialogs.ShowError(string.Format(Resource.GetString("AddAdapterWizard.AddAdapterWizard.TheVSwitch"),vSwitch.Name,vSwitch.Name),Resource.GetString("Common.Util.Error"));
							return false;
						}
					}
				}
			}
			foreach(VirtualSwitch vSwitch in mvSwitches) 
			{
				foreach(PhysicalNic vPnic in vSwitch.Pnic) 
				{
					foreach (PhysicalNic mPnic in mPnicArr) 
					{
						if (vPnic.Device == mPnic.Device) 
						{
							// The switch's own Spec object is edited in place and then sent back.
							VirtualSwitch.Specification spec = vSwitch.Spec;
							VpxDebug.Assert(spec.Bridge is VirtualSwitch.BondBridge || spec.Bridge is VirtualSwitch.SimpleBridge);
							VirtualSwitch.BondBridge b = spec.Bridge as VirtualSwitch.BondBridge;
						   
							if (b != null)
								b.NicDevice.Remove(vPnic.Device);
							// A bond bridge left with no devices, or a simple bridge, which holds only
							// this device, is replaced by no bridge at all.
							if (b == null || b.NicDevice.Count == 0) 
							{
								spec.Bridge =null;
							} 
							
							// A device is taken from the active list if it is there, otherwise
							// from the standby list.
							if (spec.Policy.NicTeaming.NicOrder != null &&
								spec.Policy.NicTeaming.NicOrder.ActiveNic != null &&
								spec.Policy.NicTeaming.NicOrder.ActiveNic.Contains(vPnic.Device))
							{
								spec.Policy.NicTeaming.NicOrder.ActiveNic.Remove(vPnic.Device);
							}
							else if (spec.Policy.NicTeaming.NicOrder != null &&
								spec.Policy.NicTeaming.NicOrder.StandbyNic != null &&
								spec.Policy.NicTeaming.NicOrder.StandbyNic.Contains(vPnic.Device))
							{
								spec.Policy.NicTeaming.NicOrder.StandbyNic.Remove(vPnic.Device);
							}

							// Emptied lists become null, and an order with neither list becomes
							// null. Example: active [vmnic0], standby null; removing vmnic0
							// empties active, which becomes null, so NicOrder becomes null.
							if (spec.Policy.NicTeaming.NicOrder != null && spec.Policy.NicTeaming.NicOrder.ActiveNic != null &&spec.Policy.NicTeaming.NicOrder.ActiveNic.Count == 0) 
							{
								spec.Policy.NicTeaming.NicOrder.ActiveNic = null;
							}

							if (spec.Policy.NicTeaming.NicOrder != null && spec.Policy.NicTeaming.NicOrder.StandbyNic != null && spec.Policy.NicTeaming.NicOrder.StandbyNic.Count == 0) 
							{
								spec.Policy.NicTeaming.NicOrder.StandbyNic = null;
							}

							if (spec.Policy.NicTeaming.NicOrder != null && spec.Policy.NicTeaming.NicOrder.ActiveNic == null && spec.Policy.NicTeaming.NicOrder.StandbyNic ==null) 
							{
								spec.Policy.NicTeaming.NicOrder = null;
							}
							// One update is sent per matched device, so a switch that loses two
							// adapters is updated twice. Each update builds on the spec already
							// changed by the previous one.
							mNetworkSystem.UpdateVirtualSwitch(vSwitch.Name,spec);
						}
					}
				}
			}
		   
			return true;
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddAdapterWizard));
			this.pnlHeading.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// picWatermark
			// 
			picWatermark.Location = (System.Drawing.Point)(resources.GetObject("picWatermark.Location"));
			picWatermark.Name = "picWatermark";
			picWatermark.Size = (System.Drawing.Size)(resources.GetObject("picWatermark.Size"));
			// 
			// tocTOC
			// 
			tocTOC.Location = (System.Drawing.Point)(resources.GetObject("tocTOC.Location"));
			tocTOC.Name = "tocTOC";
			tocTOC.Size = (System.Drawing.Size)(resources.GetObject("tocTOC.Size"));
			// 
			// pnlHeading
			// 
			this.pnlHeading.Name = "pnlHeading";
			this.pnlHeading.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeading.Size")));
			// 
			// lblTitle
			// 
			lblTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblTitle.Location")));
			lblTitle.Name = "lblTitle";
			lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
			// 
			// lblSubtitle
			// 
			lblSubtitle.Location = (System.Drawing.Point)(resources.GetObject("lblSubtitle.Location"));
			lblSubtitle.Name = "lblSubtitle";
			lblSubtitle.Size = (System.Drawing.Size)(resources.GetObject("lblSubtitle.Size"));
			// 
			// mGrayText
			// 
			mGrayText.Location = (System.Drawing.Point)(resources.GetObject("mGrayText.Location"));
			mGrayText.Name = "mGrayText";
			mGrayText.Size = (System.Drawing.Size)(resources.GetObject("mGrayText.Size"));
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = (System.Drawing.Point)(resources.GetObject("pnlButtons.Location"));
            this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = (System.Drawing.Size)(resources.GetObject("pnlButtons.Size"));
			// 
			// btnBack
			// 
			btnBack.Location = (System.Drawing.Point)(resources.GetObject("btnBack.Location"));
			btnBack.Name = "btnBack";
			btnBack.Size = (System.Drawing.Size)(resources.GetObject("btnBack.Size"));
			// 
			// btnNext
			// 
			btnNext.Location = (System.Drawing.Point)(resources.GetObject("btnNext.Location"));
			btnNext.Name = "btnNext";
			btnNext.Size = (System.Drawing.Size)(resources.GetObject("btnNext.Size"));
			//
			// BtnCancel
			//
			BtnCancel.Location = (Point) resources.GetObject("BtnCancel.Location");
			BtnCancel.Name = "BtnCancel";
			BtnCancel.Size = (Size) resources.GetObject("BtnCancel.Size");
			// 
			// pnlPage
			// 
			this.pnlPage.Location = (System.Drawing.Point)(resources.GetObject("pnlPage.Location"));
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = (System.Drawing.Size)(resources.GetObject("pnlPage.Size"));
			// 
			// AddAdapterWizard
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AddAdapterWizard";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.pnlHeading.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
