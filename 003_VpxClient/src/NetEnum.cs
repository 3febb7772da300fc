/*
 * Reads two netapi32 enumerations, one of domain controllers and one of user accounts on a server,
 * and turns each returned unmanaged buffer into a string array. Each method calls the native
 * function, walks the buffer as a packed array of fixed-size records, marshals each record and
 * copies out its name, then releases the buffer with NetApiBufferFree. Any exception is shown to
 * the user in a dialog with localized text instead of being rethrown.
 */
using System;
using System.Text;
using VpxClientCommon.Util;
using System.Runtime.InteropServices;
using VpxClient.Common.Localization;

namespace VpxClient
{
   public class NetEnum
   {
      //Obtains a server list from a network.
      public static string[] NetServerEnum()
      {
         // Stays null unless the native call reports success, so callers get null rather than an
         // empty array on failure.
         string[] servers = null;

         try
         {
            IntPtr pBuff = new IntPtr();
            int entriesRead = 0;
            int totalEntries = 0;

            //Gets the server list
            if (Netapi32.NetServerEnum(
               null, //Local computer
               101,
               out pBuff,
               -1, //No limit on memory usage
               ref entriesRead,
               ref totalEntries,
               Netapi32.SV_101_TYPES.SV_TYPE_DOMAIN_CTRL, //Get domain controllers only
               null, //Current domain
               0) == (int)Netapi32.NERR.NERR_Success)
            {
               // The buffer holds entriesRead SERVER_INFO_101 records back to back, and addr walks
               // it as a 64-bit integer so the address arithmetic fits in both 32- and 64-bit
               // processes.
               long addr = pBuff.ToInt64();
               Netapi32.SERVER_INFO_101 info;
               servers = new string[entriesRead];

               //For each entry found, put info in array
               for (int i = 0; i < entriesRead; i++)
               {
                  info = (Netapi32.SERVER_INFO_101)(Marshal.PtrToStructure(new IntPtr(addr), typeof(Netapi32.SERVER_INFO_101)));
                  servers[i] = info.sv101_name;
                  // If one record marshals to N bytes, entry i starts at pBuff + i*N.
                  // PtrToStructure builds managed strings for the LPWStr fields, so the names in
                  // servers do not depend on the buffer freed below.
                  addr += Marshal.SizeOf(info);
               }
            }

            Netapi32.NetApiBufferFree(pBuff);
         }
         catch (Exception)
         {
            // Failures in the native calls or in marshaling end here, and the method returns
            // whatever servers held at that point.
            Dialogs.ShowError(Resource.GetString("vpxClient.NetEnum.ErrorGettingServers"),
                              Resource.GetString("Common.Util.Error"));
         }

         return servers;
      }

      // Get user names from our server.
      public static string[] NetUserEnum(string servername)
      {
         int entrycnt, totalcnt, hresume;
         IntPtr bufptr;
         string[] usernames = null;

         try
         {
            // Level 0 matches the USER_INFO_0 layout read below, and -1 sets no size limit, as in
            // NetServerEnum.
            Netapi32.NetUserEnum(servername, 0, 2, out bufptr, -1, out entrycnt, out totalcnt, out hresume);

            if (entrycnt > 0)
            {
               Netapi32.USER_INFO_0 ui;
               IntPtr iter = bufptr;
               usernames = new string[entrycnt];
               for (int x = 0; x < entrycnt; x++)
               {
                  ui = (Netapi32.USER_INFO_0)Marshal.PtrToStructure(iter, typeof(Netapi32.USER_INFO_0));
                  usernames[x] = ui.Username;
                  // Moves the pointer forward by one marshaled USER_INFO_0, as NetServerEnum does
                  // with addr.
                  iter = (IntPtr)(iter.ToInt64() + Marshal.SizeOf(typeof(Netapi32.USER_INFO_0)));
               }
               //Free the allocated memory.
               Netapi32.NetApiBufferFree(bufptr);
            }
         }
         catch (Exception)
         {
            Dialogs.ShowError(Resource.GetString("vpxClient.NetEnum.ErrorGettingUsers"),
                              Resource.GetString("Common.Util.Error"));
         }

         // Null when no entries were reported or when the call threw before the array was created.
         return usernames;
      }
   }
}
