using VpxClient.VMConfig;
using VpxClient.Common.Localization;

namespace VpxClient.VmTemplateOps
{
   /// <summary>
   /// The host or cluster page of a wizard whose result is a template. A template runs in no
   /// resource pool, so the wizard is told its destination is a template: a compute resource
   /// without a usable pool may be chosen.
   /// </summary>
   public class TemplateHostClusterPage : NWzHostClusterPage
   {
      public TemplateHostClusterPage(NWz wizard) : base(wizard)
      {
         wizard.IsDestinationTemplate = true;
         mTitle = Resource.GetString("VmTemplateOps.TemplateHostClusterPage.Title");
         mSubtitle = Resource.GetString("VmTemplateOps.TemplateHostClusterPage.Subtitle");
         mTocEntry = Resource.GetString("VmTemplateOps.TemplateHostClusterPage.TOCentry");
      }
   }
}
