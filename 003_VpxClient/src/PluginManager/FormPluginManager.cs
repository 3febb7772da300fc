using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using VpxClient.PluginManager;
using VpxClient.Common;
using VimUtils = VpxClientCommon.Util;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using VpxClientCommon.Util;
using System.Reflection;
using System.Collections;

namespace VpxClient.PluginManager
{
   /// <summary>
   /// Dialog with an Available tab for server extensions and an Installed tab for local DLL and
   /// script plug-ins.
   /// </summary>
   public class FormPluginManager : Form
   {
      // Store the list of installed plugins for this user
      internal const string REGKEY_INSTALLED_PLUGINS = @"Software\VMware, Inc.\VMware Virtual Infrastructure Client\Plugins";

      private PluginManager mPluginManager;
      private Hashtable mPluginsOnServer;
      private List<string> mInstalledPluginsOnClient;

      // Delegate for refreshing plugins.
      private delegate void DoPost();

      private String mDllPath;

      private IContainer components;
      private Button mOkBtn;
      private TabControl mTabControl;
      private TabPage mAvailableTab;
      private TabPage mInstalledTab;
      private Panel mAvailablePluginContainer;
      private Panel mInstalledPlugins;

      // OK button is enabled based on user input.
      public bool OKEnabled {
         set {
            mOkBtn.Enabled = value;
         }
      }

      /**
       * Constructor:
       *    Discover server plugins and installed (on the client) plugins
       */
      public FormPluginManager()
      {
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         InitializeComponent();

         mPluginManager = Globals.ThePluginManager;
         mDllPath = mPluginManager.DllPath;

         mPluginsOnServer = new Hashtable();
         mInstalledPluginsOnClient = new List<string>();

         // Must run before LoadInstalledPlugins, which looks up server extensions in
         // mPluginsOnServer by key and version.
         DiscoverServerPlugins();
         LoadInstalledPlugins();
      }

      /**
       * Form has been loaded:
       *    Populate available plugins
       */
      protected override void OnLoad(System.EventArgs e)
      {
         // The Available tab is filled here, after the constructor has collected the installed
         // keys it checks against.
         LoadServerPlugins();
         base.OnLoad(e);
      }

      /**
       * Get a list of installed plugins on the client via the windows registry
       */
      private void DiscoverInstalledPlugins()
      {
         RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_INSTALLED_PLUGINS);

         // Check the key for entries.
         if (key != null) {
            string[] nameValues = key.GetValueNames();

            // For each entry, add to installed plugin list.
            foreach (string name in nameValues) {
               mInstalledPluginsOnClient.Add((string)key.GetValue(name));
            }
         }
      }

      /**
       * Discover all the plugins available on the server
       */
      private void DiscoverServerPlugins()
      {
         try {
            // Get all available plugins on server
            System.Collections.ArrayList pluginsToDiscover = mPluginManager.DiscoverServerPlugins();

            foreach (Vmomi.Extension pluginServer in pluginsToDiscover) {
               // String + version uniquely identifies plugin
               mPluginsOnServer[pluginServer.Key + " " + pluginServer.Version] = pluginServer;
               
               // Check if any installed plugins on client match the server plugins
               if (mPluginManager.IsExtensionInstalled(pluginServer.Key)) {
                  mInstalledPluginsOnClient.Add(pluginServer.Key);
               } 
            }
         } catch (Exception e) {
            // On failure, extensions added before the error stay in the table.
            Dialogs.ShowException(e);
         }
      }

      /**
       * Populate available plugins.
       *    Any plugins that matches an installed plugin will have its install button disabled
       */
      private void LoadServerPlugins()
      {
         int index = 0;

         // Hashtable order is not defined, so the listing order can vary.
         foreach (Vmomi.Extension pluginExt in mPluginsOnServer.Values) {
            bool isInstalled = false;
            bool isScriptPlugin = false;
            
            // Don't show script plugins that are already installed.
            foreach(Vmomi.Extension scriptExt in mPluginManager.ScriptPlugins.Values) {
               if(pluginExt.Key == scriptExt.Key) {
                  isScriptPlugin = true;
                  break;
               }
            }

            if(!isScriptPlugin) {

               // Check if its installed and update install button.
               if (mInstalledPluginsOnClient.Contains(pluginExt.Key)) {
                  isInstalled = true;
               } 

               PluginControl pc = new PluginControl(pluginExt, isInstalled);
               pc.PluginInstalled += new EventHandler(pc_PluginInstalled);
               pc.DllPath = mDllPath;
               pc.Anchor = pc.Anchor | AnchorStyles.Right;
               // Controls stack vertically. With heights of 40, the Y positions are 0, 40, 80.
               pc.Location = new Point(0, index);
               mAvailablePluginContainer.Controls.Add(pc);
               index += pc.Height;
            }
         }
      }

