using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Vmomi;
using VmomiSupport;

namespace VpxClientCommon.Util
{
   /// <summary>
   /// Helpers the client's views share: the page size of the task and event lists and the
   /// other client preferences stored with it, the constructor arguments of the views a
   /// property view opens in its tabs, inventory lookups, names as the server sends them, and
   /// privilege checks.
   /// </summary>
   public class Helper
   {
      #region Preferences

      /// <summary>The preference that holds the page size of the task and event lists.</summary>
      public static string TasksEventsPageSizeKey = "TasksEventsPageSize";

      /// <summary>The preference that says ("yes" or "no") whether lists retrieve the contents of their items.</summary>
      public static string RetrieveContentsKey = "RetrieveContents";

      /// <summary>The page size of the lists that collect over the whole inventory.</summary>
      public static int TasksEventsGlobalPageSize = 1000;

      /// <summary>The page size of the task and event lists while the user has chosen none.</summary>
      public static int TasksEventsDefaultPageSize = 100;

      /// <summary>The smallest page size the task and event lists take.</summary>
      public static int TasksEventsMinPageSize = 10;

      /// <summary>
      /// The page size the user chose for the task and event lists, kept between the smallest
      /// and the global page size; the default while none was chosen or the choice is no number.
      /// </summary>
      public static int GetTasksEventsPageSize()
      {
         int? size = RegKey.GetPreferencesIntProp(TasksEventsPageSizeKey);
         if (size == null)
         {
            return TasksEventsDefaultPageSize;
         }
         return Math.Max(TasksEventsMinPageSize, Math.Min(TasksEventsGlobalPageSize, size.Value));
      }

      /// <summary>The stored "yes" or "no"; an empty string while none was stored.</summary>
      public static string GetRetrieveContents()
      {
         string value = null;
         RegKey.GetPreferencesProp(RetrieveContentsKey, ref value);
         return value ?? string.Empty;
      }

      #endregion

      #region Views

      /// <summary>
      /// What a property view passes for a tab whose view is a multi view: the view's class and
      /// its constructor's three flags, taken from the bits of the style - 1 the view has a
      /// header label, 2 its buttons are tabs, 4 it shows the alarm counter.
      /// </summary>
      public static object[] InitMultiViewConstructorArgs(Type viewType, object style)
      {
         int flags = Convert.ToInt32(style, CultureInfo.InvariantCulture);
         return new object[] { viewType, (flags & 1) != 0, (flags & 2) != 0, (flags & 4) != 0 };
      }

      #endregion

      #region Inventory

      /// <summary>True when the node's object, or an object anywhere below it, is of the type.</summary>
      public static bool InventoryHasChildOfType(InventoryTreeNode node, Type type)
      {
         if (node.ManagedObject.GetType() == type)
         {
            return true;
         }
         foreach (InventoryTreeNode child in node.childNodes)
         {
            if (InventoryHasChildOfType(child, type))
            {
               return true;
            }
         }
         return false;
      }

      #endregion

      #region Names

      private static Regex sWebCode = new Regex("%([0-9A-Fa-f]{2})");

      /// <summary>
      /// A name as the user wrote it: the server sends the characters a name can't hold as
      /// "%" and two hex digits (a "/" comes as "%2f"), which are turned back here.
      /// </summary>
      public static string ReformatWebCode(string name)
      {
         if (string.IsNullOrEmpty(name))
         {
            return name;
         }
         return sWebCode.Replace(name, delegate(Match m)
         {
            return ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString();
         });
      }

      #endregion

      #region Privileges

      /// <summary>True when the user of the connection holds the privilege on the entity.</summary>
      public static bool CheckPrivilegeOnEntity(Service service, ManagedEntity entity, PrivilegeId privilege)
      {
         return service.PermissionsManager.IsPrivilegeGrantedOnEntity(entity, privilege);
      }

      #endregion
   }
}
