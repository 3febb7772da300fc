/*
 * Asks for a scheduled task's name, description, run time and notification address, and moves
 * these to and from a ScheduledTaskSpec. LoadFrom fills the controls from a spec, and SaveTo
 * writes them back, always with a one-time scheduler whose RunAt is null for "now". The two radio
 * buttons decide RunAt: the date picker counts only while Later is checked, and it is enabled only
 * then. ValidateData refuses an empty name and a later time that is not in the future.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Vmomi.Scheduler;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;

namespace VpxClientCommon.SchedulableWizardFramework
{
   /// <summary>
   /// The page of a SchedulableTocWizard that asks for the scheduled task's name and
   /// description, whether it runs now or later (and when), and an optional address to mail when
   /// it has run.
   /// </summary>
   public class TocSchedulePage : TocWzPage
   {
      #region Designer fields

      private Label mLabelName;
      private TextBox mTextName;
      private Label mLabelDescription;
      private TextBox mTextDescription;
      private GroupBox mGroupWhen;
      private RadioButton mRadioNow;
      private RadioButton mRadioLater;
      private DateTimePicker mDateTimeRunAt;
      private Label mLabelNotification;
      private TextBox mTextNotification;

      #endregion

      #region Constructors

      /// <summary>For the designer: the page belongs to no wizard.</summary>
      public TocSchedulePage()
      {
         InitializeComponent();
      }

      public TocSchedulePage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         mTitle = Resource.GetString("SchedulableWizard.Schedule.Title");
         mSubtitle = Resource.GetString("SchedulableWizard.Schedule.Subtitle");
         mTocEntry = Resource.GetString("SchedulableWizard.Schedule.TocEntry");
         mGroupDepth = 0;
      }

      #endregion

      #region Properties

      public string TaskName
      {
         // Trimmed on read, so a name of only spaces counts as empty in ValidateData.
         get { return mTextName.Text.Trim(); }
         // Null becomes an empty box, because LoadFrom passes the spec's name straight in.
         set { mTextName.Text = value ?? string.Empty; }
      }

      public string TaskDescription
      {
         get { return mTextDescription.Text.Trim(); }
         set { mTextDescription.Text = value ?? string.Empty; }
      }

      /// <summary>When the task runs; null means as soon as it is scheduled.</summary>
      public DateTime? RunAt
      {
         // While Now is checked this is null, and whatever the picker holds is ignored.
         get { return mRadioLater.Checked ? (DateTime?)mDateTimeRunAt.Value : null; }
         set
         {
            // Setting Later fires its CheckedChanged handler, which enables or disables the picker
            // to match.
            mRadioLater.Checked = value != null;
            mRadioNow.Checked = value == null;
            if (value != null)
            {
               // Null leaves the picker at its last value. For example, it keeps the designer
               // default of one hour from now.
               mDateTimeRunAt.Value = value.Value;
            }
         }
      }

      #endregion

      #region The spec

      /// <summary>Shows the name, description, time and notification of a scheduled task.</summary>
      public void LoadFrom(ScheduledTaskSpec spec)
      {
         TaskName = spec.Name;
         TaskDescription = spec.Description;
         OnceTaskScheduler once = spec.Scheduler as OnceTaskScheduler;
         // A spec whose scheduler is not a one-time scheduler loads as Now. SaveTo then replaces
         // that scheduler with a one-time one.
         RunAt = once == null ? null : once.RunAt;
         mTextNotification.Text = spec.Notification ?? string.Empty;
      }

      /// <summary>Writes what the page holds into a scheduled task spec.</summary>
      public void SaveTo(ScheduledTaskSpec spec)
      {
         spec.Name = TaskName;
         spec.Description = TaskDescription;
         // A saved spec is always enabled, whatever the loaded spec held.
         spec.Enabled = true;
         OnceTaskScheduler scheduler = new OnceTaskScheduler();
         scheduler.RunAt = RunAt;
         spec.Scheduler = scheduler;
         string notification = mTextNotification.Text.Trim();
         // An address of only whitespace is stored as null.
         spec.Notification = notification.Length > 0 ? notification : null;
      }

      #endregion

      #region TocWzPage

      public override void OnActivate()
      {
         // Brings the picker's enabled state into line with Later before the page shows.
         mDateTimeRunAt.Enabled = mRadioLater.Checked;
         base.OnActivate();
         mTextName.Focus();
      }

      /// <summary>The task needs a name, and a later run needs a time still to come.</summary>
      public override PageValidationResult ValidateData()
      {
         if (TaskName.Length == 0)
         {
            Dialogs.ShowError(Resource.GetString("SchedulableWizard.Schedule.NameMissing"), mTitle);
            mTextName.Focus();
            return PageValidationResult.Invalid;
         }
         // Equal counts as passed. For example, Later set to 10:00 and validated at exactly 10:00
         // is refused.
         if (RunAt != null && RunAt.Value <= DateTime.Now)
         {
            Dialogs.ShowError(Resource.GetString("SchedulableWizard.Schedule.TimePassed"), mTitle);
            mDateTimeRunAt.Focus();
            return PageValidationResult.Invalid;
         }
         return PageValidationResult.Success;
      }

      public override void AddSummaryItems(ListView list)
      {
         ListViewItem name = new ListViewItem(Resource.GetString("SchedulableWizard.Schedule.SummaryName"));
         name.SubItems.Add(TaskName);
         list.Items.Add(name);
         ListViewItem when = new ListViewItem(Resource.GetString("SchedulableWizard.Schedule.SummaryRunAt"));
         // "g" gives the culture's short date and short time, the same pieces as the picker's
         // custom format.
         when.SubItems.Add(RunAt == null ? Resource.GetString("SchedulableWizard.Schedule.Now")
                                         : RunAt.Value.ToString("g"));
         list.Items.Add(when);
      }

      #endregion

      #region Event handlers

      private void mRadioLater_CheckedChanged(object sender, EventArgs e)
      {
         mDateTimeRunAt.Enabled = mRadioLater.Checked;
      }

      #endregion

      #region Layout

      /// <summary>
      /// Starts with Now checked and the picker disabled, set to one hour from now. The picker's
      /// format joins the culture's short date and short time patterns, so a time can be picked as
      /// well as a date.
      /// </summary>
      private void InitializeComponent()
      {
         mLabelName = new Label();
         mTextName = new TextBox();
         mLabelDescription = new Label();
         mTextDescription = new TextBox();
         mGroupWhen = new GroupBox();
         mRadioNow = new RadioButton();
         mRadioLater = new RadioButton();
         mDateTimeRunAt = new DateTimePicker();
         mLabelNotification = new Label();
         mTextNotification = new TextBox();
         mGroupWhen.SuspendLayout();
         SuspendLayout();

         mLabelName.Text = Resource.GetString("SchedulableWizard.Schedule.Name");
         mLabelName.Location = new Point(0, 4);
         mLabelName.Size = new Size(120, 16);
         mLabelName.Name = "mLabelName";
         mTextName.Location = new Point(124, 0);
         mTextName.Size = new Size(300, 20);
         mTextName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mTextName.Name = "mTextName";
         mTextName.TabIndex = 0;

         mLabelDescription.Text = Resource.GetString("SchedulableWizard.Schedule.Description");
         mLabelDescription.Location = new Point(0, 32);
         mLabelDescription.Size = new Size(120, 16);
         mLabelDescription.Name = "mLabelDescription";
         mTextDescription.Location = new Point(124, 28);
         mTextDescription.Size = new Size(300, 60);
         mTextDescription.Multiline = true;
         mTextDescription.ScrollBars = ScrollBars.Vertical;
         mTextDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mTextDescription.Name = "mTextDescription";
         mTextDescription.TabIndex = 1;

         mGroupWhen.Text = Resource.GetString("SchedulableWizard.Schedule.When");
         mGroupWhen.Location = new Point(0, 100);
         mGroupWhen.Size = new Size(424, 80);
         mGroupWhen.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mGroupWhen.Name = "mGroupWhen";
         mGroupWhen.TabIndex = 2;
         mRadioNow.Text = Resource.GetString("SchedulableWizard.Schedule.Now");
         mRadioNow.Location = new Point(12, 20);
         mRadioNow.Size = new Size(200, 20);
         mRadioNow.Checked = true;
         mRadioNow.Name = "mRadioNow";
         mRadioLater.Text = Resource.GetString("SchedulableWizard.Schedule.Later");
         mRadioLater.Location = new Point(12, 46);
         mRadioLater.Size = new Size(100, 20);
         mRadioLater.Name = "mRadioLater";
         mRadioLater.CheckedChanged += new EventHandler(mRadioLater_CheckedChanged);
         mDateTimeRunAt.Format = DateTimePickerFormat.Custom;
         mDateTimeRunAt.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
                                       + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
         mDateTimeRunAt.Value = DateTime.Now.AddHours(1);
         mDateTimeRunAt.Location = new Point(120, 44);
         mDateTimeRunAt.Size = new Size(180, 20);
         mDateTimeRunAt.Enabled = false;
         mDateTimeRunAt.Name = "mDateTimeRunAt";
         mGroupWhen.Controls.Add(mRadioNow);
         mGroupWhen.Controls.Add(mRadioLater);
         mGroupWhen.Controls.Add(mDateTimeRunAt);

         mLabelNotification.Text = Resource.GetString("SchedulableWizard.Schedule.Notification");
         mLabelNotification.Location = new Point(0, 196);
         mLabelNotification.Size = new Size(120, 30);
         mLabelNotification.Name = "mLabelNotification";
         mTextNotification.Location = new Point(124, 192);
         mTextNotification.Size = new Size(300, 20);
         mTextNotification.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mTextNotification.Name = "mTextNotification";
         mTextNotification.TabIndex = 3;

         Controls.Add(mLabelName);
         Controls.Add(mTextName);
         Controls.Add(mLabelDescription);
         Controls.Add(mTextDescription);
         Controls.Add(mGroupWhen);
         Controls.Add(mLabelNotification);
         Controls.Add(mTextNotification);
         Name = "TocSchedulePage";
         Size = new Size(440, 290);
         mGroupWhen.ResumeLayout(false);
         ResumeLayout(false);
      }

      #endregion
   }
}
