/*
 * Base for device builders. AttachContext supplies the context first and Initialize checks it.
 * CreateDeviceSpec takes the subclass's BuildDevice result, sets its backing and connect info from
 * the other two hooks, and wraps it in an add spec. It appends that spec to the context's output
 * device changes and returns it. Callers holding IVirtualDeviceBuilder reach it through
 * BuildDeviceSpec. The connect-at-power-on switch feeds the connect info, and FileOperation is
 * copied into each spec.
 */
namespace VpxClient.VMConfig.HWzInternals {
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	
	
	using VpxClient.Common.Localization;
	using VpxClient.Common.ControlBinding;
	using VpxClientCommon.DatastoreBrowserClient;

	using Vmomi.Vm;
	using Vmomi.Vm.Device;
	using Vmomi.Option;

	using Vmomi.Host;
	using SummaryArray = Vmomi.Datastore.SummaryArray;
	using VpxClient.Common;

	using VirtualInfrastructure;

	using DeviceType = System.Type;

	internal abstract class VirtualDeviceBuilder: IVirtualDeviceBuilder, IVirtualDeviceBuilderInit {
		private IVirtualContext mContext;
		private EventHandler ew;
		/// <summary>
		/// Copied into each spec's file operation.
		/// </summary>
		private VirtualDeviceSpec.FileOperationOptional mFileOperation;

		/// <summary>
		/// Starts true, so new devices connect at power-on unless the user clears it.
		/// </summary>
		private VpxClient.Common.ControlBinding.IBooleanImpl mConnectAtPowerOn = new IBooleanImpl(true);

		protected IVirtualContext VirtualContext {
			get {
				return mContext;
			}
		}

		/// <summary>
		/// Forwards to the virtual CreateDeviceSpec, so subclass overrides apply to interface
		/// callers.
		/// </summary>
		VirtualDeviceSpec IVirtualDeviceBuilder.BuildDeviceSpec(){
			return CreateDeviceSpec() ;
		}

