using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Event dispinterface of the overview window control. The GUID is the one its event provider
    /// asks the connection point container for.
    /// </summary>
    [ComImport]
    [Guid("180621F4-06D9-4170-BF99-18EA257BFB73")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTSOverviewWindowEvents
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DTSOverviewWindowEvents), typeof(_DTSOverviewWindowEvents_EventProvider))]
    public interface _DTSOverviewWindowEvents_Event
    {
    }
}
