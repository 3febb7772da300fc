// Stand-in for the outside client framework's type helpers (VirtualInfrastructure.Utils.TypeOps):
// the name the server gives an enum value. The stand-in's enums are named as the server names
// them, with a trailing "_" where the name is a keyword. Written from the callers; called members
// only.
using System;

namespace VirtualInfrastructure.Utils
{
   public static partial class TypeOps
   {
      /// <summary>The server's name of the enum value.</summary>
      public static string ServerGivenEnumName(Enum value)
      {
         return value.ToString().TrimEnd('_');
      }
   }
}
