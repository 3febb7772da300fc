/*
 * Keeps a users list view in step with a users editor: Populate rebuilds every row from GetUsers,
 * and AddUserInfo, RemoveUserInfo and UpdateUserRecord change single rows afterwards. Rows are
 * found through a hashtable keyed by login name, with a second table mapping each row back to its
 * user object. The login name therefore acts as a user's identity for every later call. Populate
 * does nothing until both AttachListView and AttachUsersEditor have run.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClientCommon.Util;

namespace VpxClient.Host.UsersGroups.Forms
{
	/// <summary>
	/// Logic for the listview (UI) handling
	/// </summary>
	public class ListViewUsersLogic
	{
		#region Constructor

		public ListViewUsersLogic()
		{

		}

		#endregion

		#region Attach xxx

		public ListViewEx GetListViewUsers()
		{
			return mListViewUsers;
		}
		public void AttachListView(ListViewEx listViewUsers)
		{
			VpxDebug.Assert(null==mListViewUsers);
			VpxDebug.Assert(null!=listViewUsers);

			mListViewUsers = listViewUsers;

			mListViewUsers.SelectedIndexChanged += new System.EventHandler(this.mListViewUsers_SelectedIndexChanged);
		}

		public void AttachUsersEditor(IUsersEditor usersEditor)
		{
			VpxDebug.Assert(null==mUsersEditor);
			VpxDebug.Assert(null!=usersEditor);

			mUsersEditor = usersEditor;
		}

		#endregion

		#region Data members

		ListViewEx	mListViewUsers;
		IUsersEditor	mUsersEditor;

		// List of current items, used on refresh to match view with model
		readonly Hashtable mItemIndex = new Hashtable();
		/// <summary>
		/// Keyed by LoginName, not by the user object; Hashtable.Add throws on a repeated key, so
		/// login names must be unique across the editor's users.
		/// </summary>
		readonly Hashtable mInfoIndex = new Hashtable();

		#endregion

		#region public methods

		public void Populate()
		{
			if ( (null!=mListViewUsers) && (null!=mUsersEditor) )
			{
				PopulateListView ();		//populate listview
			}
		}

		/// <summary>
		/// Reads the ItemInfo in the first selected row's Tag and returns its Tag as IUserInfo; the
		/// result is null when nothing is selected or either cast fails.
		/// </summary>
		public IUserInfo GetSelectedUserInfo()
		{
			if(mListViewUsers.SelectedItems.Count>0)
			{
				ListViewItem item = mListViewUsers.SelectedItems[0];
				ItemInfo itemInfo = item.Tag as ItemInfo;
				if (null != itemInfo)
				{
					return itemInfo.Tag as IUserInfo;
				}
			}
			return null; 
		}

		#endregion

		#region PopulateListView + friends

		/// <summary>
		/// Old rows and both indices are cleared before the new rows are added, all inside
		/// BeginUpdate/EndUpdate so the view repaints once.
		/// </summary>
		private void PopulateListView()
		{
			if (null!=mListViewUsers)
			{
				ICollection users = mUsersEditor.GetUsers();

				mListViewUsers.BeginUpdate();
				mListViewUsers.RemoveItems(false);

				mItemIndex.Clear();
				mInfoIndex.Clear();

				foreach (IUserInfo userInfo in users)
				{
					this.CreateListViewItem(userInfo);
				}
		
				mListViewUsers.EndUpdate();
			}
		}

		/// <summary>
		/// Application.DoEvents lets pending window messages run between rows; an exception for one
		/// row is shown in a dialog and the loop moves on.
		/// </summary>
		private void PopulateGroupsColumn(int index)
		{
			foreach (ListViewItem item in mListViewUsers.Items) 
			{	
				Application.DoEvents();	//allow the user to cancel
				try
				{
					UpdateGroupList(item);
				}
				catch(Exception exception)
				{
					Dialogs.ShowException(exception, exception.Source);
				}
			}
		}

		#endregion
		private void UpdateGroupList(ListViewItem lvi)
		{
			IUserInfo userInfo = mListViewUsers.GetItemTag(lvi) as IUserInfo;
		}

		#region AddUserInfo / RemoveUserInfo

		public void AddUserInfo(IUserInfo userInfo)
		{
			// A login name already listed is skipped; userInfo must be non-null because its
			// LoginName is read first.
			if ( false == mInfoIndex.ContainsKey(userInfo.LoginName) )
			{
				mListViewUsers.BeginUpdate();
				try
				{
					ListViewItem item = this.CreateListViewItem(userInfo);
					UpdateGroupList(item);

					mListViewUsers.SelectedItems.Clear();
					item.Selected = true;
					mListViewUsers.EnsureVisible(item.Index);
				}
				finally
				{
					// EndUpdate sits in finally so repainting resumes even if creating or
					// selecting the row throws.
					mListViewUsers.EndUpdate();
				}
			}
		}

		public void RemoveUserInfo(IUserInfo userInfo)
		{
			// The row is found by login name, and both index entries are dropped before the row
			// leaves the view.
			if(true==mInfoIndex.ContainsKey(userInfo.LoginName))
			{
				ListViewItem item = mInfoIndex[userInfo.LoginName] as ListViewItem;
				mInfoIndex.Remove(userInfo.LoginName);

				if ( true==mItemIndex.ContainsKey(item) )
				{
					mItemIndex.Remove(item);
				}

				if(null!=item)
				{
					mListViewUsers.Items.Remove(item);
				}
			}
		}

		#endregion

		#region CreateListViewItem + friends

		private ListViewItem CreateListViewItem(IUserInfo userInfo)
		{
			ListViewItem newItem = new ListViewItem();
			mListViewUsers.SetItemTag(newItem, userInfo);

			// With the item's own text as subitem 0, these two additions give the indices 0 to 2
			// that UpdateSubItems writes.
			newItem.SubItems.Add("");	//third column is groups
			newItem.SubItems.Add("");	//Create the 4th column

			//add only, don't remove
			mItemIndex.Add(newItem, userInfo);
			mInfoIndex.Add(userInfo.LoginName, newItem);

			UpdateSubItems(newItem, userInfo);

			mListViewUsers.Items.Add(newItem);
			return newItem;
		}

		private void UpdateSubItems(ListViewItem lvi, IUserInfo userInfo)
		{
			string id = userInfo.UserID.ToString();
			SetSubItemText(lvi, 0, id);//ID
			SetSubItemText(lvi, 1, userInfo.LoginName);//login name
			SetSubItemText(lvi, 2, userInfo.FullName);//Full name
		}

		private void SetSubItemText(ListViewItem lvi, int subItem, string text)
		{
			ListViewItem.ListViewSubItem item = lvi.SubItems[subItem];
			item.Text = text;
		}

		#endregion

		#region UpdateUserRecord

		public void UpdateUserRecord(IUserInfo userInfo)
		{
			//user can only edit through the name
			if(true==mInfoIndex.ContainsKey(userInfo.LoginName))
			{
				ListViewItem item = (ListViewItem)mInfoIndex[userInfo.LoginName];//get the old one

				mItemIndex[item] = userInfo;

				//update subItems
				mListViewUsers.SetItemTag(item, userInfo);
				UpdateSubItems(item, userInfo);
				UpdateGroupList(item);

				// Invalidating only the row's bounds repaints that row without redrawing the whole
				// view.
				mListViewUsers.Invalidate(item.Bounds);
			}
		}

		#endregion

		#region mListViewUsers_SelectedIndexChanged

		private void mListViewUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int SelectedCount =  mListViewUsers.SelectedItems.Count;
			if(SelectedCount > 0) 
			{
				ListViewItem item = mListViewUsers.SelectedItems[0];
				UpdateGroupList(item);
			}
		}
		#endregion

	}
}
