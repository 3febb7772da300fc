using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.PluginManager;
using VpxClient.Startup;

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
      private StatusView mStatusView;
      private Hashtable mConsoleHash = new Hashtable();
      private object mCurrSelectionObject;
      private string mNewUrl;

      public Form1(VcService service)
      {
         mService = service;
         Globals.TheApp = this;
         Globals.ThePluginManager = new PluginManagerImpl();
         InitializeComponent();
         mService.ConnectionLost += Service_ConnectionLost;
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
         AddMenu(file.DropDownItems, "Form1.Menu.File.ExportVm").Click += delegate
         {
            Vmomi.VirtualMachine vm = Globals.TheNavView.GetCurrSelectionObject(true)[0] as Vmomi.VirtualMachine;
            if (vm != null)
            {
               Ovf.Export.OvfExport.ExportVm(vm);
            }
         };
         AddMenu(file.DropDownItems, "Form1.Menu.File.ImportVm").Click += delegate
         {
            UiCommands.VirtualMachine.ImportOvfVM(Globals.TheNavView.GetCurrSelectionObject(true)[0] as Vmomi.ManagedEntity, false);
         };
         AddMenu(file.DropDownItems, "Form1.Menu.File.ExportDiagnostics").Click +=
            delegate { UiCommands.Admin.GenerateDiagnosticsLogs(); };
         file.DropDownItems.Add(new ToolStripSeparator());
         AddMenu(file.DropDownItems, "Form1.Menu.File.Exit").Click += delegate { Close(); };

         ToolStripMenuItem edit = AddMenu(mMenu.Items, "Form1.Menu.Edit");
         AddMenu(edit.DropDownItems, "Form1.Menu.Edit.ClientSettings").Click += delegate
         {
            using (ClientSettings.Form f = new ClientSettings.Form(mService)) f.ShowDialog(this);
         };

         AddMenu(edit.DropDownItems, "Form1.Menu.Edit.CustomizationSpecs").Click += delegate
         {
            Form f = new Form();
            f.Text = Resource.GetString("Form1.Menu.Edit.CustomizationSpecs").Replace("&", "").TrimEnd('.');
            f.Size = new System.Drawing.Size(800, 400);
            ImageCustomization.CustomizationSpecificationManager m = new ImageCustomization.CustomizationSpecificationManager();
            m.Dock = DockStyle.Fill;
            f.Controls.Add(m);
            m.Init(f, f, 0);
            m.PostInit();
            f.Show(this);
         };

         ToolStripMenuItem view = AddMenu(mMenu.Items, "Form1.Menu.View");
         mViewMenu = view;
         ToolStripMenuItem inventory = AddMenu(view.DropDownItems, "Form1.Menu.View.Inventory");
         AddInventoryMenu(inventory, "vpxClient.NavView.HostClust", VpxClientCommon.NavView.TreeStyles.HostsAndClusters);
         AddInventoryMenu(inventory, "vpxClient.NavView.VMTemplates", VpxClientCommon.NavView.TreeStyles.VmAndTemplate);
         AddInventoryMenu(inventory, "vpxClient.NavView.Datastores", VpxClientCommon.NavView.TreeStyles.Datastores);
         AddInventoryMenu(inventory, "vpxClient.NavView.Networks", VpxClientCommon.NavView.TreeStyles.Networks);
         AddMenu(view.DropDownItems, "Form1.Menu.View.Administration").Click += delegate { mMainView.ShowAdministration(true); };
         AddMenu(view.DropDownItems, "Form1.Menu.View.Maps").Click += delegate { mMainView.ShowMaps(); };
         AddMenu(view.DropDownItems, "Form1.Menu.View.ScheduledTasks").Click += delegate { ShowScheduledTasks(); };

         ToolStripMenuItem admin = AddMenu(mMenu.Items, "Form1.Menu.Administration");
         AddMenu(admin.DropDownItems, "Form1.Menu.Administration.ServerSettings").Click += delegate
         {
            using (VCConfig.FormServerSettings f = new VCConfig.FormServerSettings()) f.ShowDialog(this);
         };
         AddMenu(admin.DropDownItems, "Form1.Menu.Administration.ServerSettingsWizard").Click += delegate
         {
            using (VCConfig.VCConfigWizard w = new VCConfig.VCConfigWizard()) w.Run(this);
         };
         ToolStripMenuItem upgradeLegacy = AddMenu(admin.DropDownItems, "Form1.Menu.Administration.UpgradeLegacyTemplates");
         upgradeLegacy.Click += delegate { new VpxClient.LegacyTemplateUpgrade.Wz().Run(this); };
         admin.DropDownOpening += delegate { upgradeLegacy.Enabled = Globals.Vmomi.HasLegacyTemplates; };

         AddMenu(admin.DropDownItems, "Form1.Menu.Administration.CustomAttributes").Click += delegate
         {
            using (CustomAttributesDlg f = new CustomAttributesDlg()) f.ShowDialog(this);
         };

         ToolStripMenuItem plugins = AddMenu(mMenu.Items, "Form1.Menu.Plugins");
         AddMenu(plugins.DropDownItems, "Form1.Menu.Plugins.Manage").Click += delegate
         {
            using (FormPluginManager f = new FormPluginManager()) f.ShowDialog(this);
         };

         ToolStripMenuItem help = AddMenu(mMenu.Items, "Form1.Menu.Help");
         AddMenu(help.DropDownItems, "Form1.Menu.Help.ClientInformation").Click +=
            delegate { new DevTools.FormClientInfo().Show(this); };

         PluginManagerImpl pm = (PluginManagerImpl)Globals.ThePluginManager;
         pm.AddToMainMenus(EvteTo.VIClient.Plugins.TypeStrings.MainMenus.Administration, admin);
         pm.AddToMainMenus(EvteTo.VIClient.Plugins.TypeStrings.MainMenus.Plugins, plugins);
         AddMenus(mMenu);

         mStatusView = new StatusView();
         mStatusView.Dock = DockStyle.Bottom;
         mStatusView.Height = 300;
         // The pane's buttons sit right of its caption.
         mStatusView.ButtonsStartPosition = new System.Drawing.Point(130, 0);
         Splitter statusSplitter = new Splitter();
         statusSplitter.Dock = DockStyle.Bottom;

         Controls.Add(mMainView);
         Controls.Add(statusSplitter);
         Controls.Add(mStatusView);
         Controls.Add(mStatusBar);
         Controls.Add(mMenu);
         MainMenuStrip = mMenu;

         Load += Form1_Load;
      }

      private ToolStripMenuItem mViewMenu;
      private readonly System.Collections.Generic.List<ToolStripItem> mPluginViewItems = new System.Collections.Generic.List<ToolStripItem>();

      /// <summary>
      /// The views the loaded plug-ins add to the main window (TypeStrings.Inventory.Global) are
      /// offered in the View menu beside the inventory and the administration view.
      /// </summary>
      private void AddPluginViewMenus()
      {
         foreach (ToolStripItem item in mPluginViewItems)
         {
            mViewMenu.DropDownItems.Remove(item);
         }
         mPluginViewItems.Clear();
         PluginManagerImpl pm = (PluginManagerImpl)Globals.ThePluginManager;
         foreach (ViewImpl pluginView in pm.GetViews(EvteTo.VIClient.Plugins.TypeStrings.Inventory.Global))
         {
            ViewImpl shown = pluginView;
            ToolStripMenuItem item = new ToolStripMenuItem(shown.Name);
            item.Click += delegate { mMainView.ShowPluginView(shown); };
            mViewMenu.DropDownItems.Add(item);
            mPluginViewItems.Add(item);
         }
      }

      /// <summary>Adds the menus of the screens that the other parts of the program join.</summary>
      partial void AddMenus(MenuStrip menu);

      /// <summary>A View > Inventory item: shows the inventory with the tree of the given part.</summary>
      private void AddInventoryMenu(ToolStripMenuItem inventory, string key, VpxClientCommon.NavView.TreeStyles part)
      {
         ToolStripMenuItem item = AddMenu(inventory.DropDownItems, key);
         // The names are the tree headers' texts: their "&" is no mnemonic.
         item.Text = item.Text.Replace("&", "&&");
         item.Click += delegate
         {
            mMainView.ShowAdministration(false);
            Globals.TheNavView.TreeStyle = (Globals.TheNavView.TreeStyle & ~(VpxClientCommon.NavView.TreeStyles)0xFF) | part;
         };
      }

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
         mStatusView.Init(this, this, 0);
         mStatusView.VIService = Globals.Vmomi.Service;
         mStatusView.PostInit();
         Globals.ThePluginManager.LoadEnabledPluginsAtStartup();
         AddPluginViewMenus();
         ((PluginManagerImpl)Globals.ThePluginManager).ViewsChanged += delegate { AddPluginViewMenus(); };
         Globals.TheNavView.SelectionChanged += delegate
         {
            Globals.ThePluginManager.ActivatePluginUI(Globals.TheNavView.GetCurrSelectionObject(true));
         };
      }

      protected override void OnClosed(EventArgs e)
      {
         base.OnClosed(e);
         mService.ConnectionLost -= Service_ConnectionLost;
         if (Globals.TheApp == this)
         {
            Globals.ThePluginManager.UnloadAll();
         }
      }

      /// <summary>
      /// The main window and the navigation view are let go once the views that use them (a list
      /// losing the focus as the window is destroyed, views unhooking) are disposed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
         if (disposing && Globals.TheApp == this)
         {
            Globals.TheApp = null;
            Globals.TheNavView = null;
         }
      }

      /// <summary>
      /// A lost connection shows the reconnect dialog; the window closes unless the connection is
      /// restored.
      /// </summary>
      private void Service_ConnectionLost(ErrorArgs args)
      {
         BeginInvoke((MethodInvoker)delegate
         {
            if (FormVpxReconnect.DoShowDialog(this, mService) != DialogResult.OK)
            {
               Close();
            }
         });
      }

      /// <summary>The scheduled tasks list, in a window of its own.</summary>
      private void ShowScheduledTasks()
      {
         Form f = new Form();
         f.Text = Resource.GetString("Form1.Menu.View.ScheduledTasks").Replace("&", "");
         f.Size = new System.Drawing.Size(800, 400);
         TaskView v = new TaskView();
         v.Dock = DockStyle.Fill;
         f.Controls.Add(v);
         v.Init(f, f, 0);
         f.Show(this);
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
      /// Shows the inventory and selects the object in its tree, then opens the named tab and,
      /// where given, the view inside it. Returns the view last opened.
      /// </summary>
      public ViewEx NavigateTo(ManagedObject obj, params ViewID[] viewIds)
      {
         mMainView.ShowAdministration(false);
         mMainView.InventoryView.NavigateTo(obj);
         ViewEx view = mMainView.InventoryView.PropView;
         foreach (ViewID id in viewIds)
         {
            view = SetActiveTab(view, id) ?? view;
         }
         return view;
      }

      /// <summary>
      /// The ids one tab goes by: each page names its tabs by ids of its own (the host's summary
      /// is SummaryView, the pool's ObjectSummary), the callers by one of them.
      /// </summary>
      private static readonly ViewID[][] sTabIds = new ViewID[][]
      {
         new ViewID[] { ViewID.GettingStarted, ViewID.Htm, ViewID.RootNodeHtml, ViewID.gettingStartedView, ViewID.vnGettingStarted },
         new ViewID[] { ViewID.Summary, ViewID.SummaryView, ViewID.SummaryTab, ViewID.ObjectSummary, ViewID.clusterSummaryView, ViewID.DatastoreSummary },
         new ViewID[] { ViewID.VMs, ViewID.VM, ViewID.Host_VMsView, ViewID.VirtualMachines, ViewID.virtualMachinesView, ViewID.VMView, ViewID.vnVMList },
         new ViewID[] { ViewID.Hosts, ViewID.Host, ViewID.hostsView, ViewID.HostsView, ViewID.vnHostList },
         new ViewID[] { ViewID.Tasks, ViewID.TasksEvents, ViewID.TasksEvent, ViewID.TasksNEvents, ViewID.TasksNEventsView,
                        ViewID.TaskAndEvent, ViewID.TasksAndEvents, ViewID.MultiView, ViewID.tasksEventsView, ViewID.vnTasksNEventsList, ViewID.CAPACITYPLANNING },
         new ViewID[] { ViewID.EVENTS, ViewID.Events, ViewID.EventsView, ViewID.Event, ViewID.VMEvents, ViewID.HostEvents, ViewID.eventsView, ViewID.vnEventList },
         new ViewID[] { ViewID.Alarms, ViewID.AlarmMgrView, ViewID.AlarmsView, ViewID.Alarm, ViewID.VMAlarms, ViewID.alarmsView, ViewID.vnAlarmList },
         new ViewID[] { ViewID.Perm, ViewID.Perms, ViewID.Permissions, ViewID.Acl, ViewID.AccessControl, ViewID.VMPermissions, ViewID.permissionsView, ViewID.vnPermissionList },
         new ViewID[] { ViewID.Perf, ViewID.PerfReportView, ViewID.PerformanceView, ViewID.VMPerformance },
         new ViewID[] { ViewID.Resource, ViewID.ResourceAllocation, ViewID.resourceView },
         new ViewID[] { ViewID.Configuration, ViewID.HostConfig },
         new ViewID[] { ViewID.Console, ViewID.VMConsole },
         new ViewID[] { ViewID.Maps, ViewID.Map, ViewID.Graph, ViewID.VMGraphManager, ViewID.mapView, ViewID.vnMaps },
      };

      /// <summary>Opens the tab id in view, or the tab that goes by another id of the same tab.</summary>
      private static ViewEx SetActiveTab(ViewEx view, ViewID id)
      {
         ViewEx shown = view.SetActiveView(id);
         foreach (ViewID[] ids in sTabIds)
         {
            if (shown == null && Array.IndexOf(ids, id) >= 0)
            {
               foreach (ViewID other in ids)
               {
                  shown = shown ?? view.SetActiveView(other);
               }
            }
         }
         return shown;
      }

      /// <summary>
      /// Like NavigateTo, then selects the named item (a task's id, for example) in the view
      /// opened.
      /// </summary>
      public ViewEx NavigateTo(ManagedObject obj, string selection, params ViewID[] viewIds)
      {
         ViewEx view = NavigateTo(obj, viewIds);
         if (!string.IsNullOrEmpty(selection))
         {
            view.SelectObject(selection);
         }
         return view;
      }

      public ViewEx SetActiveView(ViewID viewId)
      {
         return SetActiveTab(mMainView.InventoryView.PropView, viewId);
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

      /// <summary>The open tab of the administration view, or null while it is not shown.</summary>
      public ViewEx GetActiveAdminView()
      {
         return mMainView.AdministrationShown ? mMainView.AdminView.AdminPropView.GetActiveView() : null;
      }

      /// <summary>Closes the window so that the client can connect to the given server instead.</summary>
      public void CloseWithNewURL(string url)
      {
         mNewUrl = url;
         Close();
      }

      /// <summary>
      /// Asks for a file and writes every event the server holds into it, in the format its
      /// extension names (txt, csv, html, xml, xls). Progress shows in the status bar.
      /// </summary>
      public void DoExportEvents()
      {
         string fileName;
         using (SaveFileDialog dlg = new SaveFileDialog())
         {
            dlg.Title = Resource.GetString("Form1.ExportEvents.Title");
            dlg.Filter = Resource.GetString("Form1.ExportEvents.Filter");
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
               return;
            }
            fileName = dlg.FileName;
         }
         ListDictionary p = new ListDictionary();
         p["user"] = null;
         p["sysUser"] = true;
         p["numEvents"] = -1;
         p["this"] = this;
         p["from"] = "0";
         p["to"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds + 1).ToString();
         p["index"] = Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant();
         VpxClient.Common.Util.Events.SaveAsync(fileName, new string[] { "info", "warning", "error" }, p,
            delegate(bool done, int percent, Exception exc)
            {
               BeginInvoke((MethodInvoker)delegate
               {
                  SetStatusBarText(done ? "" : string.Format(Resource.GetString("Form1.ExportEvents.Progress"), percent),
                                   (int)StatusBarPanelID.MainPanel);
                  if (done && exc != null)
                  {
                     VpxClientCommon.Util.Dialogs.ShowException(exc);
                  }
               });
               return true;
            });
      }

      #endregion
   }
}
