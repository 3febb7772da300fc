/*
 * Owns one BatteryPage, tied to the wizard at construction. It reports that page both as the
 * group's pages and as the whole thread, so choosing battery gives type page, battery page,
 * summary.
 */
namespace VpxClient.VMConfig.HWzInternals.Battery {
	using System.Collections;
	using VpxClientCommon.WizardFramework;

	using VpxClient.Common;
	using Vmomi.Vm;

	internal class BatteryPageManager : HWzPageManager {
		private BatteryPage mBatteryPage = new BatteryPage();
		public BatteryPageManager(TocWizard myBoss) : base ( myBoss ) {
			mBatteryPage.AttachPageWizard(myBoss);
		}

		public override IEnumerable GetPages() {
			// Each call returns a new list, so callers cannot change the manager's page set.
			return new ArrayList() { mBatteryPage } ;
		}

		public override IEnumerable GetPageThread() {
			return new ArrayList() { mBatteryPage } ;
		}

		protected override void UnhookEventHandlers(VirtualDeviceBuilder data) {
			base.UnhookEventHandlers (data);

		}
	}
}
