using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Specifies the pages that are visible in the property window grid.
    [Guid("97FF0B41-A841-4816-B507-2AFB092D93B3")]
    public enum TSInspectorCurrentPage
    {
        /// <summary>
        /// Plain ordinals from zero, unlike the flag values used for showing pages.
        /// </summary>
        TS_SELECTED_GRAPH_PROPERTIES,
        TS_SELECTED_NODE_PROPERTIES,
        TS_SELECTED_EDGE_PROPERTIES,
        TS_SELECTED_LABEL_PROPERTIES,
        TS_SELECTED_CONNECTOR_PROPERTIES
    }
}
