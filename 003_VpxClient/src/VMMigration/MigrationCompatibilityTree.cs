using System.Windows.Forms;
using System.Drawing.Design;
using VpxClient.Common;
using Vmomi;

namespace VpxClient.VMMigration
{
   /// <summary>
   ///  Subclass of Treeview.  This class simply provides a subclass to handle display of properties for the migration wizard
   /// </summary>
   /// <remarks>
   ///  This class simply provides a subclass to handle display of properties for the migration wizard.
   ///  It is a subclass of the treeview control.
   /// </remarks>
   public class MigrationCompatibilityTree : TreeView
   {

   }//end class
}//end namespace
