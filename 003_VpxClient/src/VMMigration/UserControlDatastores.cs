/*
 * Lists the datastores a migration may target and reports which one is selected. Callers pass the
 * candidates to Attach, which keeps only those not reported read-only. They then call Initialize,
 * which rebuilds the list view and raises SelectedDatastoreChanged. Rows are further limited to
 * accessible datastores and, when ShowVmfs3PlusOnly is set, to those whose capability reports
 * directory hierarchy support. Each row carries its DatastoreInfo as a tag, which the selection
 * getters and setters read back; single selection is configured, so at most one row is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClientCommon.WizardFramework;


namespace VpxClient.VMMigration
{
    /// <summary>
    /// UserControlDatastores
    ///
    /// A control that holds a list of datastores to choose from.
    /// </summary>
    public class UserControlDatastores : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Read by ShowDatastore during PopulateListViewEx, so a change takes effect only on the
        /// next Initialize.
        /// </summary>
        private bool mShowVmfs3PlusOnly = false;

        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExName;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExCapacity;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExFree;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExType;
        private ListViewExDatastores mListViewExDatastores;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExAccess;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the attached candidates after the read-only filter; every Attach replaces it
        /// rather than appending to it.
        /// </summary>
        private Vmomi.Vm.DatastoreInfoArray mDatastoreInfoArray = new Vmomi.Vm.DatastoreInfoArray();

        public UserControlDatastores()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Disabling first deselects every row, so the list view raises SelectedIndexChanged and
        /// listeners see the selection go away through SelectedDatastoreChanged.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (mListViewExDatastores != null)
            {
                if (!enabled)
                {
                    foreach (ListViewItem lvItem in mListViewExDatastores.Items)
                    {
                        lvItem.Selected = false;
                    }
                }
                mListViewExDatastores.Enabled = enabled;
            }
            this.Enabled = enabled;
        }

        public void Attach(Vmomi.Vm.DatastoreInfoArray datastoreInfoArray)
        {
            // A fresh array is built so that earlier candidates are dropped. The list view itself
            // is not refreshed until Initialize runs.
            mDatastoreInfoArray = new Vmomi.Vm.DatastoreInfoArray();

            foreach (Vmomi.Vm.DatastoreInfo datastoreInfo in datastoreInfoArray)
            {
                // Read-only datastores are removed here, before any display filter, so they are
                // not counted by GetDatastoreCount either.
                if (!DatastoreMode.ReadOnly(datastoreInfo))
                {
                    mDatastoreInfoArray.Append(datastoreInfo);
                }
            }
        }

        public bool ShowVmfs3PlusOnly
        {
            get { return mShowVmfs3PlusOnly; }
            set { mShowVmfs3PlusOnly = value; }
        }

        public void Initialize()
        {
            PopulateListViewEx();
            // The event is raised after the rebuild, so listeners read the selection of the
            // rebuilt list.
            FireSelectedDatastoreChanged();
        }

        public void SelectFirstDatastore()
        {
            if (mListViewExDatastores != null)
            {
                if (mListViewExDatastores.Items.Count > 0)
                {
                    // With MultiSelect off, selecting the first row replaces any current
                    // selection. An empty list is left as it is.
                    mListViewExDatastores.Items[0].Selected = true;
                }
            }
        }

        public void SetSelectedDatastore(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            if (mListViewExDatastores != null)
            {
                foreach (ListViewItem lvItem in mListViewExDatastores.Items)
                {
                    object tagData = mListViewExDatastores.GetItemTag(lvItem);
                    Vmomi.Vm.DatastoreInfo datastoreTag = tagData as Vmomi.Vm.DatastoreInfo;

                    // The first row whose tag compares equal with == is selected and the loop
                    // stops. If no row matches, the selection is unchanged.
                    if (datastoreTag == datastoreInfo)
                    {
                        lvItem.Selected = true;
                        break;
                    }
                }
            }
        }

        public void SetSelectedDatastore(Vmomi.Datastore datastore)
        {
            if (mListViewExDatastores != null)
            {
                foreach (ListViewItem lvItem in mListViewExDatastores.Items)
                {
                    object tagData = mListViewExDatastores.GetItemTag(lvItem);
                    Vmomi.Vm.DatastoreInfo datastoreTag = tagData as Vmomi.Vm.DatastoreInfo;
                    
                    // Rows are matched on the Datastore reached through the tag's summary, not on
                    // the tag itself.
                    if (GetSafeDatastore(datastoreTag) == datastore)
                    {
                        lvItem.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks from info to summary to Datastore, returning null as soon as a link is missing
        /// instead of throwing.
        /// </summary>
        private Vmomi.Datastore GetSafeDatastore(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            Vmomi.Datastore datastore = null;
            
            if (datastoreInfo != null)
            {
                Vmomi.Datastore.Summary datastoreSummary = datastoreInfo.Datastore;
                if (datastoreSummary != null)
                {
                    datastore = datastoreSummary.Datastore;
                }
            }

            return datastore;
        }
        
        /// <summary>
        /// Counts attached candidates after the read-only filter, not visible rows. With
        /// ShowVmfs3PlusOnly set, or with inaccessible datastores present, the list can show fewer
        /// rows.
        /// </summary>
        public int GetDatastoreCount()
        {
            return this.mDatastoreInfoArray.Count;
        }
        
        public Vmomi.Datastore GetSelectedDatastore()
        {
            Vmomi.Vm.DatastoreInfo datastoreInfo = GetSelectedDatastoreInfo();
            return GetSafeDatastore(datastoreInfo);
        }

        public Vmomi.Datastore.Summary GetSelectedDatastoreSummary()
        {
            Vmomi.Datastore.Summary datastoreSummary = null;
            Vmomi.Vm.DatastoreInfo datastoreInfo = GetSelectedDatastoreInfo();

            if (datastoreInfo != null)
            {
                datastoreSummary = datastoreInfo.Datastore;
            }
            return datastoreSummary;
        }

        public Vmomi.Vm.DatastoreInfo GetSelectedDatastoreInfo()
        {
            Vmomi.Vm.DatastoreInfo datastoreInfo = null;
            // MultiSelect is off, so the first selected item is the only one. Null is returned
            // when nothing is selected or when the tag is not a DatastoreInfo.
            if (mListViewExDatastores.SelectedItems.Count > 0)
            {
                ListViewItem selectedItem = mListViewExDatastores.SelectedItems[0];
                datastoreInfo = mListViewExDatastores.GetItemTag(selectedItem) as Vmomi.Vm.DatastoreInfo;
            }
            return datastoreInfo;
        }

        // ************************************************************************
        // Notifiers
        // ************************************************************************
        public event System.EventHandler SelectedDatastoreChanged;

        // ************************************************************************
        // Private methods
        // ************************************************************************
        private void PopulateListViewEx()
        {
            // Existing rows are removed before new ones are added, so repeated Initialize calls do
            // not duplicate entries. BeginUpdate and EndUpdate bracket the additions.
            mListViewExDatastores.RemoveItems(false);
            mListViewExDatastores.BeginUpdate();
            
            foreach (Vmomi.Vm.DatastoreInfo datastoreInfo in mDatastoreInfoArray)
            {
                if (datastoreInfo != null && ShowDatastore(datastoreInfo))
                {
                    CreateListViewItem(datastoreInfo);
                }
            }
           
            mListViewExDatastores.EndUpdate();
        }

        /// <summary>
        /// With ShowVmfs3PlusOnly off, every datastore is shown. With it on, a datastore is shown
        /// only if its capability exists and reports DirectoryHierarchySupported. For example, a
        /// datastore whose capability cannot be reached keeps rc false and is hidden.
        /// </summary>
        private bool ShowDatastore(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            bool rc = true;

            if (mShowVmfs3PlusOnly)
            {
                rc = false;
                Vmomi.Datastore.Capability datastoreCapability = GetDatastoreCapability(datastoreInfo);
                if (datastoreCapability != null)
                {
                    if (datastoreCapability.DirectoryHierarchySupported)
                    {
                        rc = true;
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// Follows info, summary, Datastore and then GetCapability, asserting that each link is
        /// present but still returning null when one is missing.
        /// </summary>
        private static Vmomi.Datastore.Capability GetDatastoreCapability(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            Vmomi.Datastore.Capability datastoreCapability = null;

            VpxDebug.Assert(null != datastoreInfo);

            if (datastoreInfo != null)
            {
                Vmomi.Datastore.Summary datastoreSummary = datastoreInfo.Datastore;

                VpxDebug.Assert(null != datastoreSummary);

                if (datastoreSummary != null)
                {
                    Vmomi.Datastore datastore = datastoreSummary.Datastore;

                    VpxDebug.Assert(null != datastore);

                    if (datastore != null)
                    {
                        datastoreCapability = datastore.GetCapability();

                        VpxDebug.Assert(null != datastoreCapability);
                    }
                }
            }

            return datastoreCapability;
        }

        private void CreateListViewItem(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            if (datastoreInfo != null)
            {
                Vmomi.Datastore.Summary datastoreSummary = datastoreInfo.Datastore;

                // Rows are added only when the summary is present and reports Accessible.
                // Datastores that fail this test are skipped even though they remain attached.
                if (datastoreSummary != null && datastoreSummary.Accessible)
                {
                    string name = string.Format("[{0}]", datastoreSummary.Name);
                    string capacity = Format.Storage((float)(datastoreSummary.Capacity),
                       2, null, null, "B", 1024L);
                    string freeSpace = Format.Storage((float)(datastoreSummary.FreeSpace),
                       2, null, null, "B", 1024L);
                    string type = datastoreSummary.Type;
                    if (datastoreSummary.Type != null && string.Empty != datastoreSummary.Type)
                    {
                        type = datastoreSummary.Type;
                    }
                    string access = string.Empty;

                    string multipleHostsStr = Resource.GetString("VMMigration.UserControlDatastores.MultipleHosts");
                    string singleHostStr = Resource.GetString("VMMigration.UserControlDatastores.SingleHost");

                    
                    // MultipleHostAccess may be null. Only an explicit true gives the
                    // multiple-hosts text; null and false both show the single-host text.
                    if (datastoreSummary.MultipleHostAccess != null && ((bool)datastoreSummary.MultipleHostAccess))
                    {
                        access = multipleHostsStr;
                    }
                    else
                    {
                        access = singleHostStr;
                    }

                    ListViewItem lvItem = mListViewExDatastores.AddItem(name, -1);
                    // The DatastoreInfo is stored as the row tag so that the selection getters and
                    // setters can map a row back to its datastore.
                    mListViewExDatastores.SetItemTag(lvItem, datastoreInfo);
                    // Indexes 1 to 4 line up with the Capacity, Free, Type and Access columns
                    // added after Name in InitializeComponent.
                    mListViewExDatastores.AddTextSubItem(lvItem, string.Empty, 1, capacity);
                    mListViewExDatastores.AddTextSubItem(lvItem, string.Empty, 2, freeSpace);
                    mListViewExDatastores.AddTextSubItem(lvItem, string.Empty, 3, type);
                    mListViewExDatastores.AddTextSubItem(lvItem, string.Empty, 4, access);

                    mListViewExDatastores.Items.Add(lvItem);
                }
            }
        }

        private void FireSelectedDatastoreChanged()
        {
            if (SelectedDatastoreChanged != null)
            {
                SelectedDatastoreChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDatastores));
            this.mListViewExDatastores = new VpxClient.VMMigration.ListViewExDatastores();
            this.mColumnHeaderExName = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExCapacity = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExFree = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExType = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExAccess = new EvteTo.CustomControls.ColumnHeaderEx();
            this.SuspendLayout();
            // 
            // mListViewEx
            // 
            this.mListViewExDatastores.AntiAliasedText = false;
            this.mListViewExDatastores.AutoResizeVertical = false;
            this.mListViewExDatastores.AutoSizeLastCol = false;
            this.mListViewExDatastores.BackColor = System.Drawing.Color.White;
            this.mListViewExDatastores.CacheFilteredItems = false;
            this.mListViewExDatastores.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListViewExDatastores.CenterDraw = true;
            this.mListViewExDatastores.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeaderExName,
            this.mColumnHeaderExCapacity,
            this.mColumnHeaderExFree,
            this.mColumnHeaderExType,
            this.mColumnHeaderExAccess});
            this.mListViewExDatastores.ColumnsEx.Add(this.mColumnHeaderExName);
            this.mListViewExDatastores.ColumnsEx.Add(this.mColumnHeaderExCapacity);
            this.mListViewExDatastores.ColumnsEx.Add(this.mColumnHeaderExFree);
            this.mListViewExDatastores.ColumnsEx.Add(this.mColumnHeaderExType);
            this.mListViewExDatastores.ColumnsEx.Add(this.mColumnHeaderExAccess);
            this.mListViewExDatastores.DefaultFilterColumns = null;
            this.mListViewExDatastores.DefaultImageColumn = 0;
            this.mListViewExDatastores.DefaultShowFiltering = false;
            this.mListViewExDatastores.DesignProp = true;
            this.mListViewExDatastores.DisplayMessage = "";
            resources.ApplyResources(this.mListViewExDatastores, "mListViewEx");
            this.mListViewExDatastores.DoubleBuffer = true;
            this.mListViewExDatastores.DrawGrid = false;
            this.mListViewExDatastores.EnableContextMenu = true;
            this.mListViewExDatastores.EnableDelete = false;
            this.mListViewExDatastores.EnableDrag = true;
            this.mListViewExDatastores.EnableRename = true;
            this.mListViewExDatastores.EnableSetRedraw = true;
            this.mListViewExDatastores.EnableShowInView = false;
            this.mListViewExDatastores.EnableShowInViewColor = false;
            this.mListViewExDatastores.EnableSubitemSelection = false;
            this.mListViewExDatastores.EndDrag = false;
            this.mListViewExDatastores.EndTrack = false;
            this.mListViewExDatastores.EscapeEdit = false;
            this.mListViewExDatastores.FullRowSelect = true;
            this.mListViewExDatastores.HeaderColumnsWidthProp = "";
            this.mListViewExDatastores.HeaderControlHeight = 17;
            this.mListViewExDatastores.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Automatic;
            this.mListViewExDatastores.InitialExpandState = true;
            this.mListViewExDatastores.InsertItems = false;
            this.mListViewExDatastores.IntegralHeight = false;
            this.mListViewExDatastores.ItemHeight = 17;
            this.mListViewExDatastores.Loading = false;
            this.mListViewExDatastores.MaxLengthInlineEditing = 80;
            this.mListViewExDatastores.MultiSelect = false;
            this.mListViewExDatastores.Name = "mListViewEx";
            this.mListViewExDatastores.RemovingItems = false;
            this.mListViewExDatastores.SavePropWhenDestroyed = false;
            this.mListViewExDatastores.SavePropWhenModified = true;
            this.mListViewExDatastores.SortedColumnProp = "";
            this.mListViewExDatastores.SubitemSelectionIndex = -1;
            this.mListViewExDatastores.UseCompatibleStateImageBehavior = false;
            this.mListViewExDatastores.UseHeaderFont = true;
            this.mListViewExDatastores.View = System.Windows.Forms.View.Details;
            this.mListViewExDatastores.SelectedIndexChanged += new System.EventHandler(this.mListViewEx_SelectedIndexChanged);
            // 
            // mColumnHeaderExName
            // 
            resources.ApplyResources(this.mColumnHeaderExName, "mColumnHeaderExName");
            this.mColumnHeaderExName.CollapseExpandImage = null;
            this.mColumnHeaderExName.ColumnImage = null;
            this.mColumnHeaderExName.ColumnImageEx = null;
            this.mColumnHeaderExName.HeaderImage = null;
            // 
            // mColumnHeaderExCapacity
            // 
            resources.ApplyResources(this.mColumnHeaderExCapacity, "mColumnHeaderExCapacity");
            this.mColumnHeaderExCapacity.CollapseExpandImage = null;
            this.mColumnHeaderExCapacity.ColumnImage = null;
            this.mColumnHeaderExCapacity.ColumnImageEx = null;
            this.mColumnHeaderExCapacity.HeaderImage = null;
            // 
            // mColumnHeaderExFree
            // 
            resources.ApplyResources(this.mColumnHeaderExFree, "mColumnHeaderExFree");
            this.mColumnHeaderExFree.CollapseExpandImage = null;
            this.mColumnHeaderExFree.ColumnImage = null;
            this.mColumnHeaderExFree.ColumnImageEx = null;
            this.mColumnHeaderExFree.HeaderImage = null;
            // 
            // mColumnHeaderExType
            // 
            resources.ApplyResources(this.mColumnHeaderExType, "mColumnHeaderExType");
            this.mColumnHeaderExType.CollapseExpandImage = null;
            this.mColumnHeaderExType.ColumnImage = null;
            this.mColumnHeaderExType.ColumnImageEx = null;
            this.mColumnHeaderExType.HeaderImage = null;
            // 
            // mColumnHeaderExAccess
            // 
            resources.ApplyResources(this.mColumnHeaderExAccess, "mColumnHeaderExAccess");
            this.mColumnHeaderExAccess.CollapseExpandImage = null;
            this.mColumnHeaderExAccess.ColumnImage = null;
            this.mColumnHeaderExAccess.ColumnImageEx = null;
            this.mColumnHeaderExAccess.HeaderImage = null;
            // 
            // UserControlDatastores
            // 
            this.Controls.Add(this.mListViewExDatastores);
            resources.ApplyResources(this, "$this");
            this.Name = "UserControlDatastores";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Forwards every selection change of the list view, including deselection, as
        /// SelectedDatastoreChanged.
        /// </summary>
        private void mListViewEx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FireSelectedDatastoreChanged();
        }


        /// <summary>
        /// Returns the VMFS major version, or -1 when the datastore is null, has no info, is not a
        /// VMFS datastore, or has no volume.
        /// </summary>
        private static int GetMajorVmfsVersion(Vmomi.Datastore datastore)
        {
            int vmfsVersion = -1;
            if (datastore != null)
            {
                Vmomi.Datastore.Info info = datastore.GetInfo();
                if (info != null)
                {
                    Vmomi.Host.VmfsDatastoreInfo vmfsInfo = info as Vmomi.Host.VmfsDatastoreInfo;
                    if (vmfsInfo != null)
                    {
                        Vmomi.Host.VmfsVolume vmfs = vmfsInfo.Vmfs;
                        if (vmfs != null)
                        {
                            vmfsVersion = vmfs.MajorVersion;
                        }
                    }
                }
            }
            return vmfsVersion;
        }
    }
}
