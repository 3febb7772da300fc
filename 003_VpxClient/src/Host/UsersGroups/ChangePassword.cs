/*
 * Modal dialog that asks for a new administrator password twice. Both text boxes share one
 * TextChanged handler that enables OK only when the entries match and are not empty. The caller
 * reads Password after the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Host.UsersGroups
{
    public class ChangePassword : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label mExplanationLabel;
        private System.Windows.Forms.GroupBox mPasswordGroupBox;
        private System.Windows.Forms.TextBox mPasswordTextBox;
        private System.Windows.Forms.Label mConfirmLabel;
        private System.Windows.Forms.Label mPswdLabel;
        private System.Windows.Forms.TextBox mConfirmTextBox;
        private System.Windows.Forms.Button mOKButton;
        private System.Windows.Forms.Button mCancelButton;

        /// <summary>
        /// Returns the first box's text without checking it; its match with the confirmation is
        /// enforced only through the OK button's enabled state.
        /// </summary>
        public string Password
        {
            get { return mPasswordTextBox.Text; }
        }

        public ChangePassword()
        {
            InitializeComponent();

            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
        }

        /// <summary>
        /// For example "abc" and "abc" give true, "abc" and "abd" give false, and two empty boxes
        /// give false.
        /// </summary>
        private bool ValidatePassword()
        {
            return (mPasswordTextBox.Text == mConfirmTextBox.Text) && (string.Empty != mPasswordTextBox.Text);
        }

        private void mPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            mOKButton.Enabled = ValidatePassword();
        }

        private void mOKButton_Click(object sender, EventArgs e)
        {
            // The designer also sets DialogResult.OK on this button; the explicit assignment and
            // Close end the dialog with that result.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mExplanationLabel = new System.Windows.Forms.Label();
            this.mPasswordGroupBox = new System.Windows.Forms.GroupBox();
            this.mConfirmTextBox = new System.Windows.Forms.TextBox();
            this.mPasswordTextBox = new System.Windows.Forms.TextBox();
            this.mConfirmLabel = new System.Windows.Forms.Label();
            this.mPswdLabel = new System.Windows.Forms.Label();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mPasswordGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExplanationLabel
            // 
            this.mExplanationLabel.Location = new System.Drawing.Point(6, 18);
            this.mExplanationLabel.Name = "mExplanationLabel";
            this.mExplanationLabel.Size = new System.Drawing.Size(367, 38);
            this.mExplanationLabel.TabIndex = 0;
            this.mExplanationLabel.Text = "The administrator or \"root\" password on this ESX host is unset.  Enter a new password:";
            // 
            // mPasswordGroupBox
            // 
            this.mPasswordGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPasswordGroupBox.Controls.Add(this.mConfirmTextBox);
            this.mPasswordGroupBox.Controls.Add(this.mPasswordTextBox);
            this.mPasswordGroupBox.Controls.Add(this.mConfirmLabel);
            this.mPasswordGroupBox.Controls.Add(this.mPswdLabel);
            this.mPasswordGroupBox.Controls.Add(this.mExplanationLabel);
            this.mPasswordGroupBox.Location = new System.Drawing.Point(12, 12);
            this.mPasswordGroupBox.Name = "mPasswordGroupBox";
            this.mPasswordGroupBox.Size = new System.Drawing.Size(379, 119);
            this.mPasswordGroupBox.TabIndex = 1;
            this.mPasswordGroupBox.TabStop = false;
            this.mPasswordGroupBox.Text = "Change Password";
            // 
            // mConfirmTextBox
            // 
            this.mConfirmTextBox.Location = new System.Drawing.Point(127, 79);
            this.mConfirmTextBox.Name = "mConfirmTextBox";
            this.mConfirmTextBox.PasswordChar = '*';
            this.mConfirmTextBox.Size = new System.Drawing.Size(220, 21);
            this.mConfirmTextBox.TabIndex = 4;
            this.mConfirmTextBox.TextChanged += new System.EventHandler(this.mPasswordTextBox_TextChanged);
            // 
            // mPasswordTextBox
            // 
            this.mPasswordTextBox.Location = new System.Drawing.Point(127, 53);
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.PasswordChar = '*';
            this.mPasswordTextBox.Size = new System.Drawing.Size(220, 21);
            this.mPasswordTextBox.TabIndex = 3;
            this.mPasswordTextBox.TextChanged += new System.EventHandler(this.mPasswordTextBox_TextChanged);
            // 
            // mConfirmLabel
            // 
            this.mConfirmLabel.Location = new System.Drawing.Point(30, 82);
            this.mConfirmLabel.Name = "mConfirmLabel";
            this.mConfirmLabel.Size = new System.Drawing.Size(91, 23);
            this.mConfirmLabel.TabIndex = 2;
            this.mConfirmLabel.Text = "Confirm: ";
            // 
            // mPswdLabel
            // 
            this.mPswdLabel.Location = new System.Drawing.Point(30, 56);
            this.mPswdLabel.Name = "mPswdLabel";
            this.mPswdLabel.Size = new System.Drawing.Size(91, 17);
            this.mPswdLabel.TabIndex = 1;
            this.mPswdLabel.Text = "Password:";
            // 
            // mOKButton
            // 
            this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Enabled = false;
            this.mOKButton.Location = new System.Drawing.Point(229, 137);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new System.Drawing.Size(75, 23);
            this.mOKButton.TabIndex = 2;
            this.mOKButton.Text = "OK";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(315, 137);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 3;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.mOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(403, 168);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mPasswordGroupBox);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ChangePassword";
            this.Text = "Change Administrator Password";
            this.mPasswordGroupBox.ResumeLayout(false);
            this.mPasswordGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
