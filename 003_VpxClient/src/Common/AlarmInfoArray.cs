/*
 * Wraps the base Array collection so that appends, membership tests, removals and indexing take
 * and return AlarmInfo items, passing each operation on to the base class.
 */
namespace VpxClient.Common
{
   internal class AlarmInfoArray : VirtualInfrastructure.Utils.Array
   {
      public AlarmInfoArray()
      {
      }

      public AlarmInfoArray(int capacity) : base(capacity)
      {
      }

      public AlarmInfoArray(System.Collections.ICollection c) : base(c)
      {
      }

      public void Append(Vmomi.Alarm.AlarmInfo item)
      {
         base.Append(item);
      }

      public bool Contains(Vmomi.Alarm.AlarmInfo item)
      {
         return base.Contains(item);
      }

      public void Remove(Vmomi.Alarm.AlarmInfo item)
      {
         base.Remove(item);
      }

      /// <summary>
      /// Hides the base indexer; the getter casts the stored object, so an element added through a
      /// base-typed reference that is not an AlarmInfo throws InvalidCastException.
      /// </summary>
      public new Vmomi.Alarm.AlarmInfo this[int index]
      {
         get
         {
            return (Vmomi.Alarm.AlarmInfo) base[index];
         }

         set
         {
            base[index] = value;
         }
      }
   }
}
