// Stand-in for the outside client framework's web helper (VirtualInfrastructure.Utils.WebQuery):
// fetches a file the management server hands out over https, such as a log bundle. The server is
// the in-process stand-in, so the file comes from what it serves (by URL path); a file it doesn't
// serve is answered "not found". Written from the callers; called members only.
using System;
using System.IO;
using System.Net;

namespace VirtualInfrastructure.Utils
{
   public static partial class WebQuery
   {
      private static byte[] Fetch(string url)
      {
         byte[] data = VmomiSupport.StandInServer.GetDownload(new Uri(url).AbsolutePath);
         if (data == null)
         {
            throw new WebException(string.Format("The remote server returned an error: (404) Not Found: {0}", url),
                                   WebExceptionStatus.ProtocolError);
         }
         return data;
      }

      /// <summary>The bytes of the file at the URL.</summary>
      public static byte[] RequestBytes(string url, int timeoutSecs)
      {
         return Fetch(url);
      }

      /// <summary>Saves the file at the URL to the target path.</summary>
      public static void DownloadFile(string url, string targetPath, int connectTimeoutSecs, int readTimeoutSecs)
      {
         byte[] data = Fetch(url);
         File.WriteAllBytes(targetPath, data);
      }
   }
}
