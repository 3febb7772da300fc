namespace VpxClient.Common.ControlBinding
{
#region Using Directives

    using System;
    using System.Windows.Forms;


#endregion

    /// <summary>
    ///  This class bind a boolean property to two radio buttons
    ///  with associated true/false values.
    /// </summary>
    internal class RadioPairBinder : IRadioPairBinder
    {
#region IRadioPairBinder Members

        /// <summary>
        /// Binds the specified boolean property to the specified buttons.
        /// </summary>
        /// <param name="iBoolean">The property.</param>
        /// <param name="radioButtonTrue">The radio button true.</param>
        /// <param name="radioButtonFalse">The radio button false.</param>
        public void Bind(IBoolean iBoolean, RadioButton radioButtonTrue, RadioButton radioButtonFalse)
        {
            VpxDebug.Assert(null != radioButtonTrue);
            VpxDebug.Assert(null != radioButtonFalse);

            mRadioButtonTrue = radioButtonTrue;
            mRadioButtonFalse = radioButtonFalse;
            mBoolean = iBoolean;

            // The initial sync runs before the handlers are hooked, so checking the buttons does
            // not write back into the boolean.
            mBoolean_StateChanged(this, EventArgs.Empty);

            HookEvents();
        }
#endregion
        /// <summary>
        /// Hooks the events.
        /// </summary>
        private void HookEvents()
        {
            // If either button is null nothing is hooked and Binded stays false.
            if(null != mRadioButtonTrue && null != mRadioButtonFalse)
            {
                mRadioButtonTrue.CheckedChanged +=
                    new EventHandler(mRadioButtonTrue_CheckedChanged);
                mRadioButtonFalse.CheckedChanged +=
                    new EventHandler(mRadioButtonFalse_CheckedChanged);
                mBoolean.StateChanged +=
                    new EventHandler(mBoolean_StateChanged);
                mBoolean.EnabledChanged +=
                    new EventHandler(mBoolean_EnabledChanged);

                mBinded = true;
            }
        }
        private void UnhookEvents()
        {
            if (null != mRadioButtonTrue
                &&
                null != mRadioButtonFalse
               )
            {
                mRadioButtonTrue.CheckedChanged -=
                    new EventHandler(mRadioButtonTrue_CheckedChanged);
                mRadioButtonFalse.CheckedChanged -=
                    new EventHandler(mRadioButtonFalse_CheckedChanged);
                mBoolean.StateChanged -=
                    new EventHandler(mBoolean_StateChanged);
                mBoolean.EnabledChanged -=
                    new EventHandler(mBoolean_EnabledChanged);
                mBinded = false;
            }
        }

        public bool Binded
        {
            get { return mBinded; }
        }

        #region IControlBinder Members

        public void Unbind()
        {
            UnhookEvents();
            mRadioButtonFalse = null;
            mRadioButtonTrue = null;
            mBoolean = null;
        }

        #endregion

        /// <summary>
        /// Gets called whenever the true radio button is checked
        /// </summary>
        /// <param name="sender">Radio Button</param>
        /// <param name="e">EventArgs</param>
        private void mRadioButtonTrue_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also raises CheckedChanged, so only the button becoming checked writes
            // the state. Switching the pair therefore gives one write.
            if (null != mRadioButtonTrue &&
                mRadioButtonTrue.Checked &&
                null != mBoolean)
                mBoolean.State = true;
        }

        /// <summary>
        /// Gets called whenever the false radio button is checked
        /// </summary>
        /// <param name="sender">Radio Button</param>
        /// <param name="e">EventArgs</param>
        private void mRadioButtonFalse_CheckedChanged(object sender, EventArgs e)
        {
            if (null != mRadioButtonFalse &&
                mRadioButtonFalse.Checked &&
                null != mBoolean)
                mBoolean.State = false;
        }


        /// <summary>
        /// Gets called whenever the State of our binded IData Object has been changed
        /// </summary>
        /// <param name="sender">IData Object</param>
        /// <param name="e">EventArgs</param>
        private void mBoolean_StateChanged(object sender, EventArgs e)
        {
            // Every member is null-checked, so the sync does nothing once Unbind has cleared the
            // fields.
            UpdateControlsFromData();
        }

        /// <summary>
        /// Gets called whenever the Enabled state is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBoolean_EnabledChanged(object sender, EventArgs e)
        {
            // A change in enabled state also triggers a full sync, so the checked state is
            // refreshed as well.
            UpdateControlsFromData();
        }

        /// <summary>
        /// Synchronizes the radio buttons with the model data.
        /// </summary>
        private void UpdateControlsFromData()
        {
            //
            // Update the radio buttons to represent the data
            //
            if (null != mBoolean)
            {
                // The button for the current state is checked first; in a shared container that
                // already clears the other one, and the explicit false keeps the pair consistent
                // otherwise.
                if (mBoolean.State)
                {
                    if (null != mRadioButtonTrue)
                        mRadioButtonTrue.Checked = true;
                    if (null != mRadioButtonFalse)
                        mRadioButtonFalse.Checked = false;
                }
                else
                {
                    if (null != mRadioButtonFalse)
                        mRadioButtonFalse.Checked = true;
                    if (null != mRadioButtonTrue)
                        mRadioButtonTrue.Checked = false;
                }
            }

            // Both buttons follow the single Enabled flag of the boolean.
            if (null != mRadioButtonFalse && null != mBoolean)
                mRadioButtonFalse.Enabled = mBoolean.Enabled;

            if (null != mRadioButtonTrue && null != mBoolean)
                mRadioButtonTrue.Enabled = mBoolean.Enabled;
        }
#region Private Properties

        private RadioButton mRadioButtonTrue;
        private RadioButton mRadioButtonFalse;
        private IBoolean mBoolean ;
        private bool mBinded;
#endregion
    }
}
