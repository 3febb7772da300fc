using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using VirtualInfrastructure;
using Utils = VirtualInfrastructure.Utils;

namespace VpxClient.Cluster.Migration {
   public class RecommendationTable : UserControl {
      public class RecInfo {
         public Vmomi.Cluster.Recommendation Rec;

         // The recommendation's group, assigned when recommendations are grouped
         public int GroupNumber;

         // All ancestors of this item along with itself.
         public Hashtable myAncestors;

         // All descendants of this item along with itself.
         public Hashtable myDescendants;

         public ArrayList myActions;

         public RecInfo()
         {
            myAncestors = null;
            myDescendants = null;
            GroupNumber = -1;
            myActions = new System.Collections.ArrayList();
         }
      }

      public class ParentGroupInfo {
         // All ancestors of the recommendation, keyed by recommendation key.
         public Hashtable Ancestors;
         // This array holds the group numbers referred to in the prerequisites of the parent recs.
         public ArrayList Groups;
         // The child's group number that contains all the children of the recommendation
         // in question.
         public int ChildGroupNumber;

         public ParentGroupInfo()
         {
            Ancestors = new Hashtable();
            Groups = new ArrayList();
            ChildGroupNumber = -1;
         }
      }

      public class RecHostInfo {
         public Vmomi.HostSystem Host;
         public int CPUFairness;
         public int MemFairness;

         public RecHostInfo(Vmomi.HostSystem h)
         {
            this.Host = h;
            this.CPUFairness = -1;
            this.MemFairness = -1;
         }
      }

      public class ActionInfo
      {
         public Vmomi.Cluster.Action myAction;
         public int actionID;

         public ActionInfo()
         {
            myAction = null;
            actionID = -1;
         }
      }

      private const int MAXSTAR = 5;
      private Hashtable mRecommendationItems;
      private Hashtable mRecommendationInfo;
      private Hashtable mAllGroups;
      private bool mOverrideModeEnabled;
      // The index to a new group.
      private int mGroupCounter;
      // Event that notifies we changed a recommendation from enabled to disabled and vice versa.
      public event ItemCheckChangedEventHandler ItemCheckChanged;
      private bool mSingleSelectOnly;
      public bool SingleSelect
      {
         get {return mSingleSelectOnly;}
         set {mSingleSelectOnly = value;}
      }

      public RecommendationTable()
      {
         InitializeComponent();

         this.mOverrideModeEnabled = false;

         // Ensures that this control will not cause flicker on paint.
         this.SetStyle(ControlStyles.DoubleBuffer, true);
         this.SetStyle(ControlStyles.ResizeRedraw, true);
         this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         this.mSingleSelectOnly = false;
      }

      public void FlushRecommendations()
      {
         if (mRecommendationItems != null) {
            foreach (RecommendationItem i in mRecommendationItems.Values) {
               i.Dispose();
            }
            this.mRecommendationItems.Clear();
            this.mRecommendationItems = null;
         }
         if (mRecommendationInfo != null) {
            foreach (RecInfo i in mRecommendationInfo.Values) {
               if (i.myDescendants != null) {
                  i.myDescendants.Clear();
               }
               if (i.myAncestors != null) {
                  i.myAncestors.Clear();
               }
               i.myActions.Clear();
               i.Rec = null;
            }
            this.mRecommendationInfo.Clear();
            this.mRecommendationInfo = null;
         }
         if (mAllGroups != null) {
            foreach (ArrayList rList in mAllGroups.Values) {
               foreach (RecInfo i in rList) {
                  if (i.myAncestors != null) {
                     i.myAncestors.Clear();
                  }
                  if (i.myDescendants != null) {
                     i.myDescendants.Clear();
                  }
                  i.Rec = null;
               }
               rList.Clear();
            }
            mAllGroups.Clear();
            mAllGroups = null;
         }
         mGroupCounter = 0;
      }

