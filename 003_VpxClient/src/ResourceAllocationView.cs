/*
 * Shows the CPU and memory reservation figures of a resource pool above two chart tabs, CPUView
 * and MemoryView. SetObject first maps the incoming object to a pool through a helper, then hands
 * it to both child views and the base view. RefreshManagedObjectRelatedData adapts the layout: a
 * root pool loses its reservation-type rows, and any other pool gets an "edit settings" link. It
 * then subscribes to the pool's Summary property. OnUpdates keeps the newest summary and DoRefresh
 * copies it into the labels. A permission handler enables the link, and clicking it opens the pool
 * editor with that same summary.
 */
namespace VpxClient
{
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClient.Common;
using VmomiSupport;

using Vmomi;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using LinkBehavior = System.Windows.Forms.LinkBehavior;

/// <summary>
/// The caption and value labels are created once in the constructor; everything that happens later
/// only changes their text, their position or whether they exist.
/// </summary>
public class ResourceAllocationView : PropViewBase
{
	private  LabelEx                      mCPUReservation              = null;
	private  LabelEx                      mCPUReservationUsed          = null;
	private  LabelEx                      mCPUUnreserved               = null;
	private  LabelEx                      mCPUReservationType          = null; // Used in No-VM mode
	private  LabelEx                      mCPUReservationTypeLabel     = null; // Used in No-VM mode
	private  LabelEx                      mMemReservation              = null;
	private  LabelEx                      mMemReservationUsed          = null;
	private  LabelEx                      mMemUnreserved               = null;
	private  LabelEx                      mMemReservationType          = null; // Used in No-VM mode
	private  LabelEx                      mMemReservationTypeLabel     = null; // Used in No-VM mode
	private  LabelEx                      mViewLabel                   = null;
	private  CPUView                      m_cpuView                    = null;
	private  MemoryView                   m_memoryView                 = null;
	/// <summary>
	/// Stays null until the first OnUpdates delivers a Summary change; DoRefresh reads it without a
	/// check, while OnRPLinkLabelClicked tests it first.
	/// </summary>
	private  ResourcePool.Summary         m_summary                    = null;
	/// <summary>
	/// Created only for non-root pools. Whether it is non-null decides if the UpdateConfig
	/// permission handler is registered.
	/// </summary>
	private  LinkLabel                    mRPLinkLabel                 = null;
	/// <summary>
	/// The pool name currently shown in the link. DoRefresh compares against it so the link is only
	/// re-laid out when the name actually changes.
	/// </summary>
	private  String                       mRPName                      = "";


	#region " Windows Form Designer generated code "

	/// <summary>
	/// Builds four columns side by side: CPU captions, CPU values, memory captions, memory values.
	/// Rows are spaced by label height plus 2, and each value column is 150 wide. Example: CPU
	/// captions 90, 120 and 100 wide put the CPU value column at x + 130.
	/// </summary>
	public ResourceAllocationView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter) :
		 base(hasHeaderLabel, tabStyleButtons, hasAlarmCounter)
	{
		CanShowButtonsTextOptions = false;
		m_cpuView    = new CPUView();
		m_memoryView = new MemoryView();
		// Layout stays suspended until ResumeLayout(false) at the end, so the many label additions
		// are not laid out one by one.
		SuspendLayout  ();

		int width           = 150;
		int maxReservationWidth = 0;

		int x = ButtonsStartPosition.X + 10;
		int y = ButtonsStartPosition.Y + 10;

		LabelEx label;

		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.CPUReservation"), FontStyle.Regular, true);
		y += label.Size.Height + 2;

		// The widest caption is tracked so the value column clears every caption; each later
		// caption only raises it.
		maxReservationWidth = label.Size.Width;

		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.CPUReservationUsed"), FontStyle.Regular, true);
		y += label.Size.Height + 2;
		if (maxReservationWidth < label.Size.Width) {
			maxReservationWidth = label.Size.Width;
		}

		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.CPUUnreserved"), FontStyle.Regular, true);
		y += label.Size.Height + 2;
		if (maxReservationWidth < label.Size.Width) {
			maxReservationWidth = label.Size.Width;
		}

		mCPUReservationTypeLabel = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.CPUReservationType"), FontStyle.Regular, true); // Used in No-VM mode

		// The value column starts 10 pixels to the right of the widest CPU caption, back on the
		// first row.
		x += maxReservationWidth + 10;
		y = ButtonsStartPosition.Y + 10;

		mCPUReservation         = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mCPUReservation.TextAlign = ContentAlignment.TopRight;

		y += mCPUReservation.Size.Height + 2;

		mCPUReservationUsed     = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mCPUReservationUsed.TextAlign = ContentAlignment.TopRight;

		y += mCPUReservationUsed.Size.Height + 2;

		mCPUUnreserved          = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mCPUUnreserved.TextAlign = ContentAlignment.TopRight;

		y += mCPUUnreserved.Size.Height + 2;

		mCPUReservationType     = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true); // Used in No-VM mode
		mCPUReservationType.TextAlign = ContentAlignment.TopRight;

