/*
 * Shows a dialog that tracks a ProgressData for importing or exporting a named VM. The designer's
 * timer calls timer_Tick every 300 ms. Each tick refreshes the bar, title, status and time
 * estimate from the shared data, turns Cancel into Close once the work is finished, and closes the
 * form after a click. Closing the window before the work finishes also cancels it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.Ovf 
{
   public partial class ProgressForm : Form
   {
      private ProgressData mProgress;
      private string mVmName;
      private Mode mMode;
      /// <summary>
      /// Starts at DateTime.MinValue so the first refresh computes an estimate at once. Later
      /// estimates are at least 3 seconds apart unless the work has finished.
      /// </summary>
      private DateTime mLastTimeEstimate;
      /// <summary>
      /// True until the work finishes, and decides whether a click cancels or closes.
      /// </summary>
      private bool mIsCancelButton;
      private bool mCancelClicked;
      private bool mCloseClicked;

      public enum Mode
      {
         Import,
         Export
      };

      public ProgressForm(ProgressData progress, string vmName, Mode mode)
      {
         mProgress = progress;
         mVmName = vmName;
         mMode = mode;
         mLastTimeEstimate = DateTime.MinValue;
         mCancelClicked = false;
         mCloseClicked = false;
         mIsCancelButton = true;

         InitializeComponent();

         mButton.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.Cancel");
         if (mMode == Mode.Export)
         {
            string format = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.ExportDescription");
            mDescriptionLabel.Text = String.Format(format, vmName);
         }
         else
         {
            string format = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.ImportDescription");
            mDescriptionLabel.Text = String.Format(format, vmName);
         }
      }
      
      private void PopulateUI()
      {
         // The percent is truncated and clamped to the bar's range, so 104.6 becomes the maximum.
         // Once the work has finished it is forced to the maximum.
         int percent = (int)mProgress.Percent;
         if (percent > mProgressBar.Maximum)
         {
            percent = mProgressBar.Maximum;
         }
         else if (percent < mProgressBar.Minimum)
         {
            percent = mProgressBar.Minimum;
         } 

         if (mProgress.Finished)
         {
            // Deal with rounding problems at the end of export
            percent = mProgressBar.Maximum;
         }

         if (mProgressBar.Value != percent)
         {
            mProgressBar.Value = percent;
         }

         string label;
         if (mMode == Mode.Export)
         {
            label = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.ExportTitle");
         }
         else
         {
            label = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.ImportTitle");
         }

         string title = String.Format(label, percent);
         if (this.Text != title)
         {
            this.Text = title;
         }

         string status = mProgress.Description;
         if (mExportStatusLabel.Text != status)
         {
            mExportStatusLabel.Text = status;
         }

         if (mLastTimeEstimate.AddSeconds(3) < DateTime.Now || mProgress.Finished)
         {
            mLastTimeEstimate = DateTime.Now;

            string remain;
            TimeSpan ts = mProgress.TimeRemaining;
            // No text is shown when there is no estimate yet, when the work is finished, or when
            // under one second is left.
            if (ts == TimeSpan.MinValue || mProgress.Finished || ts.TotalSeconds < 1)
            {
               remain = String.Empty;
            } 
            else if (ts.TotalSeconds < 30)
            {
               // Under 30 s the exact seconds are shown, so 12.7 s gives 0 minutes and 12 seconds.
               string labelText = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.TimeFormat");
               remain = String.Format(labelText, (int)ts.TotalMinutes, ts.Seconds);
            }
            else if (ts.TotalMinutes < 5)
            {
               string labelText = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.TimeFormat");
               // Under 5 minutes the seconds are rounded down to a multiple of 5, so 2 min 47 s
               // shows as 2 minutes 45 seconds.
               int rounded = ts.Seconds - (ts.Seconds % 5);
               remain = String.Format(labelText, (int)ts.TotalMinutes, rounded);
            } 
            else 
            {
               // From 5 minutes on, only whole minutes are shown.
               string labelText = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.TimeFormatMinutes");
               remain = String.Format(labelText, (int)ts.TotalMinutes);
            }

            if (mTimeRemainingLabel.Text != remain)
            {
               mTimeRemainingLabel.Text = remain;
            }
         }
      }

      private void timer_Tick(object sender, EventArgs e)
      {
         PopulateUI();         

         // Runs once, because clearing the flag stops later ticks from resetting the button text
         // and focus.
         if (mIsCancelButton && mProgress.Finished)
         {
            mIsCancelButton = false;
            mButton.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.ProgressForm.Close");
            this.Focus();
         }

         // A cancel closes the form on the next tick. A close click is only possible once the work
         // has finished, so it also closes on the next tick.
         if (mCancelClicked || (mCloseClicked && mProgress.Finished))
         {
            this.Close();
         }
      }

      private void mButton_Click(object sender, EventArgs e)
      {
         if (mIsCancelButton)
         {
            mCancelClicked = true;
            mProgress.Cancel();
         }
         else
         {
            mCloseClicked = true;
         }

         // Disabled after one click, so cancel or close cannot be requested twice.
         mButton.Enabled = false;
      }

      private void ProgressForm_Load(object sender, EventArgs e)
      {
         PopulateUI();
      }

      private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Also reached when the timer closes the form after a cancel, in which case this only
         // sets the cancel flag again.
         if (!mProgress.Finished)
         {
            // Window closed when operation still in progress; cancel operation
            mProgress.Cancel();
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