      /**
       * Populate Installed Plugins Tab
       */
      private void LoadInstalledPlugins()
      {
         // Cleared so that a reload from pc_PluginInstalled does not add duplicates.
         mInstalledPlugins.Controls.Clear();

         int index = 0;
         // The keys are copied so that entries can be removed inside the loop.
         foreach (string dll in new ArrayList(mPluginManager.ValidPlugins.Keys)) 
         {
            Assembly a = (Assembly)mPluginManager.ValidPlugins[dll];
            FileInfo fileInfo = new FileInfo(a.Location);

            // Remove entry if physical location is missing.
            if (!fileInfo.Exists) {
               mPluginManager.ValidPlugins.Remove(dll);
            } 
            else 
            {
               FileVersionInfo fileVer = FileVersionInfo.GetVersionInfo(a.Location);

               String[] arrAssemblyName = a.FullName.Split(new char[] { '=' });
               String strVersion = arrAssemblyName[1].Substring(0, arrAssemblyName[1].IndexOf(','));

               Vmomi.Extension pluginExt = null;
               VIAppImpl vi = null;
               foreach (Assembly assm in mPluginManager.Plugins.Keys) {
                  // Assemblies are matched by display string, not by reference.
                  if(assm.ToString() == a.ToString()) {
                     vi = mPluginManager.Plugins[assm] as VIAppImpl;
                     break;
                  }
               }
               // if installed plugins not where we expect, fail gracefully
               if (vi != null) {
                  // The assembly version must equal the server's version string exactly. Otherwise
                  // pluginExt stays null.
                  pluginExt = (Vmomi.Extension)mPluginsOnServer[vi.Key + " " + strVersion];
               }
               
               // Check registry for UIProperty
               String name = "";
               RegKey.GetUIProp(dll, ref name);

               // pluginExt may be null here.
               PluginControl pc = new PluginControl(pluginExt, dll, name, fileVer);
               pc.DllPath = mDllPath;
               pc.Anchor = pc.Anchor | AnchorStyles.Right;
               pc.Location = new Point(0, index);
               mInstalledPlugins.Controls.Add(pc);
               index += pc.Height;
            }
         }

         // Script plug-ins are listed after the DLL plug-ins, and index keeps accumulating.
         foreach (String pfile in mPluginManager.ScriptPlugins.Keys)
         {
            Vmomi.Extension pluginExt = (Vmomi.Extension)mPluginManager.ScriptPlugins[pfile];

            // Check registry for UIProperty
            String name = "";
            RegKey.GetUIProp(pfile, ref name);

            PluginControl pc = new PluginControl(pluginExt, pfile, name);
            pc.DllPath = mDllPath;
            pc.Anchor = pc.Anchor | AnchorStyles.Right;
            pc.Location = new Point(0, index);
            mInstalledPlugins.Controls.Add(pc);
            index += pc.Height;

         }
      }
      
      /**
       * Plugin installed occurred on a child 
       * so we need to remove all controls and re-populate
       * everything
       */
      private void pc_PluginInstalled(object sender, EventArgs e)
      {
         // if the dialog is visible, use invoke to reload the installed plugins
         // otherwise, ignore installation event
         if (this.Visible == true) {
            // Invoke runs the reload on the UI thread and blocks until it finishes. While the
            // dialog is hidden, the event is dropped.
            this.Invoke(new DoPost(LoadInstalledPlugins));
         }
      }

      /**
       * Clean up
       */
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPluginManager));
         mOkBtn = new Button();
         mTabControl = new TabControl();
         mAvailableTab = new TabPage();
         mAvailablePluginContainer = new Panel();
         mInstalledTab = new TabPage();
         mInstalledPlugins = new Panel();
         mTabControl.SuspendLayout();
         mAvailableTab.SuspendLayout();
         mInstalledTab.SuspendLayout();
         this.SuspendLayout();
         // 
         // mOkBtn
         // 
         mOkBtn.DialogResult = DialogResult.OK;
         resources.ApplyResources(mOkBtn, "mOkBtn");
         mOkBtn.Name = "mOkBtn";
         mOkBtn.UseVisualStyleBackColor = true;
         // 
         // mTabControl
         // 
         mTabControl.Controls.Add(mAvailableTab);
         mTabControl.Controls.Add(mInstalledTab);
         resources.ApplyResources(mTabControl, "mTabControl");
         mTabControl.Name = "mTabControl";
         mTabControl.SelectedIndex = 0;
         // 
         // mAvailableTab
         // 
         mAvailableTab.Controls.Add(mAvailablePluginContainer);
         resources.ApplyResources(mAvailableTab, "mAvailableTab");
         mAvailableTab.Name = "mAvailableTab";
         mAvailableTab.UseVisualStyleBackColor = true;
         // 
         // mAvailablePluginContainer
         // 
         resources.ApplyResources(mAvailablePluginContainer, "mAvailablePluginContainer");
         mAvailablePluginContainer.BackColor = SystemColors.Window;
         mAvailablePluginContainer.BorderStyle = BorderStyle.Fixed3D;
         mAvailablePluginContainer.Name = "mAvailablePluginContainer";
         // 
         // mInstalledTab
         // 
         mInstalledTab.Controls.Add(mInstalledPlugins);
         resources.ApplyResources(mInstalledTab, "mInstalledTab");
         mInstalledTab.Name = "mInstalledTab";
         mInstalledTab.UseVisualStyleBackColor = true;
         // 
         // mInstalledPlugins
         // 
         resources.ApplyResources(mInstalledPlugins, "mInstalledPlugins");
         mInstalledPlugins.BackColor = SystemColors.Window;
         mInstalledPlugins.BorderStyle = BorderStyle.Fixed3D;
         mInstalledPlugins.Name = "mInstalledPlugins";
         // 
         // FormPluginManager
         // 
         this.AcceptButton = mOkBtn;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(mOkBtn);
         this.Controls.Add(mTabControl);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormPluginManager";
         this.ShowInTaskbar = false;
         mTabControl.ResumeLayout(false);
         mAvailableTab.ResumeLayout(false);
         mInstalledTab.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
