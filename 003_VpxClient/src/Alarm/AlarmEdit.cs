/*
 * Shows a modal editor for one alarm: its name, description and enabled flag, whether the alarm
 * watches hosts or virtual machines, a list of trigger expressions, reporting frequency and
 * tolerance, and a list of actions with four state-transition checkboxes. The three-argument
 * constructor clones any passed spec into the controls. OnOk validates the controls and writes
 * them back into that clone, or into a new spec, which the caller reads through the AlarmSpec
 * property. When the alarm belongs to another entity, SetReadOnly locks every editing control and
 * OK behaves like Cancel. The host/VM radio buttons drive the flags of both lists and clear them
 * whenever the choice changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VpxClient.Common;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;
using Vmomi.Alarm;
using VpxClient.Common.Localization;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using Vmomi.Host;

using System.Drawing;
using System.Windows.Forms;
using Vmomi.Action;
using Vmomi;
using VpxClient.Common.ControlBinding;
namespace VpxClient.Alarm
{
	/// <summary>
	/// Displays Alarm edit dialog box.
	/// </summary>
	public class AlarmEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl mTabControl;
		private System.Windows.Forms.TabPage mPageGeneral;
		private System.Windows.Forms.TabPage mPageTriggers;
		private System.Windows.Forms.Button mButtonTriggerAdd;
		private System.Windows.Forms.Button mButtonTriggerRemove;
		private System.Windows.Forms.TabPage mPageActions;
		private System.Windows.Forms.Button mButtonActionAdd;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox mCheckY2G;
		private System.Windows.Forms.CheckBox mCheckR2Y;
		private System.Windows.Forms.CheckBox mCheckY2R;
		private System.Windows.Forms.CheckBox mCheckG2Y;
		private System.Windows.Forms.Button mButtonActionRemove;
		private System.Windows.Forms.Button mButtonOK;
		private System.Windows.Forms.Button mButtonCancel;
		private System.Windows.Forms.TextBox mTxtName;
		private System.Windows.Forms.RadioButton mMonitorHostRadioButton;
		private System.Windows.Forms.RadioButton mMonitorVMRadioButton;
		private System.Windows.Forms.RadioButton mEnableYesRadioButton;
		private System.Windows.Forms.RadioButton mEnableNoRadioButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox mTxtDescription;
		/// <summary>
		/// Each item's Tag is a MonitorItemInfo whose Tag is the AlarmTriggeringAction being
		/// edited; ValidateSettings and OnOk read the actions back from here.
		/// </summary>
		private ActionList mActionList;
		private EvteTo.CustomControls.ColumnHeaderEx mConditionColumn;
		/// <summary>
		/// The trigger list columns are type, condition, warning, alert in that order;
		/// ValidateSettings reads warning and alert text as subitems 2 and 3, so reordering the
		/// AddRange in InitializeComponent changes what that check reads.
		/// </summary>
		private EvteTo.CustomControls.ColumnHeaderEx mWarningColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mAlertColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mActionColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mActionValueColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mTriggerTypeColumn;
		private System.Windows.Forms.Label staticDesc;
		private System.Windows.Forms.Label staticName;
		private System.Windows.Forms.TabPage mPageReporting;
		private System.Windows.Forms.GroupBox staticTol;
		private System.Windows.Forms.NumericUpDown mNumTol;
		private System.Windows.Forms.Label staticPercent;
		private System.Windows.Forms.Label staticTolInfo;
		private System.Windows.Forms.GroupBox staticFreq;
		private System.Windows.Forms.Label staticFreqInfo;
		private System.Windows.Forms.Label staticSeconds;
		private System.Windows.Forms.NumericUpDown mNumFreq;
		private System.Windows.Forms.RadioButton mRadGreen;
		private System.Windows.Forms.RadioButton mRadRed;
		private System.Windows.Forms.CheckBox mChkBxEnableAlarm;
		private System.Windows.Forms.GroupBox mGbxPriority;
		private System.Windows.Forms.GroupBox mGbxType;
		private System.Windows.Forms.Label staticTriggerLbl;
		private System.Windows.Forms.Label staticAlarmLbl;
		private System.Windows.Forms.Label mReadOnlyExplanation;
		private System.Windows.Forms.PictureBox mAlarmDisabledIcon;
		private System.Windows.Forms.Button mHelpButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each item's Tag is a MonitorItemInfo whose Tag is an AlarmExpression and whose
		/// AlarmMonitorFlags classify the trigger; OnOk rebuilds the spec's expression array from
		/// these items in list order.
		/// </summary>
		private TriggerList mTriggerList;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmEdit));
			this.mTabControl = new System.Windows.Forms.TabControl();
			this.mPageGeneral = new System.Windows.Forms.TabPage();
			this.mChkBxEnableAlarm = new System.Windows.Forms.CheckBox();
			this.mGbxPriority = new System.Windows.Forms.GroupBox();
			this.staticTriggerLbl = new System.Windows.Forms.Label();
			this.mRadGreen = new System.Windows.Forms.RadioButton();
			this.mRadRed = new System.Windows.Forms.RadioButton();
			this.mGbxType = new System.Windows.Forms.GroupBox();
			this.staticAlarmLbl = new System.Windows.Forms.Label();
			this.mMonitorHostRadioButton = new System.Windows.Forms.RadioButton();
			this.mMonitorVMRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.mEnableNoRadioButton = new System.Windows.Forms.RadioButton();
			this.mEnableYesRadioButton = new System.Windows.Forms.RadioButton();
			this.mTxtDescription = new System.Windows.Forms.TextBox();
			this.staticDesc = new System.Windows.Forms.Label();
			this.mTxtName = new System.Windows.Forms.TextBox();
			this.staticName = new System.Windows.Forms.Label();
			this.mPageTriggers = new System.Windows.Forms.TabPage();
			this.mTriggerList = new VpxClient.TriggerList();
			this.mTriggerTypeColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mConditionColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mWarningColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mAlertColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mButtonTriggerAdd = new System.Windows.Forms.Button();
			this.mButtonTriggerRemove = new System.Windows.Forms.Button();
			this.mPageReporting = new System.Windows.Forms.TabPage();
			this.staticFreq = new System.Windows.Forms.GroupBox();
			this.staticFreqInfo = new System.Windows.Forms.Label();
			this.staticSeconds = new System.Windows.Forms.Label();
			this.mNumFreq = new System.Windows.Forms.NumericUpDown();
			this.staticTol = new System.Windows.Forms.GroupBox();
			this.staticTolInfo = new System.Windows.Forms.Label();
			this.staticPercent = new System.Windows.Forms.Label();
			this.mNumTol = new System.Windows.Forms.NumericUpDown();
			this.mPageActions = new System.Windows.Forms.TabPage();
			this.mActionList = new VpxClient.ActionList();
			this.mActionColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mActionValueColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mButtonActionAdd = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.mCheckY2G = new System.Windows.Forms.CheckBox();
			this.mCheckR2Y = new System.Windows.Forms.CheckBox();
			this.mCheckY2R = new System.Windows.Forms.CheckBox();
			this.mCheckG2Y = new System.Windows.Forms.CheckBox();
			this.mButtonActionRemove = new System.Windows.Forms.Button();
			this.mButtonOK = new System.Windows.Forms.Button();
			this.mButtonCancel = new System.Windows.Forms.Button();
			this.mReadOnlyExplanation = new System.Windows.Forms.Label();
			this.mAlarmDisabledIcon = new System.Windows.Forms.PictureBox();
			this.mHelpButton = new System.Windows.Forms.Button();
			this.mTabControl.SuspendLayout();
			this.mPageGeneral.SuspendLayout();
			this.mGbxPriority.SuspendLayout();
			this.mGbxType.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.mPageTriggers.SuspendLayout();
			this.mPageReporting.SuspendLayout();
			this.staticFreq.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mNumFreq)).BeginInit();
			this.staticTol.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mNumTol)).BeginInit();
			this.mPageActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mAlarmDisabledIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// mTabControl
			// 
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.Add(this.mPageGeneral);
			this.mTabControl.Controls.Add(this.mPageTriggers);
			this.mTabControl.Controls.Add(this.mPageReporting);
			this.mTabControl.Controls.Add(this.mPageActions);
			this.mTabControl.Name = "mTabControl";
			this.mTabControl.SelectedIndex = 0;
			// 
			// mPageGeneral
			// 
			this.mPageGeneral.Controls.Add(this.mChkBxEnableAlarm);
			this.mPageGeneral.Controls.Add(this.mGbxPriority);
			this.mPageGeneral.Controls.Add(this.mGbxType);
			this.mPageGeneral.Controls.Add(this.groupBox1);
			this.mPageGeneral.Controls.Add(this.mTxtDescription);
			this.mPageGeneral.Controls.Add(this.staticDesc);
			this.mPageGeneral.Controls.Add(this.mTxtName);
			this.mPageGeneral.Controls.Add(this.staticName);
			resources.ApplyResources(this.mPageGeneral, "mPageGeneral");
			this.mPageGeneral.Name = "mPageGeneral";
			// 
			// mChkBxEnableAlarm
			// 
			resources.ApplyResources(this.mChkBxEnableAlarm, "mChkBxEnableAlarm");
			this.mChkBxEnableAlarm.Name = "mChkBxEnableAlarm";
			// 
			// mGbxPriority
			// 
			this.mGbxPriority.Controls.Add(this.staticTriggerLbl);
			this.mGbxPriority.Controls.Add(this.mRadGreen);
			this.mGbxPriority.Controls.Add(this.mRadRed);
			resources.ApplyResources(this.mGbxPriority, "mGbxPriority");
			this.mGbxPriority.Name = "mGbxPriority";
			this.mGbxPriority.TabStop = false;
			// 
			// staticTriggerLbl
			// 
			resources.ApplyResources(this.staticTriggerLbl, "staticTriggerLbl");
			this.staticTriggerLbl.Name = "staticTriggerLbl";
			// 
			// mRadGreen
			// 
			resources.ApplyResources(this.mRadGreen, "mRadGreen");
			this.mRadGreen.Name = "mRadGreen";
			// 
			// mRadRed
			// 
			resources.ApplyResources(this.mRadRed, "mRadRed");
			this.mRadRed.Name = "mRadRed";
			// 
			// mGbxType
			// 
			this.mGbxType.Controls.Add(this.staticAlarmLbl);
			this.mGbxType.Controls.Add(this.mMonitorHostRadioButton);
			this.mGbxType.Controls.Add(this.mMonitorVMRadioButton);
			resources.ApplyResources(this.mGbxType, "mGbxType");
			this.mGbxType.Name = "mGbxType";
			this.mGbxType.TabStop = false;
			// 
			// staticAlarmLbl
			// 
			resources.ApplyResources(this.staticAlarmLbl, "staticAlarmLbl");
			this.staticAlarmLbl.Name = "staticAlarmLbl";
			// 
			// mMonitorHostRadioButton
			// 
			resources.ApplyResources(this.mMonitorHostRadioButton, "mMonitorHostRadioButton");
			this.mMonitorHostRadioButton.Name = "mMonitorHostRadioButton";
			this.mMonitorHostRadioButton.CheckedChanged += new System.EventHandler(this.OnMonitorHostChanged);
			// 
			// mMonitorVMRadioButton
			// 
			resources.ApplyResources(this.mMonitorVMRadioButton, "mMonitorVMRadioButton");
			this.mMonitorVMRadioButton.Name = "mMonitorVMRadioButton";
			this.mMonitorVMRadioButton.CheckedChanged += new System.EventHandler(this.OnMonitorVMChanged);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.mEnableNoRadioButton);
			this.groupBox1.Controls.Add(this.mEnableYesRadioButton);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// mEnableNoRadioButton
			// 
			resources.ApplyResources(this.mEnableNoRadioButton, "mEnableNoRadioButton");
			this.mEnableNoRadioButton.Name = "mEnableNoRadioButton";
			// 
			// mEnableYesRadioButton
			// 
			resources.ApplyResources(this.mEnableYesRadioButton, "mEnableYesRadioButton");
			this.mEnableYesRadioButton.Name = "mEnableYesRadioButton";
			// 
			// mTxtDescription
			// 
			resources.ApplyResources(this.mTxtDescription, "mTxtDescription");
			this.mTxtDescription.Name = "mTxtDescription";
			// 
			// staticDesc
			// 
			resources.ApplyResources(this.staticDesc, "staticDesc");
			this.staticDesc.Name = "staticDesc";
			// 
			// mTxtName
			// 
			resources.ApplyResources(this.mTxtName, "mTxtName");
			this.mTxtName.Name = "mTxtName";
			// 
			// staticName
			// 
			resources.ApplyResources(this.staticName, "staticName");
			this.staticName.Name = "staticName";
			// 
			// mPageTriggers
			// 
			this.mPageTriggers.Controls.Add(this.mTriggerList);
			this.mPageTriggers.Controls.Add(this.mButtonTriggerAdd);
			this.mPageTriggers.Controls.Add(this.mButtonTriggerRemove);
			resources.ApplyResources(this.mPageTriggers, "mPageTriggers");
			this.mPageTriggers.Name = "mPageTriggers";
			// 
			// mTriggerList
			// 
			this.mTriggerList.AlarmMonitorFlags = VpxClient.Alarm.AlarmMonitorFlags.None;
			this.mTriggerList.AntiAliasedText = false;
			this.mTriggerList.ApplyMultiSelectionChanges = false;
			this.mTriggerList.AutoResizeVertical = false;
			this.mTriggerList.AutoSizeLastCol = false;
			this.mTriggerList.BackColor = System.Drawing.Color.White;
			this.mTriggerList.CacheFilteredItems = false;
			this.mTriggerList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mTriggerList.CenterDraw = true;
			this.mTriggerList.ChangeSelectionOnRightClick = true;
			this.mTriggerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mTriggerTypeColumn,
            this.mConditionColumn,
            this.mWarningColumn,
            this.mAlertColumn});
			this.mTriggerList.ColumnsEx.Add(this.mTriggerTypeColumn);
			this.mTriggerList.ColumnsEx.Add(this.mConditionColumn);
			this.mTriggerList.ColumnsEx.Add(this.mWarningColumn);
			this.mTriggerList.ColumnsEx.Add(this.mAlertColumn);
			this.mTriggerList.DefaultFilterColumns = null;
			this.mTriggerList.DefaultImageColumn = 0;
			this.mTriggerList.DefaultImageColumnIndex = -1;
			this.mTriggerList.DefaultInlineEditColumnIndex = -1;
			this.mTriggerList.DefaultShowFiltering = false;
			this.mTriggerList.DesignProp = true;
			this.mTriggerList.DisplayMessage = "";
			this.mTriggerList.DoubleBuffer = true;
			this.mTriggerList.DrawGrid = false;
			this.mTriggerList.EnableContextMenu = true;
			this.mTriggerList.EnableDelete = true;
			this.mTriggerList.EnableDrag = true;
			this.mTriggerList.EnableRename = true;
			this.mTriggerList.EnableSetRedraw = true;
			this.mTriggerList.EnableShowInView = false;
			this.mTriggerList.EnableShowInViewColor = false;
			this.mTriggerList.EnableSubitemSelection = true;
			this.mTriggerList.EndDrag = false;
			this.mTriggerList.EndTrack = false;
			this.mTriggerList.EscapeEdit = false;
			this.mTriggerList.Filtered = false;
			this.mTriggerList.FullRowSelect = true;
			this.mTriggerList.HasEmbeddedControls = false;
			this.mTriggerList.HeaderColumnsWidthProp = "";
			this.mTriggerList.HeaderControlHeight = 17;
			this.mTriggerList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Simple2003;
			this.mTriggerList.InitialExpandState = true;
			this.mTriggerList.InsertItems = false;
			this.mTriggerList.IntegralHeight = false;
			this.mTriggerList.ItemHeight = 17;
			this.mTriggerList.Loading = false;
			resources.ApplyResources(this.mTriggerList, "mTriggerList");
			this.mTriggerList.MaxLengthInlineEditing = 80;
			this.mTriggerList.Name = "mTriggerList";
			this.mTriggerList.Path = "";
			this.mTriggerList.RawUpdatesListeners = null;
			this.mTriggerList.RemovingItems = false;
			this.mTriggerList.SavePropWhenDestroyed = false;
			this.mTriggerList.SavePropWhenModified = true;
			this.mTriggerList.ShowLines = false;
			this.mTriggerList.SortedColumnProp = "";
			this.mTriggerList.SubitemSelectionIndex = -1;
			this.mTriggerList.UseCompatibleStateImageBehavior = false;
			this.mTriggerList.UseHeaderFont = true;
			this.mTriggerList.UseInitialExpandState = true;
			this.mTriggerList.View = System.Windows.Forms.View.Details;
			this.mTriggerList.VIService = null;
			// 
			// mTriggerTypeColumn
			// 
			this.mTriggerTypeColumn.AllowDuplicateText = true;
			this.mTriggerTypeColumn.AntiAliasedText = false;
			this.mTriggerTypeColumn.CanCollapseExpand = false;
			this.mTriggerTypeColumn.CanDrag = true;
			this.mTriggerTypeColumn.CanEdit = true;
			this.mTriggerTypeColumn.CanResize = true;
			this.mTriggerTypeColumn.CanSort = true;
			this.mTriggerTypeColumn.CheckBoxImage = null;
			this.mTriggerTypeColumn.CheckBoxImageCount = 5;
			this.mTriggerTypeColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mTriggerTypeColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mTriggerTypeColumn.CollapseExpandImage = null;
			this.mTriggerTypeColumn.CollapseExpandImageCount = 2;
			this.mTriggerTypeColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mTriggerTypeColumn.ColumnImage = null;
			this.mTriggerTypeColumn.ColumnImageCount = 1;
			this.mTriggerTypeColumn.ColumnImageCountEx = 1;
			this.mTriggerTypeColumn.ColumnImageEx = null;
			this.mTriggerTypeColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mTriggerTypeColumn.Custom = false;
			this.mTriggerTypeColumn.Disabled = false;
			this.mTriggerTypeColumn.HasCheckBox = false;
			this.mTriggerTypeColumn.HasMultiLineText = false;
			this.mTriggerTypeColumn.HasRadioButton = false;
			this.mTriggerTypeColumn.HdrColumnImageCount = 1;
			this.mTriggerTypeColumn.HdrImageIndex = 0;
			this.mTriggerTypeColumn.HeaderImage = null;
			this.mTriggerTypeColumn.Hidden = false;
			this.mTriggerTypeColumn.ImageOffset = 4;
			this.mTriggerTypeColumn.IntegralHeight = false;
			this.mTriggerTypeColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mTriggerTypeColumn.LinkColor = System.Drawing.Color.Blue;
			this.mTriggerTypeColumn.LinkLabel = false;
			this.mTriggerTypeColumn.RadioButtonImage = null;
			this.mTriggerTypeColumn.RadioButtonImageCount = 4;
			this.mTriggerTypeColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mTriggerTypeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mTriggerTypeColumn, "mTriggerTypeColumn");
			this.mTriggerTypeColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
			this.mTriggerTypeColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mTriggerTypeColumn.ValidateValue = false;
			this.mTriggerTypeColumn.WidthEx = 192;
			// 
			// mConditionColumn
			// 
			this.mConditionColumn.AllowDuplicateText = true;
			this.mConditionColumn.AntiAliasedText = false;
			this.mConditionColumn.CanCollapseExpand = false;
			this.mConditionColumn.CanDrag = true;
			this.mConditionColumn.CanEdit = true;
			this.mConditionColumn.CanResize = true;
			this.mConditionColumn.CanSort = true;
			this.mConditionColumn.CheckBoxImage = null;
			this.mConditionColumn.CheckBoxImageCount = 5;
			this.mConditionColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mConditionColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mConditionColumn.CollapseExpandImage = null;
			this.mConditionColumn.CollapseExpandImageCount = 2;
			this.mConditionColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mConditionColumn.ColumnImage = null;
			this.mConditionColumn.ColumnImageCount = 1;
			this.mConditionColumn.ColumnImageCountEx = 1;
			this.mConditionColumn.ColumnImageEx = null;
			this.mConditionColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mConditionColumn.Custom = false;
			this.mConditionColumn.Disabled = false;
			this.mConditionColumn.HasCheckBox = false;
			this.mConditionColumn.HasMultiLineText = false;
			this.mConditionColumn.HasRadioButton = false;
			this.mConditionColumn.HdrColumnImageCount = 1;
			this.mConditionColumn.HdrImageIndex = 0;
			this.mConditionColumn.HeaderImage = null;
			this.mConditionColumn.Hidden = false;
			this.mConditionColumn.ImageOffset = 4;
			this.mConditionColumn.IntegralHeight = false;
			this.mConditionColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mConditionColumn.LinkColor = System.Drawing.Color.Blue;
			this.mConditionColumn.LinkLabel = false;
			this.mConditionColumn.RadioButtonImage = null;
			this.mConditionColumn.RadioButtonImageCount = 4;
			this.mConditionColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mConditionColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mConditionColumn, "mConditionColumn");
			this.mConditionColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
			this.mConditionColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mConditionColumn.ValidateValue = true;
			this.mConditionColumn.WidthEx = 88;
			// 
			// mWarningColumn
			// 
			this.mWarningColumn.AllowDuplicateText = true;
			this.mWarningColumn.AntiAliasedText = false;
			this.mWarningColumn.CanCollapseExpand = false;
			this.mWarningColumn.CanDrag = true;
			this.mWarningColumn.CanEdit = true;
			this.mWarningColumn.CanResize = true;
			this.mWarningColumn.CanSort = true;
			this.mWarningColumn.CheckBoxImage = null;
			this.mWarningColumn.CheckBoxImageCount = 5;
			this.mWarningColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mWarningColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mWarningColumn.CollapseExpandImage = null;
			this.mWarningColumn.CollapseExpandImageCount = 2;
			this.mWarningColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mWarningColumn.ColumnImage = null;
			this.mWarningColumn.ColumnImageCount = 1;
			this.mWarningColumn.ColumnImageCountEx = 1;
			this.mWarningColumn.ColumnImageEx = null;
			this.mWarningColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mWarningColumn.Custom = false;
			this.mWarningColumn.Disabled = false;
			this.mWarningColumn.HasCheckBox = false;
			this.mWarningColumn.HasMultiLineText = false;
			this.mWarningColumn.HasRadioButton = false;
			this.mWarningColumn.HdrColumnImageCount = 1;
			this.mWarningColumn.HdrImageIndex = 0;
			this.mWarningColumn.HeaderImage = ((System.Drawing.Bitmap)(resources.GetObject("mWarningColumn.HeaderImage")));
			this.mWarningColumn.Hidden = false;
			this.mWarningColumn.ImageOffset = 4;
			this.mWarningColumn.IntegralHeight = false;
			this.mWarningColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mWarningColumn.LinkColor = System.Drawing.Color.Blue;
			this.mWarningColumn.LinkLabel = false;
			this.mWarningColumn.RadioButtonImage = null;
			this.mWarningColumn.RadioButtonImageCount = 4;
			this.mWarningColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mWarningColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mWarningColumn, "mWarningColumn");
			this.mWarningColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Numeric;
			this.mWarningColumn.TransparentColor = System.Drawing.Color.White;
			this.mWarningColumn.ValidateValue = true;
			this.mWarningColumn.WidthEx = 125;
			// 
			// mAlertColumn
			// 
			this.mAlertColumn.AllowDuplicateText = true;
			this.mAlertColumn.AntiAliasedText = false;
			this.mAlertColumn.CanCollapseExpand = false;
			this.mAlertColumn.CanDrag = true;
			this.mAlertColumn.CanEdit = true;
			this.mAlertColumn.CanResize = true;
			this.mAlertColumn.CanSort = true;
			this.mAlertColumn.CheckBoxImage = null;
			this.mAlertColumn.CheckBoxImageCount = 5;
			this.mAlertColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mAlertColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mAlertColumn.CollapseExpandImage = null;
			this.mAlertColumn.CollapseExpandImageCount = 2;
			this.mAlertColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mAlertColumn.ColumnImage = null;
			this.mAlertColumn.ColumnImageCount = 1;
			this.mAlertColumn.ColumnImageCountEx = 1;
			this.mAlertColumn.ColumnImageEx = null;
			this.mAlertColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mAlertColumn.Custom = false;
			this.mAlertColumn.Disabled = false;
			this.mAlertColumn.HasCheckBox = false;
			this.mAlertColumn.HasMultiLineText = false;
			this.mAlertColumn.HasRadioButton = false;
			this.mAlertColumn.HdrColumnImageCount = 1;
			this.mAlertColumn.HdrImageIndex = 0;
			this.mAlertColumn.HeaderImage = ((System.Drawing.Bitmap)(resources.GetObject("mAlertColumn.HeaderImage")));
			this.mAlertColumn.Hidden = false;
			this.mAlertColumn.ImageOffset = 4;
			this.mAlertColumn.IntegralHeight = false;
			this.mAlertColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mAlertColumn.LinkColor = System.Drawing.Color.Blue;
			this.mAlertColumn.LinkLabel = false;
			this.mAlertColumn.RadioButtonImage = null;
			this.mAlertColumn.RadioButtonImageCount = 4;
			this.mAlertColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mAlertColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mAlertColumn, "mAlertColumn");
			this.mAlertColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Numeric;
			this.mAlertColumn.TransparentColor = System.Drawing.Color.White;
			this.mAlertColumn.ValidateValue = true;
			this.mAlertColumn.WidthEx = 125;
			// 
			// mButtonTriggerAdd
			// 
			resources.ApplyResources(this.mButtonTriggerAdd, "mButtonTriggerAdd");
			this.mButtonTriggerAdd.Name = "mButtonTriggerAdd";
			this.mButtonTriggerAdd.Click += new System.EventHandler(this.OnTriggerAdd);
			// 
			// mButtonTriggerRemove
			// 
			resources.ApplyResources(this.mButtonTriggerRemove, "mButtonTriggerRemove");
			this.mButtonTriggerRemove.Name = "mButtonTriggerRemove";
			this.mButtonTriggerRemove.Click += new System.EventHandler(this.OnTriggerRemove);
			// 
			// mPageReporting
			// 
			this.mPageReporting.Controls.Add(this.staticFreq);
			this.mPageReporting.Controls.Add(this.staticTol);
			resources.ApplyResources(this.mPageReporting, "mPageReporting");
			this.mPageReporting.Name = "mPageReporting";
			// 
			// staticFreq
			// 
			this.staticFreq.Controls.Add(this.staticFreqInfo);
			this.staticFreq.Controls.Add(this.staticSeconds);
			this.staticFreq.Controls.Add(this.mNumFreq);
			resources.ApplyResources(this.staticFreq, "staticFreq");
			this.staticFreq.Name = "staticFreq";
			this.staticFreq.TabStop = false;
			// 
			// staticFreqInfo
			// 
			resources.ApplyResources(this.staticFreqInfo, "staticFreqInfo");
			this.staticFreqInfo.Name = "staticFreqInfo";
			// 
			// staticSeconds
			// 
			resources.ApplyResources(this.staticSeconds, "staticSeconds");
			this.staticSeconds.Name = "staticSeconds";
			// 
			// mNumFreq
			// 
			resources.ApplyResources(this.mNumFreq, "mNumFreq");
			this.mNumFreq.Maximum = new decimal(new int[] {
			-727379969,
			232,
			0,
			0});
			this.mNumFreq.Name = "mNumFreq";
			this.mNumFreq.Leave += new System.EventHandler(this.mNumFreq_Leave);
			// 
			// staticTol
			// 
			this.staticTol.Controls.Add(this.staticTolInfo);
			this.staticTol.Controls.Add(this.staticPercent);
			this.staticTol.Controls.Add(this.mNumTol);
			resources.ApplyResources(this.staticTol, "staticTol");
			this.staticTol.Name = "staticTol";
			this.staticTol.TabStop = false;
			// 
			// staticTolInfo
			// 
			resources.ApplyResources(this.staticTolInfo, "staticTolInfo");
			this.staticTolInfo.Name = "staticTolInfo";
			// 
			// staticPercent
			// 
			resources.ApplyResources(this.staticPercent, "staticPercent");
			this.staticPercent.Name = "staticPercent";
			// 
			// mNumTol
			// 
			resources.ApplyResources(this.mNumTol, "mNumTol");
			this.mNumTol.Name = "mNumTol";
			this.mNumTol.Leave += new System.EventHandler(this.mNumTol_Leave);
			// 
			// mPageActions
			// 
			this.mPageActions.Controls.Add(this.mActionList);
			this.mPageActions.Controls.Add(this.mButtonActionAdd);
			this.mPageActions.Controls.Add(this.label5);
			this.mPageActions.Controls.Add(this.mCheckY2G);
			this.mPageActions.Controls.Add(this.mCheckR2Y);
			this.mPageActions.Controls.Add(this.mCheckY2R);
			this.mPageActions.Controls.Add(this.mCheckG2Y);
			this.mPageActions.Controls.Add(this.mButtonActionRemove);
			resources.ApplyResources(this.mPageActions, "mPageActions");
			this.mPageActions.Name = "mPageActions";
			// 
			// mActionList
			// 
			this.mActionList.AlarmMonitorFlags = VpxClient.Alarm.AlarmMonitorFlags.None;
			this.mActionList.AntiAliasedText = false;
			this.mActionList.ApplyMultiSelectionChanges = false;
			this.mActionList.AutoResizeVertical = false;
			this.mActionList.AutoSizeLastCol = false;
			this.mActionList.BackColor = System.Drawing.Color.White;
			this.mActionList.CacheFilteredItems = false;
			this.mActionList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mActionList.CenterDraw = true;
			this.mActionList.ChangeSelectionOnRightClick = true;
			this.mActionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mActionColumn,
            this.mActionValueColumn});
			this.mActionList.ColumnsEx.Add(this.mActionColumn);
			this.mActionList.ColumnsEx.Add(this.mActionValueColumn);
			this.mActionList.DefaultFilterColumns = null;
			this.mActionList.DefaultImageColumn = 0;
			this.mActionList.DefaultImageColumnIndex = -1;
			this.mActionList.DefaultInlineEditColumnIndex = -1;
			this.mActionList.DefaultShowFiltering = false;
			this.mActionList.DesignProp = true;
			this.mActionList.DisplayMessage = "";
			this.mActionList.DoubleBuffer = true;
			this.mActionList.DrawGrid = false;
			this.mActionList.EnableContextMenu = true;
			this.mActionList.EnableDelete = true;
			this.mActionList.EnableDrag = true;
			this.mActionList.EnableRename = true;
			this.mActionList.EnableSetRedraw = true;
			this.mActionList.EnableShowInView = false;
			this.mActionList.EnableShowInViewColor = false;
			this.mActionList.EnableSubitemSelection = true;
			this.mActionList.EndDrag = false;
			this.mActionList.EndTrack = false;
			this.mActionList.EscapeEdit = false;
			this.mActionList.Filtered = false;
			this.mActionList.FullRowSelect = true;
			this.mActionList.HasEmbeddedControls = false;
			this.mActionList.HeaderColumnsWidthProp = "";
			this.mActionList.HeaderControlHeight = 17;
			this.mActionList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Simple2003;
			this.mActionList.InitialExpandState = true;
			this.mActionList.InsertItems = false;
			this.mActionList.IntegralHeight = false;
			this.mActionList.ItemHeight = 17;
			this.mActionList.Loading = false;
			resources.ApplyResources(this.mActionList, "mActionList");
			this.mActionList.MaxLengthInlineEditing = 2000;
			this.mActionList.Name = "mActionList";
			this.mActionList.Path = "";
			this.mActionList.RawUpdatesListeners = null;
			this.mActionList.RemovingItems = false;
			this.mActionList.SavePropWhenDestroyed = false;
			this.mActionList.SavePropWhenModified = true;
			this.mActionList.ShowLines = false;
			this.mActionList.SortedColumnProp = "";
			this.mActionList.SubitemSelectionIndex = -1;
			this.mActionList.UseCompatibleStateImageBehavior = false;
			this.mActionList.UseHeaderFont = true;
			this.mActionList.UseInitialExpandState = true;
			this.mActionList.View = System.Windows.Forms.View.Details;
			this.mActionList.VIService = null;
			// 
			// mActionColumn
			// 
			this.mActionColumn.AllowDuplicateText = true;
			this.mActionColumn.AntiAliasedText = false;
			this.mActionColumn.CanCollapseExpand = false;
			this.mActionColumn.CanDrag = true;
			this.mActionColumn.CanEdit = true;
			this.mActionColumn.CanResize = true;
			this.mActionColumn.CanSort = true;
			this.mActionColumn.CheckBoxImage = null;
			this.mActionColumn.CheckBoxImageCount = 5;
			this.mActionColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mActionColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mActionColumn.CollapseExpandImage = null;
			this.mActionColumn.CollapseExpandImageCount = 2;
			this.mActionColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mActionColumn.ColumnImage = null;
			this.mActionColumn.ColumnImageCount = 1;
			this.mActionColumn.ColumnImageCountEx = 1;
			this.mActionColumn.ColumnImageEx = null;
			this.mActionColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mActionColumn.Custom = false;
			this.mActionColumn.Disabled = false;
			this.mActionColumn.HasCheckBox = false;
			this.mActionColumn.HasMultiLineText = false;
			this.mActionColumn.HasRadioButton = false;
			this.mActionColumn.HdrColumnImageCount = 1;
			this.mActionColumn.HdrImageIndex = 0;
			this.mActionColumn.HeaderImage = null;
			this.mActionColumn.Hidden = false;
			this.mActionColumn.ImageOffset = 4;
			this.mActionColumn.IntegralHeight = false;
			this.mActionColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mActionColumn.LinkColor = System.Drawing.Color.Blue;
			this.mActionColumn.LinkLabel = false;
			this.mActionColumn.RadioButtonImage = null;
			this.mActionColumn.RadioButtonImageCount = 4;
			this.mActionColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mActionColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mActionColumn, "mActionColumn");
			this.mActionColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.SingleLine;
			this.mActionColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mActionColumn.ValidateValue = false;
			this.mActionColumn.WidthEx = 182;
			// 
			// mActionValueColumn
			// 
			this.mActionValueColumn.AllowDuplicateText = true;
			this.mActionValueColumn.AntiAliasedText = false;
			this.mActionValueColumn.CanCollapseExpand = false;
			this.mActionValueColumn.CanDrag = true;
			this.mActionValueColumn.CanEdit = true;
			this.mActionValueColumn.CanResize = true;
			this.mActionValueColumn.CanSort = true;
			this.mActionValueColumn.CheckBoxImage = null;
			this.mActionValueColumn.CheckBoxImageCount = 5;
			this.mActionValueColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.None;
			this.mActionValueColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mActionValueColumn.CollapseExpandImage = null;
			this.mActionValueColumn.CollapseExpandImageCount = 2;
			this.mActionValueColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mActionValueColumn.ColumnImage = null;
			this.mActionValueColumn.ColumnImageCount = 1;
			this.mActionValueColumn.ColumnImageCountEx = 1;
			this.mActionValueColumn.ColumnImageEx = null;
			this.mActionValueColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.mActionValueColumn.Custom = false;
			this.mActionValueColumn.Disabled = false;
			this.mActionValueColumn.HasCheckBox = false;
			this.mActionValueColumn.HasMultiLineText = false;
			this.mActionValueColumn.HasRadioButton = false;
			this.mActionValueColumn.HdrColumnImageCount = 1;
			this.mActionValueColumn.HdrImageIndex = 0;
			this.mActionValueColumn.HeaderImage = null;
			this.mActionValueColumn.Hidden = false;
			this.mActionValueColumn.ImageOffset = 4;
			this.mActionValueColumn.IntegralHeight = false;
			this.mActionValueColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.IEHover;
			this.mActionValueColumn.LinkColor = System.Drawing.Color.Blue;
			this.mActionValueColumn.LinkLabel = false;
			this.mActionValueColumn.RadioButtonImage = null;
			this.mActionValueColumn.RadioButtonImageCount = 4;
			this.mActionValueColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mActionValueColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mActionValueColumn, "mActionValueColumn");
			this.mActionValueColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
			this.mActionValueColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mActionValueColumn.ValidateValue = false;
			this.mActionValueColumn.WidthEx = 182;
			// 
			// mButtonActionAdd
			// 
			resources.ApplyResources(this.mButtonActionAdd, "mButtonActionAdd");
			this.mButtonActionAdd.Name = "mButtonActionAdd";
			this.mButtonActionAdd.Click += new System.EventHandler(this.OnActionAdd);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// mCheckY2G
			// 
			resources.ApplyResources(this.mCheckY2G, "mCheckY2G");
			this.mCheckY2G.Name = "mCheckY2G";
			this.mCheckY2G.Click += new System.EventHandler(this.OnY2GClick);
			// 
			// mCheckR2Y
			// 
			resources.ApplyResources(this.mCheckR2Y, "mCheckR2Y");
			this.mCheckR2Y.Name = "mCheckR2Y";
			this.mCheckR2Y.Click += new System.EventHandler(this.OnR2YClick);
			// 
			// mCheckY2R
			// 
			resources.ApplyResources(this.mCheckY2R, "mCheckY2R");
			this.mCheckY2R.Name = "mCheckY2R";
			this.mCheckY2R.Click += new System.EventHandler(this.OnY2RClick);
			// 
			// mCheckG2Y
			// 
			resources.ApplyResources(this.mCheckG2Y, "mCheckG2Y");
			this.mCheckG2Y.Name = "mCheckG2Y";
			this.mCheckG2Y.Click += new System.EventHandler(this.OnG2YClick);
			// 
			// mButtonActionRemove
			// 
			resources.ApplyResources(this.mButtonActionRemove, "mButtonActionRemove");
			this.mButtonActionRemove.Name = "mButtonActionRemove";
			this.mButtonActionRemove.Click += new System.EventHandler(this.OnActionRemove);
			// 
			// mButtonOK
			// 
			resources.ApplyResources(this.mButtonOK, "mButtonOK");
			this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mButtonOK.Name = "mButtonOK";
			this.mButtonOK.Click += new System.EventHandler(this.OnOk);
			// 
			// mButtonCancel
			// 
			resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
			this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mButtonCancel.Name = "mButtonCancel";
			// 
			// mReadOnlyExplanation
			// 
			resources.ApplyResources(this.mReadOnlyExplanation, "mReadOnlyExplanation");
			this.mReadOnlyExplanation.Name = "mReadOnlyExplanation";
			// 
			// mAlarmDisabledIcon
			// 
			resources.ApplyResources(this.mAlarmDisabledIcon, "mAlarmDisabledIcon");
			this.mAlarmDisabledIcon.Name = "mAlarmDisabledIcon";
			this.mAlarmDisabledIcon.TabStop = false;
			// 
			// mHelpButton
			// 
			resources.ApplyResources(this.mHelpButton, "mHelpButton");
			this.mHelpButton.Name = "mHelpButton";
			this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
			// 
			// AlarmEdit
			// 
			this.AcceptButton = this.mButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.mButtonCancel;
			this.Controls.Add(this.mHelpButton);
			this.Controls.Add(this.mAlarmDisabledIcon);
			this.Controls.Add(this.mButtonOK);
			this.Controls.Add(this.mButtonCancel);
			this.Controls.Add(this.mTabControl);
			this.Controls.Add(this.mReadOnlyExplanation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlarmEdit";
			this.ShowInTaskbar = false;
			this.mTabControl.ResumeLayout(false);
			this.mPageGeneral.ResumeLayout(false);
			this.mPageGeneral.PerformLayout();
			this.mGbxPriority.ResumeLayout(false);
			this.mGbxType.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.mPageTriggers.ResumeLayout(false);
			this.mPageReporting.ResumeLayout(false);
			this.staticFreq.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mNumFreq)).EndInit();
			this.staticTol.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mNumTol)).EndInit();
			this.mPageActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mAlarmDisabledIcon)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Set only by SetReadOnly; while true, OK acts as Cancel and the selection handlers leave
		/// the remove buttons and checkboxes alone.
		/// </summary>
		private bool mReadOnly = false;

		/// <summary>
		/// Null while creating a new alarm until OK succeeds; otherwise the ValueClone of the spec
		/// passed in, and OnOk writes into this object rather than the argument.
		/// </summary>
		private AlarmSpec mAlarmSpec = null;
		/// <summary>
		/// Entity the dialog was opened on; used to choose the monitor type for a new alarm and to
		/// compare Suid with the entity the alarm is defined in.
		/// </summary>
		private VirtualInfrastructure.ManagedObject mInventoryObject;

		/// <summary>
		/// Builds the controls, applies the shared length limits to the name and description boxes,
		/// and restricts what can be typed into the tolerance and frequency boxes. The other
		/// constructor runs this first through this().
		/// </summary>
		public AlarmEdit() 
		{
			InitializeComponent();
			Helper.SetMaxLength(mTxtName);
			Helper.SetMaxLengthDescription(mTxtDescription);
			DialogsDisplayParams.SetDialogDisplayParams(this);

			NumericUpDownBinder.RestrictInput(mNumTol);
			NumericUpDownBinder.RestrictInput(mNumFreq);
		}

		/// <summary>
		/// A null alarmSpec means a new alarm; definedIn is the entity owning an existing alarm.
		/// The selection handlers are only wired here, so a dialog built with the parameterless
		/// constructor never toggles its remove buttons or checkboxes.
		/// </summary>
		public AlarmEdit(VirtualInfrastructure.ManagedObject inventoryObject, AlarmSpec alarmSpec, Vmomi.ManagedEntity definedIn): this()
		{
			mTriggerList.SelectedIndexChanged += new EventHandler(OnTriggerListSelectedIndexChanged);
			mActionList.SelectedIndexChanged += new EventHandler(OnActionListSelectedIndexChanged);

			mInventoryObject = inventoryObject;
			if (alarmSpec == null) 
			{
				mTxtName.Text = Resource.GetString("Alarm.AlarmEdit.NewAlarm");
				mChkBxEnableAlarm.Checked = true;		
				// mInventoryObject must be non-null on this path, because
				// EnableMonitorRadioButtons calls GetType on it.
				mTriggerList.AlarmMonitorFlags = EnableMonitorRadioButtons();
				//Set the default priority as "Alert" (red)
				mRadRed.Checked = true;
			}
			else 
			{
				mAlarmSpec = (AlarmSpec)alarmSpec.ValueClone();

				mTxtName.Text = mAlarmSpec.Name;

				mTxtDescription.Text = mAlarmSpec.Description;
				mChkBxEnableAlarm.Checked = mAlarmSpec.Enabled;
			
				// An OrAlarmExpression loads as the red priority. Any other expression is cast to
				// AndAlarmExpression and loads as green, so a top-level expression of a third type
				// makes the cast throw.
				if (mAlarmSpec.Expression is OrAlarmExpression) 
				{
					OrAlarmExpression orex = (OrAlarmExpression)mAlarmSpec.Expression;
					AlarmExpressionHelper(orex.Expression);
					mRadRed.Checked = true;
				}
				else
				{
					AndAlarmExpression andex = (AndAlarmExpression)mAlarmSpec.Expression;
					AlarmExpressionHelper(andex.Expression);
					mRadGreen.Checked = true;
				}
			
				if (mAlarmSpec.Action != null) 
				{
					// An existing action is expected to be a GroupAlarmAction, the same shape OnOk
					// writes.
					GroupAlarmAction action = (GroupAlarmAction)mAlarmSpec.Action;
					foreach (AlarmAction alarmAction in action.Action) 
					{
						mActionList.AddItem(alarmAction, null);
					}
				}

				// Disable alarm if it is not defined on this entity.
				if (definedIn != null && mInventoryObject != null && definedIn.Suid != mInventoryObject.Suid)
				{
					// Reached only when definedIn and the inventory object are both known and
					// their Suid values differ; a null on either side leaves the dialog editable.
					SetReadOnly();
				}

				// An existing spec must carry a Setting, since its fields are read without a null
				// check.
				AlarmSetting setting = mAlarmSpec.Setting;
					
				mNumFreq.Value = (decimal)setting.ReportingFrequency;
				// The spec stores tolerance at 100 times the number shown: a stored 500 appears as
				// 5, and OnOk multiplies by 100 again.
				mNumTol.Value = (decimal)(setting.ToleranceRange / 100);

				// Negative stored values are shown as zero.
				if (mNumFreq.Value < 0)
					mNumFreq.Value = 0;

				if (mNumTol.Value < 0)
					mNumTol.Value = 0;
			}

			// The transition checkboxes stay disabled until an action is selected in the action
			// list.
			EnableCheckBoxes(false);

			mTxtName.Focus();
			mTxtName.Select();
		}

		/// <summary>
		/// Adds every expression to the trigger list. While the list's flags are still None, the
		/// first expression decides the monitor type: its radio button is checked and the other one
		/// disabled. Checking a button this way raises its CheckedChanged handler, which resets
		/// both lists and removes their items. That happens before any AddItem in this loop, so no
		/// loaded trigger is lost. The action list then takes Host or VM from whichever radio
		/// button is still enabled.
		/// </summary>
		private void AlarmExpressionHelper(AlarmExpressionArray array) 
		{
			foreach (AlarmExpression expression in array) 
			{
				//Must create proper AlarmMonitorFlags first 
				if(Convert.ToBoolean(mTriggerList.AlarmMonitorFlags == AlarmMonitorFlags.None)) 
				{
					mTriggerList.AlarmMonitorFlags = Helper.GetAlarmMonitorFlags(expression);

					if(Convert.ToBoolean(mTriggerList.AlarmMonitorFlags & AlarmMonitorFlags.Host)) 
					{
						mMonitorHostRadioButton.Checked = true;
						mMonitorVMRadioButton.Enabled = false;
					}
					else if(Convert.ToBoolean(mTriggerList.AlarmMonitorFlags & AlarmMonitorFlags.VM)) 
					{
						mMonitorVMRadioButton.Checked = true;
						mMonitorHostRadioButton.Enabled = false;
					} 

                    if (mMonitorHostRadioButton.Enabled)
                    {
                        mActionList.AlarmMonitorFlags = AlarmMonitorFlags.Host;
                    }
                    else if (mMonitorVMRadioButton.Enabled)
                    {
                        mActionList.AlarmMonitorFlags = AlarmMonitorFlags.VM;
                    }
				}
				mTriggerList.AddItem(expression, null);
			}
		}

		/// <summary>
		/// Read after the dialog closes with OK. For a new alarm it stays null unless OnOk got past
		/// validation.
		/// </summary>
		public AlarmSpec AlarmSpec 
		{
			get { return mAlarmSpec; }
		}

		/// <summary>
		/// Picks the monitor type for a new alarm from the inventory object's type, always
		/// including Metric. Example: opened on a ResourcePool gives Metric|VM and disables the
		/// host button. A HostSystem gives Metric|Host and disables the VM button. Any other type
		/// selects host but leaves both buttons enabled.
		/// </summary>
		private AlarmMonitorFlags EnableMonitorRadioButtons() 
		{
			AlarmMonitorFlags flags = AlarmMonitorFlags.Metric;
			Type T = mInventoryObject.GetType();
			if(T == typeof(VirtualMachine) ||
				T == typeof(ResourcePool) || 
				(T == typeof(Folder) && T == typeof(VirtualMachine))
				) 
			{
				mMonitorHostRadioButton.Enabled = false;
				mMonitorVMRadioButton.Select();
				flags |= AlarmMonitorFlags.VM;
			}
			else if(T == typeof(HostSystem)) 
			{
				mMonitorVMRadioButton.Enabled = false;
				mMonitorHostRadioButton.Select();
				flags |= AlarmMonitorFlags.Host;
			}
			else 
			{
				mMonitorHostRadioButton.Select();
				flags |= AlarmMonitorFlags.Host;
			}
			return flags;
		}

		/// <summary>
		/// Disables every editing control and puts both lists in read-only mode; Cancel and Help
		/// stay usable. The info icon and explanation label become visible to say why.
		/// </summary>
		private void SetReadOnly()
		{
			mReadOnly = true;

			mTxtName.Enabled = false;
			mTxtDescription.Enabled = false;

			mMonitorHostRadioButton.Enabled = false;
			mMonitorVMRadioButton.Enabled = false;

			mRadRed.Enabled = false;
			mRadGreen.Enabled = false;

			mChkBxEnableAlarm.Enabled = false;

			mButtonTriggerAdd.Enabled = false;
			mButtonTriggerRemove.Enabled = false;

			mButtonActionAdd.Enabled = false;
			mButtonActionRemove.Enabled = false;

			EnableCheckBoxes(false);

			mNumTol.Enabled = false;
			mNumFreq.Enabled = false;

			mTriggerList.SetReadOnly();
			mActionList.SetReadOnly();

			mAlarmDisabledIcon.Image = Resource.GetImage("icons/dialogBulletInfo");
			mAlarmDisabledIcon.Visible = true;
			mReadOnlyExplanation.Visible = true;
		}

		/// <summary>
		/// Mirrors the transition flags of the selected action into the four checkboxes.
		/// </summary>
		private void SelectCheckBoxes(TransitionAction ta)
		{
			mCheckY2G.Checked = ta.Y2G;
			mCheckR2Y.Checked = ta.R2Y;
			mCheckY2R.Checked = ta.Y2R;
			mCheckG2Y.Checked = ta.G2Y;
		}

		private void EnableCheckBoxes(bool enable) 
		{
			mCheckY2G.Enabled = enable;
			mCheckR2Y.Enabled = enable;
			mCheckY2R.Enabled = enable;
			mCheckG2Y.Enabled = enable;
		}

		private void SetCheckBoxesCheckState(bool check) 
		{
			mCheckY2G.Checked = check;
			mCheckR2Y.Checked = check;
			mCheckY2R.Checked = check;
			mCheckG2Y.Checked = check;
		}

		/// <summary>
		/// Builds a TransitionAction from the current checkbox states, the reverse of
		/// SelectCheckBoxes.
		/// </summary>
		public TransitionAction GetTransitionAction()
		{
			TransitionAction t = new TransitionAction();
			t.G2Y = mCheckG2Y.Checked;
			t.R2Y = mCheckR2Y.Checked;
			t.Y2G = mCheckY2G.Checked;
			t.Y2R = mCheckY2R.Checked;
			return t;
		}


		/// <summary>
		/// With neither radio button checked, nothing is added.
		/// </summary>
		private void OnTriggerAdd(object sender, System.EventArgs e)
		{
			// A new trigger is a CPU usage metric (the first trigger type), with its thresholds.
			if (mMonitorHostRadioButton.Checked)
			{
                mTriggerList.AddItem(
                    Helper.CreateDefaultAlarmExpression(VpxClient.Alarm.AlarmMonitorFlags.Host | VpxClient.Alarm.AlarmMonitorFlags.Metric | VpxClient.Alarm.AlarmMonitorFlags.CPU),
                    null);
			}
			else if (mMonitorVMRadioButton.Checked)
			{
                mTriggerList.AddItem(
                    Helper.CreateDefaultAlarmExpression(VpxClient.Alarm.AlarmMonitorFlags.VM | VpxClient.Alarm.AlarmMonitorFlags.Metric | VpxClient.Alarm.AlarmMonitorFlags.CPU),
                    null);
			}
		}

		private void OnTriggerRemove(object sender, System.EventArgs e)
		{
			mTriggerList.DoDelete();
		}

		/// <summary>
		/// The new action starts as the default email action with only yellow-to-red set. The Y2R
		/// box is checked to match, so the action shown agrees with the boxes and passes the
		/// transition check in ValidateSettings.
		/// </summary>
		private void OnActionAdd(object sender, System.EventArgs e)
		{
			SetCheckBoxesCheckState(false);
			mActionList.RemoveSelections();
			AlarmTriggeringAction action = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.Email);
			action.Yellow2red = true;
			mCheckY2R.Checked = true;
			mActionList.AddItem(action, null);
		}

		private void OnActionRemove(object sender, System.EventArgs e)
		{
			mActionList.DoDelete();

			// With no actions left there is nothing for the checkboxes to edit, so they are
			// cleared and disabled.
			if(mActionList.Items.Count == 0) 
			{
				SetCheckBoxesCheckState(false);
				EnableCheckBoxes(false);
			}
		}

		/// <summary>
		/// Verify that the data that the user entered is valid.
		/// </summary>
		private bool ValidateSettings() 
		{
			// Trimming in place makes a name of only spaces count as empty below.
			mTxtName.Text = mTxtName.Text.Trim();

            if (mTxtName.Text == "")
            {
                Dialogs.ShowError(Resource.GetString("Alarm.AlarmEdit.TypeAlarmName"), Resource.GetString("Common.Util.Error"));
                mTxtName.Select();
                return false;
            }
			
            if (mTriggerList.Items.Count == 0)
            {
                Dialogs.ShowError(Resource.GetString("Alarm.AlarmEdit.NoAlarmTrigger"), Resource.GetString("Common.Util.Error"));
                mTabControl.SelectedTab = mPageTriggers;
                mButtonTriggerAdd.Select();
                return false;
            }

			// Checks run in this order: name, at least one trigger, disk/network thresholds, then
			// each action. The first failure shows an error, switches to the relevant tab or
			// control and returns false.
			foreach(ListViewItem item in mTriggerList.Items) 
			{
				AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;

				//Check for the disk and network condition here, since do not have both warning and alert data
				//When having a disk or network trigger must set warning and/or alert value()s)
				if (Convert.ToBoolean(flags & AlarmMonitorFlags.Disk) || Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
				{
					// Disk and network triggers are checked here because they may lack threshold
					// text; subitem 2 is the warning value and subitem 3 the alert value.
					if (item.SubItems[2].Text == "")
	
					{
						Dialogs.ShowError(Resource.GetString("Alarm.AlarmEdit.MissingWarning"), Resource.GetString("Common.Util.Error"));
						mTabControl.SelectedTab = mPageTriggers;
						mTriggerList.SelectWarningAlertItem(item, true/*warning item*/);
						return false;
					}

					if (item.SubItems[3].Text == "")
					{
						Dialogs.ShowError(Resource.GetString("Alarm.AlarmEdit.MissingAlert"), Resource.GetString("Common.Util.Error"));
						mTabControl.SelectedTab = mPageTriggers;
						mTriggerList.SelectWarningAlertItem(item, false/*alert item*/);
						return false;
					}
				}
			}

			foreach(ListViewItem item in mActionList.Items) 
			{
				AlarmTriggeringAction action = (AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;
				AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;

				// The email check comes before the script check, so an action flagged as both gets
				// only the email check.
				if(Convert.ToBoolean(flags & AlarmMonitorFlags.Email)) 
				{
					string to = ((SendEmailAction)action.Action).ToList;
					if(to == null || to.Length == 0) 
					{
						Dialogs.ShowError( Resource.GetString("Alarm.AlarmEdit.ProvideEmailAddress"), Resource.GetString("Common.Util.Error"));
						mTabControl.SelectedTab = mPageActions;		
						return false;
					}					
				}
				else if(Convert.ToBoolean(flags & AlarmMonitorFlags.RunScript)) 
				{
					string script = ((RunScriptAction)action.Action).Script;
					if(script == null || script.Length == 0) 
					{
						Dialogs.ShowError( Resource.GetString("Alarm.AlarmEdit.ProvideScriptName"), Resource.GetString("Common.Util.Error"));
						mTabControl.SelectedTab = mPageActions;
						return false;
					}
				}
				
				// Every action needs at least one of the four transitions, or it would never fire.
				if (action.Green2yellow == false && action.Red2yellow == false && action.Yellow2green == false && action.Yellow2red == false) 
				{
					Dialogs.ShowError(
						Resource.GetString("Alarm.AlarmEdit.SelectAlarmTransition"), 
						Resource.GetString("Common.Util.Error"));
					mTabControl.SelectedTab = mPageActions;
					return false;
				}
			}
	
			return true;
		}

		/// <summary>
		/// The OK button already carries DialogResult.OK. Setting None on validation failure keeps
		/// the dialog open; in read-only mode the result becomes Cancel, so the caller ignores the
		/// spec.
		/// </summary>
		private void OnOk(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;

			if (mReadOnly)
			{
				// Treat OK as Cancel if the alarm is disabled.
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}

			if(false == ValidateSettings()) 
			{
				//Set it to defalt again, so we won't close
				DialogResult = DialogResult.None; 
				return;
			}
			
			// A new spec is created only after validation passes, so AlarmSpec stays null for a
			// cancelled new alarm.
			if (mAlarmSpec == null) 
			{
				//Create Alarm
				mAlarmSpec = AlarmSpec.NewInstance();
			}
			
			mAlarmSpec.Name = mTxtName.Text.Trim();
			mAlarmSpec.Description = mTxtDescription.Text.Trim();

			mAlarmSpec.Enabled = mChkBxEnableAlarm.Checked;

			// Red stores an OrAlarmExpression and green an AndAlarmExpression, the same mapping
			// the constructor reads.
			if (mRadRed.Checked) 
			{
				mAlarmSpec.Expression = new OrAlarmExpression();
				OrAlarmExpression or = (OrAlarmExpression)mAlarmSpec.Expression;
				or.Expression = new AlarmExpressionArray();
				AlarmExpressionSetter(or.Expression);
			}
			else 
			{
				mAlarmSpec.Expression = new AndAlarmExpression();
				AndAlarmExpression and = (AndAlarmExpression)mAlarmSpec.Expression;
				and.Expression = new AlarmExpressionArray();
				AlarmExpressionSetter(and.Expression);
			}

			// Setting is created on demand. The (int) cast truncates before multiplying: a
			// tolerance of 7 stores 700.
			if (mNumFreq.Value >= 0) 
			{
				if (mAlarmSpec.Setting == null) 
				{
					mAlarmSpec.Setting = new AlarmSetting();
				}
				mAlarmSpec.Setting.ReportingFrequency = (int)mNumFreq.Value;
			}

			if (mNumTol.Value >= 0)
			{
				if (mAlarmSpec.Setting == null) 
				{
					mAlarmSpec.Setting = new AlarmSetting();
				}
				mAlarmSpec.Setting.ToleranceRange = (int)mNumTol.Value * 100;
			}

			// Clamps any negative reporting frequency or tolerance to zero before the spec leaves
			// the dialog.
			if (mAlarmSpec != null) 
			{
				if (0 > mAlarmSpec.Setting.ReportingFrequency) 
				{
					mAlarmSpec.Setting.ReportingFrequency = 0;
				}
				if (0 > mAlarmSpec.Setting.ToleranceRange)
				{
					mAlarmSpec.Setting.ToleranceRange = 0;
				}
			}

			// Actions are wrapped in one GroupAlarmAction in list order; an empty list stores
			// null, which the constructor treats as no actions.
			if (mActionList.Items.Count > 0) 
			{
				mAlarmSpec.Action = new GroupAlarmAction();
				GroupAlarmAction groupAlarmAction = (GroupAlarmAction) mAlarmSpec.Action;

				groupAlarmAction.Action = new AlarmActionArray();
				foreach (ListViewItem item in mActionList.Items) 
				{
					AlarmAction action = (AlarmAction) ((MonitorItemInfo)item.Tag).Tag;
					groupAlarmAction.Action.Append(action);
				}
			} 
			else 
			{
				mAlarmSpec.Action = null;
			}

			this.Close();
		}

		/// <summary>
		/// Appends each trigger's expression in list order to the array it is given.
		/// </summary>
		private void AlarmExpressionSetter(AlarmExpressionArray expression) 
		{
			AlarmExpression exp;
			foreach (ListViewItem item in mTriggerList.Items) 
			{
				exp = (AlarmExpression)((MonitorItemInfo)item.Tag).Tag;
				expression.Append(exp);
			}
		}

        /// <summary>
        /// Switching the monitor type resets both lists' flags and removes all their items, so any
        /// triggers and actions already entered are discarded.
        /// </summary>
        private void OnMonitorHostChanged(object sender, System.EventArgs e)
        {
            AlarmMonitorFlags flags = AlarmMonitorFlags.None;

            Helper.ModifyAlarmMonitorFlags(AlarmMonitorFlags.VM, AlarmMonitorFlags.Host, ref flags);
            mTriggerList.AlarmMonitorFlags = flags;
            mTriggerList.RemoveItems(false);

            mActionList.AlarmMonitorFlags = flags;
            mActionList.RemoveItems(false);
        }

        /// <summary>
        /// Counterpart of OnMonitorHostChanged with the VM and host roles swapped.
        /// </summary>
        private void OnMonitorVMChanged(object sender, System.EventArgs e)
        {
            AlarmMonitorFlags flags = AlarmMonitorFlags.None;

            Helper.ModifyAlarmMonitorFlags(AlarmMonitorFlags.Host, AlarmMonitorFlags.VM, ref flags);
            mTriggerList.AlarmMonitorFlags = flags;
            mTriggerList.RemoveItems(false);

            mActionList.AlarmMonitorFlags = flags;
            mActionList.RemoveItems(false);
        }

		/// <summary>
		/// The remove button follows the selection, except in read-only mode where it must stay
		/// disabled.
		/// </summary>
		private void OnTriggerListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mReadOnly)
			{
				mButtonTriggerRemove.Enabled = mTriggerList.SelectedItems.Count > 0;
			}
		}

		/// <summary>
		/// Shows the selected action's transitions; the checkboxes and remove button are enabled
		/// once an action is selected and are not disabled again here.
		/// </summary>
		private void OnActionListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mReadOnly) 
			{
				SelectCheckBoxes(mActionList.GetTransitionAction());

                if (mActionList.SelectedItems.Count > 0)
                {
                    EnableCheckBoxes(true);
                    mButtonActionRemove.Enabled = true;
                }
            }
        }

		/// <summary>
		/// Click handlers only fire for user clicks, so setting Checked from code in
		/// SelectCheckBoxes does not write back into the action list.
		/// </summary>
		private void OnY2GClick(object sender, System.EventArgs e)
		{
			mActionList.SetY2GTransition(mCheckY2G.Checked);
		}

		private void OnR2YClick(object sender, System.EventArgs e)
		{
			mActionList.SetR2YTransition(mCheckR2Y.Checked);
		}

		private void OnY2RClick(object sender, System.EventArgs e)
		{
			mActionList.SetY2RTransition(mCheckY2R.Checked);
		}

		private void OnG2YClick(object sender, System.EventArgs e)
		{
			mActionList.SetG2YTransition(mCheckG2Y.Checked);
		}

		/// <summary>
		/// A list on an unselected tab page reports Visible as false, so this returns the list on
		/// the current tab, or null on the other tabs.
		/// </summary>
		protected EvteTo.CustomControls.ListViewEx GetActiveList() 
		{
			if(mTriggerList.Visible) 
			{
				return mTriggerList;
			}

			if(mActionList.Visible) 
			{
				return mActionList;
			}

			return null;
		}

		/// <summary>
		/// The visible list gets the key first. Returning false when it handles the key skips base
		/// processing, so keys the list uses, such as Enter or Escape during inline editing, do not
		/// trigger OK or Cancel.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			EvteTo.CustomControls.ListViewEx list = GetActiveList();
			if(list != null && list.DoProcessKey(keyData)) 
			{
				return false;
			}
			
			return base.ProcessDialogKey (keyData);
		}

		/// <summary>
		/// Text that does not parse as an integer is replaced by the control's current Value; a
		/// tolerance above 100 shows an error and keeps focus in the box.
		/// </summary>
		private void mNumTol_Leave(object sender, System.EventArgs e)
		{
			try
			{
				System.Convert.ToInt32(this.mNumTol.Text);
			}
			catch
			{
					this.mNumTol.Text = this.mNumTol.Value.ToString();
			}
			if(this.mNumTol.Value > 100)
			{
				Dialogs.ShowError(Resource.GetString("AlarmEdit.Tolerance"));
				this.mNumTol.Focus();
			}
		}

		/// <summary>
		/// Any frequency above Int32.MaxValue is reset to 0, since OnOk casts it to int.
		/// </summary>
		private void mNumFreq_Leave(object sender, System.EventArgs e)
		{
			try
			{
				System.Convert.ToInt32(this.mNumFreq.Text);
			}
			catch
			{
				this.mNumFreq.Text = this.mNumFreq.Value.ToString();
			}
			if(this.mNumFreq.Value > System.Int32.MaxValue)
			{
				Dialogs.ShowError(Resource.GetString("AlarmEdit.Frequency"));
				this.mNumFreq.Value = 0;
				this.mNumFreq.Focus();
			}
		}

		/// <summary>
		/// Each tab maps to its own help topic id; the general tab is the remaining case, which the
		/// assert checks.
		/// </summary>
		private void mHelpButton_Click(object sender, System.EventArgs e)
		{
			int helptopic = 0;
			if (mTabControl.SelectedTab == mPageActions)
			{
				helptopic = 1155;
			}
			else if (mTabControl.SelectedTab == mPageTriggers)
			{
				helptopic = 1153;
			}
			else if (mTabControl.SelectedTab == mPageReporting)
			{
				helptopic = 1154;
			}
			else 
			{
				VpxDebug.Assert(mTabControl.SelectedTab == mPageGeneral);
				helptopic = 1152;
			}
			VpxClient.Common.Util.Help.OpenHelp(helptopic, this);
		}

	}
}
