namespace VpxClient.HostConfig
{
   partial class TimeConfigurationForm
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeConfigurationForm));
         this.mTimeTabControl = new System.Windows.Forms.TabControl();
         this.mGeneralTab = new System.Windows.Forms.TabPage();
         this.mNTPGroupBox = new System.Windows.Forms.GroupBox();
         this.mNTPOptionsButton = new System.Windows.Forms.Button();
         this.mNTPEnabledCheckbox = new System.Windows.Forms.CheckBox();
         this.mProtocolValue = new System.Windows.Forms.Label();
         this.mOutgoingPortValue = new System.Windows.Forms.Label();
         this.mProtocolsLabel = new System.Windows.Forms.Label();
         this.mNTPOutgoing = new System.Windows.Forms.Label();
         this.mDateTimeGroupBox = new System.Windows.Forms.GroupBox();
         this.mNoteLabel = new System.Windows.Forms.Label();
         this.mTimeLabel = new System.Windows.Forms.Label();
         this.mDateLabel = new System.Windows.Forms.Label();
         this.mDateTimeLabel = new System.Windows.Forms.Label();
         this.mOKButton = new System.Windows.Forms.Button();
         this.mCancelButton = new System.Windows.Forms.Button();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.mTimePicker = new System.Windows.Forms.DateTimePicker();
         this.mDatePicker = new System.Windows.Forms.DateTimePicker();
         this.mTimeTabControl.SuspendLayout();
         this.mGeneralTab.SuspendLayout();
         this.mNTPGroupBox.SuspendLayout();
         this.mDateTimeGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mTimeTabControl
         // 
         resources.ApplyResources(this.mTimeTabControl, "mTimeTabControl");
         this.mTimeTabControl.Controls.Add(this.mGeneralTab);
         this.mTimeTabControl.Name = "mTimeTabControl";
         this.mTimeTabControl.SelectedIndex = 0;
         // 
         // mGeneralTab
         // 
         this.mGeneralTab.Controls.Add(this.mNTPGroupBox);
         this.mGeneralTab.Controls.Add(this.mDateTimeGroupBox);
         resources.ApplyResources(this.mGeneralTab, "mGeneralTab");
         this.mGeneralTab.Name = "mGeneralTab";
         this.mGeneralTab.UseVisualStyleBackColor = true;
         // 
         // mNTPGroupBox
         // 
         resources.ApplyResources(this.mNTPGroupBox, "mNTPGroupBox");
         this.mNTPGroupBox.Controls.Add(this.mNTPOptionsButton);
         this.mNTPGroupBox.Controls.Add(this.mNTPEnabledCheckbox);
         this.mNTPGroupBox.Controls.Add(this.mProtocolValue);
         this.mNTPGroupBox.Controls.Add(this.mOutgoingPortValue);
         this.mNTPGroupBox.Controls.Add(this.mProtocolsLabel);
         this.mNTPGroupBox.Controls.Add(this.mNTPOutgoing);
         this.mNTPGroupBox.Name = "mNTPGroupBox";
         this.mNTPGroupBox.TabStop = false;
         // 
         // mNTPOptionsButton
         // 
         resources.ApplyResources(this.mNTPOptionsButton, "mNTPOptionsButton");
         this.mNTPOptionsButton.Name = "mNTPOptionsButton";
         this.mNTPOptionsButton.UseVisualStyleBackColor = true;
         this.mNTPOptionsButton.Click += new System.EventHandler(this.mNTPOptionsButton_Click);
         // 
         // mNTPEnabledCheckbox
         // 
         resources.ApplyResources(this.mNTPEnabledCheckbox, "mNTPEnabledCheckbox");
         this.mNTPEnabledCheckbox.Name = "mNTPEnabledCheckbox";
         this.mNTPEnabledCheckbox.UseVisualStyleBackColor = true;
         // 
         // mProtocolValue
         // 
         resources.ApplyResources(this.mProtocolValue, "mProtocolValue");
         this.mProtocolValue.Name = "mProtocolValue";
         // 
         // mOutgoingPortValue
         // 
         resources.ApplyResources(this.mOutgoingPortValue, "mOutgoingPortValue");
         this.mOutgoingPortValue.Name = "mOutgoingPortValue";
         // 
         // mProtocolsLabel
         // 
         resources.ApplyResources(this.mProtocolsLabel, "mProtocolsLabel");
         this.mProtocolsLabel.Name = "mProtocolsLabel";
         // 
         // mNTPOutgoing
         // 
         resources.ApplyResources(this.mNTPOutgoing, "mNTPOutgoing");
         this.mNTPOutgoing.Name = "mNTPOutgoing";
         // 
         // mDateTimeGroupBox
         // 
         resources.ApplyResources(this.mDateTimeGroupBox, "mDateTimeGroupBox");
         this.mDateTimeGroupBox.Controls.Add(this.mNoteLabel);
         this.mDateTimeGroupBox.Controls.Add(this.mTimePicker);
         this.mDateTimeGroupBox.Controls.Add(this.mDatePicker);
         this.mDateTimeGroupBox.Controls.Add(this.mTimeLabel);
         this.mDateTimeGroupBox.Controls.Add(this.mDateLabel);
         this.mDateTimeGroupBox.Controls.Add(this.mDateTimeLabel);
         this.mDateTimeGroupBox.Name = "mDateTimeGroupBox";
         this.mDateTimeGroupBox.TabStop = false;
         // 
         // mNoteLabel
         // 
         resources.ApplyResources(this.mNoteLabel, "mNoteLabel");
         this.mNoteLabel.Name = "mNoteLabel";
         // 
         // mTimeLabel
         // 
         resources.ApplyResources(this.mTimeLabel, "mTimeLabel");
         this.mTimeLabel.Name = "mTimeLabel";
         // 
         // mDateLabel
         // 
         resources.ApplyResources(this.mDateLabel, "mDateLabel");
         this.mDateLabel.Name = "mDateLabel";
         // 
         // mDateTimeLabel
         // 
         resources.ApplyResources(this.mDateTimeLabel, "mDateTimeLabel");
         this.mDateTimeLabel.Name = "mDateTimeLabel";
         // 
         // mOKButton
         // 
         resources.ApplyResources(this.mOKButton, "mOKButton");
         this.mOKButton.Name = "mOKButton";
         this.mOKButton.UseVisualStyleBackColor = true;
         this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
         // 
         // mCancelButton
         // 
         resources.ApplyResources(this.mCancelButton, "mCancelButton");
         this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.UseVisualStyleBackColor = true;
         this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
         // 
         // mHelpButton
         // 
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.UseVisualStyleBackColor = true;
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // mTimePicker
         // 
         this.mTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
         resources.ApplyResources(this.mTimePicker, "mTimePicker");
         this.mTimePicker.Name = "mTimePicker";
         this.mTimePicker.ShowUpDown = true;
         // 
         // mDatePicker
         // 
         resources.ApplyResources(this.mDatePicker, "mDatePicker");
         this.mDatePicker.Name = "mDatePicker";
         this.mDatePicker.Validating += new System.ComponentModel.CancelEventHandler(this.mDatePicker_Validating);
         // 
         // TimeConfigurationForm
         // 
         this.AcceptButton = this.mOKButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mCancelButton;
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.mCancelButton);
         this.Controls.Add(this.mOKButton);
         this.Controls.Add(this.mTimeTabControl);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "TimeConfigurationForm";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.mTimeTabControl.ResumeLayout(false);
         this.mGeneralTab.ResumeLayout(false);
         this.mNTPGroupBox.ResumeLayout(false);
         this.mNTPGroupBox.PerformLayout();
         this.mDateTimeGroupBox.ResumeLayout(false);
         this.mDateTimeGroupBox.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.TabControl mTimeTabControl;
      private System.Windows.Forms.TabPage mGeneralTab;
      private System.Windows.Forms.Button mOKButton;
      private System.Windows.Forms.Button mCancelButton;
      private System.Windows.Forms.Button mHelpButton;
      private System.Windows.Forms.GroupBox mDateTimeGroupBox;
      private System.Windows.Forms.Label mTimeLabel;
      private System.Windows.Forms.Label mDateLabel;
      private System.Windows.Forms.Label mDateTimeLabel;
      private System.Windows.Forms.GroupBox mNTPGroupBox;
      private System.Windows.Forms.Label mProtocolValue;
      private System.Windows.Forms.Label mOutgoingPortValue;
      private System.Windows.Forms.Label mProtocolsLabel;
      private System.Windows.Forms.Label mNTPOutgoing;
      private System.Windows.Forms.Button mNTPOptionsButton;
      private System.Windows.Forms.CheckBox mNTPEnabledCheckbox;
      private System.Windows.Forms.DateTimePicker mTimePicker;
      private System.Windows.Forms.DateTimePicker mDatePicker;

      private System.Windows.Forms.Label mNoteLabel;
   }
}
