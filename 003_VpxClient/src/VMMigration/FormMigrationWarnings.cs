using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common;

namespace VpxClient.VMMigration
{
   /// <summary>
   /// Summary description for FormMigrationWarnings.
   /// </summary>
   public partial class FormMigrationWarnings : System.Windows.Forms.Form
   {
      /// <summary>
      /// Callers fill this before showing the form, since OnLoad renders whatever it holds then. It
      /// starts empty, so showing an unfilled form gives an empty list rather than a null.
      /// </summary>
      public Vmomi.Event.EventArray mEventArray = new Vmomi.Event.EventArray();// Vmomi.Event.EventArray empty initialized.

      public FormMigrationWarnings()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Allow us to know when we're opening the dialog
      /// </summary>
      /// <param name="e"></param>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // This overload clears the panel first, so each load shows only the current contents of
         // mEventArray.
         mUserControlErrors.ShowEventArray(mEventArray);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      private void label1_Click(object sender, EventArgs e)
      {

      }
   }
}
