namespace VpxClient
{
   using System;
   using System.Collections;
   using System.Drawing;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VpxClient.Common;
   using VpxClient.Common.Localization;

   /// <summary>
   /// Scheduled tasks view: the TaskList of the server's scheduled tasks (name, description, last
   /// run, next run), filling the view. New makes a scheduled task through the task selection and
   /// the scheduling wizard; the list's menu runs, edits and removes the selected tasks.
   /// </summary>
   public class TaskView : VpxClientCommon.ViewData
   {
      private TaskList mTaskList;
      private ColumnHeaderEx mColumnName;
      private ColumnHeaderEx mColumnDescription;
      private ColumnHeaderEx mColumnLastRun;
      private ColumnHeaderEx mColumnNextRun;

      public TaskView()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.mTaskList = new TaskList();
         this.mColumnName = new ColumnHeaderEx();
         this.mColumnDescription = new ColumnHeaderEx();
         this.mColumnLastRun = new ColumnHeaderEx();
         this.mColumnNextRun = new ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mTaskList
         // 
         this.mTaskList.BackColor = System.Drawing.Color.White;
         this.mTaskList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         // The four columns go into both Columns and ColumnsEx in the order TaskList fills them.
         this.mTaskList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                  this.mColumnName,
                                                                  this.mColumnDescription,
                                                                  this.mColumnLastRun,
                                                                  this.mColumnNextRun});
         this.mTaskList.ColumnsEx.Add(this.mColumnName);
         this.mTaskList.ColumnsEx.Add(this.mColumnDescription);
         this.mTaskList.ColumnsEx.Add(this.mColumnLastRun);
         this.mTaskList.ColumnsEx.Add(this.mColumnNextRun);
         this.mTaskList.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mTaskList.EnableContextMenu = true;
         this.mTaskList.EnableDelete = true;
         this.mTaskList.FullRowSelect = true;
         this.mTaskList.Name = "mTaskList";
         this.mTaskList.View = System.Windows.Forms.View.Details;
         // 
         // mColumnName
         // 
         this.mColumnName.CanSort = true;
         this.mColumnName.Text = Resource.GetString("vpxClient.TaskView.Name");
         this.mColumnName.WidthEx = 180;
         // 
         // mColumnDescription
         // 
         this.mColumnDescription.CanSort = true;
         this.mColumnDescription.Text = Resource.GetString("vpxClient.TaskView.Description");
         this.mColumnDescription.WidthEx = 240;
         // 
         // mColumnLastRun
         // 
         this.mColumnLastRun.CanSort = true;
         this.mColumnLastRun.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DateTime;
         this.mColumnLastRun.Text = Resource.GetString("vpxClient.TaskView.LastRun");
         this.mColumnLastRun.WidthEx = 140;
         // 
         // mColumnNextRun
         // 
         this.mColumnNextRun.CanSort = true;
         this.mColumnNextRun.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DateTime;
         this.mColumnNextRun.Text = Resource.GetString("vpxClient.TaskView.NextRun");
         this.mColumnNextRun.WidthEx = 140;
         // 
         // TaskView
         // 
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.mTaskList);
         this.DockPadding.All = 4;
         this.Name = "TaskView";
         this.ViewID = ViewID.ScheduledTasks;
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Sets up the filter of the list (name and description), then shows the scheduled tasks
      /// of the server's scheduled task manager.
      /// </summary>
      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);

         ColumnHeaderCollection defaultColumns = new ColumnHeaderCollection();
         defaultColumns.Add(mColumnName);
         defaultColumns.Add(mColumnDescription);
         mTaskList.DefaultFilterColumns = defaultColumns;
         mTaskList.DefaultShowFiltering = true;
         CreateFilterControl(mTaskList);

         if (VIService == null)
         {
            VIService = Globals.Vmomi.Service;
         }
         SetObject(Globals.Vmomi.ServiceContent.ScheduledTaskManager);
      }

      public TaskList TaskList
      {
         get { return mTaskList; }
      }

      /// <summary>Makes a new scheduled task; the list shows it once the server has it.</summary>
      public void DoNew()
      {
         Common.UiCommands.TaskScheduler.AddSchedule(FindForm());
      }

      public override void ViewActivated()
      {
         base.ViewActivated();

         mTaskList.Select();
      }

      public override Control Selectable(bool ignoreCount)
      {
         if (ignoreCount || mTaskList.Items.Count > 0)
         {
            return mTaskList;
         }
         return null;
      }

      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         if (ignoreFocus || mTaskList.Focused)
            return mTaskList.GetSelectedItemTaskInfo();

         return null;
      }
   }
}
