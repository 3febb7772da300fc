/*
 * Base page that sets a fixed page context ID and exposes the inherited device builder cast to
 * VirtualDiskBuilder.
 */
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.VMConfig;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
   internal class VirtualDiskBasePage : HWzBasePage
   {
      #region Constructor and methods

      public VirtualDiskBasePage() : base()
      {
         mPageContextID = 1161;
      }

      protected VirtualDiskBuilder DiskBuilder
      {
         get
         {
            VpxDebug.Assert(null != GetDeviceBuilder());
            VpxDebug.Assert(GetDeviceBuilder() is VirtualDiskBuilder);

            // Debug builds assert the type; otherwise a builder of another type makes this cast
            // throw.
            return (VirtualDiskBuilder)GetDeviceBuilder();
         }
      }

      #endregion Constructor And Methods
   }
}
