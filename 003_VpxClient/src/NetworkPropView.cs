/*
 * Builds a property view with two tabs, one listing virtual machines and one listing hosts, each
 * given a localized caption, a view identifier and the view type to show.
 */
using System.Runtime.CompilerServices;
using EvteTo.CustomControls;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon;

namespace VpxClient
{
    public class NetworkPropView : PropViewBase
    {
        #region Constructor
        public NetworkPropView() 
        {
            AddTabButton( Resource.GetString("NetworkPropView.AddTab.VirtualMachines"), ViewID.VMs, typeof(VMView) );
            AddTabButton( Resource.GetString("NetworkPropView.AddTab.Hosts"), ViewID.Hosts, typeof(HostView) );
        }
        #endregion
    }
}
