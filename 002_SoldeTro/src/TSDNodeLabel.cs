/*
 * Declares a hidden dual COM interface that extends TSLabel and adds no members.
 */
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [ComImport]
    [Guid("822AF83B-A4FA-46AD-A2B7-E88E32731BE5")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSDNodeLabel : TSLabel
    {
    }
}
