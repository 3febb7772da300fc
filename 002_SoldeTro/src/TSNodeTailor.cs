/*
 * Exposes a COM node tailor to .NET as a read-only view of its ID and layout style, each fetched
 * from the native object on every access.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SoldeTro {
    [Guid("0AF27929-E7EB-4C4B-BFF4-3F4C5A53AFDA"), ComImport, TypeLibType(4160)]
    public interface TSNodeTailor : TSObject {
        new int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610809344)]
        TSLayoutStyle layoutStyle { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
