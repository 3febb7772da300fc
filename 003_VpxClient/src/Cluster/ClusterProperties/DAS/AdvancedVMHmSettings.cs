using System;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
    /// <summary>
    /// Advanced virtual machine health monitoring settings to select between different failure time windows.
    /// </summary>
    public class AdvancedVMHmSettings : VMHmSettings, IAssignable<VMHmSettings>
    {
        /// <summary>
        /// Option key under which the failover flag is stored among the cluster's advanced options.
        /// </summary>
        public const string DAS_FAILOVER_ENABLE_NAME = "das.vmFailoverEnabled";

        private const bool DEFAULT_FAILURE_ENABLE = false;

        private bool mFailoverEnabled;

        /// <summary>
        /// True if virtual machine health monitoring is enabled.
        /// </summary>
        public bool FailoverEnabled
        {
            get { return mFailoverEnabled; }
            set { mFailoverEnabled = value; }
        }

        public static AdvancedVMHmSettings Default
        {
            // Builds a new instance on every read, so callers may change the result freely;
            // failover starts off.
            get { return new AdvancedVMHmSettings(VMHmSettings.Empty); }
        }

        static AdvancedVMHmSettings()
        {
            // Registers the default in the shared table of the base class when this type is first
            // used.
            mDefaultValues.Add(DAS_FAILOVER_ENABLE_NAME, DEFAULT_FAILURE_ENABLE);
        }

        public AdvancedVMHmSettings(Vmomi.Option.OptionValueArray advancedOptions) : base(advancedOptions)
        {
            bool failoverEnabled = GetOptionValue<bool>(advancedOptions, DAS_FAILOVER_ENABLE_NAME);
            // The field is written only when the option reads true; otherwise it keeps its false
            // default.
            if (failoverEnabled)
            {
                this.FailoverEnabled = failoverEnabled;
            }
        }

        /// <summary>
        /// Initialize an advanced DAS setting.
        /// </summary>
        /// <param name="failureInterval">Number of seconds after initial heartbeat failure before cluster 
        /// infrastructure resets VM.</param>
        /// <param name="minUptime">Number of seconds that cluster waits for heartbeats from VM.</param>
        /// <param name="maxFailures">Number of restarts allowed after cluster infrastructure 
        /// first resets a VM.</param>
        /// <param name="maxFailureWindow">Number of seconds in which cluster infrastructure monitors heartbeats.</param>
        /// <param name="advancedDasSettingsType">Window constant that has been used to create the AdvancedDasSettings.</param>
        public AdvancedVMHmSettings(bool failoverEnabled, TimeSpan failureInterval, TimeSpan minUptime, 
                uint maxFailures, TimeSpan maxFailureWindow, VMHmSettingsType advancedDasSettingsType) 
            : base(failureInterval, minUptime, maxFailures, maxFailureWindow, advancedDasSettingsType)
        {
            mFailoverEnabled = failoverEnabled;
        }

        /// <summary>
        /// Initialize an advanced DAS setting.
        /// </summary>
        /// <param name="failureInterval">Number of seconds after initial heartbeat failure before cluster 
        /// infrastructure resets VM.</param>
        /// <param name="minUptime">Number of seconds that cluster waits for heartbeats from VM.</param>
        /// <param name="maxFailures">Number of restarts allowed after cluster infrastructure 
        /// first resets a VM.</param>
        /// <param name="maxFailureWindow">Number of seconds in which cluster infrastructure monitors heartbeats.</param>
        /// <param name="advancedDasSettingsType">Window constant that has been used to create the AdvancedDasSettings.</param>
        public AdvancedVMHmSettings(bool failoverEnabled, int failureInterval, int minUptime, 
                uint maxFailures, int maxFailureWindow, VMHmSettingsType advancedDasSettingsType) 
            : base(TimeSpan.FromSeconds(failureInterval), TimeSpan.FromSeconds(minUptime), maxFailures,
                TimeSpan.FromSeconds(maxFailureWindow), advancedDasSettingsType)
        {
            mFailoverEnabled = failoverEnabled;
        }


        /// <summary>
        /// Initialize the AdvancedDasSettings with a given DasSettings.
        /// Within this constructor the given DasSettings is converted to a 
        /// AdvancesDasSettings object. The FailoverEnabled is set to false because
        /// it is set within the DAS settings dialog.
        /// </summary>
        /// <param name="settings">VMHmSettings for this AdvancedVMHmSettings.</param>
        private AdvancedVMHmSettings(VMHmSettings settings) 
            : this(false, settings.FailureInterval, settings.MinUptime, settings.MaxFailures,
                settings.MaxFailureWindow, settings.AdvancedDasSettingsType)
        {
        }

        /// <summary>
        /// Sets all variables of this class to the values of another one.
        /// </summary>
        /// <param name="obj">DasSettings with valid settings.</param>
        public void Assign(VMHmSettings obj)
        {
            // Failover is left out on purpose, so adopting a preset never changes the user's
            // monitoring choice.
            this.AdvancedDasSettingsType = obj.AdvancedDasSettingsType;
            this.FailureInterval = obj.FailureInterval;
            this.MaxFailures = obj.MaxFailures;
            this.MaxFailureWindow = obj.MaxFailureWindow;
            this.MinUptime = obj.MinUptime;
        }

        /// <summary>
        /// Create the advanced options of the class. This method overrides the virtuall method from DasSettings so the 
        /// failoverEnabled is saved within the returned advancedoptions too.
        /// </summary>
        /// <returns>Advanced options including a value for the failoverenabled option.</returns>
        protected override Vmomi.Option.OptionValueArray CreateAdvancedOptions()
        {
            // Appends to the base options without checking for an existing failover key, so the
            // base must not emit one.
            Vmomi.Option.OptionValueArray optionValueArray = base.CreateAdvancedOptions();

            Vmomi.Option.OptionValue optionValue = new Vmomi.Option.OptionValue();
            optionValue.Key = DAS_FAILOVER_ENABLE_NAME;
            optionValue.Value = FailoverEnabled;

            optionValueArray.Append(optionValue);

            return optionValueArray;
        }
    }
}
