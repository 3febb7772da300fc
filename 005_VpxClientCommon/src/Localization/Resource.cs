using System.Drawing;
using System.Reflection;
using VirtualInfrastructure.Utils;

namespace VpxClientCommon.Localization
{
   /// <summary>
   /// The string table and images of this assembly. Internal, so that it does not clash with the
   /// program's own Resource class in files that import both namespaces.
   /// </summary>
   internal class Resource
   {
      private static StringResourceRepository sStringResources =
         new StringResourceRepository("VpxClientCommon.VpxClientCommonStrings", Assembly.GetExecutingAssembly());

      private static ImageResourceRepository sImageResources =
         new ImageResourceRepository("VpxClientCommon.images", Assembly.GetExecutingAssembly());

      public static string GetString(string name)
      {
         return sStringResources.GetString(name);
      }

      /// <summary>
      /// The old lookup: a key the table lacks comes back wrapped in XXX markers, which callers
      /// test for.
      /// </summary>
      public static string GetStringDepricated(string name)
      {
         string value = sStringResources.GetString(name);
         return value == name ? "XXX" + name + "XXX" : value;
      }

      public static Image GetImage(string name)
      {
         return sImageResources.GetImage(name);
      }
   }
}
