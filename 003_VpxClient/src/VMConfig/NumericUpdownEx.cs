using System;
using System.Globalization;
using System.Windows.Forms;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// A number box that tells when it corrected what the user typed: a number below its minimum
   /// or above its maximum is pegged to that bound, as a NumericUpDown does, and
   /// ValueAutocorrected is raised with the text the user had typed. The disk capacity control
   /// uses it to show the user that the capacity was limited.
   /// </summary>
   public class NumericUpdownEx : NumericUpDown
   {
      /// <summary>Raised after a typed number was pegged to the minimum or the maximum.</summary>
      public event StringEventHandler ValueAutocorrected;

      protected override void ValidateEditText()
      {
         string typed = Text;
         decimal number;
         bool pegged = false;
         if (decimal.TryParse(typed, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
         {
            pegged = number < Minimum || number > Maximum;
         }
         base.ValidateEditText();
         if (pegged)
         {
            OnValueAutocorrected(new StringEventArgs(typed));
         }
      }

      protected override void UpdateEditText()
      {
         base.UpdateEditText();
         // Mono leaves ChangingText set when the text written is the text shown, so the next key
         // typed would not count as an edit and Value would keep the old number.
         ChangingText = false;
      }

      protected virtual void OnValueAutocorrected(StringEventArgs e)
      {
         StringEventHandler handler = ValueAutocorrected;
         if (handler != null)
         {
            handler(this, e);
         }
      }
   }
}
