/*
 * Offers a dialog for picking the kind of task to schedule, and static helpers that turn a method
 * name or a task kind into a matching wizard. InitTaskList fills the combo with eight fixed
 * entries and then the plugin task keys. GetTaskType maps the selected index back to a TaskTypes
 * value. The OK handler passes plugin entries to the plugin manager. The order of the fixed
 * entries in InitTaskList, the cases in GetTaskType and the "> 7" test in mOKButton_Click must
 * agree, or choices will map to the wrong task.
 */
using System;

using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.WizardFramework;

using Vmomi;
using Vmomi.Action;
using Vmomi.Core;
using Vmomi.Scheduler;

using VirtualInfrastructure;
using VMX = VmomiSupport.MetaTypes.Vmomi;


namespace VpxClient.TaskScheduler
{
	public class TaskSelectForm : Form
	{
		/// <summary>
		/// The combo never offers VM_CUSTOMIZE. It is produced only by GetTaskTypeFromMethod.
		/// </summary>
		public enum TaskTypes
		{
			NONE = 0,
			VM_POWEROPS = 1,
			VM_CLONE = 2,
			VM_DEPLOY = 3,
			VM_VMOTION = 4,
			VM_RELOCATE = 5,
			VM_CREATE = 6,
			VM_SNAPSHOT = 7,
			VM_CUSTOMIZE = 8,
			VM_IMPORT = 9,
			HOST_ADD = 10,
			PLUGIN = 11
		};

		private System.Windows.Forms.Label staticSelectTask;
		private System.Windows.Forms.ComboBox mTaskListCombo;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;

		private System.ComponentModel.Container components = null;

		public TaskSelectForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			// This runs after InitializeComponent because it fills the combo that
			// InitializeComponent creates.
			InitTaskList();

		}// TaskSelectForm

