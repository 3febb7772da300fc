/*
 * A users list view that offers Add, Remove and Edit through context menus and leaves the work to
 * subscribers. Menu clicks raise CommandAdd, CommandRemove or CommandEdit. A refresh through
 * AddItems clears the rows and raises Populate for a handler to refill them. The menus are rebuilt
 * on every show, so a change to ManagePrivilege takes effect the next time a menu opens.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using VpxClientCommon;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient.Host.UsersGroups.Forms
{
	public class ListViewUsers : ListViewData
	{
		private System.ComponentModel.Container components;

		private ContextMenuEx mContextMenuList = new ContextMenuEx();
		private ContextMenuEx mContextMenuItem = new ContextMenuEx();

		private bool bManagePrivilege = true;

		#region Events

		public event EventHandler Populate;

		public event EventHandler CommandAdd;
		public event EventHandler CommandEdit;
		public event EventHandler CommandRemove;

		#endregion

		public ListViewUsers()
		{
			InitializeComponent();
		}

		#region -- Context Menus --

		#region InitializeContextMenus

		/// <summary>
		/// Both menus are cleared first because each show appends a separator and column entries to
		/// them; without the Clear these would pile up. When ManagePrivilege is false, Add in both
		/// menus and Remove are disabled, while Edit stays enabled.
		/// </summary>
		private void InitializeContextMenus()
		{
			mContextMenuItem.MenuItems.Clear();

			MenuItem menuItemAdd = new MenuItem(Resource.GetString("Forms.ListViewUsers.Add"), new EventHandler(OnMenuItemAdd));
			MenuItem menuItemRemove = new MenuItem(Resource.GetString("Forms.ListViewUsers.Remove"), new EventHandler(OnMenuItemRemove));
			MenuItem menuItemEdit = new MenuItem(Resource.GetString("Forms.ListViewUsers.Edit"), new EventHandler(OnMenuItemEdit));

			mContextMenuItem.MenuItems.Add( menuItemAdd );
			mContextMenuItem.MenuItems.Add( menuItemRemove );
			mContextMenuItem.MenuItems.Add( menuItemEdit );


			mContextMenuList.MenuItems.Clear();

			MenuItem m = new MenuItem(Resource.GetString("Forms.ListViewUsers.Add"), new EventHandler(OnMenuItemAdd));
			mContextMenuList.MenuItems.Add( m );

			if(!ManagePrivilege) 
			{
				menuItemAdd.Enabled = false;
				menuItemRemove.Enabled = false;
				m.Enabled = false;
			}
		}

		#endregion

		#region OnMenuItem_XXX

		/// <summary>
		/// Each of these handlers raises its event with this list view as sender and
		/// EventArgs.Empty, and does nothing when no one subscribes.
		/// </summary>
		private void OnMenuItemAdd(object source, System.EventArgs agrs)
		{
			if (CommandAdd != null) 
			{
				CommandAdd(this, System.EventArgs.Empty);
			}
		}

		private void OnMenuItemRemove(object source, System.EventArgs agrs)
		{
			if (CommandRemove != null) 
			{
				CommandRemove(this, System.EventArgs.Empty);
			}
		}

		private void OnMenuItemEdit(object source, System.EventArgs agrs)
		{
			if (CommandEdit != null) 
			{
				CommandEdit(this, System.EventArgs.Empty);
			}
		}

		#endregion

		#endregion -- Context Menus --

		#region Public properties

		/// <summary>
		/// The ability to manage users and groups. Default is true.
		/// </summary>
		public bool ManagePrivilege 
		{
			get { return bManagePrivilege; }
			set { bManagePrivilege = value; }
		}

		#endregion

		#region Override

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void AddItems() 
		{
			RemoveItems(true);

			// NOTE: the handler must set the the items
			if (Populate != null) 
			{
				Populate(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Opened for a right-click on a row; item and pt go unused, and the menu appears at the
		/// cursor position converted to this control's client coordinates.
		/// </summary>
		public override void DoContextMenu(ListViewItem item, Point pt) 
		{
			InitializeContextMenus();
			mContextMenuItem.AddSeparator();
			AddColumnContextMenu(mContextMenuItem);

			mContextMenuItem.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
		}

		/// <summary>
		/// Opened for the empty area; unlike the row menu, it appears at the point passed in.
		/// </summary>
		public override void DoDefaultContextMenu(System.Drawing.Point pt) 
		{
			this.InitializeContextMenus();
			mContextMenuList.AddSeparator();
			this.AddColumnContextMenu(mContextMenuList);
			mContextMenuList.Show(this, pt);
		}

		public override bool DoDelete() 
		{
			return base.DoDelete();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
