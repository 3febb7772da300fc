using System.Windows.Forms;
using EvteTo.CustomControls;

namespace VpxClient
{
   /// <summary>
   /// The main window's content: the inventory view (navigation tree and the selected object's
   /// views). It fills the window below the menu and above the status bar.
   /// </summary>
   public class MainView : ViewEx
   {
      private InventoryView mInventoryView;

      public MainView()
      {
         Dock = DockStyle.Fill;
         ViewID = ViewID.VIEW_MAIN;
      }

      public InventoryView InventoryView
      {
         get { return mInventoryView; }
      }

      public override void Init(Form main, Control parent, long styleEx)
      {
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

      /// <summary>The view that has the user's attention: the selected object's open tab.</summary>
      public ViewEx ActiveView
      {
         get { return mInventoryView.PropView.ActiveView; }
      }
   }
}
