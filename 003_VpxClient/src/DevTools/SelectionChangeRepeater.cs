/*
 * Drives an unattended walk through the navigation tree on a Windows Forms timer. It selects nodes
 * in depth-first order and, when VisitTabViews is set, steps through every visible tab of the
 * nested tab views in the right-hand view before moving to the next node. Start records the
 * starting node and tab, runs one step at once, starts the timer and subscribes to
 * NavView.SelectionChanged; each tick then calls MoveToNextTab or ChangeInventorySelection.
 * ViewTravs holds one ViewTraversal per level of nested tabs, outermost first, and is rebuilt on
 * each selection change. Returns to the starting node are counted against NumMaxCycles, and both
 * the interval and the cycle limit are kept in registry preferences.
 */
using System;
using System.Windows.Forms;

namespace VpxClient.DevTools
{
   internal class SelectionChangeRepeater
   {
      /// <summary>
      /// Used unless the registry holds a positive interval; the Interval setter writes this same
      /// key back.
      /// </summary>
      private const int DEFAULT_INTERVAL = 3000; // milliseconds
      private const string SMASHTEST_INTERVAL_REG_KEY = "SMASHTEST_INTERVAL";
      private const string SMASHTEST_NUMCYCLES_REG_KEY = "SMASHTEST_NUMCYCLES";

      /// <summary>
      /// Registry values go through Int32.Parse, so a non-numeric stored value throws
      /// FormatException here. An interval is applied only when it is above zero, and a cycle limit
      /// only when it is -1 or more; otherwise the defaults stay in place.
      /// </summary>
      public SelectionChangeRepeater(VpxClientCommon.NavView navView, PropView rhsView)
      {
         ViewTravs = new ViewTraversalArray(1);
         mNavView = navView;
         mNavTree = navView.NavTree;
         mTabsOwnerContainer = rhsView;

         // When the navigation view goes away, OnNavViewDisposed stops the timer and detaches it,
         // so no tick runs against a disposed view.
         navView.Disposed += OnNavViewDisposed;

         mTimerListener = new EventHandler(OnTimeTick);
         mTimer = new Timer();
         mTimer.Tick += mTimerListener;
         mTimer.Interval = DEFAULT_INTERVAL; // 3 seconds

         string regStr = null;
         VpxClientCommon.Util.RegKey.GetPreferencesProp(SMASHTEST_INTERVAL_REG_KEY, ref regStr);
         if (regStr != null)
         {
            int val = Int32.Parse(regStr);
            if (val > 0)
            {
               mTimer.Interval = val;
            }
         }

         // The timer is registered here and taken out of the registry again in OnNavViewDisposed.
         VpxClient.Common.InterruptionCausingObjectRegistry.Add(mTimer);

         VpxClientCommon.Util.RegKey.GetPreferencesProp(SMASHTEST_NUMCYCLES_REG_KEY, ref regStr);
         if (regStr != null)
         {
            int val = Int32.Parse(regStr);
            // -1 means no limit and 0 makes Start return at once; lower values are ignored and the
            // field keeps its default of -1.
            if (val >= -1)
            {
               mNumMaxCycles = val;
            }
         }
      }

      /// <summary>
      /// The setter persists the value before applying it, so the constructor picks it up on the
      /// next run.
      /// </summary>
      public int Interval
      {
         get
         {
            return mTimer.Interval;
         }
         set
         {
            VpxClientCommon.Util.RegKey.SavePreferencesProp(SMASHTEST_INTERVAL_REG_KEY, value.ToString());
            mTimer.Interval = value;
         }
      }

      /// <summary>
      /// When false, each tick only selects the next tree node and no tab traversals are built.
      /// </summary>
      public bool VisitTabViews = true;

      /// <summary>
      /// Setting this also persists it. 0 disables Start, a positive value stops the walk after
      /// that many returns to the starting node, and -1 runs without limit.
      /// </summary>
      public int NumMaxCycles
      {
         get
         {
            return mNumMaxCycles;
         }
         set
         {
            VpxClientCommon.Util.RegKey.SavePreferencesProp(SMASHTEST_NUMCYCLES_REG_KEY, value.ToString());
            mNumMaxCycles = value;
         }
      }

      public bool Running
      {
         get
         {
            return mRunning;
         }
      }

