/*
 * Exposes the texts of this assembly's string table as static properties, each of which looks up
 * the key spelled like its own name through Resource.GetString on every read.
 */
using VpxClientCommon.Localization;

namespace VpxClientCommon
{
   /// <summary>The texts of this assembly's string table, one property a key.</summary>
   internal class VpxClientCommonStrings
   {
      /// <summary>
      /// The key passed must match the table's key exactly, so renaming a property does not rename
      /// its key; the text follows the current UI culture when read, because nothing is cached
      /// here.
      /// </summary>
      public static string AsyncError
      {
         get { return Resource.GetString("AsyncError"); }
      }

      public static string Common_Inventory_DOS
      {
         get { return Resource.GetString("Common_Inventory_DOS"); }
      }

      public static string Common_Inventory_FreeBSD
      {
         get { return Resource.GetString("Common_Inventory_FreeBSD"); }
      }

      public static string Common_Inventory_GNULinux
      {
         get { return Resource.GetString("Common_Inventory_GNULinux"); }
      }

      public static string Common_Inventory_Linux24x
      {
         get { return Resource.GetString("Common_Inventory_Linux24x"); }
      }

      public static string Common_Inventory_Linux26
      {
         get { return Resource.GetString("Common_Inventory_Linux26"); }
      }

      public static string Common_Inventory_LongHorn
      {
         get { return Resource.GetString("Common_Inventory_LongHorn"); }
      }

      public static string Common_Inventory_MandrakeLinux
      {
         get { return Resource.GetString("Common_Inventory_MandrakeLinux"); }
      }

      public static string Common_Inventory_NovellNet4
      {
         get { return Resource.GetString("Common_Inventory_NovellNet4"); }
      }

      public static string Common_Inventory_NovellNet5
      {
         get { return Resource.GetString("Common_Inventory_NovellNet5"); }
      }

      public static string Common_Inventory_NovellNet6
      {
         get { return Resource.GetString("Common_Inventory_NovellNet6"); }
      }

      public static string Common_Inventory_OSExpermintal
      {
         get { return Resource.GetString("Common_Inventory_OSExpermintal"); }
      }

      public static string Common_Inventory_Other
      {
         get { return Resource.GetString("Common_Inventory_Other"); }
      }

      public static string Common_Inventory_OtherLinux
      {
         get { return Resource.GetString("Common_Inventory_OtherLinux"); }
      }

      public static string Common_Inventory_RedHat
      {
         get { return Resource.GetString("Common_Inventory_RedHat"); }
      }

      public static string Common_Inventory_RedHatEnterLin2
      {
         get { return Resource.GetString("Common_Inventory_RedHatEnterLin2"); }
      }

      public static string Common_Inventory_RedHatEnterLin3
      {
         get { return Resource.GetString("Common_Inventory_RedHatEnterLin3"); }
      }

      public static string Common_Inventory_SunSolarx86
      {
         get { return Resource.GetString("Common_Inventory_SunSolarx86"); }
      }

      public static string Common_Inventory_SuseLinux
      {
         get { return Resource.GetString("Common_Inventory_SuseLinux"); }
      }

      public static string Common_Inventory_SuseLinuxEnt
      {
         get { return Resource.GetString("Common_Inventory_SuseLinuxEnt"); }
      }

      public static string Common_Inventory_TurboLinux
      {
         get { return Resource.GetString("Common_Inventory_TurboLinux"); }
      }

      public static string Common_Inventory_WIN2000
      {
         get { return Resource.GetString("Common_Inventory_WIN2000"); }
      }

      public static string Common_Inventory_WIN2000AdvSer
      {
         get { return Resource.GetString("Common_Inventory_WIN2000AdvSer"); }
      }

      public static string Common_Inventory_WIN2000Pro
      {
         get { return Resource.GetString("Common_Inventory_WIN2000Pro"); }
      }

      public static string Common_Inventory_WIN2000Ser
      {
         get { return Resource.GetString("Common_Inventory_WIN2000Ser"); }
      }

      public static string Common_Inventory_WIN31
      {
         get { return Resource.GetString("Common_Inventory_WIN31"); }
      }

      public static string Common_Inventory_WIN95
      {
         get { return Resource.GetString("Common_Inventory_WIN95"); }
      }

      public static string Common_Inventory_WIN98
      {
         get { return Resource.GetString("Common_Inventory_WIN98"); }
      }

      public static string Common_Inventory_WINME
      {
         get { return Resource.GetString("Common_Inventory_WINME"); }
      }

      public static string Common_Inventory_WINNT
      {
         get { return Resource.GetString("Common_Inventory_WINNT"); }
      }

      public static string Common_Inventory_WINNT40
      {
         get { return Resource.GetString("Common_Inventory_WINNT40"); }
      }

      public static string Common_Inventory_WINXPHome
      {
         get { return Resource.GetString("Common_Inventory_WINXPHome"); }
      }

      public static string Common_Inventory_WINXPPro
      {
         get { return Resource.GetString("Common_Inventory_WINXPPro"); }
      }

      public static string Common_Inventory_Win2003Enter
      {
         get { return Resource.GetString("Common_Inventory_Win2003Enter"); }
      }

      public static string Common_Inventory_Win2003Std
      {
         get { return Resource.GetString("Common_Inventory_Win2003Std"); }
      }

      public static string Common_Inventory_Win2003Web
      {
         get { return Resource.GetString("Common_Inventory_Win2003Web"); }
      }

      /// <summary>
      /// Unlike Resource.GetStringDepricated, these properties do not wrap a missing key in XXX
      /// markers; they return whatever Resource.GetString gives.
      /// </summary>
      public static string Common_Util_GenericHelpMissingCHM
      {
         get { return Resource.GetString("Common_Util_GenericHelpMissingCHM"); }
      }

      public static string Common_Util_HelpFileMissingCaption
      {
         get { return Resource.GetString("Common_Util_HelpFileMissingCaption"); }
      }

      public static string Datastore_Readonly
      {
         get { return Resource.GetString("Datastore_Readonly"); }
      }

      public static string Error_VirtualMachine_PowerOnNotEnoughLicenses
      {
         get { return Resource.GetString("Error_VirtualMachine_PowerOnNotEnoughLicenses"); }
      }

      public static string Vmfs_Extent_Error
      {
         get { return Resource.GetString("Vmfs_Extent_Error"); }
      }

      public static string VpxClientCommon_Util_Error
      {
         get { return Resource.GetString("VpxClientCommon_Util_Error"); }
      }

      public static string vpxClient_DatastoreList_Inactive
      {
         get { return Resource.GetString("vpxClient_DatastoreList_Inactive"); }
      }

      public static string vpxClient_NameMustBeSpecified
      {
         get { return Resource.GetString("vpxClient_NameMustBeSpecified"); }
      }
   }
}
