/*
 * Lets the user choose, for each virtual machine, which writable datastore holds its configuration
 * file and each of its virtual disks, in a three-column list of VM name, file and datastore.
 * Callers first supply the machines with SetVirtualMachine or SetVirtualMachines, which also
 * resolve each machine's current datastore from its config path. They then supply the datastore
 * choices with Attach, any starting disk placements with SetDiskLocatorArray and the
 * configuration-file target, and call Initialize. Initialize turns each machine into one
 * configuration-file locator plus one locator per virtual disk, fills the list and raises both
 * change events. Editing a row's datastore passes the new label to that row's locator and raises
 * the event for its kind.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using VirtualInfrastructure.Utils;

using Vmomi;
using Vmomi.Vm;

namespace VpxClient.VMMigration
{
	public class UserControlDiskLocator : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Datastores offered as choices; after Attach it holds only the entries that are not
        /// read-only, and every locator built by BuildFileLocators receives this same array.
        /// </summary>
        private DatastoreInfoArray mDatastoreInfoArray = new DatastoreInfoArray();
        /// <summary>
        /// Starting disk placements, consulted by disk key in LookupDiskDatastore to seed each
        /// disk's source datastore; it is only replaced, never edited, here.
        /// </summary>
        private RelocateSpec.DiskLocatorArray mDiskLocatorArray = new RelocateSpec.DiskLocatorArray();
        /// <summary>
        /// One VMInfo per machine, rebuilt from scratch by SetVirtualMachine or SetVirtualMachines.
        /// </summary>
        private ArrayList mVMInfoArray = new ArrayList();
        /// <summary>
        /// Rebuilt by BuildFileLocators in list order: each machine's VmxLocator followed by its
        /// disk locators, e.g. vmx, disk, disk for a machine with two disks.
        /// </summary>
        private ArrayList mFileLocators = new ArrayList();
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExFile;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExDatastore;
        private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExVM;
        private System.ComponentModel.IContainer components;

        private ListViewExDiskLocator mListViewEx;
        /// <summary>
        /// Handed to every VmxLocator when it is constructed, so setting it after Initialize
        /// affects nothing until Initialize runs again.
        /// </summary>
        private Vmomi.Datastore mTargetDatastore;

        /// <summary>
        /// Raised once by Initialize and again after each edit of a disk row.
        /// </summary>
        public event EventHandler DiskLocatorArrayChanged;
        /// <summary>
        /// Raised once by Initialize and again after each edit of a configuration-file row.
        /// </summary>
        public event EventHandler VmxDatastoreInfoChanged;


        public UserControlDiskLocator()
        {
            InitializeComponent();
        }

        public Vmomi.Datastore VmxDatastore
        {
            get { return mTargetDatastore; }
            set { mTargetDatastore = value; }
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller are seen by BuildFileLocators.
        /// </summary>
        public ArrayList VMInfoArray
        {
            get { return mVMInfoArray; }
        }

        /// <summary>
        /// Has the same effect as the VmxDatastore setter and must come before Initialize to reach
        /// the locators.
        /// </summary>
        public void SetInitialConfigDatastore(Datastore InitialConfigDatastore)
        {
            mTargetDatastore = InitialConfigDatastore;
        }

        /// <summary>
        /// Replaces any earlier choices rather than adding to them; call it before Initialize,
        /// because locators capture the array at build time.
        /// </summary>
        public void Attach(DatastoreInfoArray datastoreInfoArray)
        {
            mDatastoreInfoArray = new DatastoreInfoArray();
            foreach (DatastoreInfo datastoreInfo in datastoreInfoArray)
            {
                if (!DatastoreMode.ReadOnly(datastoreInfo))
                {
                    mDatastoreInfoArray.Append(datastoreInfo);
                }
            }
        }

        public int GetDatastoreArrayCount()
        {
            return (mDatastoreInfoArray != null) ? mDatastoreInfoArray.Count : 0;
        }

        /// <summary>
        /// Stores the result of ValueClone instead of the caller's array; null resets to an empty
        /// array, so every disk then gets a null source datastore.
        /// </summary>
        public void SetDiskLocatorArray(RelocateSpec.DiskLocatorArray diskLocatorArray)
        {
            if (diskLocatorArray != null)
            {
                mDiskLocatorArray = diskLocatorArray.ValueClone() as RelocateSpec.DiskLocatorArray;
            }
            else
            {
                mDiskLocatorArray = new RelocateSpec.DiskLocatorArray();
            }
        }

        /// <summary>
        /// Compares machines by reference and does not stop at a match, so the last matching VMInfo
        /// wins; an unknown machine yields a new empty array. A known machine returns its own live
        /// array, which is null until Initialize has run because AddVirtualMachine passes null.
        /// </summary>
        public RelocateSpec.DiskLocatorArray GetDiskLocatorArray(VirtualMachine vm)
        {
            RelocateSpec.DiskLocatorArray diskLocatorArray = new RelocateSpec.DiskLocatorArray();
            foreach (VMInfo vmInfo in mVMInfoArray)
            {
                if (vmInfo.VirtualMachine == vm)
                {
                    diskLocatorArray = vmInfo.DiskLocators;
                }
            }
            return diskLocatorArray;
        }

        /// <summary>
        /// Returns the datastore of the first configuration-file locator for this machine, or null
        /// when there is none, for example before Initialize.
        /// </summary>
        public Datastore GetVmxDatastore(VirtualMachine vm)
        {
            foreach (IFileLocator fileLocator in mFileLocators)
            {
                if (fileLocator is VmxLocator && fileLocator.VirtualMachine == vm)
                {
                    return fileLocator.Datastore;
                }
            }
         return null;
        }

        /// <summary>
        /// Matches by reference through the nested Datastore field and returns null when the
        /// datastore is not among the writable choices kept by Attach.
        /// </summary>
        public Vmomi.Vm.DatastoreInfo GetVmxDatastoreInfo(VirtualMachine vm)
        {
            Datastore datastore = GetVmxDatastore(vm);

            VpxDebug.Assert(datastore != null);

            foreach (Vmomi.Vm.DatastoreInfo datastoreInfo in mDatastoreInfoArray)
            {
                if (datastoreInfo.Datastore.Datastore == datastore)
                {
                    return datastoreInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Callers must pass a DiskFileLocator, since the cast throws for any other locator; the
        /// new DiskLocator is also stored on the file locator, so it and the machine's DiskLocators
        /// array refer to the same instance.
        /// </summary>
        private RelocateSpec.DiskLocator CreateDiskLocator(IFileLocator fileLocator)
        {
            RelocateSpec.DiskLocator diskLocator = new RelocateSpec.DiskLocator();
            diskLocator.DiskId = fileLocator.DiskId;
            diskLocator.Datastore = fileLocator.Datastore;

            DiskFileLocator diskFileLocator = (DiskFileLocator)fileLocator;
            diskFileLocator.DiskLocator = diskLocator;
            return diskLocator;
        }

        /// <summary>
        /// Callers must run these steps in this order: the locators must exist before the list is
        /// filled, and the events come last so handlers read built data. Calling it again rebuilds
        /// everything, and HookListViewEx keeps EndEdit subscribed only once.
        /// </summary>
        public void Initialize()
        {
            BuildFileLocators();
            PopulateListViewEx();
            HookListViewEx();
            FireDiskLocatorArrayChanged();
            FireVmxDatastoreInfoChanged();
        }

        private void HookListViewEx()
        {
            // Unsubscribe first so the handler is never attached twice
            mListViewEx.EndEdit -= new EvteTo.CustomControls.ListViewEditEventHandler(mListViewEx_EndEdit);

            // Subscribe event handlers
            mListViewEx.EndEdit += new EvteTo.CustomControls.ListViewEditEventHandler(mListViewEx_EndEdit);
        }

        private void UnhookListViewEx()
        {
            mListViewEx.EndEdit -= new EvteTo.CustomControls.ListViewEditEventHandler(mListViewEx_EndEdit);
        }

        /// <summary>
        /// Example: a machine with two virtual disks adds three locators and gets a DiskLocators
        /// array of two entries, in device order.
        /// </summary>
        private void BuildFileLocators()
        {
            mFileLocators.Clear();

            foreach (VMInfo vmInfo in mVMInfoArray)
            {
                VmxLocator vmxLocator = new VmxLocator(vmInfo.VirtualMachine, vmInfo.Datastore, mTargetDatastore, mDatastoreInfoArray);
                mFileLocators.Add(vmxLocator);

                RelocateSpec.DiskLocatorArray diskLocatorArray = new RelocateSpec.DiskLocatorArray();
                // Devices that are not VirtualDisk, such as controllers, get no locator.
                foreach (Vmomi.Vm.Device.VirtualDevice device in vmInfo.VirtualMachine.GetConfig().Hardware.Device)
                {
                    if (device is Vmomi.Vm.Device.VirtualDisk)
                    {
                        Vmomi.Vm.Device.VirtualDisk diskDevice = (Vmomi.Vm.Device.VirtualDisk)device;
                        // The device key serves as the disk id; a disk with no entry in
                        // mDiskLocatorArray gets null.
                        Datastore srcDatastore = LookupDiskDatastore(diskDevice.Key);
                        DiskFileLocator diskFileLocator = new DiskFileLocator(vmInfo.VirtualMachine, diskDevice, srcDatastore, mDatastoreInfoArray);
                        mFileLocators.Add(diskFileLocator);

                        RelocateSpec.DiskLocator diskLocator = CreateDiskLocator(diskFileLocator);
                        diskLocatorArray.Append(diskLocator);
                    }
                }
                // Each build replaces the machine's previous array, so arrays returned earlier by
                // GetDiskLocatorArray go stale.
                vmInfo.DiskLocators = diskLocatorArray;
            }
        }

        /// <summary>
        /// Linear scan by disk id; the first matching entry wins.
        /// </summary>
        private Datastore LookupDiskDatastore(int diskId)
        {
            foreach (RelocateSpec.DiskLocator diskLocator in mDiskLocatorArray)
            {
                int curDiskId = diskLocator.DiskId;
                if (diskLocator.DiskId == diskId)
                {
                    return diskLocator.Datastore;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears earlier rows first, so a repeated Initialize does not duplicate them; BeginUpdate
        /// and EndUpdate batch the redraw.
        /// </summary>
        private void PopulateListViewEx()
        {
            mListViewEx.RemoveItems(false);
            mListViewEx.BeginUpdate();

            foreach (IFileLocator fileLocator in mFileLocators)
            {
                CreateListViewItem(fileLocator);
            }
            mListViewEx.EndUpdate();
        }

        /// <summary>
        /// Shows one row per locator: VM name, the locator's display text and a datastore drop-down
        /// preselected at the locator's label index.
        /// </summary>
        private void CreateListViewItem(IFileLocator fileLocator)
        {
            string vmName = ((ManagedEntity)fileLocator.VirtualMachine).GetName();
            StringCollection datastoreLabels = fileLocator.GetDatastoreLabels();
            string displayText = fileLocator.GetDisplayText();
            int labelIndex = fileLocator.GetLabelIndex();
            // A label index of -1 means the locator gets no row, though it stays in mFileLocators
            // and its disk locator stays in the machine's array.
            if (labelIndex == -1)
			{
				return;
			}
            int imageIndex = -1;
            System.Windows.Forms.ListViewItem lvi = mListViewEx.AddItem(vmName, imageIndex);
            // The tag lets UpdateDataFromListViewItem find the locator behind an edited row.
            mListViewEx.SetItemTag(lvi, fileLocator);

            mListViewEx.AddSubItem(lvi, displayText, imageIndex);
            // Column 2 is the datastore column (columns are added as VM, file, datastore), the
            // only one marked editable and shown as a drop-down list.
            mListViewEx.AddTextSubItem(lvi, datastoreLabels, labelIndex, "tagCol", 2);
            this.mListViewEx.Items.Add(lvi);
        }

        private void mListViewEx_EndEdit(object sender, EvteTo.CustomControls.LabelEditEventArgsEx e)
        {
            object tag = e.Tag;
            System.Windows.Forms.ListViewItem lvi = e.Item;
            string label = e.Label;

            UpdateDataFromListViewItem(lvi, label);

        }

        /// <summary>
        /// The label is the datastore text chosen in the drop-down; which event fires depends only
        /// on whether the row belongs to a configuration file or a disk.
        /// </summary>
        private void UpdateDataFromListViewItem(System.Windows.Forms.ListViewItem lvi, string label)
        {
            IFileLocator fileLocator = mListViewEx.GetItemTag(lvi) as IFileLocator;
            fileLocator.SetDatastore(label);

            if (fileLocator is VmxLocator)
            {
                FireVmxDatastoreInfoChanged();
            }
            else
            {
                FireDiskLocatorArrayChanged();
            }
        }

        private void FireDiskLocatorArrayChanged()
        {
            // The null check skips the call when nothing is subscribed.
            if (DiskLocatorArrayChanged != null)
            {
                DiskLocatorArrayChanged(this, EventArgs.Empty);
            }
        }

        private void FireVmxDatastoreInfoChanged()
        {
            if (VmxDatastoreInfoChanged != null)
            {
                VmxDatastoreInfoChanged(this, EventArgs.Empty);
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent always creates components, so during normal disposal the EndEdit
			// handler is also removed.
			if( disposing )
			{
				if( components != null )
                {
                    components.Dispose();
                    UnhookListViewEx();
                }
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDiskLocator));
            this.mListViewEx = new ListViewExDiskLocator();
            this.mColumnHeaderExFile = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExDatastore = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mColumnHeaderExVM = new EvteTo.CustomControls.ColumnHeaderEx();
            this.SuspendLayout();
            // 
            // mListViewEx
            // 
            this.mListViewEx.AntiAliasedText = false;
            this.mListViewEx.ApplyMultiSelectionChanges = false;
            this.mListViewEx.AutoResizeVertical = false;
            this.mListViewEx.AutoSizeLastCol = false;
            this.mListViewEx.BackColor = System.Drawing.Color.White;
            this.mListViewEx.CacheFilteredItems = false;
            this.mListViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mListViewEx.CenterDraw = true;
            this.mListViewEx.ChangeSelectionOnRightClick = true;
            this.mListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeaderExVM,
            this.mColumnHeaderExFile,
            this.mColumnHeaderExDatastore});
            this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExVM);
            this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExFile);
            this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExDatastore);
            this.mListViewEx.DefaultFilterColumns = null;
            this.mListViewEx.DefaultImageColumn = 0;
            this.mListViewEx.DefaultImageColumnIndex = -1;
            this.mListViewEx.DefaultInlineEditColumnIndex = -1;
            this.mListViewEx.DefaultShowFiltering = false;
            this.mListViewEx.DesignProp = true;
            this.mListViewEx.DisplayMessage = "";
            resources.ApplyResources(this.mListViewEx, "mListViewEx");
            this.mListViewEx.DoubleBuffer = true;
            this.mListViewEx.DrawGrid = false;
            this.mListViewEx.EnableContextMenu = true;
            this.mListViewEx.EnableDelete = false;
            this.mListViewEx.EnableDrag = true;
            this.mListViewEx.EnableRename = true;
            this.mListViewEx.EnableSetRedraw = true;
            this.mListViewEx.EnableShowInView = false;
            this.mListViewEx.EnableShowInViewColor = false;
            this.mListViewEx.EnableSubitemSelection = false;
            this.mListViewEx.EndDrag = false;
            this.mListViewEx.EndTrack = false;
            this.mListViewEx.EscapeEdit = false;
            this.mListViewEx.FullRowSelect = true;
            this.mListViewEx.HasEmbeddedControls = false;
            this.mListViewEx.HeaderColumnsWidthProp = "";
            this.mListViewEx.HeaderControlHeight = 17;
            this.mListViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Plain;
            this.mListViewEx.InitialExpandState = true;
            this.mListViewEx.InsertItems = false;
            this.mListViewEx.IntegralHeight = false;
            this.mListViewEx.ItemHeight = 17;
            this.mListViewEx.Loading = false;
            this.mListViewEx.MaxLengthInlineEditing = 80;
            this.mListViewEx.Name = "mListViewEx";
            this.mListViewEx.RemovingItems = false;
            this.mListViewEx.SavePropWhenDestroyed = false;
            this.mListViewEx.SavePropWhenModified = true;
            this.mListViewEx.ShowLines = false;
            this.mListViewEx.SortedColumnProp = "";
            this.mListViewEx.SubitemSelectionIndex = -1;
            this.mListViewEx.UseCompatibleStateImageBehavior = false;
            this.mListViewEx.UseHeaderFont = true;
            this.mListViewEx.View = System.Windows.Forms.View.Details;
            // 
            // mColumnHeaderExFile
            // 
            this.mColumnHeaderExFile.AllowDuplicateText = true;
            this.mColumnHeaderExFile.AntiAliasedText = false;
            this.mColumnHeaderExFile.CanCollapseExpand = false;
            this.mColumnHeaderExFile.CanDrag = true;
            this.mColumnHeaderExFile.CanEdit = false;
            this.mColumnHeaderExFile.CanResize = true;
            this.mColumnHeaderExFile.CanSort = true;
            this.mColumnHeaderExFile.CheckBoxImage = null;
            this.mColumnHeaderExFile.CheckBoxImageCount = 5;
            this.mColumnHeaderExFile.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExFile.CollapseExpandImage = null;
            this.mColumnHeaderExFile.CollapseExpandImageCount = 2;
            this.mColumnHeaderExFile.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExFile.ColumnImage = null;
            this.mColumnHeaderExFile.ColumnImageCount = 1;
            this.mColumnHeaderExFile.ColumnImageCountEx = 1;
            this.mColumnHeaderExFile.ColumnImageEx = null;
            this.mColumnHeaderExFile.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Plain;
            this.mColumnHeaderExFile.Custom = false;
            this.mColumnHeaderExFile.Disabled = false;
            this.mColumnHeaderExFile.HasCheckBox = false;
            this.mColumnHeaderExFile.HasMultiLineText = false;
            this.mColumnHeaderExFile.HasRadioButton = false;
            this.mColumnHeaderExFile.HeaderImage = null;
            this.mColumnHeaderExFile.Hidden = false;
            this.mColumnHeaderExFile.ImageOffset = 4;
            this.mColumnHeaderExFile.IntegralHeight = false;
            this.mColumnHeaderExFile.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            this.mColumnHeaderExFile.LinkColor = System.Drawing.Color.Blue;
            this.mColumnHeaderExFile.LinkLabel = false;
            this.mColumnHeaderExFile.RadioButtonImage = null;
            this.mColumnHeaderExFile.RadioButtonImageCount = 4;
            this.mColumnHeaderExFile.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExFile.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.mColumnHeaderExFile, "mColumnHeaderExFile");
            this.mColumnHeaderExFile.TextBoxType = EvteTo.CustomControls.TextBoxType.normal;
            this.mColumnHeaderExFile.TransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExFile.ValidateValue = false;
            this.mColumnHeaderExFile.WidthEx = 149;
            // 
            // mColumnHeaderExDatastore
            // 
            this.mColumnHeaderExDatastore.AllowDuplicateText = true;
            this.mColumnHeaderExDatastore.AntiAliasedText = false;
            this.mColumnHeaderExDatastore.CanCollapseExpand = false;
            this.mColumnHeaderExDatastore.CanDrag = true;
            this.mColumnHeaderExDatastore.CanEdit = true;
            this.mColumnHeaderExDatastore.CanResize = true;
            this.mColumnHeaderExDatastore.CanSort = true;
            this.mColumnHeaderExDatastore.CheckBoxImage = null;
            this.mColumnHeaderExDatastore.CheckBoxImageCount = 5;
            this.mColumnHeaderExDatastore.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExDatastore.CollapseExpandImage = null;
            this.mColumnHeaderExDatastore.CollapseExpandImageCount = 2;
            this.mColumnHeaderExDatastore.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExDatastore.ColumnImage = null;
            this.mColumnHeaderExDatastore.ColumnImageCount = 1;
            this.mColumnHeaderExDatastore.ColumnImageCountEx = 1;
            this.mColumnHeaderExDatastore.ColumnImageEx = null;
            this.mColumnHeaderExDatastore.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Plain;
            this.mColumnHeaderExDatastore.Custom = false;
            this.mColumnHeaderExDatastore.Disabled = false;
            this.mColumnHeaderExDatastore.HasCheckBox = false;
            this.mColumnHeaderExDatastore.HasMultiLineText = false;
            this.mColumnHeaderExDatastore.HasRadioButton = false;
            this.mColumnHeaderExDatastore.HeaderImage = null;
            this.mColumnHeaderExDatastore.Hidden = false;
            this.mColumnHeaderExDatastore.ImageOffset = 4;
            this.mColumnHeaderExDatastore.IntegralHeight = false;
            this.mColumnHeaderExDatastore.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            this.mColumnHeaderExDatastore.LinkColor = System.Drawing.Color.Blue;
            this.mColumnHeaderExDatastore.LinkLabel = false;
            this.mColumnHeaderExDatastore.RadioButtonImage = null;
            this.mColumnHeaderExDatastore.RadioButtonImageCount = 4;
            this.mColumnHeaderExDatastore.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExDatastore.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.mColumnHeaderExDatastore, "mColumnHeaderExDatastore");
            this.mColumnHeaderExDatastore.TextBoxType = EvteTo.CustomControls.TextBoxType.dropDownList;
            this.mColumnHeaderExDatastore.TransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExDatastore.ValidateValue = false;
            this.mColumnHeaderExDatastore.WidthEx = 166;
            // 
            // mColumnHeaderExVM
            // 
            this.mColumnHeaderExVM.AllowDuplicateText = true;
            this.mColumnHeaderExVM.AntiAliasedText = false;
            this.mColumnHeaderExVM.CanCollapseExpand = false;
            this.mColumnHeaderExVM.CanDrag = true;
            this.mColumnHeaderExVM.CanEdit = false;
            this.mColumnHeaderExVM.CanResize = true;
            this.mColumnHeaderExVM.CanSort = true;
            this.mColumnHeaderExVM.CheckBoxImage = null;
            this.mColumnHeaderExVM.CheckBoxImageCount = 5;
            this.mColumnHeaderExVM.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExVM.CollapseExpandImage = null;
            this.mColumnHeaderExVM.CollapseExpandImageCount = 2;
            this.mColumnHeaderExVM.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExVM.ColumnImage = null;
            this.mColumnHeaderExVM.ColumnImageCount = 1;
            this.mColumnHeaderExVM.ColumnImageCountEx = 1;
            this.mColumnHeaderExVM.ColumnImageEx = null;
            this.mColumnHeaderExVM.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Plain;
            this.mColumnHeaderExVM.Custom = false;
            this.mColumnHeaderExVM.Disabled = false;
            this.mColumnHeaderExVM.HasCheckBox = false;
            this.mColumnHeaderExVM.HasMultiLineText = false;
            this.mColumnHeaderExVM.HasRadioButton = false;
            this.mColumnHeaderExVM.HeaderImage = null;
            this.mColumnHeaderExVM.Hidden = false;
            this.mColumnHeaderExVM.ImageOffset = 4;
            this.mColumnHeaderExVM.IntegralHeight = false;
            this.mColumnHeaderExVM.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            this.mColumnHeaderExVM.LinkColor = System.Drawing.Color.Blue;
            this.mColumnHeaderExVM.LinkLabel = false;
            this.mColumnHeaderExVM.RadioButtonImage = null;
            this.mColumnHeaderExVM.RadioButtonImageCount = 4;
            this.mColumnHeaderExVM.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExVM.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.mColumnHeaderExVM, "mColumnHeaderExVM");
            this.mColumnHeaderExVM.TextBoxType = EvteTo.CustomControls.TextBoxType.normal;
            this.mColumnHeaderExVM.TransparentColor = System.Drawing.Color.Empty;
            this.mColumnHeaderExVM.ValidateValue = false;
            this.mColumnHeaderExVM.WidthEx = 145;
            // 
            // UserControlDiskLocator
            // 
            this.Controls.Add(this.mListViewEx);
            resources.ApplyResources(this, "$this");
            this.Name = "UserControlDiskLocator";
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Example: a config path of "[ds1] vm/vm.vmx" gives "ds1", which is then looked up among
        /// the machine's own datastores; the result is null when the machine is null or nothing
        /// matches.
        /// </summary>
        private Datastore GetCurrentLocation(VirtualMachine virtualMachine)
        {
            Datastore dsCurrent = null;

            if (virtualMachine != null)
            {
                string datastoreName = GetVmDatastoreName(virtualMachine);

                DatastoreArray datastoreArray = virtualMachine.GetDatastore();
                if (datastoreName != string.Empty && datastoreArray != null)
                {
                    dsCurrent = LookupDatastore(datastoreArray, datastoreName);
                }
            }
            return dsCurrent;
        }

        /// <summary>
        /// Compares summary names exactly and case-sensitively and returns the first match;
        /// datastores without a summary are skipped.
        /// </summary>
        private Datastore LookupDatastore(DatastoreArray datastoreArray, string datastoreName)
        {
            if (datastoreName != string.Empty && datastoreArray != null)
            {
                foreach (Datastore datastore in datastoreArray)
                {
                    Datastore.Summary summary = datastore.GetSummary();
                    if (summary != null && summary.Name == datastoreName)
                    {
                        return datastore;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the text between the first '[' and the first ']' of the config path. Example: "[]
        /// vm.vmx" yields blank text, so the name of the first datastore URL is used instead; a
        /// path without brackets yields an empty string.
        /// </summary>
        private string GetVmDatastoreName(VirtualMachine virtualMachine)
        {
            string vmDatastoreName = string.Empty;

            if (virtualMachine != null)
            {
                Vmomi.Vm.ConfigInfo configInfo = virtualMachine.GetConfig();
                if (configInfo != null)
                {
                    string vmPathName = configInfo.Files.VmPathName;
                    if (vmPathName != string.Empty)
                    {
                        int openIndex = vmPathName.IndexOf('[');
                        if (openIndex >= 0)
                        {
                            int closeIndex = vmPathName.IndexOf(']');
                            if (closeIndex > openIndex)
                            {
                                vmDatastoreName = vmPathName.Substring(openIndex + 1, closeIndex - openIndex - 1);

                                if (vmDatastoreName.Trim().Length == 0 && configInfo.DatastoreUrl.Count > 0)
                                {
                                    vmDatastoreName = configInfo.DatastoreUrl[0].Name;
                                }

                            }
                        }
                    }
                }
            }
            return vmDatastoreName;
        }

        /// <summary>
        /// DiskLocators starts as null and is filled by BuildFileLocators.
        /// </summary>
        private void AddVirtualMachine(Vmomi.VirtualMachine vm)
        {
            Datastore dsCurrent = GetCurrentLocation(vm);
            VMInfo vmInfo = new VMInfo(vm, dsCurrent, null);
            mVMInfoArray.Add(vmInfo);
        }

        /// <summary>
        /// Discards any previous machines; Initialize must run again to show the change.
        /// </summary>
        public void SetVirtualMachine(Vmomi.VirtualMachine vm)
        {
            mVMInfoArray.Clear();
            AddVirtualMachine(vm);
        }

        public void SetVirtualMachines(Vmomi.VirtualMachineArray vmArray)
        {
            mVMInfoArray.Clear();
            foreach (Vmomi.VirtualMachine vm in vmArray)
            {
                AddVirtualMachine(vm);
            }
        }

        /// <summary>
        /// Holds one machine, the datastore it currently lives on and the disk placements built for
        /// it.
        /// </summary>
        public class VMInfo
        {
            private Vmomi.VirtualMachine mVirtualMachine;
            private Vmomi.Datastore mCurrentDatastore;
            private RelocateSpec.DiskLocatorArray mDiskLocatorArray = new RelocateSpec.DiskLocatorArray();

            public VMInfo(Vmomi.VirtualMachine vm, Vmomi.Datastore ds, RelocateSpec.DiskLocatorArray diskLocatorArray)
            {
                mVirtualMachine = vm;
                mCurrentDatastore = ds;
                mDiskLocatorArray = diskLocatorArray;
            }

            public Vmomi.VirtualMachine VirtualMachine
            {
                get { return mVirtualMachine; }
                set { mVirtualMachine = value; }
            }

            public Vmomi.Datastore Datastore
            {
                get { return mCurrentDatastore; }
                set { mCurrentDatastore = value; }
            }

            public RelocateSpec.DiskLocatorArray DiskLocators
            {
                get { return mDiskLocatorArray; }
                set { mDiskLocatorArray = value; }
            }

        }
	}
}
