/*
 * A tab view that lists the logs described by the server's DiagnosticManager in a drop-down and
 * shows the selected plain-format log in a LogViewControl. The first activation queries the log
 * descriptions; a NoPermission fault shows a label instead of filling the list. Choosing a log
 * builds a SystemLogBrowser for it and passes it to the log view control. More loads one further
 * chapter, and Show All keeps loading chapters until the control reports the last one. During a
 * load the Show All button becomes a cancel button, and mLogFetchingLoopFlag and
 * mEscapeKeyDownFlag let a second click stop the running load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using Vmomi.Fault;
using Vim25Api = global::Vmomi;

using VpxClient.Common;
using VpxClient.Common.Localization;
namespace VpxClient.Host.SystemLog
{
    public class SystemLogs : ViewData 
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private LogViewControl mLogViewControl;
        private System.Windows.Forms.ComboBox mComboBoxLogs;

        /// <summary>
        /// Server-side name of the plain log format, compared in DisplayLog with each descriptor's
        /// Format_; descriptors in any other format are not displayed.
        /// </summary>
        static readonly string FORMAT_PLAIN = TypeOps.ServerGivenEnumName(Vim25Api.DiagnosticManager.LogDescriptor.Format.plain); 

        private System.Windows.Forms.Label mLabelNoPermisson;
        /// <summary>
        /// Copied from the label's visibility after each descriptor query, so it is true after a
        /// NoPermission fault (and before any query) and false after a successful one;
        /// ShowSysLogControls uses it to pick which control follows the filter bar.
        /// </summary>
        bool mLabelNoPermissonIsDefault = true;
        /// <summary>
        /// Set by a Show All click that arrives while a load is running; the Show All loop checks
        /// it after each chapter, clears it and returns, and DisplayPlainLog's finally also clears
        /// it.
        /// </summary>
        bool mEscapeKeyDownFlag = false;
        /// <summary>
        /// True only while the fetch loop in mButtonShowAll_Click or the initial load in
        /// DisplayPlainLog is running. A click that
        /// reaches the handler through message pumping sees it and asks the loop to stop instead of
        /// starting a new loop.
        /// </summary>
        bool mLogFetchingLoopFlag = false;
        private System.Windows.Forms.Button mButtonMore;
        private System.Windows.Forms.Button mButtonShowAll;
        /// <summary>
        /// Descriptor currently shown; DisplayPlainLog compares the new selection against it with
        /// != and does nothing when they are equal.
        /// </summary>
        Vim25Api.DiagnosticManager.LogDescriptor mLogDescriptor;

        public SystemLogs()
        {
            InitializeComponent();
            // Control State would not correct if view is filtered but internal control get invisible
            mLogViewControl.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
        }

        public override void OnFirstActive()
        {
            base.OnFirstActive();
            // The descriptor query runs when the view first becomes active, not at construction.
            PopulateComboBoxLogs();
        }

        public override void Init(Form main, Control parent, long styleEx)
        {
        }

        /// <summary>
        /// Only one control is synced to the filter bar: the label while the flag is true,
        /// otherwise the combo box. For example, after a successful query, hiding the filters hides
        /// the combo box and leaves the label as it is.
        /// </summary>
        void ShowSysLogControls()
        {
            // fix a problem the label becomes visible when the remote server trusted parameter is not eqaul to localhost/host
            if (mLabelNoPermissonIsDefault)  // Only when the label is default view controls visibility might update                
                mLabelNoPermisson.Visible = mLogViewControl.FilterControl.Visible;
            else
                mComboBoxLogs.Visible = mLogViewControl.FilterControl.Visible;
        }

        private void PopulateComboBoxLogs()
        {
            if (null != DiagnosticManager)   // If there is no diagnosticManager, user is connected directly to a host. so no need to populate
            {
                // Starts as an empty array, so when the query throws NoPermission the loop below
                // adds no items.
                Vim25Api.DiagnosticManager.LogDescriptorArray logDescriptorArray = new Vim25Api.DiagnosticManager.LogDescriptorArray();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Hidden before the query so it shows again only if this query raises
                    // NoPermission; other exceptions leave the method, with the cursor restored by
                    // finally.
                    mLabelNoPermisson.Visible = false;
                    // If QueryDescriptor asks a NoPermission Fault means that the user has no permission for all logs
                    logDescriptorArray = DiagnosticManager.QueryDescriptions(null);
                }
                catch (Vmomi.Fault.NoPermission)
                {
                    mLabelNoPermisson.Visible = true;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
                // This function will be called when tab is actived
                // But END USER can switch back and forth
                // A user with no premission the label will be visible.  
                // Press CNRL_F to hide filters
                // Repopulate combo Should not make tab visible again
                // So we keep a flag that would be reset when NoPermisson Fault has never been detected                 
                mLabelNoPermissonIsDefault = mLabelNoPermisson.Visible;

                foreach (Vim25Api.DiagnosticManager.LogDescriptor eachLogDescriptor in logDescriptorArray)
                {
                    mComboBoxLogs.Items.Add(new DescriptorItem(eachLogDescriptor));
                }
                // Setting the index raises SelectedIndexChanged, which loads the first log.
                if (mComboBoxLogs.Items.Count > 0) 
                    mComboBoxLogs.SelectedIndex = 0;
            }
        }

        public override void ShowFiltering()
        {
            base.ShowFiltering();
            mLogViewControl.ShowFiltering();
            ShowSysLogControls();
        }

        void OnHideFilterControl()
        {
            ShowSysLogControls();
        }

        [Browsable(false)]
        Vim25Api.DiagnosticManager DiagnosticManager
        {
            // Read from the global service content on every access rather than cached.
            get 
            {
                Vim25Api.ServiceInstanceContent siContent = Globals.Vmomi.ServiceContent;
                return siContent.DiagnosticManager;
            }
        }

        public override void AfterViewActivated()
        {
            // Only a parent of type AdminPropView is notified; any other parent is ignored.
            VpxClient.Admin.AdminPropView propView = Parent as VpxClient.Admin.AdminPropView;
            if (null != propView)
            {
                propView.NewViewActivated();
            }
        }

        public override bool CanFilter()
        {
            return true;
        }

        public override bool FilteringVisible()
        {
            return mLogViewControl.FilterControl.Visible;
        }

        #region Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemLogs));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mLogViewControl = new LogViewControl();
            this.mComboBoxLogs = new System.Windows.Forms.ComboBox();
            this.mLabelNoPermisson = new System.Windows.Forms.Label();
            this.mButtonMore = new System.Windows.Forms.Button();
            this.mButtonShowAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // mLogViewControl
            // 
            this.mLogViewControl.Active = false;
            this.mLogViewControl.AutoArrangeButtons = true;
            this.mLogViewControl.BackColor = System.Drawing.SystemColors.Control;
            this.mLogViewControl.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mLogViewControl.BottomSeparator = false;
            this.mLogViewControl.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mLogViewControl.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TextBeside;
            this.mLogViewControl.CanHideToolbar = true;
            this.mLogViewControl.CanShowButtonsTextOptions = true;
            this.mLogViewControl.ControlIndex = 0;
            resources.ApplyResources(this.mLogViewControl, "mLogViewControl");
            this.mLogViewControl.DockPaddingExtend = 6;
            this.mLogViewControl.GapBetweenButtons = 4;
            this.mLogViewControl.HasBorder = false;
            this.mLogViewControl.InsertControl = false;
            this.mLogViewControl.LeftSeparator = false;
            this.mLogViewControl.Name = "mLogViewControl";
            this.mLogViewControl.RightSeparator = false;
            this.mLogViewControl.Serializable = false;
            this.mLogViewControl.SlidingBtnText = "";
            this.mLogViewControl.StyleEx = 0;
            this.mLogViewControl.TabStyleButtons = false;
            this.mLogViewControl.ToolbarProp = "";
            this.mLogViewControl.TopSeparator = false;
            this.mLogViewControl.ViewID = EvteTo.CustomControls.ViewID.TextPane;
            this.mLogViewControl.ViewType = EvteTo.CustomControls.ViewType.Data;
            this.mLogViewControl.VIService = null;
            // 
            // mComboBoxLogs
            // 
            this.mComboBoxLogs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mComboBoxLogs, "mComboBoxLogs");
            this.mComboBoxLogs.Name = "mComboBoxLogs";
            this.mComboBoxLogs.SelectedIndexChanged += new System.EventHandler(this.mComboBoxLogs_SelectedIndexChanged);
            // 
            // mLabelNoPermisson
            // 
            resources.ApplyResources(this.mLabelNoPermisson, "mLabelNoPermisson");
            this.mLabelNoPermisson.Name = "mLabelNoPermisson";
            // 
            // mButtonMore
            // 
            resources.ApplyResources(this.mButtonMore, "mButtonMore");
            this.mButtonMore.BackColor = System.Drawing.SystemColors.Control;
            this.mButtonMore.Name = "mButtonMore";
            this.mButtonMore.UseVisualStyleBackColor = false;
            this.mButtonMore.Click += new System.EventHandler(this.mButtonMore_Click);
            // 
            // mButtonShowAll
            // 
            resources.ApplyResources(this.mButtonShowAll, "mButtonShowAll");
            this.mButtonShowAll.BackColor = System.Drawing.SystemColors.Control;
            this.mButtonShowAll.Name = "mButtonShowAll";
            this.mButtonShowAll.UseVisualStyleBackColor = false;
            this.mButtonShowAll.Click += new System.EventHandler(this.mButtonShowAll_Click);
            // 
            // SystemLogs
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mButtonShowAll);
            this.Controls.Add(this.mButtonMore);
            this.Controls.Add(this.mLabelNoPermisson);
            this.Controls.Add(this.mComboBoxLogs);
            this.Controls.Add(this.mLogViewControl);
            resources.ApplyResources(this, "$this");
            this.Name = "SystemLogs";
            this.Views.Add(this.mLogViewControl);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Browses the whole log (null start and end); any failure is traced and rethrown, so the
        /// caller's catch shows the error.
        /// </summary>
        Vim25Api.DiagnosticManager.LogHeader GetLogHeader(Vim25Api.DiagnosticManager.LogDescriptor descriptor,
                                                          Vim25Api.HostSystem host)
        {
            VpxDebug.Assert(null != DiagnosticManager );
            Vim25Api.DiagnosticManager.LogHeader logHeader = null;
            try
            {
                logHeader = DiagnosticManager.Browse(host, descriptor.Key, null, null);
            }
            catch (Exception e)
            {
                Log.Trace(e.Message);
                throw;
            }
            return logHeader;
        }

        #region Event handler

        /// <summary>
        /// Disables all three controls before the blocking load and re-enables them in finally,
        /// even when loading fails.
        /// </summary>
        private void mComboBoxLogs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string originalComboText = mComboBoxLogs.Text;

            //this way we wont trigger this function twice   
            try
            {
                mComboBoxLogs.Enabled = false;
                mButtonMore.Enabled = false;
                mButtonShowAll.Enabled = false;
                // Forces a repaint so the disabled state shows before the load blocks the thread.
                mComboBoxLogs.Refresh();    // Don't check if the control is already disabled for this because of a new bug who arrived somewhere between beta 1 & beta 2
                
                DescriptorItem dItem = mComboBoxLogs.SelectedItem as DescriptorItem;
                
                DisplayLog(dItem);
                
                // we know it already happened now
                mComboBoxLogs.Text = originalComboText;
            }
            catch (Exception exc)
            {
                Dialogs.ShowException(exc);
            }
            finally
            {
                mComboBoxLogs.Enabled = true;
                mButtonMore.Enabled = true;
                mButtonShowAll.Enabled = true;
            }

        }

        /// <summary>
        /// Does nothing for a null item, a null descriptor or a non-plain format.
        /// </summary>
        private void DisplayLog(DescriptorItem descriptorItem)
        {
            if (null != descriptorItem)
            {
                Vim25Api.DiagnosticManager.LogDescriptor thisDescriptor = descriptorItem.mDescriptor;
                if ((null != thisDescriptor) && (thisDescriptor.Format_ == FORMAT_PLAIN))
                {
                    DisplayPlainLog(thisDescriptor);
                }
            }
        }

        /// <summary>
        /// Reloads only when a different descriptor is selected. The loop flag stays set while
        /// PopulateLogList runs, so a Show All click handled during that call cancels it.
        /// </summary>
        private void DisplayPlainLog(Vim25Api.DiagnosticManager.LogDescriptor descriptor)
        {
            String cancelText = Resource.GetString("SystemLog.SystemLogs.Cancel");
            
            string originalButtonText = mButtonShowAll.Text;
            try
            {
                if ((null != descriptor) && (descriptor != mLogDescriptor))
                { // Only update when the descriptor is not the same as previous one
                    mLogDescriptor = descriptor;
                    GetLogHeader(descriptor, null);     // We won't want the loghistory anyway since we are in PLAIN format
                    // A null host is passed to the browser, as it is to GetLogHeader above.
                    SystemLogBrowser browser = new SystemLogBrowser(DiagnosticManager, descriptor, null);

                    mButtonMore.Enabled = false;
                    // Show All is relabelled Cancel and left enabled so it can stop the initial
                    // load.
                    mButtonShowAll.Text = cancelText;
                    mButtonShowAll.Enabled = true;
                    mLogFetchingLoopFlag = true;
                    mLogViewControl.PopulateLogList(browser);
                }
            }
            catch (Exception e)
            {
                // The descriptor's label gives the error context.
                Dialogs.ShowException(e, descriptor.Info.Label);
            }
            finally
            {
                // Restore buttons appearance to display them considering view has ViewState
                mLogFetchingLoopFlag = false;
                // Clears any pending cancel request so it cannot stop a later Show All loop.
                mEscapeKeyDownFlag = false;
                mButtonShowAll.Text = originalButtonText;
                mButtonMore.Enabled = true;
                mButtonShowAll.Enabled = true;
            }
        }

        /// <summary>
        /// GetNextChapter returns true once the last chapter is loaded; then More and Show All stay
        /// disabled and the end-of-log message appears, otherwise both are re-enabled. The combo
        /// box is re-enabled either way.
        /// </summary>
        private void mButtonMore_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                mButtonMore.Enabled = false;
                mButtonShowAll.Enabled = false;
                mComboBoxLogs.Enabled = false;

                bool isLastChapter = mLogViewControl.GetNextChapter();
                if (isLastChapter)
                {
                    ShowEndOfLogMessageBox();
                }
                else
                {
                    mButtonMore.Enabled = true;
                    mButtonShowAll.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                Dialogs.ShowException(exc);    
            }
            finally
            {
                mComboBoxLogs.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// One button with two roles: starts the fetch loop, or, when a load is already running,
        /// asks it to stop.
        /// </summary>
        private void mButtonShowAll_Click(object sender, System.EventArgs e)
        {
            String cancelText = Resource.GetString("SystemLog.SystemLogs.Cancel");
            string originalButtonText = mButtonShowAll.Text;

            // Disable while loading log data
            mButtonMore.Enabled = false;
            mComboBoxLogs.Enabled = false;

            // This early return comes before the try, so the button text and loop flag are left
            // for the running invocation's finally to restore.
            if (mLogFetchingLoopFlag)  // Already looping
            {
                mEscapeKeyDownFlag = true;
                mLogViewControl.CancelLoading();
                return;
            }

            // Fetch until reached last chapter
            try
            {
                mButtonShowAll.Text = cancelText;
                mLogFetchingLoopFlag = true;
                // Each call loads one chapter; false means more remain.
                while (false == mLogViewControl.GetNextChapter())
                {
                    // A cancel request is checked between chapters, so a chapter already in
                    // progress is finished first.
                    if (mEscapeKeyDownFlag)
                    {
                        mEscapeKeyDownFlag = false;
                        mButtonMore.Enabled = true;
                        return;
                    }
                }
                ShowEndOfLogMessageBox();
                // After the whole log is loaded both buttons stay disabled until a later
                // selection, whose handlers re-enable them.
                mButtonShowAll.Enabled = false;
                mButtonMore.Enabled = false;
            }
            catch (Exception exc)
            {
                Dialogs.ShowException(exc);    
            }
            finally
            {
                mLogFetchingLoopFlag = false;
                mButtonShowAll.Text = originalButtonText;
                mComboBoxLogs.Enabled = true;
            }
        }

        private void ShowEndOfLogMessageBox()
        {
            string message = Resource.GetString("SystemLog.SystemLogs.EndOfLog");
            string caption = Resource.GetString("SystemLog.SystemLogs.SystemLogs");
            Dialogs.ShowInfo(message, caption);
        }

        #endregion
    }
}
