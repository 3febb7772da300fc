/*
 * Lets the user turn hyperthreading on or off for a host, and shows a restart warning while the
 * choice differs from what is active. Init stores the scheduler and hyperthreading info, writes
 * the processor counts into the top label, and fills the check box through RefreshForm.
 * ApplyChanges compares the box with the configured state, not the active one. It calls
 * EnableHyperThreading or DisableHyperThreading only when they differ; a failure is shown and
 * keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The processors' properties of a host: whether hyperthreading is used. The host applies a
   /// change at its next restart, which the dialog says; OK sends the change only when the box
   /// differs from what the host is configured for.
   /// </summary>
   public class FormProcessors : FormPropertiesBase
   {
      #region Fields

      private Label mLabelProcessors;
      private CheckBox mCheckHyperthreading;
      private Label mLabelExplanation;
      private RestartWarning mRestartWarning;

      private Vmomi.Host.CpuSchedulerSystem mCpuScheduler;
      private Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo mHTInfo;

      #endregion

      #region Constructor

      public FormProcessors()
      {
         InitializeComponent();
         mHelpID = 1170;
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      private void InitializeComponent()
      {
         mLabelProcessors = new Label();
         mCheckHyperthreading = new CheckBox();
         mLabelExplanation = new Label();
         mRestartWarning = new RestartWarning();
         SuspendLayout();

         mLabelProcessors.Location = new Point(12, 12);
         mLabelProcessors.Size = new Size(356, 32);
         mLabelProcessors.Name = "mLabelProcessors";

         mCheckHyperthreading.Location = new Point(12, 50);
         mCheckHyperthreading.Size = new Size(356, 20);
         mCheckHyperthreading.Text = Resource.GetString("HostConfig.FormProcessors.Enabled");
         mCheckHyperthreading.Name = "mCheckHyperthreading";
         mCheckHyperthreading.CheckedChanged += new EventHandler(OnHyperthreadingChanged);

         mLabelExplanation.Location = new Point(12, 76);
         mLabelExplanation.Size = new Size(356, 44);
         mLabelExplanation.Text = Resource.GetString("HostConfig.FormProcessors.Explanation");
         mLabelExplanation.Name = "mLabelExplanation";

         mRestartWarning.Location = new Point(12, 124);
         mRestartWarning.Size = new Size(356, 36);
         mRestartWarning.Name = "mRestartWarning";
         mRestartWarning.Visible = false;

         ClientSize = new Size(380, 206);
         Controls.Add(mLabelProcessors);
         Controls.Add(mCheckHyperthreading);
         Controls.Add(mLabelExplanation);
         Controls.Add(mRestartWarning);
         Text = Resource.GetString("HostConfig.FormProcessors.Title");
         Name = "FormProcessors";
         ResumeLayout(false);
      }

      #endregion

      #region Data

      /// <summary>The host's scheduler and hyperthreading, and its processor counts as the page shows them.</summary>
      public void Init(Vmomi.Host.CpuSchedulerSystem cpuScheduler,
                       Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo htInfo,
                       string physicalProcessors, string logicalProcessors)
      {
         mCpuScheduler = cpuScheduler;
         mHTInfo = htInfo;
         mLabelProcessors.Text = string.Format(Resource.GetString("HostConfig.FormProcessors.Processors"),
                                               physicalProcessors, logicalProcessors);
         RefreshForm();
      }

      protected override void RefreshForm()
      {
         // Without hyperthreading info the box is disabled, and ApplyChanges sends nothing.
         if (mHTInfo == null)
         {
            mCheckHyperthreading.Enabled = false;
            return;
         }
         // The box can change only when the host reports hyperthreading as available.
         mCheckHyperthreading.Enabled = mHTInfo.Available;
         mCheckHyperthreading.Checked = mHTInfo.Config;
         // Called directly because setting Checked to the state it already has does not raise
         // CheckedChanged.
         ShowRestartWarning();
      }

      private void OnHyperthreadingChanged(object sender, EventArgs e)
      {
         ShowRestartWarning();
      }

      /// <summary>The warning shows while the choice differs from what runs now.</summary>
      private void ShowRestartWarning()
      {
         // Compares with Active, the running state, while ApplyChanges compares with Config. On a
         // host configured for a change but not yet restarted, the warning stays shown while the
         // box matches the configured state.
         mRestartWarning.Visible = mHTInfo != null && mCheckHyperthreading.Checked != mHTInfo.Active;
      }

      protected override void ApplyChanges()
      {
         if (mHTInfo == null || mCpuScheduler == null || mCheckHyperthreading.Checked == mHTInfo.Config)
         {
            return;
         }
         try
         {
            if (mCheckHyperthreading.Checked)
            {
               mCpuScheduler.EnableHyperThreading();
            }
            else
            {
               mCpuScheduler.DisableHyperThreading();
            }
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
