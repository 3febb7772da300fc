/*
 * A ListViewEx subclass with no members of its own; MigrationHistoryView uses it as its history
 * list.
 */
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;

namespace VpxClient.Cluster.Migration
{
	public class MigrationHistoryList : ListViewEx
	{
        public MigrationHistoryList()
		{
        }
    }
}
