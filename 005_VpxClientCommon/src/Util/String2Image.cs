/*
 * Wraps the Map base class as a string-keyed store of images, casting each stored value back to
 * Image on read and passing writes, lookups and removals straight to the base.
 */
using System;
using System.Drawing;
using VirtualInfrastructure.Utils;

namespace VpxClientCommon.Util
{
   public class String2Image: Map
   {
      public String2Image()
         : base()
      {
      }

      public String2Image(int capacity)
         : base(capacity)
      {
      }

      public Image this[string key]
      {
         get
         {
            return (Image)base[key];
         }
         set
         {
            base[key] = value;
         }
      }

      public bool Contains(string key)
      {
         return base.Contains(key);
      }

      public void Remove(string key)
      {
         base.Remove(key);
      }
   }
}
