// Stand-in for the outside client framework's licence types of the server API (see License.cs),
// the members the host configuration's licensed features page and its dialogs use: the features
// an edition brings with it, the usage's reservations under their server name, the add-ons turned
// on and off, and the edition chosen as a tracked call. The licence stand-in holds no licences,
// so turning an add-on on or choosing a licensed edition is refused (StandInServer.Administration.cs).
// Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class LicenseManager
   {
      public partial class FeatureInfo
      {
         /// <summary>The keys of the features an edition includes; null for a feature that is no edition.</summary>
         public StringArray DependentKey { get; set; }
      }

      public partial class LicenseUsageInfo
      {
         /// <summary>The reservations of the features (the same array as Reservation).</summary>
         public ReservationInfoArray ReservationInfo
         {
            get { return Reservation; }
            set { Reservation = value; }
         }
      }

      /// <summary>Turns an add-on feature on for the host; it needs a licence for it.</summary>
      public void Enable(HostSystem host, string featureKey)
      {
         if (!Server.CheckLicenseFeature(host, featureKey))
         {
            throw new Vmomi.Fault.NotEnoughLicenses(string.Format(
               "There is no licence for the feature '{0}'.", featureKey));
         }
      }

      /// <summary>Turns an add-on feature off for the host; a feature without a licence holds none to give back.</summary>
      public void Disable(HostSystem host, string featureKey)
      {
      }

      /// <summary>Makes the feature the edition of the host, as a tracked call.</summary>
      public MethodInvocation SetEdition(HostSystem host, string featureKey, MethodInvocationReturnHandler handler)
      {
         MethodInvocation invocation = InvokeTracked(new MethodName("LicenseManager", "SetEdition"),
            delegate { SetEdition(host, featureKey); return null; }, handler);
         invocation.Args = new object[] { host, featureKey };
         return invocation;
      }
   }
}
