namespace VpxClient.VMConfig.HWzInternals
{
   using System;
   using System.Collections;
   using System.Windows.Forms;

   using VpxClientCommon.Util;
   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.Localization;

   /// <summary>
   /// One kind of device the add hardware wizard offers on its type page: its name and picture,
   /// the option type it stands for, the builder that makes the device and the page manager that
   /// owns its pages. Before the group becomes the wizard's choice, OnBeforeActivate asks the
   /// properties editor's limit checker whether the machine can take one more device of the kind,
   /// and the builder whether it can build one; a refusal is explained to the user.
   /// </summary>
   internal class DevicePageGroup : IDevicePageGroupInit, IDevicePageGroup
   {
      private VirtualDeviceBuilder mBuilder;
      private HWzPageManager mPageManager;
      private string mDisplayName = string.Empty;
      private Type mDeviceOptionType;
      private System.Drawing.Image mBitmap;

      public DevicePageGroup()
      {
      }

      #region IDevicePageGroupInit

      public void AttachPageManager(HWzPageManager manager)
      {
         VpxDebug.Assert(null == mPageManager);
         mPageManager = manager;
      }

      public void AttachDeviceBuilder(VirtualDeviceBuilder builder)
      {
         VpxDebug.Assert(null == mBuilder);
         mBuilder = builder;
      }

      #endregion

      #region IDevicePageGroup

      public VirtualDeviceBuilder DeviceBuilder
      {
         get { return mBuilder; }
      }

      public HWzPageManager PageManager
      {
         get { return mPageManager; }
      }

      public string DisplayName
      {
         get { return mDisplayName; }
         set { mDisplayName = value; }
      }

      public Type DeviceOptionType
      {
         get { return mDeviceOptionType; }
         set { mDeviceOptionType = value; }
      }

      public System.Drawing.Image Bitmap
      {
         get { return mBitmap; }
         set { mBitmap = value; }
      }

      /// <summary>
      /// True when the machine can take a device of this kind. The limit checker of the wizard's
      /// properties editor gives the reasons of a refusal, which are shown; a builder that can't
      /// build (no free node, nothing on the host to back the device) refuses as well.
      /// </summary>
      public bool OnBeforeActivate()
      {
         HWz wizard = mPageManager == null ? null : mPageManager.PageWizard as HWz;
         if (wizard != null && wizard.owner != null && mDeviceOptionType != null)
         {
            string reason = string.Empty;
            if (!wizard.owner.LimitChecker.IsDeviceAllowed(mDeviceOptionType, ref reason))
            {
               Dialogs.ShowError(reason, string.Format(Resource.GetString("HWz.TypePage.CannotAdd"), mDisplayName));
               return false;
            }
         }
         if (mBuilder != null && !mBuilder.CanBuildDevice())
         {
            Dialogs.ShowError(string.Format(Resource.GetString("HWz.TypePage.CannotBuild"), mDisplayName),
                              string.Format(Resource.GetString("HWz.TypePage.CannotAdd"), mDisplayName));
            return false;
         }
         return true;
      }

      /// <summary>
      /// Threads the group's pages between the two pages given: pageAfter, the group's page
      /// thread, then pageBefore.
      /// </summary>
      public void Rethread(PageList pageList, TocWzPage pageAfter, TocWzPage pageBefore)
      {
         TocWzPage last = pageAfter;
         if (mPageManager != null)
         {
            foreach (TocWzPage page in mPageManager.GetPageThread())
            {
               pageList.Rethread(last, page);
               last = page;
            }
         }
         pageList.Rethread(last, pageBefore);
      }

      #endregion

      /// <summary>Every page of the group, whichever of them the thread shows.</summary>
      public IEnumerable GetPages()
      {
         if (mPageManager == null)
         {
            return new ArrayList();
         }
         return mPageManager.GetPages();
      }
   }
}
