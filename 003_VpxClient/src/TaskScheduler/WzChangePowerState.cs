/*
 * Provides a schedulable wizard for VM power operations. The constructor creates four pages: VM
 * choice, power-state choice, host choice and summary. AddPages registers them, titles them and
 * then relinks the chain through RethreadFromMethod. When an existing task is edited,
 * InitFromScheduledTaskSpec restores the VM, the chosen operation and a power-on host from the
 * saved action. SetTaskManagedEntity and SetTaskAction write the choices back into the base's
 * mManagedEntity and mMethodAction. InitPowerOnAction reads mManagedEntity, so it relies on
 * SetTaskManagedEntity having set it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.WizardFramework;

using Vmomi;
using Vmomi.Action;
using Vmomi.Scheduler;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClientCommon.SchedulableWizardFramework;
using VMX = VmomiSupport.MetaTypes.Vmomi;

namespace VpxClient.TaskScheduler
{
	public class WzChangePowerState : SchedulableTocWizard
	{
		private WzSelectPowerState mPageSelect;
		private WzTaskEntity mPageVMEntity;
		private WzTaskEntity mPageHostEntity;
		private TocSummaryPage mPageSummary;

		private System.ComponentModel.Container components = null;

		public WzChangePowerState()
		{ 
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			Service = Globals.Vmomi.Service;

			mPageVMEntity = new WzTaskEntity( this, 0 );
			mPageSelect = new WzSelectPowerState( this, 0 );
			mPageHostEntity = new WzTaskEntity( this, 0 );
			mPageSummary = new TocSummaryPage( this );

			mHelpFileName = Constants.HELP_FILE_NAME;
		}// Constructor

		public override void AddPages()
		{
			// Room for exactly the four pages added below.
			mPages.Preallocate( 4 );

			// The second argument is null here. The host page instead receives the VM's compute
			// resource in RethreadFromMethod.
			mPageVMEntity.SetEntityType( "vm", null );
			mPageVMEntity.EntityPerformingTask = true;

			// Pages are added in the order VM, select, host, summary. RethreadFromMethod later
			// routes around the host page when it is not needed.
			mPages.AddPage( mPageVMEntity );
			mPages.AddPage( mPageSelect );
			mPages.AddPage( mPageHostEntity );
			mPages.AddPage( mPageSummary );

			mPageVMEntity.SetTitle( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.SelectVM" ) );
			mPageVMEntity.SetSubtitle( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.SelectVMControlled" ) );
			mPageVMEntity.SetTocEntry( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.SelectVM" ) );
			mPageVMEntity.SetPageHelpContext(1134);

			mPageHostEntity.SetTitle( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.SelectHost" ) );
			mPageHostEntity.SetSubtitle( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.VMPoweredOn" ) );
			mPageHostEntity.SetTocEntry( Common.Localization.Resource.GetString( "TaskScheduler.WzChangePowerState.SelectHost" ) );
			mPageHostEntity.SetPageHelpContext(1135);

			// The pages are initialized before RethreadFromMethod, which does nothing until a
			// first page exists.
			mPages.Initialize();
			// A task being edited had its method set before its pages were added.
			RethreadFromMethod();
			RepopulateToc();
		}

		/// <summary>
		/// Relinks the page chain to suit the chosen operation. It does nothing until a method
		/// action exists and the pages are added.
		/// </summary>
		public void RethreadFromMethod()
		{
			if( null != mMethodAction && null != mPages.FirstPage )
			{
				// Get last page in the chain before threading changes
				TocWzPage lastPageInChain = GetLastPageForRethread();

				// Power off, suspend, guest shutdown and reset skip the host page, giving the
				// chain VM, then select, then the last page. Other names not listed here only get
				// the TOC rebuilt.
				if( (mMethodAction.Name == VMX.VirtualMachine.PowerOff) ||
					(mMethodAction.Name == VMX.VirtualMachine.Suspend) ||
					(mMethodAction.Name == VMX.VirtualMachine.ShutdownGuest) ||
					(mMethodAction.Name == VMX.VirtualMachine.Reset) )
				{
					mPages.Rethread( mPageVMEntity, mPageSelect );
					mPages.Rethread( mPageSelect, lastPageInChain );
				}
				else if( mMethodAction.Name == VMX.VirtualMachine.PowerOn )
				{
					if( mPageSelect.GetCheckSelectHostFromMethod() )
					{
						// The host page is scoped to the compute resource holding the VM chosen on
						// the first page.
						ComputeResource computeResource = Globals.Vmomi.Service.Inventory.ComputeResourceFor[mPageVMEntity.SelectedTaskEntity as Vmomi.VirtualMachine];
						mPageHostEntity.SetEntityType( "host", computeResource );

						mPages.Rethread( mPageSelect, mPageHostEntity );
						mPages.Rethread( mPageHostEntity, lastPageInChain );
					}
					else
					{
						mPages.Rethread( mPageVMEntity, mPageSelect );
						mPages.Rethread( mPageSelect, lastPageInChain );
					}
				}
				RepopulateToc();
			}
		}// RethreadFromMethod

		override protected void SetTaskAction()
		{
			// Only power on has its arguments rebuilt. Other operations leave mMethodAction's
			// arguments as they are.
			if( mMethodAction.Name == VMX.VirtualMachine.PowerOn )
			{
				InitPowerOnAction();
			}
		}// SetTaskAction

		override protected void SetTaskManagedEntity()
		{
			// The task's entity is always the VM picked on the first page.
			mManagedEntity = mPageVMEntity.SelectedTaskEntity;
		}// SetTaskManagedEntity

		override protected void InitFromScheduledTaskSpec()
		{
			base.InitFromScheduledTaskSpec();

			Vmomi.Scheduler.ScheduledTaskInfo lcScheduledTaskInfo = mScheduledTaskSpec as Vmomi.Scheduler.ScheduledTaskInfo;
			// Only a ScheduledTaskInfo carries an entity. Any other spec leaves the VM page's
			// selection unchanged.
			if( null != lcScheduledTaskInfo )
			{
				mPageVMEntity.SelectedTaskEntity = lcScheduledTaskInfo.Entity;
			}

			// For a saved power on, a first argument that is a managed entity restores both the
			// host page and the host option. A null argument, as written when the option was
			// unchecked, restores neither.
			mPageSelect.SetCheckStateFromMethod( mMethodAction.Name );
			if( mMethodAction.Name == VMX.VirtualMachine.PowerOn &&
				0 < mMethodAction.Argument.Count )
			{
				Vmomi.ManagedEntity lcEntity = mMethodAction.Argument[0].Value as Vmomi.ManagedEntity;
				if( null != lcEntity )
				{
					mPageHostEntity.SelectedTaskEntity = lcEntity;
					mPageSelect.SetCheckSelectHostFromMethod( true );
				}
			}
		}//InitFromScheduledTaskSpec

		private void InitPowerOnAction()
		{
			// The argument array is replaced rather than appended to, so repeated calls do not
			// pile up arguments.
			mMethodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();
			Vmomi.Action.MethodActionArgument argEntity = new Vmomi.Action.MethodActionArgument();
			Vmomi.HostSystem host = null;
			try
			{
				Vmomi.VirtualMachine vm = mManagedEntity as Vmomi.VirtualMachine;
				host = Globals.Vmomi.Service.Inventory.HostFor[vm];
			}
			catch( Exception e )
			{
				VpxClientCommon.Util.Dialogs.ShowException( e );
			}
			// With a known host, exactly one argument is added. It holds the host picked on the
			// host page (a standalone host's compute resource gives its host) when the host option
			// is checked, and null otherwise.
			if( null != host )
			{
				if( mPageSelect.GetCheckSelectHostFromMethod() )
				{
					argEntity.Value = Helper.ContainedHostIfNonClusterCompRes( mPageHostEntity.SelectedTaskEntity );
				}
				else
				{
					argEntity.Value = null;
				}
				mMethodAction.Argument.Append( argEntity );
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzChangePowerState));
			((System.ComponentModel.ISupportInitialize)(this.picWatermark)).BeginInit();
			this.pnlHeading.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// picWatermark
			// 
			resources.ApplyResources(this.picWatermark, "picWatermark");
			// 
			// tocTOC
			// 
			resources.ApplyResources(this.tocTOC, "tocTOC");
			// 
			// pnlHeading
			// 
			resources.ApplyResources(this.pnlHeading, "pnlHeading");
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			// 
			// lblSubtitle
			// 
			resources.ApplyResources(this.lblSubtitle, "lblSubtitle");
			// 
			// pnlButtons
			// 
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			// 
			// BtnCancel
			// 
			resources.ApplyResources(this.BtnCancel, "BtnCancel");
			// 
			// pnlPage
			// 
			resources.ApplyResources(this.pnlPage, "pnlPage");
			// 
			// WzChangePowerState
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "WzChangePowerState";
			this.NextEnabled = true;
			((System.ComponentModel.ISupportInitialize)(this.picWatermark)).EndInit();
			this.pnlHeading.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	} // class WzChangePowerState
} // namespace VpxClient.TaskScheduler
