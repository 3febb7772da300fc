/*
 * Shows the host's total memory and lets the user set the memory reserved for the service console,
 * in whole MB. Init must run before the dialog is used: it stores the memory manager and total,
 * reads the reservation info, and then RefreshForm bounds and fills the spin. The restart warning
 * compares the spin with the reservation in effect now. ApplyChanges compares it with the
 * configured reservation and sends the new value in bytes only when they differ; a failure is
 * shown and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The memory the host reserves for its service console, in MB. The host applies a change at
   /// its next restart; the reservation must stay below the host's memory.
   /// </summary>
   public class FormMemory : FormPropertiesBase
   {
      #region Fields

      private const long MB = 1024 * 1024;
      /// <summary>The least the service console runs with, in MB.</summary>
      private const int MIN_CONSOLE_MB = 256;
      /// <summary>The most the service console can use, in MB.</summary>
      private const int MAX_CONSOLE_MB = 800;

      private Label mLabelTotal;
      private Label mLabelReserved;
      private NumericUpDown mReservedMb;
      private Label mLabelMb;
      private RestartWarning mRestartWarning;

      private Vmomi.Host.MemoryManagerSystem mMemoryManager;
      private Vmomi.Host.MemoryManagerSystem.ServiceConsoleReservationInfo mInfo;
      private long mTotalMemory;

      #endregion

      #region Constructor

      public FormMemory()
      {
         InitializeComponent();
         mHelpID = 1160;
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      private void InitializeComponent()
      {
         mLabelTotal = new Label();
         mLabelReserved = new Label();
         mReservedMb = new NumericUpDown();
         mLabelMb = new Label();
         mRestartWarning = new RestartWarning();
         ((System.ComponentModel.ISupportInitialize)mReservedMb).BeginInit();
         SuspendLayout();

         mLabelTotal.Location = new Point(12, 12);
         mLabelTotal.Size = new Size(356, 18);
         mLabelTotal.Name = "mLabelTotal";

         mLabelReserved.Location = new Point(12, 42);
         mLabelReserved.Size = new Size(200, 18);
         mLabelReserved.Text = Resource.GetString("HostConfig.FormMemory.ServiceConsole");
         mLabelReserved.Name = "mLabelReserved";

         mReservedMb.Location = new Point(216, 40);
         mReservedMb.Size = new Size(90, 20);
         mReservedMb.Minimum = MIN_CONSOLE_MB;
         mReservedMb.Maximum = MAX_CONSOLE_MB;
         mReservedMb.Name = "mReservedMb";
         mReservedMb.ValueChanged += new EventHandler(OnReservedChanged);

         mLabelMb.Location = new Point(310, 42);
         mLabelMb.Size = new Size(40, 18);
         mLabelMb.Text = Resource.GetString("HostConfig.FormMemory.MB");
         mLabelMb.Name = "mLabelMb";

         mRestartWarning.Location = new Point(12, 72);
         mRestartWarning.Size = new Size(356, 36);
         mRestartWarning.Name = "mRestartWarning";
         mRestartWarning.Visible = false;

         ClientSize = new Size(380, 156);
         Controls.Add(mLabelTotal);
         Controls.Add(mLabelReserved);
         Controls.Add(mReservedMb);
         Controls.Add(mLabelMb);
         Controls.Add(mRestartWarning);
         Text = Resource.GetString("HostConfig.FormMemory.Title");
         Name = "FormMemory";
         ((System.ComponentModel.ISupportInitialize)mReservedMb).EndInit();
         ResumeLayout(false);
      }

      #endregion

      #region Data

      /// <summary>The host's memory manager and its memory in bytes.</summary>
      public void Init(Vmomi.Host.MemoryManagerSystem memoryManager, long totalMemory)
      {
         mMemoryManager = memoryManager;
         mTotalMemory = totalMemory;
         mInfo = memoryManager.GetConsoleReservationInfo();
         RefreshForm();
      }

      protected override void RefreshForm()
      {
         mLabelTotal.Text = string.Format(Resource.GetString("HostConfig.FormMemory.Total"),
                                          Format.Storage(mTotalMemory, 1, null, "m", "B", 1024));
         if (mInfo == null)
         {
            mReservedMb.Enabled = false;
            return;
         }
         long cfgMb = mInfo.ServiceConsoleReservedCfg / MB;
         // The top of the range is the host's memory less 1 MB, kept between 256 and 800. For
         // example, 4096 MB gives 800, 512 MB gives 511, and 200 MB gives 256.
         mReservedMb.Maximum = Math.Max(MIN_CONSOLE_MB, Math.Min(MAX_CONSOLE_MB, mTotalMemory / MB - 1));
         mReservedMb.Value = Math.Max(mReservedMb.Minimum, Math.Min(mReservedMb.Maximum, cfgMb));
         // Called directly because ValueChanged does not fire when the new value equals the old
         // one.
         OnReservedChanged(this, EventArgs.Empty);
      }

      /// <summary>The warning shows while the value differs from what the console runs with.</summary>
      private void OnReservedChanged(object sender, EventArgs e)
      {
         mRestartWarning.Visible = mInfo != null && (long)mReservedMb.Value * MB != mInfo.ServiceConsoleReserved;
      }

      protected override void ApplyChanges()
      {
         // Compared with the configured value, not the running one, so a change that is already
         // configured is not sent again.
         if (mInfo == null || (long)mReservedMb.Value * MB == mInfo.ServiceConsoleReservedCfg)
         {
            return;
         }
         try
         {
            mMemoryManager.ReconfigureServiceConsoleReservation((long)mReservedMb.Value * MB);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            DialogResult = DialogResult.None;
         }
      }

      #endregion
   }
}
