using VpxClient.VMConfig;
using VpxClient.Common.Localization;

namespace VpxClient.VmTemplateOps
{
   /// <summary>
   /// The host page of a wizard whose result is a template in a cluster: the template is kept on
   /// the host chosen.
   /// </summary>
   public class TemplateHostPinPage : NWzHostPinPage
   {
      public TemplateHostPinPage(NWz wizard) : base(wizard)
      {
         mTitle = Resource.GetString("VmTemplateOps.TemplateHostPinPage.Title");
         mSubtitle = Resource.GetString("VmTemplateOps.TemplateHostPinPage.Subtitle");
         mTocEntry = Resource.GetString("VmTemplateOps.TemplateHostPinPage.TOCentry");
      }
   }
}
