/*
 * Consolidation root view that registers three views (getting started, analysis, tasks) with their
 * constructor types and adds a tab button for each. ShowOrHideGSTab then hides or restores the
 * Getting Started tab according to a registry setting.
 */
using VpxClient.Common.Localization;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClient.Common;
using System.Windows.Forms;


namespace VpxClient.VirtualizationManagement
{
   ///	<summary>
   ///	A "root" view for the consolidation module - it holds the tab
   ///	buttons of its views.
   ///	</summary>
    public class RootView : PropViewBase
   {
      /// <summary>
      /// Kept so that ShowOrHideGSTab can check and restore the Getting Started tab by its
      /// localized name and disable it through its button.
      /// </summary>
      private string GSTabName;
      private ButtonEx GSTabBtn;

      public RootView()
      {
         AddView(EvteTo.CustomControls.ViewID.VirtMgmtGettingStarted,
                 new ViewConstructorProp(typeof(VpxClient.VirtualizationManagement.GettingStarted.GettingStartedView)));
         AddView(EvteTo.CustomControls.ViewID.VirtMgmt1,
                 new ViewConstructorProp(typeof(VpxClient.VirtualizationManagement.Analysis.ContainerView)));
         AddView(EvteTo.CustomControls.ViewID.VirtMgmtTask,
                 new ViewConstructorProp(typeof(VpxClient.VirtualizationManagement.Consolidation.TaskView)));

         GSTabName = Resource.GetString("VirtualizationManagement.RootView.AddTab.GettingStarted");
         GSTabBtn = AddTabButton(GSTabName, EvteTo.CustomControls.ViewID.VirtMgmtGettingStarted,
                                 typeof(VpxClient.VirtualizationManagement.GettingStarted.GettingStartedView));
         AddTabButton(Resource.GetString("VirtualizationManagement.RootView.AddTab.Analysis"),
                      EvteTo.CustomControls.ViewID.VirtMgmt1,
                      typeof(VpxClient.VirtualizationManagement.Analysis.ContainerView));
         AddTabButton(Resource.GetString("VirtualizationManagement.RootView.Tasks"),
                      EvteTo.CustomControls.ViewID.VirtMgmtTask, 
                      typeof(VpxClient.VirtualizationManagement.Consolidation.TaskView));
      }
      public void ShowOrHideGSTab()
      {
         // The setting is re-read on each call, so a change takes effect on the next activation;
         // ResetButtons runs on both paths after the tab set changes.
         if (TabDisabledInRegistry(GSTabName))
         {
            DisableTab(GSTabBtn);
            ResetButtons();
            return;
         }

         PutTabBack(GSTabName);
         ResetButtons();
      }
   }   
}
