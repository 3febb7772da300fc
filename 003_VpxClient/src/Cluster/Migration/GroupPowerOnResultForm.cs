/*
 * Shows the outcome of a group power-on, built from a PowerOnVmResult, in up to three tabs:
 * recommendations, VMs not attempted, and VMs attempted. The constructor fills the recommendation
 * table when there are recommendations and otherwise drops that tab and relabels the cancel button
 * as OK. It then collects the attempted and not-attempted VMs into two arrays and hands each to
 * FillOrRemoveTab, which either lists the VM names or removes the empty tab. Checking
 * recommendations toggles Apply, and Apply either applies the checked set or reports it stale.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common.Controls;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClient.Common;
using EvteTo.CustomControls;

namespace VpxClient.Cluster.Migration
{
    public partial class GroupPowerOnResultForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs only the designer layout, so no tab is filled or removed and the button texts stay
        /// as the resources set them.
        /// </summary>
        public GroupPowerOnResultForm()
        {
            InitializeComponent();
        }

        public GroupPowerOnResultForm(Vmomi.Cluster.PowerOnVmResult result)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            DialogsDisplayParams.SetDialogDisplayParams(this);

            // initialize recommendation table & recommendations
            mRecommendationTable.SingleSelect = false;
            mRecommendationTable.EnableOverrideMode(true);
            // The handler is wired before the table is filled, so Apply's enabled state can follow
            // check changes made while filling.
            mRecommendationTable.ItemCheckChanged += new ItemCheckChangedEventHandler(RecTable_ItemCheckChanged);

            // With an empty recommendation list the tab is removed and the cancel button reads OK.
            // Apply keeps whatever state the designer and resources gave it.
            if (result.Recommendations.Count > 0)
            {
                mRecommendationTable.FillRecommendationTable(result.Recommendations);
                mTabControl.SelectTab(mTabPageRecs);
                mButtonApply.Visible = true;
                mButtonApply.Enabled = true;
                mButtonCancelOrOK.Text = Resource.GetString("Cluster.Migration.GroupPowerOnResultForm.Buttons.Cancel");
            }
            else
            {
                mTabControl.TabPages.Remove(mTabPageRecs);
                mButtonCancelOrOK.Text = Resource.GetString("Cluster.Migration.GroupPowerOnResultForm.Buttons.OK");
            }

            // Attempted VMs feed the success list on the autos tab, and not-attempted VMs feed the
            // failed tab.
            Vmomi.VirtualMachineArray autoStartVms = new Vmomi.VirtualMachineArray();
            Vmomi.VirtualMachineArray failedVms = new Vmomi.VirtualMachineArray();

            foreach (Vmomi.Cluster.AttemptedVmInfo attempted in result.Attempted)
            {
                autoStartVms.Append(attempted.Vm);
            }

            foreach (Vmomi.Cluster.NotAttemptedVmInfo notAttempted in result.NotAttempted)
            {
                failedVms.Append(notAttempted.Vm);
            }

            // A tab is removed when its array is empty. If there are no recommendations and both
            // arrays are empty, the tab control ends with no pages.
            FillOrRemoveTab(mTabPageFails, failedVms, mListViewExFailed);
            FillOrRemoveTab(mTabPageAutos, autoStartVms, mListViewExSuccess);
        }

        /// <summary>
        /// Recomputes from the whole table rather than from the one item that changed, so Apply is
        /// enabled exactly while at least one recommendation is checked.
        /// </summary>
        private void RecTable_ItemCheckChanged(object sender, EventArgs args)
        {
            mButtonApply.Enabled = mRecommendationTable.IsAnyRecommendationChecked();
        }

        private void FillOrRemoveTab(TabPage tabPage, Vmomi.VirtualMachineArray vms, ListViewEx table)
        {
            // Remove the tab if we don't have anything
            if (vms.Count > 0)
            {
                FillTable(table, vms);
            }
            else
            {
                mTabControl.TabPages.Remove(tabPage);
            }
        }

        /// <summary>
        /// Each call gives the table a new 16x16 image list holding one icon at index 0, and every
        /// row added below uses that index.
        /// </summary>
        private void FillTable(ListViewEx table, Vmomi.VirtualMachineArray vmArr)
        {
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth16Bit;

            imageList.Images.Add(Resource.GetImage("icons/virtualMachine"));
            table.SmallImageList = imageList;

            String str;
            foreach (Vmomi.VirtualMachine vm in vmArr)
            {
                str = Globals.Vmomi.Service.Inventory.GetName(vm);
                table.Items.Add(str, 0);
            }
        }

        private void mButtonApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close is reached only if applying throws nothing. An InvalidArgument fault shows
                // the stale-recommendations error and disables Apply so the same set can't be
                // applied again. Other exceptions propagate.
                mRecommendationTable.ApplyCheckedRecommendations();
                Close();
            }
            catch (Vmomi.Fault.InvalidArgument)
            {
                DialogBox.ShowError("Cluster.Migration.GroupPowerOnResultForm.StaleRecommendations", null);
                mButtonApply.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the help topic for the fixed id, with this form as the owner.
        /// </summary>
        private void mButtonHelp_Click(object sender, System.EventArgs e)
        {
            VpxClient.Common.Util.Help.OpenHelp(
                1212,
                this
                );
        }

        /// <summary>
        /// The same handler serves both the Cancel and the OK label.
        /// </summary>
        private void mButtonCancelOrOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
