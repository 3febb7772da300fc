/*
 * Combines a checkbox inventory tree, a graph manager that draws the maps and a print/export
 * toolbar into one view, and keeps the maps in step with the tree. The constructor links the
 * toolbar back to this view and subscribes to the tree's check and refresh events. Init sets up
 * and docks the child views, PostInit gives the toolbar and graph manager the service connection,
 * and OnFirstActive loads whatever is already checked. After that, each check or uncheck of a
 * managed object adds it to or removes it from the graph manager, and each tree refresh redraws
 * the current map.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Toolbars;
using VirtualInfrastructure;
using VmomiSupport;
using Vmomi;
using VpxClient.Common;

namespace VpxClient.Maps
{
	public class MapsPropView : ViewEx
	{
        private CheckboxNavView m_navView;
        private MapsToolbar mToolbar;
        private GraphManagerView mGraphManager;
		private System.ComponentModel.Container components = null;

		public MapsPropView()
		{
			InitializeComponent();

			mToolbar.SetParent(this);

			m_navView.ShowDomainSelector = false;
			// The name is built from this view's name, which InitializeComponent has already set,
			// so it becomes "MapsPropView.CheckboxNavView".
			m_navView.Name = this.Name + "." + m_navView.GetType().Name;
			m_navView.NodeCheckStateChanged += new VpxClient.Maps.CheckboxNavView.CheckStateChanged(m_navView_NodeCheckStateChanged);
			m_navView.RefreshTreeEvent += new VpxClient.Maps.CheckboxNavView.RefreshTreeEv(m_navView_RefreshTreeEvent);
		}

		public CheckboxNavView NavView
		{
			get { return m_navView; }
		}

		public InventoryMapView CurrentMap
		{
			get { return mGraphManager.CurrentMap; }
		}

		public override void Init(System.Windows.Forms.Form main, System.Windows.Forms.Control parent, long styleEx)
		{
			base.Init (main, parent, styleEx);

            mToolbar.Init(null, this, 0);

            m_navView.HasBorder = true;
            m_navView.ViewType = ViewType.NONE; // NONE disables the buttons
            m_navView.Init(main, this, 6176);
            m_navView.PostInit();
            m_navView.m_splitter.BackColor = System.Drawing.SystemColors.Control;

            mToolbar.Dock = System.Windows.Forms.DockStyle.Top;

            mGraphManager.ViewType = EvteTo.CustomControls.ViewType.NONE; // Don't register the view with view manager
			mGraphManager.Init(main, this, 513);
            mGraphManager.PostInit();

			// Windows Forms docks controls in reverse of their order in the collection, so the
			// toolbar, last in the array, is docked first and the graph manager, first in the
			// array, gets whatever space the toolbar, tree and splitter leave.
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mGraphManager,
                                                       					  m_navView.m_splitter,
                                                       					  m_navView,
																		  this.mToolbar,
																		  });
			// This view wants buttons
            this.Views.Add(m_navView);     // so there'll be some buttons to show in the panel area
			this.Views.Add(mGraphManager); // and the map is put in the large area: "icon panel"
		}

		public override void PostInit()
		{
		    // Both views get the service before base.PostInit and PostInitEx run, so any work
		    // those calls trigger can already reach the server.
		    mToolbar.VIService = Globals.Vmomi.Service;
			mGraphManager.VIService = Globals.Vmomi.Service;
			base.PostInit();
			PostInitEx();
		}

		public override void OnFirstActive()
		{
			base.OnFirstActive();

			// Now the GraphManger can load the checked items
			m_navView.Initialize();
			// The tree must be initialized before its checked objects are read, otherwise the
			// graph manager starts from an empty or stale selection.
			mGraphManager.InitManager(m_navView.GetCheckedManagedObjects());
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapsPropView));
            this.m_navView = new CheckboxNavView();
            this.mGraphManager = new GraphManagerView();
            this.mToolbar = new MapsToolbar();
            // 
            // m_navView
            // 
            this.m_navView.AccessibleDescription = ((string)(resources.GetObject("m_navView.AccessibleDescription")));
            this.m_navView.AccessibleName = ((string)(resources.GetObject("m_navView.AccessibleName")));
            this.m_navView.Active = false;
            this.m_navView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_navView.Anchor")));
            this.m_navView.AutoArrangeButtons = false;
            this.m_navView.AutoScroll = ((bool)(resources.GetObject("m_navView.AutoScroll")));
            this.m_navView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_navView.AutoScrollMargin")));
            this.m_navView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_navView.AutoScrollMinSize")));
            this.m_navView.BackColor = System.Drawing.SystemColors.Control;
            this.m_navView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_navView.BackgroundImage")));
            this.m_navView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.m_navView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_navView.BottomSeparator = false;
            this.m_navView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.m_navView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TEXT_AND_ICON;
            this.m_navView.CanHideToolbar = true;
            this.m_navView.CanShowButtonsTextOptions = true;
            this.m_navView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_navView.Dock")));
            this.m_navView.Enabled = ((bool)(resources.GetObject("m_navView.Enabled")));
            this.m_navView.Font = ((System.Drawing.Font)(resources.GetObject("m_navView.Font")));
            this.m_navView.GapBetweenButtons = 4;
            this.m_navView.HasBorder = true;
            this.m_navView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_navView.ImeMode")));
            this.m_navView.LeftSeparator = false;
            this.m_navView.Location = ((System.Drawing.Point)(resources.GetObject("m_navView.Location")));
            this.m_navView.Name = "m_navView";
            this.m_navView.RightSeparator = false;
            this.m_navView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_navView.RightToLeft")));
            this.m_navView.SelectedObject = null;
            this.m_navView.SelectionOnlyMode = false;
            this.m_navView.Size = ((System.Drawing.Size)(resources.GetObject("m_navView.Size")));
            this.m_navView.SlidingBtnText = "";
            this.m_navView.StyleEx = ((long)(0));
            this.m_navView.TabIndex = ((int)(resources.GetObject("m_navView.TabIndex")));
            this.m_navView.TabStyleButtons = false;
            this.m_navView.TopSeparator = false;
            this.m_navView.TreeStyle = VpxClientCommon.NavView.TreeStyles.CHECKBOX;
            this.m_navView.ViewID = EvteTo.CustomControls.ViewID.NONE;
            this.m_navView.ViewType = EvteTo.CustomControls.ViewType.NONE;
            this.m_navView.Visible = ((bool)(resources.GetObject("m_navView.Visible")));
            // 
            // mGraphManager
            // 
            this.mGraphManager.AccessibleDescription = ((string)(resources.GetObject("mGraphManager.AccessibleDescription")));
            this.mGraphManager.AccessibleName = ((string)(resources.GetObject("mGraphManager.AccessibleName")));
            this.mGraphManager.Active = false;
            this.mGraphManager.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGraphManager.Anchor")));
            this.mGraphManager.AutoArrangeButtons = true;
            this.mGraphManager.AutoScroll = false;
            this.mGraphManager.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mGraphManager.AutoScrollMargin")));
            this.mGraphManager.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mGraphManager.AutoScrollMinSize")));
            this.mGraphManager.BackColor = System.Drawing.Color.White;
            this.mGraphManager.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGraphManager.BackgroundImage")));
            this.mGraphManager.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mGraphManager.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mGraphManager.BottomSeparator = false;
            this.mGraphManager.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mGraphManager.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TEXT_AND_ICON;
            this.mGraphManager.CanHideToolbar = true;
            this.mGraphManager.CanShowButtonsTextOptions = true;
            this.mGraphManager.CurrentMap = null;
            this.mGraphManager.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGraphManager.Dock")));
            this.mGraphManager.Enabled = ((bool)(resources.GetObject("mGraphManager.Enabled")));
            this.mGraphManager.Font = ((System.Drawing.Font)(resources.GetObject("mGraphManager.Font")));
            this.mGraphManager.GapBetweenButtons = 4;
            this.mGraphManager.HasBorder = false;
            this.mGraphManager.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGraphManager.ImeMode")));
            this.mGraphManager.LeftSeparator = false;
            this.mGraphManager.Location = ((System.Drawing.Point)(resources.GetObject("mGraphManager.Location")));
            this.mGraphManager.Name = "mGraphManager";
            this.mGraphManager.RightSeparator = false;
            this.mGraphManager.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGraphManager.RightToLeft")));
            this.mGraphManager.Size = ((System.Drawing.Size)(resources.GetObject("mGraphManager.Size")));
            this.mGraphManager.SlidingBtnText = "";
            this.mGraphManager.StyleEx = ((long)(0));
            this.mGraphManager.TabIndex = ((int)(resources.GetObject("mGraphManager.TabIndex")));
            this.mGraphManager.TabStyleButtons = false;
            this.mGraphManager.TopSeparator = false;
            this.mGraphManager.ViewID = EvteTo.CustomControls.ViewID.NONE;
            this.mGraphManager.ViewType = EvteTo.CustomControls.ViewType.MAPS;
            this.mGraphManager.Visible = ((bool)(resources.GetObject("mGraphManager.Visible")));
            // 
            // mToolbar
            // 
            this.mToolbar.AccessibleDescription = ((string)(resources.GetObject("mToolbar.AccessibleDescription")));
            this.mToolbar.AccessibleName = ((string)(resources.GetObject("mToolbar.AccessibleName")));
            this.mToolbar.Active = false;
            this.mToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mToolbar.Anchor")));
            this.mToolbar.AutoArrangeButtons = true;
            this.mToolbar.AutoScroll = ((bool)(resources.GetObject("mToolbar.AutoScroll")));
            this.mToolbar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mToolbar.AutoScrollMargin")));
            this.mToolbar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mToolbar.AutoScrollMinSize")));
            this.mToolbar.AutoSizeToFitWidth = true;
            this.mToolbar.BackColor = System.Drawing.SystemColors.Control;
            this.mToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mToolbar.BackgroundImage")));
            this.mToolbar.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mToolbar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mToolbar.BottomSeparator = false;
            this.mToolbar.ButtonsStartPosition = new System.Drawing.Point(4, 0);
            this.mToolbar.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TEXT_ONLY;
            this.mToolbar.CanHideToolbar = true;
            this.mToolbar.CanShowButtonsTextOptions = true;
            this.mToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mToolbar.Dock")));
            this.mToolbar.Enabled = ((bool)(resources.GetObject("mToolbar.Enabled")));
            this.mToolbar.Font = ((System.Drawing.Font)(resources.GetObject("mToolbar.Font")));
            this.mToolbar.GapBetweenButtons = 6;
            this.mToolbar.HasBorder = false;
            this.mToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mToolbar.ImeMode")));
            this.mToolbar.LeftSeparator = false;
            this.mToolbar.Location = ((System.Drawing.Point)(resources.GetObject("mToolbar.Location")));
            this.mToolbar.Name = "mToolbar";
            this.mToolbar.RightSeparator = false;
            this.mToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mToolbar.RightToLeft")));
            this.mToolbar.Size = ((System.Drawing.Size)(resources.GetObject("mToolbar.Size")));
            this.mToolbar.SlidingBtnText = "";
            this.mToolbar.StyleEx = ((long)(0));
            this.mToolbar.TabIndex = ((int)(resources.GetObject("mToolbar.TabIndex")));
            this.mToolbar.TabStyleButtons = false;
            this.mToolbar.TopSeparator = false;
            this.mToolbar.ViewID = EvteTo.CustomControls.ViewID.NONE;
            this.mToolbar.ViewType = EvteTo.CustomControls.ViewType.TOOLBAR;
            this.mToolbar.Visible = ((bool)(resources.GetObject("mToolbar.Visible")));
            // 
            // MapsPropView
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MapsPropView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }
		#endregion

        /// <summary>
        /// Walks up the tree one parent at a time and stops at the first parent whose box is
        /// exactly Checked, so any other box state does not count. For a node C under B under A,
        /// with only A checked, C's parent B fails the test, the call repeats for B, and B's parent
        /// A returns true; a root node returns false.
        /// </summary>
        private bool AnyAncestorChecked(System.Windows.Forms.TreeNode node)
        {
            if (node.Parent == null) {
                return false;
            }

            if (m_navView.NavTree.GetCheckBoxStateEx(node.Parent) ==
                TreeViewEx.CheckBoxStateEx.Checked) {
                return true;
            }
            return AnyAncestorChecked(node.Parent);
        }

        void m_navView_NodeCheckStateChanged( object sender,
                                              System.Windows.Forms.TreeNode node,
                                              TreeViewEx.CheckBoxStateEx checkState )
        {
            // Nodes the tree marks as not selectable, and nodes whose inventory entry has no
            // managed object, never reach the graph manager.
            if (m_navView.IsNonSelectableNode(node)) {
                return;
            }
            NodeInfo ni = (NodeInfo)node.Tag;
            InventoryTreeNode itn = ni.node;
            if (itn.ManagedObject == null) {
                return; // we care only about ManagedObjects
            }

            // The ancestor flag is passed for both adding and removing, so the graph manager can
            // tell an object checked on its own from one already covered by a checked parent.
            bool hasAncestorChecked = AnyAncestorChecked(node);
            if (checkState == EvteTo.CustomControls.TreeViewEx.CheckBoxStateEx.Checked) {
                mGraphManager.AddRemoveEntity(itn, true, hasAncestorChecked);
            }
            else if (checkState == EvteTo.CustomControls.TreeViewEx.CheckBoxStateEx.Unchecked) {
                // Check states other than Checked and Unchecked fall through both branches and
                // change nothing.
                mGraphManager.AddRemoveEntity(itn, false, hasAncestorChecked);
            }
        }

		
        private void DoResetDockPadding()
        {
            // to re-position our toolbar buttons
            if (mToolbar != null) {
                this.DoAutoArrangeButtons();
            }
        }

        public override bool ToolbarVisible()
        {
            if (mToolbar != null ) {
                return this.mToolbar.Visible;
            }
            else {
                return base.ToolbarVisible();
            }
        }

        public override void ShowToolbar()
        {
            if (mToolbar != null) {
                // Each call flips visibility, so calling it twice restores the first state; the
                // buttons are then re-arranged to fit the new layout.
                this.mToolbar.Visible = !this.mToolbar.Visible;
                DoResetDockPadding();
            }
        }

        private void m_navView_RefreshTreeEvent() {
            mGraphManager.RefreshCurrentMap();
        }

        public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
        {
            return m_navView.GetCurrSelectionObject(ignoreFocus);
        }
    }
}