      public void FillRecommendationTable(Vmomi.Cluster.RecommendationArray recArr)
      {
         if (mRecommendationItems != null || mRecommendationInfo != null || mAllGroups != null) {
            // There must have been a previous set of resolutions, so we need to flush the memory.
            FlushRecommendations();
         }
         mRecommendationItems = new Hashtable();
         mRecommendationInfo = new Hashtable();
         mAllGroups = new Hashtable();
         // Action ids count across the whole array rather than per recommendation. With two
         // recommendations of 2 and 3 actions the ids are 0,1 and 2,3,4, so every id can key one
         // row in mRecommendationItems.
         int actionIDCounter = 0;
         mGroupCounter = 0;
         // Recommendations with a null Action list are skipped entirely, so they never get a
         // group, a row or a place in Apply. Rec.Key must be unique: Hashtable.Add throws on a
         // duplicate key.
         foreach (Vmomi.Cluster.Recommendation rec in recArr) {
            if (rec.Action != null) {
               // Get all the recommendation info we currently need.
               RecInfo recI = new RecInfo();
               recI.Rec = rec;
               foreach (Vmomi.Cluster.Action act in rec.Action) {
                  // This is for seperating the actions of a recommendation.
                  // Async resolutions are a prime example.
                  ActionInfo aI = new ActionInfo();
                  aI.actionID = actionIDCounter;
                  aI.myAction = act;
                  recI.myActions.Add(aI);
                  actionIDCounter++;
               }
               // Store the recInfo
               mRecommendationInfo.Add(rec.Key, recI);
            }
         }
         // Grouping must run before descendants are found, because FindDescendants reads each
         // recommendation's group and the ancestor tables that grouping fills in.
         GroupRecommendations();
         foreach (RecInfo recI in mRecommendationInfo.Values) {
            FindDescendants(recI);
         }
         DrawRecommendationsToTable();
         // If we have any recommendations we should check the first one
         // indent the second one. And check boolean marks as per the
         // Single select variable.
         if (mRecommendationItems.Count > 0 && SingleSelect == true) {
            // Nothing is checked.
            CheckAll(false);
            // We don't have a recommendation, lets get one from the recInfos.
            RecInfo firstRec = null;
            // Lets find the rec with the highest rating. So we can
            // check it =).
            foreach (RecInfo recI in mRecommendationInfo.Values) {
               // The comparison is strict, so when ratings tie, the first recommendation met in
               // Hashtable order wins.
               if (firstRec == null || firstRec.Rec.Rating < recI.Rec.Rating) {
                  firstRec = recI;
               }
            }
            // Lets get the recommendation item, we don't have a direct
            // reference to it so we need to go in.
            RecommendationItem recItem
               = (RecommendationItem)this.mRecommendationItems[(((ActionInfo)firstRec.myActions[0]).actionID)];
            recItem.CheckCheckbox(true);
            // We should try to find the ancestors, and check those.
            FindAndCheckAction(firstRec, true, false);
         }
         else {
            // In multi-select mode every row starts checked, which keeps each checked item's
            // ancestors checked as well.
            CheckAll(true);
         }

         Update();
      }

