/*
 * Owns the four CD-ROM wizard pages and decides which of them the wizard walks through. The
 * constructor builds three ordered lists once. A physical drive uses connection, device and
 * advanced. An image file uses connection, ISO image and advanced. The third list holds all four
 * pages for GetPages. GetPageThread returns a copy of the list that matches the builder's current
 * backing option, and a hooked BackingOptionChanged handler fires FirePageThreadChanged so the
 * thread can be refetched after the option changes.
 */
using System;
using System.Collections;
using VpxClientCommon.WizardFramework; 

namespace VpxClient.VMConfig.HWzInternals.CdRom
{

    internal class CdRomWizadPageManager : HWzPageManager
    {
        // Pages
        private CdRomConnectionPage mConnectionPage;
        private CdRomDevicePage mDevicePage;
        private CdRomIsoImagePage mIsoImagePage;
        private CdRomAdvancedPage mAdvacnesPage;

        /// <summary>
        /// The lists share the same page instances, so a page keeps its state whichever list is in
        /// use.
        /// </summary>
        private ArrayList mPageThreadIso = new ArrayList();
        private ArrayList mPageThreadDisk = new ArrayList();
        private ArrayList mPageThreadAll = new ArrayList();

        public CdRomWizadPageManager(TocWizard myboss) : base(myboss)
        {
            mConnectionPage = new CdRomConnectionPage(myboss);
            mDevicePage = new CdRomDevicePage(myboss);
            mIsoImagePage = new CdRomIsoImagePage(myboss);
            mAdvacnesPage = new CdRomAdvancedPage(myboss);

            BuildPageThreads();
        }

        /// <summary>
        /// This must run only once, on empty lists, as the asserts check. Pages are attached
        /// through the all-pages list, so each one is attached exactly once even though most appear
        /// in two lists.
        /// </summary>
        private void BuildPageThreads()
        {
            // Make sure threads are not already built.
            VpxDebug.Assert(0 == mPageThreadDisk.Count);
            VpxDebug.Assert(0 == mPageThreadIso.Count);
            VpxDebug.Assert(0 == mPageThreadAll.Count);

            AddUniquePage(mPageThreadDisk, mConnectionPage);
            AddUniquePage(mPageThreadDisk, mDevicePage);
            AddUniquePage(mPageThreadDisk, mAdvacnesPage);

            AddUniquePage(mPageThreadIso, mConnectionPage);
            AddUniquePage(mPageThreadIso, mIsoImagePage);
            AddUniquePage(mPageThreadIso, mAdvacnesPage);


            AddUniquePage(mPageThreadAll, mConnectionPage);
            AddUniquePage(mPageThreadAll, mDevicePage);
            AddUniquePage(mPageThreadAll, mIsoImagePage);
            AddUniquePage(mPageThreadAll, mAdvacnesPage);
            
            foreach (HWzBasePage page in mPageThreadAll)
            {
                page.AttachPageWizard(PageWizard);
            }
        }

        /// <summary>
        /// A builder of another type only asserts and hooks nothing, so backing changes then fire
        /// no thread change.
        /// </summary>
        protected override void HookEventHandlers(VirtualDeviceBuilder data)
        {
            VirtualCdRomBuilder builder = data as VirtualCdRomBuilder;
            VpxDebug.Assert(null != builder);

            if (null != builder)
            {
                builder.BackingOptionChanged += this.OnBackingOptionChanged;
            }
        }

        protected override void UnhookEventHandlers(VirtualDeviceBuilder data)
        {
        }

        /// <summary>
        /// Adding a page that is already in the list is ignored, which keeps each list free of
        /// duplicates.
        /// </summary>
        private void AddUniquePage(ArrayList array, TocWzPage page)
        {
            if (false == array.Contains(page))
            {
                array.Add(page);
            }
        }

        public override IEnumerable GetPages()
        {
            VpxDebug.Assert(null != mConnectionPage);
            VpxDebug.Assert(null != mDevicePage);
            VpxDebug.Assert(null != mIsoImagePage);

            // Callers get a shallow copy, so changing the returned list leaves the stored list
            // intact.
            return mPageThreadAll.Clone() as ArrayList;
        }

        private VirtualCdRomBuilder GetBuilder()
        {
            // A null builder passes through this cast, and a builder of another type throws
            // InvalidCastException.
            return (VirtualCdRomBuilder) GetDeviceBuilder();
        }

        /// <summary>
        /// For example, FileImage gives connection, ISO image and advanced. With no builder, or an
        /// option that is neither DiskDrive nor FileImage, only the connection page is returned.
        /// </summary>
        public override IEnumerable GetPageThread()
        {
            ArrayList result = new ArrayList();

            VirtualCdRomBuilder builder = GetBuilder();
            if (builder != null && builder.BackingOption == VirtualCdRomBuilder.BackingOptions.DiskDrive)
            {
                result = mPageThreadDisk.Clone() as ArrayList;
            }
            else if (builder != null && builder.BackingOption == VirtualCdRomBuilder.BackingOptions.FileImage)
            {
                result = mPageThreadIso.Clone() as ArrayList;
            }
            else
            {
                result.Add(mConnectionPage);
            }

            return result;
        }

        private void OnBackingOptionChanged(Object source, EventArgs args)
        {
            this.FirePageThreadChanged();
        }
    }
}
