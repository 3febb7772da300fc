/*
 * Navigation view selection events: cluster, host and resource pool selections carry
 * NavViewEventArgs, while NothingSelected uses a plain EventHandler.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi;


namespace VpxClient.VMMigration
{
   public delegate void NavViewEventHandler( object source, NavViewEventArgs args );

   public interface INavViewEvents
   {
      event NavViewEventHandler ClusterComputeResourceSelected;

      event NavViewEventHandler HostSystemSelected;

      event NavViewEventHandler ResourcePoolSelected;

      event EventHandler NothingSelected;
   }
}
