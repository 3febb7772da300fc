using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClient.Cluster.ClusterProperties.DAS;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
    /// <summary>
    /// ListViewEx for DRS virtual machines rule editing
    /// </summary>
    internal class ListViewExDrs : VpxClientCommon.ListViewData
    {
        /// <summary>
        /// Must be set by Attach before Populate or the context menu is used; Populate dereferences
        /// it before its own null check.
        /// </summary>
        private IVmAutomationEditor mEditor;       
        /// <summary>
        /// Static, yet rebuilt on every Populate by CreateStringCollection, so all instances share
        /// the most recent display names.
        /// </summary>
        private static StringCollection mStringCollection = new StringCollection();
        private static Hashtable mLevelsMapping = new Hashtable();

        /// <summary>
        /// String collection of combo box in combo cell text box
        /// </summary>
        private ArrayList mDrsAutomationModes = new ArrayList();

        /// <summary>
        /// DrsAutomation, used to resolve key to display name and vice versa
        /// </summary>
        private DrsAutomation mDrsAutomation = new DrsAutomation(DrsAutomation.Level.Automated);

        /// <summary>
        /// Ctor
        /// </summary>
        public ListViewExDrs()
        {
            EndEdit += new ListViewEditEventHandler(mListViewVMs_EndEdit);
        }

        /// <summary>
        /// Attach to its logic manager.
        /// </summary>
        /// <param name="editor"></param>
        public void Attach(IVmAutomationEditor editor)
        {
            // Unhook the previous editor so a re-attach does not leave it raising
            // ClusterLevelChanged into this list.
            if (mEditor != null)
            {
                mEditor.ClusterLevelChanged -= mEditor_ClusterLevelChanged;
            }
            mEditor = editor;
            mEditor.ClusterLevelChanged += new EventHandler(mEditor_ClusterLevelChanged);
            // Menu items carry the cluster default level in their labels, so they are built only
            // once an editor is known.
            InitializeContextMenu();
        }        

        /// <summary>
        /// Got focus handler to select the first item in the list
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (SelectedItems.Count == 0 && Items.Count > 0)
            {
                // Gives keyboard users a selection so the context menu and edits have a target.
                Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Dispose overridable.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                EndEdit -= new ListViewEditEventHandler(mListViewVMs_EndEdit);
            }
            base.Dispose(disposing);
        }

        #region implement virtual methods
        /// <summary>
        /// Bring up a context menu, if the context menu doesn't exist, do nothing.
        /// </summary>
        /// <param name="item"></param>
        public override void DoContextMenu(ListViewItem item, Point pt)
        {
            if (ContextMenu != null)
            {
                // Show the menu at the mouse position
                ContextMenu.Show(this, PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// Default context menu is not used for this list.
        /// </summary>
        /// <param name="pt"></param>
        public override void DoDefaultContextMenu(Point pt)
        {
        }

        /// <summary>
        /// Called when list items need to be reset
        /// </summary>
        public override void ResetItems()
        {
            DisablePaint();
            // Clears filtering before repopulating so every VM is added back.
            Filtered = false;               // Make it no filtered first
            Populate();
            EnablePaint();
        }
        #endregion

        /// <summary>
        /// populate the items in the list
        /// </summary>
        public void Populate()
        {
            // Recreated first so display names, including the one for Default, reflect the current
            // cluster default level.
            mDrsAutomation = new DrsAutomation(mEditor.ClusterVmDefaultLevel);
            // The strings are rebuilt before the items, since each item stores its index into this
            // collection.
            CreateStringCollection();

            if (mEditor != null)
            {
                ICollection virtualMachineVariations = mEditor.GetAutomationOptions();

                // clear the nodes
                RemoveCachedItems();
                // The cached and visible items are removed before adding, so repeated calls do not
                // duplicate rows.
                RemoveItems(false);
                BeginUpdate();
                foreach (IVmAutomationOption option in virtualMachineVariations)
                {
                    CreateListViewItem(option);
                }
                EndUpdate();
            }
        }

        #region helper methods

        /// <summary>
        /// Creates the list view item
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        private ListViewItem CreateListViewItem(IVmAutomationOption option)
        {
            // just create a new ListViewItem. For some insane reason, 
            // SetCheckState underneath us will create one that we don't want.
            ListViewItem item = new ListViewItem();
            SetItemTag(item, option);
            AddTextSubItem(item, "", (int)eColumns.eVmName, option.VmName);         //Vm name
            String displayName = mDrsAutomation.GetDisplayName(option.DrsLevel);
            // Returns -1 if the level's display name is not among the five levels added in
            // CreateStringCollection.
            int index = mStringCollection.IndexOf(displayName);
            // The tag marks this cell as an automation-level combo so EndEdit can recognise it.
            String tag = typeof(DrsAutomation.Level).Name;
            AddTextSubItem(item, mStringCollection, index, tag, (int)eColumns.eAutomationMode);        //Drs Automation Level
            Items.Add(item);
            return item;
        }
        /// <summary>
        /// Create a string collecion
        /// </summary>
        private void CreateStringCollection()
        {
            mStringCollection = new StringCollection();
            mLevelsMapping = new Hashtable();
            // Order here sets the combo indices: Automated 0, Manual 1, PartiallyAutomated 2,
            // Default 3, Disabled 4.
            AddDrsAutomationLevel(DrsAutomation.Level.Automated);
            AddDrsAutomationLevel(DrsAutomation.Level.Manual);
            AddDrsAutomationLevel(DrsAutomation.Level.PartiallyAutomated);
            AddDrsAutomationLevel(DrsAutomation.Level.Default);
            AddDrsAutomationLevel(DrsAutomation.Level.Disabled);
        }

        private void AddDrsAutomationLevel(DrsAutomation.Level level)
        {
            String displayName = mDrsAutomation.GetDisplayName(level);
            mStringCollection.Add(displayName);
            // Hashtable.Add throws if two levels share a display name.
            mLevelsMapping.Add(displayName, level);
        }

        /// <summary>
        /// Gets the drsAutomation.Level given the text displayed.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private DrsAutomation.Level GetDrsAutomationLevel(string text)
        {
            if (mLevelsMapping.ContainsKey(text))
            {
                return (DrsAutomation.Level)mLevelsMapping[text];
            }

            VpxDebug.Assert(false);
            // Reached only for text not produced by CreateStringCollection; the edit then fails
            // with an exception.
            throw new Exception(text);
        }

        /// <summary>
        /// Changes the automation for the list view item, with the new int
        /// </summary>
        private void ChangeVmAutomation(ListViewItem item, DrsAutomation.Level mode)
        {
            IVmAutomationOption option = GetItemTag(item) as IVmAutomationOption;
            VpxDebug.Assert(null != option);

            if (option != null)
            {
                option.DrsLevel = mode;
                TextObject to = GetObject(item.SubItems[(int)eColumns.eAutomationMode]) as TextObject;
                if (to != null)
                {
                    String displayName = mDrsAutomation.GetDisplayName(mode);
                    // Keeps the combo selection in step with the level; the index follows
                    // CreateStringCollection order.
                    to.MultiLineIndex = mStringCollection.IndexOf(displayName);
                    item.SubItems[(int)eColumns.eAutomationMode].Text = mode.ToString();
                    to.Invalidate();
                }
                // in case 1st doesn't work. Probably redundant here
                item.SubItems[(int)eColumns.eAutomationMode].Text = mode.ToString();
            }
        }
        #endregion


        #region Event Handlers
        private void mListViewVMs_EndEdit(object sender, LabelEditEventArgsEx e)
        {
            string tag = e.Tag as string;
            // Only cells tagged with the level type name are handled; other edited columns are
            // ignored here.
            if (typeof(DrsAutomation.Level).Name == tag)
            {
                DrsAutomation.Level mode = GetDrsAutomationLevel(e.Label);
                ChangeVmAutomation(e.Item, mode);
            }
        }


        /// <summary>
        /// handle the menu item click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            VpxDebug.Assert(sender is DrsMenuItem);
            if (sender is DrsMenuItem)
            {
                DrsMenuItem m = sender as DrsMenuItem;
                if (m != null)
                {
                    ChangeSelectedVirtualMachines(m.DrsAutomationLevel);
                }
            }
        }

        /// <summary>
        /// Change the selected virtual machine automation
        /// </summary>
        /// <param name="drsAutomationLevel"></param>
        private void ChangeSelectedVirtualMachines(DrsAutomation.Level drsAutomationLevel)
        {
            // Copies the selection first, so changes made while iterating cannot disturb the
            // enumeration.
            ArrayList selectedItems = new ArrayList(SelectedItems);
            // BeginUpdate and EndUpdate batch the repaint across all selected rows.
            BeginUpdate();
            foreach (ListViewItem selectedItem in selectedItems)
            {
                ChangeVmAutomation(selectedItem, drsAutomationLevel);
            }
            EndUpdate();}

        /// <summary>
        /// Initialize the DrsAutomationModes.
        /// </summary>
        private void InitializeAutomationModes()
        {
            mDrsAutomationModes.Clear();
            // Each item gets the cluster default, so its label can show what Default currently
            // resolves to.
            mDrsAutomationModes.Add(new DrsAutomationItem(DrsAutomation.Level.Manual, mEditor.ClusterVmDefaultLevel));
            mDrsAutomationModes.Add(new DrsAutomationItem(DrsAutomation.Level.PartiallyAutomated, mEditor.ClusterVmDefaultLevel));
            mDrsAutomationModes.Add(new DrsAutomationItem(DrsAutomation.Level.Automated, mEditor.ClusterVmDefaultLevel));
            mDrsAutomationModes.Add(new DrsAutomationItem(DrsAutomation.Level.Default, mEditor.ClusterVmDefaultLevel));
            mDrsAutomationModes.Add(new DrsAutomationItem(DrsAutomation.Level.Disabled, mEditor.ClusterVmDefaultLevel));
        }

        /// <summary>
        /// Initialize the ContextMenu
        /// </summary>
        private void InitializeContextMenu()
        {
            if (ContextMenu == null)
            {
                ContextMenu = new ContextMenu();
            }
            InitializeAutomationModes();
            // Old items are cleared so a rebuild after a cluster level change does not duplicate
            // entries.
            ContextMenu.MenuItems.Clear(); 
            foreach (DrsAutomationItem item in mDrsAutomationModes)
            {
                DrsMenuItem drsMenuItem = new DrsMenuItem(item);
                drsMenuItem.Click += new EventHandler(menuItem_Click);
                ContextMenu.MenuItems.Add(drsMenuItem);
            }
        }

        /// <summary>
        /// Refresh the list when the cluster level of VM behavior is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mEditor_ClusterLevelChanged(object sender, EventArgs e)
        {
            // Both the rows and the menu labels depend on the cluster default level, so both are
            // rebuilt.
            Populate();
            InitializeContextMenu();
        }

        #endregion


    }
}
