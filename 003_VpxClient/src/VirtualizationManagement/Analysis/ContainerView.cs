/*
 * Hosts the analysis screen: a configuration-issue panel docked at the top, above either the
 * analysis view or the start view. Only one of those two views stays in the control collection at
 * a time. On first activation the analysis view is initialized, a property-collector filter is
 * placed on the VirtualizationManager fault list, and the physical entities are requested
 * asynchronously. The reply picks the view: with no entities the start view is shown until the
 * analysis list gets its first item. Fault updates arrive separately through the filter, and their
 * agent messages become configuration issues.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon;
using Vmomi.Core;
using VmomiSupport;
using VpxClient.Common;
using VpxClientCommon.Util;
using VirtualInfrastructure;

namespace VpxClient.VirtualizationManagement.Analysis
{
   public class ContainerView : ViewData
   {
       AnalysisView mAnalysisView;
       StartView mStartView;
       ConfigIssueView mConfigIssues = null;
       /// <summary>
       /// Holds the live fault subscription so that CreateFaultFilter and DestroyFaultFilter can
       /// dispose an earlier one before replacing it.
       /// </summary>
       FilterTicket mFaultFilter = null;

       private const string AGENT = "Agent";
       private const string MESSAGE = "Message";

       public ContainerView()
       {
           mConfigIssues = new ConfigIssueView();

           if (mAnalysisView == null)
               mAnalysisView = new AnalysisView();
           mStartView = new StartView();

           this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
           mConfigIssues.Dock = System.Windows.Forms.DockStyle.Top;
           mConfigIssues.Visible = false;
           // The panel starts hidden and with zero size. It is shown only when OnFaultUpdates
           // finds messages, and UpdateConfigIssues receives the container width.
           mConfigIssues.Size = new System.Drawing.Size(0, 0);
           this.Controls.Add(mConfigIssues);

           // Both views are docked to Fill but start hidden; ShowView later makes one of them
           // visible and removes the other from Controls.
           AddViewButHideIt(mAnalysisView);
           AddViewButHideIt(mStartView);
       }

       public override void OnFirstActive()
       {
           mAnalysisView.Initialize();

           // The fault subscription and the entity request run independently of each other;
           // OnServersRetrieved chooses the view when the reply arrives.
           CreateFaultFilter();
           Helpers.VirtualizationManager.GetPhysicalEntity("default_analysis",
                 new MethodInvocationReturnHandler(this.OnServersRetrieved));
       }

       /// <summary>
       /// Create a filter on the VirtualizationManager Fault_ property
       /// so that agent faults are reported to OnFaultUpdates.
       /// </summary>
       private void CreateFaultFilter()
       {
           // Disposes any earlier filter, so repeated calls leave only one subscription.
           DestroyFaultFilter();

           VmomiSupport.BaseService service = Globals.Vmomi.Service;
           PropertyCollector.PropertySpec pSpec =
                 PropertyCollector.PropertySpec.NewInstance();
           pSpec.Type = typeof(Vmomi.VirtualizationManager);
           pSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.
                             VirtualizationManager.PropertyPath.Fault_);
           PropertyCollector.ObjectSpec oSpec =
                    PropertyCollector.ObjectSpec.NewInstance();
           oSpec.Obj = Helpers.VirtualizationManager;
           PropertyCollector.FilterSpec fSpec =
                   PropertyCollector.FilterSpec.NewInstance();
           fSpec.ObjectSet.Append(oSpec);
           fSpec.PropSet.Append(pSpec);
           // Only changes to the Fault_ property of this single VirtualizationManager object are
           // delivered to OnFaultUpdates.
           mFaultFilter = service.UpdatesManager.CreateFilter(fSpec, false,
                                     new UpdatesHandler(this.OnFaultUpdates));
       }

       /// <summary>
       /// Collect the messages of agent faults and display them as configuration issues.
       /// The remaining data of a fault is skipped once it turns out to be a
       /// service health change or an unrecognized error.
       /// </summary>
       private void OnFaultUpdates(PropertyCollector.FilterUpdateArray fUpdates)
       {
           // Reads only the first change of the first object in the first update. A value that is
           // not a FaultArray gives no messages and hides the panel.
           Vmomi.VirtualizationManager.FaultArray faults =
                    fUpdates[0].ObjectSet[0].ChangeSet[0].Val as Vmomi.VirtualizationManager.FaultArray;
           List<string> messages = new List<string>();

           if (faults != null)
           {
               foreach (Vmomi.VirtualizationManager.Fault fault in faults)
               {
                   // We only handle Agent faults so far. Check the type is right.
                   if (fault.FaultTypeId == AGENT)
                   {
                       foreach (Vmomi.KeyValue key in fault.Data)
                       {
                           if (key.Key == "Id")
                           {
                               // The break ends only this fault's key loop, so any later keys of
                               // this fault are skipped. A Message seen before the Id has already
                               // been added and stays, and the outer loop moves on to the next
                               // fault.
                               if (key.Value.Contains("serviceHealthChanged") ||
                                        key.Value.Contains("unrecognizederror"))
                                   break;
                           }
                           if (key.Key == MESSAGE)
                           {
                               messages.Add(key.Value);
                           }
                       }
                   }
               }
           }
           if (messages.Count > 0)
           {
               mConfigIssues.Visible = true;
               // WinForms docks controls from the back of the z-order forward. Bringing the Fill
               // view to the front therefore makes it take only the space left under the
               // Top-docked panel.
               if (mAnalysisView.Visible == true)
                   mAnalysisView.BringToFront();
               else if (mStartView.Visible == true)
                   mStartView.BringToFront();
           }
           else
               mConfigIssues.Visible = false;

           // This runs even when the list is empty, so the panel always receives the current set
           // of messages.
           mConfigIssues.UpdateConfigIssues(this, this.Width, messages);
       }

       private void DestroyFaultFilter()
       {
           if (mFaultFilter != null)
           {
               mFaultFilter.Dispose();
               mFaultFilter = null;
           }
       }

       private void OnServersRetrieved(MethodInvocation mi)
       {
           Vmomi.VirtualizationManager.PhysicalEntityArray entities =
                mi.ReturnValue as Vmomi.VirtualizationManager.PhysicalEntityArray;

           // A null or empty result shows the start view and subscribes a one-time handler that
           // waits for the first item added to the analysis list.
           if (entities == null || entities.Count == 0)
           {
               ShowView(mStartView);

               mAnalysisView.List.OnItemAdded += new AnalysisList.KeyedItemEventHandler(List_OnItemAdded);
           }
           else
               ShowView(mAnalysisView);
       }

       void List_OnItemAdded(object sender, string entityKey)
       {
           // The handler removes itself first, so only the first added item causes the switch.
           // Removing with a new delegate instance works because delegates compare by target and
           // method.
           mAnalysisView.List.OnItemAdded -= new AnalysisList.KeyedItemEventHandler(List_OnItemAdded);
           ShowView(mAnalysisView);

       }
       /// <summary>
       /// show AnalysisView if view is mAnalysisView, else show startView
       /// </summary>
       public void ShowView(Control view)
       {
           // Any control other than mAnalysisView is treated as the start view, so the analysis
           // view is removed in that case. The other view is removed from Controls rather than
           // hidden.
           view.Visible = true;
           Control other;
           if (view == mAnalysisView)
               other = mStartView;
           else
               other = mAnalysisView;

           if (!this.Controls.Contains(view))
               this.Controls.Add(view);

           if (this.Controls.Contains(other))
               this.Controls.Remove(other);
       }

       private void AddViewButHideIt(Control view)
       {
           view.Dock = System.Windows.Forms.DockStyle.Fill;
           view.Visible = false;
           this.Controls.Add(view);
       }
   }
}
