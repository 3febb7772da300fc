/*
 * Lets the user export one entity's performance samples to a file through a dialog. The
 * constructor asks for the entity's counters and fills the range list: real-time first when
 * supported, then each historical interval. OnMetricsRetrieved fills the group list when the
 * counters arrive. The OK click checks the input, gathers the metrics of the checked groups and
 * requests the data. OnDataRetrieved writes the file and closes the dialog. The combo and the
 * checked list stay index-parallel to mRanges and mMetricGroups, which is how a selected or
 * checked index finds its item.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vmomi;
using static Vmomi.PerformanceManager;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.Performance
{
   /// <summary>
   /// Exports an entity's performance data to a file: the user picks a time range, the metric
   /// groups and the file; each sample becomes a row with its time and the value of each metric.
   /// The file's extension decides the format (.xls spreadsheet, .htm/.html page, .csv values,
   /// anything else plain text).
   /// </summary>
   public class ExportPerfDlg : Form
   {
      #region Fields

      private ManagedEntity mEntity;
      private PerfCounterData mCounterData;
      /// <summary>
      /// Holds the group items in the order of mGroupsList's items, so a checked index of the list
      /// is an index into this list.
      /// </summary>
      private ArrayList mMetricGroups = new ArrayList();
      /// <summary>
      /// Holds one range item for each item of mRangeCombo, at the same index.
      /// </summary>
      private ArrayList mRanges = new ArrayList();
      /// <summary>
      /// Kept in a field because the group list is filled later, in OnMetricsRetrieved, not in the
      /// constructor.
      /// </summary>
      private int mGroupIndex;

      private Label mEntityLabel;
      private Label mRangeLabel;
      private ComboBox mRangeCombo;
      private Label mGroupsLabel;
      private CheckedListBox mGroupsList;
      private Label mFileLabel;
      private TextBox mFileText;
      private Button mBrowseButton;
      private Button mOkButton;
      private Button mCancelButton;

      #endregion

      /// <param name="entity">The entity whose data is exported.</param>
      /// <param name="groupIndex">The metric group checked at first; -1 checks every group.</param>
      public ExportPerfDlg(ManagedEntity entity, int groupIndex)
      {
         mEntity = entity;
         InitializeComponent();
         Text = Resource.GetString("Performance.ExportPerfDlg.Title");
         mEntityLabel.Text = String.Format(Resource.GetString("Performance.ExportPerfDlg.EntityFormat"),
                                           Globals.Vmomi.Service.Inventory.GetName(entity));
         mRangeLabel.Text = Resource.GetString("Performance.ExportPerfDlg.TimeRangeLabel");
         mGroupsLabel.Text = Resource.GetString("Performance.ExportPerfDlg.MetricGroupsLabel");
         mFileLabel.Text = Resource.GetString("Performance.ExportPerfDlg.FileLabel");
         mBrowseButton.Text = Resource.GetString("Performance.ExportPerfDlg.Browse");
         mOkButton.Text = Resource.GetString("Common.Controls.DialogBox.OK");
         mCancelButton.Text = Resource.GetString("Common.Controls.DialogBox.Cancel");

         // The metric groups are listed when the counters arrive (the availability queries
         // answer later, once for real-time and once for summarized metrics).
         mGroupIndex = groupIndex;
         mCounterData = new PerfCounterData(Globals.Vmomi.ServiceContent.PerfManager, entity);
         // The handler is attached before the request is made, so it is in place when the answer
         // arrives.
         mCounterData.OnMetricsRetrieved += new PerfCounterData.PerfMetricsRetrievedEvent(OnMetricsRetrieved);
         mCounterData.RetrieveCounters();

         // The real-time range is offered only when the provider summary says current statistics
         // are supported. Added first, it becomes the default selection at index 0.
         if (mCounterData.ProviderSummary != null && mCounterData.ProviderSummary.CurrentSupported)
         {
            mRanges.Add(new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current));
         }
         foreach (HistoricalInterval interval in Globals.Vmomi.ServiceContent.PerfManager.GetHistoricalInterval())
         {
            mRanges.Add(new PerformanceView.RangeItem(interval));
         }
         foreach (PerformanceView.RangeItem range in mRanges)
         {
            mRangeCombo.Items.Add(range.Description);
         }
         // With no ranges the combo keeps SelectedIndex -1, and the OK click then refuses the
         // export.
         if (mRangeCombo.Items.Count > 0)
         {
            mRangeCombo.SelectedIndex = 0;
         }
      }

      /// <summary>Lists the metric groups the entity has; the group asked for (or every group) is checked.</summary>
      private void OnMetricsRetrieved()
      {
         // Both lists are cleared on each call so they stay parallel, since the event can arrive
         // more than once.
         mMetricGroups.Clear();
         mGroupsList.Items.Clear();
         if (!mCounterData.MetricsPresent)
         {
            return;
         }
         Util.PopulateMetricGroups(mMetricGroups, null, mCounterData);
         foreach (PerformanceView.MetricGroupItem group in mMetricGroups)
         {
            // Each item starts checked only when mGroupIndex is negative. For example, -1 with
            // three groups checks all three, while 5 with three groups checks none.
            mGroupsList.Items.Add(group.Description, mGroupIndex < 0);
         }
         if (mGroupIndex >= 0 && mGroupIndex < mGroupsList.Items.Count)
         {
            mGroupsList.SetItemChecked(mGroupIndex, true);
         }
      }

      #region Component code

      private void InitializeComponent()
      {
         this.mEntityLabel = new Label();
         this.mRangeLabel = new Label();
         this.mRangeCombo = new ComboBox();
         this.mGroupsLabel = new Label();
         this.mGroupsList = new CheckedListBox();
         this.mFileLabel = new Label();
         this.mFileText = new TextBox();
         this.mBrowseButton = new Button();
         this.mOkButton = new Button();
         this.mCancelButton = new Button();
         this.SuspendLayout();
         //
         // mEntityLabel
         //
         this.mEntityLabel.AutoSize = true;
         this.mEntityLabel.Location = new Point(12, 12);
         this.mEntityLabel.Name = "mEntityLabel";
         //
         // mRangeLabel
         //
         this.mRangeLabel.AutoSize = true;
         this.mRangeLabel.Location = new Point(12, 40);
         this.mRangeLabel.Name = "mRangeLabel";
         //
         // mRangeCombo
         //
         this.mRangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mRangeCombo.Location = new Point(120, 37);
         this.mRangeCombo.Name = "mRangeCombo";
         this.mRangeCombo.Size = new Size(268, 21);
         this.mRangeCombo.TabIndex = 0;
         //
         // mGroupsLabel
         //
         this.mGroupsLabel.AutoSize = true;
         this.mGroupsLabel.Location = new Point(12, 70);
         this.mGroupsLabel.Name = "mGroupsLabel";
         //
         // mGroupsList
         //
         this.mGroupsList.CheckOnClick = true;
         this.mGroupsList.Location = new Point(12, 90);
         this.mGroupsList.Name = "mGroupsList";
         this.mGroupsList.Size = new Size(376, 124);
         this.mGroupsList.TabIndex = 1;
         //
         // mFileLabel
         //
         this.mFileLabel.AutoSize = true;
         this.mFileLabel.Location = new Point(12, 226);
         this.mFileLabel.Name = "mFileLabel";
         //
         // mFileText
         //
         this.mFileText.Location = new Point(12, 246);
         this.mFileText.Name = "mFileText";
         this.mFileText.Size = new Size(290, 20);
         this.mFileText.TabIndex = 2;
         //
         // mBrowseButton
         //
         this.mBrowseButton.Location = new Point(313, 244);
         this.mBrowseButton.Name = "mBrowseButton";
         this.mBrowseButton.Size = new Size(75, 23);
         this.mBrowseButton.TabIndex = 3;
         this.mBrowseButton.Click += new EventHandler(this.mBrowseButton_Click);
         //
         // mOkButton
         //
         this.mOkButton.Location = new Point(232, 284);
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.Size = new Size(75, 23);
         this.mOkButton.TabIndex = 4;
         this.mOkButton.Click += new EventHandler(this.mOkButton_Click);
         //
         // mCancelButton
         //
         this.mCancelButton.DialogResult = DialogResult.Cancel;
         this.mCancelButton.Location = new Point(313, 284);
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.Size = new Size(75, 23);
         this.mCancelButton.TabIndex = 5;
         //
         // ExportPerfDlg
         //
         this.AcceptButton = this.mOkButton;
         this.CancelButton = this.mCancelButton;
         this.ClientSize = new Size(400, 319);
         this.Controls.Add(this.mEntityLabel);
         this.Controls.Add(this.mRangeLabel);
         this.Controls.Add(this.mRangeCombo);
         this.Controls.Add(this.mGroupsLabel);
         this.Controls.Add(this.mGroupsList);
         this.Controls.Add(this.mFileLabel);
         this.Controls.Add(this.mFileText);
         this.Controls.Add(this.mBrowseButton);
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.mCancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ExportPerfDlg";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private void mBrowseButton_Click(object sender, EventArgs e)
      {
         using (SaveFileDialog sd = new SaveFileDialog())
         {
            sd.Filter = Resource.GetString("Performance.ExportPerfDlg.FileFilter");
            sd.FileName = mFileText.Text;
            if (sd.ShowDialog(this) == DialogResult.OK)
            {
               mFileText.Text = sd.FileName;
            }
         }
      }

      /// <summary>The metrics of the checked groups that the entity has.</summary>
      private MetricIdArray CheckedMetrics()
      {
         MetricIdArray metrics = new MetricIdArray();
         // Indices in CheckedIndices match mMetricGroups because both lists were filled together
         // in OnMetricsRetrieved.
         foreach (int index in mGroupsList.CheckedIndices)
         {
            PerformanceView.MetricGroupItem group = (PerformanceView.MetricGroupItem)mMetricGroups[index];
            foreach (MetricId metric in mCounterData.Metrics)
            {
               // A metric is taken when the group's table has an entry for its counter id. A
               // metric found in two checked groups is appended twice.
               if (group.Group[metric.CounterId] != null)
               {
                  metrics.Append(metric);
               }
            }
         }
         return metrics;
      }

      private void mOkButton_Click(object sender, EventArgs e)
      {
         string fileName = mFileText.Text.Trim();
         // A blank or whitespace-only file name, or no selected range, stops the export before
         // anything is requested.
         if (fileName.Length == 0 || mRangeCombo.SelectedIndex < 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Performance.ExportPerfDlg.Entry"),
                                                   Resource.GetString("Common.Util.Error"));
            return;
         }
         MetricIdArray metrics = CheckedMetrics();
         if (metrics.Count == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Performance.ExportPerfDlg.ObjectCounterSelection"),
                                                   Resource.GetString("Performance.ExportPerfDlg.ObjectCounterSelectionCaption"));
            return;
         }
         // The wait cursor and the disabled OK button mark the pending request. OnDataRetrieved
         // restores both as its first step, before any error check, so they are restored on every
         // path.
         Cursor = Cursors.WaitCursor;
         mOkButton.Enabled = false;
         PerformanceView.RangeItem range = (PerformanceView.RangeItem)mRanges[mRangeCombo.SelectedIndex];
         // The callback captures this click's file name and metric list, and the written file uses
         // those values.
         mCounterData.RetrieveData(metrics, range, delegate(MethodInvocation mi) { OnDataRetrieved(mi, fileName, metrics); });
      }

      /// <summary>Writes the samples: a header row of the metrics, then a row for each sample.</summary>
      private void OnDataRetrieved(MethodInvocation mi, string fileName, MetricIdArray metrics)
      {
         Cursor = Cursors.Default;
         mOkButton.Enabled = true;
         if (mi.Error != null)
         {
            VpxClientCommon.Util.Dialogs.ShowException(mi.Error);
            return;
         }
         try
         {
            EntityMetricArray data = Util.ProcessData(mi.ReturnValue, metrics, new ArrayList());
            // Only the first entity's result is written. The column count is one time column plus
            // one per series, so four series give five columns.
            EntityMetric metric = data == null || data.Count == 0 ? null : data[0];
            int columns = 1 + (metric == null ? 0 : metric.Value.Count);
            FormatedFile file;
            // The extension is compared in lowercase, so ".XLS" also picks the spreadsheet. A name
            // with no extension falls through to plain text.
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
               case ".xls":
                  file = new ExcelFile(fileName, columns, true);
                  break;
               case ".htm":
               case ".html":
                  file = new HtmlFile(fileName, columns, true, null);
                  break;
               case ".csv":
                  file = new CsvFile(fileName, columns);
                  break;
               default:
                  file = new TextFile(fileName, columns);
                  break;
            }
            file.AddSequentialHeader(Resource.GetString("Common.Util.Time"));
            if (metric != null)
            {
               foreach (MetricSeries series in metric.Value)
               {
                  CounterInfo info = mCounterData.GetCounterInfo(series.Id.CounterId);
                  // Falls back to the numeric counter id when no counter info is known. A series
                  // with an instance gets it in parentheses after the label.
                  string title = info == null ? series.Id.CounterId.ToString() : info.NameInfo.Label;
                  if (!String.IsNullOrEmpty(series.Id.Instance))
                  {
                     title += " (" + series.Id.Instance + ")";
                  }
                  file.AddSequentialHeader(title);
               }
               for (int i = 0; i < metric.SampleInfo.Count; i++)
               {
                  // Each row starts with the sample's timestamp in local time, followed by one
                  // cell per series in header order.
                  file.Add(metric.SampleInfo[i].Timestamp.ToLocalTime().ToString(), 24);
                  foreach (MetricSeries series in metric.Value)
                  {
                     IntSeries values = series as IntSeries;
                     // An empty cell is written when a series is not an IntSeries or has fewer
                     // values than there are samples, which keeps every row's columns aligned with
                     // the header.
                     file.Add(values != null && i < values.Value.Cast<long>().Count() ? values.Value[i].ToString() : "", 12);
                  }
               }
            }
            file.SaveFile();
            // The dialog ends with OK only after SaveFile returns. If the write throws, the error
            // is shown and the dialog stays open for another try.
            DialogResult = DialogResult.OK;
            Close();
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }
   }
}