      /// <summary>
      /// Groups the recommendations together. A recommendation without a
      /// group starts a new group with its ancestors, and absorbs the
      /// groups that its ancestors already belonged to.
      /// </summary>
      private void GroupRecommendations()
      {
         if (mRecommendationInfo == null) {
            return;
         }
         // The groups formed depend on Hashtable iteration order. A recommendation handled before
         // its ancestors starts a group. An ancestor already grouped is then folded in through
         // prec.Groups when a later descendant becomes a root.
         foreach (RecInfo recI in mRecommendationInfo.Values) {
            ParentGroupInfo prec = new ParentGroupInfo();
            // Ancestors whose group differs from this value are recorded as groups to absorb. For
            // an ungrouped recommendation (-1), that is every ancestor that already has a group.
            prec.ChildGroupNumber = recI.GroupNumber;
            FindAncestors(recI, prec);
            recI.myAncestors = prec.Ancestors;
            if (recI.GroupNumber != -1) {
               // We have already assigned this guy a group number.
               // which means that we need to assert if we have found
               // any unique groups specified in the prerequisite of
               // its child.
               VpxDebug.Assert(prec.Groups.Count == 0, "There has been" +
                               " a problem discerning the recommendation's ancestors. A" +
                               " recommendation has ancestors in different groups.");
            }
            else {
               // This is a root.
               ArrayList members = new ArrayList();
               // prec.Ancestors includes the recommendation itself, so the root joins its own new
               // group here.
               foreach (RecInfo aChildRec in prec.Ancestors.Values) {
                  members.Add(aChildRec);
                  aChildRec.GroupNumber = mGroupCounter;
               }
               // Iterate over all the unique groups that we possess.
               // Move them to the group that we created.
               // And remove the group stored with the index of its
               // group number.
               if (prec.Groups.Count > 0) {
                  // prec.Groups can list one group number several times, once per ancestor found
                  // in it. After the first pass removes that group, the lookup returns null and
                  // later repeats are skipped.
                  foreach (int aGroupNumber in prec.Groups) {
                     ArrayList retrievedGroup = mAllGroups[aGroupNumber] as ArrayList;
                     if (retrievedGroup != null) {
                        foreach (RecInfo recIn in retrievedGroup) {
                           // Ancestors renumbered above may still sit in their old group list.
                           // Skipping them keeps each RecInfo in the new group only once.
                           if (recIn.GroupNumber != mGroupCounter) {
                              members.Add(recIn);
                              recIn.GroupNumber = mGroupCounter;
                           }
                        }
                        mAllGroups.Remove(aGroupNumber);
                     }
                  }
               }
               mAllGroups.Add(mGroupCounter, members);
               mGroupCounter++;
            }
         }
      }

      /// <summary>
      /// Finds the ancestors of a certain recommendation. There is an
      /// assumption that the prerequisite attribute of a recommendation
      /// is accurate to within its document. It is assumed that if rec
      /// A was in rec B's prerequisites that rec A would not have rec B
      /// its prerequisites.
      /// </summary>
      /// <param name="recI">
      /// The recommendation to find all the ancestors for.
      /// </param>
      /// <param name="ancestorContainer">
      /// This holds all ancestors for this recommendation.
      /// </param>
      private void FindAncestors(RecInfo recI,
                                 ParentGroupInfo ancestorContainer)
      {
         // This will initalize by putting this guy into the group.
         if (!ancestorContainer.Ancestors.Contains(recI.Rec.Key)) {
            ancestorContainer.Ancestors.Add(recI.Rec.Key, recI);
         }
         // A group number of -1 is recorded here whenever the child already has a group but this
         // ancestor has none. Lookups of -1 in mAllGroups return null and are skipped.
         if (recI.GroupNumber != ancestorContainer.ChildGroupNumber) {
            // Store the group to absorb it later.
            ancestorContainer.Groups.Add(recI.GroupNumber);
         }
         if (recI.Rec.Prerequisite != null) {
            // Prerequisite keys with no entry in mRecommendationInfo (not in this array, or
            // without actions) are ignored. Recursion has no visited set, so a prerequisite cycle
            // would not terminate. Shared ancestors reached by several paths are walked again each
            // time, but Contains keeps the table free of duplicates.
            foreach (String aParent in recI.Rec.Prerequisite) {
               RecInfo aParentRec = mRecommendationInfo[aParent] as RecInfo;
               // If we didn't make a call due to prerequisites
               // then this would be null.
               if (aParentRec != null) {
                  // Now we collect the parent's ancestors.
                  FindAncestors(aParentRec, ancestorContainer);
               }
            }
         }
      }

