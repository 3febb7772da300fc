/*
 * Adds StopDraw and ResumeDraw, which pass 0 and 1 to SetRedraw and do nothing while the view is
 * hidden.
 */
using System.Windows.Forms;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.UICommands;

namespace VpxClient.Admin
{
   public class SessionsListView : ListViewEx
   {
      public SessionsListView() { }

      public void StopDraw() {
         if (base.Visible) {
            base.SetRedraw(0);
         }
      }

      public void ResumeDraw() {
         if (base.Visible) {
            base.SetRedraw(1);
         }
      }
   }
}