      /// <summary>
      /// Must run on the UI thread that owns the timer and tree. The starting node and starting tab
      /// index captured here are what MoveToNextTab and ChangeInventorySelection compare against to
      /// detect a completed pass.
      /// </summary>
      public void Start()
      {
         lock (this)
         {
            if (mNumMaxCycles == 0)
            {
               return;
            }

            mNavView.Service.Log.Trace("Smashtest started.", VirtualInfrastructure.Utils.Log.TraceType.EXECUTION);
            PrepareForTabVisitations();

            mNumCycles = 0;
            mStartingNode = mNavTree.SelectedNode;
            ViewTraversal viewTrav = ViewTravs.First;
            // ViewTravs.First is the outermost tab set, so its current tab is the one a full pass
            // must end on; with no tab views the index is 0.
            mStartingTabIndex = (viewTrav != null) ? viewTrav.CurrTabIndex : 0;

            // This first step runs while mRunning is still false, so OnTimeTick leaves the timer
            // disabled; mTimer.Start below then enables it.
            OnTimeTick(mTimer, EventArgs.Empty);
            mTimer.Start();
            mRunning = true;

            // Subscribed last, so node selections made by the first step are not handled here;
            // later selections rebuild the tab traversals through OnInventorySelectionChanged.
            mNavView.SelectionChanged += OnInventorySelectionChanged;
         }
      }

      /// <summary>
      /// Also reached from ChangeInventorySelection when the cycle limit is hit. Unsubscribing
      /// first keeps later selection changes from rebuilding ViewTravs after it is cleared.
      /// </summary>
      public void Stop()
      {
         lock (this)
         {
            mNavView.SelectionChanged -= OnInventorySelectionChanged;

            mTimer.Stop();
            mRunning = false;
            ViewTravs.Clear();
            mNavView.Service.Log.Trace("Smashtest stopped.", VirtualInfrastructure.Utils.Log.TraceType.EXECUTION);
         }
      }

      /// <summary>
      /// Detaches the tick handler and unregisters the timer so neither the timer nor the registry
      /// keeps calling into this object.
      /// </summary>
      private void OnNavViewDisposed(object sender, EventArgs e)
      {
         mTimer.Stop();
         mTimer.Tick -= mTimerListener;
         VpxClient.Common.InterruptionCausingObjectRegistry.Remove(mTimer);
      }

      /// <summary>
      /// The timer is off while a step runs, so a slow step does not let ticks pile up. It is
      /// switched back on only if the step did not call Stop.
      /// </summary>
      private void OnTimeTick(object sender, EventArgs e)
      {
         mTimer.Enabled = false;
         if (VisitTabViews)
         {
            MoveToNextTab();
         }
         else
         {
            ChangeInventorySelection();
         }
         mTimer.Enabled = mRunning;
      }

      /// <summary>
      /// ViewTravs acts like an odometer: the last entry is the deepest tab set and advances first,
      /// and when it wraps around to its final tab it is popped so its parent advances on the next
      /// call.
      /// </summary>
      private void MoveToNextTab()
      {
         // Remove fully-traversed ViewTraversals from the list.
         ViewTraversal viewTrav = ViewTravs.Last;
         // A traversal is finished once its current tab equals its final tab; popping all finished
         // levels leaves the deepest level that still has tabs to visit.
         while (viewTrav != null && viewTrav.CurrTabIndex == viewTrav.FinalTabIndex)
         {
            ViewTravs.RemoveLast();
            viewTrav = ViewTravs.Last;
         }

         // When there are no more ViewTraversals left, move on to the next node in the inventory.
         if (viewTrav == null)
         {
            ChangeInventorySelection();
            return;
         }

         // Wraps around: with 4 tabs and CurrTabIndex 3 the next index is (3 + 1) % 4 = 0. The
         // button index is used to pick the view, since each button's ViewIDs entry matches it.
         viewTrav.CurrTabIndex = (viewTrav.CurrTabIndex + 1) % viewTrav.TabButtons.Count;
         EvteTo.CustomControls.ButtonEx btn = viewTrav.TabButtons[viewTrav.CurrTabIndex];
         EvteTo.CustomControls.ViewEx view = viewTrav.ParentView.SetActiveView(btn.ViewIDs[0].ViewID);

         // A hidden tab is skipped by advancing again at once, so every tick lands on a visible
         // tab or on the next node.
         if (!view.Visible)
         {
            VirtualInfrastructure.Utils.Log.Trace("Skipping tab: " + view.ViewID, "SMASH");
            MoveToNextTab();
         }
         else
         {
            VirtualInfrastructure.Utils.Log.Trace("Visiting tab: " + view.ViewID, "SMASH");

            // For each visited tab view, there may be a tab view after it, etc. Recursion accommodates this.
            PrepareForTabVisitations(view);
         }

         // If the final view in the traversal is the one that we started with, it can also be visited.
         if (viewTrav == ViewTravs.First &&
            viewTrav.CurrTabIndex == viewTrav.FinalTabIndex &&
            viewTrav.CurrTabIndex != mStartingTabIndex &&
            mNumMaxCycles > 0 &&
            mNavTree.SelectedNode == mStartingNode
            )
         {
            // Extends the outermost traversal by one step so the walk also stops on the tab that
            // was active when Start ran, but only on the starting node and only when a cycle limit
            // is set.
            viewTrav.FinalTabIndex = mStartingTabIndex;
         }
      }

