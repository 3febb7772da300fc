/*
 * A dialog that edits one statistics sampling interval in place. The constructor stores the
 * interval and PopulateUi lays out the rows by the interval's key: future-period intervals get
 * editable duration and keep-for combos, past-year intervals get only the keep-for combo, and
 * past-week and past-month intervals show fixed resource text. Each SelectedIndexChanged handler
 * converts the picked minutes, days or years to seconds and writes them straight into the
 * interval, and the level handler writes the statistics level. The form keeps no copy of the
 * earlier values, and the read-only properties report the current choices as display text.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig
{
	/// <summary>
	/// Summary description for FormCollectionInterval.
	/// </summary>
	public class FormCollectionInterval : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mButtonOK;
		private System.Windows.Forms.Button mButtonCancel;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label staticLabelIntervalName;
		private System.Windows.Forms.ComboBox mComboBoxIntervalDuration;
		private System.Windows.Forms.Label staticLabelCollectionSize;
		private System.Windows.Forms.Label staticLabelFrequency;
		private System.Windows.Forms.ComboBox mComboBoxStatisticsLevel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button mHelpButton;

		private VpxClient.Common.ControlBinding.NumericalField mFrequency =
			new VpxClient.Common.ControlBinding.NumericalField(1);

		private VpxClient.Common.ControlBinding.NumericalField mCollectionSize =
			new VpxClient.Common.ControlBinding.NumericalField(1);

		private ControlBinder mControlBinder = new ControlBinder();
		private System.Windows.Forms.Label mLabelDescription;
		private System.Windows.Forms.Label mLabelIntervalDuration;
		private System.Windows.Forms.Label mLabelKeepFor;
		private System.Windows.Forms.Label mLabelIntervalDurationUnits;
		private System.Windows.Forms.Label mLabelKeepForUnits;
		private System.Windows.Forms.ComboBox mComboKeepForTime;

		// days in a year
		private int DAYS_IN_YEAR = 365;

		// number of seconds in a day
		private int SECONDS_IN_DAY = 86400;

		// the historical interval this page is modifying
		private IStatisticsSampling mHistoricalInterval;


		/// <summary>
		/// Returns the same object passed to the constructor, which already holds any values
		/// written by the selection handlers.
		/// </summary>
		public IStatisticsSampling HistoricalInterval
		{
		   get {return mHistoricalInterval;}
		}

		/// <summary>
		/// Only future-period intervals have a duration combo; for every other key the fixed label
		/// text set in PopulateUi is returned.
		/// </summary>
		public String IntervalDuration
		{
		   get{
			   if( VCStatIntervalTypes.FUTURE_PERIOD == mHistoricalInterval.Key.Value)
			   {
				   return mComboBoxIntervalDuration.SelectedItem.ToString()
					   + " " + mLabelIntervalDurationUnits.Text;
			   } else {
				   return mLabelIntervalDuration.Text;
			   }
		   }
		}

		/// <summary>
		/// Future-period and past-year intervals are the two keys whose keep-for value comes from
		/// the combo, with its units label appended.
		/// </summary>
		public String KeepForTime
		{
		   get
		   {
			   if (mHistoricalInterval.Key.Value == VCStatIntervalTypes.FUTURE_PERIOD ||
				   mHistoricalInterval.Key.Value == VCStatIntervalTypes.PAST_YEAR)
			   {
				   return mComboKeepForTime.SelectedItem.ToString()
					   + " " + mLabelKeepForUnits.Text;
			   } 
			   else
			   {
				   return mLabelKeepFor.Text;
			   }
		   }
		}

		/// <summary>
		/// Returns the numeric level, not the description shown in mLabelDescription.
		/// </summary>
		public String StatisticsLevel
		{
		   get{ return mHistoricalInterval.StatisticsLevel.Value.ToString(); }
		}

		// Display all available keep for times
		private static Object[] sKeepForTimes = new Object[] {
			1, 2, 3, 4, 5
		};

		/// <summary>
		/// Choices are in minutes; a stored duration not in this list is added to the combo when shown.
		/// </summary>
		private static Object[] sIntervalDurations = new Object[] {
			1, 2, 3, 5
		};


		/// <summary>
		/// Create the dialog, passing in the object (sampling interval) to edit.
		/// </summary>
		/// <param name="histInt">the statistics sampling interval to edit</param>
		public FormCollectionInterval(IStatisticsSampling histInt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be assigned before PopulateUi, because setting SelectedItem and SelectedIndex
			// there raises the SelectedIndexChanged handlers, and they dereference
			// mHistoricalInterval.
			mHistoricalInterval = histInt;
			PopulateUi();
			DialogsDisplayParams.SetDialogDisplayParams(this);
		}

		/// <summary>
		/// Expects the level to be between 1 and 4, since it becomes a zero-based index into a
		/// four-item combo; any other value makes the SelectedIndex assignment throw.
		/// </summary>
		private void PopulateUi()
		{
			// The fixed choices go in first, so the stored value can be matched against them, or
			// appended when it is missing, before it is selected.
			mComboKeepForTime.Items.AddRange(sKeepForTimes);
			mComboBoxIntervalDuration.Items.AddRange(sIntervalDurations);

			// duration in minutes
			int intervalDuration = mHistoricalInterval.SamplingInterval.Value / 60;

			// duration in days
			int keepForDuration = mHistoricalInterval.SamplesLength.Value / SECONDS_IN_DAY;

			// The key alone decides which controls are visible and what the units labels say.
			int intervalKey = mHistoricalInterval.Key.Value;

			switch (intervalKey)
			{
				// Example: a SamplingInterval of 300 seconds shows as 5 minutes, and a
				// SamplesLength of 259200 seconds shows as 3 days.
				case VCStatIntervalTypes.FUTURE_PERIOD:
				   mComboBoxIntervalDuration.Visible = mComboKeepForTime.Visible = true;
				   mLabelIntervalDuration.Visible = mLabelKeepFor.Visible = false;
				   mLabelIntervalDurationUnits.Visible = mLabelKeepForUnits.Visible = true;

				   // set interval duration time
				   if (!mComboBoxIntervalDuration.Items.Contains(intervalDuration))
				   {
					   // A stored value outside the list, such as 10 minutes, is appended so it
					   // can be selected; the boxed ints compare by value. Integer division drops
					   // remainders, so 330 seconds shows as 5, and the handler raised by the
					   // selection then stores 300.
					   mComboBoxIntervalDuration.Items.Add(intervalDuration);
				   }
				   mComboBoxIntervalDuration.SelectedItem = intervalDuration;
				   // set the units = minutes
				   mLabelIntervalDurationUnits.Text = Resource.GetString("StatIntervals.TimeUnits.Minutes");

				   // set the "keep for time"
				   if (!mComboKeepForTime.Items.Contains(keepForDuration))
				   {
					   // As above, a keep-for value outside 1 to 5 days is appended; the selection
					   // below raises mComboKeepForTime_SelectedIndexChanged, which writes the
					   // value back as days times 86400.
					   mComboKeepForTime.Items.Add(keepForDuration);
				   }
				   mComboKeepForTime.SelectedItem = keepForDuration;
				   // set the units = days
				   mLabelKeepForUnits.Text = Resource.GetString("StatIntervals.TimeUnits.Days");
				   break;
				// Past-week and past-month rows are display-only: the combos are hidden and their
				// handlers ignore these keys, so nothing in the interval changes.
				case VCStatIntervalTypes.PAST_WEEK:
				   mComboBoxIntervalDuration.Visible = mComboKeepForTime.Visible = false;
				   mLabelIntervalDuration.Visible = mLabelKeepFor.Visible = true;
				   mLabelIntervalDurationUnits.Visible = mLabelKeepForUnits.Visible = false;

				   // label the row
				   mLabelIntervalDuration.Text = Resource.GetString("StatIntervals.PastWeekIntervalDuration");
				   mLabelKeepFor.Text = Resource.GetString("StatIntervals.PastWeekIntervalLength");
				   break;
				case VCStatIntervalTypes.PAST_MONTH:
				   mComboBoxIntervalDuration.Visible = mComboKeepForTime.Visible = false;
				   mLabelIntervalDuration.Visible = mLabelKeepFor.Visible = true;
				   mLabelIntervalDurationUnits.Visible = mLabelKeepForUnits.Visible = false;

				   // label the row
				   mLabelIntervalDuration.Text = Resource.GetString("StatIntervals.PastMonthIntervalDuration");
				   mLabelKeepFor.Text = Resource.GetString("StatIntervals.PastMonthIntervalLength");
				   break;
				// Past-year intervals show a fixed duration label but an editable keep-for combo
				// counted in years.
				case VCStatIntervalTypes.PAST_YEAR:
				   mComboBoxIntervalDuration.Visible = false;
				   mComboKeepForTime.Visible = true;
				   mLabelIntervalDuration.Visible = true;
				   mLabelKeepFor.Visible = false;
				   mLabelIntervalDurationUnits.Visible = false;
				   mLabelKeepForUnits.Visible = true;

				   // label the row
				   mLabelIntervalDuration.Text = Resource.GetString("StatIntervals.PastYearIntervalDuration");

				   // Convert keepfor duration to years
				   int years  = keepForDuration/DAYS_IN_YEAR;

				   // set the "keep for time" to years
				   if (!mComboKeepForTime.Items.Contains(years))
				   {
					   // Example: 63072000 seconds is 730 days and so 2 years; 400 days truncates
					   // to 1 year.
					   mComboKeepForTime.Items.Add(years);
				   }
				   mComboKeepForTime.SelectedItem = years;

				   // set the units = years
				   mLabelKeepForUnits.Text = Resource.GetString("StatIntervals.TimeUnits.Years");
				   break;
			 }

			// Note: selected index is always one less than chart level
			// (e.x. if chart level is 3 then selected item is 2)
			mComboBoxStatisticsLevel.SelectedIndex = mHistoricalInterval.StatisticsLevel.Value - 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing is true only on an explicit Dispose call; the designer container is
			// released only then, while the base class runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCollectionInterval));
		   this.mButtonOK = new System.Windows.Forms.Button();
		   this.mButtonCancel = new System.Windows.Forms.Button();
		   this.staticLabelIntervalName = new System.Windows.Forms.Label();
		   this.mComboBoxIntervalDuration = new System.Windows.Forms.ComboBox();
		   this.staticLabelCollectionSize = new System.Windows.Forms.Label();
		   this.staticLabelFrequency = new System.Windows.Forms.Label();
		   this.mComboBoxStatisticsLevel = new System.Windows.Forms.ComboBox();
		   this.label1 = new System.Windows.Forms.Label();
		   this.mHelpButton = new System.Windows.Forms.Button();
		   this.mLabelDescription = new System.Windows.Forms.Label();
		   this.mLabelIntervalDuration = new System.Windows.Forms.Label();
		   this.mLabelKeepFor = new System.Windows.Forms.Label();
		   this.mLabelIntervalDurationUnits = new System.Windows.Forms.Label();
		   this.mLabelKeepForUnits = new System.Windows.Forms.Label();
		   this.mComboKeepForTime = new System.Windows.Forms.ComboBox();
		   this.SuspendLayout();
		   // 
		   // mButtonOK
		   // 
		   resources.ApplyResources(this.mButtonOK, "mButtonOK");
		   this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		   this.mButtonOK.Name = "mButtonOK";
		   this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
		   // 
		   // mButtonCancel
		   // 
		   resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
		   this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		   this.mButtonCancel.Name = "mButtonCancel";
		   // 
		   // staticLabelIntervalName
		   // 
		   resources.ApplyResources(this.staticLabelIntervalName, "staticLabelIntervalName");
		   this.staticLabelIntervalName.Name = "staticLabelIntervalName";
		   // 
		   // mComboBoxIntervalDuration
		   // 
		   this.mComboBoxIntervalDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		   resources.ApplyResources(this.mComboBoxIntervalDuration, "mComboBoxIntervalDuration");
		   this.mComboBoxIntervalDuration.Name = "mComboBoxIntervalDuration";
		   this.mComboBoxIntervalDuration.SelectedIndexChanged += new System.EventHandler(this.mComboBoxIntervalDuration_SelectedIndexChanged);
		   // 
		   // staticLabelCollectionSize
		   // 
		   resources.ApplyResources(this.staticLabelCollectionSize, "staticLabelCollectionSize");
		   this.staticLabelCollectionSize.Name = "staticLabelCollectionSize";
		   // 
		   // staticLabelFrequency
		   // 
		   resources.ApplyResources(this.staticLabelFrequency, "staticLabelFrequency");
		   this.staticLabelFrequency.Name = "staticLabelFrequency";
		   // 
		   // mComboBoxStatisticsLevel
		   // 
		   this.mComboBoxStatisticsLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		   resources.ApplyResources(this.mComboBoxStatisticsLevel, "mComboBoxStatisticsLevel");
		   this.mComboBoxStatisticsLevel.Items.AddRange(new object[] {
																		 resources.GetString("mComboBoxStatisticsLevel.Items"),
																		 resources.GetString("mComboBoxStatisticsLevel.Items1"),
																		 resources.GetString("mComboBoxStatisticsLevel.Items2"),
																		 resources.GetString("mComboBoxStatisticsLevel.Items3")});
		   this.mComboBoxStatisticsLevel.Name = "mComboBoxStatisticsLevel";
		   this.mComboBoxStatisticsLevel.SelectedIndexChanged += new System.EventHandler(this.mComboBoxStatisticsLevel_SelectedIndexChanged);
		   // 
		   // label1
		   // 
		   resources.ApplyResources(this.label1, "label1");
		   this.label1.Name = "label1";
		   // 
		   // mHelpButton
		   // 
		   resources.ApplyResources(this.mHelpButton, "mHelpButton");
		   this.mHelpButton.Name = "mHelpButton";
		   this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
		   // 
		   // mLabelDescription
		   // 
		   resources.ApplyResources(this.mLabelDescription, "mLabelDescription");
		   this.mLabelDescription.Name = "mLabelDescription";
		   // 
		   // mLabelIntervalDuration
		   // 
		   resources.ApplyResources(this.mLabelIntervalDuration, "mLabelIntervalDuration");
		   this.mLabelIntervalDuration.Name = "mLabelIntervalDuration";
		   // 
		   // mLabelKeepFor
		   // 
		   resources.ApplyResources(this.mLabelKeepFor, "mLabelKeepFor");
		   this.mLabelKeepFor.Name = "mLabelKeepFor";
		   // 
		   // mLabelIntervalDurationUnits
		   // 
		   resources.ApplyResources(this.mLabelIntervalDurationUnits, "mLabelIntervalDurationUnits");
		   this.mLabelIntervalDurationUnits.Name = "mLabelIntervalDurationUnits";
		   // 
		   // mLabelKeepForUnits
		   // 
		   resources.ApplyResources(this.mLabelKeepForUnits, "mLabelKeepForUnits");
		   this.mLabelKeepForUnits.Name = "mLabelKeepForUnits";
		   // 
		   // mComboKeepForTime
		   // 
		   this.mComboKeepForTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		   resources.ApplyResources(this.mComboKeepForTime, "mComboKeepForTime");
		   this.mComboKeepForTime.Name = "mComboKeepForTime";
		   this.mComboKeepForTime.SelectedIndexChanged += new System.EventHandler(this.mComboKeepForTime_SelectedIndexChanged);
		   // 
		   // FormCollectionInterval
		   // 
		   this.AcceptButton = this.mButtonOK;
		   resources.ApplyResources(this, "$this");
		   this.CancelButton = this.mButtonCancel;
		   this.Controls.Add(this.mComboKeepForTime);
		   this.Controls.Add(this.mLabelKeepForUnits);
		   this.Controls.Add(this.mLabelIntervalDurationUnits);
		   this.Controls.Add(this.mLabelKeepFor);
		   this.Controls.Add(this.mLabelIntervalDuration);
		   this.Controls.Add(this.mLabelDescription);
		   this.Controls.Add(this.mHelpButton);
		   this.Controls.Add(this.label1);
		   this.Controls.Add(this.mComboBoxStatisticsLevel);
		   this.Controls.Add(this.staticLabelIntervalName);
		   this.Controls.Add(this.mComboBoxIntervalDuration);
		   this.Controls.Add(this.staticLabelCollectionSize);
		   this.Controls.Add(this.staticLabelFrequency);
		   this.Controls.Add(this.mButtonCancel);
		   this.Controls.Add(this.mButtonOK);
		   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		   this.MaximizeBox = false;
		   this.MinimizeBox = false;
		   this.Name = "FormCollectionInterval";
		   this.ResumeLayout(false);
		   this.PerformLayout();

		}
		#endregion

		private void mButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool intervalDurationEnabled = mComboBoxIntervalDuration.Enabled;
				bool keepForTimeEnabled = mComboKeepForTime.Enabled;
			}
			catch (Exception ex)
			{
			   // Clearing DialogResult cancels the close that the OK button's DialogResult would
			   // otherwise cause, so the dialog stays open after the error is shown.
			   Dialogs.ShowException(ex, this.Text);
			   DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Raised both by user changes and by the SelectedIndex assignment in PopulateUi; either
		/// way it refreshes the description and writes the level into the interval at once.
		/// </summary>
		private void mComboBoxStatisticsLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedIndex = mComboBoxStatisticsLevel.SelectedIndex;

			// Note: Selected index is one offset from chart level ( i.e. level 1 = index 0)
			// so incrementing index by 1 for chart level is more proper.
			int statisticsLevel = selectedIndex + 1;

			string levelDescription = GetFilterLevelDescription(statisticsLevel);
			mLabelDescription.Text =  levelDescription;

			// Note: Selected index is one offset from chart level ( i.e. level 1 = index 0)
			// incrementing index by 1 for chart level is more proper.
			mHistoricalInterval.StatisticsLevel.Value = statisticsLevel;
	}

		/// <summary>
		/// Levels 1 to 4 each have their own description; any other value falls back to the generic
		/// level description.
		/// </summary>
		private string GetFilterLevelDescription(int level)
		{
			switch(level)
			{
				case 1:
				   return Resource.GetString("VCConfig.VCStatisticsPage.AverageUsageCPU");
				case 2:
				   return Resource.GetString("VCConfig.VCStatisticsPage.MetricsCpuMemory");
				case 3:
				   return Resource.GetString("VCConfig.VCStatisticsPage.CounterGroups");
				case 4:
				   return Resource.GetString("VCConfig.VCStatisticsPage.VCMetrics");
			}
			return Resource.GetString("VCConfig.VCStatisticsPage.LevelDescription");
		}

		/// <summary>
		/// Example: 3 days stores 3 * 86400 = 259200 seconds for a future period; 2 years on a
		/// past-year interval stores 2 * 365 * 86400 = 63072000 seconds. Other keys leave
		/// SamplesLength unchanged.
		/// </summary>
		private void mComboKeepForTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mHistoricalInterval.Key.Value == VCStatIntervalTypes.FUTURE_PERIOD)
			{
				mHistoricalInterval.SamplesLength.Value = (int)mComboKeepForTime.SelectedItem * SECONDS_IN_DAY;
			}
			else if (mHistoricalInterval.Key.Value == VCStatIntervalTypes.PAST_YEAR)
			{
				mHistoricalInterval.SamplesLength.Value =
					(int)mComboKeepForTime.SelectedItem * DAYS_IN_YEAR * SECONDS_IN_DAY;
			}
		}

		private void mComboBoxIntervalDuration_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mHistoricalInterval.Key.Value == VCStatIntervalTypes.FUTURE_PERIOD)
			{
				// Example: picking 5 minutes stores 300 seconds; this is the only key whose
				// sampling interval the dialog changes.
				mHistoricalInterval.SamplingInterval.Value = (int)mComboBoxIntervalDuration.SelectedItem * 60;
			}
		}

		private void mHelpButton_Click(object sender, System.EventArgs e)
		{
		   VpxClient.Common.Util.Help.OpenHelp(1222, this);
		}
	}
}
