/*
 * A user-control page that lists an iSCSI host bus adapter's static discovery targets and lets the
 * user add, edit or remove them. Setting iSCSIHba rebuilds the list from the adapter's configured
 * targets, and StorageSystem must also be set before any button is used, since every change goes
 * through it. Each change starts an asynchronous storage call, puts the owner into wait mode
 * through WaitHandler(true), and OnSendTargetChangeCompleted later reports any error, or sets
 * RescanRequired on success, and ends wait mode. While the parent shows the wait cursor, button
 * clicks are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VpxClient.Common.Localization;

using EvteTo.CustomControls;
namespace VpxClient.HostConfig.iSCSIInitiators
{
    public class PageiScsiStaticDiscovery : UserControl
    {
        public PageiScsiStaticDiscovery()
        {
            InitializeComponent();
            // Runs before any items exist, so Edit and Remove start disabled.
            SetButtonStates();
            mStaticDiscList.SelectedIndexChanged += new EventHandler(mStaticDiscList_SelectedIndexChanged);
            mAddButton.Click += new EventHandler(mAddButton_Click);
            mEditButton.Click += new EventHandler(mEditButton_Click);
            mRemoveButton.Click += new EventHandler(mRemoveButton_Click);
        }
        /// <summary>
        /// Reports the parent's cursor, so the click handlers see the wait cursor the owner sets
        /// during a pending change.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return Parent.Cursor;
            }
        }

        public Vmomi.Host.InternetScsiHba iSCSIHba
        {
            get
            {
                return miScsiHba;
            }
            // Assigning the adapter, even the same one again, rebuilds the list from its current
            // configuration.
            set
            {
                miScsiHba = value;
                InitializePage();
            }
        }

        public Vmomi.Host.StorageSystem StorageSystem
        {
            get
            {
                return mStorageSystem;
            }
            // Only stored; the list is not refreshed, so changing it does not reload targets.
            set
            {
                mStorageSystem = value;
            }
        }

        /// <summary>
        /// Becomes true after any add, edit or remove finishes without error, and is never reset
        /// here.
        /// </summary>
        public bool RescanRequired
        {
            get
            {
                return mRescanRequired;
            }
        }

        /// <summary>
        /// With a null adapter, every button is disabled and the list is left as it was.
        /// </summary>
        private void InitializePage()
        {
            bool isenabled = (null != miScsiHba);
            mAddButton.Enabled = isenabled;
            // The list is rebuilt with nothing selected, so Edit and Remove stay off until a
            // selection is made.
            mEditButton.Enabled = false;
            mRemoveButton.Enabled = false;

            if (isenabled == true)
            {
                Vmomi.Host.InternetScsiHba.StaticTargetArray arrStaticDisc = miScsiHba.ConfiguredStaticTarget;
                Vmomi.Host.InternetScsiHba.DiscoveryProperties discProps = miScsiHba.DiscoveryProperties_;

                // Add also requires static target discovery to be enabled on the adapter.
                mAddButton.Enabled &= discProps.StaticTargetDiscoveryEnabled;
                mStaticDiscList.RemoveItems(false);

                ListViewItem item;
                string sAddressInfo;
                foreach (Vmomi.Host.InternetScsiHba.StaticTarget target in arrStaticDisc)
                {
                    item = new ListViewItem();
                    mStaticDiscList.SetItemTag(item, target);
                    sAddressInfo = string.Format("{0}:{1}", target.Address, target.Port);
                    mStaticDiscList.AddSimpleTextSubItem(item, "", 0, sAddressInfo);
                    mStaticDiscList.AddSimpleTextSubItem(item, "", 1, target.IScsiName);
                    mStaticDiscList.Items.Add(item);
                }
            }
        }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageiScsiStaticDiscovery));
            this.staticStaticDiscDesc = new System.Windows.Forms.Label();
            this.mAddButton = new System.Windows.Forms.Button();
            this.mEditButton = new System.Windows.Forms.Button();
            this.mRemoveButton = new System.Windows.Forms.Button();
            this.mStaticDiscList = new EvteTo.CustomControls.ListViewEx();
            this.miScsiServerAddressCol = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mTargetNameCol = new EvteTo.CustomControls.ColumnHeaderEx();
            this.SuspendLayout();
            // 
            // staticStaticDiscDesc
            // 
            resources.ApplyResources(this.staticStaticDiscDesc, "staticStaticDiscDesc");
            this.staticStaticDiscDesc.Name = "staticStaticDiscDesc";
            // 
            // mAddButton
            // 
            resources.ApplyResources(this.mAddButton, "mAddButton");
            this.mAddButton.Name = "mAddButton";
            // 
            // mEditButton
            // 
            resources.ApplyResources(this.mEditButton, "mEditButton");
            this.mEditButton.Name = "mEditButton";
            // 
            // mRemoveButton
            // 
            resources.ApplyResources(this.mRemoveButton, "mRemoveButton");
            this.mRemoveButton.Name = "mRemoveButton";
            // 
            // mStaticDiscList
            // 
            resources.ApplyResources(this.mStaticDiscList, "mStaticDiscList");
            this.mStaticDiscList.AntiAliasedText = false;
            this.mStaticDiscList.ApplyMultiSelectionChanges = false;
            this.mStaticDiscList.AutoResizeVertical = false;
            this.mStaticDiscList.AutoSizeLastCol = false;
            this.mStaticDiscList.BackColor = System.Drawing.Color.White;
            this.mStaticDiscList.CacheFilteredItems = false;
            this.mStaticDiscList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStaticDiscList.CenterDraw = true;
            this.mStaticDiscList.ChangeSelectionOnRightClick = true;
            this.mStaticDiscList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.miScsiServerAddressCol,
            this.mTargetNameCol});
            this.mStaticDiscList.ColumnsEx.Add(this.miScsiServerAddressCol);
            this.mStaticDiscList.ColumnsEx.Add(this.mTargetNameCol);
            this.mStaticDiscList.DefaultFilterColumns = null;
            this.mStaticDiscList.DefaultImageColumn = 0;
            this.mStaticDiscList.DefaultImageColumnIndex = -1;
            this.mStaticDiscList.DefaultInlineEditColumnIndex = -1;
            this.mStaticDiscList.DefaultShowFiltering = false;
            this.mStaticDiscList.DesignProp = true;
            this.mStaticDiscList.DisplayMessage = "";
            this.mStaticDiscList.DoubleBuffer = true;
            this.mStaticDiscList.DrawGrid = false;
            this.mStaticDiscList.EnableContextMenu = true;
            this.mStaticDiscList.EnableDelete = false;
            this.mStaticDiscList.EnableDrag = true;
            this.mStaticDiscList.EnableRename = true;
            this.mStaticDiscList.EnableSetRedraw = true;
            this.mStaticDiscList.EnableShowInView = false;
            this.mStaticDiscList.EnableShowInViewColor = false;
            this.mStaticDiscList.EnableSubitemSelection = false;
            this.mStaticDiscList.EndDrag = false;
            this.mStaticDiscList.EndTrack = false;
            this.mStaticDiscList.EscapeEdit = false;
            this.mStaticDiscList.FullRowSelect = true;
            this.mStaticDiscList.HasEmbeddedControls = false;
            this.mStaticDiscList.HeaderColumnsWidthProp = "";
            this.mStaticDiscList.HeaderControlHeight = 17;
            this.mStaticDiscList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
            this.mStaticDiscList.InitialExpandState = true;
            this.mStaticDiscList.InsertItems = false;
            this.mStaticDiscList.IntegralHeight = false;
            this.mStaticDiscList.ItemHeight = 17;
            this.mStaticDiscList.Loading = false;
            this.mStaticDiscList.MaxLengthInlineEditing = 80;
            this.mStaticDiscList.MultiSelect = false;
            this.mStaticDiscList.Name = "mStaticDiscList";
            this.mStaticDiscList.RemovingItems = false;
            this.mStaticDiscList.SavePropWhenDestroyed = false;
            this.mStaticDiscList.SavePropWhenModified = true;
            this.mStaticDiscList.ShowLines = false;
            this.mStaticDiscList.SortedColumnProp = "";
            this.mStaticDiscList.SubitemSelectionIndex = -1;
            this.mStaticDiscList.UseCompatibleStateImageBehavior = false;
            this.mStaticDiscList.UseHeaderFont = true;
            this.mStaticDiscList.View = System.Windows.Forms.View.Details;
            // 
            // miScsiServerAddressCol
            // 
            resources.ApplyResources(this.miScsiServerAddressCol, "miScsiServerAddressCol");
            this.miScsiServerAddressCol.CheckBoxImage = null;
            this.miScsiServerAddressCol.CollapseExpandImage = null;
            this.miScsiServerAddressCol.ColumnImage = null;
            this.miScsiServerAddressCol.ColumnImageEx = null;
            this.miScsiServerAddressCol.HeaderImage = null;
            this.miScsiServerAddressCol.RadioButtonImage = null;
            // 
            // mTargetNameCol
            // 
            resources.ApplyResources(this.mTargetNameCol, "mTargetNameCol");
            this.mTargetNameCol.CheckBoxImage = null;
            this.mTargetNameCol.CollapseExpandImage = null;
            this.mTargetNameCol.ColumnImage = null;
            this.mTargetNameCol.ColumnImageEx = null;
            this.mTargetNameCol.HeaderImage = null;
            this.mTargetNameCol.RadioButtonImage = null;
            // 
            // PageiScsiStaticDiscovery
            // 
            this.Controls.Add(this.mStaticDiscList);
            this.Controls.Add(this.mRemoveButton);
            this.Controls.Add(this.mEditButton);
            this.Controls.Add(this.mAddButton);
            this.Controls.Add(this.staticStaticDiscDesc);
            resources.ApplyResources(this, "$this");
            this.Name = "PageiScsiStaticDiscovery";
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Edit and Remove are enabled exactly when at least one list item is selected.
        /// </summary>
        private void SetButtonStates()
        {
            if (0 == mStaticDiscList.SelectedItems.Count)
            {
                mEditButton.Enabled = false;
                mRemoveButton.Enabled = false;
            }
            else
            {
                mEditButton.Enabled = true;
                mRemoveButton.Enabled = true;
            }
        }

        /// <summary>
        /// Completion callback passed to the storage calls; wait mode is ended whether or not the
        /// call failed.
        /// </summary>
        private void OnSendTargetChangeCompleted(VirtualInfrastructure.MethodInvocation method)
        {
            if (null != method.Error)
            {
                VpxClientCommon.Util.Dialogs.ShowException(method.Error);
            }
            else
            {
                mRescanRequired = true;
            }

            if (null != WaitHandler)
            {
                WaitHandler(false);
            }
        }
        
        private void mStaticDiscList_SelectedIndexChanged(object sender, EventArgs e)
		{
            SetButtonStates();
		}
		
		private void mAddButton_Click(object sender, EventArgs e)
		{
            try
            {
                // A wait cursor means a change is still pending, so a second request is not
                // started.
                if (Cursors.WaitCursor == Cursor)
                {
                    return;
                }

                DialogResult retVal;
                Vmomi.Host.InternetScsiHba.StaticTarget newTarget = null;

                using (FormAddStaticTarget dialog = new FormAddStaticTarget(mStorageSystem, miScsiHba))
                {
                    // initialize dialog
                    dialog.StaticTarget = null;
                    retVal = dialog.ShowDialog(this);
                    newTarget = dialog.StaticTarget;
                }

                // has edit changed values - if so then update
                if (DialogResult.OK == retVal)
                {
                    // Lets the closed dialog's area repaint before the remote call.
                    Application.DoEvents();

                    Vmomi.Host.InternetScsiHba.StaticTargetArray newTargets = new Vmomi.Host.InternetScsiHba.StaticTargetArray();
                    newTargets.Append(newTarget);

                    Cursor.Current = Cursors.WaitCursor;
                    // The call takes an array, so the single new target is wrapped in one.
                    mStorageSystem.AddInternetScsiStaticTargets(miScsiHba.Device, newTargets, 
                                                          OnSendTargetChangeCompleted);
                    Cursor.Current = Cursors.Default;

                    // Wait mode is entered only after the call has been issued; the callback turns
                    // it off.
                    if (null != WaitHandler)
                    {
                        WaitHandler(true);
                    }                
                }
            }
            catch(Exception e1)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e1);
            }            
		}
		
		private void mEditButton_Click(object sender, EventArgs e)
		{
            try
            {
                if (Cursors.WaitCursor == Cursor)
                {
                    return;
                }

                DialogResult retVal;
                Vmomi.Host.InternetScsiHba.StaticTarget editedTarget = null;
                // Relies on Edit being enabled only while an item is selected, since index 0 is
                // read without a check.
                ItemInfo ii = mStaticDiscList.SelectedItems[0].Tag as ItemInfo;

                using (FormAddStaticTarget dialog = new FormAddStaticTarget(mStorageSystem, miScsiHba))
                {
                    // initialize dialog
                    dialog.StaticTarget = ii.Tag as Vmomi.Host.InternetScsiHba.StaticTarget;
                    retVal = dialog.ShowDialog(this);
                    editedTarget = dialog.StaticTarget;
                }

                // has edit changed values - if so then update
                if (DialogResult.OK == retVal)
                {
                    Application.DoEvents();

                    Vmomi.Host.InternetScsiHba.StaticTargetArray newTargets = new Vmomi.Host.InternetScsiHba.StaticTargetArray();
                    Vmomi.Host.InternetScsiHba.StaticTargetArray oldTargets = new Vmomi.Host.InternetScsiHba.StaticTargetArray();

                    newTargets.Append(editedTarget);
                    oldTargets.Append(ii.Tag as Vmomi.Host.InternetScsiHba.StaticTarget);

                    Cursor.Current = Cursors.WaitCursor;
                    // An edit is a removal of the old target followed by adding the edited one;
                    // the removal has no callback, so only the add's completion ends wait mode and
                    // sets the rescan flag.
                    mStorageSystem.RemoveInternetScsiStaticTargets(miScsiHba.Device,
                                                                   oldTargets);

                    mStorageSystem.AddInternetScsiStaticTargets(miScsiHba.Device, newTargets,
                                                          OnSendTargetChangeCompleted);
                    Cursor.Current = Cursors.Default;

                    if (null != WaitHandler)
                    {
                        WaitHandler(true);
                    }
                }
            }
            catch (Exception e1)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e1);
            }
		}
		
        private void mRemoveButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (Cursors.WaitCursor == Cursor)
                {
                    return;
                }

                VpxDebug.Assert(0 < mStaticDiscList.SelectedItems.Count,
                                     "Edit button should be disabled unless an item is selected in the list");

                System.Windows.Forms.ListViewItem selectedItem = mStaticDiscList.SelectedItems[0];
                // If the item carries no static target, nothing is sent and wait mode is not
                // entered.
                Vmomi.Host.InternetScsiHba.StaticTarget target = mStaticDiscList.GetItemTag(selectedItem) as 
                                                                 Vmomi.Host.InternetScsiHba.StaticTarget;

                if (null != target)
                {
                    Vmomi.Host.InternetScsiHba.StaticTargetArray oldTargets = new Vmomi.Host.InternetScsiHba.StaticTargetArray();
                    oldTargets.Append(target);

                    Cursor.Current = Cursors.WaitCursor;
                    mStorageSystem.RemoveInternetScsiStaticTargets(miScsiHba.Device,
                                                                   oldTargets, 
                                                                   OnSendTargetChangeCompleted);

                    Cursor.Current = Cursors.Default;
                    
                    if (null != WaitHandler)
                    {
                        WaitHandler(true);
                    }
                }
            }
            catch (Exception e1)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e1);
            }
        }
       
		private System.Windows.Forms.Label staticStaticDiscDesc;
        private Button mAddButton;
        private Button mEditButton;
        private Button mRemoveButton;
        private EvteTo.CustomControls.ListViewEx mStaticDiscList;
        private EvteTo.CustomControls.ColumnHeaderEx miScsiServerAddressCol;
        private EvteTo.CustomControls.ColumnHeaderEx mTargetNameCol;
        private Vmomi.Host.InternetScsiHba miScsiHba;
        private Vmomi.Host.StorageSystem mStorageSystem;
        private bool mRescanRequired;
        
        /// <summary>
        /// Optional hook from the owning form: true on starting a change, false on completion.
        /// </summary>
        public FormiScsiInitiatorProps.SetWaitModeHandler WaitHandler;
        private System.ComponentModel.IContainer components;
	}
}
