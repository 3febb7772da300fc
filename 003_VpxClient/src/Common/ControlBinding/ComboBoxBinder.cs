
/*
 * Keeps a ComboBox and an ISingleSelection model in step in both directions. Bind forces a
 * non-editable list, unhooks any earlier pair, hooks the new one, and copies the model's items and
 * selection into the list. User commits pass through the Validating event before reaching the
 * model, and model changes refill or reselect the list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VpxClient.Common.ControlBinding {

	internal class ComboBoxBinder : IComboBoxBinder {
		private ComboBox mComboBox;
		private ISingleSelection mData;
		private bool mBinded;

		#region IComboBoxMediator Members

		void IComboBoxBinder.Bind(ComboBox combo, ISingleSelection data)
		{
			VpxDebug.Assert(combo != null);
			VpxDebug.Assert(data != null);
			//The combo box list is not editable. 
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			// Remove old combo, data
			UnhookEvents();
			// Set new combo, data.
			mComboBox = combo;
			mData = data;
			HookEvents();
			FillComboBox();
			mBinded = true;
		}

		void IControlBinder.Unbind()
		{
			UnhookEvents();
			mComboBox = null;
			mData = null;
			mBinded = false;
		}

        bool IComboBoxBinder.Binded {
			get {
				return mBinded;
			}
		}

		#endregion

		void HookEvents()
		{
			if (mComboBox != null)
			{
				mComboBox.SelectionChangeCommitted += new EventHandler(OnSelectionChangeCommitted);
			}
			if (mData != null)
			{
				mData.CollectionChanged += new EventHandler(OnDataCollectionChanged);
				mData.SelectionChanged += new EventHandler(OnDataSelectionChanged);
			}
		}

		void UnhookEvents()
		{
			if (mComboBox != null)
			{
				mComboBox.SelectionChangeCommitted -= new EventHandler(OnSelectionChangeCommitted);
			}
			if (mData != null)
			{
				mData.CollectionChanged -= new EventHandler(OnDataCollectionChanged);
				mData.SelectionChanged -= new EventHandler(OnDataSelectionChanged);
			}
		}

		private void FillComboBox()
		{
			// The list is rebuilt from scratch on every collection change, and then the model's
			// selected item is selected again.
			mComboBox.Items.Clear();
			foreach (object item in mData)
			{
				mComboBox.Items.Add(item);
			}
			mComboBox.SelectedItem = mData.SelectedItem; 
		}

		public event CancelEventHandler Validating;
		
		
		private void OnSelectionChangeCommitted(object sender, EventArgs e)
		{
			// A Validating handler that sets Cancel vetoes the user's choice, and the combo
			// reverts to the model's selection. Otherwise the choice is written to the model.
			CancelEventArgs ce = new CancelEventArgs();
			ce.Cancel = false;
			if (Validating != null)
			{
				Validating(this, ce);
			}
			if (ce.Cancel)
			{
				mComboBox.SelectedItem = mData.SelectedItem;
			}
			else
			{
				mData.SelectedItem =mComboBox.SelectedItem;
			}
		}

		private void OnDataCollectionChanged(object sender, EventArgs e)
		{
			FillComboBox();
		}

		private void OnDataSelectionChanged(object sender, EventArgs e)
		{
			if (mComboBox != null && mData != null)
			{
				mComboBox.SelectedItem = mData.SelectedItem;
			}
		}
	}

}