      /// <summary>
      /// Computes the pre-order successor: the first child if there is one, otherwise the next
      /// sibling. For example, a childless last child of a root's last child climbs to the root,
      /// finds no next sibling there and wraps to the tree's first root node.
      /// </summary>
      private void ChangeInventorySelection()
      {
         System.Windows.Forms.TreeNode curNode = mNavTree.SelectedNode;
         System.Windows.Forms.TreeNode nextNode;
         if (curNode.Nodes == null || curNode.Nodes.Count == 0)
         {
            nextNode = curNode.NextNode;
         }
         else
         {
            nextNode = curNode.Nodes[0];
         }

         // Climbs toward the root until some ancestor has a next sibling; the loop ends at a root
         // with nextNode still null.
         while (nextNode == null)
         {
            if (curNode.Parent == null)
            {
               break;
            }
            curNode = curNode.Parent;
            nextNode = curNode.NextNode;
         }
         if (nextNode == null)
         {
            nextNode = mNavTree.Nodes[0];
         }

         // Reaching the starting node again counts as one completed pass through the tree.
         if (nextNode == mStartingNode)
         {
            mNumCycles++;
            mNavView.Service.Log.Trace("Smashtest inventory walkthrough completed: #" + mNumCycles.ToString(), VirtualInfrastructure.Utils.Log.TraceType.EXECUTION);
         }

         // With mNumMaxCycles at 2 the walk stops on the second return. The node is still selected
         // below, but the SelectionChanged handler is already detached, so no traversals are
         // rebuilt.
         if (mNumMaxCycles > 0 && mNumCycles >= mNumMaxCycles)
         {
            Stop();
            GC.Collect();
         }

         VirtualInfrastructure.Utils.Log.Trace("Selecting Node: " + nextNode.Text, "SMASH");
         mNavTree.SelectedNode = nextNode;
         // Public counter of node selections made by the walk.
         NumInventorySelectionChanges++;
      }

      /// <summary>
      /// Rebuilds the tab traversals for whichever node is now selected.
      /// </summary>
      private void OnInventorySelectionChanged(object sender)
      {
         PrepareForTabVisitations();
         GC.Collect();
      }

      /// <summary>
      /// Prepares all possible TabViews under the current node for traversal.
      /// </summary>
      private void PrepareForTabVisitations()
      {
         System.Windows.Forms.TreeNode curNode = mNavTree.SelectedNode;

         // Expands a collapsed node that has children; this runs even when VisitTabViews is false.
         if (!curNode.IsExpanded && curNode.Nodes.Count > 0)
         {
            curNode.Expand();
         }

         // The state check is necessary here, since the client calls this method every time selection is changed in the inventory.
         if (!VisitTabViews)
         {
            return;
         }

         // Old traversals belong to the previous node's views, so they are discarded before
         // walking down from the right-hand view's contained view.
         ViewTravs.Clear();
         EvteTo.CustomControls.ViewEx parentView = mTabsOwnerContainer.ContainedView;
         PrepareForTabVisitations(parentView);
      }

