using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// A dialog for editing Alarm/Action notes.
   /// </summary>
   public class EditNotesDlg : System.Windows.Forms.Form
   {
      private IContainer components;
      private System.Windows.Forms.TextBox mNotesTextBox;
      private System.Windows.Forms.Button mOkButton;
      private System.Windows.Forms.Button mCancelButton;

      private string mNotesText = "";

      public EditNotesDlg()
      {
         // Required for Win Form Designer support
         InitializeComponent();

         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      public EditNotesDlg(string notesText) : this()
      {
         mNotesText = notesText;
         // The box shows the notes in CRLF form, and OnOk compares against the same conversion, so
         // unchanged notes are not mistaken for an edit. Select(0, 0) puts the caret at the start
         // without selecting the text.
         mNotesTextBox.Text = VirtualInfrastructure.Utils.StringOps.ToCrLf(mNotesText);
         mNotesTextBox.Select(0, 0);
      }

      public string NotesText {get { return mNotesText; }}

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Event handler for the OK button click event.
      /// </summary>
      private void OnOk(object sender, System.EventArgs e)
      {
         // Update the Notes property on the action if anything has changed.
         if (mNotesTextBox.Text != VirtualInfrastructure.Utils.StringOps.ToCrLf(mNotesText))
         {
            // After an edit, NotesText holds the text box content in CRLF form.
            mNotesText = mNotesTextBox.Text;
         }
         else
         {
            // The DialogResult.Cancel value is assigned here and not in the button properties 
            // in the Windows Forms Designer, so that the caller can check whether the dialog was
            // cancelled.
            this.DialogResult = DialogResult.Cancel;
            // mOkButton carries DialogResult.OK, so this branch is the only way OK returns Cancel.
            Close();
         }
      }

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNotesDlg));
         this.mNotesTextBox = new System.Windows.Forms.TextBox();
         this.mOkButton = new System.Windows.Forms.Button();
         this.mCancelButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mNotesTextBox
         // 
         this.mNotesTextBox.AcceptsReturn = true;
         this.mNotesTextBox.AcceptsTab = true;
         resources.ApplyResources(this.mNotesTextBox, "mNotesTextBox");
         this.mNotesTextBox.Name = "mNotesTextBox";
         // 
         // mOkButton
         // 
         resources.ApplyResources(this.mOkButton, "mOkButton");
         this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.UseVisualStyleBackColor = true;
         this.mOkButton.Click += new System.EventHandler(this.OnOk);
         // 
         // mCancelButton
         // 
         resources.ApplyResources(this.mCancelButton, "mCancelButton");
         this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.UseVisualStyleBackColor = true;
         // 
         // EditNotesDlg
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mCancelButton;
         this.Controls.Add(this.mCancelButton);
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.mNotesTextBox);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "EditNotesDlg";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
