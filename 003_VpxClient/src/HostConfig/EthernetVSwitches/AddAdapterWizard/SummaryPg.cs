/*
 * Fills the wizard's closing page each time it is shown: first the switch name in bold, then one
 * indented row per adapter with its role. The rows come from the teaming order of the wizard's
 * switch spec when there is one, active adapters before standby ones. Without an order, every
 * device of a bond bridge is listed as active. With neither, only the switch row appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Host;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches.AddAdapterWizard
{
   /// <summary>
   /// The last page of the add-adapter wizard: the switch with the adapters it will have, active
   /// ones first, then those standing by, as the earlier pages set them.
   /// </summary>
   public class SummaryPg : TocWzPage
   {
      #region Fields

      private AddAdapterWizard mParent;
      private ListView mList;

      #endregion

      #region Constructor

      public SummaryPg(TocWizard parent) : base(parent)
      {
         mParent = (AddAdapterWizard)parent;
         mTitle = Resource.GetString("AddAdapterWizard.SummaryPg.Title");
         mSubtitle = Resource.GetString("AddAdapterWizard.SummaryPg.SubTitle");
         mTocEntry = Resource.GetString("AddAdapterWizard.SummaryPg.TOCentry");
         mList = new ListView();
         mList.View = View.Details;
         mList.FullRowSelect = true;
         mList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         mList.Columns.Add(Resource.GetString("AddAdapterWizard.SummaryPg.Adapter"), 150);
         mList.Columns.Add(Resource.GetString("AddAdapterWizard.SummaryPg.Role"), 150);
         mList.Dock = DockStyle.Fill;
         Controls.Add(mList);
         Name = "SummaryPg";
      }

      #endregion

      public override void OnActivate()
      {
         // Cleared first because the page is rebuilt on every activation, so going back and
         // forward does not duplicate rows.
         mList.Items.Clear();
         ListViewItem header = new ListViewItem(mParent.vSwitch.Name);
         header.Font = new Font(mList.Font, FontStyle.Bold);
         mList.Items.Add(header);
         VirtualSwitch.Specification spec = mParent.Spec;
         // A missing policy or teaming section gives a null order rather than an exception, which
         // sends control to the bridge branch.
         NetworkPolicy.NicOrderPolicy order = spec.Policy == null || spec.Policy.NicTeaming == null ? null : spec.Policy.NicTeaming.NicOrder;
         if (order != null)
         {
            foreach (string nic in order.ActiveNic)
            {
               AddRow(nic, "AddAdapterWizard.SummaryPg.Active");
            }
            foreach (string nic in order.StandbyNic)
            {
               AddRow(nic, "vpxClient.VSwitchControl.Standby");
            }
         }
         else if (spec.Bridge is VirtualSwitch.BondBridge)
         {
            foreach (string nic in ((VirtualSwitch.BondBridge)spec.Bridge).NicDevice)
            {
               AddRow(nic, "AddAdapterWizard.SummaryPg.Active");
            }
         }
         base.OnActivate();
      }

      private void AddRow(string nic, string roleKey)
      {
         // Three leading spaces indent adapter rows under the bold switch row; roleKey is a
         // resource key that is looked up here.
         ListViewItem item = new ListViewItem("   " + nic);
         item.SubItems.Add(Resource.GetString(roleKey));
         mList.Items.Add(item);
      }
   }
}
