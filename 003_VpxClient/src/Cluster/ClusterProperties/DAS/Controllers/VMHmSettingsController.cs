/*
 * Keeps an AdvancedVMHmSettings object in step with an HA settings view and the advanced option
 * array of a cluster DAS editor. Initialize stores the editor and calls Populate, which rebuilds
 * the settings from the editor's options and shows them in the view. The public change methods do
 * nothing until Initialize has run. Each change updates the settings, redisplays them, and then
 * writes a merged copy of the editor's options back through ReplaceAdvancedOptions. The
 * advanced-options dialog is shown the options without the failover entry, and the current
 * failover value is put back after the dialog closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Cluster.ClusterProperties.DAS.Views;
using VpxClient.Cluster.ClusterProperties.DRS;


namespace VpxClient.Cluster.ClusterProperties.DAS.Controllers
{
    internal class VMHmSettingsController
    {
        private IHaSettingsView mDasSettingsView;
        private IClusterDasEditor mDasEditor;
        private AdvancedVMHmSettings mAdvancedDasSettings;

        /// <summary>
        /// Becomes true only once Initialize has stored a non-null editor;
        /// ChangePredefinedConfiguration, ChangeEnableHm and ChangeAdvancedOptions check it before
        /// doing any work.
        /// </summary>
        private bool IsInitialized { get { return null != mDasEditor; } }

        #region [     Properties     ]

        public IClusterDasEditor ClusterDasEditor { get { return mDasEditor; } }

        public AdvancedVMHmSettings HealthMonitoringSettings { get { return mAdvancedDasSettings; } }

        #endregion

        public VMHmSettingsController(IHaSettingsView view)
        {
            mDasSettingsView = view;
            // Before Initialize, the settings start from Default, which is built from
            // VMHmSettings.Empty with failover turned off.
            mAdvancedDasSettings = AdvancedVMHmSettings.Default;
        }

        private void Populate(Vmomi.Option.OptionValueArray advancedOptions)
        {
            mAdvancedDasSettings = new AdvancedVMHmSettings(advancedOptions);
            VMHmSettings vmHmSettings = mAdvancedDasSettings;
            // When the parsed settings compare equal to the High, Medium or Low preset, that
            // preset's values, including its AdvancedDasSettingsType, are copied over the parsed
            // ones by the Assign below.
            if (VMHmSettings.High == vmHmSettings)
            {
                vmHmSettings = VMHmSettings.High;
            }
            else if (VMHmSettings.Medium == vmHmSettings)
            {
                vmHmSettings = VMHmSettings.Medium;
            }
            else if (VMHmSettings.Low == vmHmSettings)
            {
                vmHmSettings = VMHmSettings.Low;
            }

            // Assign copies the type, the intervals, the maximum failures and the window, but not
            // FailoverEnabled, so the failover flag read from the options survives.
            mAdvancedDasSettings.Assign(vmHmSettings);

            mDasSettingsView.DisplayHmSettings(mAdvancedDasSettings);
        }

        /// <summary>
        /// Initialize with a given cluster editor.
        /// </summary>
        public void Initialize(IClusterDasEditor editor)
        {
            mDasEditor = editor;

            Populate(mDasEditor.AdvancedOptions);
        }


        private VMHmSettings CreateDasSettings(VMHmSettingsType settingsType)
        {
            VMHmSettings dasSettings = mAdvancedDasSettings;
            // A predefined type takes its values from VMHmSettings.CreateDasSettings; Custom keeps
            // the current timing values and only relabels the type as Custom.
            if (VMHmSettingsType.Custom != settingsType)
            {
                dasSettings = VMHmSettings.CreateDasSettings(settingsType);
            }
            else
            {
                dasSettings = new VMHmSettings(
                    mAdvancedDasSettings.FailureInterval,
                    mAdvancedDasSettings.MinUptime,
                    mAdvancedDasSettings.MaxFailures,
                    mAdvancedDasSettings.MaxFailureWindow,
                    settingsType);
            }

            return dasSettings;
        }

        public void ChangePredefinedConfiguration(VMHmSettingsType advancedDasSettingsType)
        {
            if (IsInitialized)
            {
                // Update the view.
                VMHmSettings dasSettings = CreateDasSettings(advancedDasSettingsType);
                // The preset values replace the current timings, while the FailoverEnabled value
                // chosen by the user is kept.
                mAdvancedDasSettings.Assign(dasSettings);
                mDasSettingsView.DisplayHmSettings(mAdvancedDasSettings);

                // Update the IClusterDasEditor.
                mDasEditor.AdvancedOptions = ReplaceAdvancedOptions(mDasEditor.AdvancedOptions);
            }
        }

        public void ChangeEnableHm(bool enableMonitoring)
        {
            if (IsInitialized)
            {
                mAdvancedDasSettings.FailoverEnabled = enableMonitoring;
                // Update the view.
                mDasSettingsView.DisplayHmSettings(mAdvancedDasSettings);

                // Update the IClusterDasEditor.
                mDasEditor.AdvancedOptions = ReplaceAdvancedOptions(mDasEditor.AdvancedOptions);
            }
        }

        private void OverwriteFailoverEnableOption(Vmomi.Option.OptionValueArray advancedOptions)
        {
            // An existing failover entry is removed only when its Value is non-null, and then the
            // current FailoverEnabled value is appended.
            RemoveFailoverEnableOption(advancedOptions);

            // ... and add it to the advanced options
            Vmomi.Option.OptionValue optionValue = new Vmomi.Option.OptionValue();
            optionValue.Key = AdvancedVMHmSettings.DAS_FAILOVER_ENABLE_NAME;
            optionValue.Value = mAdvancedDasSettings.FailoverEnabled;
            advancedOptions.Append(optionValue);
        }


        private static void RemoveFailoverEnableOption(Vmomi.Option.OptionValueArray advancedOptions)
        {
            Vmomi.Option.OptionValue optionValue = FindOption(advancedOptions, AdvancedVMHmSettings.DAS_FAILOVER_ENABLE_NAME);
            if (null != optionValue && null != optionValue.Value)
            {
                advancedOptions.Remove(optionValue);
            }
        }

        private Vmomi.Option.OptionValueArray ReplaceAdvancedOptions(Vmomi.Option.OptionValueArray optionValues)
        {
            // Works on a ValueClone of the incoming array and returns that clone. For each option
            // produced by the settings, an entry with the same key gets the new value; otherwise
            // the option is appended. For example, an unrelated key A and das.vmFailoverEnabled go
            // in, and A comes out unchanged while the failover entry carries the new value.
            Vmomi.Option.OptionValueArray advancedOptions = (Vmomi.Option.OptionValueArray)optionValues.ValueClone();
            for (int i = 0; i < mAdvancedDasSettings.AdvancedOptions.Count; ++i)
            {
                Vmomi.Option.OptionValue optionValue = mAdvancedDasSettings.AdvancedOptions[i];
                
                Vmomi.Option.OptionValue orgOptionValue = FindOption(advancedOptions, optionValue.Key);
                if (null != orgOptionValue)
                {
                    // A matching entry keeps its own OptionValue object; only its Value is
                    // overwritten.
                    orgOptionValue.Value = optionValue.Value;
                }
                else
                {
                    advancedOptions.Append(optionValue);
                }
            }

            return advancedOptions;
        }

        private static Vmomi.Option.OptionValue FindOption(Vmomi.Option.OptionValueArray options, string key)
        {
            foreach (Vmomi.Option.OptionValue optionValue in options)
            {
                // Null entries are skipped. The first entry with a matching key is returned, and
                // null is returned when no key matches.
                if (optionValue != null && key == optionValue.Key)
                {
                    return optionValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Enables the user to set DAS advanced options directly.
        /// </summary>
        public void ChangeAdvancedOptions(VMHmSettingsType advancedDasSettingsType)
        {
            CreateDasSettings(advancedDasSettingsType);

            if (!IsInitialized)
            {
                return;
            }

            using (ClusterDrsAdvancedOptionsForm frm = new ClusterDrsAdvancedOptionsForm())
            {
                frm.Text = string.Format(Resource.GetString("DAS.ClusterDasPropertiesControl.DAS"), frm.Text);

                Vmomi.Option.OptionValueArray optionArray = ReplaceAdvancedOptions(mDasEditor.AdvancedOptions);
                // The failover flag is taken out so the dialog lists only the other options; it is
                // controlled through ChangeEnableHm instead.
                RemoveFailoverEnableOption(optionArray);

                frm.AdvancedOptions = optionArray;
                DialogResult dr = frm.ShowDialog(mDasSettingsView);

                // IsInitialized is checked again after the modal dialog returns, before any state
                // is changed.
                if (DialogResult.OK == dr && IsInitialized)
                {
                    Vmomi.Option.OptionValueArray advancedOptions = frm.AdvancedOptions;

                    // The current failover value is put back before Populate so that parsing sees
                    // it. Populate then rebuilds the settings from the edited options, and the
                    // merged result is written to the editor.
                    OverwriteFailoverEnableOption(advancedOptions);
                    Populate(advancedOptions);

                    mDasEditor.AdvancedOptions = ReplaceAdvancedOptions(advancedOptions);
                }
            }
        }
    }
}
