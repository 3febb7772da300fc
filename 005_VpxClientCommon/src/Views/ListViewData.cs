namespace VpxClientCommon
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VirtualInfrastructure;
   using VmomiSupport;
   using static Vmomi.Core.PropertyCollector;
   using VpxClientCommon.Localization;
   using VpxClientCommon.Util;

   /// <summary>
   /// A list of the managed objects of its ListedTypes found from its managed object. Setting the
   /// managed object makes a property filter: from the object, TraversalSpecs lead to the objects
   /// (by default down the inventory's containment) and PropertySpecs name the properties read
   /// (by default the name of each listed type). An object entering the filter becomes a row
   /// (AddItem, then AddSubItems with its change set), a change of its properties updates the row
   /// (UpdateItem) and an object leaving it takes its row away (RemoveItem). Objects of other
   /// types that the traversal passes through are not listed.
   /// A list that ListsDataObjectArray shows the elements of an array property of its object
   /// instead: each element is one row (AddItem(element, null)), found again by its GetItemID.
   /// Task and event lists read such an array, the latest page, from a history collector they
   /// make with CreateHistoryCollector for the entries of their object, or of their object and
   /// the objects below it (TaskRecursionOption, EventRecursionOption).
   /// </summary>
   public class ListViewData : ListViewEx
   {
      #region Fields

      /// <summary>The object whose contents the list shows.</summary>
      protected ManagedObject m_managedObject;

      /// <summary>The row of each listed object, keyed by the object.</summary>
      protected Hashtable m_dictionary = new Hashtable();

      /// <summary>
      /// Set when the entries the list asks for changed (its object, or whose entries it shows):
      /// the history collector is then made anew.
      /// </summary>
      protected bool m_hierarchyChanged = true;

      /// <summary>
      /// The number of newest entries the history collector's page holds; 0 while none was
      /// chosen (the user's page size is taken), -1 for no limit.
      /// </summary>
      protected int m_pageSize;

      /// <summary>The name of the view the list shows its rows for, as "schedule"; null for none.</summary>
      protected string m_view;

      /// <summary>The history collector whose latest page the list shows, or null.</summary>
      protected Vmomi.HistoryCollector mHistoryCollector;

      /// <summary>The list's columns as ColumnHeaderEx (its ColumnsEx).</summary>
      protected EvteTo.CustomControls.ColumnHeaderCollection m_columns;

      /// <summary>
      /// Properties the lists read that the retrieve of the rows in view leaves out, because they
      /// reach the list another way (as a host's name through a list's secondary traversal).
      /// </summary>
      protected static readonly ArrayList PropsPollingIsUnnecessaryFor = new ArrayList();

      private Type[]          mListedTypes = new Type[0];
      private Service         mVIService;
      private Filter          mFilter;
      private ObjectSpec      mObjectSpec;
      private UpdatesHandler  mUpdatesHandler;
      private bool            mRequestsPartialUpdates;
      private bool            mCanHaveCustomColumns;
      private bool            mListsDataObjectArray;
      private string          mPath = string.Empty;
      private UpdatesHandler  mRawUpdatesListeners;
      private Vmomi.TaskFilterSpec.RecursionOption mRecursion = Vmomi.TaskFilterSpec.RecursionOption.all;
      private ArrayList       mSecondaryTypes = new ArrayList();
      private bool            mRetrievesContents;
      private bool            mModifyingList;
      private bool            mPopulatingList;
      private bool            mFiltering;
      private int             mFirstInViewIndex = -1;
      private int             mLastInViewIndex = -1;

      #endregion

      #region Constructor

      public ListViewData()
      {
         mUpdatesHandler = new UpdatesHandler(OnFilterUpdate);
         m_columns = ColumnsEx;
      }

      #endregion

      #region Properties

      /// <summary>The types of managed objects the list shows.</summary>
      [Browsable(false)]
      public Type[] ListedTypes
      {
         get { return mListedTypes; }
         set { mListedTypes = value ?? new Type[0]; }
      }

      /// <summary>
      /// The service the list reads from; when none is set here, the service of the view the
      /// list is in.
      /// </summary>
      [Browsable(false)]
      public Service VIService
      {
         get
         {
            if (mVIService != null)
            {
               return mVIService;
            }
            for (Control c = Parent; c != null; c = c.Parent)
            {
               ViewData view = c as ViewData;
               if (view != null && view.VIService != null)
               {
                  return view.VIService;
               }
            }
            return null;
         }
         set { mVIService = value; }
      }

      /// <summary>The object whose contents the list shows, or null.</summary>
      [Browsable(false)]
      public ManagedObject ManagedObject
      {
         get { return m_managedObject; }
      }

      /// <summary>The inventory type of the managed object.</summary>
      [Browsable(false)]
      public Inventory.Types ManagedOwnerType
      {
         get
         {
            Service service = VIService;
            return Inventory.GetType(m_managedObject, service == null ? null : service.Inventory);
         }
      }

      /// <summary>Whether the filter sends the changes inside a property rather than the whole value.</summary>
      [Browsable(false)]
      public bool RequestsPartialUpdates
      {
         get { return mRequestsPartialUpdates; }
         set { mRequestsPartialUpdates = value; }
      }

      /// <summary>Whether the user can add columns of custom attributes.</summary>
      [Browsable(false)]
      public bool CanHaveCustomColumns
      {
         get { return mCanHaveCustomColumns; }
         set { mCanHaveCustomColumns = value; }
      }

      /// <summary>
      /// Whether each row is an element of an array property of the list's object (a data
      /// object) rather than a managed object found from it.
      /// </summary>
      [Browsable(false)]
      public bool ListsDataObjectArray
      {
         get { return mListsDataObjectArray; }
         set { mListsDataObjectArray = value; }
      }

      /// <summary>The path the list's owner gives the list; kept for the owner to read back.</summary>
      public string Path
      {
         get { return mPath; }
         set { mPath = value ?? string.Empty; }
      }

      /// <summary>
      /// Listeners that hear the updates of the list's filter as they come, before the list
      /// applies them to its rows; null for none.
      /// </summary>
      [Browsable(false)]
      public UpdatesHandler RawUpdatesListeners
      {
         get { return mRawUpdatesListeners; }
         set { mRawUpdatesListeners = value; }
      }

      /// <summary>
      /// Whose tasks the list's history collector reads: the object's own (self), or also those
      /// of the objects below it (all, the default). A change makes the collector anew.
      /// </summary>
      [Browsable(false)]
      public Vmomi.TaskFilterSpec.RecursionOption TaskRecursionOption
      {
         get { return mRecursion; }
         set
         {
            if (mRecursion != value)
            {
               mRecursion = value;
               m_hierarchyChanged = true;
            }
         }
      }

      /// <summary>Whose events the list's history collector reads; the same choice as TaskRecursionOption.</summary>
      [Browsable(false)]
      public Vmomi.Event.EventFilterSpec.RecursionOption EventRecursionOption
      {
         get
         {
            return (Vmomi.Event.EventFilterSpec.RecursionOption)Enum.Parse(
               typeof(Vmomi.Event.EventFilterSpec.RecursionOption), mRecursion.ToString());
         }
         set
         {
            TaskRecursionOption = (Vmomi.TaskFilterSpec.RecursionOption)Enum.Parse(
               typeof(Vmomi.TaskFilterSpec.RecursionOption), value.ToString());
         }
      }

      /// <summary>Whether the list can also show what happened below its object; lists that can say so.</summary>
      [Browsable(false)]
      public virtual bool CanFilterHierarchy
      {
         get { return false; }
      }

      /// <summary>
      /// Set while the properties of the rows in view are being retrieved (InitInViewItemsIndices)
      /// until the list has applied them; the list's OnRetrieveContents clears it.
      /// </summary>
      protected bool ModifyingList
      {
         get { return mModifyingList; }
         set { mModifyingList = value; }
      }

      /// <summary>
      /// Set by InitRetrieveContents until the first update has filled the list; the list then
      /// builds its in-view indices (InitInViewItemsIndices) and clears it.
      /// </summary>
      protected bool PopulatingList
      {
         get { return mPopulatingList; }
         set { mPopulatingList = value; }
      }

      /// <summary>
      /// True while the filter bar takes rows out of the list and puts them back: a row leaving
      /// the list then is only hidden, not gone.
      /// </summary>
      [Browsable(false)]
      public bool Filtering
      {
         get { return mFiltering; }
         internal set { mFiltering = value; }
      }

      /// <summary>The object spec of the list's filter: its object and the traversal from it.</summary>
      protected ObjectSpec ObjectSpec
      {
         get { return mObjectSpec; }
      }

      /// <summary>
      /// How the listed objects are reached from the managed object: by default every step of the
      /// inventory's containment (folder children, a datacenter's folders, datastores and
      /// networks, a compute resource's hosts and root pool, a pool's pools and machines).
      /// </summary>
      protected virtual SelectionSpecArray TraversalSpecs
      {
         get
         {
            SelectionSpecArray specs = new SelectionSpecArray();
            specs.Append(Step("folderChildren", typeof(Vmomi.Folder), MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity));
            specs.Append(Step("datacenterHosts", typeof(Vmomi.Datacenter), MetaTypes.Vmomi.Datacenter.PropertyPath.HostFolder));
            specs.Append(Step("datacenterVms", typeof(Vmomi.Datacenter), MetaTypes.Vmomi.Datacenter.PropertyPath.VmFolder));
            specs.Append(Step("datacenterDatastores", typeof(Vmomi.Datacenter), MetaTypes.Vmomi.Datacenter.PropertyPath.Datastore));
            specs.Append(Step("datacenterNetworks", typeof(Vmomi.Datacenter), MetaTypes.Vmomi.Datacenter.PropertyPath.Network));
            specs.Append(Step("computeResourceHosts", typeof(Vmomi.ComputeResource), MetaTypes.Vmomi.ComputeResource.PropertyPath.Host));
            specs.Append(Step("computeResourcePool", typeof(Vmomi.ComputeResource), MetaTypes.Vmomi.ComputeResource.PropertyPath.ResourcePool));
            specs.Append(Step("poolPools", typeof(Vmomi.ResourcePool), MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_));
            specs.Append(Step("poolVms", typeof(Vmomi.ResourcePool), MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm));
            return specs;
         }
      }

      /// <summary>One containment step that goes on with every step, by name.</summary>
      private static TraversalSpec Step(string name, Type type, PropertyPath path)
      {
         TraversalSpec ts = TraversalSpec.NewInstance();
         ts.Name = name;
         ts.Type = type;
         ts.Path = path;
         foreach (string next in new string[] { "folderChildren", "datacenterHosts", "datacenterVms",
                                                "datacenterDatastores", "datacenterNetworks",
                                                "computeResourceHosts", "computeResourcePool",
                                                "poolPools", "poolVms" })
         {
            SelectionSpec ss = SelectionSpec.NewInstance();
            ss.Name = next;
            ts.SelectSet.Append(ss);
         }
         return ts;
      }

      /// <summary>The properties read: by default the name of each listed type.</summary>
      protected virtual PropertySpecArray PropertySpecs
      {
         get
         {
            PropertySpecArray specs = new PropertySpecArray();
            foreach (Type type in mListedTypes)
            {
               PropertySpec spec = PropertySpec.NewInstance();
               spec.Type = type;
               spec.PathSet.Append(MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name);
               specs.Append(spec);
            }
            return specs;
         }
      }

      /// <summary>
      /// A step the filter also takes from each object the traversal reaches (as from a machine to
      /// its host), so that the objects it leads to, of a type the PropertySpecs ask about, bring
      /// their properties too. They are no rows of their own: they reach AddItem as they enter or
      /// change, and the list uses them for the rows (AddItem returns null for them). None by
      /// default.
      /// </summary>
      protected virtual TraversalSpec SecondaryTraversalSpec
      {
         get { return null; }
      }

      #endregion

      #region Managed object

      /// <summary>
      /// Shows the contents of mo: the filter, the history collector and the rows of the previous
      /// object go, and the rows of mo arrive (AddItems). Null leaves the list empty.
      /// </summary>
      public virtual void SetManagedObject(ManagedObject mo)
      {
         RemoveFilter();
         DestroyHistoryCollector();
         RemoveItems(true);
         m_dictionary.Clear();
         mRetrievesContents = false;
         mPopulatingList = false;
         mModifyingList = false;
         m_managedObject = mo;
         if (mo != null)
         {
            AddItems();
         }
      }

      /// <summary>Fills the list again for its managed object.</summary>
      public override void AddItems()
      {
         if (m_managedObject != null)
         {
            AddItems(m_managedObject);
         }
      }

      /// <summary>Makes the filter that brings the rows of mo.</summary>
      public virtual void AddItems(ManagedObject mo)
      {
         Service service = VIService;
         if (service == null || service.UpdatesManager == null || mo == null)
         {
            return;
         }
         // The traversal is asked for even when the rows are the elements of an array: lists
         // reset what they keep for their object there.
         SelectionSpecArray traversal = TraversalSpecs;
         CreateListFilter(service, mo, mListsDataObjectArray ? null : traversal);
      }

      /// <summary>
      /// Makes the list's filter: from mo through the traversal (with the secondary traversal
      /// joined to it), or on mo itself when there is no traversal; the properties are the
      /// PropertySpecs, sent whole or, with RequestsPartialUpdates, as the changes inside them.
      /// </summary>
      private void CreateListFilter(Service service, ManagedObject mo, SelectionSpecArray traversal)
      {
         RemoveFilter();

         mObjectSpec = ObjectSpec.NewInstance();
         mObjectSpec.Obj = mo;
         TraversalSpec secondary = null;
         if (traversal == null)
         {
            // The rows come from the object's own properties.
            mObjectSpec.Skip = false;
         }
         else
         {
            mObjectSpec.Skip = true;
            secondary = SecondaryTraversalSpec;
            if (secondary != null)
            {
               JoinSecondaryTraversal(traversal, secondary, new ArrayList());
               traversal.Append(secondary);
            }
            mObjectSpec.SelectSet = traversal;
         }

         FilterSpec spec = FilterSpec.NewInstance();
         spec.ObjectSet.Append(mObjectSpec);
         spec.PropSet = PropertySpecs;

         // The objects the secondary traversal leads to are those of the types asked about that
         // are not listed.
         mSecondaryTypes.Clear();
         if (secondary != null)
         {
            foreach (PropertySpec propSpec in spec.PropSet)
            {
               if (propSpec.Type != null && !IsListedType(propSpec.Type))
               {
                  mSecondaryTypes.Add(propSpec.Type);
               }
            }
         }
         mFilter = service.UpdatesManager.CreateFilter(spec, mRequestsPartialUpdates, mUpdatesHandler);
      }

      /// <summary>
      /// Adds the secondary step to the select set of every traversal spec below specs, so that it
      /// is taken from each object the traversal reaches.
      /// </summary>
      private static void JoinSecondaryTraversal(SelectionSpecArray specs, TraversalSpec secondary, ArrayList joined)
      {
         foreach (SelectionSpec s in specs)
         {
            TraversalSpec ts = s as TraversalSpec;
            if (ts == null || ts == secondary || joined.Contains(ts))
            {
               continue;
            }
            joined.Add(ts);
            JoinSecondaryTraversal(ts.SelectSet, secondary, joined);
            ts.SelectSet.Append(secondary);
         }
      }

      /// <summary>Empties the list and fills it again from a new filter.</summary>
      public override void ResetItems()
      {
         RemoveFilter();
         m_dictionary.Clear();
         base.ResetItems();
      }

      /// <summary>Empties the list and fills it again.</summary>
      public override void DoRefresh()
      {
         ResetItems();
         base.DoRefresh();
      }

      private void RemoveFilter()
      {
         if (mFilter != null)
         {
            Service service = VIService;
            if (service != null && service.UpdatesManager != null)
            {
               service.UpdatesManager.Remove(mFilter);
            }
            mFilter = null;
         }
      }

      /// <summary>
      /// Makes the history collector of the tasks (manager is the task manager, filterSpec a
      /// TaskFilterSpec) or of the events (the event manager and an EventFilterSpec) the filter
      /// selects, gives it the list's page size and shows its latest page.
      /// </summary>
      protected void CreateHistoryCollector(ManagedObject manager, VirtualInfrastructure.DataObject filterSpec)
      {
         DestroyHistoryCollector();
         m_hierarchyChanged = false;
         Loading = true;

         Vmomi.TaskManager taskManager = manager as Vmomi.TaskManager;
         if (taskManager != null)
         {
            mHistoryCollector = taskManager.CreateCollector((Vmomi.TaskFilterSpec)filterSpec);
         }
         else
         {
            mHistoryCollector = ((Vmomi.Event.EventManager)manager).CreateCollector((Vmomi.Event.EventFilterSpec)filterSpec);
         }

         if (m_pageSize == 0)
         {
            m_pageSize = Helper.GetTasksEventsPageSize();
         }
         if (m_pageSize > 0)
         {
            mHistoryCollector.SetLatestPageSize(m_pageSize);
         }
         AddItems(mHistoryCollector);
      }

      /// <summary>Removes the list's filter and its history collector, if it has one.</summary>
      protected void DestroyHistoryCollector()
      {
         if (mHistoryCollector == null)
         {
            return;
         }
         RemoveFilter();
         // The collector is dropped whether or not the server still knows it.
         mHistoryCollector.Remove(null);
         mHistoryCollector = null;
      }

      /// <summary>
      /// The status bar text that says whose entries the list shows: those of its object, or
      /// also those of the objects below it. Empty while the list shows no entity.
      /// </summary>
      public string GetListHierarchyStatusInfo()
      {
         Vmomi.ManagedEntity entity = m_managedObject as Vmomi.ManagedEntity;
         if (entity == null)
         {
            return string.Empty;
         }
         string key = CanFilterHierarchy && mRecursion != Vmomi.TaskFilterSpec.RecursionOption.self
            ? "ListViewData_HierarchyAll" : "ListViewData_HierarchySelf";
         return string.Format(Resource.GetString(key), entity.GetName());
      }

      /// <summary>Whether objects of type are of one of the listed types.</summary>
      private bool IsListedType(Type type)
      {
         foreach (Type listed in mListedTypes)
         {
            if (listed.IsAssignableFrom(type))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Whether obj was reached through the secondary traversal: not listed, but of a type the
      /// list asks about.
      /// </summary>
      private bool IsSecondary(object obj)
      {
         if (mSecondaryTypes.Count == 0 || IsListed(obj))
         {
            return false;
         }
         foreach (Type type in mSecondaryTypes)
         {
            if (type.IsInstanceOfType(obj))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>Whether obj is of one of the listed types.</summary>
      protected bool IsListed(object obj)
      {
         foreach (Type type in mListedTypes)
         {
            if (type.IsInstanceOfType(obj))
            {
               return true;
            }
         }
         return false;
      }

      #endregion

      #region Loading the rows in view

      /// <summary>
      /// Prepares the list to load through its container filter (CreateContainerViewFilter): the
      /// first update populates the list (PopulatingList), after which the list retrieves the
      /// properties of the rows in view (InitInViewItemsIndices).
      /// </summary>
      protected void InitRetrieveContents()
      {
         mRetrievesContents = true;
         mPopulatingList = true;
         mModifyingList = false;
         mFirstInViewIndex = -1;
         mLastInViewIndex = -1;
         Loading = true;
      }

      /// <summary>
      /// Makes the filter over the contents of the list's object: the objects its traversal
      /// reaches (and, from each, those of the secondary traversal), or the object itself when
      /// the traversal has no step. Its updates arrive in OnUpdate.
      /// </summary>
      protected void CreateContainerViewFilter()
      {
         Service service = VIService;
         if (service == null || service.UpdatesManager == null || m_managedObject == null)
         {
            return;
         }
         SelectionSpecArray traversal = TraversalSpecs;
         bool ownProperties = mListsDataObjectArray || traversal == null || traversal.Count == 0;
         CreateListFilter(service, m_managedObject, ownProperties ? null : traversal);
      }

      /// <summary>
      /// Notes which rows are in view and, for a list loading through its container filter,
      /// retrieves their properties (those of the PropertySpecs the PropsPollingIsUnnecessaryFor
      /// does not name); the result arrives in OnRetrieveContents.
      /// </summary>
      protected void InitInViewItemsIndices()
      {
         mFirstInViewIndex = -1;
         mLastInViewIndex = -1;
         if (Items.Count == 0)
         {
            return;
         }
         ListViewItem top = TopItem;
         mFirstInViewIndex = top == null ? 0 : top.Index;
         int rowHeight = Math.Max(1, Items[mFirstInViewIndex].Bounds.Height);
         int rows = Math.Max(1, (ClientSize.Height + rowHeight - 1) / rowHeight);
         mLastInViewIndex = Math.Min(Items.Count - 1, mFirstInViewIndex + rows - 1);

         if (mRetrievesContents)
         {
            RetrieveInViewContents();
         }
      }

      /// <summary>Retrieves the properties of the rows in view at once.</summary>
      private void RetrieveInViewContents()
      {
         Service service = VIService;
         if (service == null || service.UpdatesManager == null || mFirstInViewIndex < 0)
         {
            return;
         }

         FilterSpec spec = FilterSpec.NewInstance();
         for (int i = mFirstInViewIndex; i <= mLastInViewIndex; i++)
         {
            ManagedObject mo = GetItemTag(Items[i]) as ManagedObject;
            if (mo != null)
            {
               ObjectSpec objSpec = ObjectSpec.NewInstance();
               objSpec.Obj = mo;
               objSpec.Skip = false;
               spec.ObjectSet.Append(objSpec);
            }
         }
         foreach (PropertySpec propSpec in PropertySpecs)
         {
            PropertySpec polled = PropertySpec.NewInstance();
            polled.Type = propSpec.Type;
            foreach (PropertyPath path in propSpec.PathSet)
            {
               if (!PropsPollingIsUnnecessaryFor.Contains(path))
               {
                  polled.PathSet.Append(path);
               }
            }
            if (polled.PathSet.Count > 0)
            {
               spec.PropSet.Append(polled);
            }
         }
         if (spec.ObjectSet.Count == 0 || spec.PropSet.Count == 0)
         {
            return;
         }

         FilterSpecArray specs = new FilterSpecArray();
         specs.Append(spec);
         mModifyingList = true;
         service.UpdatesManager.PropertyCollector.RetrieveContents(
            specs, new MethodInvocationReturnHandler(OnRetrieveContentsReturned));
      }

      private void OnRetrieveContentsReturned(MethodInvocation method)
      {
         if (IsDisposed)
         {
            return;
         }
         OnRetrieveContents(method);
      }

      /// <summary>
      /// The properties of the rows in view arrived (method.ReturnValue is an
      /// ObjectContentArray): lists apply them to their rows, then call this, which ends the
      /// loading.
      /// </summary>
      protected virtual void OnRetrieveContents(MethodInvocation method)
      {
         mModifyingList = false;
         Loading = false;
         Invalidate();
      }

      #endregion

      #region Updates

      private void OnFilterUpdate(FilterUpdateArray fUpdates)
      {
         if (IsDisposed)
         {
            return;
         }
         UpdatesHandler listeners = mRawUpdatesListeners;
         if (listeners != null)
         {
            listeners(fUpdates);
         }
         OnUpdate(fUpdates);
      }

      /// <summary>
      /// Listed objects entering the filter get a row, changes update their row, and objects
      /// leaving it lose their row. The list stops showing that it is loading.
      /// </summary>
      protected virtual void OnUpdate(FilterUpdateArray fUpdates)
      {
         BeginUpdate();
         try
         {
            foreach (FilterUpdate fUpdate in fUpdates)
            {
               foreach (ObjectUpdate oUpdate in fUpdate.ObjectSet)
               {
                  if (mListsDataObjectArray)
                  {
                     OnDataObjectArrayUpdate(oUpdate);
                     continue;
                  }
                  ManagedObject mo = oUpdate.Obj;
                  switch (oUpdate.Kind_)
                  {
                     case ObjectUpdate.Kind.enter:
                        if ((IsListed(mo) || IsSecondary(mo)) && !m_dictionary.Contains(mo))
                        {
                           AddItem(mo, oUpdate.ChangeSet);
                        }
                        break;

                     case ObjectUpdate.Kind.modify:
                        ListViewItem item = m_dictionary[mo] as ListViewItem;
                        if (item != null)
                        {
                           UpdateItem(item, oUpdate.ChangeSet);
                        }
                        else if (IsSecondary(mo))
                        {
                           // An object of the secondary traversal has no row: the list takes its
                           // new values as it took the first ones.
                           AddItem(mo, oUpdate.ChangeSet);
                        }
                        break;

                     case ObjectUpdate.Kind.leave:
                        if (m_dictionary.Contains(mo))
                        {
                           RemoveItem(mo);
                        }
                        break;
                  }
               }
            }
         }
         finally
         {
            EndUpdate();
         }
         Loading = false;
      }

      /// <summary>
      /// The rows of a list of array elements follow the object's changes: a whole array makes
      /// a row for each new element, updates the rows of the elements it still holds and takes
      /// away the others; a change of one element (array["key"]) adds, removes or updates its
      /// row (a change for an element without a row reaches UpdateItem with no row). The object
      /// leaving the filter takes every row away.
      /// </summary>
      private void OnDataObjectArrayUpdate(ObjectUpdate oUpdate)
      {
         if (oUpdate.Kind_ == ObjectUpdate.Kind.leave)
         {
            RemoveItems(true);
            return;
         }
         foreach (Change change in oUpdate.ChangeSet)
         {
            PropertyPath top = change.Name == null ? null : change.Name.Top;
            string key = top == null ? null : top.GetArrayKeyAt(top.Super);
            if (key == null)
            {
               OnArrayAssigned(change);
               continue;
            }
            ListViewItem item = FindElementItem(key);
            if (change.Op_ == Change.Op.add && item == null)
            {
               AddItem(change.Val, null);
            }
            else if (change.Op_ == Change.Op.remove || change.Op_ == Change.Op.indirectRemove)
            {
               if (item != null)
               {
                  RemoveItem(item, true);
               }
            }
            else
            {
               UpdateItem(item, change);
            }
         }
      }

      /// <summary>A whole array: one row for each element, none for the elements it lost.</summary>
      private void OnArrayAssigned(Change change)
      {
         IEnumerable elements = change.Val as IEnumerable;
         if (elements == null || change.Val is string)
         {
            return;
         }
         Hashtable kept = new Hashtable();
         foreach (object element in elements)
         {
            if (element == null)
            {
               continue;
            }
            string key = KeyOf(GetItemID(element));
            kept[key] = element;
            ListViewItem item = FindElementItem(key);
            if (item == null)
            {
               AddItem(element, null);
            }
            else
            {
               Change elementChange = new Change();
               elementChange.Name = PropertyPath.ForArrayMember(change.Name, key, null);
               elementChange.Op_ = Change.Op.assign;
               elementChange.Val = element;
               UpdateItem(item, elementChange);
            }
         }
         ArrayList gone = new ArrayList();
         foreach (ListViewItem item in Items)
         {
            ItemInfo info = item.Tag as ItemInfo;
            if (info != null && !kept.Contains(KeyOf(info.ID)))
            {
               gone.Add(item);
            }
         }
         foreach (ListViewItem item in gone)
         {
            RemoveItem(item, true);
         }
      }

      /// <summary>The row of the element whose id reads key, or null.</summary>
      private ListViewItem FindElementItem(string key)
      {
         foreach (ListViewItem item in Items)
         {
            ItemInfo info = item.Tag as ItemInfo;
            if (info != null && KeyOf(info.ID) == key)
            {
               return item;
            }
         }
         return null;
      }

      private static string KeyOf(object id)
      {
         return id == null ? string.Empty : id.ToString();
      }

      /// <summary>Applies each change of a change set to the row.</summary>
      protected virtual void UpdateItem(ListViewItem item, ChangeArray changeSet)
      {
         if (changeSet == null)
         {
            return;
         }
         foreach (Change change in changeSet)
         {
            UpdateItem(item, change);
         }
      }

      /// <summary>Applies one change to the row; lists with columns for it override this.</summary>
      protected virtual void UpdateItem(ListViewItem item, Change change)
      {
      }

      #endregion

      #region Rows

      /// <summary>
      /// Adds the row of a listed object and remembers it; a list that caches its rows for the
      /// filter bar (CacheFilteredItems) keeps it in the cache too.
      /// </summary>
      public override ListViewItem AddItem(object tag, object obj)
      {
         ListViewItem item = base.AddItem(tag, obj);
         if (item != null && tag != null)
         {
            m_dictionary[tag] = item;
         }
         if (item != null && CacheFilteredItems)
         {
            DoAddCachedItem(item);
         }
         return item;
      }

      /// <summary>A managed object's row is known by the object's id (its Suid).</summary>
      public override object GetItemID(object tag)
      {
         ManagedObject mo = tag as ManagedObject;
         return mo != null ? mo.Suid : base.GetItemID(tag);
      }

      /// <summary>The row with the id kept in the list's cache, or null.</summary>
      protected ListViewItem GetCachedItem(object id)
      {
         if (id == null)
         {
            return null;
         }
         foreach (ListViewItem item in CachedItems)
         {
            ItemInfo info = item.Tag as ItemInfo;
            if (info != null && id.Equals(info.ID))
            {
               return item;
            }
         }
         return null;
      }

      /// <summary>
      /// Writes a row that changed into the list's cache, in the place of the cached row with its
      /// id; a list without a cache keeps none.
      /// </summary>
      protected void UpdateCachedItem(ListViewItem item)
      {
         if (item == null || !CacheFilteredItems)
         {
            return;
         }
         ItemInfo info = item.Tag as ItemInfo;
         object id = info == null ? null : info.ID;
         IList<ListViewItem> cache = CachedItems;
         for (int i = 0; i < cache.Count; i++)
         {
            ItemInfo cachedInfo = cache[i].Tag as ItemInfo;
            if (cache[i] == item || (id != null && cachedInfo != null && id.Equals(cachedInfo.ID)))
            {
               cache[i] = item;
               return;
            }
         }
         cache.Add(item);
      }

      /// <summary>
      /// Shows the image of an overall status in a cell: green, yellow, red and gray are the
      /// images 0 to 3 of the column.
      /// </summary>
      protected void UpdateStatusSubitem(ListViewItem item, int subitemIndex, Vmomi.ManagedEntity.Status status)
      {
         ObjectEx obj = GetObject(item.SubItems[subitemIndex]);
         if (obj == null)
         {
            return;
         }
         int index;
         switch (status)
         {
            case Vmomi.ManagedEntity.Status.green:
               index = 0;
               break;
            case Vmomi.ManagedEntity.Status.yellow:
               index = 1;
               break;
            case Vmomi.ManagedEntity.Status.red:
               index = 2;
               break;
            default:
               index = 3;
               break;
         }
         if (obj.ImageIndex != index)
         {
            obj.ImageIndex = index;
            obj.Invalidate();
         }
      }

      /// <summary>
      /// Fills a new row: the object's name in the first column (from the change set, or the
      /// inventory), then the changes. Lists with their own columns override this.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, object obj)
      {
         string name = null;
         ChangeArray changes = obj as ChangeArray;
         if (changes != null)
         {
            foreach (Change change in changes)
            {
               if (change.Name != null && change.Name.Path == "name")
               {
                  name = change.Val as string;
               }
            }
         }
         Vmomi.ManagedEntity entity = GetItemTag(item) as Vmomi.ManagedEntity;
         if (name == null && entity != null)
         {
            name = entity.GetName();
         }
         TextObject text = AddTextSubItem(item, "name", 0, name ?? "");
         text.ImageIndex = 0;
         if (changes != null)
         {
            UpdateItem(item, changes);
         }
         return true;
      }

      /// <summary>Removes the row of a listed object.</summary>
      protected override void RemoveItem(object tag)
      {
         ListViewItem item = tag == null ? null : m_dictionary[tag] as ListViewItem;
         if (item != null)
         {
            RemoveItem(item, true);
         }
         else
         {
            base.RemoveItem(tag);
         }
      }

      public override void RemoveItem(ListViewItem item, bool updateCache)
      {
         object tag = GetItemTag(item);
         if (tag != null && m_dictionary[tag] == item)
         {
            m_dictionary.Remove(tag);
         }
         ViewData view = Parent as ViewData;
         if (view != null && view.MadeFilterControl != null)
         {
            view.MadeFilterControl.RowRemoved(item);
         }
         base.RemoveItem(item, updateCache);
      }

      public override void RemoveItems(bool updateCache)
      {
         m_dictionary.Clear();
         base.RemoveItems(updateCache);
      }

      #endregion

      #region Custom columns

      /// <summary>Whether the column at index shows a custom attribute.</summary>
      public bool CustomColumn(int index)
      {
         ColumnHeaderEx column = index >= 0 && index < Columns.Count ? Columns[index] as ColumnHeaderEx : null;
         return column != null && column.Custom;
      }

      /// <summary>
      /// Adds a column for the custom attribute tag, when the list can have custom columns;
      /// otherwise null.
      /// </summary>
      protected virtual ColumnHeaderEx AddCustomColumn(object tag)
      {
         if (!mCanHaveCustomColumns || tag == null)
         {
            return null;
         }
         ColumnHeaderEx column = new ColumnHeaderEx();
         column.Text = tag.ToString();
         column.Tag = tag;
         column.Custom = true;
         column.CanEdit = true;
         column.Width = 100;
         Columns.Add(column);
         ColumnsEx.Add(column);
         return column;
      }

      #endregion

      #region Header layout

      /// <summary>
      /// Saves the column layout (widths, a hidden column as 0) and the sort under the user's
      /// registry key keyPath\subKey, value name.
      /// </summary>
      public void SaveHeaderProp(string keyPath, string subKey, string name)
      {
         using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath + "\\" + subKey))
         {
            if (key != null)
            {
               key.SetValue(name, HeaderColumnsWidthPropToString());
               key.SetValue(name + ".Sort", SortedColumnProp ?? string.Empty);
            }
         }
      }

      /// <summary>Reads a column layout SaveHeaderProp saved; a list never saved keeps its design.</summary>
      public void GetHeaderProp(string keyPath, string subKey, string name)
      {
         string widths = null;
         string sort = null;
         using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath + "\\" + subKey))
         {
            if (key != null)
            {
               widths = key.GetValue(name) as string;
               sort = key.GetValue(name + ".Sort") as string;
            }
         }
         if (!string.IsNullOrEmpty(widths))
         {
            HeaderColumnsWidthProp = widths;
         }
         if (!string.IsNullOrEmpty(sort))
         {
            SortedColumnProp = sort;
         }
      }

      #endregion

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            RemoveFilter();
            DestroyHistoryCollector();
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
