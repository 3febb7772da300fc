using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Admin;

namespace VpxClient
{
   /// <summary>
   /// The main window's content: the inventory view (navigation tree and the selected object's
   /// views), the administration view (roles, sessions, licences, logs) or the maps view (the
   /// inventory tree with check boxes and the map of the checked objects), one at a time. It fills
   /// the window below the menu and above the status bar.
   /// </summary>
   public class MainView : ViewEx
   {
      private InventoryView mInventoryView;
      private AdminView mAdminView;
      private Maps.MapsPropView mMapsView;
      private Form mMain;

      public MainView()
      {
         Dock = DockStyle.Fill;
      }

      public InventoryView InventoryView
      {
         get { return mInventoryView; }
      }

      /// <summary>The administration view, made the first time it is shown.</summary>
      public AdminView AdminView
      {
         get { return mAdminView; }
      }

      public override void Init(Form main, Control parent, long styleEx)
      {
         mMain = main;
         mInventoryView = new InventoryView();
         mInventoryView.Dock = DockStyle.Fill;
         mInventoryView.Init(main, this, 0);
         Controls.Add(mInventoryView);
         Views.Add(mInventoryView);
      }

      public override void PostInit()
      {
         mInventoryView.PostInit();
      }

      /// <summary>Shows the inventory, or the administration view, in place of the other.</summary>
      public void ShowAdministration(bool administration)
      {
         if (administration && mAdminView == null)
         {
            mAdminView = new AdminView();
            mAdminView.Dock = DockStyle.Fill;
            mAdminView.Init(mMain, this, 0);
            Controls.Add(mAdminView);
            Views.Add(mAdminView);
            mAdminView.PostInit();
            // The open tab is told it is shown once the view has its service and object.
            mAdminView.AdminPropView.SetActiveView(mAdminView.AdminPropView.GetPropViewActiveViewID());
         }
         ViewEx shown = administration ? (ViewEx)mAdminView : mInventoryView;
         ShowOnly(shown);
         shown.ViewActivated();
      }

      /// <summary>Shows one of the main window's views and hides the others.</summary>
      private void ShowOnly(Control shown)
      {
         foreach (Control view in new Control[] { mInventoryView, mAdminView, mMapsView, mPluginControl })
         {
            if (view != null)
            {
               view.Visible = view == shown;
            }
         }
      }

      /// <summary>
      /// Shows the maps view in place of the others. It is made the first time it is shown, and
      /// reads the checked objects of its tree when first active.
      /// </summary>
      public void ShowMaps()
      {
         bool first = mMapsView == null;
         if (first)
         {
            mMapsView = new Maps.MapsPropView();
            mMapsView.Dock = DockStyle.Fill;
            mMapsView.ViewID = ViewID.VIEW_MAPS;
            mMapsView.Init(mMain, this, 0);
            Controls.Add(mMapsView);
            Views.Add(mMapsView);
            mMapsView.PostInit();
         }
         ShowOnly(mMapsView);
         if (first)
         {
            mMapsView.OnFirstActive();
         }
         mMapsView.ViewActivated();
      }

      public bool MapsShown
      {
         get { return mMapsView != null && mMapsView.Visible; }
      }

      private Control mPluginControl;

      /// <summary>
      /// Shows a view a plug-in adds to the main window in place of the inventory: the plug-in is
      /// told the view is activated and hands the control to show.
      /// </summary>
      internal void ShowPluginView(VpxClient.PluginManager.ViewImpl view)
      {
         Control control = ((VpxClient.PluginManager.PluginManagerImpl)VpxClient.Common.Globals.ThePluginManager).ActivateView(view);
         if (control == null)
         {
            return;
         }
         if (control.Parent != this)
         {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
         }
         ShowOnly(control);
         mPluginControl = control;
         control.Visible = true;
         control.BringToFront();
      }

      public bool AdministrationShown
      {
         get { return mAdminView != null && mAdminView.Visible; }
      }

      /// <summary>The main window's view that is shown: the inventory, administration or maps.</summary>
      public ViewEx ActiveView
      {
         get
         {
            if (MapsShown)
            {
               return mMapsView;
            }
            return AdministrationShown ? (ViewEx)mAdminView : mInventoryView;
         }
      }
   }
}