      /// <summary>
      /// Just construct all ancestors first. Then determine descendants.
      /// </summary>
      private void FindDescendants(RecInfo recI)
      {
         if (recI.myDescendants == null) {
            recI.myDescendants = new Hashtable();
         }
         ArrayList descendCandidates = (ArrayList) mAllGroups[recI.GroupNumber];
         if (descendCandidates == null) {
            VpxDebug.Assert(false, "I belong to a missing group");
            return;
         }

         foreach (RecInfo recInfo in descendCandidates) {
            String thisKey = recI.Rec.Key;
            String otherKey = recInfo.Rec.Key;
            if (otherKey != thisKey) {
               // They aren't the same rec.
               if (recInfo.myAncestors.Contains(thisKey)) {
                  // A descendant is any other member of the group whose ancestor set holds this
                  // key, so it covers indirect dependants, not only direct children.
                  recI.myDescendants.Add(otherKey, recInfo);
               }
            }
         }
      }

      private void DrawRecommendationsToTable()
      {
         int localYPos = 0;
         // We keep track of the last item because we want to change its top/bottom
         // border width properties to indicate a grouping. Size 1 of top
         // or bottom border indicates a grouping, while a 0 means that it is the
         // end of a grouping or the root of a grouping.
         RecommendationItem previousItem = null;
         // Group by recommendations
         foreach (ArrayList group in mAllGroups.Values)
         {
            // A group boundary is marked by changing the last row of the previous group. The first
            // group has no previous row.
            if (previousItem != null) {
               previousItem.SetTopAndBottomLines(false, true);
            }

            // Order within a group. Rating descending.
            for (int rating = MAXSTAR; rating > 0; rating--) {
               foreach (RecInfo rec in group) {
                  if (rec.Rec.Rating == rating) {
                     // Group together the actions that are part of this recommendation.
                     // Either create a new recommendation item or add it to the currently
                     // existing item.
                     foreach (ActionInfo i in rec.myActions) {
                        Vmomi.Cluster.Action act = i.myAction;
                        RecommendationItem ri = new RecommendationItem(act,
                                                                       rec.Rec.Rating,
                                                                       rec.Rec.ReasonText,
                                                                       rec.Rec.Action.Count > 1,
                                                                       rec);
                        // Tab order follows drawing order: the count before this row is added,
                        // i.e. 0, 1, 2 and so on.
                        ri.TabIndex = this.mRecommendationItems.Count;
                        // Keep these recommendation items by their action id.
                        if (!this.mRecommendationItems.Contains(i.actionID)) {
                           this.mRecommendationItems.Add(i.actionID, ri);
                        }

                        ri.Font = new System.Drawing.Font("Tahoma", 8.25F,
                                                          System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                        ri.Location = new System.Drawing.Point(0, localYPos);
                        ri.Size = new System.Drawing.Size(ClientRectangle.Width, 25);
                        // Rows stack with no gap at their fixed 25-pixel height, so the third row
                        // sits at y = 50.
                        localYPos += ri.Height;
                        // Make sure that the size can be changed by the layout's width
                        // changing.
                        ri.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        this.Controls.Add(ri);
                        previousItem = ri;
                     }
                     // Since recommendations with an explanation use this row.
                     // Displaying this empty box creates bad visual effects.
                     // Happens when recommendations automatically execute.
                     // Check the first action to determine whether we should
                     // show the manual checkbox.
                     if (!SingleSelect)
                     {
                        RecommendationItem recItem
                           = (RecommendationItem)this.mRecommendationItems[(((ActionInfo)rec.myActions[0]).actionID)];
                        recItem.ShowCheckbox(true);
                        recItem.EnableCheckbox(mOverrideModeEnabled);
                     }
                  }
               }
            }
         }
      }

      private void AddHostToSystem(Vmomi.Core.PropertyCollector.FilterSpec filterSpec, Vmomi.HostSystem host)
      {
         if (host != null) {
            Vmomi.Core.PropertyCollector.ObjectSpec objSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            objSpec.Obj = host;
            filterSpec.ObjectSet.Append(objSpec);
         }
      }

      private void GetHostSatisfactionInformation()
      {
         Vmomi.Core.PropertyCollector.FilterSpec fs = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         // The filter spec is built before this null check, but it is discarded if there are no
         // items.
         if (mRecommendationItems == null) {
            return;
         }

         foreach (RecommendationItem rrI in mRecommendationItems.Values)
         {
            // Source, destination, power target and placement host are the hosts whose fairness is
            // queried. Null hosts are left out of the filter by AddHostToSystem.
            if (rrI.ItemAction is Vmomi.Cluster.MigrationAction) {
               Vmomi.HostSystem Source = ((Vmomi.Cluster.MigrationAction)rrI.ItemAction).DrsMigration.Source;
               Vmomi.HostSystem Destination = ((Vmomi.Cluster.MigrationAction)rrI.ItemAction).DrsMigration.Destination;
               AddHostToSystem(fs, Source);
               AddHostToSystem(fs, Destination);
            }
            else if (rrI.ItemAction is Vmomi.Cluster.HostPowerAction) {
               Vmomi.HostSystem hs = (Vmomi.HostSystem)((Vmomi.Cluster.HostPowerAction)rrI.ItemAction).Target;
               AddHostToSystem(fs, hs);
            }
            else if (rrI.ItemAction is Vmomi.Cluster.InitialPlacementAction) {
               Vmomi.HostSystem hs = ((Vmomi.Cluster.InitialPlacementAction)rrI.ItemAction).TargetHost;
               AddHostToSystem(fs, hs);
            }
         }

         Vmomi.Core.PropertyCollector.PropertySpec ps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         ps.Type = typeof(Vmomi.HostSystem);
         ps.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.
                           Summary.QuickStats_.DistributedCpuFairness);
         ps.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.
                           Summary.QuickStats_.DistributedMemoryFairness);

