using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Reflection;
using VirtualInfrastructure.Utils;

namespace VpxClient.Common.Localization
{
    public class Resource
    {
        private static StringResourceRepository sStringResources =
            new StringResourceRepository("VpxClient.vpxClientStrings",
                                          Assembly.GetExecutingAssembly());

        private static ResourceManager sInternalResources = new
            ResourceManager("VpxClient.vpxClientInternalStrings",
                            Assembly.GetExecutingAssembly());

        private static CultureInfo s_ci_en = CultureInfo.CreateSpecificCulture("en");

        public static string GetString(string name)
        {
            return sStringResources.GetString(name);
        }

        public static string GetInternalString(string name)
        {
            // Always looks up the en culture, whatever the thread's UI culture is.
            return sInternalResources.GetString(name, s_ci_en);
        }

        private static ImageResourceRepository sImageResources = new
            ImageResourceRepository("VpxClient.images",
                                     Assembly.GetExecutingAssembly());

        public static Image GetImage(string name)
        {
            return sImageResources.GetImage(name);
        }

        public static Icon GetIcon(string name)
        {
            return sImageResources.GetIcon(name);
        }

        /// <summary>
        /// Replaces all three static repositories with new instances for the same base names, so
        /// every later lookup goes through the new objects.
        /// </summary>
        public static void ClearAllResources()
        {
            sImageResources = new ImageResourceRepository("VpxClient.images",
                Assembly.GetExecutingAssembly());

            sInternalResources = new ResourceManager("VpxClient.vpxClientInternalStrings",
                Assembly.GetExecutingAssembly());

            sStringResources = new StringResourceRepository("VpxClient.vpxClientStrings",
                Assembly.GetExecutingAssembly());
        }

        public static string GetEmbeddedHtmlResourceUrl(string htmlFile)
        {
            int dotIndex = htmlFile.LastIndexOf('.');
            string extension = htmlFile.Substring(dotIndex + 1);
            if (extension.Equals("html", StringComparison.OrdinalIgnoreCase))
            {
                return "res://VpxClientHtmlResources.dll/" + htmlFile;
            }
            else
            {
                return "res://VpxClientHtmlResources.dll/" + extension + "/" + htmlFile;
            }
        }
    }
}
