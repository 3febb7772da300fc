/*
 * Typed wrappers over the untyped Array and Map base classes: AdvancedOptionArray narrows element
 * access to FormHostAdvancedSettings.AdvancedOption, and String2AdvancedOptionArray maps string
 * keys to such arrays. Each method forwards directly to its base class, adding only the static
 * type.
 */
using System;
using System.Collections.Generic;
using VirtualInfrastructure.Utils;

namespace VpxClient
{
   public class AdvancedOptionArray : 
      VirtualInfrastructure.Utils.Array
    {
      public AdvancedOptionArray() : base ()
      {
      }
      
      public AdvancedOptionArray(
         int capacity
      ) : base (capacity)
      {
      }

      public void Append(
         FormHostAdvancedSettings.AdvancedOption item
      )
      {
         base.Append(item);
      }

      public bool Contains(
         FormHostAdvancedSettings.AdvancedOption item
      )
      {
         return base.Contains(item);
      }

      public void Remove(
         FormHostAdvancedSettings.AdvancedOption item
      )
      {
         base.Remove(item);
      }
      
      /// <summary>
      /// Hides the base indexer with new, so the typed view applies only through a reference of
      /// this type; the getter casts, so an element of another type stored through the base
      /// reference throws InvalidCastException here.
      /// </summary>
      public new FormHostAdvancedSettings.AdvancedOption this[int index]
      {
         get
         {
            return (FormHostAdvancedSettings.AdvancedOption)base[index];
         }
      
         set
         {
            base[index] = value;
         }
      }
   }

   public class String2AdvancedOptionArray :
      Map
   {
      public String2AdvancedOptionArray() : base ()
      {
      }
      
      public String2AdvancedOptionArray(
         int capacity
      ) : base (capacity)
      {
      }

      /// <summary>
      /// Same hiding and cast as above, applied to each value of the map.
      /// </summary>
      public new AdvancedOptionArray this[string key]
      {
         get
         {
            return (AdvancedOptionArray)base[key];
         }
      
         set
         {
            base[key] = value;
         }
      }

      public bool Contains(
         string key
      )
      {
         return base.Contains(key);
      }

      public void Remove(
         string key
      )
      {
         base.Remove(key);
      }
   }
}
