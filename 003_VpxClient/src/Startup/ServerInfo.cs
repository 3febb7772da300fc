using System.Text.RegularExpressions;

namespace VpxClient.Startup
{
   public struct ServerInfo
   {
      public string Protocol;
      public string Host;
      public int? Port;

      private static readonly Regex _hostRegex =
         new Regex("((?<proto>http|https):(//)?)?(?<host>[^:]+)(:(?<port>[0-9]+))?",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled);

      public ServerInfo(string serverName)
      {
         Host = null;
         Protocol = null;
         Port = null;

         // The pattern is not anchored and every part but the host is optional, so most non-empty
         // strings match somewhere.
         Match match = _hostRegex.Match(serverName);
         if (match.Success)
         {
            Host = match.Groups["host"].Value;

            Group grp = match.Groups["proto"];
            if (grp.Success)
            {
               Protocol = grp.Value;
            }

            grp = match.Groups["port"];
            int tmpPort;
            if (grp.Success && int.TryParse(grp.Value, out tmpPort))
            {
               Port = tmpPort;
            }
         }

         if (string.IsNullOrEmpty(Host))
         {
            Host = "localhost";
         }
      }
   }
}
