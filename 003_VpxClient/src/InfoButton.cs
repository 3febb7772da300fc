/*
 * Presets a ButtonEx for info use: image-and-text rendering, an image count of four, and a
 * background loaded from the info icon resource.
 */
using System.Drawing ;
using VpxClient.Common.Localization ;
namespace VpxClient {
   public class InfoButton : EvteTo.CustomControls.ButtonEx {
      public InfoButton() {
         InitButtonEx() ;
      }

      private void InitButtonEx() 
      {			
         this.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ImageAndText;
         this.ImageCount = 4;
         this.BackgroundImageEx = new Bitmap(Resource.GetImage("icons/buttonexInfoButton"));
      }
   }
}
