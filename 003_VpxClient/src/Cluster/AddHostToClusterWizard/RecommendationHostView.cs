/*
 * Raises HostSelected with the Tag held by the ItemInfo on the first selected list item when the
 * host list is double-clicked, but only if a handler is subscribed.
 */
using System;
using System.Collections.Generic;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;
using VpxClient.Common.Util;
using System.Windows.Forms;
using EvteTo.CustomControls;

namespace VpxClient.Cluster.AddHostToClusterWizard
{
  public class RecommendationHostView : HostView
  {
    public event HostSelectedDelegate HostSelected;

    public override void OnHostListDoubleClick(object sender, EventArgs e)
    {
      if (HostSelected != null)
        HostSelected(((ItemInfo)List.SelectedItems[0].Tag).Tag);
    }
  }
}
