using System.Windows.Forms;

namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>
   /// The datastore paths the user copied in a datastore explorer, shared by the explorers that
   /// are given the same clipboard. A copy also puts the paths on the system clipboard as text,
   /// so they can be pasted into a path box.
   /// </summary>
   public class DatastoreBrowserClipboard
   {
      private string[] mPaths = new string[0];

      /// <summary>The paths last copied.</summary>
      public string[] Paths
      {
         get { return (string[])mPaths.Clone(); }
      }

      public bool IsEmpty
      {
         get { return mPaths.Length == 0; }
      }

      public void Copy(string[] paths)
      {
         mPaths = paths == null ? new string[0] : (string[])paths.Clone();
         if (mPaths.Length > 0)
         {
            Clipboard.SetText(string.Join("\r\n", mPaths));
         }
      }

      public void Clear()
      {
         mPaths = new string[0];
      }
   }
}
