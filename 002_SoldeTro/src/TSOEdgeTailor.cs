/*
 * Declares a COM-imported edge tailor interface extending TSEdgeTailor, adding two read-only
 * properties, an integer ID and a layout style, read from the unmanaged object by DispId.
 */
namespace SoldeTro {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [ComImport, TypeLibType(4160), Guid("6AA7D2A1-342A-40C5-B345-2573C9B661D8")]
  public interface TSOEdgeTailor : TSEdgeTailor {
    [DispId(0x60020000)]
    int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
    [DispId(0x60030000)]
    TSLayoutStyle layoutStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] get; }

  }
}
