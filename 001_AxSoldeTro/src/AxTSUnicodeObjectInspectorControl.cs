/*
 * Hosts a COM control by class ID in a Windows Forms AxHost and exposes its window handle, current
 * page, shown pages and first column width through properties that forward to that control.
 * AttachInterfaces fetches the created control into ocx, CreateSink connects a multicaster as its
 * event sink, and DetachSink disconnects it. Every accessor throws InvalidActiveXStateException
 * while ocx is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace AxSoldeTro
{
	[DefaultProperty("hWnd"), DesignTimeVisible(true), AxHost.ClsidAttribute("{9b0101a8-39e2-4741-99d0-f51482f28bbc}")]
	public class AxTSUnicodeObjectInspectorControl : AxHost
	{
		/// <summary>
		/// A failed cast in AttachInterfaces leaves this null, so the property accessors throw
		/// rather than the constructor.
		/// </summary>
		private SoldeTro.TSExternalObjectInspector ocx;
		
		public AxTSUnicodeObjectInspectorControl() : 
				base("9b0101a8-39e2-4741-99d0-f51482f28bbc")
		{
		}
		/// <summary>
		/// Read-only: the handle can be obtained through this wrapper but never set.
		/// </summary>
		[Browsable(false), ComAliasName("System.Int32"), DispId(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 hWnd
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.hWnd;
			}
		}
		[DispId(1610743809), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual SoldeTro.TSInspectorCurrentPage currentPage
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("currentPage", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.currentPage;
			}
			set
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("currentPage", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.currentPage = value;
			}
		}
		[DispId(1610743811), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual SoldeTro.TSInspectorShowPages showPages
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("showPages", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.showPages;
			}
			set
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("showPages", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.showPages = value;
			}
		}
		[DispId(1610743813), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 firstColumnWidth
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("firstColumnWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.firstColumnWidth;
			}
			set
			{
				// No range check happens here; the width goes to the hosted control unchanged.
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("firstColumnWidth", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.firstColumnWidth = value;
			}
		}
		private AxTSUnicodeObjectInspectorControlEventMulticaster eventMulticaster;
		/// <summary>
		/// DetachSink needs this cookie to disconnect the sink made by CreateSink.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
		
		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxTSUnicodeObjectInspectorControlEventMulticaster(this);
				// Connects the multicaster to the control's connection point for the object
				// inspector event interface. A null ocx or a failed connection is swallowed, so no
				// events arrive and cookie stays null.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(SoldeTro._DTSObjectInspectorEvents));
			} 
			catch (Exception) 
			{
			}
		}
		
		protected override void DetachSink() 
		{
			try 
			{
				// When CreateSink failed, cookie is null and the resulting exception is caught
				// like any other.
				cookie.Disconnect();
			} 
			catch (Exception) 
			{
			}
		}
		
		protected override void AttachInterfaces() 
		{
			try 
			{
				// A cast failure leaves ocx null instead of propagating.
				ocx = (SoldeTro.TSExternalObjectInspector) GetOcx();
			} 
			catch (Exception) 
			{
			}
		}
	}
	
	/// <summary>
	/// Multicast events for the external object inspector
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxTSUnicodeObjectInspectorControlEventMulticaster : SoldeTro._DTSObjectInspectorEvents
	{
		
		/* Parent control */
		private AxTSUnicodeObjectInspectorControl parent;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The TSUnicodeObjectInspectorControl to multicast for</param>
		public AxTSUnicodeObjectInspectorControlEventMulticaster(AxTSUnicodeObjectInspectorControl parent)
		{
			// Keeps the owning control; this class body defines no event methods.
			this.parent = parent;
		}
	}
}
