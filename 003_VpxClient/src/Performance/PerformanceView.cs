/*
 * Shows performance charts for the selected inventory object: a chart, a legend list of the
 * charted metrics, a combo of built-in and saved chart settings, and buttons to refresh, export,
 * print and pop the chart out. Loading runs as a chain of callbacks.
 * RefreshManagedObjectRelatedData resets state and starts a PerfCounterData retrieval; its
 * metrics-retrieved event leads to PopulateUIControls, which builds metric groups and time ranges
 * (historical intervals are fetched once and kept in a static field) and ends in InitUIControls,
 * which picks settings and calls GenerateChart. GenerateChart queries samples asynchronously: the
 * complete-query callback replaces mCurrentData, the partial-query callback merges newer real-time
 * samples into it, and both end in DrawChart. A repeating timer redraws real-time ranges while
 * visible, a second timer defers combo changes, and the chosen view is stored per navigation node
 * as a PerfViewInfo.
 */
using System;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Vmomi;
using VmomiSupport;
using EvteTo.CustomControls;

using VirtualInfrastructure;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Util;

using MetricId = Vmomi.PerformanceManager.MetricId;
using MetricIdArray = Vmomi.PerformanceManager.MetricIdArray;
using CounterInfo = Vmomi.PerformanceManager.CounterInfo;
using EntityMetricArray = Vmomi.PerformanceManager.EntityMetricArray;
using SampleInfoArray = Vmomi.PerformanceManager.SampleInfoArray;

namespace VpxClient.Performance {
   //=============================================================================================
   public class PerformanceView : ViewData, PerfExportData
   {
      // Constructors...
      public PerformanceView() {
         // Must run first: every control touched below, such as the buttons, mMetricList and
         // mComboChartSelect, is created there.
         InitializeComponent();

         SetButtonsTooltip(mButtonLaunchChart, Resource.GetString("Performance.PerformanceView.PopupChart"));
         SetButtonsTooltip(mButtonExportChart, Resource.GetString("Performance.PerformanceView.SaveChart"));
         SetButtonsTooltip(mButtonRefresh, Resource.GetString("Performance.PerformanceView.RefreshChart"));
         SetButtonsTooltip(mButtonPrint, Resource.GetString("Performance.PerformanceView.PrintChart"));

         // Makes the whole link text clickable, so a click anywhere on it raises LinkClicked and
         // opens the customize dialog.
         mButtonChangeCounters.LinkArea = new LinkArea(0, mButtonChangeCounters.Text.Length);

         // Initialize button images and images.
         mButtonExportChart.ImageCount = 1;
         // The designer leaves these buttons with no image and an image count of zero; each pair
         // below gives a button one image, copied into a new Bitmap from the resource.
         mButtonExportChart.BackgroundImageEx = new System.Drawing.Bitmap(Resource.GetImage("buttons/export-logs"));
         mButtonLaunchChart.ImageCount = 1;
         mButtonLaunchChart.BackgroundImageEx = new System.Drawing.Bitmap(Resource.GetImage("icons/window-popout"));
         mButtonRefresh.ImageCount = 1;
         mButtonRefresh.BackgroundImageEx = new System.Drawing.Bitmap(Resource.GetImage("icons/refresh"));
         mButtonPrint.ImageCount = 1;
         mButtonPrint.BackgroundImageEx = new System.Drawing.Bitmap(Resource.GetImage("buttons/print-maps"));

         // Setup timer.
         mTimer = new System.Windows.Forms.Timer();
         // mTimer drives the periodic redraw of real-time data; mQuickSwitchTimer delays the
         // reload after a chart-combo change until it ticks instead of doing it inside the change
         // handler.
         mQuickSwitchTimer = new System.Windows.Forms.Timer();
         // Util.UpdateFrequency is used as milliseconds here; DrawChart divides the same value by
         // 1000 to show the refresh period in seconds.
         mTimer.Interval = Util.UpdateFrequency;
         mQuickSwitchTimer.Interval = Util.QuickSwitchDelay;

         // Default to realtime querying.
         mSelectedRange = new RangeItem(RangeTypes.Current);

         // Timer ticks re-run GenerateChart, quick-switch ticks load the chosen chart settings,
         // and legend selection changes tell the chart which metrics are selected.
         mTimer.Tick += new EventHandler(mTimer_Elapsed);
         mQuickSwitchTimer.Tick += new System.EventHandler(this.mQuickSwitchTimer_Tick);
         mMetricList.SelectedIndexChanged += new EventHandler(mMetricList_SelectedIndexChanged);

         // One PrintDocument serves the view: DoPrint binds it to the print dialog,
         // mPrintDoc_PrintPage draws onto it, and DoExport reads its printer settings to size
         // exported images.
         mPrintDoc = new PrintDocument();
         mPrintDoc.PrintPage += new PrintPageEventHandler(mPrintDoc_PrintPage);
         // The context menu items route to the same Do* methods as the toolbar buttons.
         mChart.ContextMenu = contextMenuChart;

         // DropDownList keeps the selection to existing entries, which mQuickSwitchTimer_Tick
         // looks up among the built-in and saved chart settings.
         mComboChartSelect.DropDownStyle = ComboBoxStyle.DropDownList;

         // Replaced again by every RefreshManagedObjectRelatedData call.
         mSettingsFile = new SettingsFile();
      }

      /// <summary>
      /// Null until InitPerformanceData or InitPopUp sets it, and set back to null by
      /// ResetDataAndSettings at the start of each refresh.
      /// </summary>
      public PerfCounterData CounterData
      {
         get
         {
            return mCounterData;
         }
      }

      public MetricChart Chart
      {
         get
         {
            return mChart;
         }
      }

      //---------------------------------------------------------------------------------------------
      public MetricGroupItem SelectedGroup
      {
         get
         {
            // Null until SetSelectedMetricGroup, InitializePerfViewInfo or SetSelections picks a
            // group; ViewInfo returns null while it is null.
            return mSelectedMetricGroup;
         }
      }

      //---------------------------------------------------------------------------------------------
      public RangeItem SelectedRange
      {
         get
         {
            return mSelectedRange;
         }
         set
         {
            mSelectedRange = value;
            // Re-evaluating the timer here means picking a historical or custom range stops
            // real-time polling, and picking the real-time range restarts it while the view is
            // visible.
            TurnTimerOnOff();
         } 
      }

      //---------------------------------------------------------------------------------------------
      public ArrayList TimeRanges
      {
         get
         {
            // Rebuilt as an empty list on each refresh and filled by PopulateRanges and
            // PopulateTimeIntervals; entries are shared objects, so edits through SelectedRange
            // change the list entry itself.
            return mTimeRanges;
         }
      }

      //---------------------------------------------------------------------------------------------
      public ArrayList MetricGroups
      {
         get
         {
            // Replaced with a new list each time PopulateUIControls runs.
            return mMetricGroups;
         }
      }

      //---------------------------------------------------------------------------------------------
      public PerfChartTypes ChartType {
         get { 
            return mChartType;
         }
         set {
            // The setter only stores the value; the new type takes effect on the next
            // GenerateChart and DrawChart.
            mChartType = value;
         }
      }

      //---------------------------------------------------------------------------------------------
      public void InitPopUp(PerfCounterData counterData) {
         // Marks this instance as a pop-out and hands it the caller's counter data, which
         // InitPerformanceData checks before creating its own.
         mCounterData = counterData;
         mIsPopupWindow = true;

         // Hides the splitter and the pop-out button inside the pop-out window.
         this.splitter1.Visible = false;
         mButtonLaunchChart.Visible = false;
      }

      //---------------------------------------------------------------------------------------------
      public void ShowPopUp() {
         Log.Trace("Callin Refresh for pop-out----------");
         // Goes through the same full load as a normal view refresh.
         RefreshManagedObjectRelatedData();
      }

      public FormSelectMetrics CustomizeForm
      {
         get
         {
            return mCustomizeForm;
         }
         set
         {
            mCustomizeForm = value;
         }
      }

      //---------------------------------------------------------------------------------------------
      public bool ShowApply()
      {
         return true;
      }

      //---------------------------------------------------------------------------------------------
      protected override void RefreshManagedObjectRelatedData() {
         base.RefreshManagedObjectRelatedData();

         // For a LicenseManager the chart selector and its label are hidden.
         if (ManagedObject is LicenseManager)
         {
            mComboChartSelect.Visible = false;
            mLblChartSelect.Visible = false;
         }

         // A fresh settings file and a null customize form make DoCustomize build a new form
         // against the current object the next time it is opened.
         mSettingsFile = new SettingsFile();
         mCustomizeForm = null;

         // With no object, only the no-chart label is shown and loading stops before any server
         // call; the reset of data and settings below is not reached in this case.
         if (ManagedObject == null)
         {
            mNoChartReasonLabel.Visible = true;
            mNoChartReasonLabel.Text = Resource.GetString("Performance.ExportPerfDlg.Entity");
            return;
         }

         mPerfManager = Globals.Vmomi.ServiceContent.PerfManager;
         // Stops the timer and clears chart data, legend rows, chart type and the populated flag
         // before new data is requested.
         ResetDataAndSettings();

         // Shows the retrieving message; the following DoEvents lets it paint before the remaining
         // work runs on this thread.
         mNoChartReasonLabel.Visible = true;
         mNoChartReasonLabel.Text = Resource.GetString("Performance.PerformanceView.RetrievingData");
         // Make sure the label is visible immediately
         Application.DoEvents();

         mTimeRanges = new ArrayList();
         // Tells PopulateUIControls to build the time ranges on the next metrics callback.
         mPopulateRanges = true;

         // Starts retrieval; the rest of the load continues in mCounterData_OnMetricsRetrieved.
         InitPerformanceData();
      }

      protected override void CleanupManagedObjectRelatedData() {
         // Stores the current view on the navigation node for this object, or for its containing
         // compute resource when it is a standalone host, so InitPersistedData can restore it on a
         // later load.
         if (ManagedObject != null && mCounterData != null)
         {
            InventoryTreeNode node = Globals.Vmomi.Service.Inventory.
               GetNode(VpxClient.Common.Util.Helper.ContainingCompResIfStandaloneHost(ManagedObject));
            TreeNode tn = VpxClient.Common.Globals.TheNavView.GetNode(node);
            if (tn != null)
            {
               NodeInfo nodeInfo = tn.Tag as NodeInfo;
               // ViewInfo returns null when there is no data or no group, which replaces any
               // earlier stored view with null.
               nodeInfo.PerfViewInfo = ViewInfo;
            }
         }

         if (mCounterData != null)
         {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so this detaches the handler added in InitPerformanceData.
            mCounterData.OnMetricsRetrieved -= new PerfCounterData.PerfMetricsRetrievedEvent(mCounterData_OnMetricsRetrieved);
         }

         base.CleanupManagedObjectRelatedData();
      }

