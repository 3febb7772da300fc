using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// A data object the editor offers to readData handlers.
    /// </summary>
    [ComImport]
    [Guid("886C393C-3F9B-4596-8D7B-7B4966D908E6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSData : TSObject
    {
    }
}
