using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Host;
using VmomiSupport;
using Service = VmomiSupport.Service;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;

namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>
   /// The datastore browser as the virtual machine editor uses it: dialogs to pick a CD-ROM or
   /// floppy image, a virtual disk or any file on the datastores a virtual machine may use, and
   /// checks that a datastore path ("[datastore] folder/file") names a file. Each datastore is
   /// searched with the host's browser when it sees that datastore; a new machine in a DRS
   /// cluster without hosts (BrowsingDRSVM) has no host, so each datastore is searched with its
   /// own browser. Explore opens a window to look through one datastore.
   /// </summary>
   public class DatastoreBrowserUserInterface : IDatastoreBrowserUI
   {
      #region Fields

      private Service mService;
      private Vmomi.Vm.DatastoreInfoArray mDatastores;
      private DatastoreBrowser mBrowser;
      private bool mBrowsePrivilege = true;
      private bool mBrowsingDRSVM;

      #endregion

      /// <summary>
      /// A browser of the datastores the configuration target lists, searched with the host's
      /// datastore browser.
      /// </summary>
      public DatastoreBrowserUserInterface(Service service, Vmomi.Vm.DatastoreInfoArray datastores,
                                           DatastoreBrowser browser)
      {
         mService = service;
         mDatastores = datastores;
         mBrowser = browser;
      }

      #region Properties

      /// <summary>False when the user may not browse the datastores; the browse calls then refuse.</summary>
      public bool BrowsePrivilege
      {
         get { return mBrowsePrivilege; }
         set { mBrowsePrivilege = value; }
      }

      /// <summary>True for a new machine in a DRS cluster that has no host to browse with.</summary>
      public bool BrowsingDRSVM
      {
         get { return mBrowsingDRSVM; }
         set { mBrowsingDRSVM = value; }
      }

      #endregion

      #region Browsing

      public bool BrowseForIsoImage(ref string path)
      {
         DatastoreBrowser.FileInfo info;
         return Browse(SearchFileTypes.ISO, false, false, ref path, out info);
      }

      bool IDatastoreBrowserUI.BrowseForIsoImage(out string path)
      {
         path = string.Empty;
         return BrowseForIsoImage(ref path);
      }

      public bool BrowseForFloppyImage(ref string path)
      {
         DatastoreBrowser.FileInfo info;
         return Browse(SearchFileTypes.Floppy, false, false, ref path, out info);
      }

      /// <summary>Lets the user name a floppy image that does not exist yet.</summary>
      public bool BrowseNewFloppyImage(ref string path)
      {
         DatastoreBrowser.FileInfo info;
         return Browse(SearchFileTypes.Floppy, true, true, ref path, out info);
      }

      public bool BrowseForExistingOrNewFile(ref string path)
      {
         DatastoreBrowser.FileInfo info;
         return Browse(SearchFileTypes.All, true, false, ref path, out info);
      }

      /// <summary>
      /// Lets the user pick a virtual disk. Every disk the stand-in's datastores hold is of the
      /// one kind the editor accepts, so the kinds of disk asked for narrow nothing.
      /// </summary>
      public bool BrowseForVmDisk(ref string path, TypeArray diskTypes, ref DatastoreBrowser.VmDiskInfo info)
      {
         DatastoreBrowser.FileInfo picked;
         bool ok = Browse(SearchFileTypes.VmDisk, false, false, ref path, out picked);
         if (ok)
         {
            info = picked as DatastoreBrowser.VmDiskInfo;
         }
         return ok;
      }

      /// <summary>Shows the browse dialog; path carries the folder to start in and the path chosen.</summary>
      private bool Browse(SearchFileTypes type, bool allowNew, bool mustBeNew, ref string path,
                          out DatastoreBrowser.FileInfo info)
      {
         info = null;
         if (!mBrowsePrivilege)
         {
            Dialogs.ShowError(Resource.GetString("DatastoreBrowser.NoPrivilege"),
                              Resource.GetString("DatastoreBrowser.Title"));
            return false;
         }
         using (DatastoreBrowseDialog dialog = new DatastoreBrowseDialog(Browsers(), type, allowNew, mustBeNew))
         {
            if (dialog.ShowDialog(Form.ActiveForm) != DialogResult.OK)
            {
               return false;
            }
            path = dialog.Path;
            info = dialog.File;
            return true;
         }
      }

      /// <summary>The datastores to offer, each with the browser that searches it.</summary>
      private IDictionary<Datastore, DatastoreBrowser> Browsers()
      {
         List<Datastore> datastores = new List<Datastore>();
         if (mDatastores != null)
         {
            foreach (Vmomi.Vm.DatastoreInfo dsInfo in mDatastores)
            {
               if (dsInfo.Datastore != null && dsInfo.Datastore.Datastore != null)
               {
                  datastores.Add(dsInfo.Datastore.Datastore);
               }
            }
         }
         else if (mBrowser != null)
         {
            datastores.AddRange(mBrowser.GetDatastore());
         }
         // Only the datastores the user may browse are offered.
         Dictionary<Datastore, DatastoreBrowser> browsers = new Dictionary<Datastore, DatastoreBrowser>();
         foreach (Datastore ds in datastores)
         {
            if (MayBrowse(mService, ds))
            {
               browsers[ds] = BrowserFor(ds);
            }
         }
         return browsers;
      }

      private static bool MayBrowse(Service service, Datastore ds)
      {
         return service == null || service.PermissionsManager == null
            || service.PermissionsManager.IsPrivilegeGrantedOnEntity(ds, PrivilegeIds.Datastore.Browse);
      }

      private DatastoreBrowser BrowserFor(Datastore ds)
      {
         if (!mBrowsingDRSVM && mBrowser != null && mBrowser.GetDatastore().Contains(ds))
         {
            return mBrowser;
         }
         return ds.GetBrowser();
      }

      #endregion

      #region Checking paths

      /// <summary>True when the datastore path names a file of the given kind.</summary>
      public bool CheckIfFileExists(string path, SearchFileTypes type)
      {
         return FindFile(path, DatastoreExplorerControl.SpecFor(type, false).Query) != null;
      }

      /// <summary>True when the datastore path names a file the query asks for; info describes it.</summary>
      public bool CheckFileExists(string path, out DatastoreBrowser.FileInfo info, DatastoreBrowser.QueryArray query)
      {
         info = FindFile(path, query);
         return info != null;
      }

      /// <summary>What the browser tells of the file at the datastore path, or null when there is none.</summary>
      private DatastoreBrowser.FileInfo FindFile(string path, DatastoreBrowser.QueryArray query)
      {
         if (string.IsNullOrEmpty(path))
         {
            return null;
         }
         path = path.Trim();
         int close = path.IndexOf(']');
         int slash = path.LastIndexOf('/');
         if (!path.StartsWith("[", StringComparison.Ordinal) || close < 0)
         {
            return null;
         }
         string folder = slash > close ? path.Substring(0, slash) : path.Substring(0, close + 1);
         string name = (slash > close ? path.Substring(slash + 1) : path.Substring(close + 1)).Trim();
         string dsName = path.Substring(1, close - 1);
         foreach (KeyValuePair<Datastore, DatastoreBrowser> entry in Browsers())
         {
            if (entry.Key.GetName() != dsName)
            {
               continue;
            }
            DatastoreBrowser.SearchSpec spec = new DatastoreBrowser.SearchSpec();
            spec.Query = query;
            spec.MatchPattern = new string[] { name };
            try
            {
               DatastoreBrowser.SearchResults results = entry.Value.Search(folder, spec);
               if (results.File != null)
               {
                  foreach (DatastoreBrowser.FileInfo file in results.File)
                  {
                     if (file.Path == name)
                     {
                        return file;
                     }
                  }
               }
            }
            catch (Vmomi.Fault.FileNotFound)
            {
            }
         }
         return null;
      }

      #endregion

      #region Exploring

      /// <summary>
      /// Opens a window that shows the datastore's folders, from folderPath when given, when the
      /// user may browse the datastore. Its files' menu adds a virtual machine to the inventory
      /// through the handler and copies paths to the clipboard.
      /// </summary>
      public static void Explore(Service service, Datastore ds, string folderPath,
                                 DatastoreExplorerControl.RegisterSelectedVMHandler registerVM,
                                 DatastoreBrowserClipboard clipboard)
      {
         if (!MayBrowse(service, ds))
         {
            Dialogs.ShowError(Resource.GetString("DatastoreBrowser.NoPrivilege"),
                              Resource.GetString("DatastoreBrowser.Title"));
            return;
         }
         DatastoreExplorerControl explorer = new DatastoreExplorerControl();
         explorer.Dock = DockStyle.Fill;
         explorer.RegisterVMCallback = registerVM;
         explorer.Clipboard = clipboard ?? new DatastoreBrowserClipboard();
         Dictionary<Datastore, DatastoreBrowser> browsers = new Dictionary<Datastore, DatastoreBrowser>();
         browsers[ds] = ds.GetBrowser();
         explorer.SetDatastores(browsers);
         explorer.OpenFolder(folderPath);

         Form window = new Form();
         window.Text = string.Format(Resource.GetString("DatastoreBrowser.ExploreTitle"), ds.GetName());
         window.ClientSize = new Size(600, 400);
         window.StartPosition = FormStartPosition.CenterScreen;
         window.Controls.Add(explorer);
         window.Show();
      }

      #endregion
   }
}
