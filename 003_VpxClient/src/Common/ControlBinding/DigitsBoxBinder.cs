/*
 * Binds an integer INumericalField to a plain TextBox. Bind copies the model value into the box
 * and hooks four handlers. Key presses keep out non-digits, Validating range-checks the text and
 * blocks leaving the box on failure, Validated writes the parsed number to the model, and model
 * changes rewrite the text.
 */
using System;
using System.Windows.Forms;
using VpxClientCommon.Util;

using VpxClient.Common.Localization;
namespace VpxClient.Common.ControlBinding
{
 internal class DigitsBoxBinder : IDigitsBoxBinder {
    
    private INumericalField mNumericalField;
    private TextBox mTextBox;
    private string mValidText;
    
    public void Bind(INumericalField numericalField, TextBox textBox)
    {
        VpxDebug.Assert( ! (null == numericalField) );
        VpxDebug.Assert( ! (null == textBox)        );
        
        mNumericalField = numericalField;
        mTextBox = textBox;
        
        UpdateText();
        mValidText = textBox.Text;
        HookEvents();
    }
    
    private void HookEvents()
    {
        // Handlers are hooked only when both ends are set, and UnhookEvents uses the same test, so
        // a binder whose fields were cleared detaches nothing.
        if (mTextBox != null && mNumericalField != null) {
            mTextBox.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
            mTextBox.Validating += new System.ComponentModel.CancelEventHandler(mTextBox_Validating);
            mTextBox.Validated += new EventHandler(mTextBox_Validated);
            
            mNumericalField.ValueChanged +=
              new EventHandler(mNumericalField_ValueChanged);
        }
    }
    
    public void Unbind() {
        UnhookEvents();
        mNumericalField = null;
        mTextBox = null;
    }
    
    private void UnhookEvents() {
        if (mTextBox != null && mNumericalField != null) {
            mTextBox.KeyPress -= new KeyPressEventHandler(mTextBox_KeyPress);
            mTextBox.Validating -= new System.ComponentModel.CancelEventHandler(mTextBox_Validating);
            mTextBox.Validated -= new EventHandler(mTextBox_Validated);
            mNumericalField.ValueChanged -=
               new EventHandler(mNumericalField_ValueChanged);
        }
    }
    
    protected virtual bool ValidateText() {
        try {
            // Empty or non-numeric text, and values outside the int range, make Parse throw, which
            // counts as invalid. Otherwise the value must lie within Minimum and Maximum
            // inclusive, so with bounds 1 and 10 the text "10" passes and "12" fails.
            int newValue = int.Parse(mTextBox.Text);
            bool max = newValue <= mNumericalField.Maximum;
            bool min = newValue >= mNumericalField.Minimum;
            return max && min;
        }
        catch (Exception) {
            return false;
        }
        
    }
    private string GetErrorMessage()
    {
        String msgBase = VpxClient.Common.Localization.Resource.GetString("Implementation.TextBoxBinder.ValueBetweenParams");
        return String.Format(msgBase, mNumericalField.Minimum, mNumericalField.Maximum);
    }
    
    private void mNumericalField_ValueChanged(object sender,
       EventArgs e)
    {
        UpdateText();
    }
    
    private void UpdateText() {
        if (mNumericalField != null && mTextBox != null) {
            string newText =  mNumericalField.Value.ToString();
            // Writing only on a difference avoids a needless text change. Likewise, ParseText sets
            // the model only when the number changed, so Validated does not raise ValueChanged for
            // the same value.
            if (newText != mTextBox.Text) {
                mTextBox.Text =  newText;
            }
        }
    }
    
    private void ParseText() {
        if (mNumericalField != null && mTextBox != null) {
            string newText = mTextBox.Text;
            int newNumber = int.Parse(newText);
            if (newNumber != mNumericalField.Value) {
                mNumericalField.Value = newNumber;
            }
        }
    }
    
    private void mTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (!ValidateText())
        {
            string message = GetErrorMessage();
            Dialogs.ShowError(message);
            // Cancel keeps focus in the box after the error dialog, so Validated and ParseText run
            // only for text that passed the check.
            e.Cancel = true;
        }
    }
    
    private void mTextBox_Validated(object sender, System.EventArgs e)
    {
        ParseText();
    }
    
    private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Control characters such as Backspace pass so that editing still works. Text that arrives
        // without key presses, such as pasted text, is left to the Validating check.
        if ( ! Char.IsDigit(e.KeyChar) && ! Char.IsControl(e.KeyChar) )
        {
            e.Handled = true;
        }
    }
}
}
