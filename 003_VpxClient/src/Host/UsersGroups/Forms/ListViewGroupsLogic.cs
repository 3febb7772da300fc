/*
 * Keeps a groups list view in step with a groups editor: Populate rebuilds every row from the
 * editor's GetGroups collection. CreateGroupItem, UpdateGroupItem and RemoveGroupItem then patch
 * single rows as groups change. Two hashtables map each row to its group and each group to its
 * row, so later calls find a row without scanning the view. Populate does nothing until both
 * AttachListView and AttachGroupsEditor have run. Each row shows the group ID, its name and a
 * comma-joined list of its users.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using EvteTo.CustomControls;
using ItemInfo = EvteTo.CustomControls.ItemInfo;

namespace VpxClient.Host.UsersGroups.Forms
{
	public class ListViewGroupsLogic
	{
		#region Data members

		private ListViewEx mListViewGroups;
		private IGroupsEditor mGroupsEditor;

		// List of current items, used on refresh to match view with model
		private readonly Hashtable mItemIndex = new Hashtable();
		/// <summary>
		/// Reverse index keyed by the group object itself, matched through its Equals and
		/// GetHashCode; every lookup of a row by IGroupInfo goes through this table.
		/// </summary>
		private readonly Hashtable mInfoIndex = new Hashtable();

		readonly int USERS_COLUMN_INDEX = 2;

		#endregion

		#region Constructor

		public ListViewGroupsLogic()
		{

		}

		#endregion

		#region AttachXXX

		public ListViewEx GetListView()
		{
			return mListViewGroups;
		}

		public void AttachGroupsEditor(IGroupsEditor groupsEditor)
		{
			VpxDebug.Assert ( null==mGroupsEditor );
			VpxDebug.Assert ( null!=groupsEditor );

			mGroupsEditor = groupsEditor;
		}

		/// <summary>
		/// Binds the view and hooks its SelectedIndexChanged; if a view was already held, its
		/// handler is unhooked first so the old control stops calling back here.
		/// </summary>
		public void AttachListView(ListViewEx listViewGroups)
		{
			VpxDebug.Assert ( null==mListViewGroups );
			VpxDebug.Assert ( null!=listViewGroups );

			if( mListViewGroups != null)
			{
				mListViewGroups.SelectedIndexChanged -= new System.EventHandler(this.mListViewGroups_SelectedIndexChanged);
			}

			mListViewGroups = listViewGroups;

			mListViewGroups.SelectedIndexChanged += new System.EventHandler(this.mListViewGroups_SelectedIndexChanged);
		}

		#endregion

		#region Populate

		public void Populate()
		{
			PopulateListView();
		}

		#endregion

		#region Selected XXX

		/// <summary>
		/// Returns the group of the first selected row only, or null when nothing is selected or
		/// that row's tag is not an IGroupInfo.
		/// </summary>
		public IGroupInfo GetSelectedGroup()
		{
			if(mListViewGroups.SelectedItems.Count > 0) 
			{
				ListViewItem item = mListViewGroups.SelectedItems[0];

				return mListViewGroups.GetItemTag(item) as IGroupInfo;
			}
			return null; 
		}

		/// <summary>
		/// A null group or one with no row is ignored; otherwise the selection is replaced by that
		/// single row and the view scrolls to it.
		/// </summary>
		public void SetSelectedGroup(IGroupInfo info)
		{
			if(null!=info && true == mInfoIndex.ContainsKey(info))
			{
				ListViewItem item = mInfoIndex[info] as ListViewItem;
				if(null!=item)
				{
					mListViewGroups.SelectedItems.Clear();

					item.Selected = true;
					item.EnsureVisible();
				}
			}
		}

		#endregion

		#region Item handling

		public void UpdateGroupItem(IGroupInfo info)
		{
			if(null!=info)
			{
				ListViewItem item = GetListViewItem(info);
				if(null!=item)
				{
					UpdateSubItems(item, info);
					PopulateUsersSubitem(item);
				}
			}
		}

		/// <summary>
		/// The group's entry leaves the reverse index even when no row was found for it.
		/// </summary>
		public void RemoveGroupItem(IGroupInfo info)
		{
			if(null!=info)
			{
				ListViewItem item = GetListViewItem(info);
				if(null!=item)
				{
					mListViewGroups.Items.Remove(item);
					mItemIndex.Remove(item);
				}
				mInfoIndex.Remove(info);
			}
		}

		public void CreateGroupItem(IGroupInfo info)
		{
			// A group already indexed is skipped, so calling this twice still adds a single row.
			if(null!=info && false==mInfoIndex.ContainsKey(info))
			{
				PopulateUsersSubitem(CreateListViewItem(info));
			}
		}

		#endregion

		#region PopulateListView + friends

		/// <summary>
		/// Indices are cleared before the old rows go, so no stale mapping survives a rebuild. The
		/// users column is filled in a second pass once all rows exist, and BeginUpdate/EndUpdate
		/// hold off repainting across the whole rebuild.
		/// </summary>
		private void PopulateListView()
		{
			if ( (null!=mListViewGroups) && (null!=mGroupsEditor) )
			{
				mItemIndex.Clear();
				mInfoIndex.Clear();

				mListViewGroups.BeginUpdate();

				ICollection groups = mGroupsEditor.GetGroups();

				mListViewGroups.RemoveItems(false);

				foreach (IGroupInfo info in groups)
				{
					CreateListViewItem(info);
				}
				PopulateUsersColumn();
				mListViewGroups.EndUpdate();
			}
		}

		private void CreateIndexRecord(IGroupInfo info, ListViewItem lvi)
		{
			// Indexer assignment overwrites rather than throws, so a repeated group replaces its
			// earlier mapping.
			mItemIndex[lvi] = info;
			mInfoIndex[info] = lvi;
		}

		private ListViewItem CreateListViewItem(IGroupInfo info)
		{
			ListViewItem newItem = new ListViewItem();
			mListViewGroups.SetItemTag(newItem, info);

			// Column 0 is the item's own text, so subitems are added for the name in column 1 and
			// the users in column 2.
			newItem.SubItems.Add("");
			newItem.SubItems.Add("");

			UpdateSubItems(newItem, info);
			CreateIndexRecord(info, newItem);

			mListViewGroups.Items.Add(newItem);
			return newItem;
		}

		private void SetSubItemText(ListViewItem lvi, int subItem, string text)
		{
			ListViewItem.ListViewSubItem item = lvi.SubItems[subItem];
			item.Text = text;
		}

		private void UpdateSubItems(ListViewItem lvi, IGroupInfo groupInfo)
		{
			string id = groupInfo.GroupID.ToString();
			SetSubItemText(lvi, 0, id);//ID
			SetSubItemText(lvi, 1, groupInfo.GroupName);//Name

		}

		#endregion

		#region PopulateUsers

		private void PopulateUsersColumn()
		{
			foreach (ListViewItem lvi in mListViewGroups.Items)
			{
				PopulateUsersSubitem(lvi);
			}
		}
		#endregion

		#region Misc

		private ListViewItem GetListViewItem(IGroupInfo info)
		{
			return (ListViewItem)mInfoIndex[info];
		}

		#endregion

		#region Populate the users subitem

		/// <summary>
		/// Joins the group's users with ", ": users u1 and u2 give "u1, u2", and an empty list
		/// gives "". The row's tag must hold an IGroupInfo, since its Users is read without a null
		/// check.
		/// </summary>
		private void PopulateUsersSubitem(ListViewItem lvi)
		{
			IGroupInfo groupInfo = mListViewGroups.GetItemTag(lvi) as IGroupInfo;
			System.Collections.Specialized.StringCollection users = groupInfo.Users;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int count = 0;
			string delimiter = ", ";
			foreach (string user in users)
			{
				if (count > 0)
					sb.Append(delimiter);
				sb.Append(user);
				count++;
			}
			SetSubItemText(lvi, USERS_COLUMN_INDEX, sb.ToString());
		}

		#endregion

		#region mListViewGroups_SelectedIndexChanged

		private void mListViewGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int SelectedCount =  mListViewGroups.SelectedItems.Count;
		}
		#endregion

	}
}
