/*
 * Declares a hidden dual COM interface that extends TSGraphObject and adds no members.
 */
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [ComImport]
    [Guid("5E8E43E9-E0F9-431C-86D3-F6F5117D1A91")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSDConnector : TSGraphObject
    {
    }
}
