/*
 * Checks whether a host string, optionally followed by a colon and a port, is usable as a server
 * address. IsValidConnect resolves the host part through DNS, so it blocks on a network lookup.
 * IsValidNoConnect and IsValidDomainNameNoConnect only test the text against an IP parse and two
 * regular expressions. Both full checks split on colons, treat any exception as invalid, and share
 * PortValid for the port.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;

namespace VpxClient.Common.Util
{
	public class HostNameValidater
	{
		private String mHostname = "";
		public HostNameValidater()
		{
		}

		public HostNameValidater(string dns)
		{
			mHostname = dns;
		}

      /// <summary>
      /// With exactly one colon the text is host and port. Otherwise the whole string is tried
      /// first, and only if that fails is the text before the last colon tried, with the last
      /// colon-separated piece as the port. So "a:b:902" checks "a:b" and port 902.
      /// </summary>
      public bool IsValidConnect()
      {
         bool ret = false;
         try
         {
            string[] strArray = mHostname.Split(':');
            if (strArray.Length == 2)
            {
               ret = IsValidNameConnect(strArray[0]) && PortValid(strArray[1]);
            }
            else
            {
               ret = IsValidNameConnect(mHostname);
               if (!ret)
               {
                  int pos = mHostname.LastIndexOf(':');
                  if (pos != -1)
                  {
                     string ipAddr = mHostname.Substring(0, pos);
                     ret = IsValidNameConnect(ipAddr) && PortValid(strArray[strArray.Length - 1]);
                  }

               }
            }
         }
         catch (Exception)
         {
            ret = false;
         }
         return ret;
      }

      // check the DNS name only, does not check the port
      public bool IsValidDomainNameNoConnect()
      {
         return IsSimpleName(mHostname) || IsDNSName(mHostname);

      }

      private bool IsSimpleNameNoConnect(string name)
      {
         return IsSimpleName(name);
      }

      public bool IsValidNoConnect()
      {
         bool ret = false;
         try
         {
            string[] strArray = mHostname.Split(':');
            if (strArray.Length == 2)
            {
               ret = IPValid(strArray[0]) && PortValid(strArray[1]);
            }
            else
            {
               ret = IPValid(mHostname);
               if (!ret)
               {
                  int pos = mHostname.LastIndexOf(':');
                  if (pos != -1)
                  {
                     string ipAddr = mHostname.Substring(0, pos);
                     ret = IPValid(ipAddr) && PortValid(strArray[strArray.Length - 1]);
                  }
               }
            }
         }
         catch (System.Exception)
         {
            ret = false;
         }
			return ret;
		}

		/// <summary>
		/// Succeeds when Dns.GetHostEntry resolves the name; any lookup failure reads as invalid.
		/// </summary>
		private bool IsValidNameConnect(string name)
		{
          try
          {
             IPHostEntry serverInfo = Dns.GetHostEntry(name);
             System.Diagnostics.Trace.WriteLine(serverInfo.HostName);
          }
          catch (Exception)
          {
             return false;
          }
          return true;

		}

		private bool IPValid(string name)
		{
			return IsIPAddress(name) || IsSimpleName(name) || IsDNSName(name);
		}

		private bool IsDNSName(string name)
		{
			// Needs dot-terminated labels that start with a letter or digit, ending in one of the
			// listed top-level domains, which match in lowercase only. "esx01.example.com" passes,
			// while "esx01.local" does not.
			return Regex.IsMatch(name, @"^([a-zA-Z0-9](([-a-zA-Z0-9])*)\.)+((a[cdefgilmnoqrstuwxz]|aero|arpa)|(b[abdefghijmnorstvwyz]|biz)|(c[acdfghiklmnorsuvxyz]|cat|com|coop)|d[ejkmoz]|(e[ceghrstu]|edu)|f[ijkmor]|(g[abdefghilmnpqrstuwy]|gov)|h[kmnrtu]|(i[delmnoqrst]|info|int)|(j[emop]|jobs)|k[eghimnprwyz]|l[abcikrstuvy]|(m[acdghklmnopqrstuvwxyz]|mil|mobi|museum)|(n[acefgilopruz]|name|net)|(om|org)|(p[aefghklmnrstwy]|pro)|qa|r[eouw]|s[abcdeghijklmnortvyz]|(t[cdfghjklmnoprtvwz]|travel)|u[agkmsyz]|v[aceginu]|w[fs]|y[etu]|z[amw])$");
		}

		private bool IsSimpleName(string name)
		{
			// Matches only names of three or more characters that start and end with a letter or
			// digit, with letters, digits, underscores or hyphens between.
			return Regex.IsMatch(name, @"^[a-zA-Z0-9]([\w-]+)[a-zA-Z0-9]$");

		}

		private bool IsIPAddress(string ipAddress)
		{
			try
			{
            System.Diagnostics.Trace.WriteLine("\r\nSupportsIPv4: " + Socket.SupportsIPv4);
				System.Diagnostics.Trace.WriteLine("SupportsIPv6: " + Socket.OSSupportsIPv6);
				// check whether the provided address can be parsed into an IPAddress object.
				IPAddress addr = null;
				addr = IPAddress.Parse(ipAddress);
			}
			catch (ArgumentNullException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (Exception )
			{
				return false;
			}
			return true;
		}

		private bool PortValid(string portStr)
		{
			try
			{
				// A null string converts to 0, and IPEndPoint rejects ports outside 0 to 65535. A
				// number too large for an int throws OverflowException, which reaches the caller's
				// catch-all and yields false.
				int port = System.Convert.ToInt32(portStr);
				IPEndPoint ep = new IPEndPoint(0, port);
			}
			catch (FormatException)
			{
				return false;
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
			return true;
		}
	}
}
