#pragma warning disable 1591
namespace VpxClient
{
   partial class AclView
   {
      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AclView));
         this.aclList = new VpxClient.AclList();
         this.columnHeaderExUser = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExRole = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExEntity = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // aclList
         // 
         this.aclList.AccessibleDescription = resources.GetString("aclList.AccessibleDescription");
         this.aclList.AccessibleName = resources.GetString("aclList.AccessibleName");
         this.aclList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("aclList.Alignment")));
         this.aclList.AllowColumnReorder = true;
         this.aclList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("aclList.Anchor")));
         this.aclList.AntiAliasedText = false;
         this.aclList.AutoResizeVertical = false;
         this.aclList.AutoSize = false;
         this.aclList.BackColor = System.Drawing.Color.White;
         this.aclList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aclList.BackgroundImage")));
         this.aclList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.aclList.CacheFilteredItems = false;
         this.aclList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.aclList.CenterDraw = true;
         this.aclList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.columnHeaderExUser,
                                                                                      this.columnHeaderExRole,
                                                                                      this.columnHeaderExEntity});
         this.aclList.ColumnsEx.Add(this.columnHeaderExUser);
         this.aclList.ColumnsEx.Add(this.columnHeaderExRole);
         this.aclList.ColumnsEx.Add(this.columnHeaderExEntity);
         this.aclList.DefaultFilterColumns = null;
         this.aclList.DefaultShowFiltering = false;
         this.aclList.DesignProp = false;
         this.aclList.DisplayMessage = "";
         this.aclList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("aclList.Dock")));
         this.aclList.DoubleBuffer = true;
         this.aclList.DrawGrid = false;
         this.aclList.EnableContextMenu = true;
         this.aclList.Enabled = ((bool)(resources.GetObject("aclList.Enabled")));
         this.aclList.EnableDelete = false;
         this.aclList.EnableDrag = true;
         this.aclList.EnableRename = true;
         this.aclList.EnableSetRedraw = true;
         this.aclList.EnableSubitemSelection = false;
         this.aclList.EndDrag = false;
         this.aclList.EndTrack = false;
         this.aclList.EscapeEdit = false;
         this.aclList.Filtered = false;
         this.aclList.Font = ((System.Drawing.Font)(resources.GetObject("aclList.Font")));
         this.aclList.FullRowSelect = true;
         this.aclList.HeaderColumnsWidthProp = "";
         this.aclList.HeaderControlHeight = 17;
         this.aclList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Gradient;
         this.aclList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("aclList.ImeMode")));
         this.aclList.InsertItems = false;
         this.aclList.IntegralHeight = false;
         this.aclList.ItemHeight = 17;
         this.aclList.LabelWrap = ((bool)(resources.GetObject("aclList.LabelWrap")));
         this.aclList.Loading = false;
         this.aclList.Location = ((System.Drawing.Point)(resources.GetObject("aclList.Location")));
         this.aclList.Name = "aclList";
         this.aclList.OwnerDraw = false;
         this.aclList.Path = "";
         this.aclList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("aclList.RightToLeft")));
         this.aclList.SavePropWhenDestroyed = false;
         this.aclList.SavePropWhenModified = true;
         this.aclList.Size = ((System.Drawing.Size)(resources.GetObject("aclList.Size")));
         this.aclList.SortedColumnProp = "";
         this.aclList.SubitemSelectionIndex = -1;
         this.aclList.TabIndex = ((int)(resources.GetObject("aclList.TabIndex")));
         this.aclList.Text = resources.GetString("aclList.Text");
         this.aclList.UseHeaderFont = true;
         this.aclList.View = System.Windows.Forms.View.Details;
         this.aclList.Visible = ((bool)(resources.GetObject("aclList.Visible")));
         // 
         // columnHeaderExUser
         // 
         this.columnHeaderExUser.AllowDuplicateText = true;
         this.columnHeaderExUser.AntiAliasedText = false;
         this.columnHeaderExUser.CanDrag = true;
         this.columnHeaderExUser.CanEdit = false;
         this.columnHeaderExUser.CanResize = true;
         this.columnHeaderExUser.CanSort = true;
         this.columnHeaderExUser.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("columnHeaderExUser.ColumnImage")));
         this.columnHeaderExUser.ColumnImageCount = 3;
         this.columnHeaderExUser.ColumnImageCountEx = 1;
         this.columnHeaderExUser.ColumnImageEx = null;
         this.columnHeaderExUser.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderExUser.Custom = false;
         this.columnHeaderExUser.Disabled = false;
         this.columnHeaderExUser.HeaderImage = null;
         this.columnHeaderExUser.Hidden = false;
         this.columnHeaderExUser.ImageOffset = 4;
         this.columnHeaderExUser.IntegralHeight = false;
         this.columnHeaderExUser.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.columnHeaderExUser.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExUser.LinkLabel = false;
         this.columnHeaderExUser.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExUser.Tag = null;
         this.columnHeaderExUser.Text = resources.GetString("columnHeaderExUser.Text");
         this.columnHeaderExUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExUser.TextAlign")));
         this.columnHeaderExUser.TextBoxType = EvteTo.CustomControls.TextBoxType.Standard;
         this.columnHeaderExUser.TransparentColor = System.Drawing.Color.Aqua;
         this.columnHeaderExUser.ValidateValue = false;
         this.columnHeaderExUser.Width = ((int)(resources.GetObject("columnHeaderExUser.Width")));
         this.columnHeaderExUser.WidthEx = 250;
         // 
         // columnHeaderExRole
         // 
         this.columnHeaderExRole.AllowDuplicateText = true;
         this.columnHeaderExRole.AntiAliasedText = false;
         this.columnHeaderExRole.CanDrag = true;
         this.columnHeaderExRole.CanEdit = false;
         this.columnHeaderExRole.CanResize = true;
         this.columnHeaderExRole.CanSort = true;
         this.columnHeaderExRole.ColumnImage = null;
         this.columnHeaderExRole.ColumnImageCount = 1;
         this.columnHeaderExRole.ColumnImageCountEx = 1;
         this.columnHeaderExRole.ColumnImageEx = null;
         this.columnHeaderExRole.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderExRole.Custom = false;
         this.columnHeaderExRole.Disabled = false;
         this.columnHeaderExRole.HeaderImage = null;
         this.columnHeaderExRole.Hidden = false;
         this.columnHeaderExRole.ImageOffset = 4;
         this.columnHeaderExRole.IntegralHeight = false;
         this.columnHeaderExRole.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.columnHeaderExRole.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExRole.LinkLabel = false;
         this.columnHeaderExRole.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExRole.Tag = null;
         this.columnHeaderExRole.Text = resources.GetString("columnHeaderExRole.Text");
         this.columnHeaderExRole.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExRole.TextAlign")));
         this.columnHeaderExRole.TextBoxType = EvteTo.CustomControls.TextBoxType.Standard;
         this.columnHeaderExRole.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderExRole.ValidateValue = false;
         this.columnHeaderExRole.Width = ((int)(resources.GetObject("columnHeaderExRole.Width")));
         this.columnHeaderExRole.WidthEx = 100;
         // 
         // columnHeaderExEntity
         // 
         this.columnHeaderExEntity.AllowDuplicateText = true;
         this.columnHeaderExEntity.AntiAliasedText = false;
         this.columnHeaderExEntity.CanDrag = true;
         this.columnHeaderExEntity.CanEdit = false;
         this.columnHeaderExEntity.CanResize = true;
         this.columnHeaderExEntity.CanSort = true;
         this.columnHeaderExEntity.ColumnImage = null;
         this.columnHeaderExEntity.ColumnImageCount = 1;
         this.columnHeaderExEntity.ColumnImageCountEx = 1;
         this.columnHeaderExEntity.ColumnImageEx = null;
         this.columnHeaderExEntity.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderExEntity.Custom = false;
         this.columnHeaderExEntity.Disabled = false;
         this.columnHeaderExEntity.HeaderImage = null;
         this.columnHeaderExEntity.Hidden = false;
         this.columnHeaderExEntity.ImageOffset = 4;
         this.columnHeaderExEntity.IntegralHeight = false;
         this.columnHeaderExEntity.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.columnHeaderExEntity.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExEntity.LinkLabel = false;
         this.columnHeaderExEntity.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExEntity.Tag = null;
         this.columnHeaderExEntity.Text = resources.GetString("columnHeaderExEntity.Text");
         this.columnHeaderExEntity.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExEntity.TextAlign")));
         this.columnHeaderExEntity.TextBoxType = EvteTo.CustomControls.TextBoxType.Standard;
         this.columnHeaderExEntity.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderExEntity.ValidateValue = false;
         this.columnHeaderExEntity.Width = ((int)(resources.GetObject("columnHeaderExEntity.Width")));
         this.columnHeaderExEntity.WidthEx = 100;
         // 
         // AclView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.aclList);
         this.DockPadding.All = 4;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "AclView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.Perm;
         this.ViewType = EvteTo.CustomControls.ViewType.All;
         this.ResumeLayout(false);

      }

      #endregion
   }
}
#pragma warning restore 1591
