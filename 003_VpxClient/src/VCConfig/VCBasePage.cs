namespace VpxClient.VCConfig
{
   using System.Windows.Forms;

   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.ControlBinding;

   /// <summary>
   /// The base of the server settings pages. A page shows in the settings wizard, which attaches
   /// itself, or on its own in the settings dialog, with no wizard. Each page binds its controls
   /// to the shared settings object through ControlBinder; the bindings are released when the
   /// page is disposed.
   /// </summary>
   internal class VCBasePage : TocWzPage
   {
      #region Variables

      /// <summary>
      /// Named as its type, so a page binds with ControlBinder.Bind(field, control).
      /// </summary>
      protected ControlBinder ControlBinder = new ControlBinder();

      #endregion

      #region Construction/Destruction

      public VCBasePage()
      {
      }

      public VCBasePage(TocWizard myBoss) : base(myBoss)
      {
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Attaches the page to the wizard it is shown in. A null wizard leaves the current one.
      /// </summary>
      public void AttachWizard(TocWizard myBoss)
      {
         if (myBoss != null)
         {
            mWizard = myBoss;
         }
      }

      #endregion

      /// <summary>
      /// Releases the page's bindings.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            ControlBinder.UnbindAll();
         }
         base.Dispose(disposing);
      }
   }
}
