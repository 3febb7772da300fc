using System;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;
using VmomiSupport;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using static Vmomi.Core.PropertyCollector;

namespace VpxClientCommon
{
   /// <summary>
   /// Watches a server task until it completes, then tells the user of a failure and calls the
   /// caller back with the task's final info. The task's info is followed through a property
   /// filter of the updates manager.
   ///
   /// Watch returns at once and calls back when the task ends, unless the caller waits for it:
   /// Modal and ShowProgress wait (keeping the windows painted), and so does a watch without a
   /// handler, whose caller reads the task's info itself afterwards. FireAndForget never waits.
   /// </summary>
   public class TaskMonitor
   {
      /// <summary>Hears the final info of a watched task, whether it succeeded or failed.</summary>
      public delegate void TaskCompletionHandler(TaskInfo info);

      /// <summary>How a task is watched.</summary>
      [Flags]
      public enum Options
      {
         /// <summary>A failure is shown to the user; the handler is called when the task ends.</summary>
         Default = 0,
         /// <summary>A failure is not shown: the caller reports it.</summary>
         NoPublish = 0x1,
         /// <summary>The handler is called even when the task can't be followed to its end.</summary>
         ProcessAlways = 0x2,
         /// <summary>Watch never waits for the task.</summary>
         FireAndForget = 0x4,
         /// <summary>Watch returns only when the task has ended.</summary>
         Modal = 0x8,
         /// <summary>The wait cursor shows until the task has ended.</summary>
         SetWaitCursor = 0x10,
         /// <summary>The user is told when the task succeeded, too.</summary>
         ShowFinalTaskStatus = 0x20,
         /// <summary>Watch waits for the task with the wait cursor showing.</summary>
         ShowProgress = 0x40,
         /// <summary>
         /// The task shows in the list of recent tasks. Every task the server runs is there, so
         /// the monitor needs to do nothing more for it.
         /// </summary>
         ShowInTaskList = 0x80,
         /// <summary>
         /// The task's effects on the inventory are followed. The inventory follows every change
         /// the server makes, so the monitor needs to do nothing more for it.
         /// </summary>
         AutoWatchEnvironment = 0x100,
      }

      #region Watch

      public static void Watch(Task task, UpdatesManager updatesManager)
      {
         Watch(task, null, Options.Default, updatesManager);
      }

      public static void Watch(Task task, Options options, UpdatesManager updatesManager)
      {
         Watch(task, null, options, updatesManager);
      }

      public static void Watch(Task task, TaskCompletionHandler handler, UpdatesManager updatesManager)
      {
         Watch(task, handler, Options.Default, updatesManager);
      }

      public static void Watch(Task task, TaskCompletionHandler handler, Options options,
                               UpdatesManager updatesManager)
      {
         if (task == null)
         {
            return;
         }
         Watcher watcher = new Watcher(task, handler, options);
         bool wait = (options & Options.FireAndForget) == 0
                     && ((options & (Options.Modal | Options.ShowProgress)) != 0 || handler == null);
         if (wait || updatesManager == null)
         {
            watcher.Wait();
         }
         else
         {
            watcher.Follow(updatesManager);
         }
      }

      #endregion

      #region Watcher

      /// <summary>One watched task: follows its info until it ends, then completes once.</summary>
      private class Watcher
      {
         private Task mTask;
         private TaskCompletionHandler mHandler;
         private Options mOptions;
         private UpdatesManager mUpdatesManager;
         private Filter mFilter;
         private bool mDone;

         public Watcher(Task task, TaskCompletionHandler handler, Options options)
         {
            mTask = task;
            mHandler = handler;
            mOptions = options;
            if (Has(Options.SetWaitCursor))
            {
               Application.UseWaitCursor = true;
            }
         }

         private bool Has(Options option)
         {
            return (mOptions & option) != 0;
         }

         private static bool HasEnded(TaskInfo info)
         {
            return info != null
               && (info.State_ == TaskInfo.State.success || info.State_ == TaskInfo.State.error);
         }

