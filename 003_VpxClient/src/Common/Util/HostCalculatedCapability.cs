/*
 * Derives host capabilities from a host's about info.
 */
using Vmomi;

namespace VpxClient.Common.Util
{
   public class HostCalculatedCapability
   {
      private AboutInfo mAboutInfo;

      public HostCalculatedCapability(AboutInfo aboutInfo)
      {
         mAboutInfo = aboutInfo;
      }

      /// <summary>
      /// True only when the about info is present and its product line id is exactly "embeddedEsx";
      /// a null info gives false.
      /// </summary>
      public bool DisableAdminSupported
      {
         get
         {
            bool bSuppported = false;
            if (mAboutInfo != null && mAboutInfo.ProductLineId == "embeddedEsx")
            {
               bSuppported = true;
            }

            return bSuppported;
         }
      }
   }
}
