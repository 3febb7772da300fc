using Vmomi;
using Vmomi.Action;
using VpxClient.VMMigration;
using VirtualInfrastructure;

namespace VpxClient.VMMigration
{
    /// <summary>
    /// Summary description for MethodActionBuilder.
    /// </summary>
    class MethodActionBuilder
    {
        public MethodActionBuilder()
        {
        }

        /// <summary>
        /// Helper function to create a MethodAction for MigrateVM_Task
        /// </summary>
        public static MethodAction InitMigrateAction(MigrationWizard migrationWizard)
        {
            // Only the first selected VM's wizard output is read, so the action carries that VM's
            // host, pool and priority.
            VpxDebug.Assert(migrationWizard.VirtualMachines.Count>0);
            Vmomi.HostSystem host;
            Vmomi.ResourcePool pool;
            Vmomi.Datastore datastore;
            Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocators;
            Vmomi.VirtualMachine.MovePriority priority;

            // Because this is just for sample migration, whatever source migration vm will be fine
            migrationWizard.GetWizardOutput(migrationWizard.VirtualMachines[0], out host, out pool, out datastore, out diskLocators, out priority);

            MethodAction moveAction = new MethodAction();
            
            // pool
            MethodActionArgument poolArgument = new MethodActionArgument();
            MethodActionArgument hostArgument = new MethodActionArgument();
            MethodActionArgument priorityMove = new MethodActionArgument();
            MethodActionArgument State = new MethodActionArgument();

            moveAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Migrate;
            moveAction.Argument = new MethodActionArgumentArray();

            poolArgument.Value = pool;
            hostArgument.Value = host;
            priorityMove.Value = priority;
            State.Value = null;

            // These are positional arguments for Migrate, so they must stay in the order pool,
            // host, priority, state. Datastore and disk locators are not passed.
            moveAction.Argument.Append(poolArgument);
            moveAction.Argument.Append(hostArgument);
            moveAction.Argument.Append(priorityMove);
            moveAction.Argument.Append(State);

            return moveAction;
        }

        /// <summary>
        /// Helper function to create a MethodAction for RelocateVM_Task
        /// </summary>
        public static MethodAction InitRelocateAction(MigrationWizard migrationWizard)
        {
            VpxDebug.Assert(migrationWizard.VirtualMachines.Count>0);
            Vmomi.HostSystem host;
            Vmomi.ResourcePool pool;
            Vmomi.Datastore datastore;
            Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocators;
            Vmomi.VirtualMachine.MovePriority priority;

            // Because this is just for sample migration, whatever source migration vm will be fine
            migrationWizard.GetWizardOutput(migrationWizard.VirtualMachines[0], out host, out pool, out datastore, out diskLocators, out priority);
         
            MethodAction moveAction = new MethodAction();
            
            MethodActionArgument relocateArgument = new MethodActionArgument();

            moveAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Relocate;
            moveAction.Argument = new MethodActionArgumentArray();

            Vmomi.Vm.RelocateSpec spec = new Vmomi.Vm.RelocateSpec();
            spec.Datastore = datastore;
            spec.Pool = pool;
            spec.Host = host;
            spec.Disk = diskLocators;
            // This receives the whole spec, so it runs after Datastore and Disk are assigned.
            MigrationFacade.FixDiskLocators(spec);  // If we're not doing a disk move, we need to make diskLocators null

            relocateArgument.Value = spec;

            // Relocate takes the single spec as its only argument.
            moveAction.Argument.Append(relocateArgument);

            return moveAction;
        }
    }
}