         /// <summary>Waits here until the task has ended, keeping the windows painted.</summary>
         public void Wait()
         {
            bool progress = Has(Options.ShowProgress);
            Cursor previous = Cursor.Current;
            try
            {
               TaskInfo info = mTask.GetInfo();
               while (!HasEnded(info))
               {
                  if (progress)
                  {
                     Cursor.Current = Cursors.WaitCursor;
                  }
                  Application.DoEvents();
                  Thread.Sleep(20);
                  info = mTask.GetInfo();
               }
               Complete(info);
            }
            finally
            {
               if (progress)
               {
                  Cursor.Current = previous;
               }
            }
         }

         /// <summary>Follows the task's info through a filter and completes when it ends.</summary>
         public void Follow(UpdatesManager updatesManager)
         {
            mUpdatesManager = updatesManager;
            FilterSpec spec = new FilterSpec();
            ObjectSpec os = new ObjectSpec();
            os.Obj = mTask;
            spec.ObjectSet.Append(os);
            PropertySpec ps = new PropertySpec();
            ps.Type = typeof(Task);
            ps.PathSet.Append(MetaTypes.Vmomi.Task.PropertyPath.Info);
            spec.PropSet.Append(ps);
            try
            {
               mFilter = updatesManager.CreateFilter(spec, false, new UpdatesHandler(OnUpdates));
               if (mDone)
               {
                  // The task had ended before the filter was in place.
                  updatesManager.Remove(mFilter);
               }
            }
            catch (Exception e)
            {
               Log.Trace(e, "TaskMonitor");
               Stop(mTask.GetInfo());
            }
         }

         private void OnUpdates(FilterUpdateArray updates)
         {
            foreach (FilterUpdate fu in updates)
            {
               foreach (ObjectUpdate ou in fu.ObjectSet)
               {
                  if (ou.Kind_ == ObjectUpdate.Kind.leave)
                  {
                     // The task is gone from the server before it was seen to end.
                     Stop(mTask.GetInfo());
                     return;
                  }
                  foreach (Change change in ou.ChangeSet)
                  {
                     TaskInfo info = change.Val as TaskInfo;
                     if (HasEnded(info))
                     {
                        Complete(info);
                        return;
                     }
                  }
               }
            }
         }

         /// <summary>The watch ends without the task's end: only ProcessAlways calls back.</summary>
         private void Stop(TaskInfo info)
         {
            if (HasEnded(info))
            {
               Complete(info);
               return;
            }
            Finish();
            if (Has(Options.ProcessAlways) && mHandler != null && info != null)
            {
               mHandler(info);
            }
         }

         private void Finish()
         {
            mDone = true;
            if (mFilter != null && mUpdatesManager != null)
            {
               mUpdatesManager.Remove(mFilter);
            }
            if (Has(Options.SetWaitCursor))
            {
               Application.UseWaitCursor = false;
            }
         }

         private void Complete(TaskInfo info)
         {
            if (mDone)
            {
               return;
            }
            Finish();
            if (info.State_ == TaskInfo.State.error)
            {
               if (!Has(Options.NoPublish))
               {
                  if (info.Error != null)
                  {
                     Dialogs.ShowException(info.Error);
                  }
                  else
                  {
                     Dialogs.ShowError(string.Format(Resource.GetString("TaskMonitor.Failed"), TaskName(info)));
                  }
               }
            }
            else if (Has(Options.ShowFinalTaskStatus))
            {
               Dialogs.ShowInfo(string.Format(Resource.GetString("TaskMonitor.Completed"), TaskName(info)));
            }
            if (mHandler != null)
            {
               mHandler(info);
            }
         }

         private static string TaskName(TaskInfo info)
         {
            string name = info.Name != null ? info.Name.Name : info.DescriptionId;
            return string.IsNullOrEmpty(info.EntityName) ? name : name + " (" + info.EntityName + ")";
         }
      }

      #endregion
   }
}
