/*
 * Builds the host resource map, which uses its own set of connection flags and leaves virtual
 * machines out by rejecting them before the base class checks any other object.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using SoldeTro;
using VpxClient.Common.Localization;
using VirtualInfrastructure;
using Vmomi;

namespace VpxClient.Maps
{
	public class PhysicalMapView : InventoryMapView
	{		
		public PhysicalMapView()
		{
			mTitle = Resource.GetString("Maps.PhysicalMapView.HostResources");
			mCustomConnections = new ConnectionType(true, true, true, false, false, true, false);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhysicalMapView));
            this.SuspendLayout();
            // 
            // PhysicalMapView
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PhysicalMapView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion

		protected override bool ValidateMo(ManagedObject mo)
		{
		  // Virtual machines are refused here before the base check runs; every other object type
		  // is decided by InventoryMapView.
		  if(mo is VirtualMachine)
            return false;
		  else
			return base.ValidateMo(mo);
		}


	}
}
