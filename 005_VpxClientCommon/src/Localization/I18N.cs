using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace VpxClientCommon.Localization
{
   /// <summary>
   /// Culture helpers: the UI culture of the client, localized file lookup and the checks on text
   /// that the server only takes in English (ASCII) letters.
   /// </summary>
   public class I18N
   {
      /// <summary>
      /// Sets the calling thread's cultures to the process's, so a worker thread formats and looks
      /// up resources like the UI thread.
      /// </summary>
      public static void ReInit()
      {
         Thread.CurrentThread.CurrentCulture = CultureInfo.CurrentCulture;
         Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;
      }

      /// <summary>True when every character is 7-bit ASCII.</summary>
      public static bool IsEnglishText(string text)
      {
         if (text == null)
         {
            return true;
         }
         foreach (char c in text)
         {
            if (c > 127)
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// The file in the UI culture's subfolder (for example de-DE, then de) when one exists, else
      /// the file in the folder itself.
      /// </summary>
      public static string FindLocalizedFilePath(string fileName, string directory)
      {
         for (CultureInfo ci = CultureInfo.CurrentUICulture; ci != null && ci.Name != ""; ci = ci.Parent)
         {
            string path = Path.Combine(Path.Combine(directory, ci.Name), fileName);
            if (File.Exists(path))
            {
               return path;
            }
         }
         return Path.Combine(directory, fileName);
      }

      /// <summary>Decodes text the server sent in the system's ANSI code page.</summary>
      public static string ConvertANSIToUCS2(string text)
      {
         if (text == null)
         {
            return null;
         }
         byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(text);
         return Encoding.Default.GetString(bytes);
      }

      public static DateTimeFormatInfo GetDTFormat()
      {
         return CultureInfo.CurrentCulture.DateTimeFormat;
      }
   }
}