         fs.PropSet.Append(ps);

         Vmomi.Core.PropertyCollector.FilterSpecArray fsa = new Vmomi.Core.PropertyCollector.FilterSpecArray();
         fsa.Append(fs);
         MethodInvocationReturnHandler returnHandler
            = new MethodInvocationReturnHandler(OnRetrieveFairnessFilter);
         // The call is asynchronous; results arrive in OnRetrieveFairnessFilter.
         VpxClient.Common.Globals.Vmomi.ServiceContent.PropertyCollector.RetrieveContents(fsa, returnHandler);
      }

      private void LookupHostAndWriteToRecommendationItem(Hashtable hosts,
                                                          Vmomi.HostSystem host,
                                                          RecommendationItem recItem)
      {
         // Hosts are matched by Suid. A host missing from the results gets no tooltip text.
         RecHostInfo hInfo = (RecHostInfo)hosts[((VirtualInfrastructure.ManagedObject)host).Suid];
         if (hInfo != null) {
            String memText = String.Format(VpxClient.Common.Localization.Resource.GetString("Migration.RecommendationsView.HostMemFairness"),
                                           VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(host),
                                           hInfo.MemFairness.ToString());
            String cpuText = String.Format(VpxClient.Common.Localization.Resource.GetString("Migration.RecommendationsView.HostCPUFairness"),
                                           VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(host),
                                           hInfo.CPUFairness.ToString());
            // The CPU line is added before the memory line. Both show the value as stored, so -1
            // appears when the property was not returned.
            recItem.AddToTooltip(cpuText);
            recItem.AddToTooltip(memText);
         }
      }

