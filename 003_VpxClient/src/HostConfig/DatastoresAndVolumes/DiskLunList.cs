using VpxClient.Common;
using VpxClientCommon;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   /// <summary>
   /// List of ScsiDevice rows. Its contents come from the PopulateList subscribers, not from the
   /// list itself.
   /// </summary>
   public class DiskLunList : ListViewData
   {
      private PopulateDatastoresList mPopulateListDelegate = null;
      public event PopulateDatastoresList PopulateList
      {
         // Synchronized locks on this instance, so concurrent subscribes and unsubscribes cannot
         // lose a handler while the delegate is recombined.
         [System.Runtime.CompilerServices.MethodImpl(
             System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add
         {
            mPopulateListDelegate += value;
         }
         [System.Runtime.CompilerServices.MethodImpl(
             System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove
         {
            mPopulateListDelegate -= value;
         }
      }

      #region Constructors and destructor of the class
      public DiskLunList( ) :
      base()
      {

      }
      #endregion Constructors and destructor of the class

      #region Public related operations of ListViewData base class
      /// <summary>
      /// Add new item into listview
      /// </summary>
      /// <param name="item">listview item</param>
      /// <param name="obj"> scsi device object to be added </param>
      /// <returns>true for success</returns>
      public override bool AddSubItems (System.Windows.Forms.ListViewItem item, object obj)
      {
         // Anything other than a ScsiDevice throws here.
         ScsiDevice device = (ScsiDevice)obj;

         // Sub-item indexes 0 to 4 fix the row order: Device, Capacity, Available, ID, Lun.
         AddTextSubItem (item, "", 0, device.Device);
         AddTextSubItem (item, "", 1, device.Capacity);
         AddTextSubItem (item, "", 2, device.Available);
         AddTextSubItem (item, "", 3, device.ID);
         AddTextSubItem (item, "", 4, device.Lun);

         return true;
      }

      public override object GetItemID (object tag)
      {
         // The tag is ignored. The ID is the row count at call time, so with three rows present it
         // is "3".
         return this.Items.Count.ToString();
      }

      public override void ResetItems( )
      {
         DisablePaint( ); // Disable repaint while data is changing.
         // The filter flag is cleared before the callback runs. With no subscriber, clearing it is
         // all that happens.
         Filtered = false;
         if (mPopulateListDelegate != null)
            mPopulateListDelegate( );
         EnablePaint( ); // Enable repaint.
      }

      public override void DoDefaultContextMenu (System.Drawing.Point pt)
      {
         EvteTo.CustomControls.ContextMenuEx cm = new EvteTo.CustomControls.ContextMenuEx( );
         AddDefaultContextMenu (cm);
         cm.Show (this, pt);
      }

      /// <summary>
      /// ListViewEx edit complete
      /// </summary>
      /// <param name="item">the item which is renamed</param>
      /// <param name="text">the text has been edited</param>
      /// <param name="tag">the object mapped to the item</param>
      /// <returns></returns>
      public override bool OnEndEdit(System.Windows.Forms.ListViewItem item, string text, object tag)
      {
         // Returns false for every item and text.
         return false;
      }
      #endregion Public related operations of ListViewData base class
   }
}
