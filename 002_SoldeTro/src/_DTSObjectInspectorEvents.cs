using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Event dispinterface of the object inspector control. The GUID is the one its event provider
    /// asks the connection point container for.
    /// </summary>
    [ComImport]
    [Guid("99AE5B67-E306-4FCD-8C65-5336CA1E3450")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTSObjectInspectorEvents
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DTSObjectInspectorEvents), typeof(_DTSObjectInspectorEvents_EventProvider))]
    public interface _DTSObjectInspectorEvents_Event
    {
    }
}
