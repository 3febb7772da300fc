using System;
using System.Runtime.InteropServices;
using VpxClient.Common.Localization;

namespace VpxClient
{
   /// <summary>
   /// Declarations for the netapi32 calls used by NetEnum. Every buffer these calls return must be
   /// released with NetApiBufferFree.
   /// </summary>
   internal class Netapi32
   {
      //Obtains a server list from a network.
      [DllImport("netapi32.dll")]
      public static extern int NetServerEnum(
         [MarshalAs(UnmanagedType.LPWStr)] string servername,  // input, pointer to the name of the server, null for local machine
         int level,                                            // input
         out IntPtr bufptr,                                    // output
         int prefmaxlen,                                       // input, preferred maximum length
         ref int entriesread,                                  // output, actual number of elements enumerated
         ref int totalentries,                                 // output, the total number of entries
         SV_101_TYPES servertype,                              // input
         [MarshalAs(UnmanagedType.LPWStr)] string domain,      // input, only browse this domain
         int resume_handle                                     // input
         );

      //Retrieves information about the user accounts on a server.
      [DllImport("netapi32.dll")]
      public static extern int NetUserEnum(
         [MarshalAs(UnmanagedType.LPWStr)] string servername,
       int level,
       int filter,
       out IntPtr bufptr,
       int prefmaxlen,
       out int entriesread,
       out int totalentries,
       out int resume_handle
         );

      //Frees the memory that the NetApiBufferAllocate function allocates. Call NetApiBufferFree to
      //free the memory that other network management functions return.
      [DllImport("netapi32.dll")]
      public static extern int NetApiBufferFree(IntPtr buffer);

      /// <summary>
      /// Bit flags for the server type filter, which can be combined with OR. The backing type is
      /// uint so that 0x80000000 and SV_TYPE_ALL (every bit set) fit.
      /// </summary>
      public enum SV_101_TYPES : uint
      {
         SV_TYPE_WORKSTATION = 0x00000001,
         SV_TYPE_SERVER = 0x00000002,
         SV_TYPE_SQLSERVER = 0x00000004,
         SV_TYPE_DOMAIN_CTRL = 0x00000008,
         SV_TYPE_DOMAIN_BAKCTRL = 0x00000010,
         SV_TYPE_TIME_SOURCE = 0x00000020,
         SV_TYPE_AFP = 0x00000040,
         SV_TYPE_NOVELL = 0x00000080,
         SV_TYPE_DOMAIN_MEMBER = 0x00000100,
         SV_TYPE_PRINTQ_SERVER = 0x00000200,
         SV_TYPE_DIALIN_SERVER = 0x00000400,
         SV_TYPE_XENIX_SERVER = 0x00000800,
         SV_TYPE_SERVER_UNIX = SV_TYPE_XENIX_SERVER,
         SV_TYPE_NT = 0x00001000,
         SV_TYPE_WFW = 0x00002000,
         SV_TYPE_SERVER_MFPN = 0x00004000,
         SV_TYPE_SERVER_NT = 0x00008000,
         SV_TYPE_POTENTIAL_BROWSER = 0x00010000,
         SV_TYPE_BACKUP_BROWSER = 0x00020000,
         SV_TYPE_MASTER_BROWSER = 0x00040000,
         SV_TYPE_DOMAIN_MASTER = 0x00080000,
         SV_TYPE_SERVER_OSF = 0x00100000,
         SV_TYPE_SERVER_VMS = 0x00200000,
         SV_TYPE_WINDOWS = 0x00400000,
         SV_TYPE_DFS = 0x00800000,
         SV_TYPE_CLUSTER_NT = 0x01000000,
         SV_TYPE_TERMINALSERVER = 0x02000000,
         SV_TYPE_CLUSTER_VS_NT = 0x04000000,
         SV_TYPE_DCE = 0x10000000,
         SV_TYPE_ALTERNATE_XPORT = 0x20000000,
         SV_TYPE_LOCAL_LIST_ONLY = 0x40000000,
         SV_TYPE_DOMAIN_ENUM = 0x80000000,
         SV_TYPE_ALL = 0xFFFFFFFF
      }

      /// <summary>
      /// Status codes returned by the Net* calls, where zero means success. ERROR_MORE_DATA means
      /// the buffer holds only part of the entries.
      /// </summary>
      public enum NERR
      {
         NERR_Success = 0,
         ERROR_MORE_DATA = 234,
         ERROR_NO_BROWSER_SERVERS_FOUND = 6118,
         ERROR_INVALID_LEVEL = 124,
         ERROR_ACCESS_DENIED = 5,
         ERROR_INVALID_PARAMETER = 87,
         ERROR_NOT_ENOUGH_MEMORY = 8,
         ERROR_NETWORK_BUSY = 54,
         ERROR_BAD_NETPATH = 53,
         ERROR_NO_NETWORK = 1222,
         ERROR_INVALID_HANDLE_STATE = 1609,
         ERROR_EXTENDED_ERROR = 1208
      }

      /// <summary>
      /// Values that can appear in SERVER_INFO_101.sv101_platform_id.
      /// </summary>
      public enum PLATFORM_ID
      {
         PLATFORM_ID_DOS = 300,
         PLATFORM_ID_OS2 = 400,
         PLATFORM_ID_NT = 500,
         PLATFORM_ID_OSF = 600,
         PLATFORM_ID_VMS = 700
      }

      //Contains computer name information and information about the computer's
      //software environment and capabilities. This information includes the name of a server,
      //the platform the server is running on, and the type of server it is.
      [StructLayout(LayoutKind.Sequential)]
      public struct SERVER_INFO_101
      {
         /// <summary>
         /// Field order and types must match the native record. NetEnum steps through the returned
         /// array by Marshal.SizeOf of this struct, so any change shifts every later entry.
         /// </summary>
         [MarshalAs(UnmanagedType.U4)]
         public uint sv101_platform_id; //PLATFORM_ID
         /// <summary>
         /// This field is a pointer into the returned buffer. The marshaller copies it into a
         /// managed string, so the name remains usable after the buffer is freed.
         /// </summary>
         [MarshalAs(UnmanagedType.LPWStr)]
         public string sv101_name;
         [MarshalAs(UnmanagedType.U4)]
         public uint sv101_version_major;
         [MarshalAs(UnmanagedType.U4)]
         public uint sv101_version_minor;
         [MarshalAs(UnmanagedType.U4)]
         public uint sv101_type; //SV_101_TYPES enumeration value
         [MarshalAs(UnmanagedType.LPWStr)]
         public string sv101_comment;
      }

      //The USER_INFO_0 structure defines a username.
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      public struct USER_INFO_0
      {
         /// <summary>
         /// This is a single wide-string pointer, so each record is one pointer wide: 8 bytes in a
         /// 64-bit process and 4 bytes in a 32-bit one.
         /// </summary>
         public String Username;
      }
   }
}
