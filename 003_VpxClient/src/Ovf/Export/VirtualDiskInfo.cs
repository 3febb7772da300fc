using VirtualInfrastructure.Ovf;

namespace VpxClient.Ovf.Export
{
    /// <summary>
    /// A structure to keep track of virtual disk information required
    /// </summary>
    public class VirtualDiskInfo
    {
        /// <summary>
        /// The vpx URL of the disk
        /// </summary>
        public string Url;

        /// <summary>
        /// The vmdk URL of the disk
        /// </summary>
        public string VmdkFile;

        /// <summary>
        /// The description of the disk
        /// </summary>
        public OvfVirtualDisk Disk;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="disk">An OVF disk description</param>
        /// <param name="url">A vpx URL string</param>
        /// <param name="vmdkFile">A vmdk URL string</param>
        public VirtualDiskInfo(OvfVirtualDisk disk, string url, string vmdkFile)
        {
            // Stores the references as given; none of the arguments is checked for null.
            this.Disk = disk;
            this.Url = url;
            this.VmdkFile = vmdkFile;
        }
    }
}
