/*
 * Builds the battery device. It keeps an auto-assign switch and checks the context through the
 * base Initialize. BuildDevice, BuildBackingInfo and BuildConnectInfo return null, so the
 * inherited CreateDeviceSpec returns null and appends no spec.
 */
namespace VpxClient.VMConfig.HWzInternals.Battery {
	using VpxClient.Common.ControlBinding;
	using Vmomi.Vm;
	using Vmomi.Vm.Device;

	internal class BatteryBuilder : VirtualDeviceBuilder {
		/// <summary>
		/// AutoAssignSwitch and AutoAssign share this one object, which starts true, so a bound
		/// control and the property always agree.
		/// </summary>
		private IBooleanImpl mAutoAssignSwitch = new IBooleanImpl(true);
		public BatteryBuilder() {
		}
#region Binding support
		public IBoolean AutoAssignSwitch {
			get {
				return mAutoAssignSwitch;
			}
		}
		public bool AutoAssign {
			get {
				return mAutoAssignSwitch.State;
			}
			set {
				mAutoAssignSwitch.State = value;
			}
		}
#endregion
		
		/// <summary>
		/// The base call asserts that a context is attached before the scan runs.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			ScanDeviceOptions();
		}
		private void ScanDeviceOptions() {
		}


		override protected VirtualDevice.BackingInfo BuildBackingInfo() {

			return null;
		}

		override protected VirtualDevice BuildDevice() {
			return null;
		}
		override protected VirtualDeviceSpec CreateDeviceSpec () {
			return base.CreateDeviceSpec ();
		}

		protected override VirtualDevice.ConnectInfo BuildConnectInfo() {
			return null;
		}
	}
}