      private void ResetDataAndSettings()
      {
         if (mTimer != null)
         {
            // Stopping the timer first keeps a tick from running GenerateChart while the fields
            // below are being cleared.
            mTimer.Stop();
         }
         mChart.SelectedMetrics = null;
         mCounterData = null;
         mChartType = PerfChartTypes.Line;
         mCurrentData = null;
         mMetricList.RemoveItems(true);
         // While false, GenerateChart returns at once; InitUIControls sets it back to true once
         // selections are in place.
         mSettingsSelectionControlsPopulated = false;
         // InitUIControls attaches this handler again after it has set group, range and metrics,
         // so selections made during loading do not start the quick-switch reload.
         mComboChartSelect.SelectedIndexChanged -= new EventHandler(mComboChartSelect_SelectedIndexChanged);
      }

      //---------------------------------------------------------------------------------------------
      private void NoData()
      {
         // Used when the server reports no metrics: clears the chart, blanks the title and
         // disables the controls.
         mChart.ClearChart();
         mMetricList.Invalidate();
         staticTitle.Text = "";
         refreshString.Visible = false;
         // With the title blank, the change-counters link is moved to the title's position instead
         // of after it.
         mButtonChangeCounters.Location = staticTitle.Location;
         EnableDisableControls(false);
         mNoChartReasonLabel.Text = Resource.GetString("Performance.ExportPerfDlg.Entity");
      }

      //---------------------------------------------------------------------------------------------
      private void EnableDisableControls(bool enable)
      {
         // The refresh button is not in this list, so a refresh stays possible while the other
         // controls are disabled.
         mPanelLegend.Enabled = enable;
         mButtonChangeCounters.Enabled = enable;
         mButtonLaunchChart.Enabled = enable;
         mButtonExportChart.Enabled = enable;
         mButtonPrint.Enabled = enable;
         mChart.Enabled = enable;
      }

      //---------------------------------------------------------------------------------------------
      private void ThereIsData()
      {
         // Clearing mNoData lets ViewInfo start returning a saved view.
         mNoData = false;
         EnableDisableControls(true);
      }

      //---------------------------------------------------------------------------------------------
      private bool InitPersistedData()
      {
         Util.PerfViewInfo info;

         // Looks up the same node that CleanupManagedObjectRelatedData writes to; returns false
         // when that node is not in the navigation tree.
         InventoryTreeNode node = Globals.Vmomi.Service.Inventory.
            GetNode(VpxClient.Common.Util.Helper.ContainingCompResIfStandaloneHost(ManagedObject));
         TreeNode tn = VpxClient.Common.Globals.TheNavView.GetNode(node);
         if (tn != null)
         {
            NodeInfo nodeInfo = tn.Tag as NodeInfo;
            // The stored view may be null, which InitializePerfViewInfo treats as nothing to
            // restore.
            info  = (Util.PerfViewInfo)nodeInfo.PerfViewInfo;
            return InitializePerfViewInfo(info);
         }
         return false;
      }

      public bool InitializePerfViewInfo(Util.PerfViewInfo info)
      {
         // Returns false only for a null view; otherwise the view is applied in order: group and
         // chart name, range, metrics, then chart type.
         if (info == null)
         {
            return false;
         }

         // Select these in order
         foreach (MetricGroupItem group in mMetricGroups) 
         {
            // Groups match by their label; when none matches, the selected group and combo entry
            // are left as they were.
            if (group.Description == info.mMetricCategory) 
            {
               mSelectedMetricGroup = group;
               // A saved custom chart name is used only when the combo still lists it; otherwise
               // the combo selects the entry named after the group. When reached from
               // InitUIControls the combo handler is still detached, so these selections start no
               // reload.
               if (!String.IsNullOrEmpty(info.mCustomChartName) && (mComboChartSelect.Items.Contains(info.mCustomChartName)))
               {
                  mComboChartSelect.SelectedItem = info.mCustomChartName;
                  break;
               }
               else
               {
                  mComboChartSelect.SelectedItem = group.Description;
                  break;
               }
            }
         }

         foreach (RangeItem range in mTimeRanges) 
         {
            // Ranges also match by description; for a custom range the saved start and end are
            // copied onto the list entry itself.
            if (range.Description == info.mRange.Description) 
            {
               // Going through the property also turns the timer on or off for the restored range.
               SelectedRange = range;

               // uh.. how could we possibly reset it to a data from another host!?
               if (range.RangeType == RangeTypes.Custom) 
               {
                  range.Start = info.mRange.Start;
                  range.End = info.mRange.End;
               }
               break;
            }
         }
         mMetricList.RemoveItems(false);
         // Clearing the cached data makes the next GenerateChart run a full query for the restored
         // metrics instead of merging into data for the old ones.
         mCurrentData = null;
         foreach (MetricId m in info.mMetrics) 
         {
            AddMetricToList(m);
         }
         // Set on the field directly, so it takes effect at the next chart draw.
         mChartType = info.mChartType;
         return true;
      }

      //---------------------------------------------------------------------------------------------
      private void InitPerformanceData() {
         try {
            // A pop-out that was given counter data in InitPopUp initialises the chart from it
            // without a new retrieval.
            if (mCounterData != null && mIsPopupWindow)
            {
               mChart.Init(mCounterData);
            }
            else
            {
               // Creates a new data source, subscribes to its completion event and starts
               // retrieval; failures are shown and logged, leaving the retrieving label on screen.
               mCounterData = new PerfCounterData(mPerfManager, mManagedObject);
               mCounterData.OnMetricsRetrieved += new PerfCounterData.PerfMetricsRetrievedEvent(mCounterData_OnMetricsRetrieved);
               mCounterData.RetrieveCounters();
            }
         } catch(Exception e) {
            VpxClientCommon.Util.Dialogs.ShowException(e);
            Log.Trace(e);
         }
      }

      //---------------------------------------------------------------------------------------------
      private void mCounterData_OnMetricsRetrieved() {
         Log.Trace("QueryAvailableMetrics returned");
         // The chart is built only when counter data exists and reports metrics; otherwise the
         // view switches to the no-data state.
         if (mCounterData != null && mCounterData.MetricsPresent)
         {
            // Resets the interval to the standard update frequency before the chart starts using
            // it.
            mTimer.Interval = Util.UpdateFrequency;
            mChart.Init(mCounterData);
            ThereIsData();
            PopulateUIControls();
         }
         else
         {
            // The refresh button may have been disabled by its click handler; enabling it here
            // lets the user retry after an empty result.
            if (!mButtonRefresh.Enabled)
            {
               mButtonRefresh.Enabled = true;
            }
            NoData();
         }
      }

