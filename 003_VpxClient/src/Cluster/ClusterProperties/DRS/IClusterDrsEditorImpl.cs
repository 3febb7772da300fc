using System;
using VpxClient.Common.ControlBinding;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
    /// <summary>
    /// This interface provides DRS specific members for the logic manager
    /// </summary>
    internal class IClusterDrsEditorImpl : IClusterDrsEditor
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="info"></param>
        public void Initialize(Vmomi.Cluster.DrsConfigInfo info)
        {
            // A null info leaves every control at its field default, so BuildReconfigureSpec still
            // produces a spec from those defaults.
            VpxDebug.Assert(null != info);
            if (null == info)
            {
                return;
            }

            // The setter filters against mInitialDrsAdvancedOptions, which is still null on the
            // first call here, so only options with a non-empty value survive this load.
            AdvancedOptions = info.Option;
            // Taken after the assignment, so the baseline is the filtered copy, and later edits
            // may clear a value only for keys present in that copy.
            mInitialDrsAdvancedOptions = AdvancedOptions;

            if (null != info.Enabled)
            {
                mEnableService.State = (bool)info.Enabled;
            }
            else
            {
                // Only the checkbox's Enabled flag is turned off; its State keeps the field
                // default of true.
                VpxDebug.Assert(false);
                // field didn't get initialized, treat as a bug
                mEnableService.Enabled = false;
            }
            if (null != info.DefaultVmBehavior)
            {
                // The null second argument is passed as-is to EnumFromDrsBehavior.
                mAutomation.State = (int)DrsAutomation.EnumFromDrsBehavior(info.DefaultVmBehavior, null);
            }
            else
            {
                mAutomation.State = (int)DrsAutomation.Level.Default;
            }

            if (null != info.VmotionRate)
            {
                mMigrationRate.State = (int)info.VmotionRate;
            }
            else
            {
                // it was null from server. Use default from client
                mMigrationRate.State = 1;
            }
        }


        /// <summary>
        /// Builds up the DrsConfigInfo object needed for a
        /// ReconfigComputeResource.Reconfig/ReconfigCluster.Reconfig method call
        /// </summary>
        /// <returns></returns>
        public Vmomi.Cluster.DrsConfigInfo BuildReconfigureSpec()
        {
            Vmomi.Cluster.DrsConfigInfo info = new Vmomi.Cluster.DrsConfigInfo();

            // Manual config 
            DrsAutomation.Level level = (DrsAutomation.Level)mAutomation.State;
            VirtualInfrastructure.BoolOptional connected = true;
            // Disabled is a per-VM choice offered in the list, not a valid cluster-wide default
            // behavior.
            VpxDebug.Assert(DrsAutomation.Level.Disabled != level);
            info.DefaultVmBehavior = DrsAutomation.EnumToDrsBehavior(level, ref connected);

            info.Enabled = mEnableService.State;

            info.VmotionRate = mMigrationRate.State;

            // A clone is sent so later edits in the dialog cannot change the spec already handed
            // out.
            info.Option = (Vmomi.Option.OptionValueArray)mDrsAdvancedOptions.ValueClone();

            return info;
        }

        #region IClusterDrsEditor Members

        /// <summary>
        /// Enable DRS service checkbox
        /// </summary>
        public IBoolean EnableService
        {
            get
            {
                return mEnableService;
            }
        }
        public bool IsServiceLicensed()
        {
            return mIsServiceLicensed;
        }

        /// <summary>
        /// Automation setting: combo box
        /// </summary>
        public IEnum Automation
        {
            get
            {
                return mAutomation;
            }
        }

        /// <summary>
        /// Advanced options
        /// </summary>
        public Vmomi.Option.OptionValueArray AdvancedOptions
        {
            get
            {
                // Callers always get a copy; changing it does not touch the editor's stored
                // options.
                return (Vmomi.Option.OptionValueArray)mDrsAdvancedOptions.ValueClone();
            }
            set
            {
                // First clear what we have
                mDrsAdvancedOptions.Clear();
                // Clone the input
                Vmomi.Option.OptionValueArray inputs = (Vmomi.Option.OptionValueArray)value.ValueClone();
                foreach (Vmomi.Option.OptionValue input in inputs)
                {
                    String textValue = (null != input.Value)? input.Value.ToString() : null;
                    // An option with an empty value is kept only when its key was in the initial
                    // data, so clearing a value of an existing option is sent, while a new blank
                    // entry is dropped.
                    if (false == String.IsNullOrEmpty(textValue) ||
                        (null != FindOption(input.Key, mInitialDrsAdvancedOptions)))
                    {
                        // Only insert the options that do have value or the ones that did exist in original data
                        mDrsAdvancedOptions.Append(input);
                    }
                }
            }
        }

        /// <summary>
        /// Slider for migration rate settings
        /// </summary>
        public IEnum MigrationRate
        {
            get
            {
                return mMigrationRate;
            }
        }
        #endregion

        

        #region local functions
        /// <summary>
        /// find a IDrsOption data for the key passed in
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private Vmomi.Option.OptionValue FindOption(String key, Vmomi.Option.OptionValueArray options)
        {
            if (null == options)
            {
                return null;
            }
            foreach (Vmomi.Option.OptionValue option in options)
            {
                // Ordinal string equality, so keys differing only in case do not match.
                if (key == option.Key)
                {
                    return option;
                }
            }
            return null;
        }
        #endregion
        

        #region private data
        // Initial setting when we came in.
        private Vmomi.Option.OptionValueArray mInitialDrsAdvancedOptions = null;

        // enable DRS checkbox
        private IBooleanImpl mEnableService = new IBooleanImpl(true);
        private bool mIsServiceLicensed = true;

        // advanced DRS options
        private Vmomi.Option.OptionValueArray mDrsAdvancedOptions = new Vmomi.Option.OptionValueArray();

        // Automation method
        private IEnumImpl mAutomation = new IEnumImpl((int)DrsAutomation.Level.Manual);

        // Migration rate
        private IEnumImpl mMigrationRate = new IEnumImpl(0);
        #endregion

    }
}
