/*
 * Battery summary: returns early unless a writer and a device builder are attached, and otherwise
 * writes no items.
 */
namespace VpxClient.VMConfig.HWzInternals.Battery {
	using VpxClient.Common;
	using Vmomi.Vm;
	using Vmomi.Vm.Device;

	internal class BatterySummaryBuilder: DeviceSummaryBuilder {
		public BatterySummaryBuilder(){
		}
		public override void BuildDeviceSummary() {
			if ( !CheckValid() ){
				return;
			}
			BatteryBuilder builder = ( DeviceBuilder as BatteryBuilder ) ;
		}
	}
}