		/// <summary>
		/// Synchronized add and remove work the same way as HWzPageManager.PageThreadChanged.
		/// </summary>
		public event EventHandler BackingOptionChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				ew += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				ew -= value;
			}
		}
		protected abstract VirtualDevice.ConnectInfo BuildConnectInfo();
		protected abstract VirtualDevice BuildDevice();
		protected abstract VirtualDevice.BackingInfo BuildBackingInfo();


		public VirtualDeviceBuilder() {}

		// IVirtualDeviceBuilderInit implementation

		public virtual bool CanBuildDevice(){
			return true;
		}

		/// <summary>
		/// Must run before Initialize and before anything that reads VirtualContext; a null context
		/// is asserted but still stored.
		/// </summary>
		public void AttachContext(IVirtualContext context) {
			VpxDebug.Assert( ! ( null == context ) );

			mContext = context ;
		}

		public virtual void Initialize() {
			VpxDebug.Assert( mContext != null );
		}

		void IVirtualDeviceBuilderInit.AttachContext(IVirtualContext context){
			AttachContext(context);
		}
		/// <summary>
		/// Forwards to the virtual Initialize so subclass overrides such as scanning options run.
		/// </summary>
		void IVirtualDeviceBuilderInit.Initialize(){
			Initialize();
		}

		// Utility methods used by derived classes.

		protected void AssignDeviceKey(VirtualDevice device){
			VpxDebug.Assert( ! ( null == VirtualContext ) );
			VpxDebug.Assert( ! ( null == device ) );

			if ( VirtualContext != null && device != null ) {
				VpxDebug.Assert(device.Key == -1 );
				if ( device.Key == -1 ){
					VirtualContext.AssignDeviceKey(device);
				}
			}
		}

		protected void FireBackingOptionChanged(){
			EventHandler handler = ew;
			if (handler != null) {
				handler(this,null);
			}
		}

		/// <summary>
		/// Needs a context, unlike GetDeviceInfos, which returns an empty list when none is
		/// attached.
		/// </summary>
		protected int GetDeviceCount(DeviceType type){
			return VirtualContext.GetDeviceCount(type);
		}

		protected ICollection GetDeviceInfos (DeviceType type) {

			if ( VirtualContext != null ) {
				return VirtualContext.GetDeviceInfos(type);
			}
			return new ArrayList();
		}

		public bool ConnectAtPowerOn {
			get {
				return mConnectAtPowerOn.State ;
			}
			set {
				mConnectAtPowerOn.State = value ;
			}
		}

		public IBoolean ConnectAtPowerOnSwitch {
			get {
				VpxDebug.Assert( null != mConnectAtPowerOn );
				return mConnectAtPowerOn;
			}
		}

		/// <summary>
		/// Appends to the same output list that CreateDeviceSpec uses.
		/// </summary>
		protected void AppendDeviceChangeSpec(VirtualDeviceSpec spec) {
			VirtualContext.OutputDeviceSpecs.DeviceChange.Append(spec);
		}

		public DatastoreBrowser GetDatastoreBrowser(){
			return VirtualContext.GetDatastoreBrowser() ;
		}

		public SummaryArray GetDatastores(){
			return VirtualContext.GetDatastoreSummaryArray();
		}

		/// <summary>
		/// Guest control stays false unless the option, its connect option and AllowGuestControl
		/// are all present and Supported is true; then the default is used. So Supported with
		/// DefaultValue true gives true, and unsupported gives false whatever the default is.
		/// </summary>
		protected VirtualDevice.ConnectInfo BuildConnectInfo(VirtualDeviceOption option ) {
			bool allowGuestControl = false;
			if ( null != option && null != option.ConnectOption_ && null != option.ConnectOption_.AllowGuestControl ){
				BoolOption allowConfigOption = option.ConnectOption_.AllowGuestControl;
				if ( allowConfigOption.Supported ){
					allowGuestControl = allowConfigOption.DefaultValue ;
				}
			}
			return BuildConnectInfo(allowGuestControl);
		}

		private VirtualDevice.ConnectInfo BuildConnectInfo(bool allowGuestControl ) {
			VirtualDevice.ConnectInfo info = VirtualDevice.ConnectInfo.NewInstance() ;
			info.AllowGuestControl = allowGuestControl;
			// Connected and StartConnected both copy the power-on switch.
			info.StartConnected = info.Connected = ConnectAtPowerOn ;
			return info;
		}

		/// <summary>
		/// A null device returns null and appends nothing. The asserts expect BuildDevice to leave
		/// Backing and Connectable unset, because both are overwritten here. Each successful call
		/// appends another spec to the context.
		/// </summary>
		protected virtual 	VirtualDeviceSpec CreateDeviceSpec() {

			VirtualDevice device = BuildDevice() ;
			if ( null != device ) {
				VpxDebug.Assert( null == device.Connectable );
				VpxDebug.Assert( null == device.Backing );

				device.Backing = BuildBackingInfo();
				device.Connectable = BuildConnectInfo() ;

				VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
				spec.Device = device;
				spec.Operation_ = VirtualDeviceSpec.Operation.add;
				spec.FileOperation_ = FileOperation;

				Tracer.TraceTodo("Operation Add or Create");
				VirtualContext.OutputDeviceSpecs.DeviceChange.Append(spec);
				return spec;
			}
			return null;
		}

		public VirtualDeviceSpec.FileOperationOptional FileOperation {
			get {
				return mFileOperation;
			}
			set {
				// FileOperation was previously defaulted to create.
				if ( Object.ReferenceEquals(null, mFileOperation) ) {
					mFileOperation = VirtualDeviceSpec.FileOperation.create;
				}
				mFileOperation = value ;
			}
		}

		/// <summary>
		/// Returns the first backing option whose exact runtime type equals backingOptionType, so
		/// subclasses of it do not match; the result is null when there is no match or deviceOption
		/// is null.
		/// </summary>
		protected VirtualDeviceOption.BackingOption FindBackingOption(VirtualDeviceOption deviceOption , System.Type backingOptionType){

			VpxDebug.Assert(backingOptionType.IsSubclassOf(typeof(VirtualDeviceOption.BackingOption)));
			VpxDebug.Assert( ! ( deviceOption == null ) );

			VirtualDeviceOption.BackingOption option = null;
			if ( null != deviceOption) {
				foreach(object backing in (ArrayObject)deviceOption.BackingOption_){
					if ( backing != null && backing.GetType() == backingOptionType ) {
						option = backing as VirtualDeviceOption.BackingOption;
						break;
					}
				}
			}

			return option ;
		}

		/// <summary>
		/// Reads through the context, so one must be attached.
		/// </summary>
		public IDatastoreBrowserUI DatastoreBrowserUI {
			get {
				return VirtualContext.DatastoreBrowserUI ;
			}
		}

	}
}
