using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Specifies the supported types of input dialogs.
    [Guid("8205D5F3-5314-46B8-BB93-CAE74B73A6C8")]
    public enum TSInputDialogType
    {
        /// <summary>
        /// Starts at 1, so zero is not a valid dialog type.
        /// </summary>
        TS_INTEGER_INPUT = 1,
        TS_FLOAT_INPUT,
        TS_STRING_INPUT
    }
}
