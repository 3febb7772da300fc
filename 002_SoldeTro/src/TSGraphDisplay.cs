using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The display an editor draws its graph into. It is handed to the dialogs, the inspector and
    /// the overview window, and to the objects' mouse handlers.
    /// </summary>
    [ComImport]
    [Guid("7DA5A42B-38D9-4DC3-A3E2-5D195BD6A5CD")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSGraphDisplay
    {
    }
}
