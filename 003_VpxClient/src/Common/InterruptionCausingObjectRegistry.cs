/*
 * Keeps a static list of objects that expose a public bool Enabled property, so code can switch
 * them all off for a scope and back on afterwards. Add and Remove maintain the shared list. Each
 * EventDisabler copies that list, records each object's current Enabled value and sets it to
 * false. Dispose writes the recorded values back by index.
 */
using System.Collections;
using System.Reflection;
using VirtualInfrastructure.Utils;

namespace VpxClient.Common
{
   public class InterruptionCausingObjectRegistry
   {
      private static ArrayList mInterruptCausingObjects;
      /// <summary>
      /// Returns false and stores nothing when ico has no public bool Enabled property; a null ico
      /// throws from GetType. The same object can be added more than once.
      /// </summary>
      public static bool Add(object ico)
      {
         if (null == mInterruptCausingObjects)
         {
            mInterruptCausingObjects = new ArrayList(1);
         }

         PropertyInfo prop = ico.GetType().GetProperty("Enabled");
         if (null == prop || prop.PropertyType != typeof(bool))
         {
            return false;
         }

         mInterruptCausingObjects.Add(ico);

         return true;
      }

      public static void Remove(object ico)
      {
         if (null != mInterruptCausingObjects)
         {
            // Walks backwards so RemoveAt does not shift entries not yet checked. Every
            // reference-equal entry is removed, including duplicates.
            for (int ii = mInterruptCausingObjects.Count-1; -1 < ii; --ii)
            {
               if (mInterruptCausingObjects[ii] == ico)
               {
                  mInterruptCausingObjects.RemoveAt(ii);
               }
            }
            if (0 == mInterruptCausingObjects.Count)
            {
               // Once the list is null, disablers created afterwards find nothing and do nothing.
               mInterruptCausingObjects = null;
            }
         }
      }

      /// <summary>
      /// Each read builds a new disabler that disables immediately, so it belongs in a using block.
      /// Nested disablers disposed in reverse order restore correctly, because the inner one
      /// records false and the outer one records the originals.
      /// </summary>
      public static EventDisabler InterruptionDisabler
      {
         get { return new EventDisabler(); }
      }

      public class EventDisabler : System.IDisposable
      {
         private ArrayList mInterruptCausingObjects;
         private BoolArray mEnableness;

         public EventDisabler()
         {
            // Takes a copy of the live list, so an Add or Remove while the disabler is active
            // does not shift indexes against mEnableness.
            ArrayList live = InterruptionCausingObjectRegistry.mInterruptCausingObjects;
            mInterruptCausingObjects = (null == live) ? null : new ArrayList(live);
            DisableObjects();
         }

         private void DisableObjects()
         {
            if (null == mInterruptCausingObjects)
            {
               return;
            }

            // Add admits only objects with a bool Enabled, so one value is appended per element.
            // Index ii in RestoreEnablenessOfObjects therefore lines up with this snapshot.
            mEnableness = new BoolArray(mInterruptCausingObjects.Count);
            foreach (object ico in mInterruptCausingObjects)
            {
               PropertyInfo prop = ico.GetType().GetProperty("Enabled");
               if (null != prop && prop.PropertyType == typeof(bool))
               {
                  mEnableness.Append((bool) prop.GetValue(ico, null));
                  prop.SetValue(ico, false, null);
               }
            }
         }

         private void RestoreEnablenessOfObjects()
         {
            if (null == mInterruptCausingObjects)
            {
               return;
            }

            for (int ii = 0; ii < mInterruptCausingObjects.Count; ii++)
            {
               object ico = mInterruptCausingObjects[ii];
               PropertyInfo prop = ico.GetType().GetProperty("Enabled");
               if (null != prop && prop.PropertyType == typeof(bool))
               {
                  prop.SetValue(ico, mEnableness[ii], null);
               }
            }
         }

         /// <summary>
         /// A second Dispose writes the same saved values again.
         /// </summary>
         public void Dispose()
         {
            RestoreEnablenessOfObjects();
            System.GC.SuppressFinalize(this);
         }
      }
   }
}
