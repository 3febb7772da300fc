using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Base of the command objects. A command is set up through its own init and run by the graph
    /// manager's execute.
    /// </summary>
    [ComImport]
    [Guid("0DBF6128-0FBB-4813-AEB3-D6FC79C05452")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSCommand : TSObject
    {
    }
}
