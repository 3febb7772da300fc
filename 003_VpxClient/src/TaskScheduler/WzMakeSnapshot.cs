using System;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.WizardFramework;

using Vmomi.Action;
using Vmomi.Scheduler;

using VMX = VmomiSupport.MetaTypes.Vmomi;

namespace VpxClient.TaskScheduler
{
	/// <summary>
	/// Schedules a snapshot with three pages: pick the VM, describe the snapshot, then the summary.
	/// The scheduled task calls CreateSnapshot on the VM with the name, description, memory and
	/// quiesce options in that order.
	/// </summary>
	public class WzMakeSnapshot : SchedulableTocWizard
	{
		private WzTaskEntity mPageVMEntity;
		private WzSnapshot mPageSnapshot;
		private TocSummaryPage mPageSummary;

		public WzMakeSnapshot()
		{
			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			Text = Resource.GetString("TaskScheduler.WzMakeSnapshot.TakeSnapshot");
			Service = Globals.Vmomi.Service;

			mPageVMEntity = new WzTaskEntity( this, 0 );
			mPageSnapshot = new WzSnapshot( this, 0 );
			mPageSummary = new TocSummaryPage( this );

			mHelpFileName = Constants.HELP_FILE_NAME;
		}// Constructor

		public override void AddPages()
		{
			// Three slots, one for each AddPage call below.
			mPages.Preallocate( 3 );

			mPageVMEntity.SetEntityType( "vm", null );
			mPageVMEntity.EntityPerformingTask = true;

			mPages.AddPage( mPageVMEntity );
			mPages.AddPage( mPageSnapshot );
			mPages.AddPage( mPageSummary );

			mPageVMEntity.SetTitle( Resource.GetString( "TaskScheduler.WzMakeSnapshot.SelectVM" ) );
			mPageVMEntity.SetSubtitle( Resource.GetString( "TaskScheduler.WzMakeSnapshot.SelectVMSnapshot" ) );
			mPageVMEntity.SetTocEntry( Resource.GetString( "TaskScheduler.WzMakeSnapshot.SelectVM" ) );

			mPages.Initialize();
			RepopulateToc();
		}

		override protected void SetTaskManagedEntity()
		{
			mManagedEntity = mPageVMEntity.SelectedTaskEntity;
		}// SetTaskManagedEntity

		/// <summary>
		/// The arguments are replaced, not appended to, so repeated saves do not stack them.
		/// </summary>
		override protected void SetTaskAction()
		{
			mMethodAction = new MethodAction();
			mMethodAction.Name = VMX.VirtualMachine.CreateSnapshot;
			mMethodAction.Argument = new MethodActionArgumentArray();
			foreach( object value in new object[] { mPageSnapshot.SnapshotName, mPageSnapshot.SnapshotDesc,
			                                        mPageSnapshot.Memory, mPageSnapshot.Quiesce } )
			{
				MethodActionArgument arg = new MethodActionArgument();
				arg.Value = value;
				mMethodAction.Argument.Append( arg );
			}
		}// SetTaskAction

		override protected void InitFromScheduledTaskSpec()
		{
			base.InitFromScheduledTaskSpec();

			// Only a ScheduledTaskInfo carries the entity. A plain spec leaves the VM page unset.
			ScheduledTaskInfo lcScheduledTaskInfo = mScheduledTaskSpec as ScheduledTaskInfo;
			if( null != lcScheduledTaskInfo )
			{
				mPageVMEntity.SelectedTaskEntity = lcScheduledTaskInfo.Entity;
			}

			// The snapshot page is filled from the arguments in the order SetTaskAction writes them.
			if( null != mMethodAction && null != mMethodAction.Argument && 4 <= mMethodAction.Argument.Count )
			{
				mPageSnapshot.SnapshotName = mMethodAction.Argument[0].Value as string;
				mPageSnapshot.SnapshotDesc = mMethodAction.Argument[1].Value as string;
				mPageSnapshot.Memory = true.Equals( mMethodAction.Argument[2].Value );
				mPageSnapshot.Quiesce = true.Equals( mMethodAction.Argument[3].Value );
			}
		}//InitFromScheduledTaskSpec
	} // class WzMakeSnapshot
} // namespace VpxClient.TaskScheduler
