namespace VpxClient
{
   using System;

   using EvteTo.CustomControls;
   using VpxClient.Common.Localization;

   /// <summary>
   /// The Tasks &amp; Events tab of a property page: the history of the tasks run on the page's
   /// object and the objects below it (a StatusTaskView with its task details), and the events
   /// of the object (an EventView with its event details), one shown at a time with a button to
   /// switch between them. The tasks show first.
   /// </summary>
   public class TasksEventsView : MultiView
   {
      #region Constructor

      /// <summary>The arguments are the three flags of Helper.InitMultiViewConstructorArgs.</summary>
      public TasksEventsView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter)
         : base(hasHeaderLabel, tabStyleButtons, hasAlarmCounter)
      {
         AddSubView(Resource.GetString("vpxClient.TasksEventsView.Tasks"), ViewID.Tasks,
                    typeof(StatusTaskView), ViewID.TaskView);
         AddSubView(Resource.GetString("vpxClient.TasksEventsView.Events"), ViewID.Events,
                    typeof(EventView), ViewID.EVENTS, ViewID.EventView, ViewID.EventsView);
      }

      #endregion
   }
}
