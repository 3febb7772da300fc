/*
 * A wizard page that shows the day, week, month and year statistics intervals of an attached
 * settings object as four checkbox rows, lets the user enable, disable or edit them, and estimates
 * database rows and size for a typed number of hosts and VMs. AttachSettings has to run before the
 * page loads, because OnLoad fills the rows from mSettings and the estimate and validation read
 * mSettings.Samplings directly. Each row's Tag holds its sampling object; the check and edit
 * handlers change it and push it back through UpdateInterval, then recompute the estimate labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;

using VpxClient.Common.Localization;

namespace VpxClient.VCConfig
{
   /// <summary>
   /// Represents a page that configures the setting for a VirtualCenter.
   /// </summary>
   internal class VCStatisticsPage
      : VCBasePage
   {
      #region Variables
      /// <summary>
      /// Statistics settings object.
      /// </summary>
      private IStatisticsSettings mSettings;

      /// <summary>
      /// Time constants used to convert interval lengths.
      /// </summary>
      int DAYS_IN_YEAR = 365;
      /// <summary>
      /// 86400 seconds; PopulateListView divides sample lengths by this and by SECONDS_IN_DAY *
      /// DAYS_IN_YEAR, so 31536000 seconds shows as 1 year.
      /// </summary>
      int SECONDS_IN_DAY = (60 * 60 * 24);
      #endregion

      #region UI elements

      /// <summary>
      /// Our controls
      /// </summary>
      private System.Windows.Forms.GroupBox staticGroupBoxIntervals;
      private System.Windows.Forms.ColumnHeader mColumnHeaderName;
      private System.Windows.Forms.ColumnHeader mColumnHeaderMins;
      private System.Windows.Forms.ColumnHeader mColumnHeaderTotal;
      private System.Windows.Forms.Button mButtonEdit;
      private System.Windows.Forms.ListView mListViewSamplings;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label staticLabelNumRows;
      private System.Windows.Forms.Label staticLabelSpaceRequired;
      private System.Windows.Forms.Label staticLabelFootnote;
      private System.Windows.Forms.Label mLabelRows;
      private System.Windows.Forms.Label mLabelSpace;
      private EvteTo.CustomControls.NumericTextBox mNumTextBoxHosts;
      private EvteTo.CustomControls.NumericTextBox mNumTextBoxVms;

      /// <summary>
      /// Designer components container.
      /// </summary>
      private System.ComponentModel.IContainer components;
      #endregion
      #region Constructors
      /// <summary>
      /// Initializes a new instance of the VCStatisticsPage class.
      /// </summary>
      public VCStatisticsPage()
      {
         // Creates the four resource-defined rows that PopulateListView later fills by index, so
         // the rows must stay in day, week, month, year order.
         InitializeComponent();
         LoadStrings();
         mPageContextID = PageContext.Statistics;
      }


      #endregion

      #region Public methods
      /// <summary>
      /// Loads the custom strings into the extra controls.
      /// </summary>
      private void LoadStrings()
      {
         mTitle = Resource.GetString("VCWz.StatisticsPage.Title");
         mSubtitle = Resource.GetString("VCWz.StatisticsPage.SubTitle");
         mTocEntry = Resource.GetString("VCWz.StatisticsPage.TocEntry");
         mSummaryOption = String.Empty;
      }

      /// <summary>
      /// Attaches the settings object to edit/configure.
      /// </summary>
      /// <param name="settings">The statistics settings object.</param>
      public void AttachSettings( IStatisticsSettings settings )
      {
         // Only a debug assertion; a null value is still stored, and PopulateListView then leaves
         // the designer rows as they are.
         VpxDebug.Assert(null != settings);
         mSettings = settings;
      }
      #endregion

      #region Protected methods

      /// <summary>
      /// Override the OnLoad handler of the Control class to populate the listview
      /// </summary>
      /// <param name="e">EventArgs structure that contains the event data</param>
      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad(e);
         // The ItemCheck handler is attached only after the rows are filled, so setting Checked
         // while populating does not run the enable/disable cascade or call UpdateInterval.
         PopulateListView();
         mListViewSamplings.ItemCheck += new ItemCheckEventHandler(mListViewSamplings_ItemCheck);
         // Computes the first size estimate from the loaded samplings and the default counts of 50
         // hosts and 2000 VMs.
         UpdateDatabaseSizeLabels();
      }

      /// <summary>
      /// Converts a ammount of seconds to a string time span representation.
      /// </summary>
      /// <param name="seconds">The amount of seconds to convert to string.</param>
      /// <returns>A string representing the time in the following format: "days.hh:mm:ss"</returns>
      private string SecondsToString( int seconds )
      {
         // TimeSpan.ToString gives "d.hh:mm:ss" when there are whole days, for example 90061
         // seconds becomes "1.01:01:01".
         TimeSpan timeSpan = new TimeSpan(0, 0, seconds);
         return timeSpan.ToString();
      }
      /// <summary>
      /// Initializes the Listview from the dictionary.
      /// </summary>
      private void PopulateListView()
      {
         // Redrawing is suspended while rows are rewritten; EndUpdate sits in the finally so the
         // list repaints even after an error.
         mListViewSamplings.BeginUpdate();
         try
         {
            try
            {
               if (mSettings != null && mSettings.Samplings != null)
               {
                  foreach (object obj in mSettings.Samplings)
                  {
                     IStatisticsSampling item = obj as IStatisticsSampling;
                     VpxDebug.Assert(null != item);
                     if (item != null)
                     {
                        ListViewItem lvItem = new ListViewItem();
                        // The interval key picks the fixed row. For the day row, a 300 second
                        // interval shows as 5 minutes and an 86400 second length as 1 day, both by
                        // integer division; week and month use fixed resource text.
                        switch (item.Key.Value)
                        {
                           case StatisticsIntervals.IntervalUnit.DAY:
                              lvItem = mListViewSamplings.Items[0];
                              lvItem.SubItems[0].Text = String.Format(Resource.GetString("StatIntervals.TimeUnits.ArgMinutes"), item.SamplingInterval.Value / 60);
                              lvItem.SubItems[1].Text = String.Format(Resource.GetString("StatIntervals.TimeUnits.ArgDays"), item.SamplesLength.Value / this.SECONDS_IN_DAY);
                              break;
                           case StatisticsIntervals.IntervalUnit.WEEK:
                              lvItem = mListViewSamplings.Items[1];
                              lvItem.SubItems[0].Text = Resource.GetString("StatIntervals.PastWeekIntervalDuration");
                              lvItem.SubItems[1].Text = Resource.GetString("StatIntervals.PastWeekIntervalLength");
                              break;
                           case StatisticsIntervals.IntervalUnit.MONTH:
                              lvItem = mListViewSamplings.Items[2];
                              lvItem.SubItems[0].Text = Resource.GetString("StatIntervals.PastMonthIntervalDuration");
                              lvItem.SubItems[1].Text = Resource.GetString("StatIntervals.PastMonthIntervalLength");
                              break;
                           case StatisticsIntervals.IntervalUnit.YEAR:
                              lvItem = mListViewSamplings.Items[3];
                              lvItem.SubItems[0].Text = Resource.GetString("StatIntervals.PastYearIntervalDuration");
                              lvItem.SubItems[1].Text = String.Format(Resource.GetString("StatIntervals.TimeUnits.ArgYears"), item.SamplesLength.Value / (this.SECONDS_IN_DAY * this.DAYS_IN_YEAR));
                              break;
                           default:
                              // For an unknown key an error dialog is shown and lvItem stays the
                              // new item that was never added to the list.
                              VpxClientCommon.Util.Dialogs.ShowError(String.Format(Resource.GetString("StatIntervals.InvalidIntervalErrorText"), item.Key.Value), Resource.GetString("StatIntervals.InvalidIntervalErrorCaption"));
                              break;
                        }
                        // Tag keeps the sampling object so the check and edit handlers can reach
                        // it from the row.
                        lvItem.SubItems[2].Text = item.StatisticsLevel.Value.ToString();
                        lvItem.Checked = item.SamplingEnabled.State;
                        lvItem.Tag = item;
                     }
                  }
               }
            }
            catch (Exception exception)
            {
               // Any failure is reported in a dialog instead of breaking the load; rows filled
               // before the failure keep their new values.
               VpxClientCommon.Util.Dialogs.ShowException(exception);
            }
         }
         finally
         {
            mListViewSamplings.EndUpdate();
         }
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">
      /// true if managed resources should be disposed; otherwise, false.
      /// </param>
      protected override void Dispose(bool disposing)
      {
         // Designer components are released only on an explicit Dispose, not from a finalizer.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Designer generated code
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCStatisticsPage));
         this.staticGroupBoxIntervals = new System.Windows.Forms.GroupBox();
         this.mButtonEdit = new System.Windows.Forms.Button();
         this.mListViewSamplings = new System.Windows.Forms.ListView();
         this.mColumnHeaderName = new System.Windows.Forms.ColumnHeader();
         this.mColumnHeaderMins = new System.Windows.Forms.ColumnHeader();
         this.mColumnHeaderTotal = new System.Windows.Forms.ColumnHeader();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mNumTextBoxVms = new EvteTo.CustomControls.NumericTextBox();
         this.mNumTextBoxHosts = new EvteTo.CustomControls.NumericTextBox();
         this.staticLabelFootnote = new System.Windows.Forms.Label();
         this.mLabelRows = new System.Windows.Forms.Label();
         this.mLabelSpace = new System.Windows.Forms.Label();
         this.staticLabelNumRows = new System.Windows.Forms.Label();
         this.staticLabelSpaceRequired = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.staticGroupBoxIntervals.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         //
         // staticGroupBoxIntervals
         //
         this.staticGroupBoxIntervals.Controls.Add(this.mButtonEdit);
         this.staticGroupBoxIntervals.Controls.Add(this.mListViewSamplings);
         resources.ApplyResources(this.staticGroupBoxIntervals, "staticGroupBoxIntervals");
         this.staticGroupBoxIntervals.Name = "staticGroupBoxIntervals";
         this.staticGroupBoxIntervals.TabStop = false;
         //
         // mButtonEdit
         //
         resources.ApplyResources(this.mButtonEdit, "mButtonEdit");
         this.mButtonEdit.Name = "mButtonEdit";
         this.mButtonEdit.Click += new System.EventHandler(this.mButtonEdit_Click);
         //
         // mListViewSamplings
         //
         resources.ApplyResources(this.mListViewSamplings, "mListViewSamplings");
         this.mListViewSamplings.CheckBoxes = true;
         this.mListViewSamplings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeaderName,
            this.mColumnHeaderMins,
            this.mColumnHeaderTotal});
         this.mListViewSamplings.FullRowSelect = true;
         this.mListViewSamplings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.mListViewSamplings.HideSelection = false;
         this.mListViewSamplings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("mListViewSamplings.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("mListViewSamplings.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("mListViewSamplings.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("mListViewSamplings.Items3")))});
         this.mListViewSamplings.MultiSelect = false;
         this.mListViewSamplings.Name = "mListViewSamplings";
         this.mListViewSamplings.UseCompatibleStateImageBehavior = false;
         this.mListViewSamplings.View = System.Windows.Forms.View.Details;
         this.mListViewSamplings.SelectedIndexChanged += new System.EventHandler(this.mListViewSamplings_SelectedIndexChanged);
         //
         // mColumnHeaderName
         //
         resources.ApplyResources(this.mColumnHeaderName, "mColumnHeaderName");
         //
         // mColumnHeaderMins
         //
         resources.ApplyResources(this.mColumnHeaderMins, "mColumnHeaderMins");
         //
         // mColumnHeaderTotal
         //
         resources.ApplyResources(this.mColumnHeaderTotal, "mColumnHeaderTotal");
         //
         // groupBox1
         //
         this.groupBox1.Controls.Add(this.mNumTextBoxVms);
         this.groupBox1.Controls.Add(this.mNumTextBoxHosts);
         this.groupBox1.Controls.Add(this.staticLabelFootnote);
         this.groupBox1.Controls.Add(this.mLabelRows);
         this.groupBox1.Controls.Add(this.mLabelSpace);
         this.groupBox1.Controls.Add(this.staticLabelNumRows);
         this.groupBox1.Controls.Add(this.staticLabelSpaceRequired);
         this.groupBox1.Controls.Add(this.label3);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.label1);
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         //
         // mNumTextBoxVms
         //
         resources.ApplyResources(this.mNumTextBoxVms, "mNumTextBoxVms");
         this.mNumTextBoxVms.Default = 0;
         this.mNumTextBoxVms.Max = 100000;
         this.mNumTextBoxVms.Min = 0;
         this.mNumTextBoxVms.Name = "mNumTextBoxVms";
         this.mNumTextBoxVms.Value = 2000;
         this.mNumTextBoxVms.TextChanged += new System.EventHandler(this.OnInventorySizeChange);
         //
         // mNumTextBoxHosts
         //
         resources.ApplyResources(this.mNumTextBoxHosts, "mNumTextBoxHosts");
         this.mNumTextBoxHosts.Default = 0;
         this.mNumTextBoxHosts.Max = 10000;
         this.mNumTextBoxHosts.Min = 0;
         this.mNumTextBoxHosts.Name = "mNumTextBoxHosts";
         this.mNumTextBoxHosts.Value = 50;
         this.mNumTextBoxHosts.TextChanged += new System.EventHandler(this.OnInventorySizeChange);
         //
         // staticLabelFootnote
         //
         resources.ApplyResources(this.staticLabelFootnote, "staticLabelFootnote");
         this.staticLabelFootnote.Name = "staticLabelFootnote";
         //
         // mLabelRows
         //
         resources.ApplyResources(this.mLabelRows, "mLabelRows");
         this.mLabelRows.Name = "mLabelRows";
         //
         // mLabelSpace
         //
         resources.ApplyResources(this.mLabelSpace, "mLabelSpace");
         this.mLabelSpace.Name = "mLabelSpace";
         //
         // staticLabelNumRows
         //
         resources.ApplyResources(this.staticLabelNumRows, "staticLabelNumRows");
         this.staticLabelNumRows.Name = "staticLabelNumRows";
         //
         // staticLabelSpaceRequired
         //
         resources.ApplyResources(this.staticLabelSpaceRequired, "staticLabelSpaceRequired");
         this.staticLabelSpaceRequired.Name = "staticLabelSpaceRequired";
         //
         // label3
         //
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         //
         // label2
         //
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         //
         // label1
         //
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         //
         // VCStatisticsPage
         //
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.staticGroupBoxIntervals);
         resources.ApplyResources(this, "$this");
         this.Name = "VCStatisticsPage";
         this.staticGroupBoxIntervals.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion

      #region Event handlers

      /// <summary>
      /// Sets the button state depending on what ListView items are selected.
      /// </summary>
      /// <param name="sender">Object that cause the event to be sent.</param>
      /// <param name="e">Event arguments associated with the event.</param>
      private void mListViewSamplings_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Edit is allowed only with the modify-intervals privilege, exactly one selected row, and
         // that row checked, so a disabled interval cannot be edited. The privilege is checked
         // again on every selection change.
         mButtonEdit.Enabled = (this.CheckModifyIntervalsPrivilege() &&
                                mListViewSamplings.SelectedItems != null &&
                                mListViewSamplings.SelectedItems.Count == 1 &&
                                mListViewSamplings.SelectedItems[0].Checked);
      }

      private bool CheckModifyIntervalsPrivilege()
      {
        // The privilege is tested on the root of the inventory, not on any individual entity.
        Vmomi.ManagedEntity rootEntity = (Vmomi.ManagedEntity)VpxClient.Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject;
        return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(rootEntity, VmomiSupport.PrivilegeIds.Performance.ModifyIntervals);

      }

      /// <summary>
      /// Event trigered when the edit button is pressed.
      /// </summary>
      /// <param name="sender">Object that cause the event to be sent.</param>
      /// <param name="e">Event arguments associated with the event.</param>
      private void mButtonEdit_Click( object sender, EventArgs e )
      {
         // Reachable only while the button is enabled, which guarantees exactly one selected row;
         // the dialog is disposed when the block ends.
         using (FormCollectionInterval editInterval = new FormCollectionInterval(mListViewSamplings.SelectedItems[0].Tag as IStatisticsSampling))
         {
            DialogResult dialogResult = editInterval.ShowDialog(this);
            if (DialogResult.OK == dialogResult)
            {
               // On OK the edited interval goes to the settings, and the row text is taken from
               // the dialog's ready-formatted strings instead of being formatted again here.
               mSettings.UpdateInterval(editInterval.HistoricalInterval);
               this.mListViewSamplings.SelectedItems[0].SubItems[0].Text = editInterval.IntervalDuration;
               this.mListViewSamplings.SelectedItems[0].SubItems[1].Text = editInterval.KeepForTime;
               this.mListViewSamplings.SelectedItems[0].SubItems[2].Text = editInterval.StatisticsLevel;
               UpdateDatabaseSizeLabels();
            }
         }
      }

      /// <summary>
      /// Called when staff entered in the # of VM and #host boxes
      /// </summary>
      /// <param name="sender">Object that cause the event to be sent.</param>
      /// <param name="e">Event arguments associated with the event.</param>
      private void OnInventorySizeChange(object sender, EventArgs e)
      {
         // Both inventory boxes raise this on every text change, so the estimate follows each
         // keystroke.
         this.UpdateDatabaseSizeLabels();
      }
      /// <summary>
      /// Calculate the labels 
      /// </summary>
      private void UpdateDatabaseSizeLabels()
      {
         // When the selection collection is null both labels are cleared. Otherwise the estimate
         // covers every enabled sampling, whatever row is selected.
         if (this.mListViewSamplings.SelectedItems == null)
         {
            this.mLabelSpace.Text = "";
            this.mLabelRows.Text = "";
            return;
         }

         double dbRows = 0;
         int rowsInThisSample = 0;

         int numHosts = this.mNumTextBoxHosts.Value;
         int numVms = this.mNumTextBoxVms.Value;

         foreach (IStatisticsSampling sampling in mSettings.Samplings)
         {
            if (sampling.SamplingEnabled.State)
            {
               // get the number of rows
               rowsInThisSample = (sampling.SamplesLength.Value / sampling.SamplingInterval.Value);

               // Rows per sampling are length / interval in integer division, times a per-level
               // cost per host and per VM. Example: 86400 / 300 = 288 samples at level 1 with 50
               // hosts and 2000 VMs gives 288 * (370 + 14500) = 4,282,560 rows. Levels outside 1
               // to 4 add nothing.
               switch (sampling.StatisticsLevel.Value)
               {
                  case 1: //LEVEL1
                     dbRows += rowsInThisSample * ((7.4 * numHosts) + (7.25 * numVms));
                     break;
                  case 2: //LEVEL2
                     dbRows += rowsInThisSample * ((23.8 * numHosts) + (21.75 * numVms));
                     break;
                  case 3: //LEVEL3
                     dbRows += rowsInThisSample * ((118.8 * numHosts) + (74.75 * numVms));
                     break;
                  case 4: //LEVEL4
                     dbRows += rowsInThisSample * ((166.6 * numHosts) + (103 * numVms));
                     break;
               }
            }
         }
         // Assumes 160 bytes per row and decimal gigabytes: 4,282,560 rows come to 0.685 GB, shown
         // as 0.69.
         double dbSpaceGB = (dbRows * 160) / (1000.0 * 1000 * 1000);

         // The row count is printed unrounded, while the size is rounded to two decimals and
         // followed by the localized unit.
         this.mLabelRows.Text = dbRows.ToString();
         this.mLabelSpace.Text = System.Math.Round(dbSpaceGB, 2) + " " + Resource.GetString("StatIntervals.DatabaseSize.UnitsGB");
      }
      /// <summary>
      /// Guards against re-entrance while check states are being propagated.
      /// </summary>
      private bool mEditingListView;

      /// <summary>
      /// Event trigered when listview item check state changes.
      /// </summary>
      /// <param name="sender">Object that cause the event to be sent.</param>
      /// <param name="e">Event arguments associated with the event.</param>
      private void mListViewSamplings_ItemCheck( object sender, ItemCheckEventArgs e )
      {
         // UpdateListViewItem sets Checked on rows, which raises ItemCheck again; the flag lets
         // those nested events pass through without cascading further.
         if (false == mEditingListView)
         {
            mEditingListView = true;
            // Enabled intervals always form a leading run of rows. Unchecking a row also disables
            // every later row, so unchecking week disables week, month and year. Checking a row
            // also enables every earlier row, so checking month enables day, week and month.
            if (CheckState.Unchecked == e.NewValue)
            {
               for (int i = e.Index; i < mListViewSamplings.Items.Count; i += 1)
               {
                  UpdateListViewItem(mListViewSamplings.Items[i], false);
               }
            }
            else
            {
               for (int i = e.Index; i >= 0; i -= 1)
               {
                  UpdateListViewItem(mListViewSamplings.Items[i], true);
               }
            }
            this.UpdateDatabaseSizeLabels();
            // Cleared only after the cascade and the estimate are done, so that every nested event
            // raised during them is ignored.
            mEditingListView = false;
         }
      }

      /// <summary>
      /// Updates the interval settings for the given list view item.
      /// </summary>
      /// <param name="item">ListViewItem to update.</param>
      /// <param name="enable">True to enable it, false otherwise.</param>
      private void UpdateListViewItem( ListViewItem item, bool enable )
      {
         // The sampling is updated and pushed to the settings before the checkbox changes, and the
         // Edit button follows the new state when this row is the selected one.
         IStatisticsSampling sampling = item.Tag as IStatisticsSampling;
         sampling.SamplingEnabled.State = enable;
         mSettings.UpdateInterval(sampling);
         item.Checked = enable;
         if (mListViewSamplings.SelectedItems != null &&
              mListViewSamplings.SelectedItems.Count > 0 &&
              item == mListViewSamplings.SelectedItems[0])
         {
            mButtonEdit.Enabled = enable;
         }
      }

      /// <summary>
      /// Checks that the user has set an increasingly level of detail for the intervals.
      /// </summary>
      /// <returns></returns>
      public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData()
      {
         // Levels in day, week, month, year order; an interval missing from the settings keeps
         // level 0.
         int[] histLevels = new int[4] { 0, 0, 0, 0 };
         foreach (IStatisticsSampling sampling in mSettings.Samplings)
         {
            switch (sampling.Key.Value)
            {
               case StatisticsIntervals.IntervalUnit.DAY:
                  histLevels[0] = sampling.StatisticsLevel.Value;
                  break;
               case StatisticsIntervals.IntervalUnit.WEEK:
                  histLevels[1] = sampling.StatisticsLevel.Value;
                  break;
               case StatisticsIntervals.IntervalUnit.MONTH:
                  histLevels[2] = sampling.StatisticsLevel.Value;
                  break;
               case StatisticsIntervals.IntervalUnit.YEAR:
                  histLevels[3] = sampling.StatisticsLevel.Value;
                  break;
            }
         }
         // Each interval's level must be at least the next longer one's: {4,3,3,1} passes, while
         // {1,2,2,1} fails at the first pair, shows an error and aborts. A missing interval's 0
         // never fails the check.
         for (int i = 0; i < 3; i += 1)
         {
            if (histLevels[i] < histLevels[i + 1])
            {
               VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("StatIntervals.InvalidLevelsText"),
                                                      Resource.GetString("StatIntervals.InvalidLevelsCaption"));
               return VpxClientCommon.WizardFramework.PageValidationResult.Abort;
            }
         }
         // Base validation runs only after the level order has passed.
         return base.ValidateData();
      }

      #endregion
   }
}
