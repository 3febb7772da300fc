/*
 * Host pin page of the template conversion wizard. It has the same validation as the host or
 * cluster page: base validation first, then HostValidator on the wizard. A failed check shows a
 * localized error and keeps the page.
 */
using System.Windows.Forms;

using VpxClient.VMConfig;
using VirtualInfrastructure;

using VpxClientCommon.Util;

using VpxClient.Common;
using VpxClient.Common.Localization;


namespace VpxClient.VmTemplateOps
{
	/// <summary>
	/// Summary description for ConvertWizardHostPinPage.
	/// </summary>
	internal class ConvertWizardHostPinPage : NWzHostPinPage
	{
      public ConvertWizardHostPinPage(VpxClientCommon.WizardFramework.TocWizard tocWizard) : base(tocWizard)
      {
         // mWizard is null when the wizard passed in is not an NWz.
         mWizard = tocWizard as NWz;
      }
      
      public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData()
      {
         VpxClientCommon.WizardFramework.PageValidationResult baseValidationResult = base.ValidateData();
         if (baseValidationResult == VpxClientCommon.WizardFramework.PageValidationResult.Success)
         {
            // The extra host check runs only when the base page reports Success.
            bool success = HostValidator.ValidateHostSelection(mWizard);
            if (success)
            {
               return VpxClientCommon.WizardFramework.PageValidationResult.Success;
            }
            else
            {
               string msg = Resource.GetString(
                         "VmTemplateOps.ConvertWizardHostPinPage.ValidSelection");
               string title = Resource.GetString(
                        "VmTemplateOps.ConvertWizardHostPinPage.HostSelection");
               Dialogs.ShowError(msg, title);
               // KeepPage leaves the user on this page to choose another host.
               return VpxClientCommon.WizardFramework.PageValidationResult.KeepPage;
            }   
         }
         return baseValidationResult;
      }
   }
}
