/*
 * Hosts a single alarm-trigger list in a WinForms view, with five columns whose text, widths and
 * layout come from the class's resource file. The constructor builds the controls. Init must run
 * afterwards: it sets the default filter columns, creates a hidden filter control and loads the
 * object icons. Selectable and GetCurrSelectionObject return null unless the list has items or
 * focus, or the caller sets the override flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient 
{
   public class AlarmTriggerView : VpxClientCommon.ViewData
   {
      private EvteTo.CustomControls.ColumnHeaderEx mObjectColumn;
      private EvteTo.CustomControls.ColumnHeaderEx mStatusColumn;
      private EvteTo.CustomControls.ColumnHeaderEx mNameColumn;
      private EvteTo.CustomControls.ColumnHeaderEx mDefinedInColumn;
	  private EvteTo.CustomControls.ColumnHeaderEx mTriggerColumn;
      private AlarmTriggerList mAlarmTriggerList;

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlarmTriggerView));
         this.mAlarmTriggerList = new AlarmTriggerList();
         this.mObjectColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mStatusColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mNameColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mDefinedInColumn = new EvteTo.CustomControls.ColumnHeaderEx();
		 this.mTriggerColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mAlarmTriggerList
         // 
         this.mAlarmTriggerList.AccessibleDescription = resources.GetString("mAlarmTriggerList.AccessibleDescription");
         this.mAlarmTriggerList.AccessibleName = resources.GetString("mAlarmTriggerList.AccessibleName");
         this.mAlarmTriggerList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mAlarmTriggerList.Alignment")));
         this.mAlarmTriggerList.AllowColumnReorder = true;
         this.mAlarmTriggerList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mAlarmTriggerList.Anchor")));
         this.mAlarmTriggerList.AntiAliasedText = false;
         this.mAlarmTriggerList.AutoSize = false;
         this.mAlarmTriggerList.BackColor = System.Drawing.Color.White;
         this.mAlarmTriggerList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mAlarmTriggerList.BackgroundImage")));
         this.mAlarmTriggerList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mAlarmTriggerList.CacheFilteredItems = false;
         this.mAlarmTriggerList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mAlarmTriggerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.mObjectColumn,
                                                                                           this.mStatusColumn,
                                                                                           this.mNameColumn,
                                                                                           this.mDefinedInColumn,
																						   this.mTriggerColumn});
         this.mAlarmTriggerList.ColumnsEx.Add(this.mObjectColumn);
         this.mAlarmTriggerList.ColumnsEx.Add(this.mStatusColumn);
         this.mAlarmTriggerList.ColumnsEx.Add(this.mNameColumn);
         this.mAlarmTriggerList.ColumnsEx.Add(this.mDefinedInColumn);
		 this.mAlarmTriggerList.ColumnsEx.Add(this.mTriggerColumn);
         this.mAlarmTriggerList.DefaultFilterColumns = null;
         this.mAlarmTriggerList.DefaultShowFiltering = false;
         this.mAlarmTriggerList.DesignProp = true;
         this.mAlarmTriggerList.DisplayMessage = "";
         this.mAlarmTriggerList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mAlarmTriggerList.Dock")));
         this.mAlarmTriggerList.EnableContextMenu = true;
         this.mAlarmTriggerList.Enabled = ((bool)(resources.GetObject("mAlarmTriggerList.Enabled")));
         this.mAlarmTriggerList.EnableDelete = true;
         this.mAlarmTriggerList.EnableDrag = true;
         this.mAlarmTriggerList.EnableRename = true;
         this.mAlarmTriggerList.EnableSetRedraw = true;
         this.mAlarmTriggerList.EnableSubitemSelection = false;
         this.mAlarmTriggerList.EndDrag = false;
         this.mAlarmTriggerList.EndTrack = false;
         this.mAlarmTriggerList.EscapeEdit = false;
         this.mAlarmTriggerList.Filtered = false;
         this.mAlarmTriggerList.Font = ((System.Drawing.Font)(resources.GetObject("mAlarmTriggerList.Font")));
         this.mAlarmTriggerList.FullRowSelect = true;
         this.mAlarmTriggerList.HeaderColumnsWidthProp = "";
         this.mAlarmTriggerList.HeaderControlHeight = 17;
         this.mAlarmTriggerList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mAlarmTriggerList.ImeMode")));
         this.mAlarmTriggerList.InsertItems = false;
         this.mAlarmTriggerList.IntegralHeight = false;
         this.mAlarmTriggerList.LabelWrap = ((bool)(resources.GetObject("mAlarmTriggerList.LabelWrap")));
         this.mAlarmTriggerList.Loading = false;
         this.mAlarmTriggerList.Location = ((System.Drawing.Point)(resources.GetObject("mAlarmTriggerList.Location")));
         this.mAlarmTriggerList.Name = "mAlarmTriggerList";
         this.mAlarmTriggerList.Path = "";
         this.mAlarmTriggerList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mAlarmTriggerList.RightToLeft")));
         this.mAlarmTriggerList.SavePropWhenDestroyed = false;
         this.mAlarmTriggerList.SavePropWhenModified = true;
         this.mAlarmTriggerList.Size = ((System.Drawing.Size)(resources.GetObject("mAlarmTriggerList.Size")));
         this.mAlarmTriggerList.SortedColumnProp = "";
         this.mAlarmTriggerList.TabIndex = ((int)(resources.GetObject("mAlarmTriggerList.TabIndex")));
         this.mAlarmTriggerList.Text = resources.GetString("mAlarmTriggerList.Text");
         this.mAlarmTriggerList.UseHeaderFont = true;
         this.mAlarmTriggerList.View = System.Windows.Forms.View.Details;
         this.mAlarmTriggerList.Visible = ((bool)(resources.GetObject("mAlarmTriggerList.Visible")));
         // 
         // mObjectColumn
         // 
         this.mObjectColumn.AllowDuplicateText = true;
         this.mObjectColumn.AntiAliasedText = false;
         this.mObjectColumn.CanDrag = true;
         this.mObjectColumn.CanEdit = false;
         this.mObjectColumn.CanResize = true;
         this.mObjectColumn.CanSort = true;
         this.mObjectColumn.ColumnImage = null;
         this.mObjectColumn.ColumnImageCount = 1;
         this.mObjectColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageText;
         this.mObjectColumn.Custom = false;
         this.mObjectColumn.Disabled = false;
         this.mObjectColumn.HeaderImage = null;
         this.mObjectColumn.Hidden = false;
         this.mObjectColumn.ImageOffset = 4;
         this.mObjectColumn.IntegralHeight = false;
         this.mObjectColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mObjectColumn.LinkColor = System.Drawing.Color.Blue;
         this.mObjectColumn.LinkLabel = false;
         this.mObjectColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mObjectColumn.Tag = null;
         this.mObjectColumn.Text = resources.GetString("mObjectColumn.Text");
         this.mObjectColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mObjectColumn.TextAlign")));
         this.mObjectColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mObjectColumn.TransparentColor = System.Drawing.Color.Aqua;
         this.mObjectColumn.ValidateValue = false;
         this.mObjectColumn.Width = ((int)(resources.GetObject("mObjectColumn.Width")));
         this.mObjectColumn.WidthEx = 150;
         // 
         // mStatusColumn
         // 
         this.mStatusColumn.AllowDuplicateText = true;
         this.mStatusColumn.AntiAliasedText = false;
         this.mStatusColumn.CanDrag = true;
         this.mStatusColumn.CanEdit = false;
         this.mStatusColumn.CanResize = false;
         this.mStatusColumn.CanSort = true;
         this.mStatusColumn.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("mStatusColumn.ColumnImage")));
         this.mStatusColumn.ColumnImageCount = 4;
         this.mStatusColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ToggleImageEx;
         this.mStatusColumn.Custom = false;
         this.mStatusColumn.Disabled = false;
         this.mStatusColumn.HeaderImage = null;
         this.mStatusColumn.Hidden = false;
         this.mStatusColumn.ImageOffset = 4;
         this.mStatusColumn.IntegralHeight = false;
         this.mStatusColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mStatusColumn.LinkColor = System.Drawing.Color.Blue;
         this.mStatusColumn.LinkLabel = false;
         this.mStatusColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mStatusColumn.Tag = null;
         this.mStatusColumn.Text = resources.GetString("mStatusColumn.Text");
         this.mStatusColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mStatusColumn.TextAlign")));
         this.mStatusColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mStatusColumn.TransparentColor = System.Drawing.Color.White;
         this.mStatusColumn.ValidateValue = false;
         this.mStatusColumn.Width = ((int)(resources.GetObject("mStatusColumn.Width")));
         this.mStatusColumn.WidthEx = 65;
         // 
         // mNameColumn
         // 
         this.mNameColumn.AllowDuplicateText = true;
         this.mNameColumn.AntiAliasedText = false;
         this.mNameColumn.CanDrag = true;
         this.mNameColumn.CanEdit = false;
         this.mNameColumn.CanResize = true;
         this.mNameColumn.CanSort = true;
         this.mNameColumn.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("mNameColumn.ColumnImage")));
         this.mNameColumn.ColumnImageCount = 2;
         this.mNameColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageText;
         this.mNameColumn.Custom = false;
         this.mNameColumn.Disabled = false;
         this.mNameColumn.HeaderImage = null;
         this.mNameColumn.Hidden = false;
         this.mNameColumn.ImageOffset = 4;
         this.mNameColumn.IntegralHeight = false;
         this.mNameColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mNameColumn.LinkColor = System.Drawing.Color.Blue;
         this.mNameColumn.LinkLabel = false;
         this.mNameColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mNameColumn.Tag = null;
         this.mNameColumn.Text = resources.GetString("mNameColumn.Text");
         this.mNameColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNameColumn.TextAlign")));
         this.mNameColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mNameColumn.TransparentColor = System.Drawing.Color.Aqua;
         this.mNameColumn.ValidateValue = false;
         this.mNameColumn.Width = ((int)(resources.GetObject("mNameColumn.Width")));
         this.mNameColumn.WidthEx = 150;
         // 
         // mDefinedInColumn
         // 
         this.mDefinedInColumn.AllowDuplicateText = true;
         this.mDefinedInColumn.AntiAliasedText = false;
         this.mDefinedInColumn.CanDrag = true;
         this.mDefinedInColumn.CanEdit = false;
         this.mDefinedInColumn.CanResize = true;
         this.mDefinedInColumn.CanSort = true;
         this.mDefinedInColumn.ColumnImage = null;
         this.mDefinedInColumn.ColumnImageCount = 1;
         this.mDefinedInColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageText;
         this.mDefinedInColumn.Custom = false;
         this.mDefinedInColumn.Disabled = false;
         this.mDefinedInColumn.HeaderImage = null;
         this.mDefinedInColumn.Hidden = false;
         this.mDefinedInColumn.ImageOffset = 4;
         this.mDefinedInColumn.IntegralHeight = false;
         this.mDefinedInColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mDefinedInColumn.LinkColor = System.Drawing.Color.Blue;
         this.mDefinedInColumn.LinkLabel = false;
         this.mDefinedInColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mDefinedInColumn.Tag = null;
         this.mDefinedInColumn.Text = resources.GetString("mDefinedInColumn.Text");
         this.mDefinedInColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mDefinedInColumn.TextAlign")));
         this.mDefinedInColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mDefinedInColumn.TransparentColor = System.Drawing.Color.Empty;
         this.mDefinedInColumn.ValidateValue = false;
         this.mDefinedInColumn.Width = ((int)(resources.GetObject("mDefinedInColumn.Width")));
         this.mDefinedInColumn.WidthEx = 100;
         this.mTriggerColumn.AllowDuplicateText = true;
         this.mTriggerColumn.AntiAliasedText = false;
         this.mTriggerColumn.CanDrag = true;
         this.mTriggerColumn.CanEdit = false;
         this.mTriggerColumn.CanResize = true;
         this.mTriggerColumn.CanSort = true;
         this.mTriggerColumn.ColumnImage = null;
         this.mTriggerColumn.ColumnImageCount = 1;
         this.mTriggerColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ToggleImage;
         this.mTriggerColumn.Custom = false;
         this.mTriggerColumn.Disabled = false;
         this.mTriggerColumn.HeaderImage = null;
         this.mTriggerColumn.Hidden = false;
         this.mTriggerColumn.ImageOffset = 4;
         this.mTriggerColumn.IntegralHeight = false;
         this.mTriggerColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mTriggerColumn.LinkColor = System.Drawing.Color.Blue;
         this.mTriggerColumn.LinkLabel = false;
         this.mTriggerColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mTriggerColumn.Tag = null;
         this.mTriggerColumn.Text = resources.GetString("mTriggerColumn.Text");
         this.mTriggerColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTriggerColumn.TextAlign")));
         this.mTriggerColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mTriggerColumn.TransparentColor = System.Drawing.Color.Empty;
         this.mTriggerColumn.ValidateValue = false;
         this.mTriggerColumn.Width = ((int)(resources.GetObject("mTriggerColumn.Width")));
         this.mTriggerColumn.WidthEx = 150;
         // 
         // AlarmTriggerView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mAlarmTriggerList);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "AlarmTriggerView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.Alarm;
         this.ViewType = EvteTo.CustomControls.ViewType.Main;
         this.ResumeLayout(false);

      }

      public AlarmTriggerView()
      {
         InitializeComponent();

         mAlarmTriggerList.HideColumn(3, true);
      }

      public override void Init(System.Windows.Forms.Form main, System.Windows.Forms.Control parent, 
                                 long styleEx)
      {
         base.Init(main, parent, styleEx);
         // The filter covers only the object and name columns, and is assigned before
         // CreateFilterControl reads the list.
         EvteTo.CustomControls.ColumnHeaderCollection columns = new EvteTo.CustomControls.ColumnHeaderCollection();
         columns.Add(mObjectColumn);
         columns.Add(mNameColumn);
         mAlarmTriggerList.DefaultFilterColumns = columns;
         CreateFilterControl(mAlarmTriggerList);        
         this.FilterControl.Visible = false;
         AddColumnImage();
      }

      public void AddColumnImage()
      {
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host-x"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host-maintenance-mode"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-poweredOn"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-stuck"));
         mObjectColumn.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-template"));
         // The count stays at 7 only while seven images are added above; adding or removing an
         // icon means changing it too.
         mObjectColumn.ColumnImageCount = 7;
      }

      public AlarmTriggerList AlarmTriggerList
      {
         get { return mAlarmTriggerList; }
      }

      public override Control Selectable(bool ignoreCount)
      {
         // With ignoreCount true, the list is returned even when it holds no items.
         if (ignoreCount || (mAlarmTriggerList.Items.Count > 0))
            return mAlarmTriggerList;

         return null;
      }

      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         // Without ignoreFocus, the selection is reported only while the list has keyboard focus.
         if (ignoreFocus || mAlarmTriggerList.Focused)
            return mAlarmTriggerList.GetSelectedItemAlarmInfo();

         return null;
      }
	}
}
