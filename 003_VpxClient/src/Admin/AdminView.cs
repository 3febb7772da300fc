/*
 * Hosts an admin view made of a toolbar container docked above a table-style AdminPropView. Init
 * creates the prop view and links it to the toolbar, and PostInit then gives both of them the
 * global service and shows the root folder. Init must run before PostInit or any forwarding
 * member, because m_propView stays null until Init runs. Toolbar visibility and dock padding are
 * handled here, and most other overrides pass straight through to the prop view.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Toolbars;
using VmomiSupport;

namespace VpxClient.Admin
{
  public class AdminView : EvteTo.CustomControls.ViewEx
  {
    private AdminPropView m_propView;
    private AdminToolbarContainer m_toolbarContainer;

    public AdminView() : base() {
      InitializeComponent();
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ResourceManager resources = new ResourceManager(typeof(AdminView));
      this.m_toolbarContainer = new AdminToolbarContainer();
      this.SuspendLayout();
      // 
      // m_toolbarContainer
      // 
      this.m_toolbarContainer.AccessibleDescription = resources.GetString("m_toolbarContainer.AccessibleDescription");
      this.m_toolbarContainer.AccessibleName = resources.GetString("m_toolbarContainer.AccessibleName");
      this.m_toolbarContainer.Active = false;
      this.m_toolbarContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolbarContainer.Anchor")));
      this.m_toolbarContainer.AutoArrangeButtons = true;
      this.m_toolbarContainer.AutoScroll = ((bool)(resources.GetObject("m_toolbarContainer.AutoScroll")));
      this.m_toolbarContainer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.AutoScrollMargin")));
      this.m_toolbarContainer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.AutoScrollMinSize")));
      this.m_toolbarContainer.BackColor = System.Drawing.SystemColors.Control;
      this.m_toolbarContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolbarContainer.BackgroundImage")));
      this.m_toolbarContainer.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.m_toolbarContainer.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_toolbarContainer.BottomSeparator = true;
      this.m_toolbarContainer.ButtonsStartPosition = new System.Drawing.Point(4, 2);
      this.m_toolbarContainer.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.CurrentTextOption;
      this.m_toolbarContainer.CanHideToolbar = true;
      this.m_toolbarContainer.CanShowButtonsTextOptions = true;
      this.m_toolbarContainer.ControlIndex = 0;
      this.m_toolbarContainer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolbarContainer.Dock")));
      this.m_toolbarContainer.DockPaddingExtend = 6;
      this.m_toolbarContainer.Enabled = ((bool)(resources.GetObject("m_toolbarContainer.Enabled")));
      this.m_toolbarContainer.Font = ((System.Drawing.Font)(resources.GetObject("m_toolbarContainer.Font")));
      this.m_toolbarContainer.GapBetweenButtons = 2;
      this.m_toolbarContainer.HasBorder = false;
      this.m_toolbarContainer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolbarContainer.ImeMode")));
      this.m_toolbarContainer.InsertControl = false;
      this.m_toolbarContainer.LeftSeparator = false;
      this.m_toolbarContainer.Location = ((System.Drawing.Point)(resources.GetObject("m_toolbarContainer.Location")));
      this.m_toolbarContainer.Name = "m_toolbarContainer";
      this.m_toolbarContainer.RightSeparator = false;
      this.m_toolbarContainer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolbarContainer.RightToLeft")));
      this.m_toolbarContainer.Size = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.Size")));
      this.m_toolbarContainer.SlidingBtnText = "";
      this.m_toolbarContainer.StyleEx = ((long)(0));
      this.m_toolbarContainer.TabIndex = ((int)(resources.GetObject("m_toolbarContainer.TabIndex")));
      this.m_toolbarContainer.TabStyleButtons = false;
      this.m_toolbarContainer.TopSeparator = false;
      this.m_toolbarContainer.ViewID = EvteTo.CustomControls.ViewID.NA;
      this.m_toolbarContainer.ViewType = EvteTo.CustomControls.ViewType.StaticControl;
      this.m_toolbarContainer.Visible = ((bool)(resources.GetObject("m_toolbarContainer.Visible")));
      // 
      // AdminView
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.m_toolbarContainer);
      base.DockPadding.Top = 32;
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "AdminView";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      base.ViewID = EvteTo.CustomControls.ViewID.Admin;
      base.Views.Add(this.m_toolbarContainer);
      base.ViewType = EvteTo.CustomControls.ViewType.Admin;
      this.ResumeLayout(false);
    }
    #endregion

    public override void Init(System.Windows.Forms.Form main, System.Windows.Forms.Control parent, long styleEx)
    {
      // The toolbar is initialised first because the new prop view is handed this same container
      // through SetToolbar below.
      m_toolbarContainer.Init(null, this, 0);

      m_propView = new AdminPropView(this);
      m_propView.ViewID = EvteTo.CustomControls.ViewID.AdminPropView;
      m_propView.ViewType = ViewType.TableView;
      m_propView.Init(main, this, 513);
      m_propView.SetToolbar(m_toolbarContainer);
      Controls.Add(m_propView);
      Views.Add(m_propView);
    }

    public override void PostInit()
    {
      // The prop view gets the service before SetObject hands it the root folder.
      m_propView.VIService = VpxClient.Common.Globals.Vmomi.Service;
      m_propView.SetObject(VpxClient.Common.Globals.Vmomi.ServiceContent.RootFolder);
      m_toolbarContainer.VIService = VpxClient.Common.Globals.Vmomi.Service;
      m_toolbarContainer.PostInit();
      this.PostInitEx();
    }

    /// <summary>
    /// Sets the top padding so docked content starts below the toolbar: its height when visible, 0
    /// when hidden.
    /// </summary>
    private void DoResetDockPadding()
    {
      if (m_toolbarContainer.Visible == true) {
        base.DockPadding.Top = m_toolbarContainer.Height;
      } else {
        base.DockPadding.Top = 0;
      }
    }

    public override bool ToolbarVisible()
    {
      return m_toolbarContainer.Visible;
    }
    public override void ShowToolbar()
    {
      // Toggles the toolbar rather than only showing it, then recomputes the padding to match the
      // new state.
      m_toolbarContainer.Visible = !m_toolbarContainer.Visible;
      DoResetDockPadding();
    }

    public override bool FilteringVisible()
    {
      return m_propView.FilteringVisible();
    }
    public override void ShowFiltering()
    {
      m_propView.ShowFiltering();
    }

    public override bool CanFilter()
    {
      return m_propView.CanFilter();
    }

    public override void ResetDockPadding()
    {
      DoResetDockPadding();
    }

    public override bool DoRename()
    {
      return m_propView.DoRename();
    }
    public override bool DoRemove()
    {
      return m_propView.DoRemove();
    }
    public override bool CanRemove()
    {
      return m_propView.CanRemove();
    }

    public AdminPropView AdminPropView
    {
      get { return m_propView; }
    }
   
    public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest)
    {
      m_propView.SetHitTestSizing(hitTest);
    }
    public override Control Selectable(bool ignoreCount)
    {
      return m_propView.Selectable(ignoreCount);
    }
    public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
    {
      return m_propView.GetCurrSelectionObject(ignoreFocus);
    }
    public override void ViewActivated()
    {
       // The handler is optional, so activation is ignored when nothing has subscribed.
       if (null != OnViewActivated)
          OnViewActivated();
    }
    public VirtualInfrastructure.SignalRecipient OnViewActivated;
 }
}
