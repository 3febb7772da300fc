using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Receives the data a writeData handler stores for a view.
    /// </summary>
    [ComImport]
    [Guid("82454C20-60B6-4B52-8642-7878FBF13E8B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSDataManager : TSObject
    {
    }
}
