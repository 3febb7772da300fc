/*
 * Defines the help file name and binary size units as 64-bit powers of two, so Gigabyte is 1L<<30,
 * or 1,073,741,824, and each unit is 1024 times the one below.
 */
using System;

namespace VpxClient.Common
{
   public class Constants
   {
	  public static string HELP_FILE_NAME = "vcenter_help.chm";
      public static Int64 Terabyte
      {
         get
         {
            return 1L<<40;
         }
      }
      public static Int64 Gigabyte
      {
         get
         {
            return 1L<<30;
         }
      }
      public static Int64 Megabyte
      {
         get
         {
            return 1L<<20;
         }
      }
      public static Int64 Kilobyte
      {
         get
         {
            return 1L<<10;
         }
      }
   }
}
