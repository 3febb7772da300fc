/*
 * Value struct of SCSI device display fields, all strings, plus a parameterless callback delegate.
 */
using System;


namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public struct ScsiDevice
   {
      public String Device;
      public String Capacity;
      public String Available;
      public String ID;
      public String Lun;
   }

   public delegate void PopulateDatastoresList();
}
