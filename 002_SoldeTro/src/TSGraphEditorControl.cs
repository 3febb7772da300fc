using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The coclass interface of the editor control: its default interface with its events.
    /// It carries the default interface's GUID.
    /// </summary>
    [ComImport]
    [Guid("7AAF9186-2687-4493-A7A8-4284E7B48BE3")]
    [CoClass(typeof(TSGraphEditorControlClass))]
    public interface TSGraphEditorControl : TSGraphEditor, _DTSGraphEditorEvents_Event
    {
    }
}
