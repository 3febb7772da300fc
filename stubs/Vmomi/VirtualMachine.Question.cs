// Stand-in for the outside client framework's virtual machine question of the server API
// (Vmomi.VirtualMachine.Answer, Vmomi.Vm.QuestionInfo's choices) and the property paths the
// machine's console view names through the machine's type (VirtualMachine.PropertyPath). A
// machine waits on a question the data file gives it until it is answered with one of the
// question's choices (StandInServer.VmOperations.cs). Written from the callers (the question view
// and form, the console view); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      /// <summary>The property paths of a virtual machine, as the metadata gives them.</summary>
      public static partial class PropertyPath
      {
         public static readonly VmomiSupport.VirtualMachine_RuntimePath Runtime =
            VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Runtime;
         public static readonly VmomiSupport.VirtualMachine_SummaryPath Summary =
            VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary;
      }

      /// <summary>Answers the question the machine waits on with the key of one of its choices.</summary>
      public void Answer(string questionId, string answerChoice)
      {
         Server.AnswerQuestion(this, questionId, answerChoice);
      }
   }
}

namespace Vmomi.Vm
{
   public partial class QuestionInfo
   {
      /// <summary>The answers the question takes, and the one offered first.</summary>
      public Vmomi.Option.ChoiceOption Choice { get; set; }
   }
}
