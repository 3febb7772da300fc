using System.ComponentModel;
using EvteTo.CustomControls;
using VpxClientCommon;

namespace VpxClient.HostPages{
   /// <summary>
   /// Summary of Host
   /// </summary>
   public partial class Summary : ViewData{
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Constructor
      /// </summary>
      public Summary() {
         InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         // The designer code never fills components, so it stays null here; the check keeps
         // Dispose from calling through null before the base class releases the child controls.
         if(disposing && components != null) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }


   }
}
