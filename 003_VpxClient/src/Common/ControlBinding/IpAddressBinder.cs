/*
 * Keeps an ITextField's text and an IP address edit control's address string in step in both
 * directions. Bind first copies the model's text into the control.
 */
using System;
using System.Windows.Forms;

namespace VpxClient.Common.ControlBinding {

    internal class IpAddressBinder: IIpAddressBinder {
		private EvteTo.CustomControls.IPAddressEdit mIPAddress;
		private ITextField mTextField;

		public void Bind(ITextField textField, EvteTo.CustomControls.IPAddressEdit ipAddress) {
			VpxDebug.Assert( !(null == textField));
			VpxDebug.Assert( ! (null == ipAddress));
			mIPAddress =  ipAddress;
			mTextField = textField;
			mIPAddress.AddressString = textField.Text;
			HookEvents();
		}

		private void HookEvents() {
			if (mIPAddress != null) {
				mIPAddress.IpAddressChanged += new EventHandler(mIPAddress_IpAddressChanged);
			}
			if (mTextField != null) {
				mTextField.TextChanged += new EventHandler(mTextProperty_TextChanged);
			}
		}

		private void UnhookEvents() {
			if (mIPAddress != null) {
				mIPAddress.IpAddressChanged -= new EventHandler(mIPAddress_IpAddressChanged);
			}
			if (mTextField != null) {
				mTextField.TextChanged -= new EventHandler(mTextProperty_TextChanged);
			}
		}

		private void mIPAddress_IpAddressChanged(object sender, EventArgs e)
		{
			// Each direction copies the whole address string, so the model text and the control's
			// AddressString hold the same text form.
			if (mTextField != null && mIPAddress != null) {
				mTextField.Text = mIPAddress.AddressString;
			}
		}

		private void mTextProperty_TextChanged(object sender, EventArgs e)
		{
			if (mTextField != null && mIPAddress != null) {
				mIPAddress.AddressString = mTextField.Text;
			}
		}

		#region IControlBinder Members

		/// <summary>
		/// Unbind only detaches the handlers; the binder keeps its references to the control and
		/// the field.
		/// </summary>
		public void Unbind()
		{
			UnhookEvents();
		}

		#endregion
    }
}
