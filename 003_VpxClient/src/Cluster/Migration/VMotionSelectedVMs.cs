/*
 * Declares the event delegate type for item check state changes.
 */
using System;
using System.Windows.Forms;
using Vmomi;

using VirtualInfrastructure;


namespace VpxClient.Cluster.Migration
{
   public delegate void ItemCheckChangedEventHandler(object sender, EventArgs args);
}
