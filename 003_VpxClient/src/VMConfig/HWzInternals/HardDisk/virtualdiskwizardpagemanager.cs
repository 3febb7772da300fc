/*
 * Supplies the page sequences for the virtual disk wizard. There are three threads: create a new
 * disk, reuse an existing disk, and map a LUN. The disk type page and the advanced options page
 * are the same objects in all three threads. GetPageThread picks a thread from the builder's
 * CreateDiskOption. Each BackingOptionChanged event from the builder raises FirePageThreadChanged,
 * so the thread can be chosen again after the option changes. mPages holds each distinct page
 * once, and the constructor attaches every one of them to the wizard.
 */
using System;
using System.Collections;
using System.Windows.Forms;


using VpxClient.Common;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;


namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
   internal class VirtualDiskWizardPageManager : HWzPageManager
   {
      // disk creation
      private VpxClientCommon.WizardFramework.TocWzPage mPageA1 = new HDSelectDiskTypePage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageA2 = new HDDiskCapacityPage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageA3 = new HDSelectDataStorePage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageA4 = new HDAdvancedOptionsPage();

      // existing disk
      private VpxClientCommon.WizardFramework.TocWzPage mPageB1;
      /// <summary>
      /// Used only in the existing-disk thread.
      /// </summary>
      private VpxClientCommon.WizardFramework.TocWzPage mPageB2 = new HDSelectExistingDiskPage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageB3;

      // mapped Lun disk
      private VpxClientCommon.WizardFramework.TocWzPage mPageC1;
      private VpxClientCommon.WizardFramework.TocWzPage mPageC2 = new HDSelectTargetLUNPage();
      /// <summary>
      /// A separate HDSelectDataStorePage instance for the mapped LUN thread.
      /// </summary>
      private VpxClientCommon.WizardFramework.TocWzPage mPageC3 = new HDSelectDataStorePage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageC4 = new DiskCompatibilityModePage();
      private VpxClientCommon.WizardFramework.TocWzPage mPageC5;

      /// <summary>
      /// Each list holds the page order for one disk option; GetPageThread hands out copies of
      /// these.
      /// </summary>
      private ArrayList mPageThreadCreateDisk = new ArrayList();
      private ArrayList mPageThreadExistingDisk = new ArrayList();
      private ArrayList mPageThreadMappedLunDisk = new ArrayList();
      /// <summary>
      /// Union of the three threads with each page object appearing once, in first-seen order.
      /// </summary>
      private ArrayList mPages = new ArrayList();

      public VirtualDiskWizardPageManager(VpxClientCommon.WizardFramework.TocWizard myBoss)
         : base(myBoss)
      {
         // These aliases must be set before the Build methods run, or the threads would hold null
         // entries and the asserts in BuildAllPages would fire. B1 and C1 share A1, and B3 and C5
         // share A4.
         this.mPageB1 = this.mPageA1;
         this.mPageC1 = this.mPageA1;
         this.mPageB3 = this.mPageA4;
         this.mPageC5 = this.mPageA4;

         // The threads are built before BuildAllPages because it reads all three of them.
         this.BuildCreateDiskThread();
         this.BuildExistinDiskThread();
         this.BuildMappedLunThread();
         this.BuildAllPages();

         // Each page must be an HWzBasePage; the foreach cast throws InvalidCastException
         // otherwise.
         foreach (HWzBasePage page in mPages)
         {
            page.AttachPageWizard(myBoss);
         }
      }

      /// <summary>
      /// The as-cast makes this a no-op if A1 is not an HDSelectDiskTypePage.
      /// </summary>
      public void ShowNoDiskOption(bool show)
      {
         var pageA1 = this.mPageA1 as HDSelectDiskTypePage;
         if (null != pageA1)
         {
            pageA1.ShowNoDiskOption = show;
         }
      }

      private void BuildCreateDiskThread()
      {
         // The assert flags a second call in debug builds, and Clear keeps the thread from
         // doubling in release builds.
         VpxDebug.Assert(0 == this.mPageThreadCreateDisk.Count);
         this.mPageThreadCreateDisk.Clear();

         this.mPageThreadCreateDisk.Add(mPageA1);
         this.mPageThreadCreateDisk.Add(mPageA2);
         this.mPageThreadCreateDisk.Add(mPageA4);

         VpxDebug.Assert(3 == this.mPageThreadCreateDisk.Count);
      }

      private void BuildExistinDiskThread()
      {
         VpxDebug.Assert(0 == this.mPageThreadExistingDisk.Count);
         mPageThreadExistingDisk.Clear();

         this.mPageThreadExistingDisk.Add(this.mPageB1);
         this.mPageThreadExistingDisk.Add(this.mPageB2);
         this.mPageThreadExistingDisk.Add(this.mPageB3);

         VpxDebug.Assert(3 == this.mPageThreadExistingDisk.Count);
      }

      private void BuildMappedLunThread()
      {
         VpxDebug.Assert(0 == this.mPageThreadMappedLunDisk.Count);
         mPageThreadMappedLunDisk.Clear();

         this.mPageThreadMappedLunDisk.Add(this.mPageC1);
         this.mPageThreadMappedLunDisk.Add(this.mPageC2);
         this.mPageThreadMappedLunDisk.Add(this.mPageC3);
         this.mPageThreadMappedLunDisk.Add(this.mPageC4);
         this.mPageThreadMappedLunDisk.Add(this.mPageC5);

         VpxDebug.Assert(5 == this.mPageThreadMappedLunDisk.Count);
      }

      /// <summary>
      /// Example: the create thread adds A1, A2 and A4, the existing-disk thread adds only B2, and
      /// the mapped thread adds C2, C3 and C4, which gives seven pages.
      /// </summary>
      private void BuildAllPages()
      {
         foreach (Object page in this.mPageThreadCreateDisk)
         {
            VpxDebug.Assert(null != page);

            if (false == this.mPages.Contains(page))
            {
               this.mPages.Add(page);
            }
         }

         foreach (Object page in this.mPageThreadExistingDisk)
         {
            VpxDebug.Assert(null != page);

            if (false == this.mPages.Contains(page))
            {
               this.mPages.Add(page);
            }
         }

         foreach (Object page in this.mPageThreadMappedLunDisk)
         {
            VpxDebug.Assert(null != page);

            if (false == this.mPages.Contains(page))
            {
               this.mPages.Add(page);
            }
         }
      }

      public override System.Collections.IEnumerable GetPageThread()
      {
         ArrayList rv = null;
         // Clone is shallow, so callers get their own list but share the page objects. None yields
         // only the disk type page. Any other option asserts and returns null.
         switch (this.GetDeviceBuilder().CreateDiskOption)
         {
            case VirtualDiskBuilder.CreateDiskOptions.CreateDisk:
               rv = (ArrayList)this.mPageThreadCreateDisk.Clone();
               break;
            case VirtualDiskBuilder.CreateDiskOptions.ReuseDisk:
               rv = (ArrayList)this.mPageThreadExistingDisk.Clone();
               break;
            case VirtualDiskBuilder.CreateDiskOptions.MappedLun:
               rv = (ArrayList)this.mPageThreadMappedLunDisk.Clone();
               break;
            case VirtualDiskBuilder.CreateDiskOptions.None:
               rv = new ArrayList();
               rv.Add(this.mPageA1);
               break;
            default:
               VpxDebug.Assert(false);
               break;
         }
         return rv;
      }

      public override System.Collections.IEnumerable GetPages()
      {
         // Returns the live list, not a copy.
         return this.mPages;
      }

      private VirtualDiskBuilder GetDeviceBuilder()
      {
         // The cast throws if the base builder is not a VirtualDiskBuilder.
         return (VirtualDiskBuilder)base.GetDeviceBuilder();
      }

      /// <summary>
      ///    Sets up event connections between the device builder and the page manager
      /// </summary>
      protected override void HookEventHandlers(VirtualDeviceBuilder source)
      {
         if (source is VirtualDiskBuilder)
         {
            (source as VirtualDiskBuilder).BackingOptionChanged +=
               new EventHandler(OnBackingOptionChanged);
            return;
         }
         // Reached only for other builder types; in release builds no handler is attached.
         VpxDebug.Assert(false);
      }

      private void OnBackingOptionChanged(object sender, EventArgs e)
      {
         // Lets the wizard ask GetPageThread again after the disk option changes.
         FirePageThreadChanged();
      }
   }
}