		// The memory block begins 20 pixels after the 150-wide CPU value column.
		x += width + 20;
		y = ButtonsStartPosition.Y + 10;
	
		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.MemoryReservation"), FontStyle.Regular, true);
		y += label.Size.Height + 2;

		// Reset so the memory value column is aligned to the memory captions only.
		maxReservationWidth = label.Size.Width;

		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.MemoryReservationUsed"), FontStyle.Regular, true);
		y += label.Size.Height + 2;
		if (maxReservationWidth < label.Size.Width) {
			maxReservationWidth = label.Size.Width;
		}

		label = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.MemoryUnreserved"), FontStyle.Regular, true);
		y += label.Size.Height + 2;
		if (maxReservationWidth < label.Size.Width) {
			maxReservationWidth = label.Size.Width;
		}

		mMemReservationTypeLabel = Common.Util.Helper.AddLabel(this, x, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.MemoryReservationType"), FontStyle.Regular, true); // Used in No-VM mode

		x += maxReservationWidth + 10;
		y = ButtonsStartPosition.Y + 10;

		mMemReservation         = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mMemReservation.TextAlign = ContentAlignment.TopRight;

		y += mMemReservation.Size.Height + 2;

		mMemReservationUsed     = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mMemReservationUsed.TextAlign = ContentAlignment.TopRight;

		y += mMemReservationUsed.Size.Height + 2;

		mMemUnreserved          = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true);
		mMemUnreserved.TextAlign = ContentAlignment.TopRight;

		y += mMemUnreserved.Size.Height + 2;

		mMemReservationType     = Common.Util.Helper.AddLabel(this, x, y, "", FontStyle.Bold, width, true); // Used in No-VM mode
		mMemReservationType.TextAlign = ContentAlignment.TopRight;

		// A 16-pixel gap separates the last reservation row from the "View" label and the tab
		// buttons.
		y += mMemReservationType.Size.Height + 16;

		mViewLabel              = Common.Util.Helper.AddLabel(this, ButtonsStartPosition.X, y, Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.View"), FontStyle.Bold, true);
		// Reassigned before the AddTab calls so the tab buttons line up to the right of the "View"
		// label on its row.
		ButtonsStartPosition    = new Point(mViewLabel.Location.X + mViewLabel.Size.Width + 10, y);

		// The ViewIDs given here are the ones OnButtonClicked later compares to pick the matching
		// child view.
		AddTab(Common.Localization.Resource.GetString("ResourceAllocationView.AddTab.CPU"),    m_cpuView,    ViewID.CPUChartView);
		AddTab(Common.Localization.Resource.GetString("ResourceAllocationView.AddTab.Memory"), m_memoryView, ViewID.MemoryChartView);
		ResumeLayout(false);
	}

	#endregion

	/// <summary>
	/// The base is initialized first. The handlers then clear the bottom separator whenever either
	/// tab hides its filter control, and both name columns get the same icon set.
	/// </summary>
	public override void Init(Form main, System.Windows.Forms.Control parent, long styleEx)
	{
		base.Init(main, parent, styleEx);

		m_cpuView.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
		m_memoryView.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
		AddColumnImage(m_cpuView.NameColumn);
		AddColumnImage(m_memoryView.NameColumn);
	}

