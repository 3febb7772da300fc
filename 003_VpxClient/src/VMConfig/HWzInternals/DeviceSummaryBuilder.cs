/*
 * Base for per-device summary builders. The writer and the device builder are attached separately,
 * and a null argument is ignored. Subclasses call CheckValid before writing in BuildDeviceSummary.
 */
namespace VpxClient.VMConfig.HWzInternals
{
	using VpxClient.Common;

	internal abstract class DeviceSummaryBuilder : IDeviceSummaryBuilder {

		private VirtualDeviceBuilder mDeviceBuilder;
 		private ISummaryWriter mSummaryWriter;

		/// <summary>
		/// A null writer keeps whatever writer was attached before.
		/// </summary>
		public void AttachSummaryWriter(ISummaryWriter builder){
			VpxDebug.Assert( ! ( null == builder ) );
			if ( builder != null ){
				mSummaryWriter = builder;
			}
		}
		public void AttachDeviceBuilder(VirtualDeviceBuilder builder){
			VpxDebug.Assert( ! ( null == builder ));
			if ( builder != null ) {
				mDeviceBuilder = builder;
			}
		}
		public abstract void BuildDeviceSummary();

		protected VirtualDeviceBuilder DeviceBuilder {
			get {
				return mDeviceBuilder;
			}
		}
		protected ISummaryWriter SummaryWriter {
			get {
				return mSummaryWriter ;
			}
		}

		/// <summary>
		/// True only when both a writer and a device builder are attached.
		/// </summary>
		protected virtual bool CheckValid() {
			return SummaryWriter != null && !(null == DeviceBuilder);
		}

		/// <summary>
		/// Needs both attached. It passes resource keys rather than text; a switch state of true
		/// writes the status key paired with "HWz.Connectable.SummaryYes".
		/// </summary>
		protected void AppendConnectableSummary() {
			string connectValue = DeviceBuilder.ConnectAtPowerOnSwitch.State?
				"HWz.Connectable.SummaryYes":"HWz.Connectable.SummaryNo";
			SummaryWriter.AddLocalizedItem2( "HWz.Connectable.SummaryStatus" ,connectValue );
		}
	}
}
