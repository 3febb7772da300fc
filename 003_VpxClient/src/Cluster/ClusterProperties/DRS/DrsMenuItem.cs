using System;
using System.Windows.Forms;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// A menu item of the per-machine list that sets the selected machines to one DRS automation
   /// level; its text is the level's name.
   /// </summary>
   internal class DrsMenuItem : MenuItem
   {
      private DrsAutomation.Level mDrsAutomationLevel;

      public DrsMenuItem(DrsAutomationItem item)
         : base(item.Text)
      {
         mDrsAutomationLevel = item.Level;
      }

      /// <summary>The level the item sets.</summary>
      public DrsAutomation.Level DrsAutomationLevel
      {
         get { return mDrsAutomationLevel; }
      }
   }
}
