/*
 * Creates the four serial port wizard pages and decides which sequence of them the wizard shows.
 * BuildPageArray fills a list of all pages plus one fixed list per backing. Each of those lists
 * starts with the type-selection page, followed by the one page for that backing. GetPageThread
 * picks the sequence from the device builder's current backing option. A hooked
 * BackingOptionChanged handler calls FirePageThreadChanged, so the sequence can be asked for again
 * after the user changes the backing.
 */
using System;
using System.Collections;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SerialPort {
   /// <summary>
   /// Summary description for SerialPortWizardPageManager.
   /// </summary>
   internal class SerialPortWizardPageManager : HWzPageManager {
      /// <summary>
      /// The select-type page, then the pages for physical port, output file and named pipe, in the
      /// order the lists below use them.
      /// </summary>
      private TocWzPage page1;
      private TocWzPage page2;
      private TocWzPage page3;
      private TocWzPage page4;

      /// <summary>
      /// Filled once by BuildPageArray in the constructor; nothing in this class changes them
      /// afterward.
      /// </summary>
      private ArrayList mPagesPortBacking = new ArrayList();
      private ArrayList mPagesFileBacking = new ArrayList();
      private ArrayList mPagesPipeBacking = new ArrayList();
      private ArrayList mPagesAllBackings = new ArrayList();

      public SerialPortWizardPageManager(TocWizard myBoss)
         : base(myBoss) {
         this.page1 = new SerialPortSelectTypePage(myBoss);
         this.page2 = new SerialPortPhysicalPortPage(myBoss);
         this.page3 = new SerialPortOutputFilePage(myBoss);
         this.page4 = new SerialPortNamedPipePage(myBoss);

         // The returned list is ignored; only the side effect of filling the fields matters.
         this.BuildPageArray();
      }

      private ArrayList BuildPageArray() {
         mPagesAllBackings.Add(this.page1);
         mPagesAllBackings.Add(this.page2);
         mPagesAllBackings.Add(this.page3);
         mPagesAllBackings.Add(this.page4);

         // For non-none options, we switch to a preselected 1-n ordered set
         // of pages to show the user.
         mPagesPortBacking.Add(this.page1);
         mPagesFileBacking.Add(this.page1);
         mPagesPipeBacking.Add(this.page1);

         mPagesPortBacking.Add(this.page2);
         mPagesFileBacking.Add(this.page3);
         mPagesPipeBacking.Add(this.page4);

         return mPagesAllBackings;
      }

      protected override void HookEventHandlers(VirtualDeviceBuilder deviceBuilder) {
         deviceBuilder.BackingOptionChanged += new EventHandler(builder_BackingOptionChanged);
      }
      protected override void UnhookEventHandlers(VirtualDeviceBuilder deviceBuilder) {
         // Removing a fresh delegate works because delegates compare equal when they have the same
         // target and method.
         deviceBuilder.BackingOptionChanged -= new EventHandler(builder_BackingOptionChanged);
      }

      #region Overrides
      /// <override/>
      public override IEnumerable GetPages() {
         // Clone gives a shallow copy, so callers can reorder or trim their list without changing
         // the stored one; the page objects are shared.
         return mPagesAllBackings.Clone() as IEnumerable;
      }

      /// <override/>
      public override IEnumerable GetPageThread() {
         VirtualSerialPortBuilder builder = GetDeviceBuilder() as VirtualSerialPortBuilder;
         VpxDebug.Assert(null != builder);

         if (null != builder) {
            // Which thread to return depends upon the backing option
            switch (builder.BackingOption) {
               case VirtualSerialPortBuilder.BackingOptions.Port: {
                  VpxDebug.Assert(null != mPagesPortBacking);
                  return mPagesPortBacking.Clone() as IEnumerable;
               }
               case VirtualSerialPortBuilder.BackingOptions.File: {
                  VpxDebug.Assert(null != mPagesFileBacking);
                  return mPagesFileBacking.Clone() as IEnumerable;
               }
               case VirtualSerialPortBuilder.BackingOptions.Pipe: {
                  VpxDebug.Assert(null != mPagesPipeBacking);
                  return mPagesPipeBacking.Clone() as IEnumerable;
               }
               case VirtualSerialPortBuilder.BackingOptions.None: {
                  // With no backing chosen yet, only the select-type page is returned, in a new
                  // list each call.
                  return new ArrayList() { page1 };
               }
               default: {
                  // An unrecognized option asserts in debug builds and yields null.
                  VpxDebug.Assert(false);
                  return null;
               }
            }
         } else {
            // Reached when the device builder is missing or not a serial port builder.
            return null;
         }
      }
      #endregion

      #region Event Handling
      private void builder_BackingOptionChanged(object sender, EventArgs e) {
         // Lets the wizard know that the sequence from GetPageThread may now differ.
         FirePageThreadChanged();
      }
      #endregion
   } // SerialPortWizardPageManager
}
