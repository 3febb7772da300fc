using System;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// A DRS automation level as a choice of the per-machine list's menu: its text names the
   /// level, and for Default the cluster's level it stands for.
   /// </summary>
   internal class DrsAutomationItem
   {
      #region Fields

      private DrsAutomation.Level mLevel;
      private string mText;

      #endregion

      /// <param name="level">The level the item chooses.</param>
      /// <param name="clusterDefault">The cluster's level, which Default takes.</param>
      public DrsAutomationItem(DrsAutomation.Level level, DrsAutomation.Level clusterDefault)
      {
         mLevel = level;
         mText = new DrsAutomation(clusterDefault).GetDisplayName(level);
      }

      #region Properties

      /// <summary>The level the item chooses.</summary>
      public DrsAutomation.Level Level
      {
         get { return mLevel; }
      }

      /// <summary>The level's name, as the list shows it.</summary>
      public string Text
      {
         get { return mText; }
      }

      #endregion

      public override string ToString()
      {
         return mText;
      }
   }
}
