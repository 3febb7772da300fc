namespace VpxClientCommon.Util
{
   using System.Globalization;

   /// <summary>Formats values for display, following the user's locale.</summary>
   public class Format
   {
      private static readonly string[] sUnits = new string[] { "B", "KB", "MB", "GB", "TB" };

      /// <summary>
      /// A size in bytes in the largest unit it reaches, with two decimals: 536870912000 gives
      /// "500.00 GB".
      /// </summary>
      public static string Storage(float value)
      {
         int unit = 0;
         while (value >= 1024f && unit < sUnits.Length - 1)
         {
            value /= 1024f;
            unit++;
         }
         return value.ToString("F2", CultureInfo.CurrentCulture) + " " + sUnits[unit];
      }
   }
}