	/// <summary>
	/// On explicit disposal the UpdateConfig permission handler for the current pool is removed
	/// before base cleanup.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if( disposing )
		{
			UndoRPSpecificExternallyRegisteredHandlers();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Registers ten icons in a fixed order; ColumnImageCount is set to 10 to match the number of
	/// AddColumnImage calls above.
	/// </summary>
	public void AddColumnImage(ColumnHeaderEx column)
	{
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/resourcePool"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/resourcePool-yellow"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/resourcePool-red"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-poweredOn"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-yellow"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-red"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-stuck"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-template"));
		column.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine-suspended"));
		column.ColumnImageCount = 10;
	}

	/// <summary>
	/// The first call creates the link on the row of the first tab button; later calls keep the
	/// existing label and only refresh its text with the current pool name.
	/// </summary>
	private void CreateRPLinkLabel()
	{
		if ( mRPLinkLabel == null )
		{
			// Provisional X only; SetRPLinkLabelText right-aligns the label once its width is
			// known.
			int X = this.Width - 10;
			int Y = Buttons[0].Location.Y;

			mRPLinkLabel = Common.Util.Helper.CreateLinkLabel( this, X, Y, new LinkLabelLinkClickedEventHandler( OnRPLinkLabelClicked ) );
			mRPLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
			SetRPLinkLabelText( Globals.Vmomi.Service.Inventory.GetName( mManagedObject ) );

			// This makes sure the label stays to the right side
			mRPLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

			// Disabled by default: it will be enabled later if the access is granted
			mRPLinkLabel.Enabled = false;
		}
		else
		{
			SetRPLinkLabelText( Globals.Vmomi.Service.Inventory.GetName( mManagedObject ) );
		}
	}

	/// <summary>
	/// Formats the localized template with the pool name and sizes the label to fit. Only the name
	/// is made clickable, starting at the first '{' in the template. Example: "Edit settings for
	/// {0}" with "Pool1" gives a link area starting at 18 with length 5. Finally the label is
	/// right-aligned 10 pixels from the view edge.
	/// </summary>
	private void SetRPLinkLabelText( String text )
	{
		mRPName = text;

		String tmpText = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.EditResourceSettings");
		int    index   = tmpText.IndexOf('{');

		mRPLinkLabel.Text = String.Format( tmpText, text );

		Common.Util.Helper.CalcSize( mRPLinkLabel, false, true );
		mRPLinkLabel.LinkArea = new LinkArea( index, text.Length );
		mRPLinkLabel.Location = new Point( this.Width-mRPLinkLabel.Width-10, mRPLinkLabel.Location.Y );
	}

	/// <summary>
	/// Unregisters the invocability callback registered in RefreshManagedObjectRelatedData for the
	/// current pool.
	/// </summary>
	private void UndoRPSpecificExternallyRegisteredHandlers()
	{
      Globals.Vmomi.Service.PermissionsManager.RemoveHandler((ManagedEntity)mManagedObject, MetaTypes.Vmomi.ResourcePool.UpdateConfig, OnDisabledMethodChange);
	}

	/// <summary>
	/// Does nothing without an object. Otherwise the handler is removed before base cleanup, while
	/// mManagedObject still names the pool it was registered on.
	/// </summary>
	override protected void CleanupManagedObjectRelatedData()
	{
		if (mManagedObject == null)
			return;

		UndoRPSpecificExternallyRegisteredHandlers();
		base.CleanupManagedObjectRelatedData();
	}

	protected override void RefreshManagedObjectRelatedData()
	{
		base.RefreshManagedObjectRelatedData();

		try
		{
			// Compared by reference with mManagedObject to decide between root-pool and
			// ordinary-pool layout.
			ResourcePool rootRP = Globals.Vmomi.Service.Inventory.GetRootResourcePool((ResourcePool) mManagedObject);

			if ( mManagedObject == rootRP )
			{
				// There are no RP level Reservation type control in No_VM mode
				if (mMemReservationType != null && mCPUReservationType != null)
				{
					// Captured before disposal; it is the distance everything below is moved up.
					int reservationTypeLabelHeight = mMemReservationType.Height;

					// Only the value-label fields are set to null, and those are what this guard
					// and DoRefresh test, so the removal runs at most once.
					mCPUReservationTypeLabel.Dispose();
					mCPUReservationType.Dispose();

					mCPUReservationType = null;
					mMemReservationTypeLabel.Dispose();
					mMemReservationType.Dispose();

					mMemReservationType = null;

					// move the top docked-controls up by the height of the mem and cpu reservation type labels
					// Need to manually place controls one below the other because the panel from erstwhile mCPUReservationType.Parent that
					// we would have otherswise used does not exist
					mViewLabel.Location = new Point( mViewLabel.Location.X, mViewLabel.Location.Y-reservationTypeLabelHeight );
					ButtonsStartPosition = new Point( ButtonsStartPosition.X, ButtonsStartPosition.Y-reservationTypeLabelHeight );
					// Shifts the already placed tab buttons up by the same height as the "View"
					// label and ButtonsStartPosition.
					DoAutoArrangeButtons( 0, -reservationTypeLabelHeight );
					SetDockPadding();
				}
			}
			else
			{
				// Non-root pools get the edit link instead; on repeat visits only its text is
				// updated.
				CreateRPLinkLabel();
			}

			// Requests Summary updates for the pool; they arrive in OnUpdates.
			CreateFilter(MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_);
		}
		catch (Exception e)
		{
			// A failure is reported in a dialog, and execution continues to the handler
			// registration below.
			VpxClientCommon.Util.Dialogs.ShowException(e);
		}


		// We want to register for these updates only of it's a RP specific link label instead of a inbuilt
		// computed link label
		// if it's a RP specific link label, register for updates from the hash table maintained for PropViewBase
		// Need not update the label anywhere as we have only have to enable/diable it and not set it
		// Need not store the update info anywhere else - the incoming update only determine whether this particular
		// tab is to be shown or not - nothing is retained
		if (mRPLinkLabel != null)
		{
         // The link is only created in the non-root branch, so a view that has only shown root
         // pools registers no handler.
         Globals.Vmomi.Service.PermissionsManager.AddHandler((ManagedEntity)(mManagedObject as ResourcePool), MetaTypes.Vmomi.ResourcePool.UpdateConfig, OnDisabledMethodChange);
		}
	}

	/// <summary>
	/// Each update replaces the enabled state outright: the link is enabled only when UpdateConfig
	/// is invocable and the user holds the EditPool privilege on the pool.
	/// </summary>
	private void OnDisabledMethodChange(MethodInvocabilityUpdateArgs e)
	{
		if ( e.Method == MetaTypes.Vmomi.ResourcePool.UpdateConfig )
		{
			// each new update probably includes the privileges and the actual value so don't accumulate
			mRPLinkLabel.Enabled = e.Enabled && Common.Util.Helper.CheckPrivilegeOnEntity((ManagedEntity)mManagedObject, PrivilegeIds.Resource.EditPool);
		}
	}

	/// <summary>
	/// Passing the current object again returns early, so the child views and base view are not
	/// reset.
	/// </summary>
	public override void SetObject(ManagedObject obj)
	{
		obj = Common.Util.Helper.GetRootResPool( obj );
		VpxDebug.Assert(obj == null || obj is ResourcePool);

		if (obj == mManagedObject)
		{
			return;
		}

		// Both chart views receive the object before the base view does.
		m_cpuView.SetObject(obj);
		m_memoryView.SetObject(obj);
		base.SetObject(obj);
	}

	public ResourcePool.Summary Summary
	{
		get { return m_summary; }
	}

	/// <summary>
	/// CPU values go through the MHz template. Used and unreserved memory go through ByteToMByte,
	/// while the configured memory reservation uses the MB template directly.
	/// </summary>
	private void DoRefresh()
	{
		String mhz    = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.ParamsMHz");
		String mbytes = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.ParamsMB");

		mCPUReservationUsed.Text       = string.Format(mhz, m_summary.Runtime.Cpu.ReservationUsed);
		mCPUUnreserved.Text            = string.Format(mhz, m_summary.Runtime.Cpu.UnreservedForVm);
		mMemReservationUsed.Text       = Common.Util.Helper.ByteToMByte(m_summary.Runtime.Memory.ReservationUsed, true);
		mMemUnreserved.Text            = Common.Util.Helper.ByteToMByte(m_summary.Runtime.Memory.UnreservedForVm, true);

		// A null reservation leaves the label's previous text unchanged.
		if (null != m_summary.Config.CpuAllocation.Reservation)
		{
			mCPUReservation.Text = string.Format(mhz, m_summary.Config.CpuAllocation.Reservation);
		}
		if (mCPUReservationType != null)
		{
			// A null ExpandableReservation is shown as Fixed, the same as false.
			if (m_summary.Config.CpuAllocation.ExpandableReservation != null && (bool)m_summary.Config.CpuAllocation.ExpandableReservation)
			{
				mCPUReservationType.Text = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.Expandable");
			}
			else
			{
				mCPUReservationType.Text = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.Fixed");
			}
		}

		if (null != m_summary.Config.MemoryAllocation.Reservation)
		{
			mMemReservation.Text = string.Format(mbytes, m_summary.Config.MemoryAllocation.Reservation);
		}
		if (mMemReservationType != null)
		{
			if (m_summary.Config.MemoryAllocation.ExpandableReservation != null && (bool)m_summary.Config.MemoryAllocation.ExpandableReservation)
			{
				mMemReservationType.Text = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.Expandable");
			}
			else
			{
				mMemReservationType.Text = Common.Localization.Resource.GetString("vpxClient.ResourceAllocationView.Fixed");
			}
		}

		// The link is renamed only for a non-empty name that differs from the one shown, which
		// avoids resizing on every update.
		if ( mRPLinkLabel != null && m_summary.Name.Length > 0 && m_summary.Name != mRPName )
		{
			SetRPLinkLabelText( m_summary.Name );
		}
	}

	/// <summary>
	/// Only the first filter update is read, and the last Summary change in it wins. DoRefresh runs
	/// once after all changes have been scanned, and any exception is shown in a dialog.
	/// </summary>
	protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
	{
		try
		{
			Vmomi.Core.PropertyCollector.ObjectUpdateArray objUpdates = fUpdates[0].ObjectSet;
			foreach (Vmomi.Core.PropertyCollector.ObjectUpdate objUpdate in objUpdates)
			{
				foreach (Vmomi.Core.PropertyCollector.Change change in objUpdate.ChangeSet)
				{
					if (change.Val is ResourcePool.Summary)
					{
						m_summary = (ResourcePool.Summary) change.Val;
					}
				}
			}
			DoRefresh();
		}
		catch (Exception e)
		{
			VpxClientCommon.Util.Dialogs.ShowException(e);
		}
	}

	/// <summary>
	/// Clears the separator under the filter area and repaints so the change shows at once.
	/// </summary>
	private void OnHideFilterControl()
	{
		BottomSeparator = false;
		Invalidate();

	}

	/// <summary>
	/// After the base handles the click, the separator is set from whichever chart view matches the
	/// button's first ViewID; other buttons change nothing here.
	/// </summary>
	public override void OnButtonClicked(ButtonEx b)
	{
		base.OnButtonClicked (b);
		if (b.ViewIDs[0].ViewID == ViewID.CPUChartView)
		{
			ShowFilteringSeparator( m_cpuView as ViewData );
		}
		else if (b.ViewIDs[0].ViewID == ViewID.MemoryChartView)
		{
			ShowFilteringSeparator( m_memoryView as ViewData );
		}
	}

	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourceAllocationView));
		this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
		this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.DockPadding.Top = 44;
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.Name = "ResourceAllocationView";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	}

	/// <summary>
	/// Keeps the separator in step with the active tab's view each time filtering is shown.
	/// </summary>
	public override void ShowFiltering()
	{
		base.ShowFiltering();

		ViewData view = (ViewData) GetActiveView();
		ShowFilteringSeparator(view);

	}

	/// <summary>
	/// Clicks before the first summary arrives are ignored; otherwise the editor gets the config
	/// and runtime from the latest summary.
	/// </summary>
	private void OnRPLinkLabelClicked( Object sender, LinkLabelLinkClickedEventArgs e )
	{
		// Again, this is specific to RP ,so we can execute it right away instead of calling viewData's overridable method
		if ( m_summary != null )
		{
			VpxClient.Common.UiCommands.ResourcePool.EditResourcePool( mManagedObject as ResourcePool, m_summary.Config, m_summary.Runtime );
		}
	}
}

}
