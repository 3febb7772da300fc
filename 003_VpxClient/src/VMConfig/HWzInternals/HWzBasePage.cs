/*
 * Base page for device wizard pages. It holds one device builder, attached once, a ControlBinder
 * for subclasses, and the wizard reference that lets pages toggle Next.
 */
namespace VpxClient.VMConfig.HWzInternals
{
	using System.Windows.Forms;
	
	using VpxClientCommon.WizardFramework;
	using Vmomi.Vm.Device;
	using VpxClient.Common.ControlBinding;
	using VpxClient.Common;

	internal class HWzBasePage : TocWzPage
	{
		private VirtualDeviceBuilder mDeviceBuilder;

		protected ControlBinder GuiMediator = new ControlBinder();

		public HWzBasePage()
		{
		}

		public HWzBasePage(TocWizard myBoss): base (myBoss) {}

		/// <summary>
		/// A null wizard leaves the current one in place.
		/// </summary>
		public void AttachPageWizard(TocWizard myBoss) {
			if ( myBoss != null ){
				mWizard = myBoss;
			}
		}
		/// <summary>
		/// Only the first non-null builder is kept; later or null calls assert in debug and are
		/// otherwise ignored.
		/// </summary>
		public void AttachDeviceBuilder(VirtualDeviceBuilder ptototype) {

			VpxDebug.Assert(null == mDeviceBuilder);
			VpxDebug.Assert( ! ( null == ptototype) );

			if ( mDeviceBuilder == null && ptototype != null ){
				
				mDeviceBuilder = ptototype;
			}
		}


		protected VirtualDeviceBuilder GetDeviceBuilder()
		{
			return mDeviceBuilder;
		}

		/// <summary>
		/// Without a wizard it asserts and changes nothing.
		/// </summary>
		protected void EnableNextPageButton(bool enable)
		{
			VpxDebug.Assert( ! ( null == mWizard ) );
			if ( mWizard != null ) {
				mWizard.NextEnabled = enable ;
			}
		}
	}
}
