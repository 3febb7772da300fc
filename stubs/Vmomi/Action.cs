// Stand-in for the outside client framework's action types of the server API (namespace
// Vmomi.Action): what an alarm or a scheduled task does when it fires - call a method on an
// entity, send a mail or a trap, run a script, or start a task a plug-in made. Written from the
// callers (the alarm actions, the scheduling wizards and the scheduled-task helpers); called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Action
{
   public partial class Action : DataObject
   {
   }

   /// <summary>Calls the named method of the entity, with the arguments in order.</summary>
   public partial class MethodAction : Action
   {
      public MethodName Name { get; set; }
      public MethodActionArgumentArray Argument { get; set; }
   }

   public partial class MethodActionArgument : DataObject
   {
      public object Value { get; set; }
   }

   public partial class MethodActionArgumentArray : DataArray<MethodActionArgument>
   {
   }

   public partial class SendEmailAction : Action
   {
      public string ToList { get; set; }
      public string CcList { get; set; }
      public string Subject { get; set; }
      public string Body { get; set; }
   }

   public partial class SendSNMPAction : Action
   {
   }

   public partial class RunScriptAction : Action
   {
      public string Script { get; set; }
   }

   /// <summary>Starts a task of a type a plug-in registered.</summary>
   public partial class CreateTaskAction : Action
   {
      public string TaskTypeId { get; set; }
      public bool Cancelable { get; set; }
   }
}
