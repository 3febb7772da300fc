using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The managed event side of _DTSGraphEditorEvents, named by the editor's coclass. The editor's
    /// events are taken through the AxHost wrapper's sink, so no event is declared here.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTSGraphEditorEvents_Event
    {
    }
}
