/*
 * Declares a ListViewEx subclass that adds no members or behaviour of its own.
 */
using System.Windows.Forms;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;

namespace VpxClient.Cluster.Migration
{
   public class RecommendationsList : EvteTo.CustomControls.ListViewEx
   {
      public RecommendationsList()
      {
      }
   }
}
