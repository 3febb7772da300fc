/*
 * Creates the matching binder for each pairing of model object and WinForms control, binds it at
 * once, and keeps it so UnbindAll can later detach all of them. The overload is chosen by argument
 * types. For a TextBox, an ITextField gives a TextBoxBinder and an INumericalField gives a
 * DigitsBoxBinder.
 */
using System.Collections;
using System.Windows.Forms;

namespace VpxClient.Common.ControlBinding {
	internal class ControlBinder
	{
	
		public IComboBoxBinder Bind(ISingleSelection data, ComboBox combo)
		{
			IComboBoxBinder binder = new ComboBoxBinder();
			binder.Bind(combo, data);
			mMediators.Add(binder);
			return binder;
		}

		public ICheckBoxBinder Bind(IBoolean iBool, CheckBox checkBox)
		{
			ICheckBoxBinder binder = new CheckBoxBinder();
			binder.Bind(iBool, checkBox);
			mMediators.Add(binder);
			return binder;
		}

		public IRadioPairBinder Bind(IBoolean iBool,
			RadioButton buttonTrue, RadioButton buttonFalse)
		{
			IRadioPairBinder binder = new RadioPairBinder();
			binder.Bind(iBool, buttonTrue, buttonFalse);
			mMediators.Add(binder);
			return binder;
		}

		/// <summary>
		/// The params modifier lets callers pass the group's radio buttons directly as separate
		/// arguments.
		/// </summary>
		public IRadioGroupBinder Bind(IEnum iEnum, params RadioButton[] group)
		{
			IRadioGroupBinder binder = new RadioGroupBinder();
			binder.Bind(iEnum, group);
			mMediators.Add(binder);
			return binder;
		}

		public ITextBoxBinder Bind(ITextField textField, TextBox textBox) {
			ITextBoxBinder binder = new TextBoxBinder();
			binder.Bind(textField, textBox);
			mMediators.Add(binder);
			return binder;
		}

		public IIpAddressBinder Bind(ITextField textField, EvteTo.CustomControls.IPAddressEdit ipAddress)
		{
			IIpAddressBinder binder = new IpAddressBinder();
			binder.Bind(textField, ipAddress);
			mMediators.Add(binder);
			return binder;
		}
		
		public INumericUpDownBinder Bind(INumericalField numericalField, System.Windows.Forms.NumericUpDown numericUpDown)
		{
			NumericUpDownBinder binder = new NumericUpDownBinder();
			binder.Bind(numericalField, numericUpDown);
			mMediators.Add(binder);
			return binder;
		}
		
		public IDigitsBoxBinder Bind(INumericalField numericalField, TextBox textBox)
		{
			IDigitsBoxBinder binder = new DigitsBoxBinder();
			binder.Bind(numericalField, textBox);
			mMediators.Add(binder);
			return binder;
		}
		public void UnbindAll() {
			IControlBinder binder;
			// The list is emptied after, so a second call does not unbind them again.
			foreach (object item in mMediators) {
				// Binders are unbound in the order they were created. Entries that do not
				// implement IControlBinder are skipped.
				if (item is IControlBinder) {
					binder = item as IControlBinder;
					if(binder != null)
						binder.Unbind();
				}
			}
			mMediators.Clear();
		}
		
		/// <summary>
		/// Every binder returned by a Bind overload is kept here until UnbindAll clears the list.
		/// </summary>
		private ArrayList mMediators = new ArrayList();


	}
}
