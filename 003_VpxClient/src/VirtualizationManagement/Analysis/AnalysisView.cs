/*
 * Shows the physical systems under analysis in an AnalysisList bound to the "default_analysis"
 * performance object, and keeps the Add, Authenticate, Remove and Consolidate buttons enabled to
 * match the current selection and item count. The constructor registers the instance in
 * Helpers.AnalysisView, after which Initialize must be called to bind the list, subscribe to its
 * add and remove events and look for the converter plug-in. Buttons and context-menu items route
 * to shared methods that read the PhysicalEntity stored in each ListViewItem's Tag and pass entity
 * keys on to Helpers.VirtualizationManager or Helpers.AnalysisCommands. The converter path finds a
 * plug-in dll by a reflection-only scan of the extension's folder and then drives it entirely
 * through reflection, using the type and method names held in the constants.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Vim = VirtualInfrastructure;
using VpxClient.Common;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;
using VpxClient.PluginManager;

namespace VpxClient.VirtualizationManagement.Analysis
{
   public class AnalysisView : ViewEx
   {
      /// <summary>
      /// Created on the first ShowStartView call and reused afterwards; HideStartView only detaches
      /// it from Controls, so the same instance is shown again next time.
      /// </summary>
      private StartView mStartView;
      /// <summary>
      /// Stays null until LoadConverterWizardAssembly finds and loads the plug-in dll, and is never
      /// cleared afterwards; ConverterWizardAvailable and miUseConverter_Click both treat non-null
      /// as "converter usable".
      /// </summary>
      private Assembly mConverterWizardAssembly;
      /// <summary>
      /// Used to ask the plugin manager whether the extension is loaded, to look up its assembly
      /// path, and to find its server URL in the extension manager.
      /// </summary>
      private const string VMWARE_CONVERTER_KEY = "com.vmware.converter";
      /// <summary>
      /// These names are looked up by reflection in the plug-in assembly with case-sensitive
      /// matching, so they must match the plug-in's type and method names exactly.
      /// </summary>
      private const string CONVERTER_SERVICE_CREDENTIALS_CLASS = "P2VClient.ServiceCredentials";
      private const string CONVERTER_MANAGED_CLASS = "P2VClient.Managed";
      private const string CONVERTER_LOGIN_CREDENTIALS_CLASS = "P2VClient.LoginCredentials";
      private const string CONVERTER_MANAGED_SPEC_CLASS = "P2VClient.ManagedSpec";
      private const string CONVERTER_IMPORTMACHINEEX_FUNCTION = "ImportMachineEx";
      #region Constructors
      #region AnalysisView
      public AnalysisView()
      {
         InitializeComponent();
         // Images are appended one after another to each column, so keep this order if the list
         // picks them by position.
         mColumnName.AddColumnImage(Resource.GetImage("icons/physicalHost"));
         mColumnState.AddColumnImage(Resource.GetImage("icons/trident-analyzing0"));
         mColumnState.AddColumnImage(Resource.GetImage("icons/trident-analyzing1"));
         mColumnState.AddColumnImage(Resource.GetImage("icons/trident-analyzing2"));
         mColumnState.AddColumnImage(Resource.GetImage("icons/trident-analyzing3"));
         mColumnState.AddColumnImage(Resource.GetImage("icons/error"));
         mColumnConfidence.AddColumnImage(Resource.GetImage("icons/trident-confidence0"));
         mColumnConfidence.AddColumnImage(Resource.GetImage("icons/trident-confidence1"));
         mColumnConfidence.AddColumnImage(Resource.GetImage("icons/trident-confidence2"));
         mColumnConfidence.AddColumnImage(Resource.GetImage("icons/trident-confidence3"));
         mColumnConfidence.AddColumnImage(Resource.GetImage("icons/trident-confidence4"));
         // The view is treated as a single instance reachable through Helpers.AnalysisView; a
         // second construction trips the debug assert and then replaces the stored reference.
         VpxDebug.Assert(Helpers.AnalysisView == null, "Tried to create a second AnalysisView");
         Helpers.AnalysisView = this;
         // Name the menu items.
         miResumeAnalysis.Name = "miResumeAnalysis";
         miConvertToVM.Name = "miConvertToVM";
         miUseConverter.Name = "miUseConverter";
         miWithRecommendations.Name = "miWithRecommendations";
      }
      #endregion
      #endregion Constructors

      #region Properties
      #region List
      /// <summary>
      /// Exposes the list created in InitializeComponent; it is null until the constructor has run.
      /// </summary>
      public AnalysisList List
      {
         get { return mList; }
      }
      #endregion List

      #endregion Properties

      #region Controls
      #region AnalysisList ListView
      private AnalysisList mList;
      #endregion AnalysisList ListViewEx

      #region Buttons and label
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnName;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnState;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnCpu;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnMem;
      internal System.Windows.Forms.ContextMenu mItemContextMenu;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnCPUInfo;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnMemInfo;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnConfidence;
      private MenuItem miAuthenticate;
      private MenuItem miRemove;
      private MenuItem miResumeAnalysis;
      private MenuItem miConvertToVM;
      private MenuItem miUseConverter;
      private MenuItem miWithRecommendations;
      private System.Windows.Forms.Button mButtonConsolidate;
      private System.Windows.Forms.Button mButtonAdd;
      private System.Windows.Forms.Label staticHelp;
      private System.Windows.Forms.Button mButtonAuth;
      private System.Windows.Forms.Button mButtonRemove;
      #endregion
      #endregion Controls

      #region Methods
      /// <summary>
      /// Order matters: the service must be set before SetManagedObject and AddItems, and the
      /// handlers are attached before AddItems so any item-added events raised while filling reach
      /// RefreshButtonStates. Each call adds another pair of handlers, so call it once.
      /// </summary>
      public void Initialize()
      {
         mList.VIService = Globals.Vmomi.Service;
         mList.SetManagedObject(Helpers.VirtualizationManager.QueryPerformance("default_analysis"));
         mList.OnItemAdded += new AnalysisList.KeyedItemEventHandler(mList_OnItemAddedRemoved);
         mList.OnItemRemoved += new AnalysisList.KeyedItemEventHandler(mList_OnItemAddedRemoved);
         mList.AddItems();
         RefreshButtonStates();
         LoadConverterWizardAssembly();
      }
      /// <summary>
      /// Does nothing once the assembly is loaded. While it searches, the wait cursor is shown
      /// application-wide and restored in finally. Any exception is only logged and leaves the
      /// field null, so a later call tries again.
      /// </summary>
      private void LoadConverterWizardAssembly()
      {
         if (mConverterWizardAssembly == null)
         {
            try
            {
               System.Windows.Forms.Application.UseWaitCursor = true;
               if (Globals.ThePluginManager.IsExtensionLoaded(VMWARE_CONVERTER_KEY))
               {
                  // Extension is loaded. Find the ConverterWizard dll and load the ConverterWizard type
                  string converterInstallationFolder = GetConverterInstallationFolder();

                  // Look through the dlls in this dir to find the one that contains the Managed type and ImportMachineEx function
                  string converterWizardAssemblyName = FindConverterWizardDll(converterInstallationFolder);

                  // An empty name means the folder was empty or no dll in it exposes the Managed
                  // type with ImportMachineEx.
                  if (converterWizardAssemblyName.Length > 0)
                  {
                     mConverterWizardAssembly = Assembly.LoadFrom(converterWizardAssemblyName);
                  }
               }
            }
            catch (Exception e)
            {
               Globals.Vmomi.Service.Log.Trace(e);
            }
            finally
            {
               System.Windows.Forms.Application.UseWaitCursor = false;
            }
         }
      }
      /// <summary>
      /// Returns the directory of the converter extension's registered assembly by cutting its full
      /// path at the last backslash, for example "C:\Plugins\conv\Plugin.dll" becomes
      /// "C:\Plugins\conv". The result is empty when the plugin manager is not a PluginManagerImpl,
      /// the key is not in its map, or the stored path is empty.
      /// </summary>
      private string GetConverterInstallationFolder()
      {
         string converterInstallationFolder = string.Empty;
         PluginManagerImpl pluginManager = Globals.ThePluginManager as PluginManagerImpl;
         if (pluginManager != null && pluginManager.ExtensionKeyToAssemblyPathMap.ContainsKey(VMWARE_CONVERTER_KEY))
         {
            converterInstallationFolder = pluginManager.ExtensionKeyToAssemblyPathMap[VMWARE_CONVERTER_KEY].AssemblyFullName;
            if (converterInstallationFolder.Length > 0)
                converterInstallationFolder = converterInstallationFolder.Substring(0, converterInstallationFolder.LastIndexOf("\\"));
         }
         return converterInstallationFolder;
      }
      /// <summary>
      /// True only while the extension is loaded and its dll has been loaded. The first read may
      /// load the dll, with the wait cursor shown. Once the extension is no longer loaded it
      /// reports false, even if an assembly was loaded earlier.
      /// </summary>
      public bool ConverterWizardAvailable
      {
         get 
         {
            if (Globals.ThePluginManager.IsExtensionLoaded(VMWARE_CONVERTER_KEY))
            {
               // Load the assembly if not already done.
               if (mConverterWizardAssembly == null)
               {
                  LoadConverterWizardAssembly();
               }
               if (mConverterWizardAssembly != null)
               {
                  return true;
               }
               else
               {
                  return false;
               }
            }
            else
            {
               return false;
            }
         }
      
      }
      /// <summary>
      /// Shared handler for both add and remove; the entity key is not needed because only the item
      /// count matters for the buttons.
      /// </summary>
      private void mList_OnItemAddedRemoved(object sender, string entityKey)
      {
         RefreshButtonStates();
      }
      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);
      }
      /// <summary>
      /// Show the start view.
      /// </summary>
      public void ShowStartView()
      {
         // Docked to fill, so the start view covers the whole view while it is in Controls.
         if (mStartView == null)
         {
            mStartView = new StartView();
            mStartView.Dock = DockStyle.Fill;
         }
         Controls.Add(mStartView);
      }
      public void HideStartView()
      {
         if (mStartView != null)
         {
            Controls.Remove(mStartView);
         }
      }

      private void mButtonAdd_Click(object sender, EventArgs e)
      {
         Helpers.AnalysisCommands.AddSystems();
      }

      private void mList_SelectedIndexChanged(object sender, EventArgs e)
      {
         RefreshButtonStates();
      }
      /// <summary>
      /// Authenticate and Remove act on the selection, so they need at least one selected item.
      /// Consolidate only needs the list to be non-empty, because ConvertToVMWithRecommendations
      /// falls back to every item when nothing is selected.
      /// </summary>
      private void RefreshButtonStates()
      {
         mButtonAuth.Enabled = (mList.SelectedItems.Count > 0);
         mButtonRemove.Enabled = (mList.SelectedItems.Count > 0);
         mButtonConsolidate.Enabled = (mList.Items.Count > 0);
      }
      /// <summary>
      /// Builds one placement spec per consolidatable item, taken from the selection or from all
      /// items if none are selected, then asks the server for placements and opens the
      /// recommendations form. Example: three items, none selected, one passing CanConsolidate
      /// gives a single-spec array. If no item qualifies, an information-required error is shown
      /// instead of calling GeneratePlacement. Exceptions are shown in a dialog.
      /// </summary>
      private void ConvertToVMWithRecommendations()
      {
         try
         {
            Vmomi.VirtualizationManager.PlacementSpecArray specs = new Vmomi.VirtualizationManager.PlacementSpecArray();
            if (mList.SelectedItems.Count > 0)
            {
               foreach (ListViewItem item in mList.SelectedItems)
               {
                  AddItemToSpec(item, specs);
               }
            }
            else
            {
               foreach (ListViewItem item in mList.Items)
               {
                  AddItemToSpec(item, specs);
               }
            }
            if (specs.Count > 0)
            {
               Vmomi.VirtualizationManager.PlacementDataArray placements = Helpers.VirtualizationManager.GeneratePlacement(specs);
               Helpers.PlacementCommands.ShowRecommendationsForm(placements);
            }
            else
            {
               Dialogs.ShowError(Resource.GetString("Analysis.AnalysisView.InformationRequired"));
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }
      private void mButtonConsolidate_Click(object sender, EventArgs e)
      {
         ConvertToVMWithRecommendations();
      }
      /// <summary>
      /// Items rejected by CanConsolidate are skipped silently; each accepted item adds a spec
      /// whose Candidate is the entity key from the item's Tag.
      /// </summary>
      private void AddItemToSpec(ListViewItem item, Vmomi.VirtualizationManager.PlacementSpecArray specs)
      {
         if (mList.CanConsolidate(item))
         {
            Vmomi.VirtualizationManager.PhysicalEntity entity = item.Tag as Vmomi.VirtualizationManager.PhysicalEntity;
            Vmomi.VirtualizationManager.PlacementSpec placementSpec = Vmomi.VirtualizationManager.PlacementSpec.NewInstance();
            placementSpec.Candidate = entity.Key;
            specs.Append(placementSpec);
         }
      }

      private void mButtonAuth_Click(object sender, EventArgs e)
      {
         DoAuthentication();
      }

      private void miAuthenticate_Click(object sender, EventArgs e)
      {
         DoAuthentication();
      }

      private void miRemove_Click(object sender, EventArgs e)
      {
         DoPhysicalEntityRemove();
      }

      private void mButtonRemove_Click(object sender, EventArgs e)
      {
         DoPhysicalEntityRemove();
      }

      /// <summary>
      /// Collects the keys of the selected entities and opens the authentication dialog without its
      /// Later button. Only when the dialog returns OK is its CredentialSpec sent to the server,
      /// with the wait cursor shown around the call; cancelling sends nothing.
      /// </summary>
      private void DoAuthentication()
      {
         try
         {
            Vim.StringArray pKeys = new Vim.StringArray();
            foreach (ListViewItem item in mList.SelectedItems)
            {
               pKeys.Append((item.Tag as Vmomi.VirtualizationManager.PhysicalEntity).Key);
            }
            using (FormAuthentication fa = new FormAuthentication())
            {
               fa.EntityKeys = pKeys;
               fa.ShowLaterButton = false;
               if (fa.ShowDialog() == DialogResult.OK)
               {
                  this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                  Helpers.VirtualizationManager.SetCredential(fa.CredentialSpec);
                  this.Cursor = System.Windows.Forms.Cursors.Arrow; 
               }
            }            
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }
      /// <summary>
      /// Removes every selected entity through AnalysisCommands, then refreshes the buttons because
      /// the item count and selection have changed.
      /// </summary>
      private void DoPhysicalEntityRemove()
      {
         try
         {
            Vmomi.VirtualizationManager.PhysicalEntityArray entities = new Vmomi.VirtualizationManager.PhysicalEntityArray();
            foreach (ListViewItem item in mList.SelectedItems)
            {
               entities.Append(item.Tag as Vmomi.VirtualizationManager.PhysicalEntity);
            }
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Helpers.AnalysisCommands.RemoveSystems(entities);
            RefreshButtonStates();
            this.Cursor = System.Windows.Forms.Cursors.Arrow; 
            
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      private void miResumeAnalysis_Click(object sender, EventArgs e)
      {
         DoResumeAnalysis();
      }
      /// <summary>
      /// Sends the same SetCredential call as authentication, but with an empty user name and
      /// password, covering every selected entity's key.
      /// </summary>
      private void DoResumeAnalysis()
      {
         try
         {
            Vmomi.VirtualizationManager.CredentialSpec spec = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();
            spec.User = string.Empty;
            spec.Password = string.Empty;
            string pEntityKey;
            foreach (ListViewItem item in mList.SelectedItems)
            {
               pEntityKey = (item.Tag as Vmomi.VirtualizationManager.PhysicalEntity).Key;
               spec.PhysicalEntity.Append(pEntityKey);
            }
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Helpers.VirtualizationManager.SetCredential(spec);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Builds the plug-in objects by reflection in a fixed chain: ServiceCredentials, then
      /// Managed wrapping them, then ManagedSpec and LoginCredentials for the first selected host,
      /// and finally ImportMachineEx. Any failure along the chain is shown in an exception dialog.
      /// </summary>
      private void miUseConverter_Click(object sender, EventArgs e)
      {
         // Use P2V client to convert to VM
         // Only the first selected entity is converted
         try
         {
            if (mConverterWizardAssembly == null)
            {
               // No Converter or no Converter extension.
               return;
            }

            // Create service credentials to pass to Converter plug-in - used to call back to server.
            Vmomi.Extension ext = Globals.Vmomi.ServiceContent.ExtensionManager.FindExtension(VMWARE_CONVERTER_KEY);
            // Only the first server registered for the extension is used as the converter URL.
            string converterUrl = ext.Server[0].Url;
            string callbackUrl = Globals.Vmomi.Service.ConnectionInfo.Url.ToString();
            Vmomi.UserSession session = Globals.Vmomi.CurrentSession;
            string sessionHandle = Globals.Vmomi.Service.SessionCookie.ToString();            
            // CreateInstance matches a constructor by these arguments positionally, so this
            // array's order must follow the plug-in constructor's parameters: converter URL,
            // callback URL, user name, session key, session cookie, locale.
            object[] serviceCredentialsParameters = 
            {
               converterUrl,
               callbackUrl, 
               session.UserName, 
               session.Key, 
               sessionHandle, 
               session.Locale
            }; 
            object serviceCredentials = mConverterWizardAssembly.CreateInstance(
               CONVERTER_SERVICE_CREDENTIALS_CLASS, 
               false, BindingFlags.Default, null, serviceCredentialsParameters, null, null);

            // Create the Converter.Managed object with service credentials as parameters
            object converterManaged = mConverterWizardAssembly.CreateInstance(
               CONVERTER_MANAGED_CLASS, 
               false, BindingFlags.Default, null, new Object[] { serviceCredentials }, null, null);

            // Get the first selected entity to get its DNS name
            Vmomi.VirtualizationManager.PhysicalEntity entity = mList.SelectedItems[0].Tag as Vmomi.VirtualizationManager.PhysicalEntity;
            // Stops without converting when the first selected item's Tag is not a PhysicalEntity.
            if (entity == null) 
                return;
            // The DNS name is the only real value passed in both the spec and the login
            // credentials; the other strings are empty and the number is zero.
            string hostName = entity.FullDNSName;

            // Create the managed spec that describes the item to convert.
            // The root user credentials for the entity to be converted are left empty.
            object[] managedSpecParameters = { hostName, "", "", "", "" };
            object managedSpec = mConverterWizardAssembly.CreateInstance(
               CONVERTER_MANAGED_SPEC_CLASS, 
               false, BindingFlags.Default, null, managedSpecParameters, null, null);

            // Create login credentials for the machine to be converted, without user name and password
            object[] loginCredentialsParameters = { hostName, 0, "", "" };                           
            object loginCredentials = mConverterWizardAssembly.CreateInstance(
               CONVERTER_LOGIN_CREDENTIALS_CLASS, 
               false, BindingFlags.Default, null, loginCredentialsParameters, null, null);

            // The method is found by name on the runtime type and called with the login
            // credentials first and the spec second.
            Type managedType = converterManaged.GetType();
            MethodInfo mi = managedType.GetMethod(CONVERTER_IMPORTMACHINEEX_FUNCTION);
            mi.Invoke(converterManaged, new Object[] { loginCredentials, managedSpec });
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }      
      }
      /// <summary>
      /// Scans only the top level of the folder for *.dll files, loading each one reflection-only,
      /// and returns the first file, in GetFiles order, whose modules contain the Managed type with
      /// an ImportMachineEx method. An empty folder name or no match gives an empty string. Files
      /// that fail to load, such as native dlls, are logged and skipped.
      /// </summary>
      private string FindConverterWizardDll(string folderName)
      {
         if (folderName.Length <= 0)
             return string.Empty;

         string fileName = string.Empty;
         bool typeFound = false;
         string[] files = Directory.GetFiles(folderName, "*.dll", SearchOption.TopDirectoryOnly);
         foreach (string file in files)
         {
            try
            {
               // Use ReflectionOnlyLoadFrom to find the type without loading the assembly for execution.
               Assembly assembly = Assembly.ReflectionOnlyLoadFrom(file);
               Module[] modules = assembly.GetModules();
               // Look for the type we need
               foreach (Module module in modules)
               {
                  Type type = module.GetType(CONVERTER_MANAGED_CLASS);
                  if (type != null)
                  {
                     MethodInfo mi = type.GetMethod(CONVERTER_IMPORTMACHINEEX_FUNCTION);
                     if (mi != null)
                     {
                        // We have the dll we want
                        typeFound = true;
                        // This break leaves only the module loop; the typeFound flag then ends the
                        // file loop below.
                        break;
                     }
                  }
               }
               if (typeFound)
               {
                  fileName = file;
                  break;
               }
            }
            catch (Exception e)
            {
               Globals.Vmomi.Service.Log.Trace("Error loading type, ignoring", e);
            }
         }
         return fileName;
      }

      private void miWithRecommendations_Click(object sender, EventArgs e)
      {
         ConvertToVMWithRecommendations();
      }

      /// <summary>
      /// Disposes the designer components container before the base class disposes the view.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisView));
         this.mButtonConsolidate = new System.Windows.Forms.Button();
         this.mButtonAdd = new System.Windows.Forms.Button();
         this.staticHelp = new System.Windows.Forms.Label();
         this.mButtonAuth = new System.Windows.Forms.Button();
         this.mButtonRemove = new System.Windows.Forms.Button();
         this.mItemContextMenu = new System.Windows.Forms.ContextMenu();
         this.miAuthenticate = new System.Windows.Forms.MenuItem();
         this.miResumeAnalysis = new System.Windows.Forms.MenuItem();
         this.miRemove = new System.Windows.Forms.MenuItem();
         this.miConvertToVM = new System.Windows.Forms.MenuItem();
         this.miUseConverter = new System.Windows.Forms.MenuItem();
         this.miWithRecommendations = new System.Windows.Forms.MenuItem();
         this.mList = new VpxClient.VirtualizationManagement.Analysis.AnalysisList();
         this.mColumnName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnCPUInfo = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnMemInfo = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnState = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnConfidence = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnCpu = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnMem = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mButtonConsolidate
         // 
         resources.ApplyResources(this.mButtonConsolidate, "mButtonConsolidate");
         this.mButtonConsolidate.BackColor = System.Drawing.SystemColors.Control;
         this.mButtonConsolidate.Name = "mButtonConsolidate";
         this.mButtonConsolidate.UseVisualStyleBackColor = false;
         this.mButtonConsolidate.Click += new System.EventHandler(this.mButtonConsolidate_Click);
         // 
         // mButtonAdd
         // 
         resources.ApplyResources(this.mButtonAdd, "mButtonAdd");
         this.mButtonAdd.BackColor = System.Drawing.SystemColors.Control;
         this.mButtonAdd.Name = "mButtonAdd";
         this.mButtonAdd.UseVisualStyleBackColor = false;
         this.mButtonAdd.Click += new System.EventHandler(this.mButtonAdd_Click);
         // 
         // staticHelp
         // 
         resources.ApplyResources(this.staticHelp, "staticHelp");
         this.staticHelp.Name = "staticHelp";
         // 
         // mButtonAuth
         // 
         resources.ApplyResources(this.mButtonAuth, "mButtonAuth");
         this.mButtonAuth.BackColor = System.Drawing.SystemColors.Control;
         this.mButtonAuth.Name = "mButtonAuth";
         this.mButtonAuth.UseVisualStyleBackColor = false;
         this.mButtonAuth.Click += new System.EventHandler(this.mButtonAuth_Click);
         // 
         // mButtonRemove
         // 
         resources.ApplyResources(this.mButtonRemove, "mButtonRemove");
         this.mButtonRemove.BackColor = System.Drawing.SystemColors.Control;
         this.mButtonRemove.Name = "mButtonRemove";
         this.mButtonRemove.UseVisualStyleBackColor = false;
         this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click);
         // 
         // mItemContextMenu
         // 
         this.mItemContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miAuthenticate,
            this.miResumeAnalysis,
            this.miConvertToVM,
            this.miRemove});
         // 
         // miAuthenticate
         // 
         this.miAuthenticate.Index = 0;
         resources.ApplyResources(this.miAuthenticate, "miAuthenticate");
         this.miAuthenticate.Click += new System.EventHandler(this.miAuthenticate_Click);
         // 
         // miResumeAnalysis
         // 
         this.miResumeAnalysis.Index = 1;
         resources.ApplyResources(this.miResumeAnalysis, "miResumeAnalysis");
         this.miResumeAnalysis.Click += new System.EventHandler(this.miResumeAnalysis_Click);
         // 
         // miRemove
         // 
         this.miRemove.Index = 3;
         resources.ApplyResources(this.miRemove, "miRemove");
         this.miRemove.Click += new System.EventHandler(this.miRemove_Click);
         // 
         // miConvertToVM
         // 
         this.miConvertToVM.Index = 2;
         this.miConvertToVM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miUseConverter,
            this.miWithRecommendations});
         resources.ApplyResources(this.miConvertToVM, "miConvertToVM");
         // 
         // miUseConverter
         // 
         this.miUseConverter.Index = 0;
         resources.ApplyResources(this.miUseConverter, "miUseConverter");
         this.miUseConverter.Click += new System.EventHandler(this.miUseConverter_Click);
         // 
         // miWithRecommendations
         // 
         this.miWithRecommendations.Index = 1;
         resources.ApplyResources(this.miWithRecommendations, "miWithRecommendations");
         this.miWithRecommendations.Click += new System.EventHandler(this.miWithRecommendations_Click);
         // 
         // mList
         // 
         resources.ApplyResources(this.mList, "mList");
         this.mList.AntiAliasedText = false;
         this.mList.ApplyMultiSelectionChanges = false;
         this.mList.AutoResizeVertical = false;
         this.mList.AutoSizeLastCol = false;
         this.mList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.ChangeSelectionOnRightClick = true;
         this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnName,
            this.mColumnCPUInfo,
            this.mColumnMemInfo,
            this.mColumnState,
            this.mColumnConfidence,
            this.mColumnCpu,
            this.mColumnMem});
         this.mList.ColumnsEx.Add(this.mColumnName);
         this.mList.ColumnsEx.Add(this.mColumnCPUInfo);
         this.mList.ColumnsEx.Add(this.mColumnMemInfo);
         this.mList.ColumnsEx.Add(this.mColumnState);
         this.mList.ColumnsEx.Add(this.mColumnConfidence);
         this.mList.ColumnsEx.Add(this.mColumnCpu);
         this.mList.ColumnsEx.Add(this.mColumnMem);
         this.mList.DefaultFilterColumns = null;
         this.mList.DefaultImageColumn = 0;
         this.mList.DefaultImageColumnIndex = -1;
         this.mList.DefaultInlineEditColumnIndex = -1;
         this.mList.DefaultShowFiltering = false;
         this.mList.DesignProp = true;
         this.mList.DisplayMessage = "";
         this.mList.DoubleBuffer = true;
         this.mList.DrawGrid = false;
         this.mList.EnableContextMenu = true;
         this.mList.EnableDelete = false;
         this.mList.EnableDrag = true;
         this.mList.EnableRename = true;
         this.mList.EnableSetRedraw = true;
         this.mList.EnableShowInView = false;
         this.mList.EnableShowInViewColor = false;
         this.mList.EnableSubitemSelection = false;
         this.mList.EndDrag = false;
         this.mList.EndTrack = false;
         this.mList.EscapeEdit = false;
         this.mList.Filtered = false;
         this.mList.FullRowSelect = true;
         this.mList.HasEmbeddedControls = false;
         this.mList.HeaderColumnsWidthProp = "";
         this.mList.HeaderControlHeight = 17;
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
         this.mList.InitialExpandState = true;
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.Loading = false;
         this.mList.MaxLengthInlineEditing = 80;
         this.mList.Name = "mList";
         this.mList.Path = "";
         this.mList.RawUpdatesListeners = null;
         this.mList.RemovingItems = false;
         this.mList.SavePropWhenDestroyed = false;
         this.mList.SavePropWhenModified = true;
         this.mList.ShowLines = false;
         this.mList.SortedColumnProp = "";
         this.mList.SubitemSelectionIndex = -1;
         this.mList.UseCompatibleStateImageBehavior = false;
         this.mList.UseHeaderFont = true;
         this.mList.UseInitialExpandState = true;
         this.mList.View = System.Windows.Forms.View.Details;
         this.mList.VIService = null;
         this.mList.SelectedIndexChanged += new System.EventHandler(this.mList_SelectedIndexChanged);
         // 
         // mColumnName
         // 
         this.mColumnName.AllowDuplicateText = true;
         this.mColumnName.AntiAliasedText = false;
         this.mColumnName.CanCollapseExpand = false;
         this.mColumnName.CanDrag = true;
         this.mColumnName.CanEdit = false;
         this.mColumnName.CanResize = true;
         this.mColumnName.CanSort = true;
         this.mColumnName.CheckBoxImage = null;
         this.mColumnName.CheckBoxImageCount = 5;
         this.mColumnName.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnName.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnName.CollapseExpandImage = null;
         this.mColumnName.CollapseExpandImageCount = 1;
         this.mColumnName.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnName.ColumnImage = null;
         this.mColumnName.ColumnImageCount = 1;
         this.mColumnName.ColumnImageCountEx = 1;
         this.mColumnName.ColumnImageEx = null;
         this.mColumnName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnName.Custom = false;
         this.mColumnName.Disabled = false;
         this.mColumnName.HasCheckBox = false;
         this.mColumnName.HasMultiLineText = false;
         this.mColumnName.HasRadioButton = false;
         this.mColumnName.HdrColumnImageCount = 1;
         this.mColumnName.HdrImageIndex = 0;
         this.mColumnName.HeaderImage = null;
         this.mColumnName.Hidden = false;
         this.mColumnName.ImageOffset = 4;
         this.mColumnName.IntegralHeight = false;
         this.mColumnName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnName.LinkColor = System.Drawing.Color.Blue;
         this.mColumnName.LinkLabel = false;
         this.mColumnName.RadioButtonImage = null;
         this.mColumnName.RadioButtonImageCount = 4;
         this.mColumnName.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnName.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnName, "mColumnName");
         this.mColumnName.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnName.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnName.ValidateValue = false;
         this.mColumnName.WidthEx = 60;
         // 
         // mColumnCPUInfo
         // 
         this.mColumnCPUInfo.AllowDuplicateText = true;
         this.mColumnCPUInfo.AntiAliasedText = false;
         this.mColumnCPUInfo.CanCollapseExpand = false;
         this.mColumnCPUInfo.CanDrag = true;
         this.mColumnCPUInfo.CanEdit = false;
         this.mColumnCPUInfo.CanResize = true;
         this.mColumnCPUInfo.CanSort = true;
         this.mColumnCPUInfo.CheckBoxImage = null;
         this.mColumnCPUInfo.CheckBoxImageCount = 5;
         this.mColumnCPUInfo.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnCPUInfo.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCPUInfo.CollapseExpandImage = null;
         this.mColumnCPUInfo.CollapseExpandImageCount = 1;
         this.mColumnCPUInfo.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCPUInfo.ColumnImage = null;
         this.mColumnCPUInfo.ColumnImageCount = 1;
         this.mColumnCPUInfo.ColumnImageCountEx = 1;
         this.mColumnCPUInfo.ColumnImageEx = null;
         this.mColumnCPUInfo.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnCPUInfo.Custom = false;
         this.mColumnCPUInfo.Disabled = false;
         this.mColumnCPUInfo.HasCheckBox = false;
         this.mColumnCPUInfo.HasMultiLineText = false;
         this.mColumnCPUInfo.HasRadioButton = false;
         this.mColumnCPUInfo.HdrColumnImageCount = 1;
         this.mColumnCPUInfo.HdrImageIndex = 0;
         this.mColumnCPUInfo.HeaderImage = null;
         this.mColumnCPUInfo.Hidden = false;
         this.mColumnCPUInfo.ImageOffset = 4;
         this.mColumnCPUInfo.IntegralHeight = false;
         this.mColumnCPUInfo.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnCPUInfo.LinkColor = System.Drawing.Color.Blue;
         this.mColumnCPUInfo.LinkLabel = false;
         this.mColumnCPUInfo.RadioButtonImage = null;
         this.mColumnCPUInfo.RadioButtonImageCount = 4;
         this.mColumnCPUInfo.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCPUInfo.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnCPUInfo, "mColumnCPUInfo");
         this.mColumnCPUInfo.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnCPUInfo.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnCPUInfo.ValidateValue = false;
         this.mColumnCPUInfo.WidthEx = 60;
         // 
         // mColumnMemInfo
         // 
         this.mColumnMemInfo.AllowDuplicateText = true;
         this.mColumnMemInfo.AntiAliasedText = false;
         this.mColumnMemInfo.CanCollapseExpand = false;
         this.mColumnMemInfo.CanDrag = true;
         this.mColumnMemInfo.CanEdit = false;
         this.mColumnMemInfo.CanResize = true;
         this.mColumnMemInfo.CanSort = true;
         this.mColumnMemInfo.CheckBoxImage = null;
         this.mColumnMemInfo.CheckBoxImageCount = 5;
         this.mColumnMemInfo.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnMemInfo.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMemInfo.CollapseExpandImage = null;
         this.mColumnMemInfo.CollapseExpandImageCount = 1;
         this.mColumnMemInfo.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMemInfo.ColumnImage = null;
         this.mColumnMemInfo.ColumnImageCount = 1;
         this.mColumnMemInfo.ColumnImageCountEx = 1;
         this.mColumnMemInfo.ColumnImageEx = null;
         this.mColumnMemInfo.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ByteString;
         this.mColumnMemInfo.Custom = false;
         this.mColumnMemInfo.Disabled = false;
         this.mColumnMemInfo.HasCheckBox = false;
         this.mColumnMemInfo.HasMultiLineText = false;
         this.mColumnMemInfo.HasRadioButton = false;
         this.mColumnMemInfo.HdrColumnImageCount = 1;
         this.mColumnMemInfo.HdrImageIndex = 0;
         this.mColumnMemInfo.HeaderImage = null;
         this.mColumnMemInfo.Hidden = false;
         this.mColumnMemInfo.ImageOffset = 4;
         this.mColumnMemInfo.IntegralHeight = false;
         this.mColumnMemInfo.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnMemInfo.LinkColor = System.Drawing.Color.Blue;
         this.mColumnMemInfo.LinkLabel = false;
         this.mColumnMemInfo.RadioButtonImage = null;
         this.mColumnMemInfo.RadioButtonImageCount = 4;
         this.mColumnMemInfo.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMemInfo.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnMemInfo, "mColumnMemInfo");
         this.mColumnMemInfo.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnMemInfo.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnMemInfo.ValidateValue = false;
         this.mColumnMemInfo.WidthEx = 60;
         // 
         // mColumnState
         // 
         this.mColumnState.AllowDuplicateText = true;
         this.mColumnState.AntiAliasedText = false;
         this.mColumnState.CanCollapseExpand = false;
         this.mColumnState.CanDrag = true;
         this.mColumnState.CanEdit = false;
         this.mColumnState.CanResize = true;
         this.mColumnState.CanSort = true;
         this.mColumnState.CheckBoxImage = null;
         this.mColumnState.CheckBoxImageCount = 5;
         this.mColumnState.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnState.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnState.CollapseExpandImage = null;
         this.mColumnState.CollapseExpandImageCount = 1;
         this.mColumnState.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnState.ColumnImage = null;
         this.mColumnState.ColumnImageCount = 1;
         this.mColumnState.ColumnImageCountEx = 1;
         this.mColumnState.ColumnImageEx = null;
         this.mColumnState.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnState.Custom = false;
         this.mColumnState.Disabled = false;
         this.mColumnState.HasCheckBox = false;
         this.mColumnState.HasMultiLineText = false;
         this.mColumnState.HasRadioButton = false;
         this.mColumnState.HdrColumnImageCount = 1;
         this.mColumnState.HdrImageIndex = 0;
         this.mColumnState.HeaderImage = null;
         this.mColumnState.Hidden = false;
         this.mColumnState.ImageOffset = 4;
         this.mColumnState.IntegralHeight = false;
         this.mColumnState.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnState.LinkColor = System.Drawing.Color.Blue;
         this.mColumnState.LinkLabel = false;
         this.mColumnState.RadioButtonImage = null;
         this.mColumnState.RadioButtonImageCount = 4;
         this.mColumnState.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnState.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnState, "mColumnState");
         this.mColumnState.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnState.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnState.ValidateValue = false;
         this.mColumnState.WidthEx = 60;
         // 
         // mColumnConfidence
         // 
         this.mColumnConfidence.AllowDuplicateText = true;
         this.mColumnConfidence.AntiAliasedText = false;
         this.mColumnConfidence.CanCollapseExpand = false;
         this.mColumnConfidence.CanDrag = true;
         this.mColumnConfidence.CanEdit = false;
         this.mColumnConfidence.CanResize = true;
         this.mColumnConfidence.CanSort = true;
         this.mColumnConfidence.CheckBoxImage = null;
         this.mColumnConfidence.CheckBoxImageCount = 5;
         this.mColumnConfidence.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnConfidence.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnConfidence.CollapseExpandImage = null;
         this.mColumnConfidence.CollapseExpandImageCount = 1;
         this.mColumnConfidence.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnConfidence.ColumnImage = null;
         this.mColumnConfidence.ColumnImageCount = 1;
         this.mColumnConfidence.ColumnImageCountEx = 1;
         this.mColumnConfidence.ColumnImageEx = null;
         this.mColumnConfidence.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnConfidence.Custom = false;
         this.mColumnConfidence.Disabled = false;
         this.mColumnConfidence.HasCheckBox = false;
         this.mColumnConfidence.HasMultiLineText = false;
         this.mColumnConfidence.HasRadioButton = false;
         this.mColumnConfidence.HdrColumnImageCount = 1;
         this.mColumnConfidence.HdrImageIndex = 0;
         this.mColumnConfidence.HeaderImage = null;
         this.mColumnConfidence.Hidden = false;
         this.mColumnConfidence.ImageOffset = 4;
         this.mColumnConfidence.IntegralHeight = false;
         this.mColumnConfidence.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnConfidence.LinkColor = System.Drawing.Color.Blue;
         this.mColumnConfidence.LinkLabel = false;
         this.mColumnConfidence.RadioButtonImage = null;
         this.mColumnConfidence.RadioButtonImageCount = 4;
         this.mColumnConfidence.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnConfidence.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnConfidence, "mColumnConfidence");
         this.mColumnConfidence.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnConfidence.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnConfidence.ValidateValue = false;
         this.mColumnConfidence.WidthEx = 60;
         // 
         // mColumnCpu
         // 
         this.mColumnCpu.AllowDuplicateText = true;
         this.mColumnCpu.AntiAliasedText = false;
         this.mColumnCpu.CanCollapseExpand = false;
         this.mColumnCpu.CanDrag = true;
         this.mColumnCpu.CanEdit = false;
         this.mColumnCpu.CanResize = true;
         this.mColumnCpu.CanSort = true;
         this.mColumnCpu.CheckBoxImage = null;
         this.mColumnCpu.CheckBoxImageCount = 5;
         this.mColumnCpu.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnCpu.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCpu.CollapseExpandImage = null;
         this.mColumnCpu.CollapseExpandImageCount = 1;
         this.mColumnCpu.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCpu.ColumnImage = null;
         this.mColumnCpu.ColumnImageCount = 1;
         this.mColumnCpu.ColumnImageCountEx = 1;
         this.mColumnCpu.ColumnImageEx = null;
         this.mColumnCpu.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Speed;
         this.mColumnCpu.Custom = false;
         this.mColumnCpu.Disabled = false;
         this.mColumnCpu.HasCheckBox = false;
         this.mColumnCpu.HasMultiLineText = false;
         this.mColumnCpu.HasRadioButton = false;
         this.mColumnCpu.HdrColumnImageCount = 1;
         this.mColumnCpu.HdrImageIndex = 0;
         this.mColumnCpu.HeaderImage = null;
         this.mColumnCpu.Hidden = false;
         this.mColumnCpu.ImageOffset = 4;
         this.mColumnCpu.IntegralHeight = false;
         this.mColumnCpu.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnCpu.LinkColor = System.Drawing.Color.Blue;
         this.mColumnCpu.LinkLabel = false;
         this.mColumnCpu.RadioButtonImage = null;
         this.mColumnCpu.RadioButtonImageCount = 4;
         this.mColumnCpu.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnCpu.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnCpu, "mColumnCpu");
         this.mColumnCpu.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnCpu.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnCpu.ValidateValue = false;
         this.mColumnCpu.WidthEx = 120;
         // 
         // mColumnMem
         // 
         this.mColumnMem.AllowDuplicateText = true;
         this.mColumnMem.AntiAliasedText = false;
         this.mColumnMem.CanCollapseExpand = false;
         this.mColumnMem.CanDrag = true;
         this.mColumnMem.CanEdit = false;
         this.mColumnMem.CanResize = true;
         this.mColumnMem.CanSort = true;
         this.mColumnMem.CheckBoxImage = null;
         this.mColumnMem.CheckBoxImageCount = 5;
         this.mColumnMem.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unmarked;
         this.mColumnMem.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMem.CollapseExpandImage = null;
         this.mColumnMem.CollapseExpandImageCount = 1;
         this.mColumnMem.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMem.ColumnImage = null;
         this.mColumnMem.ColumnImageCount = 1;
         this.mColumnMem.ColumnImageCountEx = 1;
         this.mColumnMem.ColumnImageEx = null;
         this.mColumnMem.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Speed;
         this.mColumnMem.Custom = false;
         this.mColumnMem.Disabled = false;
         this.mColumnMem.HasCheckBox = false;
         this.mColumnMem.HasMultiLineText = false;
         this.mColumnMem.HasRadioButton = false;
         this.mColumnMem.HdrColumnImageCount = 1;
         this.mColumnMem.HdrImageIndex = 0;
         this.mColumnMem.HeaderImage = null;
         this.mColumnMem.Hidden = false;
         this.mColumnMem.ImageOffset = 4;
         this.mColumnMem.IntegralHeight = false;
         this.mColumnMem.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
         this.mColumnMem.LinkColor = System.Drawing.Color.Blue;
         this.mColumnMem.LinkLabel = false;
         this.mColumnMem.RadioButtonImage = null;
         this.mColumnMem.RadioButtonImageCount = 4;
         this.mColumnMem.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnMem.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnMem, "mColumnMem");
         this.mColumnMem.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
         this.mColumnMem.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnMem.ValidateValue = false;
         this.mColumnMem.WidthEx = 120;
         // 
         // AnalysisView
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.mButtonRemove);
         this.Controls.Add(this.mButtonAuth);
         this.Controls.Add(this.staticHelp);
         this.Controls.Add(this.mButtonAdd);
         this.Controls.Add(this.mButtonConsolidate);
         this.Controls.Add(this.mList);
         this.Name = "AnalysisView";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
      #endregion Methods

   }
}
