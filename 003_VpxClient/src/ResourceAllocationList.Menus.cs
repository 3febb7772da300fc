using System;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// The items of the resource allocation list's menus, and the check of a number of shares.
   /// </summary>
   public partial class ResourceAllocationList
   {
      /// <summary>
      /// The indexes of the items of a resource pool's menu; the separators take an index of
      /// their own.
      /// </summary>
      private enum RPMenuItems
      {
         New = 0,
         Edit = 2,
         Remove = 4,
         Rename = 5
      }

      /// <summary>The indexes of the items of a virtual machine's menu.</summary>
      private enum VMMenuItems
      {
         Edit = 0
      }

      /// <summary>A number of shares is kept from 0 to max; text that is no number is 0.</summary>
      private void ValidateSharesValue(ref string text, long max)
      {
         long shares = Helper.ConvertToInt64(text, 0);
         if (shares < 0)
         {
            shares = 0;
         }
         else if (shares > max)
         {
            shares = max;
         }
         text = Convert.ToString(shares);
      }
   }
}
