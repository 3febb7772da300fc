using VpxClient.VMConfig;
using VpxClient.Common.Localization;

namespace VpxClient.VmTemplateOps
{
   /// <summary>
   /// The name and folder page of a wizard whose result is a template: the same choice as for a
   /// virtual machine, told as a template's.
   /// </summary>
   public class TemplateNameLocationPage : NWzNameLocPage
   {
      public TemplateNameLocationPage(NWz wizard) : base(wizard)
      {
         Title = Resource.GetString("VmTemplateOps.TemplateNameLocationPage.Title");
         Subtitle = Resource.GetString("VmTemplateOps.TemplateNameLocationPage.Subtitle");
         TocEntry = Resource.GetString("VmTemplateOps.TemplateNameLocationPage.TOCentry");
      }
   }
}
