namespace VpxClientCommon
{
   using System;
   using System.Collections;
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

      #endregion

      #region Constructor

      public ListViewData()
      {
         mUpdatesHandler = new UpdatesHandler(OnFilterUpdate);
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
         RemoveFilter();

         mObjectSpec = ObjectSpec.NewInstance();
         mObjectSpec.Obj = mo;
         if (mListsDataObjectArray)
         {
            // The rows are the elements of the object's own array property.
            mObjectSpec.Skip = false;
         }
         else
         {
            mObjectSpec.Skip = true;
            mObjectSpec.SelectSet = TraversalSpecs;
         }

         FilterSpec spec = FilterSpec.NewInstance();
         spec.ObjectSet.Append(mObjectSpec);
         spec.PropSet = PropertySpecs;
         mFilter = service.UpdatesManager.CreateFilter(spec, mRequestsPartialUpdates, mUpdatesHandler);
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
                        if (IsListed(mo) && !m_dictionary.Contains(mo))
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

      /// <summary>Adds the row of a listed object and remembers it.</summary>
      public override ListViewItem AddItem(object tag, object obj)
      {
         ListViewItem item = base.AddItem(tag, obj);
         if (item != null && tag != null)
         {
            m_dictionary[tag] = item;
         }
         return item;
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
         if (view != null && view.FilterControl != null)
         {
            view.FilterControl.RowRemoved(item);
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
