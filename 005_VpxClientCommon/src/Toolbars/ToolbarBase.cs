using System.Drawing;
using EvteTo.CustomControls;
using VpxClientCommon.Localization;

namespace VpxClientCommon.Toolbars
{
   /// <summary>
   /// The base of the client's toolbars: a view with a row of buttons that acts on the view's
   /// managed object. AddButton and InsertButton make a button from its id (which
   /// OnButtonClicked tells apart), text, tooltip and image; a clicked button reaches
   /// OnButtonClicked. Subclasses disable the buttons the user has no privilege for in
   /// DisableNoPrivilegeButtons.
   /// </summary>
   public class ToolbarBase : ViewData
   {
      public ToolbarBase()
      {
         AutoArrangeButtons = true;
         // One row of buttons high, as the toolbar containers are.
         Height = 32;
      }

      #region Buttons

      /// <summary>Adds a plain button at the end of the row.</summary>
      protected ButtonEx AddButton(string id, string text, string tooltip, string imageResId)
      {
         return AddButton(id, text, tooltip, imageResId, ButtonStyle.Default);
      }

      /// <summary>Adds a button of the given style at the end of the row.</summary>
      protected ButtonEx AddButton(string id, string text, string tooltip, string imageResId, ButtonStyle style)
      {
         return InsertButton(id, text, tooltip, imageResId, Buttons.Count, 1, style);
      }

      /// <summary>
      /// Puts a button into the row at the given place. The image holds imageCount pictures side
      /// by side, one for each state of the button.
      /// </summary>
      protected ButtonEx InsertButton(string id, string text, string tooltip, string imageResId,
                                      int insertIndex, int imageCount, ButtonStyle style)
      {
         ButtonEx button = new ButtonEx();
         button.ID = id;
         button.Text = text;
         button.ImageResid = imageResId;
         if (imageResId != null)
         {
            button.BackgroundImageEx = Resource.GetImage(imageResId) as Bitmap;
         }
         button.ImageCount = imageCount;
         button.Style = style;
         button.ButtonTextOptions = ButtonTextOptions;
         insertIndex = System.Math.Max(0, System.Math.Min(insertIndex, Buttons.Count));
         Buttons.Insert(insertIndex, button);
         Controls.Add(button);
         SetButtonsTooltip(button, tooltip);
         DoAutoArrangeButtons();
         return button;
      }

      /// <summary>The state of a button that is usable when enabled: Normal, else Grayed.</summary>
      protected ButtonState GetButtonState(bool enabled)
      {
         return enabled ? ButtonState.Normal : ButtonState.Grayed;
      }

      /// <summary>
      /// Disables the buttons whose command the user holds no privilege for. The base toolbar
      /// has no such buttons.
      /// </summary>
      public virtual void DisableNoPrivilegeButtons()
      {
      }

      #endregion
   }
}
