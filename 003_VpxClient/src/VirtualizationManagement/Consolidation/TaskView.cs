/*
 * Shows a task status view limited to one task description id, and binds it to the service and the
 * root folder from the service content the first time it becomes active.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;

using VirtualInfrastructure;

using VmomiSupport;
using VpxClientCommon;

namespace VpxClient.VirtualizationManagement.Consolidation {
   class TaskView : StatusTaskView {

      public TaskView()
      {
         List<String> filter = new List<string>();
         filter.Add("com.vmware.converter.Import");
         StatusTaskList.TaskDescriptionIdFilter = filter;
      }

      public override void OnFirstActive()
      {
         // Both are set before the base call so they are already in place when it runs.
         VIService = (VmomiSupport.Service)VpxClient.Common.Globals.Vmomi.Service;
         SetObject(VpxClient.Common.Globals.Vmomi.ServiceContent.RootFolder);
         base.OnFirstActive();
      }
   }
}
