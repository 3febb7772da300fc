/*
 * A Windows Forms dialog for choosing what a performance chart shows. The user picks a metric
 * group and time range from a tree, checks counters and object instances, and chooses line,
 * stacked or per-VM stacked display. Init copies the parent's current range and group, builds the
 * tree, and fills the saved-settings combo. Every tree selection goes through DoSelectionChanged,
 * which switches between real-time and summarized metrics and rebuilds both check lists.
 * ValidateChanges turns the checked rows into metric ids and the chart type and hands them to the
 * parent, while WriteSettings and LoadChartSettings move the same choices to and from named
 * entries in the settings file. The lists and combo stay empty until Init runs, and most handlers
 * read mParent and mSettingsFile, which only Init sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Performance;
using VpxClient.Common;
using VmomiSupport;
using Vmomi;
using VirtualInfrastructure;
using System.Text;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;

namespace VpxClient.Performance
{
   public class FormSelectMetrics : Form
   {
      #region Members

      #region UI Members

      #region Docking window controls
      private GroupBox groupBox1;
      private GroupBox groupBox2;
      private Button mButtonAllMetrics;
      private Button mButtonClearMetrics;
      private ColumnHeader columnHeader3;
      private ColumnHeader columnHeader4;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private Button mButtonCancel;
      private Button mButtonApply;
      private Button mButtonOK;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private ListView mCounterList;
      /// <summary>
      /// Supplies the metric groups, time ranges, counter data and currently displayed metrics, and
      /// receives the chart type and selections when changes are applied. It is assigned only in
      /// Init.
      /// </summary>
      private PerfExportData mParent;
      private Button mButtonAllObjects;
      private Button mButtonClearObjects;
      private ListView mInstanceList;
      private ColumnHeader columnHeader1;
      private GroupBox mDescriptionGroupBox;
      private Label mRollupLabel;
      private Label mStatsLabel;
      private Label mCounterStatsType;
      private Label mCounterRollupType;
      private Label mCounterDetailDescription;
      private EvteTo.CustomControls.TreeViewEx mChartTypeTree;
      private Label mLabelNoCtrs;
      private Label mLabelNoObjs;
      /// <summary>
      /// VMs on the host, fetched again each time the per-VM instance list is rebuilt.
      /// </summary>
      private VirtualMachineArray mVmList;
      /// <summary>
      /// Group chosen in the tree. DoSelectionChanged sets its Group property in place to either
      /// the real-time or the summarized counter group, and the counter and instance lists both
      /// read that property.
      /// </summary>
      private PerformanceView.MetricGroupItem mSelectedMetricGroup = null;
      /// <summary>
      /// Range chosen in the tree. For Custom ranges, SetCustomRangeTime writes Start and End into
      /// this object before validation, and the same object is then handed to the parent by
      /// ApplyChanges.
      /// </summary>
      private PerformanceView.RangeItem mSelectedRange = null;
      /// <summary>
      /// Metric ids available for the selected range, taken from either the real-time or the
      /// summarized counter data. It stays null until DoSelectionChanged runs with a range node
      /// selected.
      /// </summary>
      private PerformanceManager.MetricIdArray mMetrics = null;
      private RadioButton mRadioStackedGraphPerVm;
      private RadioButton mRadioStackedGraph;
      private RadioButton mRadioLineGraph;
      private GroupBox mChartOptionsGroupBox;
      private Panel mCustomRangePanel;
      private ComboBox mCmbBxTime;
      private NumericUpDown mUpDownNum;
      private RadioButton mRadBtnLast;
      private DateTimePicker mDateEnd;
      private DateTimePicker mDateStart;
      private Label m_toLabel;
      private RadioButton mRadBtnFrom;
      private GroupBox mChartTypeGroupBox;
      /// <summary>
      /// Tree node that matches the parent's current group and range, recorded while the tree is
      /// built and selected once building is done.
      /// </summary>
      private TreeNode mNodeToSelect;
      private Button mHelpButton;
      private Panel panel1;
      private ComboBox mComboCharts;
      private Label staticLabelSave;
      private Button mButtonSave;
      private Button mButtonManage;
      private DefaultCounters mDefaultCounters;
      private SettingsFile mSettingsFile;
      private CheckBox mCheckBoxDefault;
      private ColumnHeader columnHeader2;
      /// <summary>
      /// Inventory name of the parent's managed object. It is the key for every settings-file read,
      /// write, delete and default lookup in this form.
      /// </summary>
      private string mManagedObjName;
      /// <summary>
      /// Cleared while code unchecks counters in bulk, so OnItemCheck ignores the ItemCheck events
      /// raised by those changes.
      /// </summary>
      private bool mRunCheckEvent = true;

      /// <summary>
      /// Values follow the item order in mCmbBxTime, so a SelectedIndex casts directly to a unit.
      /// WriteSettings stores the enum name as the time unit, and LoadChartSettings looks that name
      /// up again to get the index.
      /// </summary>
      private enum Time
      {
         Hours = 0,
         Days = 1,
         Weeks = 2,
         Months = 3
      }

      #endregion
            
      /// <summary>
      /// Indexes into the tree's image list, in the same order that InitImages adds the images.
      /// None has no image behind it.
      /// </summary>
      internal enum TreeImages
      {
         Current,
         Historical,
         MetricGroup,
         None
      }

      /// <summary>
      /// Called after the saved-settings list changes through Save or Manage, so the owner can
      /// refresh its own list of settings.
      /// </summary>
      private FormSelectMetrics.PerformanceViewUpdate mPerfComboBoxCallback;
      public delegate void PerformanceViewUpdate();
      public PerformanceViewUpdate
         PerformanceViewComboBoxUpdate
      {
         set
         {
            this.mPerfComboBoxCallback = value;
         }
      }      

      /// <summary>
      /// Called with a setting name when changes are applied, when a new setting is saved, or after
      /// settings are deleted.
      /// </summary>
      private PerformanceViewUpdateString
         mPerfNewCombSelectCallback;
      public delegate void PerformanceViewUpdateString(String s);
      public PerformanceViewUpdateString
         PerformanceViewNewComboSelection
      {
         set
         {
            this.mPerfNewCombSelectCallback = value;
         }
      }
      #endregion UI Members

      #endregion Members

      public FormSelectMetrics()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);

         //Set the formats if they're custom
         System.Globalization.DateTimeFormatInfo dtFormat = VpxClientCommon.Localization.I18N.GetDTFormat();
         // Both pickers use the localized short date followed by the short time pattern, so users
         // can enter a time as well as a date. WriteSettings stores the text in this format.
         this.mDateStart.Format = DateTimePickerFormat.Custom;
         this.mDateStart.CustomFormat = dtFormat.ShortDatePattern + " " + dtFormat.ShortTimePattern;
         this.mDateEnd.Format = DateTimePickerFormat.Custom;
         this.mDateEnd.CustomFormat = dtFormat.ShortDatePattern + " " + dtFormat.ShortTimePattern;

         // Truncates the value when focus leaves, so the unit count in SetCustomRangeTime is a
         // whole number.
         mUpDownNum.LostFocus += new EventHandler(mUpDownNum_LostFocus);
         // For Time Range field, selected item is hours as
         // default 
         mCmbBxTime.SelectedIndex = 0;
         // Enabled later, by Init or DoSelectionChanged, only when a Custom range is selected.
         mCustomRangePanel.Enabled = false;

         InitImages();
         this.mDefaultCounters = DefaultCounters.GetDefaultCounters();

         // Overrides the ShowLines = false set in InitializeComponent.
         mChartTypeTree.ShowLines = true;
      }

      /// <summary>
      /// Images must be added in TreeImages order: real-time range, historical range, then metric
      /// group.
      /// </summary>
      private void InitImages()
      {
         mChartTypeTree.ImageList = new ImageList();
         mChartTypeTree.ImageList.Images.Add(Resource.GetImage("icons/range-realtime"));
         mChartTypeTree.ImageList.Images.Add(Resource.GetImage("icons/range-historical"));
         mChartTypeTree.ImageList.Images.Add(Resource.GetImage("icons/snapshot-youarehere"));
      }

      /// <summary>
      ///   Constructs the form.
      /// </summary>
      /// <param name="parent">the parent object</param>
      /// <param name="sf">The Settings File</param>
      public void Init(PerfExportData parent, SettingsFile sf)
      {
         this.mParent = parent;
         this.mSettingsFile = sf;

         // Working copies start from the parent's selection, and a tree selection made later can
         // replace them.
         mSelectedRange = parent.SelectedRange;
         mCustomRangePanel.Enabled = mSelectedRange.RangeType == PerformanceView.RangeTypes.Custom;
         this.mSelectedMetricGroup = parent.SelectedGroup;

         // Without an Apply button, OK moves to Cancel's old spot and Cancel moves to Apply's
         // spot. OK must move first, because Cancel's location is read before Cancel is moved.
         if (parent.ShowApply() == false)
         {
            mButtonApply.Hide();
            mButtonOK.Location = mButtonCancel.Location;
            mButtonCancel.Location = mButtonApply.Location;
         }

         // When metric selection is off, the tree and the chart type cannot change, and
         // DoSelectionChanged keeps the range and group copied from the parent.
         mChartOptionsGroupBox.Enabled = parent.EnableMetricSelect();
         mChartTypeGroupBox.Enabled = parent.EnableMetricSelect();

         // Builds the tree, selects the parent's node, fills both lists and the settings combo.
         // Selecting the default setting in the combo already runs LoadChartSettings, which can
         // change checks and the chart type.
         PopulateUIControls();

         // Runs after PopulateUIControls, so the parent's chart type overrides whatever type the
         // loaded setting chose. Checking a stacked button raises OnGraphTypeChange, which
         // rebuilds the lists.
         switch (parent.ChartType)
         {
            case PerformanceView.PerfChartTypes.Line:
               this.mRadioLineGraph.Checked = true;
               break;
            case PerformanceView.PerfChartTypes.Stacked:
               this.mRadioStackedGraph.Checked = true;
               break;
            case PerformanceView.PerfChartTypes.StackedPerVm:
               this.mRadioStackedGraphPerVm.Checked = true;
               break;
            default:
               VpxDebug.Assert(false, "Invalid Chart Type Assigned");
               break;
         }

         RedrawFormSelect();
         // Hooked only now, so the Checked = true set in PopulateSettingsCombo and
         // LoadChartSettings during Init does not write a default setting back to the file.
         mCheckBoxDefault.CheckedChanged += new EventHandler(mCheckBoxDefault_CheckStateChanged);
      }

      protected override void OnLoad(EventArgs e)
      {
         DialogsDisplayParams.SetDialogDisplayParams(this);
         base.OnLoad(e);
         // Hooked after Init has filled and checked the lists, so those initial checks are not
         // trimmed by the one-counter rule for stacked charts.
         mCounterList.ItemCheck += new ItemCheckEventHandler(OnItemCheck);
         // Select-all for counters is offered only for line graphs, and only when the listed
         // counters span at most two unit labels.
         mButtonAllMetrics.Enabled = checkCounterUnitsCount() && mRadioLineGraph.Checked;

      }

      /// <summary>
      ///  The windows forms designer can't deal with the missing radio button
      ///  when the stacked per VM option is not available.  There seems to be a
      ///  limitation on how many radio buttons it can handle in one container.
      ///  To get around this I am using Visible rather than removing the button
      ///  completely and then using a different offset for the remaining two
      ///  buttons
      /// </summary>
      private void RedrawFormSelect()
      {
         //allow conditional layout of the provided Chart Types.
         PerfCounterGroup group = this.mSelectedMetricGroup.Group;
         // condition for aggregate view in Cluster/Host in resources
         // SystemResource group stats' are not relevant to VM's 
         if ((mParent.ManagedObject is Vmomi.ComputeResource
            && !(mParent.ManagedObject is Vmomi.ClusterComputeResource))
            || mParent.ManagedObject is Vmomi.HostSystem)
         {
            // On a standalone compute resource or a host, groups other than rescpu, sys and
            // clusterServices get all three chart types. Stacked is moved to make room for the
            // per-VM button.
            if (group.GroupInfo.Key != "rescpu"
                && group.GroupInfo.Key != "sys"
                && group.GroupInfo.Key != "clusterServices")
            {
               mRadioStackedGraph.Left = 124;
               mRadioStackedGraph.Enabled = true;
               mRadioStackedGraphPerVm.Visible = true;
               return;
            }
         }

         // Every other case hides the per-VM button and moves Stacked into the space it leaves.
         mRadioStackedGraph.Left = 224;
         mRadioStackedGraphPerVm.Visible = false;
         // The rescpu and sys groups, and any cluster, force a line graph with Stacked disabled.
         // clusterServices on a host fails both tests and keeps Stacked enabled.
         if (group.GroupInfo.Key == "rescpu"
             || group.GroupInfo.Key == "sys"
             || (mParent.ManagedObject is Vmomi.ClusterComputeResource))
         {
            // Switch to line-graphs only if system metrics or resource cpu metrics.
            // Otherwise allow users to check the default selection provided in XML.
            mRadioLineGraph.Checked = true;
            mRadioStackedGraph.Enabled = false;
            return;
         }

         mRadioStackedGraph.Enabled = true;
      }

      /// <summary>
      /// Copies the datastructures from the performance view to populate list and tree 
      /// Items for selecting the appropriate metrics
      /// </summary>
      private void PopulateUIControls()
      {
         // Cleared first, so building the tree again does not duplicate group nodes.
         this.mChartTypeTree.Nodes.Clear();
         TreeNode node;

         foreach (PerformanceView.MetricGroupItem group in this.mParent.MetricGroups)
         {
            // Returns a group node with one child per range that has counters for that group.
            // mNodeToSelect is recorded along the way.
            node = AddTimeRangesToNode(group);
            this.mChartTypeTree.Nodes.Add(node);
            node.ImageIndex = (int)TreeImages.MetricGroup;
            node.SelectedImageIndex = (int)TreeImages.MetricGroup;
         }

         // Selecting the node can raise AfterSelect. The direct call that follows makes sure the
         // lists are filled for this node either way, so DoSelectionChanged may run twice.
         this.mChartTypeTree.SelectedNode = mNodeToSelect;
         DoSelectionChanged();
         // Hooked before the combo is filled, so the SelectedIndex set in PopulateSettingsCombo
         // loads that saved setting into the controls.
         this.mComboCharts.SelectedIndexChanged +=
            new System.EventHandler(mComboCharts_SelectedIndexChanged);
         PopulateSettingsCombo();
      }

      private void PopulateSettingsCombo()
      {
         ArrayList settingsNames;
         int index = 0;

         mManagedObjName = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(mParent.ManagedObject);
         settingsNames = mSettingsFile.GetSavedSettingNames(mManagedObjName);
         // A null list means nothing is saved for this object yet. An entry named by the Default
         // resource string is written from the current selections and set as the default.
         if (settingsNames != null)
         {
            foreach (string s in settingsNames)
            {
               // index ends at the last entry flagged as default, or stays 0 if none is flagged;
               // for names A, B, C with B as default, index is 1.
               if (mSettingsFile.IsDefaultSetting(mManagedObjName, s))
               {
                  index = mComboCharts.Items.Add(s);
               }
               else
               {
                  mComboCharts.Items.Add(s);
               }
            }
         }
         else
         {
            WriteSettings(mManagedObjName,
               Resource.GetString("Performance.FormSelectMetrics.Default"), false);
            mSettingsFile.SetDefaultSetting(mManagedObjName, "Default");
            index = mComboCharts.Items.Add(Resource.GetString("Performance.FormSelectMetrics.Default"));
         }

         // Raises SelectedIndexChanged, which loads the chosen setting into the tree, radio
         // buttons and both lists.
         this.mComboCharts.SelectedIndex = index;
         this.mCheckBoxDefault.Checked = true;
         // The default flag can be toggled only when more than one saved setting exists.
         this.mCheckBoxDefault.Enabled = (mComboCharts.Items.Count > 1);
      }

      private void WriteSettings(string managedObjName, string settingName, bool overwrite)
      {
         // Snapshots the current state of the controls into a ChartSettings and saves it under
         // managedObjName. overwrite is passed straight to SaveSettingsToXml.
         ChartSettings newSettings = new ChartSettings();
         ArrayList counters;
         ArrayList instance;

         counters = new ArrayList();
         instance = new ArrayList();

         newSettings.SettingName = settingName;
         newSettings.ManagedObject = managedObjName;
         // Fetch any selected checktypes.
         if (this.mRadioStackedGraph.Checked == true)
         {
            newSettings.ChartType = "Stacked";
         }
         else if (this.mRadioStackedGraphPerVm.Checked == true)
         {
            newSettings.ChartType = "StackedPerVm";
         }
         else
         {
            newSettings.ChartType = "Line";
         }

         // Group and range are stored by their display text, because LoadChartSettings matches
         // them against the tree node text.
         newSettings.MetricGroup = this.mSelectedMetricGroup.Description;

         // Custom ranges store the control values, not computed times, so a Last range saved now
         // is measured again from the current time whenever it is loaded and applied.
         if (this.mSelectedRange.Description == Resource.GetString("Performance.PerformanceView.Custom"))
         {
            newSettings.TimeRange = "Custom...";
            if (this.mRadBtnLast.Checked == true)
            {
               newSettings.CustomTimeType = "Last";
               // The decimal is stored as text, and LoadChartSettings reads it back with
               // int.Parse.
               newSettings.TimeMeasure = mUpDownNum.Value.ToString();
               // A SelectedIndex outside the four enum values leaves TimeUnit unset.
               switch (this.mCmbBxTime.SelectedIndex)
               {
                  case (int)Time.Hours:
                     newSettings.TimeUnit = Time.Hours.ToString();
                     break;
                  case (int)Time.Days:
                     newSettings.TimeUnit = Time.Days.ToString();
                     break;
                  case (int)Time.Weeks:
                     newSettings.TimeUnit = Time.Weeks.ToString();
                     break;
                  case (int)Time.Months:
                     newSettings.TimeUnit = Time.Months.ToString();
                     break;
               }
            }
            else
            {
               newSettings.CustomTimeType = "From";
               // The pickers' formatted text is stored, in the custom format set in the
               // constructor.
               newSettings.TimeStart = mDateStart.Text;
               newSettings.TimeEnd = mDateEnd.Text;
            }
         }
         else
         {
            newSettings.TimeRange = this.mSelectedRange.Description;
         }
         //store the keys for the counters info 
         for (int i = 0; i < mCounterList.Items.Count; i++)
         {
            if (mCounterList.Items[i].Checked == true)
            {
               PerformanceManager.CounterInfo counterInfo = (PerformanceManager.CounterInfo)mCounterList.Items[i].Tag;
               // The key joins the group key, the counter name key and the rollup text with no
               // separator, then lowercases the result. For example, cpu plus usage plus a rollup
               // of Average gives cpuusageaverage.
               string key = counterInfo.GroupInfo.Key + counterInfo.NameInfo.Key + counterInfo.RollupType_;
               counters.Add(key.ToLower());
            }
         }
         newSettings.Counters = counters;


         //store the instance identifiers vcname/VM-name.datastore name
         for (int i = 0; i < mInstanceList.Items.Count; i++)
         {
            if (mInstanceList.Items[i].Checked == true)
            {
               // Instances are stored by display text, not Tag, and LoadChartSettings also matches
               // on text.
               instance.Add(mInstanceList.Items[i].Text);
            }
         }
         newSettings.Instances = instance;

         mSettingsFile.SaveSettingsToXml(managedObjName, newSettings, overwrite);
      }

      /// <summary>
      /// Function to Create the Tree of Chart Type selection
      /// </summary>
      /// <param name="group">Metric Group Item</param>
      /// <returns>The root node of the tree</returns>
      private TreeNode AddTimeRangesToNode(PerformanceView.MetricGroupItem group)
      {
         TreeNode groupNode = new TreeNode();

         groupNode.Text = group.Description;

         //save the currently-selected node for focus refreshing later
         if (mSelectedMetricGroup.Group.GroupInfo.Key == group.Group.GroupInfo.Key)
         {
            mNodeToSelect = groupNode;
         }

         // Every group is offered the same range list, but a range is skipped when this group has
         // no counter set of its kind.
         ArrayList rangeItemsTemp = mParent.TimeRanges;

         //Iterate through the group's
         foreach (PerformanceView.RangeItem itm in rangeItemsTemp)
         {
            TreeNode rangeNode = new TreeNode();
            rangeNode.Text = itm.Description;
            rangeNode.Tag = itm;
            // Current ranges need a real-time group, and every other range type needs a summarized
            // group.
            if (itm.RangeType == PerformanceView.RangeTypes.Current)
            {
               if (group.RealTimeGroup != null)
               {
                  rangeNode.ImageIndex = (int)TreeImages.Current;
                  rangeNode.SelectedImageIndex = (int)TreeImages.Current;
               }
               else
               {
                  continue;
               }
            }
            else
            {
               if (group.SummarizedGroup != null)
               {
                  rangeNode.ImageIndex = (int)TreeImages.Historical;
                  rangeNode.SelectedImageIndex = (int)TreeImages.Historical;
               }
               else
               {
                  continue;
               }
            }

            //save the currently-selected node for focus refreshing later
            if (mSelectedMetricGroup.Group.GroupInfo.Key == group.Group.GroupInfo.Key
               && mSelectedRange.Description == itm.Description)
            {
               // The group is expanded so the preselected range is visible. The range node then
               // replaces the group node recorded above as the node to select.
               groupNode.Expand();
               mNodeToSelect = rangeNode;
            }

            groupNode.Nodes.Add(rangeNode);
         }
         // Group nodes carry a MetricGroupItem tag and range nodes a RangeItem tag.
         // DoSelectionChanged tells the two apart by the tag's type.
         groupNode.Tag = group;
         return groupNode;
      }

      /// <summary>
      /// Populates the Counter List that is the drop down items
      /// </summary>
      private void PopulateCounterList()
      {
         // Rebuilt from scratch on each call, so earlier checks are lost unless the rules below
         // restore them.
         mCounterList.Items.Clear();
         // Resource Metrics
         PerfCounterGroup group = this.mSelectedMetricGroup.Group;
         // Iterate through the counters
         foreach (PerformanceManager.CounterInfo counter in group)
         {
            ListViewItem lvi;
            lvi = new ListViewItem(counter.NameInfo.Label);

            // Uptime counters show the Days label in place of their own unit.
            if (Util.IsUptimeMetric(counter))
            {
               lvi.SubItems.Add(Resource.GetString("Performance.PerformanceView.Days"));
            }
            else
            {
               lvi.SubItems.Add(counter.UnitInfo.Label);
            }
            lvi.SubItems.Add(counter.NameInfo.Key);
            lvi.Tag = counter;
            // While the group is still the one the parent is showing, checks mirror the parent's
            // displayed metrics. For any other group, the counters that DefaultCounters marks as
            // defaults are checked, and the line-graph state is passed to that check.
            if (this.mSelectedMetricGroup.Group.GroupInfo.Key ==
               this.mParent.SelectedGroup.Group.GroupInfo.Key)
            {
               PerformanceManager.MetricIdArray availableMetrics = this.mParent.GetDisplayedMetrics();
               foreach (PerformanceManager.MetricId metId in availableMetrics)
               {
                  if (counter.Key == metId.CounterId)
                  {
                     lvi.Checked = true;
                     break;
                  }
               }
            }
            else
            {
               if (lvi.Checked == false &&
                  mDefaultCounters.IsDefaultCounter(counter,
                  mRadioLineGraph.Checked/*propagateToInstances=true*/,
                  false /* isAggregateChart=false */))
               {
                  lvi.Checked = true;
               }
            }
            mCounterList.Items.Add(lvi);
         }
      }

      /// <summary>
      /// Populate the instance list
      /// </summary>
      private void PopulateInstanceList()
      {
         mInstanceList.Items.Clear();
         // Maps each instance key to its first list item, so each instance appears only once.
         Hashtable instances = new Hashtable(8);
         //Populate the Instance List
         PerfCounterGroup group = this.mSelectedMetricGroup.Group;

         if (group != null)
         {
            //Update mMetrics:
            if (mRadioStackedGraphPerVm.Checked == true)
            {
               // Set the counter to be the "" counter, 
               // instances are names of VMs.  This code
               // assumes we only have one instance per metric group.
               // Changes to this may require summing the sub-group metrics
               // to be a single series.
               HostSystem host = null;
               string name;

               // For a compute resource, the host comes from its inventory node's host node.
               // Otherwise the managed object is cast straight to HostSystem.
               if (mParent.ManagedObject is ComputeResource)
               {
                  ComputeResourceNode resNode;
                  resNode = (ComputeResourceNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(mParent.ManagedObject);
                  host = (HostSystem)resNode.HostSystemNode.ManagedObject;
               }
               else
               {
                  host = (HostSystem)mParent.ManagedObject;
               }

               name = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(host);
               // The first row is the host itself, tagged with an empty string. ValidateChanges
               // uses that tag as the instance of the host-level metric.
               ListViewItem emptyLvi = new ListViewItem(name);
               emptyLvi.Tag = "";
               emptyLvi.Checked = false;
               ListViewItem emptyInst = emptyLvi;
               if (instances.ContainsKey(name) == false)
               {
                  mInstanceList.Items.Add(emptyLvi);
                  instances.Add(name, emptyLvi);
               }

               // Get the list of VM's on the host.
               this.Cursor = Cursors.WaitCursor;
               // Fetching the VM list may take time, and the wait cursor is shown only around this
               // call.
               mVmList = host.GetVm();
               this.Cursor = Cursors.Arrow;

               // Since there are not separate metric ids for each VM the
               // instances must be populated from the list of VM's
               foreach (VirtualMachine vm in mVmList)
               {
                  name = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(vm);
                  // VMs with a null or empty name get no row.
                  if ((name == null) || (name == String.Empty))
                  {
                     continue;
                  }


                  // Add the instance item in the instances list
                  ListViewItem lvi = new ListViewItem(name);
                  lvi.Tag = name;
                  lvi.Checked = false;
                  if (instances.ContainsKey(name) == false)
                  {
                     mInstanceList.Items.Add(lvi);
                     instances.Add(name, lvi);
                  }
                  // Look to see if the instance was previously checked
                  foreach (PerformanceManager.MetricId metricId in mParent.GetDisplayedMetrics())
                  {
                     if (metricId.Instance == name)
                     {
                        lvi.Checked = true;
                     }
                     else if (metricId.Instance == "")
                     {
                        emptyInst.Checked = true;
                     }
                  }
               }
            }
            else
            {
               // Other chart types list one row per distinct instance found in mMetrics, limited
               // to counters of the selected group.
               foreach (PerformanceManager.MetricId metric in mMetrics)
               {
                  // Metric ids whose counter is not found in this group are skipped.
                  PerformanceManager.CounterInfo counter = group[metric.CounterId];
                  if (counter != null)
                  {
                     //Only for new instance add to the list
                     // OR if an already existing instance had not been checked
                     if (instances.ContainsKey(metric.Instance) == false
                        || ((ListViewItem)instances[metric.Instance]).Checked == false)
                     {
                        string tag = metric.Instance;
                        string instText = "";
                        // An empty instance stands for the object itself. It is shown as License
                        // Manager or under the object's inventory name, while the Tag stays empty.
                        if (metric.Instance != "")
                        {
                           instText = metric.Instance;
                        }
                        else
                        {
                           if (mParent.ManagedObject is LicenseManager)
                           {
                              instText = "License Manager";
                           }
                           else
                           {
                              instText = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(mParent.ManagedObject);
                           }
                        }


                        ListViewItem lvi = new ListViewItem(instText);
                        lvi.Tag = tag;
                        if (this.mSelectedMetricGroup.Group.GroupInfo.Key ==
                           this.mParent.SelectedGroup.Group.GroupInfo.Key)
                        {
                           PerformanceManager.MetricIdArray availableMetrics = this.mParent.GetDisplayedMetrics();
                           foreach (PerformanceManager.MetricId metId in availableMetrics)
                           {
                              if (metric.CounterId == metId.CounterId
                                 && metric.Instance == metId.Instance)
                              {
                                 lvi.Checked = true;
                              }
                           }
                        }
                        else
                        {
                           if (lvi.Checked == false &&
                              mDefaultCounters.IsDefaultCounter(counter,
                              mRadioLineGraph.Checked/*propagateToInstances=true*/,
                              false /* isAggregateChart=false */))
                           {
                              lvi.Checked = true;
                           }
                        }

                        // A new key adds the row. For a key already listed, a checked result is
                        // copied onto the existing row, so a row ends up checked if any of its
                        // counters qualifies.
                        if (instances.ContainsKey(tag) == false)
                        {
                           mInstanceList.Items.Add(lvi);
                           instances.Add(tag, lvi);
                        }
                        //If the Instance key already exists and the new ListViewItem is checked
                        //then check the object in the mInstanceList
                        else if (lvi.Checked == true)
                        {
                           mInstanceList.Items[((ListViewItem)instances[tag]).Index].Checked = true;
                           ((ListViewItem)instances[tag]).Checked = true;
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Validates the selections and optionally applies them.
      /// </summary>
      /// <returns>
      /// true if apply can continue
      /// false otherwise
      /// </returns>
      private bool ValidateChanges(bool applyChanges)
      {
         // Custom Start and End are computed first, so the epoch check in ValidateTimeEntries sees
         // the fresh values.
         SetCustomRangeTime();
         string message = "";

         if (mSelectedRange.RangeType == PerformanceView.RangeTypes.Custom && !ValidateTimeEntries(ref message))
         {
            Dialogs.ShowError(string.Format(Resource.GetString("Performance.ExportPerfDlg.TimeRange"), message),
               Resource.GetString("Performance.ExportPerfDlg.Entry"));
            this.DialogResult = DialogResult.None;
            return (false);
         }

         // Collects the Tags of checked rows: instance strings, empty for the object itself, and
         // CounterInfo objects for counters.
         ArrayList selInstance = new ArrayList();
         ArrayList selMetrics = new ArrayList();
         ArrayList selMetricsUnits = new ArrayList();

         foreach (ListViewItem lvi in this.mInstanceList.Items)
         {
            if (lvi.Checked)
            {
               selInstance.Add(lvi.Tag);
            }
         }

         foreach (ListViewItem lvi in this.mCounterList.Items)
         {
            if (lvi.Checked)
            {
               selMetrics.Add(lvi.Tag);
            }
         }

         // At least one instance and at least one counter must be checked, or nothing is applied.
         if ((selInstance.Count == 0) || (selMetrics.Count == 0))
         {
            Dialogs.ShowError(Resource.GetString("Performance.ExportPerfDlg.ObjectCounterSelection"),
               Resource.GetString("Performance.ExportPerfDlg.ObjectCounterSelectionCaption"));
            this.DialogResult = DialogResult.None;
            return (false);
         }

         PerformanceManager.MetricIdArray newMetrics = new PerformanceManager.MetricIdArray();

         // Per-VM charts build one metric id per checked instance, and all of them use the first
         // checked counter.
         if (mRadioStackedGraphPerVm.Checked == true)
         {
            foreach (string instance in selInstance)
            {
               // This should only be one metric
               if (selMetrics.Count > 0)
               {
                  if (selMetrics[0] == null)
                  {
                     continue;
                  }

                  PerformanceManager.CounterInfo counter = (PerformanceManager.CounterInfo)selMetrics[0];
                  PerformanceManager.MetricId newMetricId = PerformanceManager.MetricId.NewInstance();
                  newMetricId.Instance = instance;
                  newMetricId.CounterId = counter.Key;
                  newMetrics.Append(newMetricId);
               }
            }
         }
         else
         {
            // Other chart types keep, in mMetrics order, each id whose instance and counter are
            // both checked.
            foreach (PerformanceManager.MetricId metId in mMetrics)
            {
               if (selInstance.Contains(metId.Instance))
               {
                  foreach (PerformanceManager.CounterInfo counter in selMetrics)
                  {
                     if (counter.Key == metId.CounterId)
                     {
                        //iterate through the selected counter and store the units 
                        string selMetricUnit = ((Description)mParent.CounterData.GetCounterInfo(metId.CounterId).UnitInfo).Label;

                        // The id is appended before its unit is checked. Distinct units are
                        // counted over the added ids, and a third one aborts without applying; for
                        // example, percent, MHz and KB together fail.
                        newMetrics.Append(metId);

                        //Check for whether the selMetricUnit present or not 
                        //If not present add the to the selMetricsUnits Array else show error
                        if (selMetricsUnits.Contains(selMetricUnit))
                        {
                           // A unit already counted adds nothing new.
                           break;
                        }

                        //Add the unit to the array
                        selMetricsUnits.Add(selMetricUnit);

                        //More than two units: show error
                        if (selMetricsUnits.Count > 2)
                        {
                           Dialogs.ShowError(Resource.GetString("Performance.FormSelectMetrics.SelectTwoUnitsTime"),
                              Resource.GetString("Performance.FormSelectMetrics.GraphingError"));
                           return false;
                        }
                        break;
                     }
                  }
               }
            }
         }

         // The chart type is written to the parent even when applyChanges is false, as happens on
         // Save.
         if (this.mRadioStackedGraph.Checked == true)
         {
            this.mParent.ChartType = PerformanceView.PerfChartTypes.Stacked;
         }
         else if (this.mRadioStackedGraphPerVm.Checked == true)
         {
            this.mParent.ChartType = PerformanceView.PerfChartTypes.StackedPerVm;
         }
         else
         {
            this.mParent.ChartType = PerformanceView.PerfChartTypes.Line;
         }

         if (applyChanges)
         {
            ApplyChanges(newMetrics);
         }

         return (true);
      }

      /// <summary>
      /// Notifies the owner with the current setting name, then hands over the range, group and new
      /// metric ids.
      /// </summary>
      private void ApplyChanges(PerformanceManager.MetricIdArray metrics)
      {
         if (this.mPerfNewCombSelectCallback != null)
         {
            this.mPerfNewCombSelectCallback(this.mComboCharts.SelectedItem as String);
         }

         this.mParent.SetSelections(this.mSelectedRange, this.mSelectedMetricGroup);
         this.mParent.SetDisplayedMetrics(metrics);
      }

      /// <summary>
      /// Changes only Custom ranges. Last N subtracts from now, with a week as 7 days and a month
      /// as 30; for example, 2 Months gives Start = now minus 60 days and End = now. From takes
      /// both picker values.
      /// </summary>
      private void SetCustomRangeTime()
      {
         if (this.mSelectedRange.RangeType == PerformanceView.RangeTypes.Custom)
         {
            if (this.mRadBtnLast.Checked == true)
            {
               switch (this.mCmbBxTime.SelectedIndex)
               {
                  case (int)Time.Hours:
                     this.mSelectedRange.Start = DateTime.Now.Subtract(new TimeSpan(0, (int)this.mUpDownNum.Value, 0, 0));
                     break;
                  case (int)Time.Days:
                     this.mSelectedRange.Start = DateTime.Now.Subtract(new TimeSpan((int)this.mUpDownNum.Value, 0, 0, 0));
                     break;
                  case (int)Time.Weeks:
                     this.mSelectedRange.Start = DateTime.Now.Subtract(new TimeSpan((int)this.mUpDownNum.Value * 7, 0, 0, 0));
                     break;
                  case (int)Time.Months:
                     this.mSelectedRange.Start = DateTime.Now.Subtract(new TimeSpan((int)this.mUpDownNum.Value * 30, 0, 0, 0));
                     break;
                  default:
                     // With no unit selected, Start is now, giving a zero-length range that ends
                     // now.
                     this.mSelectedRange.Start = DateTime.Now;
                     break;
               }
            }
            else
            {
               this.mSelectedRange.Start = this.mDateStart.Value;
            }

            if (this.mRadBtnLast.Checked == true)
            {
               this.mSelectedRange.End = DateTime.Now;
            }
            else
            {
               this.mSelectedRange.End = this.mDateEnd.Value;
            }
         }
      }

      /// <summary>
      /// reason is set only when a check fails, and the first failing check wins.
      /// </summary>
      private bool ValidateTimeEntries(ref string reason)
      {
         if (this.mRadBtnFrom.Checked == true)
         {
            //Identify wrong dates
            DateTime startDate = this.mDateStart.Value;
            DateTime endDate = this.mDateEnd.Value;
            // For From, neither date may be later than now, and the end must be strictly after the
            // start.
            if (startDate > DateTime.Now || endDate > DateTime.Now)
            {
               reason = Resource.GetString("Performance.ExportPerfDlg.DateInFuture");
               return false;
            }
            else if (endDate <= startDate)
            {
               reason = Resource.GetString("Performance.ExportPerfDlg.ToDate");
               return (false);
            }
         }

         // Applies to every custom mode, so it relies on SetCustomRangeTime having just set Start.
         if (this.mSelectedRange.Start < Util.UnixEpochTime)
         {
            reason = Resource.GetString("Performance.ExportPerfDlg.DateBeforeUnixEpoch");
            return (false);
         }

         // An empty text box for Last is rejected even if the control still holds a value.
         if (this.mRadBtnLast.Checked == true && ((this.mUpDownNum.Text == "")))
         {
            reason = Resource.GetString("Performance.ExportPerfDlg.NumUpdownInvalidVal");
            return false;
         }
         return (true);
      }

      /// <summary>
      /// If the active tree node is unselectable, disable buttons.
      /// </summary>
      private void DoSelectionChanged()
      {
         // True when a range node is selected or the tree is disabled. True enables OK and Apply,
         // hides the placeholder labels and fills the lists.
         bool disableState = this.mChartTypeTree.SelectedNode.Tag is PerformanceView.RangeItem || !mChartOptionsGroupBox.Enabled;
         mButtonOK.Enabled = disableState;
         mButtonApply.Enabled = disableState;
         mLabelNoCtrs.Visible = !disableState;
         mLabelNoObjs.Visible = !disableState;

         if (disableState)
         {
            // With the tree disabled, the range and group copied in Init are kept.
            if (mChartOptionsGroupBox.Enabled)
            {
               mSelectedRange = this.mChartTypeTree.SelectedNode.Tag as PerformanceView.RangeItem;
               mCustomRangePanel.Enabled = mSelectedRange.RangeType == PerformanceView.RangeTypes.Custom;
               mSelectedMetricGroup = this.mChartTypeTree.SelectedNode.Parent.Tag as PerformanceView.MetricGroupItem;
            }

            // The choice of metric source and counter group follows the range type, and the group
            // item is changed in place for later readers.
            if (mSelectedRange.RangeType == PerformanceView.RangeTypes.Current)
            {
               mMetrics = mParent.CounterData.RealTimeMetrics;
               mSelectedMetricGroup.Group = mSelectedMetricGroup.RealTimeGroup;
            }
            else
            {
               mMetrics = mParent.CounterData.SummarizedMetrics;
               mSelectedMetricGroup.Group = mSelectedMetricGroup.SummarizedGroup;
            }
            // Order matters: chart-type layout first, then counters, then instances, because the
            // lists read the radio buttons and the group just set.
            RedrawFormSelect();
            this.PopulateCounterList();
            this.PopulateInstanceList();
         }
         else
         {
            // A group node gives empty lists and is expanded to show its ranges.
            this.mInstanceList.Items.Clear();
            this.mCounterList.Items.Clear();
            this.mChartTypeTree.SelectedNode.Expand();
         }
         mButtonAllMetrics.Enabled = checkCounterUnitsCount() && mRadioLineGraph.Checked;
      }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Clears the parent's reference to this form before the components are released.
            this.mParent.CustomizeForm = null;

            if (components != null)
            {
               components.Dispose();
            }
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectMetrics));
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.mButtonApply = new System.Windows.Forms.Button();
         this.mButtonOK = new System.Windows.Forms.Button();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.mButtonSave = new System.Windows.Forms.Button();
         this.mButtonManage = new System.Windows.Forms.Button();
         this.panel1 = new System.Windows.Forms.Panel();
         this.mCheckBoxDefault = new System.Windows.Forms.CheckBox();
         this.mComboCharts = new System.Windows.Forms.ComboBox();
         this.staticLabelSave = new System.Windows.Forms.Label();
         this.mChartTypeGroupBox = new System.Windows.Forms.GroupBox();
         this.mRadioStackedGraphPerVm = new System.Windows.Forms.RadioButton();
         this.mRadioStackedGraph = new System.Windows.Forms.RadioButton();
         this.mRadioLineGraph = new System.Windows.Forms.RadioButton();
         this.mDescriptionGroupBox = new System.Windows.Forms.GroupBox();
         this.mCounterDetailDescription = new System.Windows.Forms.Label();
         this.mCounterRollupType = new System.Windows.Forms.Label();
         this.mCounterStatsType = new System.Windows.Forms.Label();
         this.mStatsLabel = new System.Windows.Forms.Label();
         this.mRollupLabel = new System.Windows.Forms.Label();
         this.mChartOptionsGroupBox = new System.Windows.Forms.GroupBox();
         this.mCustomRangePanel = new System.Windows.Forms.Panel();
         this.mCmbBxTime = new System.Windows.Forms.ComboBox();
         this.mUpDownNum = new System.Windows.Forms.NumericUpDown();
         this.mRadBtnLast = new System.Windows.Forms.RadioButton();
         this.mDateEnd = new System.Windows.Forms.DateTimePicker();
         this.mDateStart = new System.Windows.Forms.DateTimePicker();
         this.m_toLabel = new System.Windows.Forms.Label();
         this.mRadBtnFrom = new System.Windows.Forms.RadioButton();
         this.mChartTypeTree = new EvteTo.CustomControls.TreeViewEx();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mLabelNoObjs = new System.Windows.Forms.Label();
         this.mButtonAllObjects = new System.Windows.Forms.Button();
         this.mButtonClearObjects = new System.Windows.Forms.Button();
         this.mInstanceList = new System.Windows.Forms.ListView();
         this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.mLabelNoCtrs = new System.Windows.Forms.Label();
         this.mButtonAllMetrics = new System.Windows.Forms.Button();
         this.mButtonClearMetrics = new System.Windows.Forms.Button();
         this.mCounterList = new System.Windows.Forms.ListView();
         this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.panelEx1.SuspendLayout();
         this.panel1.SuspendLayout();
         this.mChartTypeGroupBox.SuspendLayout();
         this.mDescriptionGroupBox.SuspendLayout();
         this.mChartOptionsGroupBox.SuspendLayout();
         this.mCustomRangePanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mUpDownNum)).BeginInit();
         this.groupBox1.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         //
         // mButtonCancel
         //
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
         //
         // mButtonApply
         //
         resources.ApplyResources(this.mButtonApply, "mButtonApply");
         this.mButtonApply.Name = "mButtonApply";
         this.mButtonApply.Click += new System.EventHandler(this.mButtonApply_Click);
         //
         // mButtonOK
         //
         resources.ApplyResources(this.mButtonOK, "mButtonOK");
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
         //
         // mHelpButton
         //
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         //
         // panelEx1
         //
         resources.ApplyResources(this.panelEx1, "panelEx1");
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.mButtonSave);
         this.panelEx1.Controls.Add(this.mButtonManage);
         this.panelEx1.Controls.Add(this.panel1);
         this.panelEx1.Controls.Add(this.mChartTypeGroupBox);
         this.panelEx1.Controls.Add(this.mDescriptionGroupBox);
         this.panelEx1.Controls.Add(this.mChartOptionsGroupBox);
         this.panelEx1.Controls.Add(this.groupBox1);
         this.panelEx1.Controls.Add(this.groupBox2);
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         //
         // mButtonSave
         //
         resources.ApplyResources(this.mButtonSave, "mButtonSave");
         this.mButtonSave.Name = "mButtonSave";
         this.mButtonSave.Click += new System.EventHandler(this.mButtonSave_Click);
         //
         // mButtonManage
         //
         resources.ApplyResources(this.mButtonManage, "mButtonManage");
         this.mButtonManage.Name = "mButtonManage";
         this.mButtonManage.Click += new System.EventHandler(this.mButtonManage_Click);
         //
         // panel1
         //
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Controls.Add(this.mCheckBoxDefault);
         this.panel1.Controls.Add(this.mComboCharts);
         this.panel1.Controls.Add(this.staticLabelSave);
         this.panel1.Name = "panel1";
         //
         // mCheckBoxDefault
         //
         resources.ApplyResources(this.mCheckBoxDefault, "mCheckBoxDefault");
         this.mCheckBoxDefault.Name = "mCheckBoxDefault";
         //
         // mComboCharts
         //
         this.mComboCharts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mComboCharts, "mComboCharts");
         this.mComboCharts.Name = "mComboCharts";
         //
         // staticLabelSave
         //
         resources.ApplyResources(this.staticLabelSave, "staticLabelSave");
         this.staticLabelSave.Name = "staticLabelSave";
         //
         // mChartTypeGroupBox
         //
         resources.ApplyResources(this.mChartTypeGroupBox, "mChartTypeGroupBox");
         this.mChartTypeGroupBox.Controls.Add(this.mRadioStackedGraphPerVm);
         this.mChartTypeGroupBox.Controls.Add(this.mRadioStackedGraph);
         this.mChartTypeGroupBox.Controls.Add(this.mRadioLineGraph);
         this.mChartTypeGroupBox.Name = "mChartTypeGroupBox";
         this.mChartTypeGroupBox.TabStop = false;
         //
         // mRadioStackedGraphPerVm
         //
         resources.ApplyResources(this.mRadioStackedGraphPerVm, "mRadioStackedGraphPerVm");
         this.mRadioStackedGraphPerVm.Name = "mRadioStackedGraphPerVm";
         this.mRadioStackedGraphPerVm.CheckedChanged += new System.EventHandler(this.OnGraphTypeChange);
         //
         // mRadioStackedGraph
         //
         resources.ApplyResources(this.mRadioStackedGraph, "mRadioStackedGraph");
         this.mRadioStackedGraph.Name = "mRadioStackedGraph";
         this.mRadioStackedGraph.CheckedChanged += new System.EventHandler(this.OnGraphTypeChange);
         //
         // mRadioLineGraph
         //
         this.mRadioLineGraph.Checked = true;
         resources.ApplyResources(this.mRadioLineGraph, "mRadioLineGraph");
         this.mRadioLineGraph.Name = "mRadioLineGraph";
         this.mRadioLineGraph.TabStop = true;
         //
         // mDescriptionGroupBox
         //
         resources.ApplyResources(this.mDescriptionGroupBox, "mDescriptionGroupBox");
         this.mDescriptionGroupBox.Controls.Add(this.mCounterDetailDescription);
         this.mDescriptionGroupBox.Controls.Add(this.mCounterRollupType);
         this.mDescriptionGroupBox.Controls.Add(this.mCounterStatsType);
         this.mDescriptionGroupBox.Controls.Add(this.mStatsLabel);
         this.mDescriptionGroupBox.Controls.Add(this.mRollupLabel);
         this.mDescriptionGroupBox.Name = "mDescriptionGroupBox";
         this.mDescriptionGroupBox.TabStop = false;
         //
         // mCounterDetailDescription
         //
         resources.ApplyResources(this.mCounterDetailDescription, "mCounterDetailDescription");
         this.mCounterDetailDescription.AutoEllipsis = true;
         this.mCounterDetailDescription.Name = "mCounterDetailDescription";
         //
         // mCounterRollupType
         //
         resources.ApplyResources(this.mCounterRollupType, "mCounterRollupType");
         this.mCounterRollupType.AutoEllipsis = true;
         this.mCounterRollupType.Name = "mCounterRollupType";
         //
         // mCounterStatsType
         //
         resources.ApplyResources(this.mCounterStatsType, "mCounterStatsType");
         this.mCounterStatsType.AutoEllipsis = true;
         this.mCounterStatsType.Name = "mCounterStatsType";
         //
         // mStatsLabel
         //
         resources.ApplyResources(this.mStatsLabel, "mStatsLabel");
         this.mStatsLabel.Name = "mStatsLabel";
         //
         // mRollupLabel
         //
         resources.ApplyResources(this.mRollupLabel, "mRollupLabel");
         this.mRollupLabel.Name = "mRollupLabel";
         //
         // mChartOptionsGroupBox
         //
         resources.ApplyResources(this.mChartOptionsGroupBox, "mChartOptionsGroupBox");
         this.mChartOptionsGroupBox.Controls.Add(this.mCustomRangePanel);
         this.mChartOptionsGroupBox.Controls.Add(this.mChartTypeTree);
         this.mChartOptionsGroupBox.Name = "mChartOptionsGroupBox";
         this.mChartOptionsGroupBox.TabStop = false;
         //
         // mCustomRangePanel
         //
         resources.ApplyResources(this.mCustomRangePanel, "mCustomRangePanel");
         this.mCustomRangePanel.Controls.Add(this.mCmbBxTime);
         this.mCustomRangePanel.Controls.Add(this.mUpDownNum);
         this.mCustomRangePanel.Controls.Add(this.mRadBtnLast);
         this.mCustomRangePanel.Controls.Add(this.mDateEnd);
         this.mCustomRangePanel.Controls.Add(this.mDateStart);
         this.mCustomRangePanel.Controls.Add(this.m_toLabel);
         this.mCustomRangePanel.Controls.Add(this.mRadBtnFrom);
         this.mCustomRangePanel.Name = "mCustomRangePanel";
         //
         // mCmbBxTime
         //
         this.mCmbBxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbBxTime, "mCmbBxTime");
         this.mCmbBxTime.Items.AddRange(new object[] {
            resources.GetString("mCmbBxTime.Items"),
            resources.GetString("mCmbBxTime.Items1"),
            resources.GetString("mCmbBxTime.Items2"),
            resources.GetString("mCmbBxTime.Items3")});
         this.mCmbBxTime.Name = "mCmbBxTime";
         //
         // mUpDownNum
         //
         resources.ApplyResources(this.mUpDownNum, "mUpDownNum");
         this.mUpDownNum.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
         this.mUpDownNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.mUpDownNum.Name = "mUpDownNum";
         this.mUpDownNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         //
         // mRadBtnLast
         //
         this.mRadBtnLast.Checked = true;
         resources.ApplyResources(this.mRadBtnLast, "mRadBtnLast");
         this.mRadBtnLast.Name = "mRadBtnLast";
         this.mRadBtnLast.TabStop = true;
         this.mRadBtnLast.CheckedChanged += new System.EventHandler(this.mRadBtnLast_CheckedChanged);
         //
         // mDateEnd
         //
         this.mDateEnd.Checked = false;
         resources.ApplyResources(this.mDateEnd, "mDateEnd");
         this.mDateEnd.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
         this.mDateEnd.Name = "mDateEnd";
         //
         // mDateStart
         //
         this.mDateStart.Checked = false;
         resources.ApplyResources(this.mDateStart, "mDateStart");
         this.mDateStart.Name = "mDateStart";
         //
         // m_toLabel
         //
         resources.ApplyResources(this.m_toLabel, "m_toLabel");
         this.m_toLabel.Name = "m_toLabel";
         //
         // mRadBtnFrom
         //
         resources.ApplyResources(this.mRadBtnFrom, "mRadBtnFrom");
         this.mRadBtnFrom.Name = "mRadBtnFrom";
         //
         // mChartTypeTree
         //
         resources.ApplyResources(this.mChartTypeTree, "mChartTypeTree");
         this.mChartTypeTree.AntiAliasedText = false;
         this.mChartTypeTree.DisplayMessage = "";
         this.mChartTypeTree.FireNodeAddedEvent = false;
         this.mChartTypeTree.ItemHeight = 16;
         this.mChartTypeTree.MaxLengthInlineEditing = 80;
         this.mChartTypeTree.Name = "mChartTypeTree";
         this.mChartTypeTree.PropagateUp = true;
         this.mChartTypeTree.SelectionOnly = true;
         this.mChartTypeTree.ShowLines = false;
         this.mChartTypeTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mChartTypeTree_AfterSelect);
         //
         // groupBox1
         //
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.mLabelNoObjs);
         this.groupBox1.Controls.Add(this.mButtonAllObjects);
         this.groupBox1.Controls.Add(this.mButtonClearObjects);
         this.groupBox1.Controls.Add(this.mInstanceList);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         //
         // mLabelNoObjs
         //
         this.mLabelNoObjs.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.mLabelNoObjs, "mLabelNoObjs");
         this.mLabelNoObjs.ForeColor = System.Drawing.SystemColors.ControlDark;
         this.mLabelNoObjs.Name = "mLabelNoObjs";
         //
         // mButtonAllObjects
         //
         resources.ApplyResources(this.mButtonAllObjects, "mButtonAllObjects");
         this.mButtonAllObjects.Name = "mButtonAllObjects";
         this.mButtonAllObjects.Click += new System.EventHandler(this.mButtonAllObjects_Click);
         //
         // mButtonClearObjects
         //
         resources.ApplyResources(this.mButtonClearObjects, "mButtonClearObjects");
         this.mButtonClearObjects.Name = "mButtonClearObjects";
         this.mButtonClearObjects.Click += new System.EventHandler(this.mButtonClearObjects_Click);
         //
         // mInstanceList
         //
         resources.ApplyResources(this.mInstanceList, "mInstanceList");
         this.mInstanceList.CheckBoxes = true;
         this.mInstanceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
         this.mInstanceList.Name = "mInstanceList";
         this.mInstanceList.UseCompatibleStateImageBehavior = false;
         this.mInstanceList.View = System.Windows.Forms.View.Details;
         //
         // columnHeader1
         //
         resources.ApplyResources(this.columnHeader1, "columnHeader1");
         //
         // groupBox2
         //
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Controls.Add(this.mLabelNoCtrs);
         this.groupBox2.Controls.Add(this.mButtonAllMetrics);
         this.groupBox2.Controls.Add(this.mButtonClearMetrics);
         this.groupBox2.Controls.Add(this.mCounterList);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         //
         // mLabelNoCtrs
         //
         this.mLabelNoCtrs.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.mLabelNoCtrs, "mLabelNoCtrs");
         this.mLabelNoCtrs.ForeColor = System.Drawing.SystemColors.ControlDark;
         this.mLabelNoCtrs.Name = "mLabelNoCtrs";
         //
         // mButtonAllMetrics
         //
         resources.ApplyResources(this.mButtonAllMetrics, "mButtonAllMetrics");
         this.mButtonAllMetrics.Name = "mButtonAllMetrics";
         this.mButtonAllMetrics.Click += new System.EventHandler(this.mButtonAllMetrics_Click);
         //
         // mButtonClearMetrics
         //
         resources.ApplyResources(this.mButtonClearMetrics, "mButtonClearMetrics");
         this.mButtonClearMetrics.Name = "mButtonClearMetrics";
         this.mButtonClearMetrics.Click += new System.EventHandler(this.mButtonClearMetrics_Click);
         //
         // mCounterList
         //
         resources.ApplyResources(this.mCounterList, "mCounterList");
         this.mCounterList.CheckBoxes = true;
         this.mCounterList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader2});
         this.mCounterList.Name = "mCounterList";
         this.mCounterList.UseCompatibleStateImageBehavior = false;
         this.mCounterList.View = System.Windows.Forms.View.Details;
         this.mCounterList.SelectedIndexChanged += new System.EventHandler(this.mCounterList_SelectedIndexChanged);
         this.mCounterList.Leave += new System.EventHandler(this.mCounterList_Leave);
         //
         // columnHeader3
         //
         resources.ApplyResources(this.columnHeader3, "columnHeader3");
         //
         // columnHeader4
         //
         resources.ApplyResources(this.columnHeader4, "columnHeader4");
         //
         // columnHeader2
         //
         resources.ApplyResources(this.columnHeader2, "columnHeader2");
         //
         // $this
         //
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mButtonApply);
         this.Controls.Add(this.panelEx1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "FormSelectMetrics";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.panelEx1.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         this.mChartTypeGroupBox.ResumeLayout(false);
         this.mDescriptionGroupBox.ResumeLayout(false);
         this.mChartOptionsGroupBox.ResumeLayout(false);
         this.mCustomRangePanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.mUpDownNum)).EndInit();
         this.groupBox1.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// Select All link
      /// Check all instance checkboxes
      /// </summary>
      private void mButtonAllObjects_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem lvi in this.mInstanceList.Items)
         {
            lvi.Checked = true;
         }
      }
      /// <summary>
      /// Clear All link
      /// Uncheck all instance checkboxes
      /// </summary>
      private void mButtonClearObjects_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem lvi in this.mInstanceList.Items)
         {
            lvi.Checked = false;
         }
      }
      /// <summary>
      /// Select All link
      /// Check all metrics checkboxes
      /// </summary>
      private void mButtonAllMetrics_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem lvi in this.mCounterList.Items)
         {
            // Each check raises OnItemCheck, but this button is enabled only for line graphs,
            // where that handler does nothing.
            lvi.Checked = true;
         }
      }

      /// <summary>
      /// Clear All link
      /// Uncheck all metrics checkboxes
      /// </summary>
      private void mButtonClearMetrics_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem lvi in this.mCounterList.Items)
         {
            lvi.Checked = false;
         }
      }

      private void mButtonCancel_Click(object sender, EventArgs e)
      {
         this.Close();
      }
      private void mButtonApply_Click(object sender, EventArgs e)
      {
         //The DialogResult shouldnt be changed as then the dialog
         //is not redrawnt
         ValidateChanges(true);
      }
      private void mButtonOK_Click(object sender, EventArgs e)
      {
         // Closes only when validation passed and the changes were applied.
         if (ValidateChanges(true))
         {
            Close();
         }
      }

      private void mComboCharts_SelectedIndexChanged(object sender, EventArgs e)
      {
         ChartSettings cs;
         object settingName = mComboCharts.SelectedItem;

         // Looks up the saved entry by the selected name and loads it into every control.
         cs = mSettingsFile.GetSettingsFromXml(mManagedObjName, settingName.ToString());

         LoadChartSettings(cs, settingName.ToString());
      }

      private void LoadChartSettings(ChartSettings cs, string settingName)
      {
         int i = 0;
         int j = 0;

         // Selects the range node whose group text and range text both match. The selection
         // rebuilds both lists through AfterSelect, which has to happen before the checks below
         // are applied.
         for (i = 0; i < mChartTypeTree.Nodes.Count; i++)
         {
            if (mChartTypeTree.Nodes[i].Text == cs.MetricGroup)
            {
               TreeNode metricGroup = mChartTypeTree.Nodes[i];
               for (j = 0; j < metricGroup.Nodes.Count; j++)
               {
                  if (metricGroup.Nodes[j].Text == cs.TimeRange)
                  {
                     mChartTypeTree.SelectedNode = metricGroup.Nodes[j];
                  }
               }
            }
         }
         if (cs.TimeRange == "Custom...")
         {
            if (cs.CustomTimeType == "Last")
            {
               mRadBtnLast.Checked = true;
               // int.Parse throws on text that is not an integer, and a value outside the
               // control's range of 1 to 999 also raises an exception.
               mUpDownNum.Value = int.Parse(cs.TimeMeasure);
               // The unit name is looked up among Time's names. An unknown name leaves the current
               // unit selected.
               int unitIndex = Array.IndexOf(Enum.GetNames(typeof(Time)), cs.TimeUnit);
               if (unitIndex >= 0)
               {
                  mCmbBxTime.SelectedIndex = unitIndex;
               }
            }
            else if (cs.CustomTimeType == "From")
            {
               mRadBtnFrom.Checked = true;
               // Restored as text, which the pickers parse.
               mDateStart.Text = cs.TimeStart;
               mDateEnd.Text = cs.TimeEnd;
            }
         }
         // Checking a stacked button raises OnGraphTypeChange, which rebuilds the lists before the
         // saved checks below are applied.
         if (cs.ChartType == "Line")
         {
            this.mRadioLineGraph.Checked = true;
         }
         else if (cs.ChartType == "Stacked")
         {
            this.mRadioStackedGraph.Checked = true;
         }
         else if (cs.ChartType == "StackedPerVm")
         {
            this.mRadioStackedGraphPerVm.Checked = true;
         }
         // All instance rows are unchecked first, so only the saved instances end up checked.
         if (this.mInstanceList.CheckedIndices.Count >= 1)
         {
            ListView.CheckedListViewItemCollection curr = this.mInstanceList.CheckedItems;
            foreach (ListViewItem item in curr)
            {
               item.Checked = false;
            }
         }
         if (cs.Instances != null)
         {
            foreach (string inst in cs.Instances)
            {
               for (i = 0; i < mInstanceList.Items.Count; i++)
               {
                  // Matching is by display text, and every row with that text is checked.
                  if (mInstanceList.Items[i].Text == inst)
                  {
                     mInstanceList.Items[i].Checked = true;
                  }
               }
            }
         }
         if (this.mCounterList.CheckedIndices.Count >= 1)
         {
            ListView.CheckedListViewItemCollection curr = this.mCounterList.CheckedItems;
            foreach (ListViewItem item in curr)
            {
               item.Checked = false;
            }
         }
         if (cs.Counters != null)
         {
            foreach (string counter in cs.Counters)
            {
               PerformanceManager.CounterInfo comparedCounter;
               string key;
               for (i = 0; i < mCounterList.Items.Count; i++)
               {
                  // Rebuilds the key exactly as WriteSettings does, lowercase included, before
                  // comparing.
                  comparedCounter = mCounterList.Items[i].Tag as Vmomi.PerformanceManager.CounterInfo;
                  key = comparedCounter.GroupInfo.Key + comparedCounter.NameInfo.Key + comparedCounter.RollupType_;
                  key = key.ToLower();
                  if (key == counter)
                  {
                     mCounterList.Items[i].Checked = true;
                  }
               }
            }
         }
         if (mSettingsFile.IsDefaultSetting(mManagedObjName, settingName))
         {
            mCheckBoxDefault.Checked = true;
         }
         else
         {
            mCheckBoxDefault.Checked = false;
         }
      }


      private void OnGraphTypeChange(object sender, EventArgs e)
      {
         // More than one checked counter is cleared with the flag off. A single checked counter is
         // kept, since it already meets the one-counter rule for stacked charts.
         if (mCounterList.CheckedIndices.Count > 1)
         {
            mRunCheckEvent = false;
            ListView.CheckedListViewItemCollection curr = this.mCounterList.CheckedItems;
            foreach (ListViewItem item in curr)
            {
               item.Checked = false;
            }
            mRunCheckEvent = true;
         }

         // For Stacked per vm, disable ctrl key as per 
         // selecting more items. Only one item can be selected and 
         // checked

         mCounterList.MultiSelect = mRadioLineGraph.Checked;
         // Select-all for counters follows the new chart type, and DoSelectionChanged then redoes
         // the layout and both lists.
         mButtonAllMetrics.Enabled = checkCounterUnitsCount() && mRadioLineGraph.Checked;
         DoSelectionChanged();
      }

      /// <summary>
      /// In stacked modes, any check change to a row unchecks every other row, so at most the row
      /// being changed stays checked. Unchecking one row also clears all the others.
      /// </summary>
      private void OnItemCheck(object sender, ItemCheckEventArgs e)
      {
         if (mRadioStackedGraph.Checked || mRadioStackedGraphPerVm.Checked)
         {
            if (mRunCheckEvent)
            {
               // The unchecks below raise ItemCheck again; the flag keeps them from coming back
               // here, where two checked items would uncheck each other without end.
               mRunCheckEvent = false;
               ListView.ListViewItemCollection curr = this.mCounterList.Items;
               foreach (ListViewItem item in curr)
               {
                  if (item != null)
                  {
                     if (item != mCounterList.Items[e.Index])
                     {
                        item.Checked = false;
                     }
                  }
               }
               mRunCheckEvent = true;
            }
         }
      }

      private void mCounterList_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Shows the rollup, stats type and summary of the first selected counter, and clears them
         // when nothing is selected.
         if (this.mCounterList.SelectedItems.Count > 0)
         {
            PerformanceManager.CounterInfo counterInfo = (PerformanceManager.CounterInfo)this.mCounterList.SelectedItems[0].Tag;
            this.mCounterRollupType.Text = ServerEnumsList.mPerfCounterInfoRollup.Val(counterInfo.RollupType_);
            this.mCounterStatsType.Text = ServerEnumsList.mPerfCounterInfoStats.Val(counterInfo.StatsType_);
            this.mCounterDetailDescription.Text = counterInfo.NameInfo.Summary;
         }
         else
         {
            this.mCounterRollupType.Text = "";
            this.mCounterStatsType.Text = "";
            this.mCounterDetailDescription.Text = "";
         }
      }


      /// <summary>
      /// Handler for the chart type events
      /// </summary>
      private void mChartTypeTree_AfterSelect(object sender, TreeViewEventArgs e)
      {
         DoSelectionChanged();
      }

      /// <summary>
      /// Disables the date controls when the radio button last is checked 
      /// </summary>
      private void mRadBtnLast_CheckedChanged(object sender, EventArgs e)
      {
         bool status;
         status = ((RadioButton)sender).Checked;
         // Only Last is wired to this handler. Because Last and From share the panel, its
         // unchecked state also covers From being checked.
         this.mUpDownNum.Enabled = status;
         this.mCmbBxTime.Enabled = status;
         this.mDateStart.Enabled = !status;
         this.mDateEnd.Enabled = !status;
      }

      /// <summary>
      /// Truncates the value of mUpDOwnNum.Value to int 
      /// </summary>
      private void mUpDownNum_LostFocus(object sender, EventArgs e)
      {
         //Convert it back into an integer
         this.mUpDownNum.Value = (int)this.mUpDownNum.Value;
      }

      private void mHelpButton_Click(object sender, EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp(1166, this);
      }

      private void mButtonManage_Click(object sender, EventArgs e)
      {
         ArrayList settingsNames;
         ArrayList settingsToDelete;
         using (EditSelection editSel = new EditSelection())
         {
            // Names are read again from the file, so the edit dialog lists the current entries.
            settingsNames = mSettingsFile.GetSavedSettingNames(mManagedObjName);
            editSel.Init(mSettingsFile, mManagedObjName, settingsNames);
            DialogResult result = editSel.ShowDialog(this);
            if (result == DialogResult.OK)
            {
               String settingName = (String)mComboCharts.SelectedItem;
               settingsToDelete = editSel.GetDeleteList();
               // Removes the chosen entries from the file first, then from the combo.
               mSettingsFile.DeleteSettingsFromXml(mManagedObjName, settingsToDelete);
               foreach (string s in settingsToDelete)
               {
                  mComboCharts.Items.Remove(s);
               }
               // Selecting the first remaining entry loads it into the controls.
               mComboCharts.SelectedIndex = 0;
               this.mCheckBoxDefault.Enabled = (mComboCharts.Items.Count > 1);
               editSel.Close();

               if (mPerfComboBoxCallback != null)
               {
                  mPerfComboBoxCallback();
               }
               if (this.mPerfNewCombSelectCallback != null)
               {
                  this.mPerfNewCombSelectCallback(this.mComboCharts.SelectedItem as String);
               }
            }
         }
      }

      // is the name reserved for something else?
      private bool IsReservedName(string s)
      {
         // Exact, case-sensitive comparison with each reserved name.
         for (int i = 0; i < Util.ReservedMetricNames.Length; ++i)
         {
            if (s.Equals(Util.ReservedMetricNames[i]))
               return true;
         }
         return false;
      }

      private void mButtonSave_Click(object sender, EventArgs e)
      {
         string settingName = "";

         // Validates without applying, so empty selections are rejected before a name is asked
         // for. The chart type is still written to the parent.
         if (ValidateChanges(false))
         {
            using (SaveSelection saveSel = new SaveSelection())
            {
               DialogResult result = saveSel.ShowDialog(this);
               // Shows the name dialog again until a name is accepted or the dialog is cancelled.
               // Each branch that shows it again also reads the name again.
               while (result == DialogResult.OK)
               {
                  settingName = saveSel.mTextName.Text.Trim();
                  if (settingName == "")
                  {
                     //Inform User that he can't enter a blank value
                     Dialogs.ShowError(Resource.GetString("Performance.FormSelectMetrics.NameCannotBeBlank"),
                        Resource.GetString("Performance.FormSelectMetrics.BlankNameerror"));
                     result = saveSel.ShowDialog(this);
                     settingName = saveSel.mTextName.Text.Trim();
                  }
                  else if (mSettingsFile.IsDuplicateSetting(mManagedObjName, settingName))
                  {
                     // Overwrites only on Yes, and the default button is No.
                     if (Dialogs.ShowWarning(string.Format(
                        Resource.GetString("Performance.FormSelectMetrics.OverwriteSettings"), settingName),
                        Resource.GetString("Performance.FormSelectMetrics.DuplicateNameWarning"),
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                     {
                        // The name is already listed, so the combo is left unchanged.
                        WriteSettings(mManagedObjName, settingName, true);
                        break;
                     }
                     else
                     {
                        result = saveSel.ShowDialog(this);
                        settingName = saveSel.mTextName.Text.Trim();
                     }
                  }
                  else if (IsReservedName(settingName))
                  {
                     // "{0}" cannot be chosen as a name because it is being used internally.\n\nPlease choose a different name.
                     Dialogs.ShowError(string.Format(
                      Resource.GetString("Performance.FormSelectMetrics.ReservedWord"),
                      settingName),
                      Resource.GetString("Performance.FormSelectMetrics.DuplicateNameWarning"));
                     result = saveSel.ShowDialog(this);
                     settingName = saveSel.mTextName.Text.Trim();
                  }
                  else
                  {
                     WriteSettings(mManagedObjName, settingName, false);
                     // The new name is added and selected, which loads it back into the controls.
                     int index = mComboCharts.Items.Add(settingName);
                     mComboCharts.SelectedIndex = index;
                     this.mCheckBoxDefault.Enabled = (mComboCharts.Items.Count > 1);
                     if (mPerfComboBoxCallback != null)
                     {
                        mPerfComboBoxCallback();
                     }
                     if (this.mPerfNewCombSelectCallback != null)
                     {
                        this.mPerfNewCombSelectCallback(settingName);
                     }

                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// True when the listed counters, checked or not, span at most two distinct unit labels. It
      /// returns false as soon as a third appears, and an empty list gives true.
      /// </summary>
      bool checkCounterUnitsCount()
      {
         ArrayList counters = new ArrayList();
         ArrayList counterUnits = new ArrayList();

         foreach (ListViewItem item in this.mCounterList.Items)
         {
            counters.Add(item.Tag);
         }

         foreach (PerformanceManager.CounterInfo counter in counters)
         {
            string selMetricUnit = ((Description)mParent.CounterData.GetCounterInfo(counter.Key).UnitInfo).Label;
            if (!counterUnits.Contains(selMetricUnit))
            {
               counterUnits.Add(selMetricUnit);
               if (counterUnits.Count > 2)
               {
                  return false;
               }
            }
         }

         return true;
      }

      private void mCheckBoxDefault_CheckStateChanged(object sender, EventArgs e)
      {
         if (mCheckBoxDefault.CheckState == CheckState.Checked)
         {
            // Marks the selected entry as the default for this object.
            mSettingsFile.SetDefaultSetting(mManagedObjName, mComboCharts.SelectedItem.ToString());
         }
         else if (mCheckBoxDefault.CheckState == CheckState.Unchecked)
         {
            //Inform User that if they uncheck it then there's no default configuration,
            //So the application chooses one for a configuration file
            //If there's no configuration profile then show default profile
            if (mComboCharts.Items.Count == 1 &&
               mComboCharts.Items[0].ToString() == Resource.GetString("Performance.FormSelectMetrics.Default"))
            {
               // When the only entry is the Default setting, the uncheck is refused and the box is
               // checked again. Checking it again runs this handler, which marks that entry as the
               // default.
               VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("Performance.FormSelectMetrics.NameCannotBeBlank"),
                  VpxClient.Common.Localization.Resource.GetString("Performance.FormSelectMetrics.BlankNameerror"));
               this.mCheckBoxDefault.Checked = true;
               return;
            }
            // Clears the default by storing an empty name, but only when the selected entry was
            // the default.
            if (mSettingsFile.IsDefaultSetting(mManagedObjName, mComboCharts.SelectedItem.ToString()))
            {
               mSettingsFile.SetDefaultSetting(mManagedObjName, "");
            }
         }
      }

      private void mCounterList_Leave(object sender, EventArgs e)
      {
         // Clears the counter description when focus leaves the counter list.
         this.mCounterRollupType.Text = "";
         this.mCounterStatsType.Text = "";
         this.mCounterDetailDescription.Text = "";
      }
   }
}
