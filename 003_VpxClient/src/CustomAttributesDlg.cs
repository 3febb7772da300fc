/*
 * Hosts a fixed-size dialog that lists custom attribute definitions and passes add and remove
 * clicks to the list control, which does the actual work. The constructor builds the controls,
 * disables removal, wires selection tracking and then fills the list. After that, each selection
 * change turns the remove button on or off.
 */
using System;
using System.Windows.Forms;
using EvteTo.CustomControls;

namespace VpxClient
{
    public class CustomAttributesDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Button m_addButton;
        private VpxClient.CustomAttributesList m_list;
        private EvteTo.CustomControls.ColumnHeaderEx m_nameColumnHeader;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.Button mHelpButton;
        private EvteTo.CustomControls.ColumnHeaderEx m_typeColumnHeader;
        private Button m_removeButton;
        
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpxClient.CustomAttributesDlg));
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.m_list = new VpxClient.CustomAttributesList();
            this.m_nameColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.m_typeColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.SuspendLayout();
            // 
            // m_addButton
            // 
            resources.ApplyResources(this.m_addButton, "m_addButton");
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Click += new System.EventHandler(this.OnAdd);
            // 
            // m_removeButton
            // 
            resources.ApplyResources(this.m_removeButton, "m_removeButton");
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Click += new System.EventHandler(this.OnRemove);
            // 
            // m_closeButton
            // 
            this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_closeButton, "m_closeButton");
            this.m_closeButton.Name = "m_closeButton";
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
            // 
            // m_list
            // 
            this.m_list.AntiAliasedText = false;
            this.m_list.ApplyMultiSelectionChanges = false;
            this.m_list.AutoResizeVertical = false;
            this.m_list.AutoSizeLastCol = false;
            this.m_list.BackColor = System.Drawing.Color.White;
            this.m_list.CacheFilteredItems = false;
            this.m_list.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_list.CenterDraw = true;
            this.m_list.ChangeSelectionOnRightClick = true;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_nameColumnHeader,
            this.m_typeColumnHeader});
            this.m_list.ColumnsEx.Add(this.m_nameColumnHeader);
            this.m_list.ColumnsEx.Add(this.m_typeColumnHeader);
            this.m_list.DefaultFilterColumns = null;
            this.m_list.DefaultImageColumn = 0;
            this.m_list.DefaultImageColumnIndex = -1;
            this.m_list.DefaultInlineEditColumnIndex = -1;
            this.m_list.DefaultShowFiltering = false;
            this.m_list.DesignProp = true;
            this.m_list.DisplayMessage = "";
            this.m_list.DoubleBuffer = true;
            this.m_list.DrawGrid = false;
            this.m_list.EnableContextMenu = true;
            this.m_list.EnableDelete = false;
            this.m_list.EnableDrag = true;
            this.m_list.EnableRename = true;
            this.m_list.EnableSetRedraw = true;
            this.m_list.EnableShowInView = false;
            this.m_list.EnableShowInViewColor = false;
            this.m_list.EnableSubitemSelection = true;
            this.m_list.EndDrag = false;
            this.m_list.EndTrack = false;
            this.m_list.EscapeEdit = false;
            this.m_list.Filtered = false;
            resources.ApplyResources(this.m_list, "m_list");
            this.m_list.FullRowSelect = true;
            this.m_list.HasEmbeddedControls = false;
            this.m_list.HeaderColumnsWidthProp = "";
            this.m_list.HeaderControlHeight = 17;
            this.m_list.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
            this.m_list.InitialExpandState = true;
            this.m_list.InsertItems = false;
            this.m_list.IntegralHeight = false;
            this.m_list.ItemHeight = 17;
            this.m_list.Loading = false;
            this.m_list.MaxLengthInlineEditing = 80;
            this.m_list.Name = "m_list";
            this.m_list.Path = "";
            this.m_list.RawUpdatesListeners = null;
            this.m_list.RemovingItems = false;
            this.m_list.SavePropWhenDestroyed = false;
            this.m_list.SavePropWhenModified = true;
            this.m_list.ShowLines = false;
            this.m_list.SortedColumnProp = "";
            this.m_list.SubitemSelectionIndex = -1;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.UseHeaderFont = true;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.VIService = null;
            // 
            // m_nameColumnHeader
            // 
            resources.ApplyResources(this.m_nameColumnHeader, "m_nameColumnHeader");
            this.m_nameColumnHeader.CheckBoxImage = null;
            this.m_nameColumnHeader.CollapseExpandImage = null;
            this.m_nameColumnHeader.ColumnImage = null;
            this.m_nameColumnHeader.ColumnImageEx = null;
            this.m_nameColumnHeader.HeaderImage = null;
            this.m_nameColumnHeader.RadioButtonImage = null;
            // 
            // m_typeColumnHeader
            // 
            resources.ApplyResources(this.m_typeColumnHeader, "m_typeColumnHeader");
            this.m_typeColumnHeader.CheckBoxImage = null;
            this.m_typeColumnHeader.CollapseExpandImage = null;
            this.m_typeColumnHeader.ColumnImage = null;
            this.m_typeColumnHeader.ColumnImageEx = null;
            this.m_typeColumnHeader.HeaderImage = null;
            this.m_typeColumnHeader.RadioButtonImage = null;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.m_closeButton);
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.m_removeButton);
            this.Controls.Add(this.m_addButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomAttributesDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        public CustomAttributesDlg()
        {
            InitializeComponent();
            // Nothing is selected yet, so removal starts disabled until OnSelectedIndexChanged
            // sees a selected row.
            this.EnableButtons(false);
            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
            this.m_list.SelectedIndexChanged += new System.EventHandler(OnSelectedIndexChanged);

            // The list is filled last, after the selection handler has been attached.
            m_list.AddItems();
        }
        
        private void EnableButtons(bool enable)
        {
            this.m_removeButton.Enabled = enable;
        }

        private void OnAdd(object sender, System.EventArgs e)
        {
            this.m_list.DoAdd();
        }

        private void OnRemove(object sender, System.EventArgs e)
        {
            this.m_list.DoDelete();
        }

        private void OnRename(object sender, System.EventArgs e)
        {
            this.m_list.DoRename();
        }

        /// <summary>
        /// When the list reports that it consumed the key, returning false stops the form from also
        /// treating it as a dialog key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (m_list.DoProcessKey(keyData))
            {
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        //
        // Event Handlers
        //

        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Remove stays enabled only while at least one row is selected, so a selection of zero
            // rows disables it again.
            EnableButtons(m_list.SelectedItems.Count > 0);
        }
        
        //
        // End Event Handlers
        //

        #region Help Button Stuff

        private void mHelpButton_Click(object sender, System.EventArgs e)
        {
            VpxClient.Common.Util.Help.OpenHelp(1024);
        }

        #endregion
    }
}
