using Vmomi;
using Vmomi.Action;
using Vmomi.Scheduler;
using VpxClientCommon.WizardFramework;

namespace VpxClientCommon.SchedulableWizardFramework
{
   /// <summary>
   /// A TocWizard whose work can run now or be scheduled. Run normally, the wizard gathers its
   /// data and its caller does the work. With IsScheduling set, the wizard shows a schedule page
   /// before its last page, and on Finish it builds a scheduled task spec: what to call (the
   /// method action the subclass makes in SetTaskAction), on which entity (SetTaskManagedEntity),
   /// and when (the schedule page). The caller hands ManagedTaskEntity and ScheduledTaskSpec to
   /// the server's scheduled task manager. Given a ScheduledTaskSpec before Run, the wizard
   /// starts from that task (InitFromScheduledTaskSpec) so the user can change it.
   /// </summary>
   public class SchedulableTocWizard : TocWizard
   {
      #region Fields

      /// <summary>The scheduled task the wizard edits or made; null when it edits none.</summary>
      protected ScheduledTaskSpec mScheduledTaskSpec;

      /// <summary>The entity the scheduled task acts on.</summary>
      protected ManagedEntity mManagedEntity;

      /// <summary>The call the scheduled task makes.</summary>
      protected MethodAction mMethodAction;

      /// <summary>The page that asks for the task's name and when it runs.</summary>
      protected TocSchedulePage mPageSchedule;

      private bool mIsScheduling;

      #endregion

      public SchedulableTocWizard()
      {
         mPageSchedule = new TocSchedulePage(this);
      }

      #region Properties

      /// <summary>True when the wizard makes a scheduled task instead of doing the work now.</summary>
      public bool IsScheduling
      {
         get { return mIsScheduling; }
         set { mIsScheduling = value; }
      }

      /// <summary>
      /// Before Run: the scheduled task to start from. After a finished run while scheduling:
      /// the spec of the task to schedule.
      /// </summary>
      public ScheduledTaskSpec ScheduledTaskSpec
      {
         get { return mScheduledTaskSpec; }
         set { mScheduledTaskSpec = value; }
      }

      /// <summary>
      /// The method the scheduled task calls, or null while the wizard has no method action. Set,
      /// it becomes the name of the wizard's method action, made when there is none yet.
      /// </summary>
      public VirtualInfrastructure.MethodName MethodName
      {
         get { return mMethodAction == null ? null : mMethodAction.Name; }
         set
         {
            if (mMethodAction == null)
            {
               mMethodAction = new MethodAction();
            }
            mMethodAction.Name = value;
         }
      }

      /// <summary>The entity the scheduled task acts on.</summary>
      public ManagedEntity ManagedTaskEntity
      {
         get { return mManagedEntity; }
         set { mManagedEntity = value; }
      }

      #endregion

      #region Overridables

      /// <summary>Sets mManagedEntity to the entity the scheduled task acts on.</summary>
      protected virtual void SetTaskManagedEntity()
      {
      }

      /// <summary>Sets mMethodAction to the call the scheduled task makes.</summary>
      protected virtual void SetTaskAction()
      {
      }

      /// <summary>
      /// Takes the wizard's starting data from mScheduledTaskSpec: the base reads the method
      /// action, the entity and the schedule; subclasses read the action's arguments.
      /// </summary>
      protected virtual void InitFromScheduledTaskSpec()
      {
         mMethodAction = mScheduledTaskSpec.Action as MethodAction;
         ScheduledTaskInfo info = mScheduledTaskSpec as ScheduledTaskInfo;
         if (info != null)
         {
            mManagedEntity = info.Entity;
         }
         mPageSchedule.LoadFrom(mScheduledTaskSpec);
      }

      #endregion

      #region Running

      public override bool Run(System.Windows.Forms.Form parent)
      {
         if (mIsScheduling && mScheduledTaskSpec != null)
         {
            InitFromScheduledTaskSpec();
         }
         return base.Run(parent);
      }

      /// <summary>When scheduling, the schedule page goes just before the last page.</summary>
      internal override void OnPagesAdded()
      {
         base.OnPagesAdded();
         if (mIsScheduling && !mPages.IsReachable(mPageSchedule))
         {
            TocWzPage last = mPages.LastPage;
            TocWzPage beforeLast = mPages.PreviousPage(last);
            if (beforeLast != null)
            {
               mPages.InjectPage(mPageSchedule, beforeLast);
            }
            else if (last != null)
            {
               mPages.InjectFront(mPageSchedule);
            }
            else
            {
               mPages.AddPage(mPageSchedule);
               mPages.Initialize();
            }
         }
      }

      /// <summary>When scheduling, builds the scheduled task from the pages.</summary>
      public override void DoFinish()
      {
         base.DoFinish();
         if (mIsScheduling)
         {
            SetTaskManagedEntity();
            SetTaskAction();
            ScheduledTaskSpec spec = new ScheduledTaskSpec();
            mPageSchedule.SaveTo(spec);
            spec.Action = mMethodAction;
            mScheduledTaskSpec = spec;
         }
      }

      /// <summary>
      /// The page the wizard's threads of pages end at: the schedule page when it is shown,
      /// otherwise the last page.
      /// </summary>
      protected TocWzPage GetLastPageForRethread()
      {
         if (mIsScheduling && mPages.IsReachable(mPageSchedule))
         {
            return mPageSchedule;
         }
         return mPages.LastPage;
      }

      #endregion

      protected override void Dispose(bool disposing)
      {
         // The schedule page belongs to the form only when it was shown.
         if (disposing && mPageSchedule != null && mPageSchedule.Parent == null)
         {
            mPageSchedule.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Permissions

      /// <summary>
      /// True when the user may act on the entity as the wizard means to: when scheduling, the
      /// user must be allowed to schedule tasks on it.
      /// </summary>
      public bool HasPrivilegesForEntity(ManagedEntity entity)
      {
         if (entity == null)
         {
            return false;
         }
         if (!mIsScheduling || Service == null || Service.PermissionsManager == null)
         {
            return true;
         }
         return Service.PermissionsManager.IsPrivilegeGrantedOnEntity(
            entity, VmomiSupport.PrivilegeIds.ScheduledTask.Create);
      }

      /// <summary>
      /// True when the entity may be the one the task acts on. Only a scheduled task needs a
      /// privilege of its own, so a wizard that runs now accepts any entity.
      /// </summary>
      public bool ValidateTaskPermissions(ManagedEntity entity)
      {
         return !mIsScheduling || HasPrivilegesForEntity(entity);
      }

      #endregion
   }
}
