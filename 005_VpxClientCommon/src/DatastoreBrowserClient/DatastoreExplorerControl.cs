/*
 * Shows some datastores as a folder tree and lists the selected folder's contents beside it. Each
 * datastore gets a root node with a placeholder child, so the tree can show an expand glyph before
 * any search; expanding or opening a root replaces the placeholder with one level of folders
 * through LoadSubFolders. Tree nodes carry datastore paths in their Tag, and list items carry the
 * browser's FileInfo. Every search goes through Search, which picks the browser of the datastore
 * whose "[name]" begins the path, so SetDatastores must be called before anything can be listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vmomi;
using Vmomi.Host;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;

namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>
   /// Shows the folders of some datastores on the left and what the selected folder holds on
   /// the right. Double-clicking a folder opens it; double-clicking a file activates it (the
   /// browse dialog takes it). In an explorer window the files' menu offers to add a virtual
   /// machine's configuration file to the inventory (through RegisterVMCallback) and to copy
   /// the selected paths to the clipboard.
   /// </summary>
   public class DatastoreExplorerControl : UserControl
   {
      /// <summary>Adds the virtual machine of the configuration file at pathName to the inventory.</summary>
      public delegate void RegisterSelectedVMHandler(Form parentForm, string pathName, bool asTemplate);

      #region Fields

      private TreeView mFolderTree;
      private ListView mFileList;
      private ColumnHeader mNameColumn;
      private ColumnHeader mTypeColumn;
      private Splitter mSplitter;
      private ContextMenu mFileMenu;
      private MenuItem mMenuRegister;
      private MenuItem mMenuCopy;

      /// <summary>
      /// Starts empty, so a search before SetDatastores finds no datastore and Search returns null
      /// instead of throwing.
      /// </summary>
      private Dictionary<Datastore, DatastoreBrowser> mBrowsers = new Dictionary<Datastore, DatastoreBrowser>();
      private SearchFileTypes mFileType = SearchFileTypes.All;
      private RegisterSelectedVMHandler mRegisterVMCallback;
      private DatastoreBrowserClipboard mClipboard;

      #endregion

      /// <summary>A file was double-clicked.</summary>
      public event EventHandler FileActivated;

      /// <summary>The selection of files changed.</summary>
      public event EventHandler SelectedFileChanged;

      public DatastoreExplorerControl()
      {
         InitializeComponent();
      }

      #region Properties

      /// <summary>The kind of file the list shows besides folders.</summary>
      public SearchFileTypes FileType
      {
         get { return mFileType; }
         set
         {
            // Setting the kind relists the current folder at once with the new search spec.
            mFileType = value;
            ListFolder();
         }
      }

      public RegisterSelectedVMHandler RegisterVMCallback
      {
         get { return mRegisterVMCallback; }
         set { mRegisterVMCallback = value; }
      }

      public DatastoreBrowserClipboard Clipboard
      {
         get { return mClipboard; }
         set { mClipboard = value; }
      }

      /// <summary>The datastore path of the folder shown, or null.</summary>
      public string CurrentFolder
      {
         get { return mFolderTree.SelectedNode == null ? null : (string)mFolderTree.SelectedNode.Tag; }
      }

      /// <summary>The datastore path of the selected file (not folder), or null.</summary>
      public string SelectedPath
      {
         get
         {
            DatastoreBrowser.FileInfo file = SelectedFile;
            // CurrentFolder "[ds] vm1" and file "a.vmdk" give "[ds] vm1/a.vmdk"; a file in the
            // root "[ds]" gives "[ds] a.vmdk".
            return file == null ? null : Combine(CurrentFolder, file.Path);
         }
      }

      /// <summary>What the browser told of the selected file (not folder), or null.</summary>
      public DatastoreBrowser.FileInfo SelectedFile
      {
         get
         {
            if (mFileList.SelectedItems.Count == 0)
            {
               return null;
            }
            // Only the first selected item counts; folders are listed too with a FolderInfo tag
            // and are turned into null, so callers see only files.
            DatastoreBrowser.FileInfo file = mFileList.SelectedItems[0].Tag as DatastoreBrowser.FileInfo;
            return file is DatastoreBrowser.FolderInfo ? null : file;
         }
      }

      #endregion

      #region Datastores

      /// <summary>Shows the given datastores, each searched by the browser given for it.</summary>
      public void SetDatastores(IDictionary<Datastore, DatastoreBrowser> browsers)
      {
         // Copies the dictionary, so later changes to the caller's dictionary do not change which
         // browser searches a datastore.
         mBrowsers = new Dictionary<Datastore, DatastoreBrowser>(browsers);
         mFolderTree.BeginUpdate();
         mFolderTree.Nodes.Clear();
         foreach (Datastore ds in mBrowsers.Keys)
         {
            TreeNode node = new TreeNode("[" + ds.GetName() + "]");
            node.Tag = "[" + ds.GetName() + "]";
            // The placeholder has a null Tag, which is how LoadSubFolders tells it from a real
            // folder node.
            node.Nodes.Add(new TreeNode());
            mFolderTree.Nodes.Add(node);
         }
         mFolderTree.EndUpdate();
         if (mFolderTree.Nodes.Count > 0)
         {
            // Selecting a node raises AfterSelect, which lists the first datastore's root folder.
            mFolderTree.SelectedNode = mFolderTree.Nodes[0];
         }
      }

      /// <summary>Opens the folder at the datastore path, when it is shown.</summary>
      public void OpenFolder(string folderPath)
      {
         if (folderPath == null)
         {
            return;
         }
         foreach (TreeNode root in mFolderTree.Nodes)
         {
            // The closing bracket in the root tag keeps "[ds]" from matching a path on "[ds2]".
            if (folderPath.StartsWith((string)root.Tag, StringComparison.Ordinal))
            {
               mFolderTree.SelectedNode = root;
               LoadSubFolders(root);
               foreach (TreeNode child in root.Nodes)
               {
                  // Child tags are built by Combine without a trailing slash, so "[ds] vm1/" is
                  // trimmed to "[ds] vm1" before it is compared; when no child matches, the root
                  // stays selected.
                  if ((string)child.Tag == folderPath.Trim().TrimEnd('/'))
                  {
                     mFolderTree.SelectedNode = child;
                  }
               }
            }
         }
      }

      /// <summary>"[ds]" and "x" give "[ds] x"; "[ds] f" and "x" give "[ds] f/x".</summary>
      internal static string Combine(string folder, string name)
      {
         return folder.EndsWith("]", StringComparison.Ordinal) ? folder + " " + name : folder + "/" + name;
      }

      /// <summary>The datastore of a datastore path, among the ones shown.</summary>
      private Datastore DatastoreOf(string path)
      {
         foreach (Datastore ds in mBrowsers.Keys)
         {
            // The bracketed prefix must match whole, so a datastore named "ds" does not claim
            // "[ds2] x".
            if (path.StartsWith("[" + ds.GetName() + "]", StringComparison.Ordinal))
            {
               return ds;
            }
         }
         return null;
      }

      private DatastoreBrowser.SearchResults Search(string folderPath, DatastoreBrowser.SearchSpec spec)
      {
         Datastore ds = DatastoreOf(folderPath);
         // Null when the path's datastore is not among the ones shown; callers treat that as an
         // empty folder.
         return ds == null ? null : mBrowsers[ds].Search(folderPath, spec);
      }

      /// <summary>The spec that finds folders and the files of the chosen kind.</summary>
      internal static DatastoreBrowser.SearchSpec SpecFor(SearchFileTypes type, bool withFolders)
      {
         DatastoreBrowser.SearchSpec spec = new DatastoreBrowser.SearchSpec();
         spec.Query = new DatastoreBrowser.QueryArray();
         if (withFolders)
         {
            spec.Query.Append(DatastoreBrowser.FolderQuery.NewInstance());
         }
         switch (type)
         {
            case SearchFileTypes.ISO:
               spec.Query.Append(DatastoreBrowser.IsoImageQuery.NewInstance());
               // Each kind adds both a typed query, so the results carry typed file info, and a
               // name pattern; VmConfig matches both ordinary and template configuration files.
               spec.MatchPattern = new string[] { "*.iso" };
               break;
            case SearchFileTypes.Floppy:
               spec.Query.Append(DatastoreBrowser.FloppyImageQuery.NewInstance());
               spec.MatchPattern = new string[] { "*.flp" };
               break;
            case SearchFileTypes.VmDisk:
               spec.Query.Append(DatastoreBrowser.VmDiskQuery.NewInstance());
               spec.MatchPattern = new string[] { "*.vmdk" };
               break;
            case SearchFileTypes.VmConfig:
               spec.Query.Append(DatastoreBrowser.VmConfigQuery.NewInstance());
               spec.MatchPattern = new string[] { "*.vmx", "*.vmtx" };
               break;
            default:
               // Any other kind adds a plain query with no name pattern, so every file is listed.
               spec.Query.Append(new DatastoreBrowser.Query());
               break;
         }
         return spec;
      }

      #endregion

      #region Filling the views

      private void LoadSubFolders(TreeNode node)
      {
         // Runs only while the placeholder is the single child; once loaded, the node holds tagged
         // children or none, so expanding again does not search again.
         if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
         {
            return;
         }
         // The placeholder is removed before the search, so a search that throws leaves the node
         // empty and it is not loaded again.
         node.Nodes.Clear();
         try
         {
            DatastoreBrowser.SearchSpec spec = new DatastoreBrowser.SearchSpec();
            spec.Query = new DatastoreBrowser.QueryArray();
            spec.Query.Append(DatastoreBrowser.FolderQuery.NewInstance());
            DatastoreBrowser.SearchResults results = Search((string)node.Tag, spec);
            if (results != null && results.File != null)
            {
               foreach (DatastoreBrowser.FileInfo folder in results.File)
               {
                  TreeNode child = new TreeNode(folder.Path);
                  // The tag keeps the full datastore path, e.g. "[ds]" and "vm1" give "[ds] vm1",
                  // which later searches and OpenFolder use.
                  child.Tag = Combine((string)node.Tag, folder.Path);
                  node.Nodes.Add(child);
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e, Resource.GetString("DatastoreBrowser.Title"));
         }
      }

      /// <summary>Lists the folders and the files of the chosen kind in the selected folder.</summary>
      private void ListFolder()
      {
         mFileList.BeginUpdate();
         mFileList.Items.Clear();
         try
         {
            string folder = CurrentFolder;
            if (folder != null)
            {
               // Folders are asked for as well, so they can be opened from the list by
               // double-clicking.
               DatastoreBrowser.SearchResults results = Search(folder, SpecFor(mFileType, true));
               if (results != null && results.File != null)
               {
                  foreach (DatastoreBrowser.FileInfo file in results.File)
                  {
                     ListViewItem item = new ListViewItem(file.Path);
                     item.SubItems.Add(KindOf(file));
                     item.Tag = file;
                     mFileList.Items.Add(item);
                  }
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e, Resource.GetString("DatastoreBrowser.Title"));
         }
         finally
         {
            mFileList.EndUpdate();
         }
         // The list has been refilled with no selection, so listeners are told to read
         // SelectedFile again.
         OnSelectedFileChanged();
      }

      private static string KindOf(DatastoreBrowser.FileInfo file)
      {
         if (file is DatastoreBrowser.FolderInfo) return Resource.GetString("DatastoreBrowser.Kind.Folder");
         if (file is DatastoreBrowser.VmConfigInfo) return Resource.GetString("DatastoreBrowser.Kind.VmConfig");
         if (file is DatastoreBrowser.VmDiskInfo) return Resource.GetString("DatastoreBrowser.Kind.VmDisk");
         if (file is DatastoreBrowser.VmNvramInfo) return Resource.GetString("DatastoreBrowser.Kind.VmNvram");
         if (file is DatastoreBrowser.VmLogInfo) return Resource.GetString("DatastoreBrowser.Kind.VmLog");
         if (file is DatastoreBrowser.IsoImageInfo) return Resource.GetString("DatastoreBrowser.Kind.Iso");
         if (file is DatastoreBrowser.FloppyImageInfo) return Resource.GetString("DatastoreBrowser.Kind.Floppy");
         // Any file info not matched above is shown with the generic file label.
         return Resource.GetString("DatastoreBrowser.Kind.File");
      }

      private void OnSelectedFileChanged()
      {
         if (SelectedFileChanged != null)
         {
            SelectedFileChanged(this, EventArgs.Empty);
         }
      }

      #endregion

      #region Event handlers

      private void mFolderTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
      {
         LoadSubFolders(e.Node);
      }

      private void mFolderTree_AfterSelect(object sender, TreeViewEventArgs e)
      {
         ListFolder();
      }

      private void mFileList_SelectedIndexChanged(object sender, EventArgs e)
      {
         OnSelectedFileChanged();
      }

      private void mFileList_DoubleClick(object sender, EventArgs e)
      {
         if (mFileList.SelectedItems.Count == 0)
         {
            return;
         }
         // A folder opens in the tree, which relists through AfterSelect; any other file is handed
         // to whoever listens, such as the browse dialog.
         DatastoreBrowser.FileInfo file = (DatastoreBrowser.FileInfo)mFileList.SelectedItems[0].Tag;
         if (file is DatastoreBrowser.FolderInfo)
         {
            OpenFolder(Combine(CurrentFolder, file.Path));
         }
         else if (FileActivated != null)
         {
            FileActivated(this, EventArgs.Empty);
         }
      }

      private void mFileMenu_Popup(object sender, EventArgs e)
      {
         DatastoreBrowser.FileInfo file = SelectedFile;
         // Each item is shown only when the host supplied its handler or clipboard, and enabled
         // only for a fitting selection: adding to the inventory needs a virtual machine
         // configuration file, copying needs any file.
         mMenuRegister.Visible = mRegisterVMCallback != null;
         mMenuRegister.Enabled = file is DatastoreBrowser.VmConfigInfo;
         mMenuCopy.Visible = mClipboard != null;
         mMenuCopy.Enabled = file != null;
      }

      private void mMenuRegister_Click(object sender, EventArgs e)
      {
         string path = SelectedPath;
         if (path != null && mRegisterVMCallback != null)
         {
            // The last argument is true for a template configuration, matched case-insensitively,
            // so "[ds] vm/t.VMTX" registers as a template.
            mRegisterVMCallback(FindForm(), path, path.EndsWith(".vmtx", StringComparison.OrdinalIgnoreCase));
         }
      }

      private void mMenuCopy_Click(object sender, EventArgs e)
      {
         // Unlike SelectedPath, this takes every selected item, skipping folders; mClipboard is
         // not null here because the popup hides this item otherwise.
         List<string> paths = new List<string>();
         foreach (ListViewItem item in mFileList.SelectedItems)
         {
            DatastoreBrowser.FileInfo file = (DatastoreBrowser.FileInfo)item.Tag;
            if (!(file is DatastoreBrowser.FolderInfo))
            {
               paths.Add(Combine(CurrentFolder, file.Path));
            }
         }
         // Replaces what the shared clipboard held and puts the paths on the system clipboard as
         // text.
         mClipboard.Copy(paths.ToArray());
      }

      #endregion

      #region Layout

      /// <summary>
      /// The list docked Fill is added first and the tree docked Left last, so the tree and
      /// splitter take the left edge and the list fills what remains.
      /// </summary>
      private void InitializeComponent()
      {
         mFolderTree = new TreeView();
         mSplitter = new Splitter();
         mFileList = new ListView();
         mNameColumn = new ColumnHeader();
         mTypeColumn = new ColumnHeader();
         mFileMenu = new ContextMenu();
         mMenuRegister = new MenuItem();
         mMenuCopy = new MenuItem();
         SuspendLayout();

         mFolderTree.Dock = DockStyle.Left;
         mFolderTree.Width = 180;
         mFolderTree.HideSelection = false;
         mFolderTree.Name = "mFolderTree";
         mFolderTree.BeforeExpand += new TreeViewCancelEventHandler(mFolderTree_BeforeExpand);
         mFolderTree.AfterSelect += new TreeViewEventHandler(mFolderTree_AfterSelect);

         mSplitter.Dock = DockStyle.Left;
         mSplitter.Name = "mSplitter";

         mNameColumn.Text = Resource.GetString("DatastoreBrowser.Column.Name");
         mNameColumn.Width = 220;
         mTypeColumn.Text = Resource.GetString("DatastoreBrowser.Column.Type");
         mTypeColumn.Width = 160;
         mMenuRegister.Text = Resource.GetString("DatastoreBrowser.Menu.AddToInventory");
         mMenuRegister.Click += new EventHandler(mMenuRegister_Click);
         mMenuCopy.Text = Resource.GetString("DatastoreBrowser.Menu.Copy");
         mMenuCopy.Click += new EventHandler(mMenuCopy_Click);
         mFileMenu.MenuItems.AddRange(new MenuItem[] { mMenuRegister, mMenuCopy });
         mFileMenu.Popup += new EventHandler(mFileMenu_Popup);

         mFileList.Columns.AddRange(new ColumnHeader[] { mNameColumn, mTypeColumn });
         mFileList.View = View.Details;
         mFileList.FullRowSelect = true;
         mFileList.HideSelection = false;
         mFileList.Dock = DockStyle.Fill;
         mFileList.ContextMenu = mFileMenu;
         mFileList.Name = "mFileList";
         mFileList.SelectedIndexChanged += new EventHandler(mFileList_SelectedIndexChanged);
         mFileList.DoubleClick += new EventHandler(mFileList_DoubleClick);

         Controls.Add(mFileList);
         Controls.Add(mSplitter);
         Controls.Add(mFolderTree);
         Name = "DatastoreExplorerControl";
         Size = new Size(560, 320);
         ResumeLayout(false);
      }

      #endregion
   }
}
