namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>The kinds of file the datastore browser looks for.</summary>
   public enum SearchFileTypes
   {
      /// <summary>Every file.</summary>
      All,
      /// <summary>CD-ROM images (.iso).</summary>
      ISO,
      /// <summary>Floppy images (.flp).</summary>
      Floppy,
      /// <summary>Virtual disks (.vmdk).</summary>
      VmDisk,
      /// <summary>Virtual machine configuration files (.vmx, and .vmtx for templates).</summary>
      VmConfig,
   }
}
