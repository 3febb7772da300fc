/*
 * Provides a group list view that leaves its data and commands to subscribers. AddItems raises
 * Populate so a handler fills the rows, and the context menu entries raise CommandAdd,
 * CommandRemove or CommandEdit. Both context menus are rebuilt each time they are shown, so a
 * change to ManagePrivilege takes effect at the next right-click. Without the privilege, Add and
 * Remove are disabled while Properties stays enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Host.UsersGroups;
using VpxClient.Common.Localization;

namespace VpxClient.Host.UsersGroups.Forms
{
    public class ListViewGroups : VpxClientCommon.ListViewData
    {
        private System.ComponentModel.Container components = null;

        #region Custom Events Definitions

        /// <summary>
        /// Each event is raised only when it has subscribers, always with this list as sender and
        /// EventArgs.Empty.
        /// </summary>
        public event EventHandler Populate = null;
        public event EventHandler CommandAdd = null;
        public event EventHandler CommandEdit = null;
        public event EventHandler CommandRemove = null;
        /// <summary>
        /// Read only when the menus are built; the constructor builds them before a caller can set
        /// this, so the value takes effect when DoContextMenu or DoDefaultContextMenu rebuilds
        /// them.
        /// </summary>
        public bool ManagePrivilege
        {
            set
            {
                bManagePrivilege = value;
            }
            get
            {
                return bManagePrivilege;
            }
        }
        #endregion

        /// <summary>
        /// mContextMenuList is shown over empty space and holds only Add; mContextMenuItem is shown
        /// over an item and holds Add, Remove and Properties.
        /// </summary>
        private EvteTo.CustomControls.ContextMenuEx mContextMenuList = new EvteTo.CustomControls.ContextMenuEx();
        private EvteTo.CustomControls.ContextMenuEx mContextMenuItem = new EvteTo.CustomControls.ContextMenuEx();

        private bool bManagePrivilege = true;

        public ListViewGroups()
        {
            InitializeComponent();
            InitializeContextMenus();
        }

        #region Context Menu Implementation

        /// <summary>
        /// Both menus are cleared before items are added, so repeated calls do not pile up entries,
        /// and the separators and column entries appended by the display methods are dropped each
        /// time.
        /// </summary>
        private void InitializeContextMenus()
        {
            mContextMenuList.MenuItems.Clear();
            //Add
            System.Windows.Forms.MenuItem contextMenuListAdd = new System.Windows.Forms.MenuItem( 
                Resource.GetString("Forms.ListViewGroups.Add"),
                new System.EventHandler(this.OnMenuItemAdd) );
            mContextMenuList.MenuItems.Add( contextMenuListAdd );

            mContextMenuItem.MenuItems.Clear();            
            //Add
            System.Windows.Forms.MenuItem contextMenuItemAdd = new System.Windows.Forms.MenuItem( 
                Resource.GetString("Forms.ListViewGroups.Add"),
                new System.EventHandler(this.OnMenuItemAdd) );

            //Remove
            System.Windows.Forms.MenuItem contextMenuItemRemove = new System.Windows.Forms.MenuItem( 
                Resource.GetString("Forms.ListViewGroups.Remove"),
                new System.EventHandler(this.OnMenuItemRemove) );

            //Properties
            System.Windows.Forms.MenuItem contextMenuItemProperties = new System.Windows.Forms.MenuItem( 
                Resource.GetString("Forms.ListViewGroups.Properties"),
                new System.EventHandler(this.OnMenuItemEdit) );
                        
            mContextMenuItem.MenuItems.Add( contextMenuItemAdd );
            mContextMenuItem.MenuItems.Add( contextMenuItemRemove );
            mContextMenuItem.MenuItems.Add( contextMenuItemProperties );

            if (!ManagePrivilege)
            {
                contextMenuItemAdd.Enabled      = false;
                contextMenuItemRemove.Enabled   = false;
                contextMenuListAdd.Enabled      = false;
            }
        }
        
        
        /// <summary>
        /// The menu item sender is not passed on; subscribers receive this list as sender.
        /// </summary>
        private void OnMenuItemAdd(object source, EventArgs agrs)
        {
            if (CommandAdd != null) 
            {
                this.CommandAdd( this, EventArgs.Empty );
            }
        }
        
        private void OnMenuItemRemove(object source, EventArgs agrs)
        {
            if (CommandRemove != null) 
            {
                this.CommandRemove( this, EventArgs.Empty );
            }
        }
        
        private void OnMenuItemEdit(object source, EventArgs agrs)
        {
            if ( CommandEdit != null ) 
            {
                this.CommandEdit( this, EventArgs.Empty );
            }
        }
        #endregion
    
        #region Override functions
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        //Overridden function for populating the ListView
        public override void AddItems()
        {
            // The base RemoveItems call runs before Populate is raised, so the handlers fill the
            // list after it.
            base.RemoveItems( true );            
            if ( Populate != null )
            {
                this.Populate( this, EventArgs.Empty );
            }
        }

        //Overridden function for displaying context menus on specific ListView items
        public override void DoContextMenu( ListViewItem item, Point pt )
        {
            // Rebuilding here applies the current ManagePrivilege and discards the separator and
            // column entries appended at the previous right-click.
            InitializeContextMenus();

            // After the rebuild the menu always holds three entries, so the separator is always
            // added.
            if ( this.mContextMenuItem.MenuItems.Count > 0 )
            {
                mContextMenuItem.AddSeparator();
            }
            // Column-related entries from the base class are appended after the separator.
            base.AddColumnContextMenu(this.mContextMenuItem);

            // The menu opens at the current cursor position converted to client coordinates.
            this.mContextMenuItem.Show( this, base.PointToClient( Cursor.Position ) );
        }
        
        //Overridden function for displaying default context menu on the ListView control
        public override void DoDefaultContextMenu( Point pt )
        {
            InitializeContextMenus();
            // The list menu always holds Add after the rebuild, so the separator is added
            // unconditionally.
            mContextMenuList.AddSeparator();
            base.AddColumnContextMenu(this.mContextMenuList);

            // This menu opens at the point supplied by the caller.
            this.mContextMenuList.Show( this, pt );
        }

        //Function called when user presses the Delete key over a ListView control
        public override bool DoDelete()
        {
            // Delete is left entirely to the base class; no Command event is raised here.
            return base.DoDelete();
        }
        #endregion
        
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
