// Stand-in for the outside client framework's licence editions (Vmomi.LicenseManager's
// QuerySupportedFeatures and SetEdition), written from the server settings' licence page: the
// features the licence manager knows (those that are editions are offered as the server's
// edition), and the choice of an edition, which needs a licence for it - the stand-in's licence
// server holds none, so the choice is refused.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class LicenseManager
   {
      /// <summary>The features of the server (null) or a host.</summary>
      public FeatureInfoArray QuerySupportedFeatures(HostSystem host)
      {
         return Server.QueryLicenseUsage(host).FeatureInfo;
      }

      /// <summary>Makes the feature the edition of the server (null) or a host.</summary>
      public void SetEdition(HostSystem host, string featureKey)
      {
         if (!string.IsNullOrEmpty(featureKey) && !Server.CheckLicenseFeature(host, featureKey))
         {
            throw new Vmomi.Fault.NotEnoughLicenses(string.Format(
               "There is no licence for the edition '{0}'.", featureKey));
         }
         SetProperty("licensedEdition", featureKey ?? "");
      }
   }
}
