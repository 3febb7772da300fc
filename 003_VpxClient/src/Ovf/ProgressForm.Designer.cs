using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.Ovf 
{
   partial class ProgressForm
   {
      private System.ComponentModel.IContainer components;
      private Label mExportStatusLabel;
      private Timer timer;
      private Label mDescriptionLabel;
      private Label mTimeRemainingLabel;
      private ProgressBar mProgressBar;
      private Button mButton;

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
         this.mExportStatusLabel = new Label();
         this.timer = new Timer(this.components);
         this.mDescriptionLabel = new Label();
         this.mTimeRemainingLabel = new Label();
         this.mProgressBar = new ProgressBar();
         this.mButton = new Button();
         this.SuspendLayout();
         // 
         // mExportStatusLabel
         //
         this.mExportStatusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mExportStatusLabel.Location = new Point(13, 37);
         this.mExportStatusLabel.Name = "mExportStatusLabel";
         this.mExportStatusLabel.Size = new Size(353, 45);
         this.mExportStatusLabel.TabIndex = 9;
         // 
         // timer
         // 
         this.timer.Enabled = true;
         this.timer.Interval = 300;
         this.timer.Tick += new EventHandler(timer_Tick);
         // 
         // mDescriptionLabel
         // 
         this.mDescriptionLabel.AutoSize = true;
         this.mDescriptionLabel.Location = new Point(13, 9);
         this.mDescriptionLabel.Name = "mDescriptionLabel";
         this.mDescriptionLabel.Size = new Size(0, 13);
         this.mDescriptionLabel.TabIndex = 8;
         // 
         // mTimeRemainingLabel
         // 
         this.mTimeRemainingLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mTimeRemainingLabel.Location = new Point(16, 111);
         this.mTimeRemainingLabel.Name = "mTimeRemainingLabel";
         this.mTimeRemainingLabel.Size = new Size(353, 18);
         this.mTimeRemainingLabel.TabIndex = 7;
         this.mTimeRemainingLabel.Text = "0 minutes and 32 seconds remaining";
         // 
         // mProgressBar
         //
         this.mProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mProgressBar.Location = new Point(16, 85);
         this.mProgressBar.Name = "mProgressBar";
         this.mProgressBar.Size = new Size(271, 23);
         this.mProgressBar.TabIndex = 6;
         // 
         // mButton
         // 
         this.mButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mButton.DialogResult = DialogResult.Cancel;
         this.mButton.Location = new Point(293, 85);
         this.mButton.Name = "mButton";
         this.mButton.Size = new Size(75, 23);
         this.mButton.TabIndex = 5;
         this.mButton.Text = "Cancel";
         this.mButton.UseVisualStyleBackColor = true;
         this.mButton.Click += new EventHandler(this.mButton_Click);
         // 
         // ProgressForm
         //
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(377, 138);
         this.Controls.Add(this.mExportStatusLabel);
         this.Controls.Add(this.mDescriptionLabel);
         this.Controls.Add(this.mTimeRemainingLabel);
         this.Controls.Add(this.mProgressBar);
         this.Controls.Add(this.mButton);
         this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MaximumSize = new Size(385, 172);
         this.MinimumSize = new Size(385, 172);
         this.Name = "ProgressForm";
         this.SizeGripStyle = SizeGripStyle.Hide;
         this.Text = "ProgressForm";
         this.FormClosing += new FormClosingEventHandler(this.ProgressForm_FormClosing);
         this.Load += new EventHandler(this.ProgressForm_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
