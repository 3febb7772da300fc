using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VpxClientCommon.Localization;

namespace VpxClientCommon.Util
{
   /// <summary>
   /// EvteTo HtmlHelp Utils class.
   /// </summary>
   public class VmHelp
   {
      /// <summary>
      /// The directory where standard html help files are located.
      /// </summary>
      public static string StandardHelpDirectory
      {
         set { sHelpFileDirectory = value; }
         get { return sHelpFileDirectory; }
      }

      /// <summary>
      /// Shows html help using .chm file.
      /// </summary>
      /// <param name="helpFileLocation">full path to .chm file.</param>
      /// <param name="contextID">identifier of the topic that you 
      /// want to display - either string or int(must have "IDH_" prefix).</param>
      /// <param name="parentWindow">A Control that represents the parent window. 
      /// If this parameter is NULL, it is not possible to launch an HTML Help 
      /// window and you cannot display a topic in it.</param>
      public static void ShowHelp(string helpFileLocation, object contextID, Control parentWindow) 
      {
         // Only int or string ids are accepted; a string is treated as no topic and opens the file
         // at its root.
         if (!(contextID is int) && !(contextID is string))
         {
            VpxDebug.Assert(false,
               "Help context id should be either integer or string");
            return;
         }

         int id = -1;

         VpxDebug.Assert(contextID is int,
            "ContextID as string is not implemented. Interpreting the argument as root of the file");

         if (contextID is int)
         {
            id = (int) contextID;
         }

         if (File.Exists(helpFileLocation))
         {
            // With no topic the .chm file is opened through the shell instead of HTML Help.
            if (id == -1)
            {
               Process.Start(helpFileLocation);
            }
            else
            {
               Help.ShowHelp(parentWindow, helpFileLocation, HelpNavigator.TopicId, id.ToString());
            }
         }
         else
         {
            string message = string.Format(VpxClientCommonStrings.Common_Util_GenericHelpMissingCHM, helpFileLocation);
            
            // Can't disable help popup messages here depending on our Dialogs class, because we 
            // are in a very low-level event handler.
            Dialogs.ShowWarning(message, VpxClientCommonStrings.Common_Util_HelpFileMissingCaption,
                                 MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
         }
      }

      /// <summary>
      /// Builds a path on the fly and shows the html help on the given path.
      /// </summary>
      /// <param name="directory">The directory to get the chm file.</param>
      /// <param name="helpFileName">The Help file name without extension.</param>
      /// <param name="contextID">identifier of the topic that you 
      /// want to display - either string or int(must have "IDH_" prefix).</param>
      /// <param name="parentWindow">A Control that represents the parent window. 
      /// If this parameter is NULL, it is not possible to launch an HTML Help 
      /// window and you cannot display a topic in it.</param>
      public static void ShowHelp(string directory, string helpFileName, 
         object contextID, Control parentWindow)
      {
         string helpFileLocation = I18N.FindLocalizedFilePath(helpFileName, directory);
         ShowHelp(helpFileLocation, contextID, parentWindow);
      }

      /// <summary>
      /// Builds a path based on standard help file directory and shows the 
      /// html help on the given path
      /// </summary>
      /// <param name="contextID">identifier of the topic that you 
      /// want to display - either string or int(must have "IDH_" prefix).</param>
      /// <param name="helpFileName">The Help file name without extension.</param>
      /// <param name="parentWindow">A Control that represents the parent window. 
      /// If this parameter is NULL, it is not possible to launch an HTML Help 
      /// window and you cannot display a topic in it.</param>
      public static void ShowHelp(object contextID, string helpFileName, Control parentWindow)
      {
         // The directory defaults to an empty string, so it must be set before this overload is
         // used.
         VpxDebug.Assert(sHelpFileDirectory.Length > 0, 
            "StandardHelpDirectory property not set");

         string path = I18N.FindLocalizedFilePath(helpFileName, sHelpFileDirectory);
         ShowHelp(path, contextID, parentWindow);
      }

      private static string sHelpFileDirectory = string.Empty;
   }
}
