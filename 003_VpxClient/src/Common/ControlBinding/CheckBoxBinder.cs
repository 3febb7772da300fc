
using System.Windows.Forms;

namespace VpxClient.Common.ControlBinding {
	/// <summary>
	/// Values in a CheckBox control are bound with an IBoolean object.
	/// </summary>
	internal class CheckBoxBinder : ICheckBoxBinder {

		private CheckBox mCheckBox;
		private IBoolean mBoolSwitch;
		/// <summary>
		/// Set only at the end of Bind, after the handlers are attached.
		/// </summary>
		private bool mBinded;

		/// <remarks>
		/// 1. If CheckBox is changed(by user), CheckBox fires CheckedChanged event, 
		///		then call boolSwitch.State to update data.
		/// 2. If boolSwitch is changed, boolSwitch fires Changed event,
		///		then call checkBox.Checked to update UI.
		/// </remarks>
		public CheckBoxBinder() {
		}

        #region ICheckBoxMediator Members

		public bool Binded
		{
			get
			{
				return mBinded;
			}
		}

		public void Bind(IBoolean boolSwitch, CheckBox checkBox)
		{
			VpxDebug.Assert(boolSwitch != null);
			VpxDebug.Assert(checkBox != null);
			// three states on CheckBox are unnecessary 
			checkBox.ThreeState = false; 
			// The check box is set before handlers are hooked, so this initial sync does not write
			// back to the model.
			checkBox.Checked = boolSwitch.State;
			checkBox.Enabled = boolSwitch.Enabled;
			mCheckBox = checkBox;
			mBoolSwitch = boolSwitch;
			HookEventHandlers();		
			mBinded = true;
		}

		private void HookEventHandlers()
		{
			mCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			mBoolSwitch.EnabledChanged += new System.EventHandler(this.OnBoolSwitch_EnabledChanged);
			mBoolSwitch.StateChanged += new System.EventHandler(this.OnBoolSwitch_StateChanged);
		}

		/// <summary>
		/// Calling Unbind before Bind throws, because both fields are still null.
		/// </summary>
		private void UnookEventHandlers()
		{
			mCheckBox.CheckedChanged -= new System.EventHandler(this.OnCheckedChanged);
			mBoolSwitch.EnabledChanged -= new System.EventHandler(this.OnBoolSwitch_EnabledChanged);
			mBoolSwitch.StateChanged -= new System.EventHandler(this.OnBoolSwitch_StateChanged);
		}

		public void Unbind()
		{
			UnookEventHandlers();
			mCheckBox = null;
			mBoolSwitch = null;
			mBinded = false;
		}

        #endregion

		private void OnCheckedChanged(object sender, System.EventArgs e) {
            // Update model.
            if (mBoolSwitch != null && mCheckBox != null)
            {
                // The equality guard stops the model and view from calling each other in an
                // endless loop: model StateChanged sets Checked, which raises CheckedChanged and
                // comes back here.
                if (mBoolSwitch.State != mCheckBox.Checked)
				{
                    mBoolSwitch.State =mCheckBox.Checked;
				}
            }
        }

		/// <summary>
		/// Only the model drives Enabled; changing it on the check box directly is not written
		/// back.
		/// </summary>
		private void OnBoolSwitch_EnabledChanged(object sender, System.EventArgs e) {
			// Update UI (enable mCheckBox).
			if (mBoolSwitch != null && mCheckBox != null)
			{
				mCheckBox.Enabled = mBoolSwitch.Enabled;
			}
		}

		private void OnBoolSwitch_StateChanged(object sender, System.EventArgs e) {
			// Update UI (set Checked value for mCheckBox).
			if (mBoolSwitch != null && mCheckBox != null)
			{
				mCheckBox.Checked = mBoolSwitch.State;
			}
		}
	}
}