      //---------------------------------------------------------------------------------------------
      // Metric selection and control relative methods.
      //---------------------------------------------------------------------------------------------
      private void PopulateUIControls() {
         try
         {
            // Groups are rebuilt from the counter data on every metrics callback.
            mMetricGroups = new ArrayList();
            Util.PopulateMetricGroups(mMetricGroups, null, mCounterData);

            // The first callback after a refresh builds the time ranges, which in turn reaches
            // InitUIControls; a later callback only builds the default charts if they are still
            // missing.
            if (mPopulateRanges) {
               PopulateRanges();
            }
            else if (mDefaultChartsNotPopulated)
            {
               BuildAndPopulateDefaultCharts();
            }
         }
         catch (Exception e) {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      public bool EnableMetricSelect() 
      {
         return true;
      }

      //---------------------------------------------------------------------------------------------
      private void PopulateChartCombobox()
      {
         // Index 0 is the fallback selection; a saved setting flagged as default overrides it.
         int selIndex = 0;
         // Clear current items
         mComboChartSelect.Items.Clear();
         string name = LookupObjectName(ManagedObject);

         // Populate default charts
         for (int i = 0; i < mDefaultChartSettings.Length; i++)
         {
            // Built-in chart entries come first, in the order of mDefaultChartSettings, which
            // BuildDefaultCharts must have filled.
            mComboChartSelect.Items.Add(mDefaultChartSettings[i].SettingName);    
         }

         // Populate persisted charts
         ArrayList persistedCharts = mSettingsFile.GetSavedSettingNames(name);
         if (persistedCharts != null)
         {
            foreach (string setting in persistedCharts)
            {
               // When several saved settings are flagged as default, the last one added wins.
               // Example: three built-in entries and saved settings A and B with only B flagged
               // gives items at indexes 0 to 4 and selects index 4.
               if (mSettingsFile.IsDefaultSetting(name, setting))
               {
                  selIndex = mComboChartSelect.Items.Add(setting);
               }
               else
               {
                  mComboChartSelect.Items.Add(setting);
               }
            }
         }
         // Setting the index can raise SelectedIndexChanged, which starts the quick-switch timer
         // when that handler is attached.
         mComboChartSelect.SelectedIndex = selIndex;
      }

      private void InitUIControls()
      {
         try
         { 
            // The legend list is initialised with this view before any rows are added to it.
            mMetricList.Init(this);
            string name = LookupObjectName(mManagedObject);
            
            // Asks the settings file for this object's settings with a null setting name; when
            // some are returned they set group, range, chart type and metrics, otherwise the
            // built-in defaults are used.
            ChartSettings settings = mSettingsFile.GetSettingsFromXml(name, null);
            if (settings != null)
            {
               LoadCustomSettings(settings);
            }
            else
            {
               LoadDefaultSettings(name);
            }

            // A view stored on the navigation node is applied after the settings above, so it
            // takes precedence over them.
            bool customViewPresent = InitPersistedData();

            TurnTimerOnOff();

            // Attached only now, after group, range and metrics are chosen; ResetDataAndSettings
            // detaches it on the next refresh.
            mComboChartSelect.SelectedIndexChanged += new EventHandler(mComboChartSelect_SelectedIndexChanged);

            // Build default charts and populate the combo
            if (mDefaultChartsNotPopulated && mCounterData.RealTimeMetrics != null && mCounterData.RealTimeMetrics.Count > 0)
            {
               // Default charts are built only when the server returned real-time metrics.
               BuildAndPopulateDefaultCharts();
            }
            else if (!customViewPresent)
            {
               // Without real-time metrics and without a stored view, the flag stays set so a
               // later metrics callback can build the default charts in PopulateUIControls.
               mDefaultChartsNotPopulated = true;
            }
            mSettingsSelectionControlsPopulated = true;
            // The populated flag above must be set first, or GenerateChart would return without
            // querying.
            GenerateChart();
         }
         catch (Exception e) 
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
            // On failure the refresh button is turned back on so the user can retry.
            if (!mButtonRefresh.Enabled)
            {
               mButtonRefresh.Enabled = true;
            }
         }
      }

      //---------------------------------------------------------------------------------------------
      private void LoadCustomSettings(ChartSettings cs)
      {
         string group = cs.MetricGroup;
         // The group is picked by a substring match on its label; see SetSelectedMetricGroup.
         SetSelectedMetricGroup(group);

         string timeRange = cs.TimeRange;

         // The loop does not stop at a match, so when several ranges share the description the
         // last one is selected.
         foreach (RangeItem item in mTimeRanges) 
         {
            if (item.Description == timeRange) 
            {
               SelectedRange = item;
            }
         } 
         // A custom range is turned into fixed start and end times here.
         if (timeRange == "Custom...")
         {
            // This changes the RangeType of the selected list entry itself, not of a copy.
            SelectedRange.RangeType = RangeTypes.Custom;
            if (cs.CustomTimeType == "Last")
            {
               // Converts the saved amount into a start time. Example: TimeUnit "Days" with
               // TimeMeasure "3" gives now minus 3 days; "Weeks" multiplies by 7 and "Months" by
               // 30, so "2" months gives now minus 60 days. int.Parse throws unless TimeMeasure is
               // an integer string.
               if (cs.TimeUnit == "Hours")
               {
                  SelectedRange.Start = DateTime.Now.Subtract(new TimeSpan(0,int.Parse(cs.TimeMeasure),0,0));
               }
               if (cs.TimeUnit == "Days")
               {
                  SelectedRange.Start = DateTime.Now.Subtract(new TimeSpan(int.Parse(cs.TimeMeasure),0,0,0));  
               }
               if (cs.TimeUnit == "Weeks")
               {
                  SelectedRange.Start = DateTime.Now.Subtract(new TimeSpan(int.Parse(cs.TimeMeasure) * 7, 0, 0, 0));
               }
               if (cs.TimeUnit == "Months")
               {
                  SelectedRange.Start = DateTime.Now.Subtract(new TimeSpan(int.Parse(cs.TimeMeasure) * 30, 0, 0, 0));  
               }
               // The end is fixed at load time, so this range does not slide forward the way a
               // range with an unset end does.
               SelectedRange.End = System.DateTime.Now;
            }
            if (cs.CustomTimeType == "From")
            {
               // Explicit dates are parsed with DateTime.Parse, which reads them using the current
               // culture.
               DateTime start = DateTime.Parse(cs.TimeStart);
               DateTime end = DateTime.Parse(cs.TimeEnd);
               SelectedRange.Start = start;
               SelectedRange.End = end;
            }   
         }

         string chartType = cs.ChartType;
         // An unrecognised chart type string leaves the current ChartType unchanged.
         if (chartType == "Line")
         {
            ChartType = PerfChartTypes.Line;
         }
         else if (chartType == "Stacked")
         {
            ChartType = PerfChartTypes.Stacked;
         }
         else if (chartType == "StackedPerVm")
         {
            ChartType = PerfChartTypes.StackedPerVm;
         }

         // Runs after the chart type is set because the metric population receives mChartType.
         PopulateCustomMetrics(cs);
      }

      private void PopulateCustomMetrics(ChartSettings cs)
      {
         // Clears the legend rows first; without counter data the list stays empty.
         mMetricList.RemoveItems(false);
         if (mCounterData != null)
         {
            Util.PopulateMetricsCustom(new Util.AddMetricsDelegate(AddMetricToList), mSelectedMetricGroup, mCounterData.Metrics,
               mChartType, null, cs);
         }
      }

      private void LoadDefaultSettings(string managedObjName)
      {
         // The default view selects the group whose label contains the CPU resource name and
         // selects the matching combo entry when the combo lists one.
         SetSelectedMetricGroup(Resource.GetString("Performance.Util.CpuReservedName"));
         foreach (object item in mComboChartSelect.Items)
         {
            if (item.Equals(Resource.GetString("Performance.Util.CpuReservedName")))
            {
               mComboChartSelect.SelectedItem = item;
               break;
            }
         }
         // The first range is the real-time range when the provider supports it, otherwise the
         // first historical interval; an empty list makes this index throw.
         SelectedRange = (RangeItem) mTimeRanges[0];

         // Fills the legend with the default metrics for the selected group and chart type.
         PopulateDefaultMetrics();
      }

      private void SetSelectedMetricGroup(string metricGroup)
      {
         foreach (MetricGroupItem group in mMetricGroups) 
         {
            // Matches any label containing the text but skips labels containing "Resource".
            // Example: with "Mem", a label "Memory" matches while "Resource Memory" is skipped.
            if ((group.Description.IndexOf(metricGroup) != -1) && (group.Description.IndexOf("Resource") == -1)) 
            {
               mSelectedMetricGroup = group;
               break;
            }
         }

         // if still we don't have a valid group - select the first one.
         if (mSelectedMetricGroup == null)
         {
            mSelectedMetricGroup = (MetricGroupItem) mMetricGroups[0];
         }
      }

      private void PopulateRanges() {
         try {
            Log.Trace("Populating time ranges");
            // Ranges are built only into an empty list, so a second call after a refresh does not
            // add duplicates.
            if (mTimeRanges.Count == 0) {
               if (mCounterData.ProviderSummary.CurrentSupported) {
                  mTimeRanges.Add(new RangeItem(RangeTypes.Current));
               }
               // Historical intervals come from the static cache when it has entries, otherwise
               // from an asynchronous server call that continues in OnTimeIntervalsRetrieved.
               if (mCounterData.ProviderSummary.SummarySupported) {
                  if ((sHistInts == null) || (sHistInts.Count == 0)) {
                     mPerfManager.GetHistoricalInterval(
                         new PropertyInvocationReturnHandler(OnTimeIntervalsRetrieved)
                         );
                  }
                  else {
                     PopulateTimeIntervals();
                  }
               }
               else
               {
                  // Without summary support only the real-time range is offered, and loading
                  // continues at once.
                  InitUIControls();
               }

               // Cleared even while the interval request is still pending, since that request's
               // callback finishes the chain.
               mPopulateRanges = false;
            }
         } catch (Exception e) {
            VpxClientCommon.Util.Dialogs.ShowException(e);
            Log.Trace(e);
            // After a failure the flag is set again so the next metrics callback retries building
            // the ranges.
            mPopulateRanges = true;
         }
      }

      //---------------------------------------------------------------------------------------------
      private void OnTimeIntervalsRetrieved(PropertyInvocation property) {
         if (property.Error == null) {
            Log.Trace("Time intervals retrieved");
            // The intervals are stored in a static field shared by all instances until DoRefresh
            // clears it.
            sHistInts = property.ReturnValue as Vmomi.HistoricalIntervalArray;
            PopulateTimeIntervals();
         } else {
            // On error the chain stops before InitUIControls; the refresh button is enabled so the
            // user can retry.
            VpxClientCommon.Util.Dialogs.ShowException(property.Error);
            Log.Trace(property.Error);
            if (!mButtonRefresh.Enabled)
            {
               mButtonRefresh.Enabled = true;
            }
         }
      }

      //---------------------------------------------------------------------------------------------
      private void PopulateTimeIntervals() {
         // Each historical interval becomes a Historical range, listed after the real-time range.
         foreach (Vmomi.HistoricalInterval h in sHistInts) {
            mTimeRanges.Add(new RangeItem(h));
         }


         // should not allow for host
         // should not allow for vm
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost) {
            // The custom range is offered only when the inventory is not a single host.
            mTimeRanges.Add(new RangeItem(RangeTypes.Custom));
         }

         // With the ranges in place, UI initialisation continues from here.
         InitUIControls();
      }

      //---------------------------------------------------------------------------------------------
      private void BuildAndPopulateDefaultCharts()
      {
         Log.Trace("Building default charts");
         // Order matters: PopulateChartCombobox reads the settings array that BuildDefaultCharts
         // fills.
         BuildDefaultCharts();
         PopulateChartCombobox();
         mDefaultChartsNotPopulated = false;
      }

      //---------------------------------------------------------------------------------------------
      private void PopulateDefaultMetrics() {
         // Clears the legend and refills it through AddMetricToList with the default metrics for
         // the selected group and chart type.
         mMetricList.RemoveItems(false);
         Util.PopulateMetricsDefault(new Util.AddMetricsDelegate(AddMetricToList), 
            mSelectedMetricGroup, mCounterData.Metrics, mChartType, null);
      }

      public MetricIdArray GetDisplayedMetrics()
      {
         MetricIdArray metrics = new MetricIdArray();
         // The legend rows, in display order, are the list of charted metrics: queries,
         // ProcessData, MergeData and ViewInfo all take their metrics from here.
         foreach(ListViewItem item in mMetricList.Items)
         {
            metrics.Append(mMetricList.GetItemTag(item) as MetricId);
         }
         return metrics;
      }

      public void SetDisplayedMetrics(MetricIdArray metrics)
      {
         mMetricList.RemoveItems(false);
         // Clearing the cached data forces GenerateChart to run a full query for the new metrics.
         mCurrentData = null;
         foreach (MetricId m in metrics) 
         {
            AddMetricToList(m);
         }
         GenerateChart();
      }

      public void SetSelections(RangeItem range, MetricGroupItem item)
      {
         // The range setter re-evaluates the timer; neither assignment redraws the chart.
         SelectedRange = range;
         mSelectedMetricGroup = item;
      }

      public void AddMetricToList(MetricId metric) {
         // The counter info is used below without a null check, so the metric's counter id must be
         // known to mCounterData.
         CounterInfo info = mCounterData.GetCounterInfo(metric.CounterId);

         ListViewItem item = new ListViewItem();
         mMetricList.SetItemTag(item, metric);

         // A metric with an empty instance string is labelled with the managed object's name
         // instead.
         if (metric.Instance != "") {
            mMetricList.AddSubItem(item, metric.Instance, 0);
         } else {
            string name = LookupObjectName(mManagedObject);
            mMetricList.AddSubItem(item, name, 0);
         }
         mMetricList.AddSubItem(item, info.NameInfo.Label, 0);
         // Uptime counters get the days label instead of the counter's own unit label.
         if (Util.IsUptimeMetric(info))
         {
            // Need to special case this here because at this point if we're in real time mode, we're
            // still retrieving from rollup4 - so we don't catch the unit change during initial population.
            mMetricList.AddSubItem(item, Resource.GetString("Performance.PerformanceView.Days"), 0);
         }
         else {
            mMetricList.AddSubItem(item, info.UnitInfo.Label, 0);
         }
         // The four trailing cells are left empty here; DrawChart later passes current data to
         // mMetricList.UpdateMetricList.
         mMetricList.AddSubItem(item, "", 0);
         mMetricList.AddSubItem(item, "", 0);
         mMetricList.AddSubItem(item, "", 0);
         mMetricList.AddSubItem(item, "", 0);
         mMetricList.Items.Add(item);
      }
      
