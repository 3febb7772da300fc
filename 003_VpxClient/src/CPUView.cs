namespace VpxClient
{
	using System;
	using VpxClient.Common;
	using EvteTo.CustomControls;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CPUView.
	/// </summary>
	public class CPUView : VpxClientCommon.ViewData {
		private ResourceAllocationList m_cpuList;
		private ColumnHeaderEx m_cpuNameColumn;
		private ColumnHeaderEx m_cpuMinColumn;
		private ColumnHeaderEx m_cpuMaxColumn;
		private ColumnHeaderEx m_cpuSharesValueColumn;
		private ColumnHeaderEx m_cpuSharesValuePctColumn;
		private ColumnHeaderEx m_cpuTypeColumn;
		private ColumnHeaderEx m_cpuSharesColumn;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPUView));
			this.m_cpuList = new ResourceAllocationList();
			this.m_cpuNameColumn = new ColumnHeaderEx();
			this.m_cpuMinColumn = new ColumnHeaderEx();
			this.m_cpuMaxColumn = new ColumnHeaderEx();
			this.m_cpuSharesColumn = new ColumnHeaderEx();
			this.m_cpuSharesValueColumn = new ColumnHeaderEx();
			this.m_cpuSharesValuePctColumn = new ColumnHeaderEx();
			this.m_cpuTypeColumn = new ColumnHeaderEx();
			this.SuspendLayout();
			// 
			// m_cpuList
			// 
			this.m_cpuList.AccessibleDescription = resources.GetString("m_cpuList.AccessibleDescription");
			this.m_cpuList.AccessibleName = resources.GetString("m_cpuList.AccessibleName");
			this.m_cpuList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_cpuList.Alignment")));
			this.m_cpuList.AllowColumnReorder = true;
			this.m_cpuList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cpuList.Anchor")));
			this.m_cpuList.AntiAliasedText = false;
			this.m_cpuList.AutoResizeVertical = false;
			this.m_cpuList.AutoSize = false;
			this.m_cpuList.BackColor = System.Drawing.Color.White;
			this.m_cpuList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cpuList.BackgroundImage")));
			this.m_cpuList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_cpuList.CacheFilteredItems = false;
			this.m_cpuList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_cpuList.CenterDraw = true;
			this.m_cpuList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.m_cpuNameColumn,
																						 this.m_cpuMinColumn,
																						 this.m_cpuMaxColumn,
																						 this.m_cpuSharesColumn,
																						 this.m_cpuSharesValueColumn,
																						 this.m_cpuSharesValuePctColumn,
																						 this.m_cpuTypeColumn});
			this.m_cpuList.ColumnsEx.Add(this.m_cpuNameColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuMinColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuMaxColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuSharesColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuSharesValueColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuSharesValuePctColumn);
			this.m_cpuList.ColumnsEx.Add(this.m_cpuTypeColumn);
			this.m_cpuList.DefaultFilterColumns = null;
			this.m_cpuList.DefaultShowFiltering = false;
			this.m_cpuList.DesignProp = true;
			this.m_cpuList.DisplayMessage = "";
			this.m_cpuList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cpuList.Dock")));
			this.m_cpuList.DoubleBuffer = true;
			this.m_cpuList.DrawGrid = false;
			this.m_cpuList.EnableContextMenu = true;
			this.m_cpuList.Enabled = ((bool)(resources.GetObject("m_cpuList.Enabled")));
			this.m_cpuList.EnableDelete = false;
			this.m_cpuList.EnableDrag = true;
			this.m_cpuList.EnableRename = true;
			this.m_cpuList.EnableSetRedraw = true;
			this.m_cpuList.EnableSubitemSelection = true;
			this.m_cpuList.EndDrag = false;
			this.m_cpuList.EndTrack = false;
			this.m_cpuList.EscapeEdit = false;
			this.m_cpuList.Filtered = false;
			this.m_cpuList.Font = ((System.Drawing.Font)(resources.GetObject("m_cpuList.Font")));
			this.m_cpuList.FullRowSelect = true;
			this.m_cpuList.HeaderColumnsWidthProp = "";
			this.m_cpuList.HeaderControlHeight = 17;
			this.m_cpuList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.DoNotDraw;
			this.m_cpuList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cpuList.ImeMode")));
			this.m_cpuList.InsertItems = false;
			this.m_cpuList.IntegralHeight = false;
			this.m_cpuList.ItemHeight = 17;
			this.m_cpuList.LabelWrap = ((bool)(resources.GetObject("m_cpuList.LabelWrap")));
			this.m_cpuList.Loading = false;
			this.m_cpuList.Location = ((System.Drawing.Point)(resources.GetObject("m_cpuList.Location")));
			this.m_cpuList.Name = "m_cpuList";
			this.m_cpuList.OwnerDraw = false;
			this.m_cpuList.Path = "";
			this.m_cpuList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cpuList.RightToLeft")));
			this.m_cpuList.SavePropWhenDestroyed = false;
			this.m_cpuList.SavePropWhenModified = true;
			this.m_cpuList.Size = ((System.Drawing.Size)(resources.GetObject("m_cpuList.Size")));
			this.m_cpuList.SortedColumnProp = "";
			this.m_cpuList.SubitemSelectionIndex = -1;
			this.m_cpuList.TabIndex = ((int)(resources.GetObject("m_cpuList.TabIndex")));
			this.m_cpuList.Text = resources.GetString("m_cpuList.Text");
			this.m_cpuList.UseHeaderFont = true;
			this.m_cpuList.View = System.Windows.Forms.View.Details;
			this.m_cpuList.Visible = ((bool)(resources.GetObject("m_cpuList.Visible")));
			// 
			// m_cpuNameColumn
			// 
			this.m_cpuNameColumn.AllowDuplicateText = false;
			this.m_cpuNameColumn.AntiAliasedText = false;
			this.m_cpuNameColumn.CanDrag = true;
			this.m_cpuNameColumn.CanEdit = true;
			this.m_cpuNameColumn.CanResize = true;
			this.m_cpuNameColumn.CanSort = true;
			this.m_cpuNameColumn.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("m_cpuNameColumn.ColumnImage")));
			this.m_cpuNameColumn.ColumnImageCount = 2;
			this.m_cpuNameColumn.ColumnImageCountEx = 1;
			this.m_cpuNameColumn.ColumnImageEx = null;
			this.m_cpuNameColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
			this.m_cpuNameColumn.Custom = false;
			this.m_cpuNameColumn.Disabled = false;
			this.m_cpuNameColumn.HeaderImage = null;
			this.m_cpuNameColumn.Hidden = false;
			this.m_cpuNameColumn.ImageOffset = 4;
			this.m_cpuNameColumn.IntegralHeight = false;
			this.m_cpuNameColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuNameColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuNameColumn.LinkLabel = false;
			this.m_cpuNameColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuNameColumn.Tag = null;
			this.m_cpuNameColumn.Text = resources.GetString("m_cpuNameColumn.Text");
			this.m_cpuNameColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuNameColumn.TextAlign")));
			this.m_cpuNameColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.m_cpuNameColumn.TransparentColor = System.Drawing.Color.White;
			this.m_cpuNameColumn.ValidateValue = false;
			this.m_cpuNameColumn.Width = ((int)(resources.GetObject("m_cpuNameColumn.Width")));
			this.m_cpuNameColumn.WidthEx = 185;
			// 
			// m_cpuMinColumn
			// 
			this.m_cpuMinColumn.AllowDuplicateText = true;
			this.m_cpuMinColumn.AntiAliasedText = false;
			this.m_cpuMinColumn.CanDrag = true;
			this.m_cpuMinColumn.CanEdit = true;
			this.m_cpuMinColumn.CanResize = true;
			this.m_cpuMinColumn.CanSort = true;
			this.m_cpuMinColumn.ColumnImage = null;
			this.m_cpuMinColumn.ColumnImageCount = 1;
			this.m_cpuMinColumn.ColumnImageCountEx = 1;
			this.m_cpuMinColumn.ColumnImageEx = null;
			this.m_cpuMinColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.m_cpuMinColumn.Custom = false;
			this.m_cpuMinColumn.Disabled = false;
			this.m_cpuMinColumn.HeaderImage = null;
			this.m_cpuMinColumn.Hidden = false;
			this.m_cpuMinColumn.ImageOffset = 4;
			this.m_cpuMinColumn.IntegralHeight = false;
			this.m_cpuMinColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuMinColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuMinColumn.LinkLabel = false;
			this.m_cpuMinColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuMinColumn.Tag = null;
			this.m_cpuMinColumn.Text = resources.GetString("m_cpuMinColumn.Text");
			this.m_cpuMinColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuMinColumn.TextAlign")));
			this.m_cpuMinColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.m_cpuMinColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuMinColumn.ValidateValue = true;
			this.m_cpuMinColumn.Width = ((int)(resources.GetObject("m_cpuMinColumn.Width")));
			this.m_cpuMinColumn.WidthEx = 120;
			// 
			// m_cpuMaxColumn
			// 
			this.m_cpuMaxColumn.AllowDuplicateText = true;
			this.m_cpuMaxColumn.AntiAliasedText = false;
			this.m_cpuMaxColumn.CanDrag = true;
			this.m_cpuMaxColumn.CanEdit = true;
			this.m_cpuMaxColumn.CanResize = true;
			this.m_cpuMaxColumn.CanSort = true;
			this.m_cpuMaxColumn.ColumnImage = null;
			this.m_cpuMaxColumn.ColumnImageCount = 1;
			this.m_cpuMaxColumn.ColumnImageCountEx = 1;
			this.m_cpuMaxColumn.ColumnImageEx = null;
			this.m_cpuMaxColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.m_cpuMaxColumn.Custom = false;
			this.m_cpuMaxColumn.Disabled = false;
			this.m_cpuMaxColumn.HeaderImage = null;
			this.m_cpuMaxColumn.Hidden = false;
			this.m_cpuMaxColumn.ImageOffset = 4;
			this.m_cpuMaxColumn.IntegralHeight = false;
			this.m_cpuMaxColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuMaxColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuMaxColumn.LinkLabel = false;
			this.m_cpuMaxColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuMaxColumn.Tag = null;
			this.m_cpuMaxColumn.Text = resources.GetString("m_cpuMaxColumn.Text");
			this.m_cpuMaxColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuMaxColumn.TextAlign")));
			this.m_cpuMaxColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.UpDown;
			this.m_cpuMaxColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuMaxColumn.ValidateValue = true;
			this.m_cpuMaxColumn.Width = ((int)(resources.GetObject("m_cpuMaxColumn.Width")));
			this.m_cpuMaxColumn.WidthEx = 100;
			// 
			// m_cpuSharesColumn
			// 
			this.m_cpuSharesColumn.AllowDuplicateText = true;
			this.m_cpuSharesColumn.AntiAliasedText = false;
			this.m_cpuSharesColumn.CanDrag = true;
			this.m_cpuSharesColumn.CanEdit = true;
			this.m_cpuSharesColumn.CanResize = true;
			this.m_cpuSharesColumn.CanSort = true;
			this.m_cpuSharesColumn.ColumnImage = null;
			this.m_cpuSharesColumn.ColumnImageCount = 1;
			this.m_cpuSharesColumn.ColumnImageCountEx = 1;
			this.m_cpuSharesColumn.ColumnImageEx = null;
			this.m_cpuSharesColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
			this.m_cpuSharesColumn.Custom = false;
			this.m_cpuSharesColumn.Disabled = false;
			this.m_cpuSharesColumn.HeaderImage = null;
			this.m_cpuSharesColumn.Hidden = false;
			this.m_cpuSharesColumn.ImageOffset = 4;
			this.m_cpuSharesColumn.IntegralHeight = false;
			this.m_cpuSharesColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuSharesColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuSharesColumn.LinkLabel = false;
			this.m_cpuSharesColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuSharesColumn.Tag = null;
			this.m_cpuSharesColumn.Text = resources.GetString("m_cpuSharesColumn.Text");
			this.m_cpuSharesColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuSharesColumn.TextAlign")));
			this.m_cpuSharesColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.ComboBox;
			this.m_cpuSharesColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuSharesColumn.ValidateValue = false;
			this.m_cpuSharesColumn.Width = ((int)(resources.GetObject("m_cpuSharesColumn.Width")));
			this.m_cpuSharesColumn.WidthEx = 80;
			// 
			// m_cpuSharesValueColumn
			// 
			this.m_cpuSharesValueColumn.AllowDuplicateText = true;
			this.m_cpuSharesValueColumn.AntiAliasedText = false;
			this.m_cpuSharesValueColumn.CanDrag = true;
			this.m_cpuSharesValueColumn.CanEdit = true;
			this.m_cpuSharesValueColumn.CanResize = true;
			this.m_cpuSharesValueColumn.CanSort = true;
			this.m_cpuSharesValueColumn.ColumnImage = null;
			this.m_cpuSharesValueColumn.ColumnImageCount = 1;
			this.m_cpuSharesValueColumn.ColumnImageCountEx = 1;
			this.m_cpuSharesValueColumn.ColumnImageEx = null;
			this.m_cpuSharesValueColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.m_cpuSharesValueColumn.Custom = false;
			this.m_cpuSharesValueColumn.Disabled = false;
			this.m_cpuSharesValueColumn.HeaderImage = null;
			this.m_cpuSharesValueColumn.Hidden = false;
			this.m_cpuSharesValueColumn.ImageOffset = 4;
			this.m_cpuSharesValueColumn.IntegralHeight = false;
			this.m_cpuSharesValueColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuSharesValueColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuSharesValueColumn.LinkLabel = false;
			this.m_cpuSharesValueColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuSharesValueColumn.Tag = null;
			this.m_cpuSharesValueColumn.Text = resources.GetString("m_cpuSharesValueColumn.Text");
			this.m_cpuSharesValueColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuSharesValueColumn.TextAlign")));
			this.m_cpuSharesValueColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.m_cpuSharesValueColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuSharesValueColumn.ValidateValue = true;
			this.m_cpuSharesValueColumn.Width = ((int)(resources.GetObject("m_cpuSharesValueColumn.Width")));
			this.m_cpuSharesValueColumn.WidthEx = 110;
			// 
			// m_cpuSharesValuePctColumn
			// 
			this.m_cpuSharesValuePctColumn.AllowDuplicateText = true;
			this.m_cpuSharesValuePctColumn.AntiAliasedText = false;
			this.m_cpuSharesValuePctColumn.CanDrag = true;
			this.m_cpuSharesValuePctColumn.CanEdit = false;
			this.m_cpuSharesValuePctColumn.CanResize = true;
			this.m_cpuSharesValuePctColumn.CanSort = true;
			this.m_cpuSharesValuePctColumn.ColumnImage = null;
			this.m_cpuSharesValuePctColumn.ColumnImageCount = 1;
			this.m_cpuSharesValuePctColumn.ColumnImageCountEx = 1;
			this.m_cpuSharesValuePctColumn.ColumnImageEx = null;
			this.m_cpuSharesValuePctColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Numeric;
			this.m_cpuSharesValuePctColumn.Custom = false;
			this.m_cpuSharesValuePctColumn.Disabled = false;
			this.m_cpuSharesValuePctColumn.HeaderImage = null;
			this.m_cpuSharesValuePctColumn.Hidden = false;
			this.m_cpuSharesValuePctColumn.ImageOffset = 4;
			this.m_cpuSharesValuePctColumn.IntegralHeight = false;
			this.m_cpuSharesValuePctColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuSharesValuePctColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuSharesValuePctColumn.LinkLabel = false;
			this.m_cpuSharesValuePctColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuSharesValuePctColumn.Tag = null;
			this.m_cpuSharesValuePctColumn.Text = resources.GetString("m_cpuSharesValuePctColumn.Text");
			this.m_cpuSharesValuePctColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuSharesValuePctColumn.TextAlign")));
			this.m_cpuSharesValuePctColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.m_cpuSharesValuePctColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuSharesValuePctColumn.ValidateValue = false;
			this.m_cpuSharesValuePctColumn.Width = ((int)(resources.GetObject("m_cpuSharesValuePctColumn.Width")));
			this.m_cpuSharesValuePctColumn.WidthEx = 110;
			// 
			// m_cpuTypeColumn
			// 
			this.m_cpuTypeColumn.AllowDuplicateText = true;
			this.m_cpuTypeColumn.AntiAliasedText = false;
			this.m_cpuTypeColumn.CanDrag = true;
			this.m_cpuTypeColumn.CanEdit = true;
			this.m_cpuTypeColumn.CanResize = true;
			this.m_cpuTypeColumn.CanSort = true;
			this.m_cpuTypeColumn.ColumnImage = null;
			this.m_cpuTypeColumn.ColumnImageCount = 1;
			this.m_cpuTypeColumn.ColumnImageCountEx = 1;
			this.m_cpuTypeColumn.ColumnImageEx = null;
			this.m_cpuTypeColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
			this.m_cpuTypeColumn.Custom = false;
			this.m_cpuTypeColumn.Disabled = false;
			this.m_cpuTypeColumn.HeaderImage = null;
			this.m_cpuTypeColumn.Hidden = false;
			this.m_cpuTypeColumn.ImageOffset = 4;
			this.m_cpuTypeColumn.IntegralHeight = false;
			this.m_cpuTypeColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.m_cpuTypeColumn.LinkColor = System.Drawing.Color.Blue;
			this.m_cpuTypeColumn.LinkLabel = false;
			this.m_cpuTypeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_cpuTypeColumn.Tag = null;
			this.m_cpuTypeColumn.Text = resources.GetString("m_cpuTypeColumn.Text");
			this.m_cpuTypeColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_cpuTypeColumn.TextAlign")));
			this.m_cpuTypeColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.ComboBox;
			this.m_cpuTypeColumn.TransparentColor = System.Drawing.Color.Empty;
			this.m_cpuTypeColumn.ValidateValue = false;
			this.m_cpuTypeColumn.Width = ((int)(resources.GetObject("m_cpuTypeColumn.Width")));
			this.m_cpuTypeColumn.WidthEx = 80;
			// 
			// CPUView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_cpuList);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CPUView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ViewID = EvteTo.CustomControls.ViewID.CPUView;
			this.ViewType = EvteTo.CustomControls.ViewType.CPU;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CPUView() {
			InitializeComponent();
			m_cpuList.ResourceType = ResourceType.CPU;
		}

		/// <summary>
		/// Initializes member variables.
		/// </summary>
		/// <param name="main">the main window form</param>
		/// <param name="parent">the parent of the view</param>
		/// <param name="styleEx">the stylex</param>
		public override void Init(System.Windows.Forms.Form main, Control parent, long styleEx) {
			base.Init(main, parent, styleEx);

			ColumnHeaderCollection columns = new ColumnHeaderCollection();
			columns.Add(m_cpuNameColumn);
			m_cpuList.DefaultFilterColumns = columns;
			m_cpuList.CacheFilteredItems = true;
			base.CreateFilterControl(m_cpuList);
			FilterControl.Visible = false;
		}

		public ColumnHeaderEx NameColumn {
			get {
				return m_cpuNameColumn;
			}
		}

		/// <summary>
		/// Invokes rename if enabled.
		/// </summary>
		/// <returns></returns>
		public override bool DoRename() {
			return ((ListViewEx) m_cpuList).DoRename();
		}

		/// <summary>
		/// Removes if enabled.
		/// </summary>
		/// <returns></returns>
		public override bool DoRemove() {
			return ((ListViewEx) m_cpuList).DoDelete();
		}

		/// <summary>
		/// Returns the current selection object.
		/// </summary>
		/// <param name="ignoreFocus"></param>
		/// <returns></returns>
		public override System.Collections.ArrayList GetCurrSelectionObject(bool ignoreFocus) {
			if (ignoreFocus || m_cpuList.Focused) {
				return ((ListViewEx)m_cpuList).GetSelection();
			}
			return null;
		}

		/// <summary>
		/// Returns the current selectable control.
		/// </summary>
		/// <param name="ignoreCount"></param>
		/// <returns></returns>
		public override Control Selectable(bool ignoreCount) {
			if (ignoreCount || m_cpuList.Items.Count > 0) {
				return m_cpuList;
			}
			return null;
		}

		/// <summary>
		/// Selects the list when the view comes to the front.
		/// </summary>
		public override void ViewActivated() {
			base.ViewActivated();
			m_cpuList.Select();
		}
	}
}
