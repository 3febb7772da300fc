// Stand-in for the outside control library, written from its callers: the cell of a ListViewEx row that can sort by a value of its own.
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// A cell of a ListViewEx row (the list makes its cells of this kind). When two cells of a
   /// column both carry a SortValue of the same kind, the column sorts them by it rather than by
   /// their text, as a status cell sorts by the idle time behind it.
   /// </summary>
   public class ListViewSubItemEx : ListViewItem.ListViewSubItem
   {
      private object mSortValue;

      public ListViewSubItemEx()
      {
      }

      public ListViewSubItemEx(ListViewItem owner, string text) : base(owner, text)
      {
      }

      /// <summary>The value the cell sorts by, or null to sort by its text.</summary>
      public object SortValue
      {
         get { return mSortValue; }
         set { mSortValue = value; }
      }
   }
}
