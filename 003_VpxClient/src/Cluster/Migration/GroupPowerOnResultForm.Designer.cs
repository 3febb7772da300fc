namespace VpxClient.Cluster.Migration {
    partial class GroupPowerOnResultForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            EvteTo.CustomControls.ColumnHeaderEx staticColumnHeaderExSucc;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupPowerOnResultForm));
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mTabPageRecs = new System.Windows.Forms.TabPage();
            this.staticLabelRecInfo = new System.Windows.Forms.Label();
            this.staticLabelPriority = new System.Windows.Forms.Label();
            this.staticLabelRec = new System.Windows.Forms.Label();
            this.mTabPageFails = new System.Windows.Forms.TabPage();
            this.staticLabelFailed = new System.Windows.Forms.Label();
            this.mListViewExFailed = new EvteTo.CustomControls.ListViewEx();
            this.staticColumnHeaderExFailed = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mTabPageAutos = new System.Windows.Forms.TabPage();
            this.mListViewExSuccess = new EvteTo.CustomControls.ListViewEx();
            this.staticLabelAttempted = new System.Windows.Forms.Label();
            this.mButtonApply = new System.Windows.Forms.Button();
            this.mButtonCancelOrOK = new System.Windows.Forms.Button();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mRecommendationTable = new VpxClient.Cluster.Migration.RecommendationTable();
            staticColumnHeaderExSucc = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mTabControl.SuspendLayout();
            this.mTabPageRecs.SuspendLayout();
            this.mTabPageFails.SuspendLayout();
            this.mTabPageAutos.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticColumnHeaderExSucc
            // 
            staticColumnHeaderExSucc.AllowDuplicateText = true;
            staticColumnHeaderExSucc.AntiAliasedText = false;
            staticColumnHeaderExSucc.CanCollapseExpand = false;
            staticColumnHeaderExSucc.CanDrag = false;
            staticColumnHeaderExSucc.CanEdit = false;
            staticColumnHeaderExSucc.CanResize = false;
            staticColumnHeaderExSucc.CanSort = false;
            staticColumnHeaderExSucc.CollapseExpandImage = null;
            staticColumnHeaderExSucc.CollapseExpandImageCount = 1;
            staticColumnHeaderExSucc.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            staticColumnHeaderExSucc.ColumnImage = null;
            staticColumnHeaderExSucc.ColumnImageCount = 1;
            staticColumnHeaderExSucc.ColumnImageCountEx = 1;
            staticColumnHeaderExSucc.ColumnImageEx = null;
            staticColumnHeaderExSucc.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Normal;
            staticColumnHeaderExSucc.Custom = false;
            staticColumnHeaderExSucc.Disabled = false;
            staticColumnHeaderExSucc.HeaderImage = null;
            staticColumnHeaderExSucc.Hidden = false;
            staticColumnHeaderExSucc.ImageOffset = 4;
            staticColumnHeaderExSucc.IntegralHeight = false;
            staticColumnHeaderExSucc.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            staticColumnHeaderExSucc.LinkColor = System.Drawing.Color.Blue;
            staticColumnHeaderExSucc.LinkLabel = false;
            staticColumnHeaderExSucc.SortOrder = System.Windows.Forms.SortOrder.None;
            staticColumnHeaderExSucc.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            staticColumnHeaderExSucc.TransparentColor = System.Drawing.Color.Empty;
            staticColumnHeaderExSucc.ValidateValue = false;
            resources.ApplyResources(staticColumnHeaderExSucc, "staticColumnHeaderExSucc");
            staticColumnHeaderExSucc.WidthEx = 600;
            // 
            // mTabControl
            // 
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.Add(this.mTabPageRecs);
            this.mTabControl.Controls.Add(this.mTabPageFails);
            this.mTabControl.Controls.Add(this.mTabPageAutos);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPageRecs
            // 
            this.mTabPageRecs.Controls.Add(this.staticLabelRecInfo);
            this.mTabPageRecs.Controls.Add(this.staticLabelPriority);
            this.mTabPageRecs.Controls.Add(this.staticLabelRec);
            this.mTabPageRecs.Controls.Add(this.mRecommendationTable);
            resources.ApplyResources(this.mTabPageRecs, "mTabPageRecs");
            this.mTabPageRecs.Name = "mTabPageRecs";
            this.mTabPageRecs.UseVisualStyleBackColor = true;
            // 
            // staticLabelRecInfo
            // 
            resources.ApplyResources(this.staticLabelRecInfo, "staticLabelRecInfo");
            this.staticLabelRecInfo.Name = "staticLabelRecInfo";
            // 
            // staticLabelPriority
            // 
            resources.ApplyResources(this.staticLabelPriority, "staticLabelPriority");
            this.staticLabelPriority.Name = "staticLabelPriority";
            // 
            // staticLabelRec
            // 
            resources.ApplyResources(this.staticLabelRec, "staticLabelRec");
            this.staticLabelRec.Name = "staticLabelRec";
            // 
            // mTabPageFails
            // 
            this.mTabPageFails.Controls.Add(this.staticLabelFailed);
            this.mTabPageFails.Controls.Add(this.mListViewExFailed);
            resources.ApplyResources(this.mTabPageFails, "mTabPageFails");
            this.mTabPageFails.Name = "mTabPageFails";
            this.mTabPageFails.UseVisualStyleBackColor = true;
            // 
            // staticLabelFailed
            // 
            resources.ApplyResources(this.staticLabelFailed, "staticLabelFailed");
            this.staticLabelFailed.Name = "staticLabelFailed";
            // 
            // mListViewExFailed
            // 
            resources.ApplyResources(this.mListViewExFailed, "mListViewExFailed");
            this.mListViewExFailed.AntiAliasedText = false;
            this.mListViewExFailed.AutoResizeVertical = false;
            this.mListViewExFailed.AutoSizeLastCol = false;
            this.mListViewExFailed.CacheFilteredItems = false;
            this.mListViewExFailed.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListViewExFailed.CausesValidation = false;
            this.mListViewExFailed.CenterDraw = true;
            this.mListViewExFailed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.staticColumnHeaderExFailed});
            this.mListViewExFailed.ColumnsEx.Add(this.staticColumnHeaderExFailed);
            this.mListViewExFailed.DefaultFilterColumns = null;
            this.mListViewExFailed.DefaultImageColumn = 0;
            this.mListViewExFailed.DefaultShowFiltering = false;
            this.mListViewExFailed.DesignProp = true;
            this.mListViewExFailed.DisplayMessage = "";
            this.mListViewExFailed.DoubleBuffer = true;
            this.mListViewExFailed.DrawGrid = false;
            this.mListViewExFailed.EnableContextMenu = false;
            this.mListViewExFailed.EnableDelete = false;
            this.mListViewExFailed.EnableDrag = false;
            this.mListViewExFailed.EnableRename = false;
            this.mListViewExFailed.EnableSetRedraw = true;
            this.mListViewExFailed.EnableShowInView = false;
            this.mListViewExFailed.EnableShowInViewColor = false;
            this.mListViewExFailed.EnableSubitemSelection = false;
            this.mListViewExFailed.EndDrag = false;
            this.mListViewExFailed.EndTrack = false;
            this.mListViewExFailed.EscapeEdit = false;
            this.mListViewExFailed.FullRowSelect = true;
            this.mListViewExFailed.HeaderColumnsWidthProp = "";
            this.mListViewExFailed.HeaderControlHeight = 17;
            this.mListViewExFailed.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
            this.mListViewExFailed.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mListViewExFailed.InitialExpandState = true;
            this.mListViewExFailed.InsertItems = false;
            this.mListViewExFailed.IntegralHeight = false;
            this.mListViewExFailed.ItemHeight = 17;
            this.mListViewExFailed.Loading = false;
            this.mListViewExFailed.MaxLengthInlineEditing = 80;
            this.mListViewExFailed.MultiSelect = false;
            this.mListViewExFailed.Name = "mListViewExFailed";
            this.mListViewExFailed.RemovingItems = false;
            this.mListViewExFailed.SavePropWhenDestroyed = false;
            this.mListViewExFailed.SavePropWhenModified = false;
            this.mListViewExFailed.SortedColumnProp = "";
            this.mListViewExFailed.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.mListViewExFailed.SubitemSelectionIndex = -1;
            this.mListViewExFailed.UseCompatibleStateImageBehavior = false;
            this.mListViewExFailed.UseHeaderFont = true;
            this.mListViewExFailed.View = System.Windows.Forms.View.List;
            // 
            // staticColumnHeaderExFailed
            // 
            resources.ApplyResources(this.staticColumnHeaderExFailed, "staticColumnHeaderExFailed");
            this.staticColumnHeaderExFailed.CollapseExpandImage = null;
            this.staticColumnHeaderExFailed.ColumnImage = null;
            this.staticColumnHeaderExFailed.ColumnImageEx = null;
            this.staticColumnHeaderExFailed.HeaderImage = null;
            // 
            // mTabPageAutos
            // 
            this.mTabPageAutos.Controls.Add(this.mListViewExSuccess);
            this.mTabPageAutos.Controls.Add(this.staticLabelAttempted);
            resources.ApplyResources(this.mTabPageAutos, "mTabPageAutos");
            this.mTabPageAutos.Name = "mTabPageAutos";
            this.mTabPageAutos.UseVisualStyleBackColor = true;
            // 
            // mListViewExSuccess
            // 
            resources.ApplyResources(this.mListViewExSuccess, "mListViewExSuccess");
            this.mListViewExSuccess.AntiAliasedText = false;
            this.mListViewExSuccess.AutoResizeVertical = false;
            this.mListViewExSuccess.AutoSizeLastCol = false;
            this.mListViewExSuccess.CacheFilteredItems = false;
            this.mListViewExSuccess.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListViewExSuccess.CausesValidation = false;
            this.mListViewExSuccess.CenterDraw = true;
            this.mListViewExSuccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            staticColumnHeaderExSucc});
            this.mListViewExSuccess.ColumnsEx.Add(staticColumnHeaderExSucc);
            this.mListViewExSuccess.DefaultFilterColumns = null;
            this.mListViewExSuccess.DefaultImageColumn = 0;
            this.mListViewExSuccess.DefaultShowFiltering = false;
            this.mListViewExSuccess.DesignProp = true;
            this.mListViewExSuccess.DisplayMessage = "";
            this.mListViewExSuccess.DoubleBuffer = true;
            this.mListViewExSuccess.DrawGrid = false;
            this.mListViewExSuccess.EnableContextMenu = false;
            this.mListViewExSuccess.EnableDelete = false;
            this.mListViewExSuccess.EnableDrag = false;
            this.mListViewExSuccess.EnableRename = false;
            this.mListViewExSuccess.EnableSetRedraw = true;
            this.mListViewExSuccess.EnableShowInView = false;
            this.mListViewExSuccess.EnableShowInViewColor = false;
            this.mListViewExSuccess.EnableSubitemSelection = false;
            this.mListViewExSuccess.EndDrag = false;
            this.mListViewExSuccess.EndTrack = false;
            this.mListViewExSuccess.EscapeEdit = false;
            this.mListViewExSuccess.FullRowSelect = true;
            this.mListViewExSuccess.HeaderColumnsWidthProp = "";
            this.mListViewExSuccess.HeaderControlHeight = 17;
            this.mListViewExSuccess.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
            this.mListViewExSuccess.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mListViewExSuccess.InitialExpandState = true;
            this.mListViewExSuccess.InsertItems = false;
            this.mListViewExSuccess.IntegralHeight = false;
            this.mListViewExSuccess.ItemHeight = 17;
            this.mListViewExSuccess.Loading = false;
            this.mListViewExSuccess.MaxLengthInlineEditing = 80;
            this.mListViewExSuccess.MultiSelect = false;
            this.mListViewExSuccess.Name = "mListViewExSuccess";
            this.mListViewExSuccess.RemovingItems = false;
            this.mListViewExSuccess.SavePropWhenDestroyed = false;
            this.mListViewExSuccess.SavePropWhenModified = false;
            this.mListViewExSuccess.SortedColumnProp = "";
            this.mListViewExSuccess.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.mListViewExSuccess.SubitemSelectionIndex = -1;
            this.mListViewExSuccess.UseCompatibleStateImageBehavior = false;
            this.mListViewExSuccess.UseHeaderFont = true;
            this.mListViewExSuccess.View = System.Windows.Forms.View.List;
            // 
            // staticLabelAttempted
            // 
            resources.ApplyResources(this.staticLabelAttempted, "staticLabelAttempted");
            this.staticLabelAttempted.Name = "staticLabelAttempted";
            // 
            // mButtonApply
            // 
            resources.ApplyResources(this.mButtonApply, "mButtonApply");
            this.mButtonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonApply.Name = "mButtonApply";
            this.mButtonApply.UseVisualStyleBackColor = true;
            this.mButtonApply.Click += new System.EventHandler(this.mButtonApply_Click);
            // 
            // mButtonCancelOrOK
            // 
            resources.ApplyResources(this.mButtonCancelOrOK, "mButtonCancelOrOK");
            this.mButtonCancelOrOK.Name = "mButtonCancelOrOK";
            this.mButtonCancelOrOK.UseVisualStyleBackColor = true;
            this.mButtonCancelOrOK.Click += new System.EventHandler(this.mButtonCancelOrOK_Click);
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
            // 
            // mRecommendationTable
            // 
            resources.ApplyResources(this.mRecommendationTable, "mRecommendationTable");
            this.mRecommendationTable.BackColor = System.Drawing.Color.White;
            this.mRecommendationTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mRecommendationTable.MinimumSize = new System.Drawing.Size(583, 100);
            this.mRecommendationTable.Name = "mRecommendationTable";
            this.mRecommendationTable.SingleSelect = false;
            // 
            // GroupPowerOnResultForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mButtonCancelOrOK);
            this.Controls.Add(this.mButtonApply);
            this.Controls.Add(this.mTabControl);
            this.MaximizeBox = false;
            this.Name = "GroupPowerOnResultForm";
            this.mTabControl.ResumeLayout(false);
            this.mTabPageRecs.ResumeLayout(false);
            this.mTabPageRecs.PerformLayout();
            this.mTabPageFails.ResumeLayout(false);
            this.mTabPageAutos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage mTabPageRecs;
        private System.Windows.Forms.TabPage mTabPageAutos;
        private System.Windows.Forms.Button mButtonApply;
        private System.Windows.Forms.Button mButtonCancelOrOK;
        private System.Windows.Forms.Button mButtonHelp;
        private RecommendationTable mRecommendationTable;
        private System.Windows.Forms.Label staticLabelRecInfo;
        private System.Windows.Forms.Label staticLabelAttempted;
        private System.Windows.Forms.Label staticLabelPriority;
        private System.Windows.Forms.Label staticLabelRec;
        private EvteTo.CustomControls.ListViewEx mListViewExSuccess;
        private System.Windows.Forms.TabPage mTabPageFails;
        private EvteTo.CustomControls.ListViewEx mListViewExFailed;
        private EvteTo.CustomControls.ColumnHeaderEx staticColumnHeaderExFailed;
        private System.Windows.Forms.Label staticLabelFailed;
    }
}
