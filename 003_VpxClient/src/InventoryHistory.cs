using System;
using System.Collections;
using VpxClient.Common;
using VpxClientCommon;

namespace VpxClient
{
   /// <summary>
   /// The back and forward history of the main inventory view: every selection made in the
   /// navigation tree is recorded with the tree style it was made in, and the toolbar's Back and
   /// Forward buttons walk the recorded selections.
   /// </summary>
   public class InventoryHistory
   {
      #region HistoryEntry

      /// <summary>
      /// One recorded selection.
      /// </summary>
      private class HistoryEntry
      {
         public NavView.TreeStyles TreeStyle;
         public VirtualInfrastructure.ManagedObject SelectedObject;

         public HistoryEntry(NavView.TreeStyles treeStyle, VirtualInfrastructure.ManagedObject selectedObject)
         {
            TreeStyle = treeStyle;
            SelectedObject = selectedObject;
         }
      }

      #endregion

      private ArrayList mEntries = new ArrayList();

      /// <summary>
      /// The index of the entry shown now, -1 while the history is empty.
      /// </summary>
      private int mCurrent = -1;

      /// <summary>
      /// Set while the history itself changes the selection, so the selection change it causes
      /// is not recorded again.
      /// </summary>
      private bool mNavigating = false;

      public InventoryHistory()
      {
      }

      #region Properties

      public bool CanNavigateBack
      {
         get { return mCurrent > 0; }
      }

      public bool CanNavigateForward
      {
         get { return mCurrent >= 0 && mCurrent < mEntries.Count - 1; }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Records a selection. A selection equal to the current entry is not recorded twice, and
      /// a new selection made after going back drops the entries ahead of the current one.
      /// </summary>
      public void AddToHistory(NavView.TreeStyles treeStyle, VirtualInfrastructure.ManagedObject selectedObject)
      {
         if (mNavigating || selectedObject == null)
         {
            return;
         }

         if (mCurrent >= 0)
         {
            HistoryEntry current = (HistoryEntry)mEntries[mCurrent];
            if (current.TreeStyle == treeStyle && current.SelectedObject == selectedObject)
            {
               return;
            }
         }

         if (mCurrent < mEntries.Count - 1)
         {
            mEntries.RemoveRange(mCurrent + 1, mEntries.Count - mCurrent - 1);
         }
         mEntries.Add(new HistoryEntry(treeStyle, selectedObject));
         mCurrent = mEntries.Count - 1;
      }

      public void NavigateBack()
      {
         if (CanNavigateBack)
         {
            NavigateTo(mCurrent - 1);
         }
      }

      public void NavigateForward()
      {
         if (CanNavigateForward)
         {
            NavigateTo(mCurrent + 1);
         }
      }

      /// <summary>
      /// Shows the entry at the index: the tree is switched to the entry's style first, so the
      /// object is in the tree being shown, then the object is selected.
      /// </summary>
      private void NavigateTo(int index)
      {
         HistoryEntry entry = (HistoryEntry)mEntries[index];
         NavView navView = Globals.TheNavView;
         mCurrent = index;
         mNavigating = true;
         try
         {
            if (navView.TreeStyle != entry.TreeStyle)
            {
               navView.TreeStyle = entry.TreeStyle;
            }
            navView.SelectedObject = entry.SelectedObject;
         }
         finally
         {
            mNavigating = false;
         }
      }

      #endregion
   }
}
