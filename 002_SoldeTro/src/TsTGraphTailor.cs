/*
 * Declares a COM dual interface that the runtime binds to an existing native object, so every
 * getter, setter and method here forwards across COM interop and runs no managed code. Callers
 * read and set layout options as properties and call two void methods. The runtime marshals each
 * value: enums and ints as 32-bit values, shorts as 16-bit, doubles as 64-bit floats and bools as
 * two-byte COM booleans. Nothing is stored on the managed side, and all state lives in the native
 * object behind the interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SoldeTro
{
	/// <summary>
	/// The Guid is the interface identifier the runtime requests from the native object when
	/// casting, so it must not change. FDual lets members be reached both through vtable slots and
	/// by DispId through IDispatch.
	/// </summary>
	[ComImport(), Guid("77798D00-FD1E-41F8-8A6B-D8D256B4276A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSTGraphTailor: TSGraphTailor
	{
		/// <summary>
		/// ID is read-only and sits in its own lowest DispId range ahead of the others. Declaration
		/// order sets the vtable slot order, so inserting or moving a member shifts every later
		/// slot and breaks early-bound calls.
		/// </summary>
		[DispId(1610743808)]
		int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Each read-write property uses one DispId for both accessors, and the next member's id is
		/// two higher to leave room for the setter. The short type limits values to -32768..32767,
		/// and an int argument must be cast explicitly.
		/// </summary>
		[DispId(1610809344)]
		short allowedLabelOverlapPerMil { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// The constant and proportional spacing settings are separate properties with separate
		/// ids. Setting one changes nothing on the managed side for the other, and any interplay
		/// between them is decided in the native object.
		/// </summary>
		[DispId(1610809346)]
		int componentsConstantColumnSpacing { [DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809348)]
		int componentsConstantRowSpacing { [DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Enum-typed properties marshal as their underlying integer, so the interop layer passes a
		/// cast value outside the enum's named members through without checking it.
		/// </summary>
		[DispId(1610809350)]
		TSDisconnectedLayoutStyle componentsLayoutStyle { [DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809352)]
		int componentsProportionalColumnSpacing { [DispId(1610809352), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809352), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809354)]
		int componentsProportionalRowSpacing { [DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809356)]
		TSDisconnectedPackingStyle componentsPackingStyle { [DispId(1610809356), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809356), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809358)]
		TSDisconnectedTilingStyle componentsTilingStyle { [DispId(1610809358), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809358), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// The detect flags, like every bool here, are converted between true/false and the native
		/// two-byte boolean form on each get and set.
		/// </summary>
		[DispId(1610809360)]
		bool detectComponents { [DispId(1610809360), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809360), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809362)]
		bool detectDisconnectedNodes { [DispId(1610809362), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809362), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809364)]
		int disconnectedNodesConstantColumnSpacing { [DispId(1610809364), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809364), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809366)]
		int disconnectedNodesConstantRowSpacing { [DispId(1610809366), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809366), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809368)]
		TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle { [DispId(1610809368), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809368), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Unlike the component spacings, the disconnected-node proportional spacings are short and
		/// take only the 16-bit range.
		/// </summary>
		[DispId(1610809370)]
		short disconnectedNodesProportionalColumnSpacing { [DispId(1610809370), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809370), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809372)]
		short disconnectedNodesProportionalRowSpacing { [DispId(1610809372), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809372), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809374)]
		TSDisconnectedPackingStyle disconnectedNodesPackingStyle { [DispId(1610809374), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809374), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809376)]
		TSDisconnectedTilingStyle disconnectedNodesTilingStyle { [DispId(1610809376), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809376), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809378)]
		bool forceIncrementalLayout { [DispId(1610809378), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809378), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// FHidden hides this property, like the other hidden members, from type-library browsers.
		/// Managed code can still call it through this interface.
		/// </summary>
		[DispId(1610809380)]
		bool forceLabelLayoutForBigGraphs { [DispId(1610809380), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [DispId(1610809380), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }
		/// <summary>
		/// The two incrementalAllStyles methods take their bool as an [In] argument and return
		/// nothing, so this interface has no getter to read the value back. Each method uses a
		/// single DispId, so the next member's id is one higher.
		/// </summary>
		[DispId(1610809382), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void incrementalAllStylesComponentsLayout([In] bool incrementalAllStylesComponentLayout);
		[DispId(1610809383), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void incrementalAllStylesDisconnectedNodesLayout([In] bool incrementalAllStylesDisconnectedNodesLayout);
		[DispId(1610809384)]
		TSLabelSelection labelSelection { [DispId(1610809384), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809384), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// layoutStyle has only a getter, so it takes one DispId and specifiedAspectRatio starts at
		/// the next id.
		/// </summary>
		[DispId(1610809386)]
		TSLayoutStyle layoutStyle { [DispId(1610809386), MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// specifiedAspectRatio is the only double in the interface and passes as an 8-byte
		/// floating value.
		/// </summary>
		[DispId(1610809387)]
		double specifiedAspectRatio { [DispId(1610809387), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809387), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809389)]
		bool staggerComponents { [DispId(1610809389), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809389), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809391)]
		int staggerComponentsBy { [DispId(1610809391), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809391), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809393)]
		bool staggerDisconnectedNodes { [DispId(1610809393), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809393), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809395)]
		int staggerDisconnectedNodesBy { [DispId(1610809395), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809395), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809397)]
		bool tileDisconnectedNodesByName { [DispId(1610809397), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809397), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610809399)]
		TSLabelLayoutQuality labelLayoutQuality { [DispId(1610809399), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809399), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// This member and the ones after it open a third, higher DispId range. New members belong
		/// after the last one so existing ids and slots stay in place.
		/// </summary>
		[DispId(1610874880)]
		bool incrementalComponentsLayout { [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }
		[DispId(1610874882)]
		bool incrementalDisconnectedNodesLayout { [DispId(1610874882), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [DispId(1610874882), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }
		[DispId(1610874884)]
		int constantBranchSpacing { [DispId(1610874884), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [DispId(1610874884), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }
		[DispId(1610874886)]
		int constantLevelSpacing { [DispId(1610874886), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874886), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874888)]
		int constantSiblingSpacing { [DispId(1610874888), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874888), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874890)]
		int horizontalEdgeSpacing { [DispId(1610874890), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874890), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874892)]
		TSAlignment alignment { [DispId(1610874892), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874892), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874894)]
		short proportionalBranchSpacing { [DispId(1610874894), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874894), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874896)]
		short proportionalLevelSpacing { [DispId(1610874896), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874896), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(1610874898)]
		short proportionalSiblingSpacing { [DispId(1610874898), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874898), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// routeNonTreeEdgesWithinLevels holds the last slot of the interface, so any added member
		/// would follow it.
		/// </summary>
		[DispId(1610874900)]
		bool routeNonTreeEdgesWithinLevels { [DispId(1610874900), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874900), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
