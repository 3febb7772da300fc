/*
 * Exports server events to a file on a worker thread and reports progress back to the thread that
 * started the export. SaveAsync builds a SaveEvents object on the calling thread, where it
 * captures that thread's SynchronizationContext, then runs Save on a new thread. Save reads all
 * its settings from the parameter dictionary, picks a file writer by format, writes the column
 * headers, builds an event filter and pages events from a collector into the file. Progress and
 * completion are posted through OnCallback, which drops them once the owning form is disposed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Specialized;
using Vmomi.Event;

using VirtualInfrastructure.Utils;
using VpxClientCommon;
using VpxClient.Common.Localization;
using VirtualInfrastructure;


namespace VpxClient.Common.Util
{
   public class Events
   {
      /// <summary>
      /// Used both as the ReadNext page size and as the percent value (100) sent with the final
      /// callback.
      /// </summary>
      public const int MAX_EVENTS = 100;

      public delegate bool ExportDialogCallback(bool done, int percent, Exception exc);
      public delegate void CancelSave();

      private class SaveEvents
      {
         private String mFileName;
         private String[] mTypeArray;
         private ListDictionary mEventsParams;
         private ExportDialogCallback mCallback;

         // Save the Synchronization context at this point (as we're on the UI thread)
         public SaveEvents(String fileName1, String[] typeArray1,
                           ListDictionary eventsParams1,
                           ExportDialogCallback callbk)
         {
            mFileName = fileName1;
            mTypeArray = typeArray1;
            mEventsParams = eventsParams1;
            mCallback = callbk;
            // The constructor must run on the UI thread, because every OnCallback posts to the
            // context captured here.
            _syncContext = SynchronizationContext.Current ;
         }

         private SynchronizationContext _syncContext = null ;
         
         public void Save()
         {
            // Save reads exactly these seven keys: user, numEvents, this, from, to, index and
            // sysUser.
            VpxDebug.Assert(mEventsParams.Keys.Count == 7);
            
            FormatedFile file = null;
            bool htmlXlsBold = false;

            String[] users = (String[])mEventsParams["user"];
            Int32 numEvents = (Int32)mEventsParams["numEvents"];
            Form thisForm = (Form)mEventsParams["this"];

            try
            {
               String from = (String)mEventsParams["from"];
               String to = (String)mEventsParams["to"];
               // The format key picks the writer; html, htm and xls get bold sequential headers,
               // and any unrecognised value falls back to plain text.
               switch ((String)mEventsParams["index"])
               {
                  case "html":
                  case "htm":
                     file = new HtmlFile(mFileName, 3, false, null);
                     htmlXlsBold = true;
                     break;

                  case "csv":
                     file = new CsvFile(mFileName, 3);
                     break;

                  case "xls":
                     file = new ExcelFile(mFileName , 3, false);
                     htmlXlsBold = true;
                     break;

                  case "xml":
                     ListDictionary columns = new ListDictionary();
                     columns.Add("rootName", "events");
                     columns.Add("tagName", "event");
                     columns.Add("from", from);
                     columns.Add("to", to);

                     file = new XmlFile(mFileName, 3, columns);
                     break;

                  default:
                     // default to text
                     file = new TextFile(mFileName, 3);
                     break;
               }
               VpxDebug.Assert(file != null);

               if (htmlXlsBold)
               {
                  file.AddSequentialHeader(Resource.GetString("Common.Util.Type"));
                  file.AddSequentialHeader(Resource.GetString("Common.Util.Time"));
                  file.AddSequentialHeader(Resource.GetString("Common.Util.Description"));
               }
               else
               {
                  // Widths 10 and 24 match the widths used for the type and time cells of each
                  // event row below.
                  file.Add(Resource.GetString("Common.Util.Type"), 10);
                  file.Add(Resource.GetString("Common.Util.Time"), 24);
                  file.Add(Resource.GetString("Common.Util.Description"));
               }

               //
               // create filtering spec
               //
               EventFilterSpec efs = new EventFilterSpec();

               efs.Time = new EventFilterSpec.ByTime();
               // from and to hold seconds; times 10^7 gives ticks counted from year 1, and adding
               // 1969 years moves that base to 1970. For example, "86400" gives 1970-01-02 00:00;
               // one second is then taken off the end time.
               DateTime begin = new DateTime((long)Math.Pow(10, 7) * Convert.ToInt64(from)).AddYears(1969);
               DateTime end = (new DateTime((long)Math.Pow(10, 7) * Convert.ToInt64(to)).AddYears(1969))
                  .Subtract(new TimeSpan(0, 0, 0, 1));
               begin = DateTimeOps.EnforceUnixEpoch(begin);
               end = DateTimeOps.EnforceUnixEpoch(end);

               efs.Time.BeginTime = begin;
               efs.Time.EndTime = end;

               efs.DisableFullMessage = false;

               efs.Category = mTypeArray;

               efs.UserName = new EventFilterSpec.ByUsername();
               efs.UserName.SystemUser = (Boolean)mEventsParams["sysUser"];
               // When no user list is given, UserList stays unset and only SystemUser filters by
               // user.
               if (users != null)
               {
                  efs.UserName.UserList = new StringArray();
                  for (int i = 0; i < users.Length; i++)
                  {
                     efs.UserName.UserList.Append(users[i]);
                  }
               }

               EventManager em = Globals.Vmomi.ServiceContent.EventManager;
               EventHistoryCollector ehc = em.CreateCollector(efs);

               // A numEvents of -1 means read everything in MAX_EVENTS pages; any other value
               // fetches just the latest page of that size.
               if (numEvents != -1)
               {
                  ehc.SetLatestPageSize(numEvents);
               }

               EventArray events = null;
               // In latest-page mode, the while condition ends the loop after one pass; in
               // read-all mode, the loop ends on the first empty page.
               do
               {
                  // Loop to get all events

                  // ReadNext or GetLatestPage
                  if (numEvents == -1)
                  {
                     events = ehc.ReadNext(MAX_EVENTS);
                  }
                  else
                  {
                     events = ehc.GetLatestPage();
                  }

                  // A closed form stops the reading, but control still reaches Remove and
                  // SaveFile, so the events read so far are written.
                  if (thisForm.IsDisposed)
                  {
                     break;
                  }

                  if(events.Count > 0)
                  {
                     // Progress is measured from the creation time of the last event in the page.
                     OnCallback(thisForm, false, CalcPercent(efs.Time, events[events.Count-1].CreatedTime), null);
                  }

                  // Each event writes three cells in header order: a missing category becomes an
                  // empty string and a missing message becomes a space, so the columns stay
                  // aligned.
                  foreach (Event ev in events)
                  {
                     Vmomi.Event.EventDescription.EventDetail detail = Globals.Vmomi.GetEventDescription(ev);
                     if (detail != null)
                     {
                        file.Add(detail.Category, 10);
                     }
                     else
                     {
                        file.Add(string.Empty, 10);
                     }
                     file.Add(ev.CreatedTime.ToString(), 24);

                     if (ev.FullFormattedMessage == null)
                     {
                        file.Add(" ");
                     }
                     else
                     {
                        file.Add(ev.FullFormattedMessage);
                     }
                  }
               }
               while (events.Count != 0 && numEvents == -1);

               // Removes the collector from the server once paging is finished.
               ehc.Remove();

               // The completion callback is posted before the file is written out.
               OnCallback(thisForm, true, MAX_EVENTS, null);
               file.SaveFile();
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace("Exception caught while exporting events", e);
               // A failure is reported as done with the exception attached, so the caller can end
               // its progress display.
               OnCallback(thisForm, true, MAX_EVENTS, e);
            }
         }

         public void OnCallback(Form form, bool done, int percent, Exception exc)
         {
            // The form is checked again inside the posted delegate because it can close between
            // posting and running on the UI thread.
            if (!form.IsDisposed)
            {
               _syncContext.Post( delegate {
                  if (!form.IsDisposed)
                     mCallback(done, percent, exc);
               }, null);
            }
         }


         /// <summary>
         /// Returns the share of the filter's time span reached by lastUpdate. For example, with a
         /// range of 00:00 to 10:00 and a last event at 02:30, x is 0.25 and the result is 25. Only
         /// lastUpdate is converted to UTC.
         /// </summary>
         private int CalcPercent(Vmomi.Event.EventFilterSpec.ByTime times, DateTime lastUpdate)
         {
            DateTime lU = lastUpdate.ToUniversalTime();
            DateTime start = (DateTime)times.BeginTime;
            DateTime finish = (DateTime)times.EndTime;
            
            double x = lU.Subtract(start).TotalSeconds / finish.Subtract(start).TotalSeconds;
            return (int)Math.Floor(100 * x);
         }   
      }

      public static void SaveAsync(String fileName, String[] typeArray,
                                   ListDictionary eventsParams,
                                   ExportDialogCallback callbk)
      {
         SaveEvents se = new SaveEvents(fileName, typeArray, eventsParams, callbk);

         // A new Thread is a foreground thread by default, so the process stays alive until the
         // export ends.
         System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(se.Save));
         t.Name = "Exporting Events Thread";
         t.Start();
      }
   }
}
