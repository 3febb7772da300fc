/*
 * Provides the Back and Forward buttons that move through the inventory view's navigation history.
 * After any click, OnSelectionChanged enables each button only if the history can move in that
 * direction. InventoryView must be set before either method runs, because both read its History.
 */
using System.Text;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VpxClient.Common;
using Localization = VpxClient.Common.Localization;
using VpxClientCommon;
using VpxClientCommon.Toolbars;

namespace VpxClient.Toolbars
{
   public class NavToolbar : ToolbarBase
   {
      /// <summary>
      /// Kept as fields so OnSelectionChanged can set their states directly.
      /// </summary>
      private ButtonEx mBackButton;
      private ButtonEx mForwardButton;
      private InventoryView mInventoryView;

      public NavToolbar() : base()
      {
         mBackButton = AddButton(
                                 "Back",
                                 Localization.Resource.GetString(
                                    "Toolbars.InventoryToolbarContainer.Back"
                                                                ),
                                 Localization.Resource.GetString(
                                    "Toolbars.InventoryToolbarContainer.Back"
                                                                ),
                                 "buttons/history-back"
                                );
         mForwardButton = AddButton(
                                    "Forward",
                                    Localization.Resource.GetString(
                                       "Toolbars.InventoryToolbarContainer.Forward"
                                                                   ),
                                    Localization.Resource.GetString(
                                       "Toolbars.InventoryToolbarContainer.Forward"
                                                                   ),
                                    "buttons/history-forward"
                                   );
      }
      
      /// <summary>
      /// Write-only; InventoryToolbarContainer.Init assigns it right after creating and
      /// initializing this toolbar.
      /// </summary>
      public InventoryView InventoryView
      {
         set
         {
            mInventoryView = value;
         }
      }

      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);
         switch (button.ID)
         {
          case "Back":
            {
               mInventoryView.History.NavigateBack();
               break;
            }
          
          case "Forward":
            {
               mInventoryView.History.NavigateForward();
               break;
            }
         }
         // Runs after every click, with an unknown ID too, so the states always reflect the
         // history position after the move.
         OnSelectionChanged(button);
      }

      public void OnSelectionChanged( object sender )
      {
         // For example, after stepping back to the first entry CanNavigateBack is false, so Back
         // is disabled and Forward enabled.
         mBackButton.State =
            mInventoryView.History.CanNavigateBack ?
            EvteTo.CustomControls.ButtonState.Enabled :
            EvteTo.CustomControls.ButtonState.Disabled;
         
         mForwardButton.State =
            mInventoryView.History.CanNavigateForward ?
            EvteTo.CustomControls.ButtonState.Enabled :
            EvteTo.CustomControls.ButtonState.Disabled;
      }
    }
}