      //---------------------------------------------------------------------------------------------
      private void GenerateChart() {
         // Don't draw chart if the data has not yet been loaded.
         if (!mSettingsSelectionControlsPopulated)
         {
            // Returns until InitUIControls has finished, so timer ticks and combo changes during
            // loading do nothing.
            return;
         }

         try {
            Cursor = Cursors.WaitCursor;
            MetricIdArray metrics = GetDisplayedMetrics();

            // Retrieve only the portion of the data we don't already have.
            DateTime actStart = mSelectedRange.Start;
            // For a real-time range with cached data, the query starts at the newest cached
            // sample's timestamp instead of the range start.
            if ((mCurrentData != null) && (mSelectedRange.RangeType == RangeTypes.Current) && (mCurrentData.Count > 0))
            {
               SampleInfoArray sampleInfo = mCurrentData[0].SampleInfo;
               if (sampleInfo.Count > 0)
               {
                  actStart = sampleInfo[sampleInfo.Count - 1].Timestamp;
               }
            }

            // Query service - there are 2 cases possible on query - partial query w/stacked per-vm.
            if ((actStart > mSelectedRange.Start) && (actStart < mSelectedRange.End)) {
               RangeItem partialRange = new RangeItem(actStart, mSelectedRange.End);
               // The two-date constructor makes a custom range, so the type is switched back to
               // Current here.
               partialRange.RangeType = RangeTypes.Current;

               // Stacked-per-VM charts request composite data; every other chart type uses a plain
               // data request.
               if (mChartType == PerfChartTypes.StackedPerVm )
               {
                  mCounterData.RetrieveCompositeData(metrics, partialRange, new MethodInvocationReturnHandler(OnPartialDataQueryReturn));
               }
               else
               {
                  mCounterData.RetrieveData(metrics, partialRange, new MethodInvocationReturnHandler(OnPartialDataQueryReturn));
               }
            }
            else {
               // Make sure that for initial query - the cursor stays as hourglass until the query returns
               mNoChartReasonLabel.Visible = true;
               // Make sure the label is visible immediately
               Application.DoEvents();

               if (mChartType == PerfChartTypes.StackedPerVm )
               {
                  mCounterData.RetrieveCompositeData(metrics, mSelectedRange, new MethodInvocationReturnHandler(OnCompleteDataQueryReturn));
               }
               else
               {
                  mCounterData.RetrieveData(metrics, mSelectedRange, new MethodInvocationReturnHandler(OnCompleteDataQueryReturn));
               }
            }

         } catch (Exception e) {
            // Errors while starting a query are only logged, and the refresh button is enabled
            // again.
            Log.Trace(e);
            if (!mButtonRefresh.Enabled)
            {
               mButtonRefresh.Enabled = true;
            }
         } finally {
            // Resets the cursor as soon as the request has been started, since the data arrives
            // later in a callback.
            Cursor = Cursors.Arrow;
         }
      }

      //---------------------------------------------------------------------------------------------
      private void OnPartialDataQueryReturn(VirtualInfrastructure.MethodInvocation method) {
         if (method.Error == null) {
            EntityMetricArray metricArray = null;
            ArrayList childNames = new ArrayList();
            int numSamples = 0;
            MetricIdArray metrics = GetDisplayedMetrics();
            // ProcessData also fills childNames, which DrawChart passes to the chart.
            metricArray = Util.ProcessData(method.ReturnValue, metrics, childNames);

            // Require sample info to proceed with merging.
            if ((metricArray != null) && (metricArray.Count > 0) && (metricArray[0].SampleInfo != null))
            {
               numSamples = metricArray[0].SampleInfo.Count;

               // If we got more than one sample, merge it - otherwise we already have this data - just leave as is.
               if ((numSamples > 0) && (metricArray[0].Value.Count > 0))
               {
                  // The new samples are merged into the cached data and numSamples stays the count
                  // of newly returned samples, which DrawChart passes to the chart as the
                  // new-sample count.
                  metricArray = Util.MergeData(mCurrentData, metricArray, metrics);
                  mCurrentData = metricArray;
               }
               else{
                  // We don't need to change the metrics and just keep using what we queried already.
                  // This is because we didn't get any new sample info
                  numSamples = mCurrentData[0].SampleInfo.Count;
               }
            }
            else{
               // We don't need to change the metrics and just keep using what we queried already.
               // This is because we didn't get any new sample info
               // Case when queried and no data for this time js returned.
               numSamples = mCurrentData[0].SampleInfo.Count;
            }
            DrawChart(numSamples, childNames, metrics);
         } else {
            // Errors are only logged; unlike the complete-query callback, this one does not touch
            // the refresh button.
            Log.Trace(method.Error);
         }
      }

      //---------------------------------------------------------------------------------------------
      private void OnCompleteDataQueryReturn(VirtualInfrastructure.MethodInvocation method) {
         if (method.Error == null) {
            ArrayList childNames = new ArrayList();
            int numSamples = 0;
            MetricIdArray metrics = GetDisplayedMetrics();
            // A complete query replaces the cached data entirely.
            mCurrentData = Util.ProcessData(method.ReturnValue, metrics, childNames);

            if ((mCurrentData != null) && (mCurrentData.Count > 0) && (mCurrentData[0].SampleInfo != null))
            {
               // Stays 0 when nothing came back, which makes DrawChart clear the chart.
               numSamples = mCurrentData[0].SampleInfo.Count;
            }
            DrawChart(numSamples, childNames, metrics);
         } else {
            Log.Trace(method.Error);
         }

         // Runs on success and on error, ending the refresh started by the refresh button.
         if (!mButtonRefresh.Enabled)
         {
            mButtonRefresh.Enabled = true;
         }
      }

      //---------------------------------------------------------------------------------------------
      private void DrawChart(int numNewSamples, ArrayList childNames, MetricIdArray metrics) {
         bool stacked;
         // Update Chart Text.
         if (mSelectedRange.RangeType == RangeTypes.Current) 
         {
            refreshString.Visible = true;
            // Example: an UpdateFrequency of 20000 shows "20"; the integer division turns 1500
            // into "1".
            refreshString.Text = 
               String.Format(Resource.GetString("Performance.PerformanceView.GraphRefreshesEvery"), (Util.UpdateFrequency/1000).ToString());
         }
         else 
         {
            refreshString.Visible = false;
         }

         staticTitle.AutoSize = true;
         // The title reads group/range, start - end, using the range's computed start and end.
         staticTitle.Text = mSelectedMetricGroup.Description + "/" + mSelectedRange.Description + ", " + mSelectedRange.Start.ToString() + " - " + mSelectedRange.End.ToString();
         // The title auto-sizes first, so the link can be placed right after its new width.
         mButtonChangeCounters.Left = staticTitle.Location.X + staticTitle.Width;

         // The chart is fed only when there is cached data and at least one sample to show.
         if ((mCurrentData != null) && (mCurrentData.Count > 0) && (numNewSamples > 0))
         { 
            // Both stacked chart types are drawn stacked; only Line is not.
            stacked = (mChartType == PerfChartTypes.Stacked) || (mChartType == PerfChartTypes.StackedPerVm);
            mChart.FeedData(mCurrentData, mSelectedRange, numNewSamples, stacked, childNames);
            mMetricList.UpdateMetricList(metrics, mCurrentData);
            mNoChartReasonLabel.Visible = false;
         }
         else
         {
            // Without data the chart is cleared and the label text set, but the label's visibility
            // is left as it was.
            mChart.ClearChart();
            mNoChartReasonLabel.Text = Resource.GetString("Performance.ExportPerfDlg.Entity");
         }
         mMetricList.Invalidate();
      }

      //---------------------------------------------------------------------------------------------
      private void DoCustomize() {
         // The timer stops while the modal dialog is open, so no redraw runs underneath it.
         mTimer.Stop();

         // The form is built once per load and kept; RefreshManagedObjectRelatedData sets it to
         // null so the next load builds a new one.
         if (mCustomizeForm == null)
         {
            mCustomizeForm = new FormSelectMetrics();
            mCustomizeForm.Init(this,mSettingsFile);
            // Lets the form refill this view's chart combo and select a newly saved chart by name.
            mCustomizeForm.PerformanceViewComboBoxUpdate = new FormSelectMetrics.PerformanceViewUpdate(() =>
            {
               PopulateChartCombobox();
            });
            mCustomizeForm.PerformanceViewNewComboSelection = new FormSelectMetrics.PerformanceViewUpdateString((string newChartViewName) =>
               {
                  // A name the list does not hold (the form's "Default") leaves its selection as it is.
                  if (mComboChartSelect.Items.Contains(newChartViewName))
                  {
                     mComboChartSelect.SelectedItem = newChartViewName;
                  }
               });
         }

         // ShowDialog blocks until the form closes; the timer is re-evaluated afterwards.
         mCustomizeForm.ShowDialog();
         mCustomizeForm.BringToFront();

         TurnTimerOnOff();
      }

      //---------------------------------------------------------------------------------------------
      private void TurnTimerOnOff() {
         // With no object the timer is left as it is.
         if (mManagedObject == null)
         {
            return;
         }

         // Polling runs only for a real-time range while the view is visible, and not for resource
         // pools, clusters or the license manager.
         if ( (mSelectedRange.RangeType == RangeTypes.Current) && !(mManagedObject is ResourcePool) && Visible && 
            !(mManagedObject is ClusterComputeResource) && !(mManagedObject is LicenseManager))
         {
            mTimer.Start();
         }
         else
         {
            mTimer.Stop();
         }
      }

      //---------------------------------------------------------------------------------------------
      public Util.PerfViewInfo ViewInfo 
      {
         get 
         {
            // Null while no data has arrived or no group is selected, which callers store as the
            // node's view.
            if ((mNoData) || (SelectedGroup == null)) 
            {
               return null;
            }

            String mname = SelectedGroup.Description;
            string customName = "";
            // Built-in chart names equal their group's label, so selecting a built-in chart stores
            // an empty custom name and only saved charts are recorded by name.
            if (mComboChartSelect.SelectedItem != null && !mname.Equals((string)mComboChartSelect.SelectedItem))       
            {
               // Save the name of the custom chart
               customName = (string)mComboChartSelect.SelectedItem; 
            }

            // The view carries group label, range, the legend's metrics, chart type and custom
            // chart name.
            Util.PerfViewInfo info = new Util.PerfViewInfo(mname, mSelectedRange, GetDisplayedMetrics(), mChartType, customName);
            return info;
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing) {
            // Designer components are disposed only when disposing is true; the timers and the
            // customize form below are stopped and disposed in either case.
            if (components != null) {
               components.Dispose();
            }
         }
         if (mTimer != null) {
            mTimer.Stop();
            mTimer.Dispose();
         }

         if (mQuickSwitchTimer != null)
         {
            mQuickSwitchTimer.Stop();
            mQuickSwitchTimer.Dispose();
         }

         if (mCustomizeForm != null)
         {
            mCustomizeForm.Dispose();
            mCustomizeForm = null;
         }

         base.Dispose(disposing);
      }

