/*
 * Common contract for placing one migrated VM file, either a disk or the configuration file, on a
 * datastore chosen from a list of labels.
 */
using Vmomi;


namespace VpxClient.VMMigration
{
   //---------------------------------------------------------------------------
   internal interface IFileLocator
   {
      VirtualMachine                      VirtualMachine { get; }

      Datastore                           Datastore      { get; set; }

      /// <summary>
      /// Disk locators return the disk's key here, and the configuration-file locator returns 0.
      /// </summary>
      int                                 DiskId         { get; }

      //---------------------------------------------------------------------------
      int GetLabelIndex();

      //---------------------------------------------------------------------------
      void SetDatastore( string label );

      //---------------------------------------------------------------------------
      string GetDisplayText();
   }

}
