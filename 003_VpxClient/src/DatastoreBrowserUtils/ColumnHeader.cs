namespace VpxClient.DatastoreBrowserUtils
{
   /// <summary>
   /// The columns of the datastore list, by index, in the order the datastore view adds them.
   /// </summary>
   public class ColumnHeader
   {
      public const int Name = 0;
      public const int Device = 1;
      public const int Capacity = 2;
      public const int Free = 3;
      public const int Type = 4;
   }
}
