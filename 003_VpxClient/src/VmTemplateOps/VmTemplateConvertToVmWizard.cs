using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VmomiSupport;
using VpxClient.VMConfig;
using VpxClient.Common.Localization;
using System.ComponentModel;
using System.Drawing;
using Vmomi;
using VpxClient.Common;

namespace VpxClient.VmTemplateOps {
   /// <summary>
   /// Converts a template back into a regular virtual machine by running the deploy wizard in
   /// Deploy mode, with its own host pages and without the name, customization and storage steps.
   /// </summary>
   public class VmTemplateConvertToVmWizard : NWz {
      private Container components;
      public VmTemplateConvertToVmWizard(VirtualMachine virtualMachineTemplate) :
                        base (NWzModes.Deploy, virtualMachineTemplate) {
         InitializeComponent();
         mPageHostCluster = new ConvertWizardHostClusterPage(this);
         mPageHostPin = new ConvertWizardHostPinPage(this);
         Text = Resource.GetString("VmTemplateOps.VmTemplateConvertToVmWizard.ConvertTemplateToVM");
         HostSystem hostMor = Globals.Vmomi.Service.Inventory.HostFor[virtualMachineTemplate];
         // Source and target datacenter are both taken from the template's host, because
         // conversion keeps the machine in the datacenter it already belongs to.
         mInDatacenter = mOutDatacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[hostMor];
         // Power-on is hidden because this wizard never offers it.
         mPageSummary.ForceHidePowerOn();   
      }

      public
      override void AddPages() {
         base.AddPages();
         mPages.SkipPage(mPageNameLoc);
         mPages.SkipPage(mPageCustomize);
         mPages.SkipPage(mPageCustInput);
         mPages.SkipPage(mPageDatastore);
         // Nulled after skipping, so this wizard holds no reference to a datastore page.
         mPageDatastore = null;
      }
      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.Size = new System.Drawing.Size(700,500);
         this.MinimumSize = new Size(700, 500);
      }
      #endregion
      protected override void Dispose( bool disposing ) {
         if (disposing) {
            if (this.components != null) {
               this.components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
   }
}
