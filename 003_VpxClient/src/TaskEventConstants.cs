namespace VpxClient
{
   #region Task list

   /// <summary>
   /// The columns of the task list by the place they are added in, which does not change when
   /// the user reorders the columns.
   /// </summary>
   public enum StatusTaskChildViewConstants
   {
      NameColumnMapIndex = 0,
      TargetColumnMapIndex = 1,
      ProgressColumnMapIndex = 2,
      ReasonColumnMapIndex = 3,
   }

   /// <summary>The entries of the scheduled-task list's menu, by their place in it.</summary>
   public enum SelectSchedTaskMenuItems
   {
      NewTask = 0,
   }

   #endregion

   #region Event list

   /// <summary>The columns of the event list by the place they are added in.</summary>
   public enum EventDataColumn
   {
      Description = 0,
      Type = 1,
      Time = 2,
      Task = 3,
      Target = 4,
      User = 5,
   }

   /// <summary>The columns of the event list the event details read, by the place they are added in.</summary>
   public enum EVENT_COLUMNS
   {
      COLUMN_DESCRIPTION = EventDataColumn.Description,
      COLUMN_TYPE = EventDataColumn.Type,
      COLUMN_TIME = EventDataColumn.Time,
      COLUMN_TASK = EventDataColumn.Task,
      COLUMN_TARGET = EventDataColumn.Target,
      COLUMN_USER = EventDataColumn.User,
   }

   #endregion
}
