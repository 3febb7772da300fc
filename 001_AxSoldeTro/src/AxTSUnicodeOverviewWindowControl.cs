/*
 * Hosts a COM control by class ID in a Windows Forms AxHost and exposes its window handle, display
 * preferences and tool through properties that forward to that control. AttachInterfaces casts the
 * created control into ocx, CreateSink connects a multicaster as its event sink, and DetachSink
 * disconnects that sink. Every accessor throws InvalidActiveXStateException while ocx is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace AxSoldeTro
{
	[DefaultProperty("hWnd"), DesignTimeVisible(true), AxHost.ClsidAttribute("{ba4581d9-e55a-49c9-bfea-ee6a1ac9e9ff}")]
	public class AxTSUnicodeOverviewWindowControl : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds; a failed cast leaves it null rather than throwing.
		/// </summary>
		private SoldeTro.TSExternalOverviewWindow ocx;
		
		public AxTSUnicodeOverviewWindowControl() : 
				base("ba4581d9-e55a-49c9-bfea-ee6a1ac9e9ff")
		{
		}
		[Browsable(false), ComAliasName("System.Int32"), DispId(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 hWnd
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.hWnd;
			}
		}
		/// <summary>
		/// Browsable(false) keeps it out of the property grid; the setter hands the object straight
		/// to the control.
		/// </summary>
		[DispId(1610743809), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual SoldeTro.TSDisplayPreferences displayPreferences
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("displayPreferences", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.displayPreferences;
			}
			set
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("displayPreferences", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.displayPreferences = value;
			}
		}
		/// <summary>
		/// Read-only: only a getter exists, so callers can obtain the tool but cannot replace it
		/// here.
		/// </summary>
		[DispId(1610743811), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual SoldeTro.TSTool overviewTool
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("overviewTool", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.overviewTool;
			}
		}
		private AxTSUnicodeOverviewWindowControlEventMulticaster eventMulticaster;
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
		
		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxTSUnicodeOverviewWindowControlEventMulticaster(this);
				// Any failure here, including a null ocx, is swallowed, leaving no sink connected
				// and cookie null.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(SoldeTro._DTSOverviewWindowEvents));
			} 
			catch (Exception) 
			{
			}
		}
		
		protected override void DetachSink() 
		{
			try 
			{
				// Throws, and is silently caught, when cookie was never created.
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
				ocx = (SoldeTro.TSExternalOverviewWindow) GetOcx();
			} 
			catch (Exception) 
			{
			}
		}
	}
	
	/// <summary>
	/// Multicast events for the external overview window
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxTSUnicodeOverviewWindowControlEventMulticaster : SoldeTro._DTSOverviewWindowEvents
	{
		
		/* Parent control */
		private AxTSUnicodeOverviewWindowControl parent;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The TSUnicodeOverviewWindowControl to multicast for</param>
		public AxTSUnicodeOverviewWindowControlEventMulticaster(AxTSUnicodeOverviewWindowControl parent)
		{
			// Stores the owner; this class body defines no event methods.
			this.parent = parent;
		}
	}
}
