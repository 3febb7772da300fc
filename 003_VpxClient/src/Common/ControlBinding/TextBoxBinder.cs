namespace VpxClient.Common.ControlBinding
{
#region Using Directives

    using System;
    using System.Windows.Forms;


#endregion

    /// <summary>
    /// Use this class to bind a textbox to an IData of type string.
    /// </summary>
    internal class TextBoxBinder : ITextBoxBinder
    {
        private TextBox mTextBox;
        private ITextField mTextField;
        /// <summary>
        /// This is only the default; each Bind overwrites it.
        /// </summary>
        private bool mAutoTrim = true;

#region Public Methods

        /// <summary>
        /// Binds the text box to the property.
        /// </summary>
        /// <param name="textField">The property.</param>
        /// <param name="textBox">The text box.</param>
        public void Bind(ITextField textField, TextBox textBox)
        {
            Bind(textField,textBox,true);
        }

        /// <summary>
        /// Binds the text box to the property.
        /// </summary>
        /// <param name="textField">The property.</param>
        /// <param name="textBox">The text box.</param>
        /// <param name="autoTrim">Whether to trim whitespace when the text box loses focus.</param>
        public void Bind(ITextField textField, TextBox textBox, bool autoTrim)
        {
            // The field is copied from the textField before the controls are filled, so later
            // Leave events see the new setting.
            mAutoTrim = autoTrim;
            
            VpxDebug.Assert(null != textField);
            VpxDebug.Assert(null != textBox);

            // Save our variables
            mTextBox      = textBox;
            mTextField = textField;

            // Update initial control's text
            mTextBox.Text = textField.Text;

            // Hook up events!
            HookEvents();
        }

        #endregion // Public Methods
    
        /// <summary>
        /// Hooks the events.
        /// </summary>
        private void HookEvents()
        {
            if (null != mTextBox)
            {
                mTextBox.TextChanged +=
                    new EventHandler(mTextBox_TextChanged);
                mTextBox.Leave +=
                    new EventHandler(mTextBox_Leave);
            }
            
            if (null != mTextField)
            {
                mTextField.TextChanged +=
                    new EventHandler(mTextProperty_TextChanged);
            }
        }

        /// <summary>
        /// Stops listening to any events.
        /// </summary>
        private void UnhookEvents()
        {
            if (null != mTextBox)
            {
                mTextBox.TextChanged -=
                    new EventHandler(mTextBox_TextChanged);
                mTextBox.Leave -=
                    new EventHandler(mTextBox_Leave);
            }
            if (null != mTextField)
            {
                mTextField.TextChanged -=
                    new EventHandler(mTextProperty_TextChanged);
            }
        }
  
    
        /// <summary>
        /// Gets called whenever our TextBox's Text has changed.
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void mTextBox_TextChanged(object sender, EventArgs e)
        {
            // TextBox raises TextChanged on each keystroke, so the field follows every edit. With
            // TextField the echo stops because its setter raises only when the text differs.
            if (null != mTextField && null != mTextBox)
                mTextField.Text = mTextBox.Text;
    }


        /// <summary>
        /// Gets called whenever the Text property of the IData Object 
        /// we bind to has changed.
        /// </summary>
        /// <param name="sender">The text field</param>
        /// <param name="e">EventArgs</param>
        private void mTextProperty_TextChanged(object sender, EventArgs e)
        {
            if (null != mTextField && null != mTextBox)
                mTextBox.Text = mTextField.Text;
        }

        /// <summary>
        /// Removes bindings, allowing the control to be
        /// rebinded to another property.
        /// </summary>
        public void Unbind()
        {
            // The control and field references are kept; a later Bind replaces them.
            UnhookEvents();
        }

#region Private Methods

        /// <summary>
        /// Called when the mTextBox has lost focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTextBox_Leave(object sender, EventArgs e)
        {
            TrimTextBoxSpaces();
        }

        /// <summary>
        /// Trims whitespace from this textbox.
        /// </summary>
        private void TrimTextBoxSpaces()
        {
            if (null != mTextBox && mAutoTrim)
            {
                // The trimmed text goes back through TextChanged into the field, so "  abc "
                // becomes "abc" in both.
                mTextBox.Text = mTextBox.Text.Trim();
            }
        }
        #endregion // Private Methods
    }
}
