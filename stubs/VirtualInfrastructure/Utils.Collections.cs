// Stand-in for the outside client framework's untyped arrays and notifier
// (VirtualInfrastructure.Utils.Array, BoolArray and SyncNotifier): the base that the client's
// typed array wrappers derive from, a growable array of flags, and a one-value callback that
// reaches the thread that made it. Written from the callers; called members only.
using System;
using System.Collections;
using System.Threading;

namespace VirtualInfrastructure.Utils
{
   /// <summary>A growable array of objects; typed wrappers derive from it.</summary>
   public partial class Array : ICollection
   {
      private readonly ArrayList mItems;

      public Array()
      {
         mItems = new ArrayList();
      }

      public Array(int capacity)
      {
         mItems = new ArrayList(capacity);
      }

      public Array(ICollection items)
      {
         mItems = new ArrayList(items);
      }

      public int Count
      {
         get { return mItems.Count; }
      }

      public object this[int index]
      {
         get { return mItems[index]; }
         set { mItems[index] = value; }
      }

      public void Append(object item)
      {
         mItems.Add(item);
      }

      public bool Contains(object item)
      {
         return mItems.Contains(item);
      }

      /// <summary>Removes the first occurrence of the item.</summary>
      public void Remove(object item)
      {
         mItems.Remove(item);
      }

      public void RemoveAt(int index)
      {
         mItems.RemoveAt(index);
      }

      public void Clear()
      {
         mItems.Clear();
      }

      public bool IsSynchronized
      {
         get { return false; }
      }

      public object SyncRoot
      {
         get { return mItems.SyncRoot; }
      }

      public void CopyTo(System.Array array, int index)
      {
         mItems.CopyTo(array, index);
      }

      public IEnumerator GetEnumerator()
      {
         return mItems.GetEnumerator();
      }
   }

   /// <summary>A growable array of flags.</summary>
   public partial class BoolArray
   {
      private readonly System.Collections.Generic.List<bool> mItems;

      public BoolArray()
      {
         mItems = new System.Collections.Generic.List<bool>();
      }

      public BoolArray(int capacity)
      {
         mItems = new System.Collections.Generic.List<bool>(capacity);
      }

      public int Count
      {
         get { return mItems.Count; }
      }

      public bool this[int index]
      {
         get { return mItems[index]; }
         set { mItems[index] = value; }
      }

      public void Append(bool item)
      {
         mItems.Add(item);
      }
   }

   /// <summary>
   /// Hands one value to a handler on the thread that made the notifier (the UI thread), so a
   /// result that arrives on another thread reaches the handler where it may touch controls.
   /// </summary>
   public partial class SyncNotifier<T>
   {
      private readonly NotifyHandler<T> mHandler;
      private readonly SynchronizationContext mContext;

      public SyncNotifier(NotifyHandler<T> handler)
      {
         mHandler = handler;
         mContext = SynchronizationContext.Current;
      }

      public static implicit operator SyncNotifier<T>(NotifyHandler<T> handler)
      {
         return handler == null ? null : new SyncNotifier<T>(handler);
      }

      public void Notify(T value)
      {
         if (mContext != null && mContext != SynchronizationContext.Current)
         {
            mContext.Post(delegate { mHandler(value); }, null);
         }
         else
         {
            mHandler(value);
         }
      }
   }
}
