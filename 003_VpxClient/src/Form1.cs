using System;
using System.Collections;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient
{
   /// <summary>The panels of the status bar.</summary>
   public enum StatusBarPanelID
   {
      MainPanel = 0,
      MiddleHierarchyPanel = 1,
      ServerPanel = 2,
   }

   /// <summary>Where a status text goes: the console writes into the main panel.</summary>
   public enum StatusBarSpace
   {
      Main = StatusBarPanelID.MainPanel,
      Console = StatusBarPanelID.MainPanel,
   }

   /// <summary>
   /// The main window, made by LoginMain once the inventory is loaded: a menu bar, the main view
   /// (navigation tree on the left, the selected object's views on the right) and a status bar.
   /// The menus open the screens that nothing else reaches.
   /// </summary>
   public partial class Form1 : Form
   {
      private VcService mService;
      private MenuStrip mMenu;
      private StatusStrip mStatusBar;
      private ToolStripStatusLabel[] mStatusPanels;
      private MainView mMainView;
      private Hashtable mConsoleHash = new Hashtable();
      private object mCurrSelectionObject;
      private string mNewUrl;

      public Form1(VcService service)
      {
         mService = service;
         Globals.TheApp = this;
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         Text = string.Format(Resource.GetString("Form1.Title"), mService.ServiceName);
         Size = new System.Drawing.Size(1024, 720);
         StartPosition = FormStartPosition.CenterScreen;

         mMainView = new MainView();

         mStatusBar = new StatusStrip();
         mStatusPanels = new ToolStripStatusLabel[3];
         for (int i = 0; i < mStatusPanels.Length; i++)
         {
            mStatusPanels[i] = new ToolStripStatusLabel();
            mStatusPanels[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mStatusBar.Items.Add(mStatusPanels[i]);
         }
         mStatusPanels[(int)StatusBarPanelID.MainPanel].Spring = true;
         mStatusPanels[(int)StatusBarPanelID.ServerPanel].Text = mService.ServiceName;

         mMenu = new MenuStrip();
         ToolStripMenuItem file = AddMenu(mMenu.Items, "Form1.Menu.File");
         AddMenu(file.DropDownItems, "Form1.Menu.File.ExportEvents").Click += delegate { DoExportEvents(); };
         file.DropDownItems.Add(new ToolStripSeparator());
         AddMenu(file.DropDownItems, "Form1.Menu.File.Exit").Click += delegate { Close(); };
         AddMenus(mMenu);

         Controls.Add(mMainView);
         Controls.Add(mStatusBar);
         Controls.Add(mMenu);
         MainMenuStrip = mMenu;

         Load += Form1_Load;
      }

      /// <summary>Adds the menus of the screens that the other parts of the program join.</summary>
      partial void AddMenus(MenuStrip menu);

      internal static ToolStripMenuItem AddMenu(ToolStripItemCollection items, string key)
      {
         ToolStripMenuItem item = new ToolStripMenuItem(Resource.GetString(key));
         items.Add(item);
         return item;
      }

      private void Form1_Load(object sender, EventArgs e)
      {
         mMainView.Init(this, this, 0);
         mMainView.PostInit();
      }

      protected override void OnClosed(EventArgs e)
      {
         base.OnClosed(e);
         if (Globals.TheApp == this)
         {
            Globals.TheApp = null;
            Globals.TheNavView = null;
         }
      }

      #region Members the views call

      public MainView MainView
      {
         get { return mMainView; }
      }

      /// <summary>The server the client is logged in to.</summary>
      public string Host
      {
         get { return mService.ServiceName; }
      }

      public Hashtable ConsoleHash
      {
         get { return mConsoleHash; }
      }

      public object CurrSelectionObject
      {
         get { return mCurrSelectionObject; }
         set { mCurrSelectionObject = value; }
      }

      /// <summary>The URL another server was asked for when the window was closed for it.</summary>
      public string NewUrl
      {
         get { return mNewUrl; }
      }

      public string StatusBarText
      {
         get { return mStatusPanels[(int)StatusBarPanelID.MainPanel].Text; }
      }

      public void SetStatusBarText(string text, int panel)
      {
         mStatusPanels[panel].Text = text;
      }

      public void SetStatusBarText(string text, StatusBarSpace space)
      {
         SetStatusBarText(text, (int)space);
      }

      /// <summary>
      /// Selects the object in the inventory tree, then opens the named tab and, where given, the
      /// view inside it. Returns the view last opened.
      /// </summary>
      public ViewEx NavigateTo(ManagedObject obj, params ViewID[] viewIds)
      {
         mMainView.InventoryView.NavigateTo(obj);
         ViewEx view = mMainView.InventoryView.PropView;
         foreach (ViewID id in viewIds)
         {
            view = view.SetActiveView(id) ?? view;
         }
         return view;
      }

      public ViewEx SetActiveView(ViewID viewId)
      {
         return mMainView.InventoryView.PropView.SetActiveView(viewId);
      }

      public ViewEx SetActiveView(ManagedObject obj, ViewID viewId)
      {
         return NavigateTo(obj, viewId);
      }

      public ViewEx GetActiveView()
      {
         return mMainView.ActiveView;
      }

      public ViewEx GetActivePropView()
      {
         return mMainView.InventoryView.PropView.ActiveView;
      }

      public ViewEx GetActiveAdminView()
      {
         return null;
      }

      /// <summary>Closes the window so that the client can connect to the given server instead.</summary>
      public void CloseWithNewURL(string url)
      {
         mNewUrl = url;
         Close();
      }

      public void DoExportEvents()
      {
      }

      #endregion
   }
}
