/*
 * Base for per-device-type page managers. Subclasses list all their pages and the ordered subset
 * that forms the current thread. AttachDeviceBuilder stores the builder, calls HookEventHandlers
 * and hands the builder to each HWzBasePage among the pages. Subclasses call FirePageThreadChanged
 * when their thread changes so the wizard can rebuild it.
 */
namespace VpxClient.VMConfig.HWzInternals {
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;

	using VpxClientCommon.WizardFramework;
	using VpxClient.Common;
	using Vmomi.Vm;

	internal abstract class HWzPageManager
	{
		private VirtualDeviceBuilder mBuilder;
		private EventHandler ey;
		private TocWizard mWizard;

		public abstract IEnumerable GetPages();

		public abstract IEnumerable GetPageThread();

		/// <summary>
		/// Add and remove lock on the instance, so subscriptions from different threads do not lose
		/// each other.
		/// </summary>
		public event EventHandler PageThreadChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				ey += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				ey -= value;
			}
		}

		protected void FirePageThreadChanged(){
			// Copying to a local keeps an unsubscribe between the check and the call from nulling
			// the invocation; the sender is the manager and the args are null.
			EventHandler handler = ey ;
			if ( handler != null ){
				handler(this,null);
			}
		}

		/// <summary>
		/// Meant to run once. A null builder is still stored but not hooked, and the pages ignore
		/// it.
		/// </summary>
		public void AttachDeviceBuilder(VirtualDeviceBuilder builder) {
			VpxDebug.Assert(null == mBuilder);
			VpxDebug.Assert( ! ( null == builder ) );
			mBuilder = builder;
			if ( builder != null ) {
				HookEventHandlers(builder);
			}

			foreach(object page in GetPages()) {
				if ( page is HWzBasePage ){
					HWzBasePage pg = page as HWzBasePage;
					pg.AttachDeviceBuilder( builder );
				}
			}
		}

		public TocWizard PageWizard {
			get {
				return mWizard;
			}
		}

		protected HWzPageManager(TocWizard myboss) {
			mWizard = myboss;
			VpxDebug.Assert( ! ( null == mWizard) );
		}

		/// <summary>
		/// Asserts that a builder is attached; _GetBuilder_ returns the same field without
		/// asserting.
		/// </summary>
		protected VirtualDeviceBuilder GetDeviceBuilder()
		{
			VpxDebug.Assert( ! ( null == mBuilder ));
			return mBuilder;
		}
		protected VirtualDeviceBuilder _GetBuilder_() {
			return mBuilder ;
		}

		protected virtual void HookEventHandlers(VirtualDeviceBuilder data){
		}

		protected virtual void UnhookEventHandlers(VirtualDeviceBuilder data){
		}
	}
}
