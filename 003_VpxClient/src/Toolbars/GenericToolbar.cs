using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VirtualInfrastructure;
using VpxClientCommon.Toolbars;
using VpxClientCommon;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Summary description for GenericToolbar.
   /// </summary>
   public class GenericToolbar : ToolbarBase
   {
      #region Constructors and generated Windows Forms designer code
      /// <summary>
      /// Has no buttons of its own. InventoryToolbarContainer neither recycles nor disposes these
      /// when removing them, since they may belong to plugin views.
      /// </summary>
      public GenericToolbar()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }
      #endregion

      #region Public methods

      /// <summary>
      /// Handles a button click event in the toolbar.  If any of the view's
      /// buttons were clicked, call base.OnButtonClicked.
      /// </summary>
      public override void OnButtonClicked(ButtonEx b)
      {
         // Only forwards to the base class; there are no buttons of its own to handle.
         base.OnButtonClicked(b);
      }
      #endregion
      
      #region Overridden methods
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         base.Dispose( disposing );
      }
      #endregion

      private void InitializeComponent()
      {
      }
   }
}
