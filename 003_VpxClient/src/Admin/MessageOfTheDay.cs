namespace VpxClient.Admin
{
	using System;
	using VpxClientCommon.Util;
	using VpxClient.Common.Localization;
	using static VpxClient.Common.UICommands.SessionManagement;
	using System.Windows.Forms;

	/// <summary>
	/// Binds an existing text box and OK button to the server's login message. OK is enabled only
	/// while the text differs from the saved message.
	/// </summary>
	public class MessageOfTheDay: System.IDisposable
	{
		#region Controls

		private String m_originalMessage;
		private System.Windows.Forms.TextBox mMessageTextBox;
		private System.Windows.Forms.Button mOkButton;

		#endregion

		#region Constructor

		public MessageOfTheDay(System.Windows.Forms.TextBox textBox, System.Windows.Forms.Button okButton)
		{
			VpxDebug.Assert(textBox != null, "textBox should not be null");
			VpxDebug.Assert(okButton != null, "okButton should not be null");

			mMessageTextBox = textBox;
			mOkButton = okButton;

			// These handlers are removed again in Dispose.
			mOkButton.Click += new System.EventHandler(this.OkButton_Click);
			mMessageTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
		}

		#endregion
	
		#region Init

		// This method actually issues a SOAP call to retrieve the current message and is thus split
		// out of the constructor so that we can show the dialog initially if the call fails.
		public void InitMessage()
		{
			try
			{
				MessageUpdateHandler(SessionMgr.GetMessage());
			}
			catch(Exception ex)
			{
				Dialogs.ShowError(ex.Message, Resource.GetString("Common.Util.Error"));
			}
		}

		#endregion

		#region Enable

		public bool Enabled
		{
			get	{ return mMessageTextBox.Enabled;}
			set 
			{
				mMessageTextBox.Enabled = value;
				UpdateOkEnabled();
			}
		}

		#endregion
	
		#region Message Update Handlers
		public void MessageUpdateHandler(String message)
		{
			try
			{
				// The text in the controls use embedded Environment.Newline chars
				// to signal a new line. The string returned from the server uses \n,
				// so we have to do the appropriate conversion here.
				// Otherwise string comparisons will fail below.
				m_originalMessage = message.Replace("\n", System.Environment.NewLine);
				mMessageTextBox.Text = m_originalMessage;
			}
			catch(Exception ex)
			{
				Dialogs.ShowError(ex.Message, Resource.GetString("Common.Util.Error"));
			}

			UpdateOkEnabled();
		}

		private void UpdateOkEnabled() 
		{
			// Until a message has been loaded, the OK button keeps whatever state it already has.
			if (m_originalMessage != null)
			{
				// If the saved message is "Hi" and the text box shows "Hi!", OK is enabled. Typing
				// back to "Hi" disables it again.
				mOkButton.Enabled = mMessageTextBox.Enabled && (mMessageTextBox.Text != m_originalMessage);
			}
		}

		#endregion

		#region Event Handling

		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateOkEnabled();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{	
			try
			{
				// Trim the string, otherwise we end up locked with a string changed state and
				// we could thrash by repeated...(push button, delete everything, push button, ...)
				String newMsg = mMessageTextBox.Text.Trim();

				// The trimmed text is compared, so "Hi  " against a saved "Hi" sends nothing.
				if (newMsg != m_originalMessage)
				{
					// The saved copy is updated only after the server call, so a call that throws
					// leaves the text unsaved and OK enabled to send it again.
					SessionMgr.UpdateMessage(newMsg);
					m_originalMessage = newMsg;
				}
				else
				{
					// Puts back the saved text, dropping whitespace-only edits so that OK turns
					// off again.
					mMessageTextBox.Text = m_originalMessage;
 				}

				UpdateOkEnabled();
			}
			catch(Exception ex)
			{
				Dialogs.ShowError(ex.Message, Resource.GetString("Common.Util.Error"));
			}
		}
		#endregion

		public void Dispose()
		{
			// Removing a new delegate works because delegates compare equal by target and method.
			if(mMessageTextBox != null) mMessageTextBox.TextChanged -= new System.EventHandler(this.TextBox_TextChanged);
			if(mOkButton != null) mOkButton.Click -= new System.EventHandler(this.OkButton_Click);
			mMessageTextBox = null;
			mOkButton = null;

		}
	}
}
