/*
 * Builds the virtual machine resource map, which differs from the host map only in its title and
 * its set of connection flags.
 */
using System.Windows;
using System.Windows.Forms;
using System.Data;
using SoldeTro;
using VpxClient.Common.Localization;
using VirtualInfrastructure;
using Vmomi;

namespace VpxClient.Maps
{
	public class VirtualMapView : InventoryMapView
	{
		public VirtualMapView()
		{
			mTitle = Resource.GetString("Maps.VirtualMapView.VMResourceMap");  // This appears on the map.
			mCustomConnections = new ConnectionType(true, false, false, true, true, false, true);
		}
	}
}