      private void LoadHostInformation(Hashtable hosts)
      {
         foreach (RecommendationItem rrI in mRecommendationItems.Values) {
            VpxDebug.Assert(rrI != null, "Error! The recommendation item has no action attached!");
            if (rrI.ItemAction is Vmomi.Cluster.MigrationAction) {
               Vmomi.HostSystem Source
                  = ((Vmomi.Cluster.MigrationAction)rrI.ItemAction).DrsMigration.Source;
               Vmomi.HostSystem Destination
                  = ((Vmomi.Cluster.MigrationAction)rrI.ItemAction).DrsMigration.Destination;
               LookupHostAndWriteToRecommendationItem(hosts, Source, rrI);
               LookupHostAndWriteToRecommendationItem(hosts, Destination, rrI);
            }
            else if (rrI.ItemAction is Vmomi.Cluster.HostPowerAction) {
               Vmomi.HostSystem Source = (Vmomi.HostSystem)rrI.ItemAction.Target;
               LookupHostAndWriteToRecommendationItem(hosts, Source, rrI);
            }
            else if (rrI.ItemAction is Vmomi.Cluster.InitialPlacementAction) {
               Vmomi.HostSystem Source = ((Vmomi.Cluster.InitialPlacementAction)rrI.ItemAction).TargetHost;
               LookupHostAndWriteToRecommendationItem(hosts, Source, rrI);
            }
         }
      }

