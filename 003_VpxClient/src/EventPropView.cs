/*
 * Hosts an event list with an optional export toolbar above it and a header button. Init runs the
 * base initialization first and then the control initialization. PostInit binds the list to the
 * current service, removes the toolbar when the inventory is a single host, then arranges and
 * labels the buttons and points the list at the root folder. Showing or hiding the toolbar moves
 * the top dock padding by the toolbar's height, and m_toolbarPaddingRemoved ensures each
 * transition is applied only once. Filtering, hit-test sizing and selection are passed straight to
 * the event list.
 */
namespace VpxClient
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using EvteTo.CustomControls;
	using VpxClient.Common;
	using VpxClient.Common.Util;
	using VpxClient.Common.Localization;
	using VirtualInfrastructure;

	public class EventPropView : ViewEx
	{
		private EventView m_eventView;
		private EvteTo.CustomControls.ButtonEx buttonEx1;
		private EvteTo.CustomControls.ViewIDObject viewIDObject1;
		private EventToolbar m_eventToolbar;
		/// <summary>
		/// True while the toolbar height is subtracted from DockPadding.Top; it is compared with
		/// Visible so the padding shifts only on a real change of visibility.
		/// </summary>
		private bool m_toolbarPaddingRemoved = false;

	    public EventPropView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }
		
		public override void Init(System.Windows.Forms.Form main, System.Windows.Forms.Control parent, long styleEx)
		{
			// Parent initializion has to be done first! - Just to do required staff needed by the control
			base.Init(main, parent, styleEx);
			// Control initialization has to be done first! - Just to do required staff needed by the control
			InitEx(main, this, styleEx);
		}

		public override void PostInit()
		{
			// Set the vi service to the event view
			m_eventView.VIService = Globals.Vmomi.Service;

            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                //Remove the event toolbar if single host
                DoRemoveView(m_eventToolbar);
                // With the field null, the toolbar overrides below fall back to the base view or
                // do nothing.
                m_eventToolbar = null;
                buttonEx1.Location = new Point(buttonEx1.Location.X, 6);//lets button fit better
            }

            // Reset view buttons given the ViewEx local members
			SetButtonsTextOptions();				// Added for the ButtonTextOptions implementation
			SetDockPadding();
			DoAutoArrangeButtons();					// Arrange the buttons based on the AutoArrangeButtons flag
			SetButtonsTooltip();					// Set buttons tooltip
			PostInitEx();							// Control post initialization
		
			// Set the event view to list all events from the root folder
			m_eventView.SetObject((ManagedObject)Globals.Vmomi.ServiceContent.RootFolder);
		}
		
		public EventView EventView
		{
			get { return m_eventView; }
		}
		
		/// <summary>
		/// Refresh the toolbar dock padding to acommodate new height
		/// </summary>
		private void DoResetDockPadding()
		{
			// After PostInit has removed the toolbar, neither the padding nor the button
			// arrangement is touched here.
			if (m_eventToolbar != null)
			{
				// Shifts the padding only when Visible differs from the last applied state. With
				// Top at 62 and a toolbar 25 high, hiding gives 37 and showing restores 62.
				if (m_eventToolbar.Visible == m_toolbarPaddingRemoved)
				{
					if (m_eventToolbar.Visible)
						this.DockPadding.Top += m_eventToolbar.Height;
					else
						this.DockPadding.Top -= m_eventToolbar.Height;
					m_toolbarPaddingRemoved = !m_eventToolbar.Visible;
				}
				
				// Rearrange buttons based on the new height
				DoAutoArrangeButtons();
			}
		}

		public override bool ToolbarVisible()
		{
			if (m_eventToolbar != null)
				return m_eventToolbar.Visible;
			// Without a toolbar, the base view decides what visibility is reported.
			return base.ToolbarVisible();
		}

		public override void ShowToolbar()
		{
			if (m_eventToolbar != null)
			{
				// Each call flips visibility rather than setting it, so two calls restore the
				// original state, and the padding follows through DoResetDockPadding.
				m_eventToolbar.Visible = ! m_eventToolbar.Visible;
				DoResetDockPadding();
			}
		}

		public override bool FilteringVisible()
		{
			return m_eventView.FilteringVisible();
		}

		public override void ShowFiltering()
		{
			m_eventView.ShowFiltering();
		}

		/// <summary>
		/// Reset dock padding after the buttons had been changed
		/// </summary>
		public override void ResetDockPadding()
		{
			DoResetDockPadding();
		}

		public override void ButtonClicked(ButtonEx button)
		{
			// Only the "Export" ID is handled, which is the ID of EventToolbar's export button
			// that it forwards upward, and any other ID is ignored.
			switch (button.ID)
			{
				// Export
				case "Export":
				{
					((Form1) this.TopLevelControl).DoExportEvents();
					break;
				}
			
				default:
					break;
			}
		}
	
		public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest)
		{
			m_eventView.SetHitTestSizing(hitTest);
		}

		public override System.Windows.Forms.Control Selectable(bool ignoreCount)
		{
			return m_eventView.Selectable(ignoreCount);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventPropView));
			this.m_eventToolbar = new VpxClient.EventToolbar();
			this.m_eventView = new VpxClient.EventView();
			this.buttonEx1 = new EvteTo.CustomControls.ButtonEx();
			this.viewIDObject1 = new EvteTo.CustomControls.ViewIDObject();
			this.SuspendLayout();
			// 
			// m_eventToolbar
			// 
			this.m_eventToolbar.AccessibleDescription = resources.GetString("m_eventToolbar.AccessibleDescription");
			this.m_eventToolbar.AccessibleName = resources.GetString("m_eventToolbar.AccessibleName");
			this.m_eventToolbar.Active = false;
			this.m_eventToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_eventToolbar.Anchor")));
			this.m_eventToolbar.AutoArrangeButtons = true;
			this.m_eventToolbar.AutoScroll = ((bool)(resources.GetObject("m_eventToolbar.AutoScroll")));
			this.m_eventToolbar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_eventToolbar.AutoScrollMargin")));
			this.m_eventToolbar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_eventToolbar.AutoScrollMinSize")));
			this.m_eventToolbar.BackColor = System.Drawing.SystemColors.Control;
			this.m_eventToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_eventToolbar.BackgroundImage")));
			this.m_eventToolbar.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.m_eventToolbar.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_eventToolbar.BottomSeparator = true;
			this.m_eventToolbar.ButtonsStartPosition = new System.Drawing.Point(4, 2);
			this.m_eventToolbar.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ConfigurableText;
			this.m_eventToolbar.CanHideToolbar = true;
			this.m_eventToolbar.CanShowButtonsTextOptions = true;
			this.m_eventToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_eventToolbar.Dock")));
			this.m_eventToolbar.Enabled = ((bool)(resources.GetObject("m_eventToolbar.Enabled")));
			this.m_eventToolbar.Font = ((System.Drawing.Font)(resources.GetObject("m_eventToolbar.Font")));
			this.m_eventToolbar.GapBetweenButtons = 2;
			this.m_eventToolbar.HasBorder = false;
			this.m_eventToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_eventToolbar.ImeMode")));
			this.m_eventToolbar.Location = ((System.Drawing.Point)(resources.GetObject("m_eventToolbar.Location")));
			this.m_eventToolbar.Name = "m_eventToolbar";
			this.m_eventToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_eventToolbar.RightToLeft")));
			this.m_eventToolbar.Size = ((System.Drawing.Size)(resources.GetObject("m_eventToolbar.Size")));
			this.m_eventToolbar.SlidingBtnText = "";
			this.m_eventToolbar.StyleEx = ((long)(0));
			this.m_eventToolbar.TabIndex = ((int)(resources.GetObject("m_eventToolbar.TabIndex")));
			this.m_eventToolbar.TabStyleButtons = false;
			this.m_eventToolbar.TopSeparator = false;
			this.m_eventToolbar.ViewID = EvteTo.CustomControls.ViewID.ControlNone;
			this.m_eventToolbar.ViewType = EvteTo.CustomControls.ViewType.MultiButtons;
			this.m_eventToolbar.Visible = ((bool)(resources.GetObject("m_eventToolbar.Visible")));
			// 
			// m_eventView
			// 
			this.m_eventView.AccessibleDescription = resources.GetString("m_eventView.AccessibleDescription");
			this.m_eventView.AccessibleName = resources.GetString("m_eventView.AccessibleName");
			this.m_eventView.Active = true;
			this.m_eventView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_eventView.Anchor")));
			this.m_eventView.AutoArrangeButtons = true;
			this.m_eventView.AutoScroll = ((bool)(resources.GetObject("m_eventView.AutoScroll")));
			this.m_eventView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_eventView.AutoScrollMargin")));
			this.m_eventView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_eventView.AutoScrollMinSize")));
			this.m_eventView.BackColor = System.Drawing.Color.White;
			this.m_eventView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_eventView.BackgroundImage")));
			this.m_eventView.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.m_eventView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_eventView.BottomSeparator = false;
			this.m_eventView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
			this.m_eventView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.AlwaysHideText;
			this.m_eventView.CanHideToolbar = true;
			this.m_eventView.CanShowButtonsTextOptions = true;
			this.m_eventView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_eventView.Dock")));
			this.m_eventView.DockPadding.All = 4;
			this.m_eventView.Enabled = ((bool)(resources.GetObject("m_eventView.Enabled")));
			this.m_eventView.Font = ((System.Drawing.Font)(resources.GetObject("m_eventView.Font")));
			this.m_eventView.GapBetweenButtons = 4;
			this.m_eventView.HasBorder = false;
			this.m_eventView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_eventView.ImeMode")));
			this.m_eventView.Location = ((System.Drawing.Point)(resources.GetObject("m_eventView.Location")));
			this.m_eventView.Name = "m_eventView";
			this.m_eventView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_eventView.RightToLeft")));
			this.m_eventView.Size = ((System.Drawing.Size)(resources.GetObject("m_eventView.Size")));
			this.m_eventView.SlidingBtnText = "";
			this.m_eventView.StyleEx = ((long)(0));
			this.m_eventView.TabIndex = ((int)(resources.GetObject("m_eventView.TabIndex")));
			this.m_eventView.TabStyleButtons = false;
			this.m_eventView.TopSeparator = false;
			this.m_eventView.ViewID = EvteTo.CustomControls.ViewID.EventListView;
			this.m_eventView.ViewType = EvteTo.CustomControls.ViewType.List;
			this.m_eventView.Visible = ((bool)(resources.GetObject("m_eventView.Visible")));
			// 
			// buttonEx1
			// 
			this.buttonEx1.AcceptButton = true;
			this.buttonEx1.AccessibleDescription = resources.GetString("buttonEx1.AccessibleDescription");
			this.buttonEx1.AccessibleName = resources.GetString("buttonEx1.AccessibleName");
			this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonEx1.Anchor")));
			this.buttonEx1.AntiAliasedText = false;
			this.buttonEx1.AutoArrange = true;
			this.buttonEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonEx1.BackgroundImage")));
			this.buttonEx1.BackgroundImageEx = ((System.Drawing.Bitmap)(null));
			this.buttonEx1.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.buttonEx1.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.AlwaysHideText;
			this.buttonEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonEx1.Dock")));
			this.buttonEx1.DownArrowImage = ((System.Drawing.Bitmap)(null));
			this.buttonEx1.DownStateColor = System.Drawing.Color.White;
			this.buttonEx1.DXRgn = 16;
			this.buttonEx1.Enabled = ((bool)(resources.GetObject("buttonEx1.Enabled")));
			this.buttonEx1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonEx1.FlatStyle")));
			this.buttonEx1.Font = ((System.Drawing.Font)(resources.GetObject("buttonEx1.Font")));
			this.buttonEx1.ForeColor = System.Drawing.Color.White;
			this.buttonEx1.GapBorder = 4;
			this.buttonEx1.GapEx = 0;
			this.buttonEx1.GapParent = 0;
			this.buttonEx1.GroupID = 0;
			this.buttonEx1.HasBorder = false;
			this.buttonEx1.HasSeparator = false;
			this.buttonEx1.HasText = true;
			this.buttonEx1.ID = "";
			this.buttonEx1.Image = ((System.Drawing.Image)(resources.GetObject("buttonEx1.Image")));
			this.buttonEx1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonEx1.ImageAlign")));
			this.buttonEx1.ImageCount = 0;
			this.buttonEx1.ImageIndex = ((int)(resources.GetObject("buttonEx1.ImageIndex")));
			this.buttonEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonEx1.ImeMode")));
			this.buttonEx1.Location = ((System.Drawing.Point)(resources.GetObject("buttonEx1.Location")));
			this.buttonEx1.Name = "buttonEx1";
			this.buttonEx1.NormalStateColor = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(134)), ((System.Byte)(156)));
			this.buttonEx1.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.None;
			this.buttonEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonEx1.RightToLeft")));
			this.buttonEx1.Size = ((System.Drawing.Size)(resources.GetObject("buttonEx1.Size")));
			this.buttonEx1.State = EvteTo.CustomControls.ButtonState.Over;
			this.buttonEx1.Style = EvteTo.CustomControls.ButtonStyle.ImageAndText;
			this.buttonEx1.StyleEx = 0;
			this.buttonEx1.TabIndex = ((int)(resources.GetObject("buttonEx1.TabIndex")));
			this.buttonEx1.TabStyleButton = true;
			this.buttonEx1.Text = resources.GetString("buttonEx1.Text");
			this.buttonEx1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonEx1.TextAlign")));
			this.buttonEx1.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
			this.buttonEx1.TextDownStateColor = System.Drawing.SystemColors.ControlText;
			this.buttonEx1.TextOverStateColor = System.Drawing.SystemColors.ControlText;
			this.buttonEx1.Tooltip = "";
			this.buttonEx1.TransparentColor = System.Drawing.Color.Empty;
			this.buttonEx1.UseAlphaOnMouseOver = false;
			this.buttonEx1.Visible = ((bool)(resources.GetObject("buttonEx1.Visible")));
			// 
			// viewIDObject1
			// 
			this.viewIDObject1.ViewID = EvteTo.CustomControls.ViewID.ControlNone;
			// 
			// EventPropView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(81)), ((System.Byte)(107)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Buttons.Add(this.buttonEx1);
			this.ButtonsStartPosition = new System.Drawing.Point(4, 48);
			this.Controls.Add(this.m_eventView);
			this.Controls.Add(this.m_eventToolbar);
			this.Controls.Add(this.buttonEx1);
			this.DockPadding.Top = 62;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EventPropView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabStyleButtons = true;
			this.Views.Add(this.m_eventToolbar);
			this.Views.Add(this.m_eventView);
			this.ResumeLayout(false);

		}
	}
}
