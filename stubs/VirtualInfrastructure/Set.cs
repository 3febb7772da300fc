// Stand-in for the outside client framework's set collection (VirtualInfrastructure.Utils.Set):
// an unordered collection that holds each item once. Written from the callers; called members
// only.
using System.Collections;
using System.Collections.Generic;

namespace VirtualInfrastructure.Utils
{
   /// <summary>A collection that holds each item once.</summary>
   public partial class Set<T> : IEnumerable<T>
   {
      private readonly HashSet<T> mItems = new HashSet<T>();

      public Set()
      {
      }

      /// <summary>A set with room for the given number of items.</summary>
      public Set(int capacity)
      {
      }

      public int Count
      {
         get { return mItems.Count; }
      }

      /// <summary>Adds the item; false when it was already held.</summary>
      public bool Add(T item)
      {
         return mItems.Add(item);
      }

      public bool Contains(T item)
      {
         return mItems.Contains(item);
      }

      /// <summary>Removes the item; false when it was not held.</summary>
      public bool Remove(T item)
      {
         return mItems.Remove(item);
      }

      public IEnumerator<T> GetEnumerator()
      {
         return mItems.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return mItems.GetEnumerator();
      }
   }
}
