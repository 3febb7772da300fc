using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The editor's clipboard control, given to the paste tool and the paste and copy commands.
    /// </summary>
    [ComImport]
    [Guid("105C7A71-8A43-4351-9C56-BAECAC2D163A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSCutCopyPasteControl : TSObject
    {
    }
}
