/*
 * Enumerates edge label associations with implicit values SOURCE 0, CENTER 1, TARGET 2 and
 * DONT_CARE 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [Guid("B10317A8-0FB3-44CD-BF78-A451C14AF455")]
    public enum TSLabelAssociation
    {
        TS_EDGE_LABEL_ASSOCIATION_SOURCE,
        TS_EDGE_LABEL_ASSOCIATION_CENTER,
        TS_EDGE_LABEL_ASSOCIATION_TARGET,
        TS_EDGE_LABEL_ASSOCIATION_DONT_CARE
    }
}
