/*
 * Pairs a task's Vmomi.TaskInfo with an event chain path as an ItemInfo; the path starts as an
 * empty string rather than null.
 */
using System;
using EvteTo.CustomControls;
using VirtualInfrastructure;

namespace VpxClient
{
   public class TaskItemInfo : ItemInfo
   {
      public TaskItemInfo()
      {
      }

      public string EventChainPath
      {
         get {return m_eventChainPath;}
         set {m_eventChainPath = value;}
      }

      public Vmomi.TaskInfo TaskInfo
      {
         get {return m_taskInfo;}
         set {m_taskInfo = value;}
      }

      private Vmomi.TaskInfo m_taskInfo;
      private string m_eventChainPath = String.Empty;
   }
}
