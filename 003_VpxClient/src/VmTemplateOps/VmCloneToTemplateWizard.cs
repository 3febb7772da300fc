using System.ComponentModel;
using System.Drawing;
using Vmomi;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.VMConfig;

namespace VpxClient.VmTemplateOps
{
   /// <summary>
   /// Clones a virtual machine to a template: the clone wizard with the template's name, host,
   /// pin and datastore pages, without resource pool and customization steps and without power-on.
   /// The caller builds the clone spec from the choices (OutCloneSpec, OutCluster, OutFolder,
   /// OutTargetName, MinimizeStorageUse).
   /// </summary>
   public class VmCloneToTemplateWizard : NWz
   {
      private Container components;

      public VmCloneToTemplateWizard(VirtualMachine virtualMachine)
         : base(NWzModes.Clone, virtualMachine)
      {
         InitializeComponent();
         IsDestinationTemplate = true;
         mPageNameLoc = new TemplateNameLocationPage(this);
         mPageHostCluster = new TemplateHostClusterPage(this);
         mPageHostPin = new TemplateHostPinPage(this);
         mPageDatastore = new TemplateDatastorePage(this);
         Text = Resource.GetString("VmTemplateOps.VmCloneToTemplateWizard.Caption");
         mInDatacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[virtualMachine];
         mPageSummary.ForceHidePowerOn();
      }

      /// <summary>Whether the template's disks are to be compact.</summary>
      public bool MinimizeStorageUse
      {
         get { return ((TemplateDatastorePage)mPageDatastore).MinimizeStorageUse; }
      }

      public override void AddPages()
      {
         base.AddPages();
         mPages.SkipPage(mPageResGrp);
         mPages.SkipPage(mPageCustomize);
         mPages.SkipPage(mPageCustInput);
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.Size = new System.Drawing.Size(700, 500);
         this.MinimumSize = new Size(700, 500);
      }
      #endregion

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (this.components != null)
            {
               this.components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
   }
}
