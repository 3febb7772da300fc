namespace VpxClient.Cluster.Migration {
    partial class MigrationHistoryView {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationHistoryView));
            this.mMigrationHistoryList = new VpxClient.Cluster.Migration.MigrationHistoryList();
            this.columnAction = new EvteTo.CustomControls.ColumnHeaderEx();
            this.columnTime = new EvteTo.CustomControls.ColumnHeaderEx();
            this.SuspendLayout();
            // 
            // mMigrationHistoryList
            // 
            this.mMigrationHistoryList.AntiAliasedText = false;
            this.mMigrationHistoryList.AutoResizeVertical = false;
            this.mMigrationHistoryList.AutoSizeLastCol = false;
            this.mMigrationHistoryList.BackColor = System.Drawing.Color.White;
            this.mMigrationHistoryList.CacheFilteredItems = false;
            this.mMigrationHistoryList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMigrationHistoryList.CenterDraw = true;
            this.mMigrationHistoryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnAction,
            this.columnTime});
            this.mMigrationHistoryList.ColumnsEx.Add(this.columnAction);
            this.mMigrationHistoryList.ColumnsEx.Add(this.columnTime);
            this.mMigrationHistoryList.DefaultFilterColumns = null;
            this.mMigrationHistoryList.DefaultImageColumn = 0;
            this.mMigrationHistoryList.DefaultShowFiltering = false;
            this.mMigrationHistoryList.DesignProp = true;
            this.mMigrationHistoryList.DisplayMessage = "";
            resources.ApplyResources(this.mMigrationHistoryList, "mMigrationHistoryList");
            this.mMigrationHistoryList.DoubleBuffer = true;
            this.mMigrationHistoryList.DrawGrid = false;
            this.mMigrationHistoryList.EnableContextMenu = true;
            this.mMigrationHistoryList.EnableDelete = false;
            this.mMigrationHistoryList.EnableDrag = true;
            this.mMigrationHistoryList.EnableRename = true;
            this.mMigrationHistoryList.EnableSetRedraw = true;
            this.mMigrationHistoryList.EnableSubitemSelection = false;
            this.mMigrationHistoryList.EndDrag = false;
            this.mMigrationHistoryList.EndTrack = false;
            this.mMigrationHistoryList.EscapeEdit = false;
            this.mMigrationHistoryList.FullRowSelect = true;
            this.mMigrationHistoryList.HeaderColumnsWidthProp = "";
            this.mMigrationHistoryList.HeaderControlHeight = 17;
            this.mMigrationHistoryList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
            this.mMigrationHistoryList.InsertItems = false;
            this.mMigrationHistoryList.IntegralHeight = false;
            this.mMigrationHistoryList.ItemHeight = 17;
            this.mMigrationHistoryList.Loading = false;
            this.mMigrationHistoryList.MaxLengthInlineEditing = 80;
            this.mMigrationHistoryList.Name = "mMigrationHistoryList";
            this.mMigrationHistoryList.SavePropWhenDestroyed = false;
            this.mMigrationHistoryList.SavePropWhenModified = true;
            this.mMigrationHistoryList.SortedColumnProp = "";
            this.mMigrationHistoryList.SubitemSelectionIndex = -1;
            this.mMigrationHistoryList.UseCompatibleStateImageBehavior = false;
            this.mMigrationHistoryList.UseHeaderFont = true;
            this.mMigrationHistoryList.View = System.Windows.Forms.View.Details;
            // 
            // columnAction
            // 
            resources.ApplyResources(this.columnAction, "columnAction");
            this.columnAction.HeaderImage = null;
            this.columnAction.ColumnImageEx = null;
            // 
            // columnTime
            // 
            resources.ApplyResources(this.columnTime, "columnTime");
            this.columnTime.ColumnImage = null;
            this.columnTime.HeaderImage = null;
            this.columnTime.ColumnImageEx = null;
            // 
            // MigrationHistoryView
            // 
            this.Controls.Add(this.mMigrationHistoryList);
            this.Name = "MigrationHistoryView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

    }
}
