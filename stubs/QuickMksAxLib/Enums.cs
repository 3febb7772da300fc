// Stand-in for the type library of the virtual machine console control (namespace QuickMksAxLib):
// the kinds of message, grab and window state its events report. Written from the callers in the
// console view; named members only.

namespace QuickMksAxLib
{
   /// <summary>The kind of a message the console control raises.</summary>
   public enum MessageType
   {
      MessageType_Info = 0,
      MessageType_Hint = 1,
      MessageType_Warning = 2,
      MessageType_Fatal = 3,
   }

   /// <summary>Whether the console holds the keyboard and mouse.</summary>
   public enum GrabState
   {
      GrabState_Ungrabbed = 0,
      GrabState_Grabbed = 1,
   }

   /// <summary>How the console's window is shown.</summary>
   public enum WindowState
   {
      WindowState_Normal = 0,
      WindowState_FullScreen = 1,
   }
}
