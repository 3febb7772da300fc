// Stand-in for the outside client framework's host flags of the server API (Vmomi.Host.FlagInfo,
// the host's config.flags, HostSystem.UpdateFlags). Called members only.
using VirtualInfrastructure;

namespace Vmomi.Host
{
   /// <summary>The host's flags: whether virtual machines may be snapshotted in the background.</summary>
   public partial class FlagInfo : DataObject
   {
      public bool BackgroundSnapshotsEnabled { get; set; }
   }

   public partial class ConfigInfo
   {
      private FlagInfo mFlags;

      /// <summary>The host's flags; none set until UpdateFlags sets them.</summary>
      public FlagInfo Flags
      {
         get { return mFlags ?? (mFlags = new FlagInfo()); }
         set { mFlags = value; }
      }
   }
}

namespace Vmomi
{
   public partial class HostSystem
   {
      /// <summary>Sets the host's flags; the change of config.flags is raised to the filters.</summary>
      public void UpdateFlags(Host.FlagInfo flagInfo, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "UpdateFlags"), delegate
         {
            Host.ConfigInfo config = (Host.ConfigInfo)GetProperty("config");
            config.Flags = (Host.FlagInfo)flagInfo.Clone();
            SetProperty("config", config);
            return null;
         }, handler);
      }
   }
}
