using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The drawing layers of a display, read from its preferences and passed to the hit tests.
    /// </summary>
    [ComImport]
    [Guid("4FFDDF0F-0705-447B-ADA2-68484727C74A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSDrawingLayerInfo : TSObject
    {
    }
}