      /// <summary>
      /// Recursively traverses a view tree and prepares all visited TabViews for traversal.
      /// A point that must be mentioned is that the indeces of the TabButtons matches the indeces of the ViewIDs in the ButtonEx.ViewIDs array.
      /// </summary>
      private void PrepareForTabVisitations(EvteTo.CustomControls.ViewEx parentView)
      {
         // Walks down through the active views rather than recursing. Each level with more than
         // one tab button adds a traversal, so ViewTravs ends up ordered outermost to innermost;
         // it stops at a level with one button or none, or with no active view.
         while (parentView.Buttons != null && parentView.Buttons.Count > 1)
         {
            // Retrieve the current view. Stop if there is none.
            EvteTo.CustomControls.ViewEx activeView = parentView.GetActiveView();
            if (activeView == null)
            {
               return;
            }

            // Tab views can cause cycles. Examples of such tab view sets are:
            // 1. A(B[C[A]]):
            //    A(Storage, Network), B(Reports, Maps), C(Overview, Alarms, Scheduled Tasks, Logs)
            // 
            // 2. B(C[A(D),B]):
            //    A(Virtual Machines, Storage), B(Storage, Virtual Machines, Clusters, Hosts), C(Overview, Licenses)
            // The nodes flagged with '^' here are absent from the tree
            // Reports^, Maps^, Overview, Licenses, Storage, Network, Virtual Machines, Clusters, Hosts.

            ViewTraversal viewTrav = new ViewTraversal();
            viewTrav.ParentView = parentView;
            viewTrav.TabButtons = parentView.Buttons;
            viewTrav.CurrTabIndex = VpxClient.Common.Util.Helper.TabButtonIndex(parentView, activeView.ViewID);
            // The final index is the tab just before the current one, with wrap-around, because
            // the current tab is already showing: with 4 tabs and the active tab at 2, the final
            // index is (2 + 4 - 1) % 4 = 1, so the visits are 3, 0, 1.
            viewTrav.FinalTabIndex = (viewTrav.CurrTabIndex + viewTrav.TabButtons.Count - 1) % viewTrav.TabButtons.Count;
            ViewTravs.Append(viewTrav);

            // Descends into the active tab's view so that its own tabs, if any, become the next
            // level.
            parentView = activeView;
         }
      }

      /// <summary>
      /// Cursor over one tab set: which tab is showing now and which tab ends this set's round.
      /// </summary>
      private class ViewTraversal
      {
         // View object that owns the tab views
         public EvteTo.CustomControls.ViewEx ParentView;
         // Collection of the parent's tab buttons.
         public EvteTo.CustomControls.ButtonExCollection TabButtons;
         /// <summary>
         /// Index into TabButtons of the tab currently shown.
         /// </summary>
         public int CurrTabIndex;
         /// <summary>
         /// When CurrTabIndex reaches this, the set is finished and MoveToNextTab pops it.
         /// </summary>
         public int FinalTabIndex;
      }

      /// <summary>
      /// Typed wrapper over the utility array that casts elements to ViewTraversal. First, Last and
      /// RemoveLast return null on an empty array instead of throwing.
      /// </summary>
      private class ViewTraversalArray : VirtualInfrastructure.Utils.Array
      {
         public ViewTraversalArray() {}
         public ViewTraversalArray(int capacity) : base (capacity) {}

         public void Append(ViewTraversal item) { base.Append(item); }
         public bool Contains(ViewTraversal item) { return base.Contains(item); }
         public void Remove(ViewTraversal item) { base.Remove(item); }

         public new ViewTraversal this[int index]
         {
            get { return (ViewTraversal) base[index]; }
            set { base[index] = value; }
         }

         public ViewTraversal First
         {
            get 
            {
               if (base.Count <= 0)
               {
                  return null;
               }
               return this[0];
            }
         }

         public ViewTraversal Last
         {
            get
            {
               if (base.Count <= 0)
               {
                  return null;
               }
               return this[base.Count - 1];
            }
         }

         /// <summary>
         /// Pops the deepest traversal; returns null when the array is empty.
         /// </summary>
         public ViewTraversal RemoveLast()
         {
            if (base.Count == 0)
            {
               return null;
            }

            ViewTraversal ret = this[base.Count - 1];
            base.RemoveAt(base.Count - 1);
            return ret;
         }
      }

      private VpxClientCommon.NavView mNavView;
      private VpxClientCommon.NavTree mNavTree;
      private Timer mTimer;
      private EventHandler mTimerListener;
      private bool mRunning;
      private PropView mTabsOwnerContainer;
      /// <summary>
      /// -1 means no cycle limit until the constructor or the NumMaxCycles setter changes it.
      /// </summary>
      private int mNumMaxCycles = -1;
      private ViewTraversalArray ViewTravs;
      public ulong NumInventorySelectionChanges;

      TreeNode mStartingNode;
      /// <summary>
      /// Tab index of the outermost tab set when Start ran; 0 when no tab set existed.
      /// </summary>
      int mStartingTabIndex;
      /// <summary>
      /// Returns to the starting node since Start, compared against mNumMaxCycles.
      /// </summary>
      int mNumCycles;
   }
}
