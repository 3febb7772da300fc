namespace VpxClientCommon
{
   using System;
   using System.Collections;
   using System.ComponentModel;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using VmomiSupport;
   using static Vmomi.Core.PropertyCollector;

   /// <summary>
   /// A view that shows data about one managed object. SetObject hands the object to the lists of
   /// the view (every ListViewData among its controls, outside nested views) and lets the view
   /// watch the object's properties through filters made with CreateFilter; their updates arrive
   /// in OnUpdates. The filters are removed when the object changes or the view is disposed.
   /// </summary>
   public class ViewData : ViewEx
   {
      #region Fields

      /// <summary>The object the view shows.</summary>
      protected ManagedObject mManagedObject;

      /// <summary>
      /// Set when the data of the object is to be loaded later: the view loads it again the next
      /// time it is shown.
      /// </summary>
      protected bool mDataNeedsRefresh;

      private Service           mVIService;
      // The service last found through the parents: a view taken out of them (as its parent
      // disposes it) still talks to it.
      private Service           mParentService;
      private ArrayList         mFilters = new ArrayList();
      // The service the filters were made with, which they are removed from.
      private Service           mFiltersService;
      private UpdatesHandler    mUpdatesHandler;
      private FilterControl     mFilterControl;
      private Logger            mLog;

      #endregion

      #region Constructor

      public ViewData()
      {
         mUpdatesHandler = new UpdatesHandler(OnFilterUpdates);
      }

      #endregion

      #region Properties

      /// <summary>
      /// The service the view talks to; when none is set here, the service of the nearest view
      /// above that has one, or the one last found there once the view is out of its parents.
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
               if (view != null && view.mVIService != null)
               {
                  mParentService = view.mVIService;
                  return mParentService;
               }
            }
            return mParentService;
         }
         set { mVIService = value; }
      }

      /// <summary>The object the view shows, or null.</summary>
      [Browsable(false)]
      public ManagedObject ManagedObject
      {
         get { return mManagedObject; }
      }

      /// <summary>
      /// The trace log of the view's service; while the view has no service, the trace log of
      /// the view's kind.
      /// </summary>
      protected Logger Log
      {
         get
         {
            Service service = VIService;
            if (service != null)
            {
               return service.Log;
            }
            if (mLog == null)
            {
               mLog = new Logger(GetType().Name);
            }
            return mLog;
         }
      }

      /// <summary>
      /// Where the view's debug assertions go: the diagnostics of its service, or
      /// Diagnostics.Unknown while it has none.
      /// </summary>
      protected Diagnostics VIDebug
      {
         get
         {
            Service service = VIService;
            return service == null ? Diagnostics.Unknown : service.VIDebug;
         }
      }

      /// <summary>
      /// The view's filter bar. CreateFilterControl ties it to a list; until then it is a hidden
      /// bar with no list, which the view cannot filter with (CanFilter), but whose events can be
      /// listened to already.
      /// </summary>
      [Browsable(false)]
      public FilterControl FilterControl
      {
         get
         {
            if (mFilterControl == null && !IsDisposed)
            {
               mFilterControl = new FilterControl(null);
               mFilterControl.Dock = DockStyle.Top;
               mFilterControl.Visible = false;
               Controls.Add(mFilterControl);
               mFilterControl.SendToBack();
            }
            return mFilterControl;
         }
      }

      /// <summary>The filter bar if the view has one yet, without making one.</summary>
      internal FilterControl MadeFilterControl
      {
         get { return mFilterControl; }
      }

      #endregion

      #region Object

      /// <summary>
      /// Shows obj: the data of the previous object is cleaned up, then the view and its lists
      /// load the data of the new one. Null leaves the view empty.
      /// </summary>
      public virtual void SetObject(ManagedObject obj)
      {
         CleanupManagedObjectRelatedData();
         mManagedObject = obj;
         if (obj != null)
         {
            RefreshManagedObjectRelatedData();
         }
      }

      /// <summary>Hands the object to the view's lists. Views that watch more override it.</summary>
      protected virtual void RefreshManagedObjectRelatedData()
      {
         foreach (ListViewData list in Lists(this))
         {
            if (list.VIService == null)
            {
               list.VIService = VIService;
            }
            list.SetManagedObject(mManagedObject);
         }
      }

      /// <summary>Removes the view's filters and empties its lists.</summary>
      protected virtual void CleanupManagedObjectRelatedData()
      {
         RemoveFilters();
         foreach (ListViewData list in Lists(this))
         {
            if (list.ManagedObject != null)
            {
               list.SetManagedObject(null);
            }
         }
      }

      /// <summary>
      /// A view whose object's data was left to be loaded later (mDataNeedsRefresh) loads it anew
      /// when it is shown.
      /// </summary>
      protected override void OnVisibleChanged(EventArgs e)
      {
         base.OnVisibleChanged(e);
         RefreshDataIfNeeded();
      }

      /// <summary>
      /// Loads the data of the object anew now if it was left to be loaded later
      /// (mDataNeedsRefresh) and the view is shown; otherwise it stays for when it is shown.
      /// </summary>
      protected void RefreshDataIfNeeded()
      {
         if (Visible && mDataNeedsRefresh && !IsDisposed)
         {
            mDataNeedsRefresh = false;
            if (mManagedObject != null)
            {
               CleanupManagedObjectRelatedData();
               RefreshManagedObjectRelatedData();
            }
         }
      }

      /// <summary>The lists among the controls, not looking into nested views.</summary>
      private static ArrayList Lists(Control parent)
      {
         ArrayList lists = new ArrayList();
         foreach (Control c in parent.Controls)
         {
            if (c is ListViewData)
            {
               lists.Add(c);
            }
            else if (!(c is ViewEx))
            {
               lists.AddRange(Lists(c));
            }
         }
         return lists;
      }

      #endregion

      #region Filters

      /// <summary>
      /// Watches what spec selects; the current values and every change arrive in OnUpdates. With
      /// partialUpdates the changes inside a property are sent rather than the whole value.
      /// </summary>
      public Filter CreateFilter(FilterSpec spec, bool partialUpdates)
      {
         Service service = VIService;
         if (service == null || service.UpdatesManager == null)
         {
            return null;
         }
         Filter filter = service.UpdatesManager.CreateFilter(spec, partialUpdates, mUpdatesHandler);
         mFilters.Add(filter);
         mFiltersService = service;
         return filter;
      }

      /// <summary>Watches what spec selects; the whole values arrive in OnUpdates.</summary>
      public Filter CreateFilter(FilterSpec spec)
      {
         return CreateFilter(spec, false);
      }

      /// <summary>Watches the given properties of one object.</summary>
      public Filter CreateFilter(ManagedObject mo, PropertyPathArray properties)
      {
         FilterSpec spec = FilterSpec.NewInstance();
         ObjectSpec objSpec = ObjectSpec.NewInstance();
         objSpec.Obj = mo;
         spec.ObjectSet.Append(objSpec);
         PropertySpec propSpec = PropertySpec.NewInstance();
         propSpec.Type = mo.GetType();
         propSpec.PathSet = properties;
         spec.PropSet.Append(propSpec);
         return CreateFilter(spec, false);
      }

      /// <summary>Watches one property of one object.</summary>
      public Filter CreateFilter(ManagedObject mo, PropertyPath property)
      {
         PropertyPathArray properties = new PropertyPathArray();
         properties.Append(property);
         return CreateFilter(mo, properties);
      }

      /// <summary>Watches one property of the view's object; a view without one watches nothing.</summary>
      public Filter CreateFilter(PropertyPath property)
      {
         return mManagedObject == null ? null : CreateFilter(mManagedObject, property);
      }

      /// <summary>Removes the filters the view made.</summary>
      protected void RemoveFilters()
      {
         Service service = mFilters.Count == 0 ? null : mFiltersService;
         if (service != null && service.UpdatesManager != null)
         {
            foreach (Filter filter in mFilters)
            {
               service.UpdatesManager.Remove(filter);
            }
         }
         mFilters.Clear();
      }

      private void OnFilterUpdates(FilterUpdateArray fUpdates)
      {
         if (IsDisposed)
         {
            return;
         }
         OnUpdates(fUpdates);
      }

      /// <summary>Updates of the view's filters; views that make filters override it.</summary>
      protected virtual void OnUpdates(FilterUpdateArray fUpdates)
      {
      }

      #endregion

      #region Filtering

      /// <summary>
      /// Puts a filter bar above the list; it filters the rows by the text typed, in the list's
      /// DefaultFilterColumns. It shows at once when the list asks for it (DefaultShowFiltering).
      /// The bar is the view's one FilterControl: made again for another list, it keeps the
      /// handlers already added to its events.
      /// </summary>
      public void CreateFilterControl(ListViewEx list)
      {
         FilterControl filterControl = FilterControl;
         filterControl.SetList(list);
         filterControl.Visible = list != null && list.DefaultShowFiltering;
         filterControl.SendToBack();
      }

      public override bool CanFilter()
      {
         return mFilterControl != null && mFilterControl.List != null;
      }

      public override bool FilteringVisible()
      {
         return CanFilter() && mFilterControl.Visible;
      }

      /// <summary>Shows or hides the filter bar.</summary>
      public override void ShowFiltering()
      {
         if (!CanFilter() || mFilterControl.Visible && !mFilterControl.CanHide)
         {
            return;
         }
         mFilterControl.Visible = !mFilterControl.Visible;
         if (!mFilterControl.Visible)
         {
            mFilterControl.ClearFilter();
         }
      }

      #endregion

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            RemoveFilters();
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
