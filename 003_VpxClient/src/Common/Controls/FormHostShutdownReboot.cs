/*
 * Collects a required free-text reason alongside a message and title supplied by the caller. OK
 * stays disabled until the reason has non-blank text, and callers read it through Reason after the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// Asks for the reason a host is shut down or restarted. The message says what will happen;
   /// the reason, which the user must give before OK is enabled, is logged as an event on the host.
   /// </summary>
   public class FormHostShutdownReboot : Form
   {
      #region Fields

      private Label mMessageLabel;
      private Label mReasonLabel;
      private TextBox mReasonText;
      private Button mOkButton;
      private Button mCancelButton;

      #endregion

      public FormHostShutdownReboot(string message, string title)
      {
         InitializeComponent();
         Text = title;
         mMessageLabel.Text = message;
         mReasonLabel.Text = Resource.GetString("Common.Controls.FormHostShutdownReboot.Reason");
         mOkButton.Text = Resource.GetString("Common.Controls.DialogBox.OK");
         mCancelButton.Text = Resource.GetString("Common.Controls.DialogBox.Cancel");
         // OK starts disabled, because the reason box is empty.
         UpdateOkButton();
      }

      #region Properties

      /// <summary>The reason the user gave, trimmed.</summary>
      public string Reason
      {
         get { return mReasonText.Text.Trim(); }
      }

      #endregion

      #region Component code

      private void InitializeComponent()
      {
         this.mMessageLabel = new Label();
         this.mReasonLabel = new Label();
         this.mReasonText = new TextBox();
         this.mOkButton = new Button();
         this.mCancelButton = new Button();
         this.SuspendLayout();
         //
         // mMessageLabel
         //
         this.mMessageLabel.Location = new Point(12, 12);
         this.mMessageLabel.Name = "mMessageLabel";
         this.mMessageLabel.Size = new Size(376, 48);
         //
         // mReasonLabel
         //
         this.mReasonLabel.AutoSize = true;
         this.mReasonLabel.Location = new Point(12, 68);
         this.mReasonLabel.Name = "mReasonLabel";
         //
         // mReasonText
         //
         this.mReasonText.Location = new Point(12, 88);
         this.mReasonText.Multiline = true;
         this.mReasonText.Name = "mReasonText";
         this.mReasonText.ScrollBars = ScrollBars.Vertical;
         this.mReasonText.Size = new Size(376, 80);
         this.mReasonText.TabIndex = 0;
         this.mReasonText.TextChanged += new EventHandler(this.mReasonText_TextChanged);
         //
         // mOkButton
         //
         this.mOkButton.DialogResult = DialogResult.OK;
         this.mOkButton.Location = new Point(232, 180);
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.Size = new Size(75, 23);
         this.mOkButton.TabIndex = 1;
         //
         // mCancelButton
         //
         this.mCancelButton.DialogResult = DialogResult.Cancel;
         this.mCancelButton.Location = new Point(313, 180);
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.Size = new Size(75, 23);
         this.mCancelButton.TabIndex = 2;
         //
         // FormHostShutdownReboot
         //
         this.AcceptButton = this.mOkButton;
         this.CancelButton = this.mCancelButton;
         this.ClientSize = new Size(400, 215);
         this.Controls.Add(this.mMessageLabel);
         this.Controls.Add(this.mReasonLabel);
         this.Controls.Add(this.mReasonText);
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.mCancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormHostShutdownReboot";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private void UpdateOkButton()
      {
         // Uses the trimmed text, so a reason made only of spaces or line breaks keeps OK
         // disabled.
         mOkButton.Enabled = Reason.Length > 0;
      }

      /// <summary>
      /// Re-evaluated on every change to the text, whether typed or pasted.
      /// </summary>
      private void mReasonText_TextChanged(object sender, EventArgs e)
      {
         UpdateOkButton();
      }
   }
}