      //---------------------------------------------------------------------------------------------
      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceView));
          this.mLabelTitle = new EvteTo.CustomControls.LabelEx();
          this.mPanelLegend = new System.Windows.Forms.Panel();
          this.mStaticLabelLegend = new System.Windows.Forms.Label();
          this.mMetricList = new LegendList();
          this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx3 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx4 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx5 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx6 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx7 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.columnHeaderEx8 = new EvteTo.CustomControls.ColumnHeaderEx();
          this.splitter1 = new System.Windows.Forms.Splitter();
          this.staticPanelChart = new System.Windows.Forms.Panel();
          this.mLblChartSelect = new System.Windows.Forms.Label();
          this.mComboChartSelect = new System.Windows.Forms.ComboBox();
          this.mButtonPrint = new EvteTo.CustomControls.ButtonEx();
          this.mButtonLaunchChart = new EvteTo.CustomControls.ButtonEx();
          this.mNoChartReasonLabel = new System.Windows.Forms.Label();
          this.mButtonChangeCounters = new VpxClient.HostConfig.LinkButton();
          this.refreshString = new System.Windows.Forms.Label();
          this.staticTitle = new System.Windows.Forms.Label();
          this.mChart = new VpxClient.Performance.MetricChart();
          this.mButtonRefresh = new EvteTo.CustomControls.ButtonEx();
          this.mButtonExportChart = new EvteTo.CustomControls.ButtonEx();
          this.contextMenuChart = new System.Windows.Forms.ContextMenu();
          this.miRefresh = new System.Windows.Forms.MenuItem();
          this.miSave = new System.Windows.Forms.MenuItem();
          this.miPrint = new System.Windows.Forms.MenuItem();
          this.miPopup = new System.Windows.Forms.MenuItem();
          this.mPanelLegend.SuspendLayout();
          this.staticPanelChart.SuspendLayout();
          this.SuspendLayout();
          // 
          // mLabelTitle
          // 
          resources.ApplyResources(this.mLabelTitle, "mLabelTitle");
          this.mLabelTitle.AntiAliasedText = true;
          this.mLabelTitle.Name = "mLabelTitle";
          // 
          // mPanelLegend
          // 
          this.mPanelLegend.Controls.Add(this.mStaticLabelLegend);
          this.mPanelLegend.Controls.Add(this.mMetricList);
          resources.ApplyResources(this.mPanelLegend, "mPanelLegend");
          this.mPanelLegend.Name = "mPanelLegend";
          // 
          // mStaticLabelLegend
          // 
          resources.ApplyResources(this.mStaticLabelLegend, "mStaticLabelLegend");
          this.mStaticLabelLegend.Name = "mStaticLabelLegend";
          // 
          // mMetricList
          // 
          resources.ApplyResources(this.mMetricList, "mMetricList");
          this.mMetricList.AntiAliasedText = false;
          this.mMetricList.AutoResizeVertical = false;
          this.mMetricList.AutoSizeLastCol = false;
          this.mMetricList.BackColor = System.Drawing.Color.White;
          this.mMetricList.BorderStyle = System.Windows.Forms.BorderStyle.None;
          this.mMetricList.CacheFilteredItems = false;
          this.mMetricList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.mMetricList.CenterDraw = true;
          this.mMetricList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEx1,
            this.columnHeaderEx2,
            this.columnHeaderEx3,
            this.columnHeaderEx4,
            this.columnHeaderEx5,
            this.columnHeaderEx6,
            this.columnHeaderEx7,
            this.columnHeaderEx8});
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx1);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx2);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx3);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx4);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx5);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx6);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx7);
          this.mMetricList.ColumnsEx.Add(this.columnHeaderEx8);
          this.mMetricList.DefaultFilterColumns = null;
          this.mMetricList.DefaultImageColumn = 0;
          this.mMetricList.DefaultShowFiltering = false;
          this.mMetricList.DesignProp = true;
          this.mMetricList.DisplayMessage = "";
          this.mMetricList.DoubleBuffer = true;
          this.mMetricList.DrawGrid = false;
          this.mMetricList.EnableContextMenu = true;
          this.mMetricList.EnableDelete = false;
          this.mMetricList.EnableDrag = true;
          this.mMetricList.EnableRename = true;
          this.mMetricList.EnableSetRedraw = true;
          this.mMetricList.EnableShowInView = false;
          this.mMetricList.EnableShowInViewColor = false;
          this.mMetricList.EnableSubitemSelection = false;
          this.mMetricList.EndDrag = false;
          this.mMetricList.EndTrack = false;
          this.mMetricList.EscapeEdit = false;
          this.mMetricList.FullRowSelect = true;
          this.mMetricList.HeaderColumnsWidthProp = "";
          this.mMetricList.HeaderControlHeight = 17;
          this.mMetricList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Basic;
          this.mMetricList.InsertItems = false;
          this.mMetricList.IntegralHeight = false;
          this.mMetricList.ItemHeight = 17;
          this.mMetricList.Loading = false;
          this.mMetricList.MaxLengthInlineEditing = 80;
          this.mMetricList.Name = "mMetricList";
          this.mMetricList.RemovingItems = false;
          this.mMetricList.SavePropWhenDestroyed = false;
          this.mMetricList.SavePropWhenModified = true;
          this.mMetricList.SortedColumnProp = "";
          this.mMetricList.SubitemSelectionIndex = -1;
          this.mMetricList.UseCompatibleStateImageBehavior = false;
          this.mMetricList.UseHeaderFont = true;
          this.mMetricList.View = System.Windows.Forms.View.Details;
          // 
          // columnHeaderEx1
          // 
          resources.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
          this.columnHeaderEx1.ColumnImage = null;
          this.columnHeaderEx1.ColumnImageEx = null;
          this.columnHeaderEx1.HeaderImage = null;
          // 
          // columnHeaderEx2
          // 
          resources.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
          this.columnHeaderEx2.ColumnImage = null;
          this.columnHeaderEx2.ColumnImageEx = null;
          this.columnHeaderEx2.HeaderImage = null;
          // 
          // columnHeaderEx3
          // 
          resources.ApplyResources(this.columnHeaderEx3, "columnHeaderEx3");
          this.columnHeaderEx3.ColumnImage = null;
          this.columnHeaderEx3.ColumnImageEx = null;
          this.columnHeaderEx3.HeaderImage = null;
          // 
          // columnHeaderEx4
          // 
          resources.ApplyResources(this.columnHeaderEx4, "columnHeaderEx4");
          this.columnHeaderEx4.ColumnImage = null;
          this.columnHeaderEx4.ColumnImageEx = null;
          this.columnHeaderEx4.HeaderImage = null;
          // 
          // columnHeaderEx5
          // 
          resources.ApplyResources(this.columnHeaderEx5, "columnHeaderEx5");
          this.columnHeaderEx5.ColumnImage = null;
          this.columnHeaderEx5.ColumnImageEx = null;
          this.columnHeaderEx5.HeaderImage = null;
          // 
          // columnHeaderEx6
          // 
          resources.ApplyResources(this.columnHeaderEx6, "columnHeaderEx6");
          this.columnHeaderEx6.ColumnImage = null;
          this.columnHeaderEx6.ColumnImageEx = null;
          this.columnHeaderEx6.HeaderImage = null;
          // 
          // columnHeaderEx7
          // 
          resources.ApplyResources(this.columnHeaderEx7, "columnHeaderEx7");
          this.columnHeaderEx7.ColumnImage = null;
          this.columnHeaderEx7.ColumnImageEx = null;
          this.columnHeaderEx7.HeaderImage = null;
          // 
          // columnHeaderEx8
          // 
          resources.ApplyResources(this.columnHeaderEx8, "columnHeaderEx8");
          this.columnHeaderEx8.ColumnImage = null;
          this.columnHeaderEx8.ColumnImageEx = null;
          this.columnHeaderEx8.HeaderImage = null;
          // 
          // splitter1
          // 
          resources.ApplyResources(this.splitter1, "splitter1");
          this.splitter1.Name = "splitter1";
          this.splitter1.TabStop = false;
          // 
          // staticPanelChart
          // 
          this.staticPanelChart.Controls.Add(this.mLblChartSelect);
          this.staticPanelChart.Controls.Add(this.mComboChartSelect);
          this.staticPanelChart.Controls.Add(this.mButtonPrint);
          this.staticPanelChart.Controls.Add(this.mButtonLaunchChart);
          this.staticPanelChart.Controls.Add(this.mNoChartReasonLabel);
          this.staticPanelChart.Controls.Add(this.mButtonChangeCounters);
          this.staticPanelChart.Controls.Add(this.refreshString);
          this.staticPanelChart.Controls.Add(this.staticTitle);
          this.staticPanelChart.Controls.Add(this.mChart);
          this.staticPanelChart.Controls.Add(this.mButtonRefresh);
          this.staticPanelChart.Controls.Add(this.mButtonExportChart);
          resources.ApplyResources(this.staticPanelChart, "staticPanelChart");
          this.staticPanelChart.Name = "staticPanelChart";
          // 
          // mLblChartSelect
          // 
          resources.ApplyResources(this.mLblChartSelect, "mLblChartSelect");
          this.mLblChartSelect.Name = "mLblChartSelect";
          // 
          // mComboChartSelect
          // 
          resources.ApplyResources(this.mComboChartSelect, "mComboChartSelect");
          this.mComboChartSelect.FormattingEnabled = true;
          this.mComboChartSelect.Name = "mComboChartSelect";
          // 
          // mButtonPrint
          // 
          this.mButtonPrint.AcceptButton = true;
          resources.ApplyResources(this.mButtonPrint, "mButtonPrint");
          this.mButtonPrint.AntiAliasedText = false;
          this.mButtonPrint.AutoArrange = false;
          this.mButtonPrint.BackgroundImageEx = null;
          this.mButtonPrint.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonPrint.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.DisabledTextInButton;
          this.mButtonPrint.DownArrowImage = null;
          this.mButtonPrint.DownStateColor = System.Drawing.Color.White;
          this.mButtonPrint.DropDownHitTestAll = false;
          this.mButtonPrint.DXRgn = 0;
          this.mButtonPrint.GapBorder = 4;
          this.mButtonPrint.GapEx = 0;
          this.mButtonPrint.GapParent = 0;
          this.mButtonPrint.GroupID = 0;
          this.mButtonPrint.HasBorder = false;
          this.mButtonPrint.HasRaisedBorder = false;
          this.mButtonPrint.HasSeparator = false;
          this.mButtonPrint.HasText = false;
          this.mButtonPrint.ID = "";
          this.mButtonPrint.ImageCount = 0;
          this.mButtonPrint.ImageResid = null;
          this.mButtonPrint.Name = "mButtonPrint";
          this.mButtonPrint.NormalStateColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonPrint.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Rectangle;
          this.mButtonPrint.State = EvteTo.CustomControls.ButtonState.Normal;
          this.mButtonPrint.Style = EvteTo.CustomControls.ButtonStyle.Default;
          this.mButtonPrint.StyleEx = 0;
          this.mButtonPrint.TabStyleButton = false;
          this.mButtonPrint.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
          this.mButtonPrint.TextDownStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonPrint.TextOnRight = false;
          this.mButtonPrint.TextOverStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonPrint.Tooltip = "Print Chart";
          this.mButtonPrint.TransparentColor = System.Drawing.Color.Empty;
          this.mButtonPrint.UseAlphaOnMouseOver = false;
          this.mButtonPrint.Click += new System.EventHandler(this.mButtonPrint_Click);
          // 
          // mButtonLaunchChart
          // 
          this.mButtonLaunchChart.AcceptButton = true;
          resources.ApplyResources(this.mButtonLaunchChart, "mButtonLaunchChart");
          this.mButtonLaunchChart.AntiAliasedText = false;
          this.mButtonLaunchChart.AutoArrange = false;
          this.mButtonLaunchChart.BackgroundImageEx = null;
          this.mButtonLaunchChart.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonLaunchChart.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.DisabledTextInButton;
          this.mButtonLaunchChart.DownArrowImage = null;
          this.mButtonLaunchChart.DownStateColor = System.Drawing.Color.White;
          this.mButtonLaunchChart.DropDownHitTestAll = false;
          this.mButtonLaunchChart.DXRgn = 0;
          this.mButtonLaunchChart.GapBorder = 4;
          this.mButtonLaunchChart.GapEx = 0;
          this.mButtonLaunchChart.GapParent = 0;
          this.mButtonLaunchChart.GroupID = 0;
          this.mButtonLaunchChart.HasBorder = false;
          this.mButtonLaunchChart.HasRaisedBorder = false;
          this.mButtonLaunchChart.HasSeparator = false;
          this.mButtonLaunchChart.HasText = false;
          this.mButtonLaunchChart.ID = "";
          this.mButtonLaunchChart.ImageCount = 0;
          this.mButtonLaunchChart.ImageResid = null;
          this.mButtonLaunchChart.Name = "mButtonLaunchChart";
          this.mButtonLaunchChart.NormalStateColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonLaunchChart.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Rectangle;
          this.mButtonLaunchChart.State = EvteTo.CustomControls.ButtonState.Normal;
          this.mButtonLaunchChart.Style = EvteTo.CustomControls.ButtonStyle.Default;
          this.mButtonLaunchChart.StyleEx = 0;
          this.mButtonLaunchChart.TabStyleButton = false;
          this.mButtonLaunchChart.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
          this.mButtonLaunchChart.TextDownStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonLaunchChart.TextOnRight = false;
          this.mButtonLaunchChart.TextOverStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonLaunchChart.Tooltip = "Popup Chart";
          this.mButtonLaunchChart.TransparentColor = System.Drawing.Color.Empty;
          this.mButtonLaunchChart.UseAlphaOnMouseOver = false;
          this.mButtonLaunchChart.Click += new System.EventHandler(this.mButtonLaunchCharts_Click);
          // 
          // mNoChartReasonLabel
          // 
          resources.ApplyResources(this.mNoChartReasonLabel, "mNoChartReasonLabel");
          this.mNoChartReasonLabel.BackColor = System.Drawing.Color.Transparent;
          this.mNoChartReasonLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
          this.mNoChartReasonLabel.Name = "mNoChartReasonLabel";
          // 
          // mButtonChangeCounters
          // 
          resources.ApplyResources(this.mButtonChangeCounters, "mButtonChangeCounters");
          this.mButtonChangeCounters.BackColor = System.Drawing.Color.White;
          this.mButtonChangeCounters.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
          this.mButtonChangeCounters.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
          this.mButtonChangeCounters.Name = "mButtonChangeCounters";
          this.mButtonChangeCounters.TabStop = true;
          this.mButtonChangeCounters.UseCompatibleTextRendering = true;
          this.mButtonChangeCounters.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
          this.mButtonChangeCounters.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mButtonChangeCounters_LinkClicked);
          // 
          // refreshString
          // 
          this.refreshString.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.refreshString, "refreshString");
          this.refreshString.ForeColor = System.Drawing.SystemColors.Desktop;
          this.refreshString.Name = "refreshString";
          // 
          // staticTitle
          // 
          resources.ApplyResources(this.staticTitle, "staticTitle");
          this.staticTitle.Name = "staticTitle";
          // 
          // mChart
          // 
          resources.ApplyResources(this.mChart, "mChart");
          this.mChart.BackColor = System.Drawing.Color.White;
          this.mChart.Name = "mChart";
          this.mChart.SelectedMetrics = null;
          this.mChart.DoubleClick += new System.EventHandler(this.mChart_DoubleClick);
          // 
          // mButtonRefresh
          // 
          this.mButtonRefresh.AcceptButton = true;
          resources.ApplyResources(this.mButtonRefresh, "mButtonRefresh");
          this.mButtonRefresh.AntiAliasedText = false;
          this.mButtonRefresh.AutoArrange = false;
          this.mButtonRefresh.BackgroundImageEx = null;
          this.mButtonRefresh.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonRefresh.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.DisabledTextInButton;
          this.mButtonRefresh.DownArrowImage = null;
          this.mButtonRefresh.DownStateColor = System.Drawing.Color.White;
          this.mButtonRefresh.DropDownHitTestAll = false;
          this.mButtonRefresh.DXRgn = 0;
          this.mButtonRefresh.GapBorder = 4;
          this.mButtonRefresh.GapEx = 0;
          this.mButtonRefresh.GapParent = 0;
          this.mButtonRefresh.GroupID = 0;
          this.mButtonRefresh.HasBorder = false;
          this.mButtonRefresh.HasRaisedBorder = false;
          this.mButtonRefresh.HasSeparator = false;
          this.mButtonRefresh.HasText = false;
          this.mButtonRefresh.ID = "";
          this.mButtonRefresh.ImageCount = 0;
          this.mButtonRefresh.ImageResid = null;
          this.mButtonRefresh.Name = "mButtonRefresh";
          this.mButtonRefresh.NormalStateColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonRefresh.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Rectangle;
          this.mButtonRefresh.State = EvteTo.CustomControls.ButtonState.Normal;
          this.mButtonRefresh.Style = EvteTo.CustomControls.ButtonStyle.Default;
          this.mButtonRefresh.StyleEx = 0;
          this.mButtonRefresh.TabStyleButton = false;
          this.mButtonRefresh.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
          this.mButtonRefresh.TextDownStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonRefresh.TextOnRight = false;
          this.mButtonRefresh.TextOverStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonRefresh.Tooltip = "Refresh Chart";
          this.mButtonRefresh.TransparentColor = System.Drawing.Color.Empty;
          this.mButtonRefresh.UseAlphaOnMouseOver = false;
          this.mButtonRefresh.Click += new System.EventHandler(this.mButtonRefresh_Click);
          // 
          // mButtonExportChart
          // 
          this.mButtonExportChart.AcceptButton = true;
          resources.ApplyResources(this.mButtonExportChart, "mButtonExportChart");
          this.mButtonExportChart.AntiAliasedText = false;
          this.mButtonExportChart.AutoArrange = false;
          this.mButtonExportChart.BackgroundImageEx = null;
          this.mButtonExportChart.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonExportChart.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.DisabledTextInButton;
          this.mButtonExportChart.DownArrowImage = null;
          this.mButtonExportChart.DownStateColor = System.Drawing.Color.White;
          this.mButtonExportChart.DropDownHitTestAll = false;
          this.mButtonExportChart.DXRgn = 0;
          this.mButtonExportChart.GapBorder = 4;
          this.mButtonExportChart.GapEx = 0;
          this.mButtonExportChart.GapParent = 0;
          this.mButtonExportChart.GroupID = 0;
          this.mButtonExportChart.HasBorder = false;
          this.mButtonExportChart.HasRaisedBorder = false;
          this.mButtonExportChart.HasSeparator = false;
          this.mButtonExportChart.HasText = false;
          this.mButtonExportChart.ID = "";
          this.mButtonExportChart.ImageCount = 0;
          this.mButtonExportChart.ImageResid = null;
          this.mButtonExportChart.Name = "mButtonExportChart";
          this.mButtonExportChart.NormalStateColor = System.Drawing.SystemColors.ControlDark;
          this.mButtonExportChart.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Rectangle;
          this.mButtonExportChart.State = EvteTo.CustomControls.ButtonState.Normal;
          this.mButtonExportChart.Style = EvteTo.CustomControls.ButtonStyle.Default;
          this.mButtonExportChart.StyleEx = 0;
          this.mButtonExportChart.TabStyleButton = false;
          this.mButtonExportChart.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
          this.mButtonExportChart.TextDownStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonExportChart.TextOnRight = false;
          this.mButtonExportChart.TextOverStateColor = System.Drawing.SystemColors.ControlText;
          this.mButtonExportChart.Tooltip = "Export Chart";
          this.mButtonExportChart.TransparentColor = System.Drawing.Color.Empty;
          this.mButtonExportChart.UseAlphaOnMouseOver = false;
          this.mButtonExportChart.Click += new System.EventHandler(this.mButtonExportChart_Click);
          // 
          // contextMenuChart
          // 
          this.contextMenuChart.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRefresh,
            this.miSave,
            this.miPrint,
            this.miPopup});
          // 
          // miRefresh
          // 
          this.miRefresh.Index = 0;
          resources.ApplyResources(this.miRefresh, "miRefresh");
          this.miRefresh.Click += new System.EventHandler(this.OnRefreshChart);
          // 
          // miSave
          // 
          this.miSave.Index = 1;
          resources.ApplyResources(this.miSave, "miSave");
          this.miSave.Click += new System.EventHandler(this.OnSaveChart);
          // 
          // miPrint
          // 
          this.miPrint.Index = 2;
          resources.ApplyResources(this.miPrint, "miPrint");
          this.miPrint.Click += new System.EventHandler(this.OnPrintChart);
          // 
          // miPopup
          // 
          this.miPopup.Index = 3;
          resources.ApplyResources(this.miPopup, "miPopup");
          this.miPopup.Click += new System.EventHandler(this.OnPopupChart);
          // 
          // PerformanceView
          // 
          this.BackColor = System.Drawing.Color.White;
          this.Controls.Add(this.staticPanelChart);
          this.Controls.Add(this.splitter1);
          this.Controls.Add(this.mPanelLegend);
          resources.ApplyResources(this, "$this");
          this.Name = "PerformanceView";
          this.mPanelLegend.ResumeLayout(false);
          this.staticPanelChart.ResumeLayout(false);
          this.staticPanelChart.PerformLayout();
          this.ResumeLayout(false);

      }
      #endregion
      //---------------------------------------------------------------------------------------------
      private void mButtonGo_Click(object sender, System.EventArgs e) {
         GenerateChart();
      }

      //---------------------------------------------------------------------------------------------
      private void mButtonChangeCounters_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Clicking the link and double-clicking the chart both open the same customize dialog.
         DoCustomize();
      }

      //---------------------------------------------------------------------------------------------
      private void mMetricList_SelectedIndexChanged(object sender, EventArgs e) {
         // Selected legend rows are passed to the chart as metric ids; with no selection the
         // chart's selection is cleared.
         if (mMetricList.SelectedItems.Count > 0) {
            MetricIdArray metrics = new MetricIdArray();
            foreach (ListViewItem item in mMetricList.SelectedItems) {
               // Row tags are set to MetricId values by AddMetricToList.
               VpxDebug.Assert(mMetricList.GetItemTag(item) is MetricId);
               metrics.Append((MetricId)(mMetricList.GetItemTag(item)));
            }
            mChart.SelectedMetrics = metrics;
         } else {
            mChart.SelectedMetrics = null;
         }
      }

      //---------------------------------------------------------------------------------------------
      private void mTimer_Elapsed(object sender, EventArgs e) {
         VpxClientCommon.Localization.I18N.ReInit();
         GenerateChart();
      }

      //---------------------------------------------------------------------------------------------
      protected override void OnVisibleChanged(EventArgs e) {
         // Re-evaluating the timer here starts or stops polling as the view is shown or hidden,
         // since TurnTimerOnOff checks Visible.
         base.OnVisibleChanged(e);
         if (mTimer != null) {
            TurnTimerOnOff();
         }

         // Hiding the view also stops a pending quick-switch, so no settings reload runs while
         // hidden.
         if ( mQuickSwitchTimer != null && !Visible )
         {
               mQuickSwitchTimer.Stop();
         }
      }

      //---------------------------------------------------------------------------------------------
      private void mPrintDoc_PrintPage(object sender, PrintPageEventArgs e) {

         // Width and Height in in Hundredth of inch.
         try
         {
            int actualWidth = 0;
            int actualHeight = 0;

            // PaperSize reports its width and height in hundredths of an inch, and the bitmap is
            // painted at that size.
            int pageWidth = mPrintDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width;
            int pageHeight = mPrintDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height;

            Size chartSize = new Size(pageWidth, pageHeight);
            Bitmap bitmap = GetPaintedBitmap(chartSize);

            actualWidth = bitmap.Width;
            actualHeight = bitmap.Height;

            Rectangle bmpRect = new Rectangle(0, 0, actualWidth, actualHeight);
            // The destination keeps the full page size but is offset by PRINT_BORDER on both axes.
            // Example: an 850 by 1100 page is drawn at 20,20 with size 850 by 1100.
            Rectangle actualRect = new Rectangle(PRINT_BORDER, PRINT_BORDER, pageWidth, pageHeight);

            e.Graphics.DrawImage(bitmap, actualRect, bmpRect, GraphicsUnit.Pixel);
         }
         catch (Exception ex)
         {
            // Printing errors are logged, not shown.
            Log.Trace(ex.ToString());
         }
      }

      //---------------------------------------------------------------------------------------------
      private Bitmap GetPaintedBitmap(Size bmpSize) {
         string title, legendText;
         // The first four legend column headers are passed to the chart's bitmap painter; the
         // designer defines eight columns.
         string[] columns = new string[4];

         title = staticTitle.Text;
         legendText = mStaticLabelLegend.Text;
         for (int i=0; i<4; ++i) {
            columns[i] = mMetricList.Columns[i].Text;
         }

         // The painted bitmap is shared by printing and image export.
         Bitmap bitmap = mChart.PaintOnBitmap(title, legendText, columns, bmpSize);
         return bitmap;
      }

      //---------------------------------------------------------------------------------------------
      private void mButtonLaunchCharts_Click(object sender, System.EventArgs e) {
         DoLaunchCharts();
      }

      //---------------------------------------------------------------------------------------------
      private void DoLaunchCharts() {
         try {
            string name = LookupObjectName(mManagedObject);

            //in some cases we also need to store the info for the cluster.
            Globals.TheNavView.InfoForSelectedNode.PerfViewInfo = ViewInfo;

            // The pop-out shares this view's counter data instead of loading its own.
            FormPerfCharts form = new FormPerfCharts(mCounterData, name, mManagedObject);
            form.Show();
            form.ShowCharts();
            form.BringToFront();

            ManagedObject parent = null;
            // The parent is looked up only for managed entities.
            if (mManagedObject is Vmomi.ManagedEntity)
            {
               parent = Globals.Vmomi.Service.Inventory.GetParent(mManagedObject);
            }
            // A host whose parent is not a cluster has the pop-out registered with its parent;
            // every other object registers it with itself.
            if (mManagedObject is HostSystem && !(parent is ClusterComputeResource))
            {

               VpxClient.Common.Util.Helper.AddPerfChart((Vmomi.ManagedEntity)parent, form);
            }
            else
            {
               VpxClient.Common.Util.Helper.AddPerfChart((Vmomi.ManagedEntity)mManagedObject, form);
            }
         } catch (Exception ex) {
            // Failures while opening the pop-out are logged only.
            Log.Trace(ex.ToString());
         }
      }

      //---------------------------------------------------------------------------------------------
      private void DoRefresh() {
         try
         {
            // Saves the current view on the selected node before the reload.
            Globals.TheNavView.InfoForSelectedNode.PerfViewInfo = ViewInfo;

            // Clearing the static cache makes the next load fetch historical intervals from the
            // server again, for every instance.
            sHistInts = null;
            RefreshManagedObjectRelatedData();
         }
         catch (Exception ex) {
            Log.Trace(ex.ToString());
         }
      }

      //---------------------------------------------------------------------------------------------
      private void mChart_DoubleClick(object sender, System.EventArgs e) {
         DoCustomize();
      }

      //---------------------------------------------------------------------------------------------
      private void OnRefreshChart(object sender, EventArgs e) {
         DoRefresh();
      }

      //---------------------------------------------------------------------------------------------
      private void OnPrintChart(object sender, EventArgs e) {
         DoPrint();
      }

      //---------------------------------------------------------------------------------------------
      private void OnPopupChart(object sender, EventArgs e) {
         DoLaunchCharts();
      }

      //---------------------------------------------------------------------------------------------
      private void OnSaveChart(object sender, EventArgs e) {
         DoExport();
      }

      //---------------------------------------------------------------------------------------------
      private void mButtonExportChart_Click(object sender, System.EventArgs e) {
         DoExport();
      }

      private void DoExport() {
         // Fallback image size for export when the printer settings are not valid.
         const int PAGE_WIDTH = 850;
         const int PAGE_HEIGHT = 1100;

         int pageWidth = PAGE_WIDTH;
         int pageHeight = PAGE_HEIGHT;


         try {
            using (SaveFileDialog saveDialog = new SaveFileDialog()) {
               // Show Save Dialog
               saveDialog.Title = Resource.GetString("Performance.PerformanceView.SavePerfChart");
               saveDialog.Filter = Resource.GetString("Performance.PerformanceView.SaveDialogFilter");
               saveDialog.DefaultExt = "jpg";
               saveDialog.FilterIndex = 1;
               saveDialog.AddExtension = true;
               saveDialog.CheckFileExists = false;
               saveDialog.CheckPathExists = true;
               saveDialog.OverwritePrompt = true;
               saveDialog.FileOk += new System.ComponentModel.CancelEventHandler(VpxClient.Common.Util.Helper.OnDlgFileOk);
               if (saveDialog.ShowDialog() == DialogResult.OK) {
                  string filename = saveDialog.FileName;
                  // A file name ending in "xls" is exported as a spreadsheet with a 552 by 380
                  // chart; any other name is saved as the painted bitmap.
                  if (filename.EndsWith("xls")) {
                     Size chartSize = new Size(552, 380);
                     // With no cached data, an error is shown and no file is written.
                     if ((mCurrentData != null) && (mCurrentData.Count > 0))
                     {
                        Util.CreateExcel(mChartType, chartSize, mCurrentData, mCounterData, saveDialog.FileName);
                     }
                     else
                     {
                        VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Performance.PerformanceView.NoPerformance"), (Resource.GetString("Performance.PerformanceView.NoData")));
                     }
                  }
                  else {
                     // Let's try to use the image size we have on the paper.
                     if (mPrintDoc.PrinterSettings.IsValid) {
                        pageWidth = mPrintDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width;
                        pageHeight = mPrintDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height;
                     }

                     Size chartSize = new Size(pageWidth, pageHeight);
                     Bitmap bitmap = GetPaintedBitmap(chartSize);
                     bitmap.Save(filename);
                  }
               }  // End if Dialod Ok
            } // End using saveDialog
         } catch (Exception ex) {
            // Dialog and save errors are logged, not shown.
            Log.Trace(ex.ToString());
         }
      }

      //---------------------------------------------------------------------------------------------
      private void mButtonRefresh_Click(object sender, System.EventArgs e) {
         // Disabled until the reload completes; the metrics callback, the time-interval callback,
         // the complete-query callback and error paths enable it again.
         this.mButtonRefresh.Enabled = false;
         DoRefresh();
      }

      //---------------------------------------------------------------------------------------------
      private void mButtonPrint_Click(object sender, System.EventArgs e) {
         DoPrint();
      }

      //---------------------------------------------------------------------------------------------
      private void DoPrint() {
         using (PrintDialog dlgPrint = new PrintDialog()) {
            // Binding the shared document means the printer chosen here is also the one whose
            // paper size PrintPage and DoExport read later.
            dlgPrint.Document = mPrintDoc;
            if (dlgPrint.ShowDialog() == DialogResult.OK) {
               mPrintDoc.Print();
            }
         }
      }
      //---------------------------------------------------------------------------------------------
      // Default Charts Methods.
      //---------------------------------------------------------------------------------------------
      // This Method only builds the default charts out of the available metrics that the server
      // returned.
      private void BuildDefaultCharts()
      {
         // Default counters decide which counters of each group appear in its built-in chart.
         DefaultCounters defaultcounters = DefaultCounters.GetDefaultCounters();
         string name = LookupObjectName(ManagedObject);

         // One built-in setting per metric group, in group order, each named after the group's
         // label.
         mDefaultChartSettings = new ChartSettings[this.MetricGroups.Count];
         int i = 0;
         foreach (MetricGroupItem group in this.MetricGroups)
         {
            ChartSettings cs = new ChartSettings();
            mDefaultChartSettings[i++] = cs;

            cs.SettingName = group.Description;
            cs.ManagedObject = name;
            cs.MetricGroup = group.Description;
            // Every built-in chart starts as a line chart over the real-time range.
            cs.ChartType = "Line";
            cs.TimeRange = "Real-time";
            cs.Counters = new ArrayList();

            // Collect all default counters for the group
            foreach (CounterInfo counter in group.Group)
            {
               if (defaultcounters.IsDefaultCounter(counter, true, false))
               {
                  // The counter key joins group key, counter name key and rollup type, lowercased;
                  // for example "cpu", "usage" and "average" give "cpuusageaverage".
                  string key = counter.GroupInfo.Key + counter.NameInfo.Key + counter.RollupType_;
                  cs.Counters.Add(key.ToLower());
               }
            }

            // Collect all instances the counters of this group were sent for in default 
            // real-time metrics
            cs.Instances = new ArrayList();
            if (CounterData != null)
            {
               foreach (Vmomi.PerformanceManager.MetricId metricId in CounterData.RealTimeMetrics)
               {
                  // The group's indexer yields null for a counter id outside the group, which
                  // skips metrics of other groups.
                  CounterInfo info = group.Group[metricId.CounterId];
                  if (info != null && !cs.Instances.Contains(metricId.Instance))
                  {
                     string instancename = "";
                     // An empty instance is recorded under the object's name, matching the
                     // legend's labelling in AddMetricToList.
                     if (metricId.Instance != "")
                     {
                        instancename = metricId.Instance;
                     }
                     else
                     {
                        instancename = name;
                     }

                     // There are metrics returned which DO NOT belong to this group
                     // if I don't check for this, then they get created in collections for opposite categories
                     if (defaultcounters.IsDefaultCounter(info, true, false) && !cs.Instances.Contains(instancename))
                     {
                        cs.Instances.Add(instancename);
                     }
                  }
               }
            }
         }
      }


      //---------------------------------------------------------------------------------------------
      // Chart Metric Customization and Persistence.
      //---------------------------------------------------------------------------------------------
      private string LookupObjectName(ManagedObject obj)
      {
         // The license manager has its own resource name; every other object uses its inventory
         // name, which keys the settings file and the built-in charts.
         if (obj is LicenseManager)
         {
            return Resource.GetString("Performance.PerformanceView.License");
         }

         return Globals.Vmomi.Service.Inventory.GetName(obj); 
      }

      //---------------------------------------------------------------------------------------------
      private void mComboChartSelect_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Only starts the timer; the reload happens in mQuickSwitchTimer_Tick.
         mQuickSwitchTimer.Start();
      }

      //---------------------------------------------------------------------------------------------
      private void mQuickSwitchTimer_Tick(object sender, EventArgs e)
      {
         // Stopping at once makes each start of the timer produce a single reload.
         mQuickSwitchTimer.Stop();
         ChartSettings settings = null;
         string name = LookupObjectName(ManagedObject);
         object selectedItem = mComboChartSelect.SelectedItem;
         string selectedItemString = selectedItem.ToString();

         // The legend and cached data are cleared so the next query is a full one for the new
         // chart.
         mMetricList.RemoveItems(false);
         // The next time currents are retrieved - the collection will be reinitializd.
         mCurrentData = null;
         
         // check if the setting is a default setting
         for (int i = 0; i < mDefaultChartSettings.Length; i++)
         {
            // The loop does not stop at a match, so the last built-in setting with this name is
            // used.
            if (mDefaultChartSettings[i].SettingName.Equals(selectedItemString))
            {
               settings = mDefaultChartSettings[i];
            }
         }

         // If we returned a null, then its not a default setting - check for a persisted one.
         if (settings == null)
         {
            // Names not found among the built-in charts are looked up as saved settings for this
            // object.
            settings = mSettingsFile.GetSettingsFromXml(name, selectedItemString);
         }
         
         LoadCustomSettings(settings);
         
         // Draws with the loaded settings and then turns the timer on or off for their range.
         GenerateChart();

         TurnTimerOnOff();
      }

      //---------------------------------------------------------------------------------------------
      VirtualInfrastructure.ManagedObject PerfExportData.ManagedObject
      {
         get
         {
            // The interface member returns the base class's managed object.
            return base.ManagedObject;
         }
      }

      //*********************************************************************************************
      public class RangeItem {
         // Private members ...............
         private RangeTypes mRangeType;
         /// <summary>
         /// DateTime.MinValue in these fields means "not set": End and Start then compute their
         /// values at each read.
         /// </summary>
         private DateTime mEndTime;
         private DateTime mStartTime;
         private TimeSpan mTimeRange;
         private String mRangeName;

         // Constructors & Destructors
         public RangeItem(RangeTypes rangeType) {
            // A real-time range leaves both times unset, so it slides: End is the current
            // server-adjusted time and Start one hour earlier.
            RangeType = rangeType;
            mEndTime = DateTime.MinValue;
            mStartTime = DateTime.MinValue;
            mRangeName = "";
         }

         //------------------------------------------------------------------------------------------
         public RangeItem(DateTime start, DateTime end) {
            // A range built from two dates is custom, with both ends fixed.
            RangeType = RangeTypes.Custom;
            mStartTime = start;
            mEndTime = end;
         }

         //------------------------------------------------------------------------------------------
         public RangeItem(Vmomi.HistoricalInterval h) {
            // A null interval leaves every field at its default, and since Current is the enum's
            // zero value, that item reads as a real-time range.
            if (h != null) {
               mRangeType = RangeTypes.Historical;
               mEndTime = DateTime.MinValue;
               mStartTime = DateTime.MinValue;
               // The interval length is in seconds; for example 86400 gives a one-day span.
               mTimeRange = new TimeSpan(0, 0, h.Length);
               mRangeName = h.Name;
            }
         }

         //------------------------------------------------------------------------------------------
         public String Description {
            get {
               // Real-time and custom ranges use resource text; historical ranges use the interval
               // name from the server.
               switch (mRangeType) {
                  case RangeTypes.Current:
                     return Resource.GetString("Performance.PerformanceView.RealTime");
                  case RangeTypes.Historical:
                     return mRangeName;
                  case RangeTypes.Custom:
                     return Resource.GetString("Performance.PerformanceView.Custom");
                  default:
                     return "";
               }
            }
         }

         //------------------------------------------------------------------------------------------
         public DateTime End {
            get {
               // An unset end reads as local time minus the server time skew, computed again at
               // each read.
               if (mEndTime == DateTime.MinValue) {
                  // Don't send future time to perf manager since not all vmomi 
                  // servers are beautifully time-synced:
                  return DateTime.Now.Subtract(Globals.Vmomi.ServerTimeSkew);
               } else {
                  return mEndTime;
               }
            }

            set {
               mEndTime = value;
            }
         }

         //------------------------------------------------------------------------------------------
         public DateTime Start {
            get {
               // An unset start is End minus TimeRange. Example: a one-day historical range with
               // End 10:00 starts at 10:00 the day before; a custom range with no start gives a
               // zero span, so Start equals End.
               if (mStartTime == DateTime.MinValue) {
                  return End - TimeRange;
               } else {
                  return mStartTime;
               }
            }

            set {
               mStartTime = value;
            }
         }

         //------------------------------------------------------------------------------------------
         public RangeTypes RangeType {
            get {
               return mRangeType;
            }

            set {
               mRangeType = value;
            }
         }

         //------------------------------------------------------------------------------------------
         public TimeSpan TimeRange {
            get {
               // Real-time ranges span one hour, historical ranges their interval length, and
               // custom ranges zero.
               switch (mRangeType) {
                  case RangeTypes.Current:
                     return new TimeSpan(0, 1, 0, 0);
                  case RangeTypes.Historical:
                     return mTimeRange;
                  default:
                     return new TimeSpan(0, 0, 0, 0);
               }
            }
         }
      };

      //*********************************************************************************************
      public class MetricGroupItem {
         // Private members ...............
         private PerfCounterGroup mPerfCounterGroup;

         // The 2 below are storage groups for the 2 sources for the group,
         // Since in custom mode we have only one set of data - we store
         // collection of metrics in CustomGroup
         private PerfCounterGroup mRealTimeGroup;
         /// <summary>
         /// Real-time and summarized groups are fixed at construction; only Group can be replaced
         /// later.
         /// </summary>
         private PerfCounterGroup mSummarizedGroup;

         //-----------------------------------------------------------------------------------------
         public MetricGroupItem(PerfCounterGroup group, PerfCounterGroup realTimeGroup, PerfCounterGroup summarizedGroup) {
            mPerfCounterGroup = group;
            mRealTimeGroup = realTimeGroup;
            mSummarizedGroup = summarizedGroup;
         }

         //-----------------------------------------------------------------------------------------
         public String Description {
            get {
               // The group label is the key used throughout the view to match groups by name.
               return mPerfCounterGroup.GroupInfo.Label;
            }
         }

         //-----------------------------------------------------------------------------------------
         public PerfCounterGroup Group {
            get {
               return mPerfCounterGroup;
            }
            set {
               mPerfCounterGroup = value;
            }
         }

         //-----------------------------------------------------------------------------------------
         public PerfCounterGroup RealTimeGroup {
            get {
               return mRealTimeGroup;
            }
         }

         //-----------------------------------------------------------------------------------------
         public PerfCounterGroup SummarizedGroup {
            get {
               return mSummarizedGroup;
            }
         }
      };

      //*********************************************************************************************
      public enum RangeTypes { 
         Current,
         Historical,
         Custom
      };

      //*********************************************************************************************
      public enum PerfChartTypes { 
         /// <summary>
         /// Line is the value ResetDataAndSettings restores; LoadCustomSettings maps the saved
         /// strings "Line", "Stacked" and "StackedPerVm" onto these.
         /// </summary>
         Line,
         Stacked,
         StackedPerVm
      };

      //*********************************************************************************************
      // Private Members and Constants.
      //*********************************************************************************************
      private const int PRINT_BORDER = 20;
      //-----------------------------------------------------------------------------------------
      private FormSelectMetrics mCustomizeForm;
      /// <summary>
      /// Taken from the service content on each load and used to fetch historical intervals.
      /// </summary>
      private Vmomi.PerformanceManager mPerfManager;
      private PerfCounterData mCounterData;
      /// <summary>
      /// Cached samples for the charted metrics, replaced by full queries, merged by partial ones
      /// and cleared whenever the metric list changes.
      /// </summary>
      private Vmomi.PerformanceManager.EntityMetricArray mCurrentData;
      /// <summary>
      /// Starts true and is cleared by ThereIsData; while true ViewInfo returns null.
      /// </summary>
      private bool mNoData = true;
      /// <summary>
      /// Set on each refresh and cleared once PopulateRanges has run without error.
      /// </summary>
      private bool mPopulateRanges = true;
      /// <summary>
      /// True until BuildAndPopulateDefaultCharts has filled the built-in charts and the combo.
      /// </summary>
      private bool mDefaultChartsNotPopulated = true;
      /// <summary>
      /// Set only by InitPopUp.
      /// </summary>
      private bool mIsPopupWindow;
      /// <summary>
      /// Shared by every instance of the view; DoRefresh clears it.
      /// </summary>
      private static Vmomi.HistoricalIntervalArray sHistInts;
      private PerfChartTypes mChartType;
      private EvteTo.CustomControls.LabelEx mLabelTitle;
      private System.Windows.Forms.Timer mTimer;
      private System.Windows.Forms.Timer mQuickSwitchTimer;
      private System.ComponentModel.IContainer components;

      // Selection fields.
      private bool mSettingsSelectionControlsPopulated;
      /// <summary>
      /// Starts as a real-time range; the SelectedRange setter also re-evaluates the timer.
      /// </summary>
      private RangeItem mSelectedRange;
      private MetricGroupItem mSelectedMetricGroup;
      private ArrayList mTimeRanges;
      private ArrayList mMetricGroups;

      // Window fields.
      private System.Windows.Forms.Panel mPanelLegend;

      private System.Windows.Forms.Label mStaticLabelLegend;
      private LegendList mMetricList;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx1;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx2;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx3;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx4;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx5;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx6;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx7;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx8;
      private System.Windows.Forms.Splitter splitter1;
      private System.Windows.Forms.Panel staticPanelChart;
      private HostConfig.LinkButton mButtonChangeCounters;
      private System.Windows.Forms.Label refreshString;
      private System.Windows.Forms.Label staticTitle;
      private MetricChart mChart;
      private System.Windows.Forms.Label mNoChartReasonLabel;
      private System.Drawing.Printing.PrintDocument mPrintDoc;

      private MenuItem miRefresh;
      private MenuItem miSave;
      private ContextMenu contextMenuChart;
      private MenuItem miPrint;
      private MenuItem miPopup;
      private SettingsFile mSettingsFile;
      private ComboBox mComboChartSelect;
      private ButtonEx mButtonPrint;
      private ButtonEx mButtonLaunchChart;
      private ButtonEx mButtonRefresh;
      private ButtonEx mButtonExportChart;
      private Label mLblChartSelect;
      /// <summary>
      /// One built-in chart setting per metric group, filled by BuildDefaultCharts and read by
      /// PopulateChartCombobox and the quick-switch tick.
      /// </summary>
      private ChartSettings[] mDefaultChartSettings;
   }
}
