using System;
using System.Collections;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// The properties editor's hardware pages, in the order it asks them whether they handle a
   /// device.
   /// </summary>
   public class HardwarePageArray : CollectionBase
   {
      public HardwarePage this[int index]
      {
         get { return (HardwarePage)List[index]; }
         set { List[index] = value; }
      }

      public int Add(HardwarePage page)
      {
         return List.Add(page);
      }

      public bool Contains(HardwarePage page)
      {
         return List.Contains(page);
      }
   }
}
