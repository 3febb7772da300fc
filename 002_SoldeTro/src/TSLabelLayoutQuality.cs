using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Specifies the quality of the label layout algorithm.
    [Guid("A4B5363D-D5BF-416D-A6E7-9CD47749ECD7")]
    public enum TSLabelLayoutQuality
    {
        /// <summary>
        /// Values run 0 to 3; AUTOMATIC comes last, after PROOF.
        /// </summary>
        TS_LABEL_QUALITY_DRAFT,
        TS_LABEL_QUALITY_MEDIUM,
        TS_LABEL_QUALITY_PROOF,
        TS_LABEL_QUALITY_AUTOMATIC
    }
}
