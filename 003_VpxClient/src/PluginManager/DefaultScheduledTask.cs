/*
 * Builds a tree of scheduled-task entries for plugins. Each ScheduledTaskImpl owns a child list
 * filled by Add and a registration list filled by RegisterTaskIDs, and both are
 * ScheduledTaskListImpl instances. ScheduledTaskListImpl's own Add throws, so entries go in
 * through AddScheduledTask. NewTask raises ScheduledTaskSelected with a task string, and
 * InvokeTask hands off to the base class's one-time activation notice.
 */
using System;
using System.Collections.Generic;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   /// <summary>
   /// Re-implementation of ScheduledTask for local
   /// usage.
   /// </summary>
   internal class ScheduledTaskImpl : ExtensionInternalImpl, ScheduledTask
   {
      private String mName;
      private ScheduledTaskListImpl mScheduledTaskList;
      /// <summary>
      /// Stays null until the first RegisterTaskIDs call, so RegisteredTaskList returns null before
      /// then.
      /// </summary>
      private ScheduledTaskListImpl mRegisteredTaskList;
      private string mTaskTypeId;

      public string Name
      {
         get { return mName; }
         set { mName = value; }
      }

      public string TaskTypeId
      {
         get { return mTaskTypeId; }
         set { mTaskTypeId = value; }
      }

      public ScheduledTaskListImpl ScheduledTaskList
      {
         get { return mScheduledTaskList; }
      }

      public ScheduledTaskListImpl RegisteredTaskList
      {
         get { return mRegisteredTaskList; }
      }

      public ScheduledTaskImpl(String name)
      {
         mName = name;
         mScheduledTaskList = new ScheduledTaskListImpl();
      }

      public ScheduledTask Add(String name)
      {
         ScheduledTaskImpl scheduledTaskSubItem = new ScheduledTaskImpl(name);
         // add it to the current scheduled task
         this.mScheduledTaskList.AddScheduledTask(scheduledTaskSubItem);
         return scheduledTaskSubItem;
      }

      public ScheduledTask RegisterTaskIDs(String taskTypeId)
      {
         if (mRegisteredTaskList == null)
         {
            mRegisteredTaskList = new ScheduledTaskListImpl();
         }
         // Every registration entry gets the same fixed name and differs only by TaskTypeId;
         // repeated calls with one id add separate entries.
         ScheduledTaskImpl scheduledTaskSubItem = new ScheduledTaskImpl("RegisteredTask");
         scheduledTaskSubItem.TaskTypeId = taskTypeId;
         this.mRegisteredTaskList.AddScheduledTask(scheduledTaskSubItem);
         return scheduledTaskSubItem;
      }

      public event PluginEvent ScheduledTaskSelected;

      public void NewTask(string task)
      {
         // Without subscribers the call does nothing.
         if (ScheduledTaskSelected != null)
         {
            ScheduledTaskSelected(task);
         }
      }

      public void InvokeTask()
      {
         NotifyActivation();
      }
   }

   internal class ScheduledTaskListImpl : List<ScheduledTask>
   {
      #region IScheduledTaskList Members

      /// <summary>
      /// Has the same signature as List.Add, so calls made through this type throw;
      /// AddScheduledTask reaches the base list instead.
      /// </summary>
      public void Add(ScheduledTask val)
      {
         throw new Exception("This operation is not permitted");
      }

      public void AddScheduledTask(ScheduledTask val)
      {
         base.Add(val);
      }

      #endregion
   }
}
