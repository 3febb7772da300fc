using System;
using System.Collections;

using VpxClientCommon.WizardFramework;

using VpxClient.VMConfig.HWzInternals;
using VpxClient.VMConfig.HWzInternals.HardDisk;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// The disk pages of the new virtual machine wizard's custom path: the add hardware wizard's
   /// hard disk pages (disk type, capacity, datastore, advanced options), driven by their own
   /// disk builder. CreatePages makes the pages for the wizard; Initialize attaches the wizard's
   /// virtual context once the guest, the target and the SCSI controllers are known. The pages
   /// shown depend on the kind of disk chosen, and PageThreadChanged tells the wizard to thread
   /// them again. The wizard builds the disk spec from DeviceBuilder when it finishes.
   /// </summary>
   internal class VirtualDiskLoopPages
   {
      private VirtualDiskWizardPageManager mPageManager;
      private VirtualDiskBuilder mBuilder;
      private IVirtualContext mContext;
      private Vmomi.Datastore mVmDatastore;
      private EventHandler mPageThreadChanged;

      public VirtualDiskLoopPages()
      {
      }

      /// <summary>Raised when the kind of disk changed, so other pages follow the first one.</summary>
      public event EventHandler PageThreadChanged
      {
         add { mPageThreadChanged += value; }
         remove { mPageThreadChanged -= value; }
      }

      /// <summary>The builder of the disk the pages describe.</summary>
      public VirtualDiskBuilder DeviceBuilder
      {
         get { return mBuilder; }
      }

      /// <summary>
      /// The datastore of the new machine's files: a new disk goes there unless the user picks
      /// another one.
      /// </summary>
      public Vmomi.Datastore VmDatastore
      {
         get { return mVmDatastore; }
         set
         {
            mVmDatastore = value;
            if (mContext != null)
            {
               mContext.SetVmxDatastore(value);
               mBuilder.SetVmxDatastore(value);
            }
         }
      }

      /// <summary>Makes the disk pages and their builder for the wizard; runs once.</summary>
      public void CreatePages(TocWizard wizard)
      {
         VpxDebug.Assert(null == mPageManager);
         mBuilder = new VirtualDiskBuilder();
         mPageManager = new VirtualDiskWizardPageManager(wizard);
         mPageManager.AttachDeviceBuilder(mBuilder);
         mPageManager.PageThreadChanged += new EventHandler(OnPageThreadChanged);
      }

      /// <summary>
      /// Attaches the wizard's virtual context to the builder and initializes it; the datastore
      /// chosen earlier becomes the disk's.
      /// </summary>
      public void Initialize(IVirtualContext context)
      {
         mContext = context;
         mBuilder.AttachContext(context);
         if (mVmDatastore != null)
         {
            context.SetVmxDatastore(mVmDatastore);
         }
         mBuilder.Initialize();
         if (mVmDatastore != null)
         {
            mBuilder.SetVmxDatastore(mVmDatastore);
         }
      }

      /// <summary>Every disk page, whichever of them the thread shows.</summary>
      public IEnumerable GetPages()
      {
         return mPageManager == null ? new ArrayList() : mPageManager.GetPages();
      }

      /// <summary>The pages of the kind of disk chosen, in order; the disk type page until a builder is attached.</summary>
      public IEnumerable GetPageThread()
      {
         if (mContext == null)
         {
            ArrayList first = new ArrayList();
            foreach (TocWzPage page in GetPages())
            {
               first.Add(page);
               break;
            }
            return first;
         }
         return mPageManager.GetPageThread();
      }

      /// <summary>The first disk page of the thread, or null when there is none.</summary>
      public TocWzPage GetFirstPage()
      {
         foreach (TocWzPage page in GetPageThread())
         {
            return page;
         }
         return null;
      }

      /// <summary>Threads the disk pages between the two pages given.</summary>
      public void Rethread(PageList pageList, TocWzPage pageAfter, TocWzPage pageBefore)
      {
         TocWzPage last = pageAfter;
         foreach (TocWzPage page in GetPageThread())
         {
            pageList.Rethread(last, page);
            last = page;
         }
         pageList.Rethread(last, pageBefore);
      }

      private void OnPageThreadChanged(object sender, EventArgs e)
      {
         EventHandler handler = mPageThreadChanged;
         if (handler != null)
         {
            handler(this, e);
         }
      }
   }
}
