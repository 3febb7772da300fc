namespace VpxClient.Common.ControlBinding
{
        using System;
        using System.Collections;
        using System.ComponentModel;
        using System.Windows.Forms;

        /// <summary>
        /// Binds a group of radio buttons to an enumerated choice.
        /// </summary>
        internal class RadioGroupBinder : IRadioGroupBinder
        {
                ArrayList mRadioButtons = new ArrayList();
                IEnum mChoiceSwitch;
                bool mBinded;

                #region IRadioGroupBinder Implementation

                /// <summary>
                /// Only this path sets mBinded, so Unbind must run before the group can be bound
                /// again.
                /// </summary>
                void IRadioGroupBinder.Bind(
                        IEnum ichoice,
                        params RadioButton[] group)
                {
                        VpxDebug.Assert(!mBinded);
                        Bind(ichoice, group);
                        mBinded = true;
                }

                #endregion

                #region IControlBinder Implementation

                //
                // IControlBinder::Unbind()
                //
                void IControlBinder.Unbind()
                {
                        Unbind();
                }

                #endregion

                /// <summary>
                /// Binds.
                /// </summary>
                /// <param name="ichoice">The ichoice.</param>
                /// <param name="group">The group.</param>
                private void Bind(
                        IEnum ichoice,
                        params RadioButton[] group)
                {
                        VpxDebug.Assert(!mBinded);

                        // Clear our previous radio buttons
                        mRadioButtons.Clear();

                        // Subscribe to our IChoice events
                        mChoiceSwitch = ichoice;
                        // An empty group returns before any event is hooked, yet the caller still
                        // marks the binder as bound.
                        if (0 == group.GetLength(0))
                        {
                                VpxDebug.Assert(false);
                                return;
                        }
                        ichoice.EnabledChanged += new EventHandler(OnEnabledChanged);

                        // Load all the radio buttons of this choice
                        foreach (RadioButton radio in group)
                        {
                                VpxDebug.Assert(null != radio);
                                // A null entry is still added, so indices in mRadioButtons match
                                // the order of the group passed in.
                                mRadioButtons.Add(radio);

                                // Subscribe to the radio button's events
                                if (null != radio)
                                {
                                        VpxDebug.Assert(null != radio.Parent);
                                        radio.CheckedChanged += new EventHandler(radio_CheckedChanged);
                                }
                        }

                        // Update the group
                        UpdateButtons();
                }

                /// <summary>
                /// Updates the buttons.
                /// </summary>
                private void UpdateButtons()
                {
                        foreach (RadioButton radio in mRadioButtons)
                        {
                                if (null != radio && null != radio.Tag)
                                {
                                        // Tag must hold a boxed int choice index; any other type
                                        // throws InvalidCastException here.
                                        int index = (int)radio.Tag;
                                        // Set the choice
                                        if (mChoiceSwitch.GetChoice() == index)
                                        {
                                                // Only the matching button is checked. Buttons in
                                                // the same container with AutoCheck on clear each
                                                // other, and CheckedChanged is already hooked here,
                                                // so this echoes SetChoice with the current choice.
                                                radio.Checked = true;
                                        }

                                        // Update enabled/disabled state
                                        radio.Enabled = mChoiceSwitch.IsEnabled(index);
                                }
                                else
                                {
                                        VpxDebug.Assert(null != radio && null != radio.Tag);
                                }
                        }
                }

                /// <summary>
                /// Unbinds this instance.
                /// </summary>
                private void Unbind()
                {
                        foreach (RadioButton radio in mRadioButtons)
                        {
                                // Unhook radio button events
                                if (null != radio)
                                {
                                        radio.CheckedChanged -= new EventHandler(radio_CheckedChanged);
                                }
                        }
                        mRadioButtons.Clear();
                        if (null != mChoiceSwitch)
                        {
                                mChoiceSwitch.EnabledChanged -= new EventHandler(OnEnabledChanged);
                        }
                        mChoiceSwitch = null;
                        // Clearing the flag lets the explicit Bind pass its assertion again.
                        mBinded = false;
                }


                /// <summary>
                /// Handles the CheckedChanged event of the radio control.
                /// </summary>
                /// <param name="sender">The source of the event.</param>
                /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
                private void radio_CheckedChanged(object sender, EventArgs e)
                {
                        // Ensure that the radio is one in our group
                        if (mRadioButtons.Contains(sender))
                        {
                                // Get the selected button
                                RadioButton checkedRadio = sender as RadioButton;
                                VpxDebug.Assert(null != checkedRadio);
                                // CheckedChanged fires for both the button losing its check and
                                // the one gaining it; only the checked one writes the choice.
                                if (checkedRadio != null && checkedRadio.Checked)
                                {
                                        // Get the index
                                        int index = (int)checkedRadio.Tag;

                                        // Set the choice!
                                        mChoiceSwitch.SetChoice(index);
                                }
                        }
                }

                /// <summary>
                /// Unbinds when the parent is closing.
                /// </summary>
                /// <param name="sender">The sender.</param>
                /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
                private void parent_Closing(object sender, CancelEventArgs e)
                {
                        if (mBinded)
                        {
                                Unbind();
                        }
                }


                /// <summary>
                /// Gets called when [enabled changed].  This will enable/disable the group of
                /// radio buttons.
                /// </summary>
                /// <param name="sender">The sender.</param>
                /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
                private void OnEnabledChanged(object sender, EventArgs e)
                {
                        foreach (RadioButton radio in mRadioButtons)
                        {
                                // Every button's enabled state is read again, because the event
                                // does not say which choice changed.
                                if (null != radio)
                                {
                                        radio.Enabled = mChoiceSwitch.IsEnabled((int)radio.Tag);
                                }
                        }
                }
        }
}
