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
   using VpxClientCommon.Util;

   /// <summary>
   /// A list of the managed objects of its ListedTypes found from its managed object. Setting the
   /// managed object makes a property filter: from the object, TraversalSpecs lead to the objects
   /// (by default down the inventory's containment) and PropertySpecs name the properties read
   /// (by default the name of each listed type). An object entering the filter becomes a row
   /// (AddItem, then AddSubItems with its change set), a change of its properties updates the row
   /// (UpdateItem) and an object leaving it takes its row away (RemoveItem). Objects of other
   /// types that the traversal passes through are not listed.
   /// </summary>
   public class ListViewData : ListViewEx
   {
      #region Fields

      /// <summary>The object whose contents the list shows.</summary>
      protected ManagedObject m_managedObject;

      /// <summary>The row of each listed object, keyed by the object.</summary>
      protected Hashtable m_dictionary = new Hashtable();

      private Type[]          mListedTypes = new Type[0];
      private Service         mVIService;
      private Filter          mFilter;
      private ObjectSpec      mObjectSpec;
      private UpdatesHandler  mUpdatesHandler;
      private bool            mRequestsPartialUpdates;
      private bool            mCanHaveCustomColumns;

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
      /// Shows the contents of mo: the filter and the rows of the previous object go, and the
      /// rows of mo arrive through a new filter. Null leaves the list empty.
      /// </summary>
      public virtual void SetManagedObject(ManagedObject mo)
      {
         RemoveFilter();
         RemoveItems(true);
         m_dictionary.Clear();
         m_managedObject = mo;
         if (mo != null)
         {
            AddItems(mo);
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
         mObjectSpec.Skip = true;
         mObjectSpec.SelectSet = TraversalSpecs;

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
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