      private void OnRetrieveFairnessFilter(MethodInvocation method)
      {
         if (method.Error != null) {
            Utils.Log.Trace(method.Error.Message);
            return;
         }
         Vmomi.Core.PropertyCollector.ObjectContentArray oca
            = method.ReturnValue as Vmomi.Core.PropertyCollector.ObjectContentArray;
         if (oca != null) {
            Hashtable hosts = new Hashtable();
            foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in oca) {
               RecHostInfo rhI = new RecHostInfo((Vmomi.HostSystem)oc.Obj);
               // A host listed twice in the results would make Hashtable.Add throw.
               hosts.Add(((Vmomi.HostSystem)oc.Obj).Suid, rhI);
               Vmomi.DynamicPropertyArray props = oc.PropSet;
               foreach (Vmomi.DynamicProperty prop in props) {
                  if (prop.Val != null) {
                     if (prop.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.
                         Summary.QuickStats_.DistributedCpuFairness) {
                        // Fairness values above 100 are clamped to 100, so 130 is shown as 100.
                        // Values at or below 100, including negatives, pass unchanged.
                        if (((int)prop.Val) > 100) {
                           rhI.CPUFairness = 100;
                        }
                        else {
                           rhI.CPUFairness = ((int)prop.Val);
                        }
                     }
                     else if (prop.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.
                              Summary.QuickStats_.DistributedMemoryFairness) {
                        if (((int)prop.Val) > 100) {
                           rhI.MemFairness = 100;
                        }
                        else {
                           rhI.MemFairness = ((int)prop.Val);
                        }
                     }
                  }
               }
            }
            // This runs on whatever items exist when the reply arrives. If they were flushed in
            // the meantime, mRecommendationItems is null.
            LoadHostInformation(hosts);
         }
      }

      /// <summary>
      /// Checks/Unchecks a recommendation and all its possible ancestors.
      /// </summary>
      /// <param name="rec">The recommendation to check or uncheck.</param>
      /// <param name="check">Whether to check or uncheck it.</param>
      /// <param name="userInitiated">Whether the user made this change.</param>
      public void FindAndCheckAction(RecInfo rec,
                                     bool check,
                                     bool userInitiated)
      {
         if (rec != null) {
            // Check all the recommendations on the UI.
            foreach (ActionInfo i in rec.myActions) {
               RecommendationItem ri = (RecommendationItem)this.mRecommendationItems[i.actionID];
               if (ri != null) {
                  ri.CheckCheckbox(check);
               }
            }
            // If we find dependent recommendations we should mark that as well.
            if (check == true) {
               FindAndCheckAncestors(rec.Rec, userInitiated);
            }
            else {
               FindAndUncheckDescendants(rec.Rec, userInitiated);
            }

            // Notify the recommendations view that we checked all actions.
            if (ItemCheckChanged != null) {
               ItemCheckChanged(this, EventArgs.Empty);
            }
         }
      }

      private void FindAndCheckAncestors(Vmomi.Cluster.Recommendation ancestorRec, bool userInitiated)
      {
         bool setChecked = false;
         RecInfo recI = (RecInfo)mRecommendationInfo[ancestorRec.Key];
         if (recI != null) {
            foreach (RecInfo anAncestorRec in recI.myAncestors.Values) {
               // myAncestors contains the recommendation itself, so its key is skipped here.
               if (anAncestorRec.Rec.Key != recI.Rec.Key) {
                  // Check this other recommendation;
                  foreach (ActionInfo i in anAncestorRec.myActions) {
                     RecommendationItem ri = (RecommendationItem)this.mRecommendationItems[i.actionID];
                     if (ri != null) {
                        if (ri.IsChecked() != true)
                        {
                           ri.CheckCheckbox(true);
                           setChecked = true;
                        }
                     }
                  }
               }
            }
            // The dialog appears only for user-made changes, and only when at least one further
            // row actually changed state.
            if (setChecked == true) {
               if (userInitiated == true) {
                  VpxClient.Common.Controls.DialogBox.ShowInfo(
                     "Cluster.Migration.RecommendationTable.DependentRecsSelected", null, true);
               }
            }
         }
      }

      private void FindAndUncheckDescendants(Vmomi.Cluster.Recommendation desRec, bool userInitiated)
      {
         bool setUnChecked = false;
         RecInfo recI = (RecInfo)mRecommendationInfo[desRec.Key];
         if (recI != null) {
            // myDescendants never contains the recommendation itself, so no self check is needed
            // here.
            foreach (RecInfo aChildRec in recI.myDescendants.Values) {
               // Uncheck this other recommendation;
               foreach (ActionInfo i in aChildRec.myActions) {
                  RecommendationItem ri = (RecommendationItem)this.mRecommendationItems[i.actionID];
                  if (ri != null) {
                     if (ri.IsChecked() == true) {
                        ri.CheckCheckbox(false);
                        setUnChecked = true;
                     }
                  }
               }
            }
            if (setUnChecked == true) {
               if (userInitiated == true) {
                  VpxClient.Common.Controls.DialogBox.ShowInfo(
                     "Cluster.Migration.RecommendationTable.DependentRecsUnselected", null, true);
               }
            }
         }
      }

      public int ReturnClientRectangleWidth()
      {
         return this.ClientRectangle.Width;
      }

      public void EnableOverrideMode(bool overrideModeEnabled)
      {
         this.mOverrideModeEnabled = overrideModeEnabled;
         if (mRecommendationItems != null) {
            foreach (RecommendationItem ri in mRecommendationItems.Values) {
               ri.EnableCheckbox(overrideModeEnabled);
            }
         }
         // Leaving override mode restores the default of everything checked and notifies
         // listeners, whatever the user had selected.
         if (this.mOverrideModeEnabled == false) {
            CheckAll(true);
            if (this.ItemCheckChanged != null) {
               ItemCheckChanged(this, EventArgs.Empty);
            }
         }
      }

      public void CheckAll(bool checkAll)
      {
         if (mRecommendationItems != null) {
            foreach (RecommendationItem i in mRecommendationItems.Values) {
               // Is this item checked?
               i.CheckCheckbox(checkAll);
            }
         }
      }

      public bool IsAnyRecommendationChecked()
      {
         bool atleastOneChecked = false;
         // This assumes the table has been filled: mRecommendationInfo and the row of each first
         // action must exist.
         foreach (RecInfo recI in mRecommendationInfo.Values) {
            // Check to see if we need to Apply this recommendation.
            RecommendationItem ri
               = (RecommendationItem)mRecommendationItems[((ActionInfo)recI.myActions[0]).actionID];
            if (ri.IsChecked() == true) {
               atleastOneChecked = true;
               break;
            }
         }
         return atleastOneChecked;
      }

      public void ApplyCheckedRecommendations()
      {
         if (mRecommendationInfo == null) {
            return;
         }
         // A checked recommendation is applied only if no checked descendant exists. Checked
         // ancestors of a checked descendant are never applied here directly.
         foreach (RecInfo recI in mRecommendationInfo.Values) {
            // Check to see if we need to Apply this recommendation.
            RecommendationItem ri
               = (RecommendationItem)mRecommendationItems[((ActionInfo)recI.myActions[0]).actionID];
            if (ri.IsChecked() == true) {
               // Okay we are allowing an apply call on this one.
               Vmomi.ClusterComputeResource cluster = FindApplicableCluster(recI);
               if (cluster != null && IsLeafRecommendation(recI) == true)
               {
                  VpxClient.Common.UiCommands.Cluster.ApplyRecommendation(cluster,
                                                                          recI.Rec);
               }
            }
         }
      }

      private static Vmomi.ClusterComputeResource FindApplicableCluster(RecInfo recI)
      {
         // A recommendation targeted at a cluster uses that cluster. Otherwise the first action's
         // target decides, through the host or VM owning it.
         if (recI.Rec.Target is Vmomi.ClusterComputeResource) {
             return (Vmomi.ClusterComputeResource)recI.Rec.Target;
         }
         
         VirtualInfrastructure.ManagedObject target = recI.Rec.Action[0].Target;
         if (target is Vmomi.HostSystem)
             return VpxClient.Common.Util.Helper.GetClusterFor(target as Vmomi.HostSystem);
         
         if (target is Vmomi.VirtualMachine)
             return VpxClient.Common.Util.Helper.GetClusterFor(target as Vmomi.VirtualMachine);
         
         VpxDebug.Assert(false, "Tried to apply a recommendation with a target" +
                         " that was not a host or a virtual machine");
         return null;
      }

      public void ApplyCheckedRecommendations(Vmomi.ClusterComputeResource cluster)
      {
         if (mRecommendationInfo == null) {
            return;
         }
         foreach (RecInfo recI in mRecommendationInfo.Values) {
            // Check to see if we need to Apply this recommendation.
            RecommendationItem ri
               = (RecommendationItem)mRecommendationItems[((ActionInfo)recI.myActions[0]).actionID];
            if (ri.IsChecked() == true) {
               // Okay we are allowing an apply call on this one.
               if (IsLeafRecommendation(recI) == true) {
                  VpxClient.Common.UiCommands.Cluster.ApplyRecommendation(cluster, recI.Rec);
               }
            }
         }
         // Unlike the parameterless overload, this one flushes the table after applying. It is
         // empty until FillRecommendationTable is called again.
         FlushRecommendations();
      }

      /// <summary>
      /// This function finds out whether or not a recommendation is a leaf
      /// recommendation in all the checked recommendations.
      /// </summary>
      /// <param name="recI">Recommendation Info that is being tested</param>
      /// <returns>True if none of its descendants is checked.</returns>
      private bool IsLeafRecommendation(RecInfo recI)
      {
         // If we have descendants
         if (recI.myDescendants != null && recI.myDescendants.Count > 0) {
            // If one of our descendants is checked then we really aren't
            // a leaf recommendation.
            foreach (RecInfo desRecI in recI.myDescendants.Values) {
               // This reference check never fails, since myDescendants excludes the recommendation
               // itself.
               if (desRecI != recI) {
                  RecommendationItem ri
                     = (RecommendationItem)mRecommendationItems[((ActionInfo)desRecI.myActions[0]).actionID];
                  if (ri.IsChecked() == true) {
                     return false;
                  }
               }
            }
         }
         return true;
      }


      private void InitializeComponent()
      {
         this.SuspendLayout();
         //
         // RecommendationTable
         //
         this.AutoScroll = true;
         this.BackColor = System.Drawing.Color.White;
         this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.MinimumSize = new System.Drawing.Size(583, 100);
         this.Name = "RecommendationTable";
         this.Size = new System.Drawing.Size(583, 100);
         this.ResumeLayout(false);
      }
   }
}
