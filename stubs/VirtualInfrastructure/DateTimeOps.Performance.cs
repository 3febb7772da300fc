// Stand-in for the outside client framework's time helpers (VirtualInfrastructure.Utils.DateTimeOps):
// reading a time the server wrote as text, such as the sample times of the performance
// statistics in their comma separated form. Written from the callers; called members only.
using System;
using System.Xml;

namespace VirtualInfrastructure.Utils
{
   public static partial class DateTimeOps
   {
      /// <summary>The local time of a server time written as an XML date and time.</summary>
      public static DateTime FromString(string value)
      {
         return XmlConvert.ToDateTime(value.Trim(), XmlDateTimeSerializationMode.Local);
      }
   }
}