		private void InitTaskList()
		{
			mTaskListCombo.Items.Clear();
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.PowerStateVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.CloneAVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.DeployAVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.MoveVMVMotion"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.RelocateAVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.CreateAVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.SnapshotOfVM"));
			mTaskListCombo.Items.Add(Resource.GetString("TaskScheduler.TaskSelectForm.AddAHost"));

			// Plugin keys follow the eight fixed entries, so the first plugin entry sits at index
			// 8.
			foreach( string key in Globals.ThePluginManager.ScheduledTasks.Keys )
			{
				mTaskListCombo.Items.Add( key );
			}

			// At least eight items exist at this point, so this gives a starting selection of the
			// power-state entry.
			mTaskListCombo.SelectedIndex = 0;
		}

		public TaskTypes GetTaskType()
		{
			// Index 7 gives HOST_ADD, and index 8 or higher gives PLUGIN. VM_CUSTOMIZE is skipped,
			// which is why the index order differs from the enum values.
			switch (mTaskListCombo.SelectedIndex)
			{
				case 0:
					return TaskTypes.VM_POWEROPS;
				case 1:
					return TaskTypes.VM_CLONE;
				case 2:
					return TaskTypes.VM_DEPLOY;
				case 3:
					return TaskTypes.VM_VMOTION;
				case 4:
					return TaskTypes.VM_RELOCATE;
				case 5:
					return TaskTypes.VM_CREATE;
				case 6:
					return TaskTypes.VM_SNAPSHOT;
				case 7:
					return TaskTypes.HOST_ADD;
				default:
					return TaskTypes.PLUGIN;
			}
		} // GetTaskType

		/// <summary>
		/// Maps a scheduled method back to a task kind. Power off, on, suspend, reset and guest
		/// shutdown all map to VM_POWEROPS. Any name not matched gives NONE.
		/// </summary>
		public static TaskTypes GetTaskTypeFromMethod(VirtualInfrastructure.MethodName name, Vmomi.ManagedEntity entity)
		{
			if (name.Equals(VMX.Folder.AddStandaloneHost))
			{
				return TaskTypes.HOST_ADD;
			}
			else if (name.Equals(VMX.VirtualMachine.PowerOff) ||
				name.Equals(VMX.VirtualMachine.PowerOn) ||
				name.Equals(VMX.VirtualMachine.Suspend) ||
				name.Equals(VMX.VirtualMachine.Reset) ||
				name.Equals(VMX.VirtualMachine.ShutdownGuest))
			{
				return TaskTypes.VM_POWEROPS;
			}
			else if (name.Equals(VMX.VirtualMachine.Clone))
			{
				Vmomi.VirtualMachine vm = entity as Vmomi.VirtualMachine;
				// Clone depends on the template flag. true gives VM_DEPLOY and false gives
				// VM_CLONE. null, meaning the template state is unknown, matches neither branch
				// and falls through to NONE.
				bool? isTemplate = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate((Vmomi.VirtualMachine)vm);
				if ((true == isTemplate) && (null != isTemplate))
				{
					return TaskTypes.VM_DEPLOY;
				}
				else if ((false == isTemplate) && (null != isTemplate))
				{
					return TaskTypes.VM_CLONE;
				}
			}
			else if (name.Equals(VMX.VirtualMachine.Migrate))
			{
				return TaskTypes.VM_VMOTION;
			}
			else if (name.Equals(VMX.VirtualMachine.Relocate))
			{
				return TaskTypes.VM_RELOCATE;
			}
			else if (name.Equals(VMX.Folder.CreateVm))
			{
				return TaskTypes.VM_CREATE;
			}
			else if (name.Equals(VMX.VirtualMachine.CreateSnapshot))
			{
				return TaskTypes.VM_SNAPSHOT;
			}
			else if (name.Equals(VMX.VirtualMachine.Customize))
			{
				return TaskTypes.VM_CUSTOMIZE;
			}
			return TaskTypes.NONE;
		}// GetTaskTypeFromMethod

		/// <summary>
		/// Returns null for NONE, PLUGIN and VM_IMPORT, because no case handles them. Clone and
		/// deploy share one wizard class and differ only in mode. VMotion and relocate share
		/// MigrationWizard and differ only in its Migrate flag.
		/// </summary>
		public static SchedulableTocWizard GetWizardForTask( TaskTypes task )
		{
			SchedulableTocWizard taskWizard = null;

			switch (task)
			{
				case TaskTypes.VM_POWEROPS:
					taskWizard = new WzChangePowerState();
					break;
				case TaskTypes.VM_CLONE:
					taskWizard = new VMConfig.NWz(VMConfig.NWzModes.Clone, (Vmomi.VirtualMachine)null);
					break;
				case TaskTypes.VM_DEPLOY:
					taskWizard = new VMConfig.NWz(VMConfig.NWzModes.Deploy, (Vmomi.VirtualMachine)null);
					break;
				case TaskTypes.VM_VMOTION:
					taskWizard = new VMMigration.MigrationWizard();
					((VMMigration.MigrationWizard)taskWizard).Migrate = true;
					break;
				case TaskTypes.VM_RELOCATE:
					taskWizard = new VMMigration.MigrationWizard();
					((VMMigration.MigrationWizard)taskWizard).Migrate = false;
					break;
				case TaskTypes.VM_CREATE:
					VpxClient.VMConfig.NWz tmpWiz = new VpxClient.VMConfig.NWz(VMConfig.NWzModes.Normal);
					InitCreateVMWizard(tmpWiz);
					taskWizard = tmpWiz;
					break;
				case TaskTypes.VM_SNAPSHOT:
					taskWizard = new WzMakeSnapshot();
					break;
				case TaskTypes.VM_CUSTOMIZE:
					taskWizard = CreateCustomizeVMWizard();
					break;
				case TaskTypes.HOST_ADD:
					taskWizard = new AddHostWizard.NWz();
					// Host add is the only wizard here whose method name is set at this point.
					taskWizard.MethodName = VMX.Folder.AddStandaloneHost;
					break;
			}

			return taskWizard;
		}

		/// <summary>
		/// Changes the wizard only when the inventory is a single host. It then fixes the folder to
		/// that host's root VM folder, the cluster to the root compute resource, and the datacenter
		/// to that folder's parent.
		/// </summary>
		static private void InitCreateVMWizard( VpxClient.VMConfig.NWz wiz )
		{

			if( Globals.Vmomi.Service.Inventory.IsSingleHost )
			{
				wiz.mDefaultFolder = Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder;
				wiz.mForceFolder = true;

				ComputeResource computeResource = (ComputeResource)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
				wiz.mDefaultCluster = computeResource;
				wiz.mForceCluster = true;

				wiz.mInDatacenter = (Datacenter)Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder.GetParent();

				ResourcePool rootResourcePool = computeResource.GetResourcePool();
				ResourcePoolArray resourcePoolArray = rootResourcePool.GetResourcePool();
				// The root pool is forced as the resource group only when it has child pools. A
				// null or empty array leaves the wizard's resource-group choice open.
				if ((null != resourcePoolArray) &&
					(resourcePoolArray.Count > 0))
				{
					wiz.mDefaultResourceGroup = rootResourcePool;
					wiz.mForceResourceGroup = true;
				}
			}

		}// InitCreateVMWizard

		/// <summary>
		/// Builds a blank customization spec item: an initialized spec plus info whose name,
		/// description and type are empty strings. It then wraps the item in a customize wizard.
		/// </summary>
		static private ImageCustomization.WzCustomize CreateCustomizeVMWizard()
		{
			Vmomi.Vm.Customization.Specification spec = new Vmomi.Vm.Customization.Specification();
			ImageCustomization.Utilities.InitializeSpecification(spec, "", false);
			Vmomi.CustomizationSpecInfo info = new Vmomi.CustomizationSpecInfo();
			Vmomi.CustomizationSpecItem specItem = new Vmomi.CustomizationSpecItem();
			specItem.Info = info;
			info.Name = "";
			info.Description = "";
			info.Type = "";
			specItem.Spec = spec;
			ImageCustomization.WzCustomize wiz = new ImageCustomization.WzCustomize(specItem);
			return wiz;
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskSelectForm));
			this.staticSelectTask = new System.Windows.Forms.Label();
			this.mTaskListCombo = new System.Windows.Forms.ComboBox();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mOKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// staticSelectTask
			// 
			resources.ApplyResources(this.staticSelectTask, "staticSelectTask");
			this.staticSelectTask.Name = "staticSelectTask";
			// 
			// mTaskListCombo
			// 
			this.mTaskListCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mTaskListCombo, "mTaskListCombo");
			this.mTaskListCombo.Name = "mTaskListCombo";
			// 
			// mCancelButton
			// 
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.Name = "mCancelButton";
			// 
			// mOKButton
			// 
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.mOKButton, "mOKButton");
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// TaskSelectForm
			// 
			this.AcceptButton = this.mOKButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.mCancelButton;
			this.Controls.Add(this.mOKButton);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mTaskListCombo);
			this.Controls.Add(this.staticSelectTask);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "TaskSelectForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only a plugin entry, at an index above 7, does anything here. It starts that plugin's
		/// task by its displayed key. The button's DialogResult of OK closes the dialog either way,
		/// leaving the caller to read GetTaskType.
		/// </summary>
		private void mOKButton_Click(object sender, System.EventArgs e)
		{
			if( mTaskListCombo.SelectedIndex > 7 ) {
				Globals.ThePluginManager.NewScheduledTask( mTaskListCombo.SelectedItem.ToString() );
			}
		}
	} // TaskSelectForm
} // namespace VpxClient.TaskScheduler
