using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VpxClient.Tests
{
   /// <summary>
   /// The tests that make controls share one collection; its fixture turns message boxes and
   /// assert dialogs off, as the program's -m switch does, so that no test waits on a dialog.
   /// </summary>
   [CollectionDefinition("Controls")]
   public class ControlsCollection : ICollectionFixture<NoPopups>
   {
   }

   public class NoPopups
   {
      public NoPopups()
      {
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         VirtualInfrastructure.Utils.Diagnostics.SuppressAssert = true;
      }
   }
}
