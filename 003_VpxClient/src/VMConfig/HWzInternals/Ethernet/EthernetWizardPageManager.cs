/*
 * Supplies the Ethernet hardware wizard with its single page, which is created once in the
 * constructor and shared by every call.
 */
using System.Collections;
using VpxClientCommon.WizardFramework;
using VpxClient.Common;

namespace VpxClient.VMConfig.HWzInternals.Ethernet 
{
   /// <summary>
   /// wizard page manager for ethernet wizard
   /// </summary>
   internal class EthernetWizardPageManager : HWzPageManager
   {

      #region Member Variables
      private TocWzPage page1 = null;

      #endregion // Member Variables

      #region Construction
      public EthernetWizardPageManager(TocWizard myBoss) : base(myBoss) 
      {
         page1 = new EthernetConnectionPage(myBoss);
      }

      /// <summary>
      /// Each call returns a new one-element list holding the same page instance.
      /// </summary>
      public override IEnumerable GetPages() {
         VpxDebug.Assert(null != page1);
         return new ArrayList() {page1};
      }
      public override IEnumerable GetPageThread() {
         return GetPages();
      }
   }
   #endregion // Construction
}
