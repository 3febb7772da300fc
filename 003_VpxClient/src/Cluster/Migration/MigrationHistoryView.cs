/*
 * Lists cluster action history as rows, each with an icon, a description and a time. The
 * constructor loads three column images, and their order fixes the icon indices the entry builders
 * use: 0 for VM entries, 1 for host power-on and 2 for host power-off. AddItems clears the list
 * and passes each ActionHistory to the builder matching its action type. Each builder resolves
 * inventory names, formats a localized string and gets an item from the list's AddItem. The time
 * is then attached as a sub-item and the item is added to Items, while actions of any other type
 * are skipped.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Controls;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon;
using EvteTo.CustomControls;

namespace VpxClient.Cluster.Migration
{
	/// <summary>
	/// Displays history of DRS actions.
	/// </summary>
	public partial class MigrationHistoryView : ViewData
	{
		/// <summary>
		/// Assigned by InitializeComponent in the designer part of this class.
		/// </summary>
		private MigrationHistoryList mMigrationHistoryList;
        private EvteTo.CustomControls.ColumnHeaderEx columnAction;
        private EvteTo.CustomControls.ColumnHeaderEx columnTime;		

        public MigrationHistoryView()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
            // The order of these three calls defines image indices 0, 1 and 2, which the AddItem
            // calls below refer to by number.
            columnAction.AddColumnImage(Resource.GetImage("icons/DRSMigrations/virtualMachine"));
            columnAction.AddColumnImage(Resource.GetImage("icons/DRSMigrations/PowerOn"));
            columnAction.AddColumnImage(Resource.GetImage("icons/DRSMigrations/shutDown"));
		}

        public void AddItems(Vmomi.Cluster.ActionHistoryArray ActionHistories)
        {
            // Clearing happens before the null check, so passing null leaves the list empty rather
            // than unchanged.
            mMigrationHistoryList.Items.Clear();
            if (ActionHistories != null)
            {
                foreach (Vmomi.Cluster.ActionHistory actHistory in ActionHistories)
                {
                    ListViewItem line = null;
                    Vmomi.Cluster.Action action = actHistory.Action;
                    // The type tests run in order, and an action matching none of them leaves line
                    // null, so it produces no row.
                    if (((object)action) is Vmomi.Cluster.HostPowerAction)
                    {
                        line = CreatePowerActionEntry(action);
                    }
                    else if (((object)action) is Vmomi.Cluster.MigrationAction)
                    {
                        line = CreateDRSMigrationEntry(action);
                    }
                    else if (((object)action) is Vmomi.Cluster.InitialPlacementAction)
                    {
                        line = CreateInitialPlacementActionEntry(action);
                    }
                    if (line != null)
                    {
                        // The time is added as text through ToString, as a sub-item, before the
                        // row goes into Items.
                        mMigrationHistoryList.AddSubItem(line, actHistory.Time.ToString(), 0);
                        mMigrationHistoryList.Items.Add(line);
                    }

                }
            }
        }

        private ListViewItem CreateDRSMigrationEntry(Vmomi.Cluster.Action action)
        {
            string migratedVmName = Globals.Vmomi.Service.Inventory.GetName(action.Target);
            // The source and destination hosts both come from the action's DrsMigration.
            string sourceHost = Globals.Vmomi.Service.Inventory.GetName(((Vmomi.Cluster.MigrationAction)(object)action).DrsMigration.Source);
            string destinationHost = Globals.Vmomi.Service.Inventory.GetName(((Vmomi.Cluster.MigrationAction)(object)action).DrsMigration.Destination);
            // Placeholders are filled in this order: VM name, then source host, then destination
            // host.
            string text = string.Format(Resource.GetString("Migration.RecommendationItem.MigrateVM"), migratedVmName, sourceHost, destinationHost);
            return mMigrationHistoryList.AddItem(text, 0);
        }

        private ListViewItem CreatePowerActionEntry(Vmomi.Cluster.Action action)
        {
            string hostName = Globals.Vmomi.Service.Inventory.GetName(action.Target);

            string text;
            ListViewItem item = null;
            // Any operation type other than powerOn is shown as a power-off, with the PowerOff
            // string and icon 2.
            if (((Vmomi.Cluster.HostPowerAction)(object)action).OperationType_ == Vmomi.Cluster.HostPowerAction.OperationType.powerOn)
            {
                text = string.Format(Resource.GetString("Migration.RecommendationItem.PowerOn"), hostName);
                item = mMigrationHistoryList.AddItem(text, 1);
            }
            else
            {
                text = string.Format(Resource.GetString("Migration.RecommendationItem.PowerOff"), hostName);
                item = mMigrationHistoryList.AddItem(text, 2);
            }
            return item;
        }

        private ListViewItem CreateInitialPlacementActionEntry(Vmomi.Cluster.Action action)
        {
            string placedVmName = Globals.Vmomi.Service.Inventory.GetName(action.Target);
            // Unlike a migration, only a target host is known, so the text names the VM and the
            // host it was placed on.
            string placedHost = Globals.Vmomi.Service.Inventory.GetName(((Vmomi.Cluster.InitialPlacementAction)(object)action).TargetHost);

            var res = string.Format(
                                    Resource.GetString("Migration.RecommendationItem.VMPowerOn"),
                                    placedVmName,
                                    placedHost
                                    );

            // Uses icon 0, the same as migration entries, because both describe a VM.
            return mMigrationHistoryList.AddItem(res, 0);
        }
	}
}
