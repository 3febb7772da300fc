// Stand-in for the outside client framework's licence types of the server API
// (Vmomi.LicenseManager and its data types). The licence server of the stand-in always refuses:
// the source is an evaluation whose hours come from stubs/Server/inventory.xml, no feature has a
// licence to hand out, a check of a feature fails and a new source is refused. Answers are
// computed from that state (StandInServer.Administration.cs). Written from the callers; called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      public LicenseManager LicenseManager { get; set; }
   }

   public partial class LicenseManager : ManagedObject
   {
      public LicenseManager(IManagedObjectHost host, string id) : base(host, "LicenseManager", id) { }

      /// <summary>Where licences come from.</summary>
      public partial class LicenseSource : DataObject
      {
      }

      public partial class LocalLicense : LicenseSource
      {
         public string LicenseKeys { get; set; }
      }

      public partial class EvaluationLicense : LicenseSource
      {
         public long RemainingHours { get; set; }
         public static EvaluationLicense NewInstance() { return new EvaluationLicense(); }
      }

      public partial class LicenseServer : LicenseSource
      {
         /// <summary>The licence server, as port@host.</summary>
         public string LicenseServer_ { get; set; }
         public static LicenseServer NewInstance() { return new LicenseServer(); }
      }

      public partial class FeatureInfo : DataObject
      {
         public enum State { enabled, disabled, optional, implicitFlag }

         public string Key { get; set; }
         public string FeatureName { get; set; }
         /// <summary>What one licence counts: cpuPackage, cpuCore, host, server or vm.</summary>
         public string CostUnit_ { get; set; }
         public State State_ { get; set; }
         public bool Edition { get; set; }
      }

      public partial class FeatureInfoArray : DataArray<FeatureInfo>
      {
      }

      public partial class AvailabilityInfo : DataObject
      {
         public FeatureInfo Feature { get; set; }
         public int Total { get; set; }
         public int Available { get; set; }
      }

      public partial class AvailabilityInfoArray : DataArray<AvailabilityInfo>
      {
      }

      public partial class ReservationInfo : DataObject
      {
         public enum State { notUsed, noLicense, unlicensedUse, unlicensedUseExpired, unlicensedOverUse, licensed }

         public string Key { get; set; }
         public State State_ { get; set; }
         public int Required { get; set; }
      }

      public partial class ReservationInfoArray : DataArray<ReservationInfo>
      {
      }

      public partial class LicenseUsageInfo : DataObject
      {
         public LicenseSource Source { get; set; }
         public bool SourceAvailable { get; set; }
         public ReservationInfoArray Reservation { get; set; }
         public FeatureInfoArray FeatureInfo { get; set; }
      }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public LicenseSource GetSource() { return (LicenseSource)GetProperty("source"); }
      public bool GetSourceAvailable() { return (bool)(GetProperty("sourceAvailable") ?? false); }
      public string GetLicensedEdition() { return (string)GetProperty("licensedEdition"); }

      /// <summary>How many licences of each feature the source holds and how many are free.</summary>
      public AvailabilityInfoArray QuerySourceAvailability(HostSystem host)
      {
         return Server.QuerySourceAvailability(host);
      }

      /// <summary>The features and the licences they need, for the server (null) or a host.</summary>
      public LicenseUsageInfo QueryUsage(HostSystem host)
      {
         return Server.QueryLicenseUsage(host);
      }

      /// <summary>True when the feature is licensed for the server (null) or the host.</summary>
      public bool CheckFeature(HostSystem host, string featureKey)
      {
         return Server.CheckLicenseFeature(host, featureKey);
      }

      public void ConfigureSource(HostSystem host, LicenseSource licenseSource)
      {
         Server.ConfigureLicenseSource(host, licenseSource);
      }

      public MethodInvocation ConfigureSource(HostSystem host, LicenseSource licenseSource, MethodInvocationReturnHandler handler)
      {
         MethodInvocation invocation = InvokeTracked(VmomiSupport.MetaTypes.Vmomi.LicenseManager.ConfigureSource,
            delegate { Server.ConfigureLicenseSource(host, licenseSource); return null; }, handler);
         invocation.Args = new object[] { host, licenseSource };
         return invocation;
      }
   }
}
