/*
 * Repeatedly retrieves the properties described by one filter spec and passes the result to the
 * subscribed handlers. A Windows Forms timer drives the cycle. Each poll switches the timer off
 * and issues an asynchronous RetrieveContents, and the completion callback re-arms the timer. The
 * timer therefore cannot fire while a retrieval is pending, and the next tick comes one interval
 * after the reply. Enabled starts and stops the cycle, a minimum-interval check drops polls that
 * come too soon after the last successful one, and Destroy tears everything down.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common;

namespace VpxClient.Common
{
   public class PropertyPoller
   {
      public delegate void UpdateHandler(Vmomi.Core.PropertyCollector.ObjectContentArray ocArr);
      public event UpdateHandler OnPoll;

      private Timer               mTimer;
      private Vmomi.Core.PropertyCollector.FilterSpecArray mFilterSpecArray;
      private MethodInvocation    mOutstandingRetrieval;
      private DateTime            mLastTick;
      private TimeSpan            mMinAllowedInterval;
      private bool                mEnabled;

      private enum PollingReason
      {
         TimerFired,
         PollerStartup
      }

      /// <summary>
      /// Requires Globals.Vmomi.Service to be set, because the Log property used for the trace
      /// below reads it. interval is the timer's Interval in milliseconds.
      /// </summary>
      public PropertyPoller(int interval,
                            Vmomi.Core.PropertyCollector.FilterSpec filterSpec,
                            UpdateHandler handler, bool pollOnEnable)
      {
         VpxDebug.Assert(handler != null, "You must specify a handler");

         // for debugging:
         Log.Trace(string.Format("Created a PropertyPoller for {0}; total poller count: {1}", handler.Target.GetType().Name, ++NumOfPollers),
             VirtualInfrastructure.Utils.Log.TraceType.DEBUG);

         mFilterSpecArray = new Vmomi.Core.PropertyCollector.FilterSpecArray();
         mFilterSpecArray.Append(filterSpec);

         InitTimer(interval);
         OnPoll += handler;

         // Allows one second of slack: interval 20000 gives 19000 ms, and any interval up to 1000
         // gives 0, which turns the check off.
         int minAllowedIntervalInMS = Math.Max(0, interval - 1000);
         mMinAllowedInterval = new TimeSpan(0, 0, 0, 0, minAllowedIntervalInMS);

         // With pollOnEnable true, mLastTick stays at DateTime.MinValue and the first Enabled =
         // true polls at once. Otherwise, enabling within the minimum interval after construction
         // leaves the first poll to the timer.
         if (!pollOnEnable)
         {
            mLastTick = DateTime.Now;
         }
      }

      /// <summary>
      /// Debug count shared by all pollers: each constructor raises it and Destroy lowers it.
      /// </summary>
      private static int NumOfPollers = 0;

      public bool Enabled
      {
         get { return mEnabled; }
         set
         {
            if (mEnabled == value)
            {
               return;
            }
            mEnabled = value;
            // Armed before the first poll, which pauses the timer again while its retrieval is
            // outstanding.
            mTimer.Enabled = value;
            if (value)
            {
               DoTick(PollingReason.PollerStartup);
            }
            else if (null != mOutstandingRetrieval)
            {
               // Turns off return notification on the pending call and forgets it, so a later
               // enable starts with no retrieval on record.
               mOutstandingRetrieval.ReturnNotificationEnabled = false;
               mOutstandingRetrieval = null;
            }
         }
      }

      private Logger Log
      {
         get { return Globals.Vmomi.Service.Log; }
      }

      private void InitTimer(int interval)
      {
         mTimer = new Timer();
         mTimer.Interval = interval;
         mTimer.Tick += mTimer_Tick;
      }

      private void RetrieveProperties()
      {
         // Stops the timer so no tick can start a second retrieval while this one is pending.
         mTimer.Enabled = false;
         mOutstandingRetrieval = Globals.Vmomi.ServiceContent.PropertyCollector.RetrieveContents(
             mFilterSpecArray, OnRetrieveContentComplete);
      }

      private void OnRetrieveContentComplete(MethodInvocation mi)
      {
         mOutstandingRetrieval = null;

         // On error the handlers are not called and mLastTick is not updated, so the next tick is
         // not throttled.
         if (null != mi.Error)
         {
            Log.Trace(mi.Error);
            mTimer.Enabled = mEnabled;
            return;
         }

         Vmomi.Core.PropertyCollector.ObjectContentArray ocArr = (Vmomi.Core.PropertyCollector.ObjectContentArray) mi.ReturnValue;

         if (OnPoll != null)
         {
            // A throwing handler is logged and the timer is still re-armed. Handlers later in the
            // multicast chain are skipped for this poll.
            try
            {
               OnPoll(ocArr);
            }
            catch (Exception ex)
            {
               Log.Trace(ex);
            }
         }

         mLastTick = DateTime.Now;
         // Re-arms only while still enabled, so a disable made inside a handler holds.
         mTimer.Enabled = mEnabled;
      }

      private void mTimer_Tick(object sender, EventArgs e)
      {
         DoTick(PollingReason.TimerFired);
      }

      private void DoTick(PollingReason reason)
      {
         DateTime now = DateTime.Now;

         // Mostly catches a quick disable and re-enable. With interval 5000 (minimum 4000),
         // re-enabling 2 s after the last reply skips this poll and leaves it to the timer.
         if ((now - mLastTick) < mMinAllowedInterval)
         {
            Log.Trace("polling requested sooner than the interval; reason: " +
                ((reason == PollingReason.TimerFired) ? "timer tick" : "poller restart") +
                ((null != this.OnPoll) ? "; target is " + this.OnPoll.Target.GetType().Name : ""),
                VirtualInfrastructure.Utils.Log.TraceType.POLLING);
            return;
         }

         if (null != OnPoll)
         {
            RetrieveProperties();
         }
         else
         {
            // With no subscribers left, the timer stops while Enabled still reads true.
            mTimer.Stop();
         }
      }

      /// <summary>
      /// Disables first, so any pending call's notification is turned off before the timer is
      /// disposed and the handlers are cleared.
      /// </summary>
      public void Destroy()
      {
         Enabled = false;
         mTimer.Dispose();
         OnPoll = null;

         --NumOfPollers;
      }
   }
}
