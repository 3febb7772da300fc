using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Specifies the possible display pages of the TSInspector component.
    [Guid("11BA9268-500C-4B10-81FA-24AFEED97C27")]
    public enum TSInspectorShowPages
    {
        /// <summary>
        /// Bit flags that combine with OR; 31 is the sum 1+2+4+8+16, so every page is shown.
        /// </summary>
        TS_SHOW_INSPECTOR_GRAPH_PAGE = 1,
        TS_SHOW_INSPECTOR_NODE_PAGE = 2,
        TS_SHOW_INSPECTOR_EDGE_PAGE = 4,
        TS_SHOW_INSPECTOR_LABEL_PAGE = 8,
        TS_SHOW_INSPECTOR_CONNECTOR_PAGE = 16,
        TS_SHOW_INSPECTOR_ALL_PAGES = 31
    }
}
