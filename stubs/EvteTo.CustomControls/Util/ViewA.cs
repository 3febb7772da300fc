// Stand-in for the outside control library, written from its callers: helpers for views and string lists.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Forms;

namespace EvteTo.CustomControls.Util
{
   /// <summary>Finds views in the control tree.</summary>
   public static class ViewA
   {
      /// <summary>Nearest ViewEx above control (not control itself), or null.</summary>
      public static ViewEx GetParent(Control control)
      {
         Control c = control != null ? control.Parent : null;
         while (c != null)
         {
            ViewEx view = c as ViewEx;
            if (view != null)
            {
               return view;
            }
            c = c.Parent;
         }
         return null;
      }
   }

   /// <summary>Helpers for string lists.</summary>
   public static class StringA
   {
      /// <summary>
      /// Inserts value into a sorted list at its place; with numeric the texts are ordered as
      /// numbers where they are numbers. Returns the index it was put at.
      /// </summary>
      public static int Insert(StringCollection list, string value, bool numeric)
      {
         if (list == null)
         {
            return -1;
         }
         int i = 0;
         while (i < list.Count && Compare(list[i], value, numeric) <= 0)
         {
            i++;
         }
         list.Insert(i, value);
         return i;
      }

      private static int Compare(string a, string b, bool numeric)
      {
         double da;
         double db;
         if (numeric && double.TryParse(a, NumberStyles.Float, CultureInfo.CurrentCulture, out da)
             && double.TryParse(b, NumberStyles.Float, CultureInfo.CurrentCulture, out db))
         {
            return da.CompareTo(db);
         }
         return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
      }
   }
}
