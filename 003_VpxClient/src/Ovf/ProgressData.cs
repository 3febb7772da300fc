/*
 * Holds progress state that one side updates and another polls: finished and cancelled flags,
 * percent, description and start time, each read and written under a lock on the instance. Cancel
 * only sets a flag, which has to be checked through Cancelled. TimeRemaining extrapolates from the
 * elapsed time and the percent.
 */
using System;

namespace VpxClient.Ovf 
{
   public class ProgressData
   {
      private bool mFinished;
      /// <summary>
      /// Expected to run from 0 to 100, and TimeRemaining divides by it.
      /// </summary>
      private float mPercent;
      private string mDescription;
      private bool mCancelled;
      /// <summary>
      /// Set at construction but also settable, so the estimate can be restarted from a later
      /// moment.
      /// </summary>
      private DateTime mStartTime;

      public ProgressData()
      {
         mFinished = false;
         mPercent = 0;
         mDescription = "";
         mCancelled = false;
         mStartTime = DateTime.Now;
      }

      public bool Finished
      {
         get
         {
            lock (this)
            {
               return mFinished;
            }
         }
         set
         {
            lock (this)
            {
               mFinished = value;
            }
         }
      }

      public float Percent
      {
         get
         {
            lock (this)
            {
               return mPercent;
            }
         }
         set
         {
            lock (this)
            {
               mPercent = value;
            }
         }
      }

      public string Description
      {
         get
         {
            lock (this)
            {
               return mDescription;
            }
         }
         set
         {
            lock (this)
            {
               mDescription = value;
            }
         }
      }

      public void Cancel()
      {
         lock (this)
         {
            mCancelled = true;
         }
      }

      public bool Cancelled
      {
         get
         {
            lock (this)
            {
               return mCancelled;
            }
         }
      }

      public DateTime StartTime
      {
         get
         {
            lock (this)
            {
               return mStartTime;
            }
         }
         set
         {
            lock (this)
            {
               mStartTime = value;
            }
         }
      }

      public TimeSpan TimeRemaining
      {
         get
         {
            lock (this)
            {
               // Below 3 percent it returns TimeSpan.MinValue as a marker for no estimate yet,
               // which also avoids dividing by zero.
               if (this.Percent < 3)
               {
                  return TimeSpan.MinValue;
               }

               DateTime now = DateTime.Now;
               TimeSpan elapsed = now - this.StartTime;
               // Assumes a constant rate: 60 s elapsed at 20 percent gives 60 / 20 × 80 = 240 s,
               // and the int cast drops fractions of a second. Reading Percent and StartTime here
               // takes the lock again, which Monitor allows on the same thread.
               TimeSpan remaining = TimeSpan.FromSeconds((int)(elapsed.TotalSeconds / this.Percent * (100.0f - this.Percent)));
               return remaining;
            }
         }
      }
   }
}
