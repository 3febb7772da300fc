/*
 * StatusView is a panel that holds two switchable sub-views, a recent-tasks list and a
 * triggered-alarms list, with a title label above them. The constructor builds the layout from
 * resources, hooks the open and close events and preloads the badge images. PostInit must run
 * after construction: it places the label, adds the sliding buttons and binds the task view to the
 * task manager. On a single host it drops the alarm view; otherwise it binds that view to the
 * inventory root. The VIService setter passes its service to both sub-views, and OnButtonClicked
 * changes the label's title to match the chosen button.
 */
using System.Text;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Security.Permissions;
using System.Xml.Schema;
using System.Runtime.CompilerServices;

using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient {
   /// <summary>
   /// Main summary of StatusView.
   /// </summary>
   public class StatusView : ViewEx {
      /// <summary>
      /// Title label; its size is recomputed from its text whenever that text changes.
      /// </summary>
      private EvteTo.CustomControls.LabelEx m_name;
      private StatusTaskView m_statusTaskView;
      private AlarmTriggerView m_alarmTriggerView;
      private ButtonEx m_taskBtn;
      private ButtonEx m_alarmBtn;
      private ImageEx m_redAlarmImage;
      private ImageEx m_yellowAlarmImage;
      private ImageEx m_taskImage;
      /// <summary>
      /// Stored here and copied to both sub-views by the VIService setter.
      /// </summary>
      private VmomiSupport.Service mVIService;

      public StatusTaskView StatusTaskView {
         get {
            return m_statusTaskView;
         }
      }

      /// <summary>
      /// Designer-style setup that reads most properties from resources keyed on this type. Layout
      /// stays suspended until all properties are set, and both sub-views go into Views as well as
      /// Controls.
      /// </summary>
      private void InitializeComponent() {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StatusView));
         this.m_statusTaskView = new StatusTaskView();
         this.m_name = new EvteTo.CustomControls.LabelEx();
         this.m_alarmTriggerView = new VpxClient.AlarmTriggerView();
         this.SuspendLayout();
         //
         // m_statusTaskView
         //
         this.m_statusTaskView.AccessibleDescription = resources.GetString("m_statusTaskView.AccessibleDescription");
         this.m_statusTaskView.AccessibleName = resources.GetString("m_statusTaskView.AccessibleName");
         this.m_statusTaskView.Active = true;
         this.m_statusTaskView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusTaskView.Anchor")));
         this.m_statusTaskView.AutoArrangeButtons = true;
         this.m_statusTaskView.AutoScroll = ((bool)(resources.GetObject("m_statusTaskView.AutoScroll")));
         this.m_statusTaskView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_statusTaskView.AutoScrollMargin")));
         this.m_statusTaskView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_statusTaskView.AutoScrollMinSize")));
         this.m_statusTaskView.BackColor = System.Drawing.SystemColors.Control;
         this.m_statusTaskView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_statusTaskView.BackgroundImage")));
         this.m_statusTaskView.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.m_statusTaskView.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_statusTaskView.BottomSeparator = false;
         this.m_statusTaskView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.m_statusTaskView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ShowToolbarText;
         this.m_statusTaskView.CanHideToolbar = true;
         this.m_statusTaskView.CanShowButtonsTextOptions = true;
         this.m_statusTaskView.ControlIndex = 0;
         this.m_statusTaskView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusTaskView.Dock")));
         this.m_statusTaskView.DockPaddingExtend = 6;
         this.m_statusTaskView.Enabled = ((bool)(resources.GetObject("m_statusTaskView.Enabled")));
         this.m_statusTaskView.Font = ((System.Drawing.Font)(resources.GetObject("m_statusTaskView.Font")));
         this.m_statusTaskView.GapBetweenButtons = 4;
         this.m_statusTaskView.HasBorder = false;
         this.m_statusTaskView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusTaskView.ImeMode")));
         this.m_statusTaskView.InsertControl = false;
         this.m_statusTaskView.LeftSeparator = false;
         this.m_statusTaskView.Location = ((System.Drawing.Point)(resources.GetObject("m_statusTaskView.Location")));
         this.m_statusTaskView.Name = "m_statusTaskView";
         this.m_statusTaskView.RightSeparator = false;
         this.m_statusTaskView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusTaskView.RightToLeft")));
         this.m_statusTaskView.Size = ((System.Drawing.Size)(resources.GetObject("m_statusTaskView.Size")));
         this.m_statusTaskView.SlidingBtnText = "";
         this.m_statusTaskView.StyleEx = 0;
         this.m_statusTaskView.TabIndex = ((int)(resources.GetObject("m_statusTaskView.TabIndex")));
         this.m_statusTaskView.TabStyleButtons = false;
         this.m_statusTaskView.TopSeparator = false;
         this.m_statusTaskView.ViewID = EvteTo.CustomControls.ViewID.RecentTaskListView;
         this.m_statusTaskView.ViewType = EvteTo.CustomControls.ViewType.ListView;
         this.m_statusTaskView.Visible = ((bool)(resources.GetObject("m_statusTaskView.Visible")));

         //
         // m_name
         //
         this.m_name.AccessibleDescription = resources.GetString("m_name.AccessibleDescription");
         this.m_name.AccessibleName = resources.GetString("m_name.AccessibleName");
         this.m_name.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_name.Anchor")));
         this.m_name.AntiAliasedText = false;
         this.m_name.AutoSize = ((bool)(resources.GetObject("m_name.AutoSize")));
         this.m_name.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_name.Dock")));
         this.m_name.Enabled = ((bool)(resources.GetObject("m_name.Enabled")));
         this.m_name.Font = ((System.Drawing.Font)(resources.GetObject("m_name.Font")));
         this.m_name.Image = ((System.Drawing.Image)(resources.GetObject("m_name.Image")));
         this.m_name.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_name.ImageAlign")));
         this.m_name.ImageIndex = ((int)(resources.GetObject("m_name.ImageIndex")));
         this.m_name.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_name.ImeMode")));
         this.m_name.Location = ((System.Drawing.Point)(resources.GetObject("m_name.Location")));
         this.m_name.Name = "m_name";
         this.m_name.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_name.RightToLeft")));
         this.m_name.Size = ((System.Drawing.Size)(resources.GetObject("m_name.Size")));
         this.m_name.TabIndex = ((int)(resources.GetObject("m_name.TabIndex")));
         this.m_name.Text = resources.GetString("m_name.Text");
         this.m_name.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_name.TextAlign")));
         this.m_name.Visible = ((bool)(resources.GetObject("m_name.Visible")));

        //
        // m_alarmTriggerView
        //
        this.m_alarmTriggerView.AccessibleDescription = resources.GetString("m_alarmTriggerView.AccessibleDescription");
        this.m_alarmTriggerView.AccessibleName = resources.GetString("m_alarmTriggerView.AccessibleName");
        this.m_alarmTriggerView.Active = false;
        this.m_alarmTriggerView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_alarmTriggerView.Anchor")));
        this.m_alarmTriggerView.AutoArrangeButtons = true;
        this.m_alarmTriggerView.AutoScroll = ((bool)(resources.GetObject("m_alarmTriggerView.AutoScroll")));
        this.m_alarmTriggerView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_alarmTriggerView.AutoScrollMargin")));
        this.m_alarmTriggerView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_alarmTriggerView.AutoScrollMinSize")));
        this.m_alarmTriggerView.BackColor = System.Drawing.SystemColors.Control;
        this.m_alarmTriggerView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_alarmTriggerView.BackgroundImage")));
        this.m_alarmTriggerView.BorderColor = System.Drawing.SystemColors.ControlDark;
        this.m_alarmTriggerView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.m_alarmTriggerView.BottomSeparator = false;
        this.m_alarmTriggerView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
        this.m_alarmTriggerView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ShowToolbarText;
        this.m_alarmTriggerView.CanHideToolbar = true;
        this.m_alarmTriggerView.CanShowButtonsTextOptions = true;
        this.m_alarmTriggerView.ControlIndex = 0;
        this.m_alarmTriggerView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_alarmTriggerView.Dock")));
        this.m_alarmTriggerView.DockPaddingExtend = 6;
        this.m_alarmTriggerView.Enabled = ((bool)(resources.GetObject("m_alarmTriggerView.Enabled")));
        this.m_alarmTriggerView.Font = ((System.Drawing.Font)(resources.GetObject("m_alarmTriggerView.Font")));
        this.m_alarmTriggerView.GapBetweenButtons = 4;
        this.m_alarmTriggerView.HasBorder = false;
        this.m_alarmTriggerView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_alarmTriggerView.ImeMode")));
        this.m_alarmTriggerView.InsertControl = false;
        this.m_alarmTriggerView.LeftSeparator = false;
        this.m_alarmTriggerView.Location = ((System.Drawing.Point)(resources.GetObject("m_alarmTriggerView.Location")));
        this.m_alarmTriggerView.Name = "m_alarmTriggerView";
        this.m_alarmTriggerView.RightSeparator = false;
        this.m_alarmTriggerView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_alarmTriggerView.RightToLeft")));
        this.m_alarmTriggerView.Size = ((System.Drawing.Size)(resources.GetObject("m_alarmTriggerView.Size")));
        this.m_alarmTriggerView.SlidingBtnText = "";
        this.m_alarmTriggerView.StyleEx = 0;
        this.m_alarmTriggerView.TabIndex = ((int)(resources.GetObject("m_alarmTriggerView.TabIndex")));
        this.m_alarmTriggerView.TabStyleButtons = false;
        this.m_alarmTriggerView.TopSeparator = false;
        this.m_alarmTriggerView.ViewID = EvteTo.CustomControls.ViewID.AlarmTriggerView;
        this.m_alarmTriggerView.ViewType = EvteTo.CustomControls.ViewType.ListView;
        this.m_alarmTriggerView.Visible = ((bool)(resources.GetObject("m_alarmTriggerView.Visible")));
        //
        // StatusView
        //
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.Controls.Add(this.m_name);
        this.Controls.Add(this.m_statusTaskView);
        this.Controls.Add(this.m_alarmTriggerView);
        this.DockPadding.Top = 18;
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "StatusView";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        this.Views.Add(this.m_statusTaskView);
        this.Views.Add(this.m_alarmTriggerView);
        this.ResumeLayout(false);
      }

      /// <summary>
      /// The constructor.
      /// </summary>
      public StatusView() {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         // Must follow InitializeComponent because it measures the text and font loaded from
         // resources.
         SetNameLabelSize();

         // Removes the sub-views' own inner padding so their content fills the area they are
         // docked into.
         m_statusTaskView.DockPadding.All = 0;
         m_alarmTriggerView.DockPadding.All = 0;

         // The label is hidden while the view is closed, then shown again and repainted when it
         // reopens.
         this.BeforeClose += new EvteTo.CustomControls.ViewExBeforeClose(OnBeforeClose);
         this.AfterOpen += new EvteTo.CustomControls.ViewExAfterOpen(OnAfterOpen);

         #region init ImageEx
         // Created once and reused by GetImage, which changes only their text.
         m_redAlarmImage = NewImage("", "icons/red_alarms", ImageIDs.RedAlarm);
         m_yellowAlarmImage = NewImage("", "icons/yellow_alarms", ImageIDs.YellowAlarm);
         m_taskImage = NewImage("", "icons/running_tasks", ImageIDs.RunningTask);
         #endregion
      }

      /// <summary>
      /// Hidden from the designer's property grid.
      /// </summary>
      [Browsable(false)]
      public VmomiSupport.Service VIService {
         set {
            mVIService = value;
            m_statusTaskView.VIService = mVIService;
            m_alarmTriggerView.VIService = mVIService;
         }

         get {
            return mVIService;
         }
      }

      /// <summary>
      /// Called after the object has been initialized.
      /// </summary>
      public override void PostInit() {
         // The label sits 2 pixels from the top, and the top dock padding is set to its bottom
         // edge plus 2, so the sub-views start below it. A label 14 pixels high ends at 16, which
         // gives a padding of 18.
         int labelVPadding = 2;
         m_name.Location = new Point(m_name.Location.X, labelVPadding);
         DockPadding.Top = m_name.Bottom + labelVPadding;

         // add sliding button and initialize corresponding view id.
         Bitmap taskBitmap = (Bitmap)Resource.GetImage("icons/statusview/task");
         // The ID "Tasks" is what OnButtonClicked matches on; the button starts pushed because the
         // task view is the first one shown.
         m_taskBtn = AddSlidingButton(Resource.GetString("vpxClient.StatusView.Tasks"), taskBitmap, 1, Color.Transparent, 1, EvteTo.CustomControls.ViewID.RecentTaskListView);
         m_taskBtn.ID = "Tasks";
         m_taskBtn.State = EvteTo.CustomControls.ButtonState.Pushed;

         #region init TriggeredAlarms
         m_alarmTriggerView.AlarmTriggerList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         m_alarmTriggerView.AddColumnImage();
         #endregion

         #region init RecentTasks
         m_statusTaskView.AddColumnImage();
         m_statusTaskView.StatusTaskList.CollectionType = TaskType.Recent;
         m_statusTaskView.StatusTaskList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         m_statusTaskView.StatusTaskList.SortedColumnProp = "4-Descending";
         m_statusTaskView.SetObject(Globals.Vmomi.ServiceContent.TaskManager);
         #endregion

         // On a single host the alarm view is removed and gets no button. Otherwise a button is
         // added and the view lists the alarms triggered under the inventory root.
         if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
            DoRemoveView(EvteTo.CustomControls.ViewID.AlarmTriggerView, false);
         }
         else {
            // add sliding button and initialize corresponding view id.
            Bitmap alarmBitmap = (Bitmap)Resource.GetImage("icons/statusview/alarm");
            m_alarmBtn = AddSlidingButton(Resource.GetString("vpxClient.StatusView.Alarms"), alarmBitmap, 1, Color.Transparent, 1, EvteTo.CustomControls.ViewID.AlarmTriggerView);
            m_alarmBtn.ID = "Alarms";
            m_alarmTriggerView.SetObject(Globals.Vmomi.Service.Inventory.Root.ManagedObject);
            m_alarmTriggerView.AlarmTriggerList.Scope = VpxClientCommon.CollectionScope.TriggeredAlarms;
         }

         // Makes the task view the first active view, matching the pushed Tasks button.
         m_statusTaskView.OnFirstActive();
         m_statusTaskView.ViewActivated();

         // Subscribed only after setup is done; base.PostInit runs last.
         this.ContentChanged += new ContentChangedEventHandler(OnContentChanged);
         base.PostInit();
      }

      private void OnBeforeClose() {
         m_name.Hide();
      }

      private void OnAfterOpen() {
         m_name.Show();
         this.Invalidate();
      }

      /// <summary>
      /// Rounds each measured dimension up so the text is not clipped; a 57.2 by 13.1 measurement
      /// gives a 58 by 14 label.
      /// </summary>
      private void SetNameLabelSize() {
         SizeF name_size = Helper.GetTextExtent(m_name, m_name.Text, m_name.AntiAliasedText);
         m_name.Size = new Size((int)Math.Ceiling(name_size.Width), (int)Math.Ceiling(name_size.Height));
      }

      /// <summary>
      /// The title changes only on multi-host inventories, and the base handler always runs
      /// afterwards.
      /// </summary>
      public override void OnButtonClicked(ButtonEx b) {
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost) {
            if (b.ID == "Tasks") {
               m_name.Text = Resource.GetString("vpxClient.StatusView.RecentTasks");
               SetNameLabelSize();
            } else if (b.ID == "Alarms") {
               m_name.Text = Resource.GetString("vpxClient.StatusView.TriggeredAlarms");
               SetNameLabelSize();
            }
         }
         base.OnButtonClicked(b);
      }

      /// <summary>
      /// Passes the sizing hit test to the active sub-view, and does nothing when no sub-view is
      /// active.
      /// </summary>
      public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest) {
         ViewEx ve = this.GetActiveView();
         if (ve != null) {
            ve.SetHitTestSizing(hitTest);
         }
      }

      public override Control Selectable(bool ignoreCount) {
         return this.SelectableEx(ignoreCount);
      }

      /// <summary>
      /// Builds a single-image badge with white as its transparent color.
      /// </summary>
      private ImageEx NewImage(string text, string resImageID, ImageIDs imageID) {
         return new ImageEx() {
            m_id = (int)imageID,
            m_text = text, 
            m_imageCount = 1, 
            m_image = Resource.GetImage(resImageID), 
            m_transparentColor = Color.White};
      }

      /// <summary>
      /// If count is above zero and the button already has this image, only its text is updated to
      /// the count (3 becomes "3") and null is returned. Otherwise the preloaded image matching the
      /// button's first view and imageID gets that text and is returned. If count is zero or less,
      /// the image is removed from the button.
      /// </summary>
      private ImageEx GetImage(ButtonEx button, int count, string resImageID, ImageIDs imageID) {
         ImageEx imageex = null;
         if (count > 0) {
            string text = count.ToString();
            if (button.ImageExExists((int)imageID)) {
               button.SetImageListExText((int)imageID, text);
            } else {
               if (button.ViewIDs[0].ViewID == ViewID.AlarmTriggerView) {
                  if (imageID == 0) {
                     imageex = m_redAlarmImage;
                  } else if (imageID == ImageIDs.YellowAlarm) {
                     imageex = m_yellowAlarmImage;
                  }
               } else if (button.ViewIDs[0].ViewID == ViewID.RecentTaskListView && imageID == ImageIDs.RunningTask) {
                  imageex = m_taskImage;
               }
               imageex.m_text = text;
            }
         } else {
            button.RemoveImageEx((int)imageID);
         }
         return imageex;
      }

      private void OnContentChanged(object sender, object reason) {
         if (reason is string && (string)reason != "update") {
         }
      }
   }
}
