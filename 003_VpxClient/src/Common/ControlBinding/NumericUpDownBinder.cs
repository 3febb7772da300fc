namespace VpxClient.Common.ControlBinding
{

        using System;
        using System.Windows.Forms;

        #region NumericUpDownBinder class

        /// <summary>
        /// Use this class to bind a numericUpDown to an IDataField of type NumericTextField.
        /// </summary>
        internal class NumericUpDownBinder : INumericUpDownBinder
        {
                private INumericalField mNumericalField;
                private NumericUpDown mNumericUpDown;

                #region Public Methods


                /// <summary>
                /// Binds the numeric updown to the property.
                /// </summary>
                /// <param name="numericalField">The property.</param>
                /// <param name="numericUpDown">The numeric updown.</param>
                public void Bind(
                        INumericalField numericalField,
                        NumericUpDown numericUpDown)
                {
                        VpxDebug.Assert(null != numericalField);
                        VpxDebug.Assert(null != numericUpDown);

                        // Save our variables
                        mNumericalField = numericalField;
                        mNumericUpDown = numericUpDown;

                        //
                        // Initialize our control
                        //
                        mNumericUpDown.Maximum = (decimal)numericalField.Maximum;
                        mNumericUpDown.Minimum = (decimal)numericalField.Minimum;
                        // Value is set last because NumericUpDown throws
                        // ArgumentOutOfRangeException for a Value outside Minimum..Maximum, so the
                        // field's value must already lie within its own bounds.
                        mNumericUpDown.Value = (decimal)mNumericalField.Value;

                        // Events are hooked only after the initial copy, so filling the control
                        // does not write back into the field.
                        HookEvents();
                }

                /// <summary>
                /// Hooks the events.
                /// </summary>
                private void HookEvents()
                {
                        mNumericUpDown.KeyPress +=
                                new KeyPressEventHandler(OnNumericUpDownKeyPress);
                        mNumericUpDown.ValueChanged +=
                                new EventHandler(mNumericUpDown_ValueChanged);
                        mNumericalField.ValueChanged +=
                                new EventHandler(mNumericalField_ValueChanged);
                }


                /// <summary>
                /// Stops listening to any events.
                /// </summary>
                private void UnhookEvents()
                {
                        // A new delegate instance still removes the handler, because delegates
                        // compare equal by target and method.
                        mNumericUpDown.KeyPress -=
                                new KeyPressEventHandler(OnNumericUpDownKeyPress);
                        mNumericUpDown.ValueChanged -=
                                new EventHandler(mNumericUpDown_ValueChanged);
                        mNumericalField.ValueChanged -=
                                new EventHandler(mNumericalField_ValueChanged);
                }

                /// <summary>
                /// Removes bindings, allowing the control to be
                /// rebinded to another property.
                /// </summary>
                public void Unbind()
                {
                        // Unhook before clearing the fields, because UnhookEvents dereferences
                        // both of them.
                        UnhookEvents();
                        mNumericalField = null;
                        mNumericUpDown = null;
                }

                /// <summary>
                /// This allows any external contol to limit input in a NumericUpDown
                /// </summary>
                /// <param name="upDown">The numeric updown.</param>
                public static void RestrictInput(NumericUpDown upDown)
                {
                        // Each call adds one more handler, and each UnRestrictInput call removes
                        // one.
                        upDown.KeyPress += new KeyPressEventHandler(OnNumericUpDownKeyPress);
                }

                /// <summary>
                /// This allows an external class to remove the limits placed on a Numeric Updown with RestrictInput
                /// </summary>
                /// <param name="upDown">The numeric updown.</param>
                public static void UnRestrictInput(NumericUpDown upDown)
                {
                        upDown.KeyPress -= new KeyPressEventHandler(OnNumericUpDownKeyPress);
                }

                #endregion

                #region Private Methods

                /// <summary>
                /// Called when [numeric up down key press].
                /// There is no way to limit input in a NumericUpDown in 1.1
                /// </summary>
                /// <param name="sender">The sender.</param>
                /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
                private static void OnNumericUpDownKeyPress(object sender, KeyPressEventArgs e)
                {
                        // '-' and '.' count as punctuation, so only digits and control keys such
                        // as Backspace reach the control.
                        if (Char.IsLetter(e.KeyChar) || Char.IsPunctuation(e.KeyChar) || Char.IsSymbol(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
                        {
                                e.Handled = true;
                        }
                }


                /// <summary>
                /// Gets called when mNumericUpDown_ValueChanged()
                /// </summary>
                /// <param name="sender">The numeric up down</param>
                /// <param name="e">EventArgs</param>
                private void mNumericUpDown_ValueChanged(object sender, EventArgs e)
                {
                        // The cast truncates toward zero, so a value of 3.7 stores 3 in the field.
                        if (null != mNumericalField && null != mNumericUpDown)
                                mNumericalField.Value = (int)mNumericUpDown.Value;
                }


                /// <summary>
                /// Gets called whenever the value of the binded IDataInt changes.
                /// </summary>
                /// <param name="sender">The IDataInt</param>
                /// <param name="e">EventArgs</param>
                private void mNumericalField_ValueChanged(object sender, EventArgs e)
                {
                        // The control is not listened to while it is filled: new bounds clamp its
                        // old value and raise ValueChanged, which would write that clamped value
                        // back over the field's new one.
                        if (null != mNumericalField && null != mNumericUpDown)
                        {
                                mNumericUpDown.ValueChanged -= new EventHandler(mNumericUpDown_ValueChanged);
                                mNumericUpDown.Maximum = (decimal)mNumericalField.Maximum;
                                mNumericUpDown.Minimum = (decimal)mNumericalField.Minimum;
                                mNumericUpDown.Value = (decimal)mNumericalField.Value;
                                mNumericUpDown.ValueChanged += new EventHandler(mNumericUpDown_ValueChanged);
                        }
                }
                #endregion
        }

        #endregion
}
