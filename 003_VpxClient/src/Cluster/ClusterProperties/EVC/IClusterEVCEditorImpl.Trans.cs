using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VpxClient;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Controls;

using EvteTo.CustomControls;


namespace VpxClient.Cluster.ClusterProperties.EVC
{
    /// <summary>
    /// This class is a IClusterEVCEditor wrapper of the VimApi ClusterEVCManager.
    /// It allows for loose binding of an EVC view.
    /// It also provides default impls of the pure virtual functions
    /// of IClusterEVCEditor.
    /// </summary>
    internal class IClusterEVCEditorImplTrans : IClusterEVCEditor
    {
        #region IClusterEVCEditor parts
        /// <summary>
        /// Stays null until Initialize receives a non-null manager; SetEVCEnabled before that ends
        /// in the exception dialog rather than a call.
        /// </summary>
        private Vmomi.Cluster.TransitionalEVCManager mEVCManager;
        private Vmomi.Cluster.TransitionalEVCManager.EVCState mEVCState;
        /// <summary>
        /// Starts at state 0 and is overwritten from the server's current mode key in Initialize.
        /// </summary>
        private IEnumImpl mConfigToEVCMode = new IEnumImpl(0);
        #endregion

        #region private members
        private EVCMode.Mode mConfiguredEVCMode;
        /// <summary>
        /// Both host arrays start empty and are replaced only by non-null server arrays, so Count
        /// can be read without a null check.
        /// </summary>
        private Vmomi.HostSystemArray	mBadHardwareHosts = new Vmomi.HostSystemArray();
        private Vmomi.HostSystemArray	mBadSoftwareHosts = new Vmomi.HostSystemArray();
        private bool mHeterogenousHostsBlockingEVC;
        private bool mActiveVMsBlockingEVC;
        private bool mDisconnectedHostsBlockingEVC;
        private string  mClusterCPUVendor = string.Empty;
        private Vmomi.Host.CpuIdInfoArray mGuaranteedBits = new Vmomi.Host.CpuIdInfoArray();
        /// <summary>
        /// Empty arrays rather than null, so callers can enumerate or search them before or without
        /// a server state.
        /// </summary>
        private EVCMode.Mode[]	mAllEVCModes = new EVCMode.Mode[0];
        private EVCMode.Mode[]	mLegalEVCModes = new EVCMode.Mode[0];
        #endregion

        public IClusterEVCEditorImplTrans()
        {
        }

        /// <summary>
        /// Initialize the EVC data.
        /// </summary>
        public void Initialize( Vmomi.Cluster.TransitionalEVCManager EVCManager )
        {
            VpxDebug.Assert( null != EVCManager );
            // Without a manager nothing is loaded and every member keeps its empty default.
            if( null == EVCManager )
                return;
            
            mEVCManager = EVCManager;
            // A null state leaves every field at its default, which makes CanEnableService true
            // and ClusterIsEmpty false.
            mEVCState = mEVCManager.GetEvcState();
            if( null != mEVCState )
            {
                mConfigToEVCMode.State = (int)EVCMode.StringToEVCMode(mEVCState.CurrentEVCModeKey);
                // Read back from the enum state so the configured mode and the desired mode start
                // out identical.
                mConfiguredEVCMode = (EVCMode.Mode)mConfigToEVCMode.State;

                mHeterogenousHostsBlockingEVC = mEVCState.HeterogenousHostsBlockingEVC;
                mActiveVMsBlockingEVC = mEVCState.ActiveVMsBlockingEVC;
                mDisconnectedHostsBlockingEVC = mEVCState.DisconnectedHostsBlockingEVC;

                // Each server field is copied only when non-null, so the non-null defaults above
                // survive a partial state.
                if( null != mEVCState.BadSoftwareHostsBlockingEVC )
                    mBadSoftwareHosts = mEVCState.BadSoftwareHostsBlockingEVC;

                if( null != mEVCState.BadHardwareHostsBlockingEVC )
                    mBadHardwareHosts = mEVCState.BadHardwareHostsBlockingEVC;

                if( null != mEVCState.ClusterCPUVendor )
                    mClusterCPUVendor = mEVCState.ClusterCPUVendor;

                if( null != mEVCState.GuaranteedCPUFeatures )
                    mGuaranteedBits = mEVCState.GuaranteedCPUFeatures;

                if( null != mEVCState.AllEVCModes )
                {
                    // Sized from Count and filled in enumeration order, so the result keeps the
                    // server's order, duplicates included.
                    mAllEVCModes = new EVCMode.Mode[mEVCState.AllEVCModes.Count];
                    int i = 0;
                    foreach( Vmomi.Cluster.TransitionalEVCManager.EVCMode evcMode in mEVCState.AllEVCModes )
                        mAllEVCModes[i++] = EVCMode.StringToEVCMode(evcMode.Key);
                }

                if( null != mEVCState.LegalEVCModes )
                {
                    mLegalEVCModes = new EVCMode.Mode[mEVCState.LegalEVCModes.Count];
                    int i = 0;
                    foreach( Vmomi.Cluster.TransitionalEVCManager.EVCMode evcMode in mEVCState.LegalEVCModes )
                        mLegalEVCModes[i++] = EVCMode.StringToEVCMode(evcMode.Key);
                }
            }
        }

        //
        // Default implementation of EVC setter.
        //

        public void SetEVCEnabled( EVCMode.Mode mode )
        {
            try
            {
                // Mode disabled means turning the feature off; every other mode is sent as its string
                // key.
                if( EVCMode.Mode.disabled == mode )
                    mEVCManager.DisableEVC();
                else
                    mEVCManager.ConfigureEVC( EVCMode.EVCModeToString(mode) );
            }
            catch( Exception e )
            {
                // Server failures are shown to the user and swallowed, so callers cannot tell
                // whether the change took effect.
                DialogBox.ShowException( e );
            }
        }

       #region members from IClusterEVCEditor


        /// <summary>
        /// The desired EVCMode.  IEnumImpl
        /// </summary>
        public IEnum ConfigToEVCMode { get { return mConfigToEVCMode; } }

        /// <summary>
        /// The currently configured EVCMode.
        /// </summary>
        public EVCMode.Mode	ConfiguredEVCMode { get { return mConfiguredEVCMode; } }

        /// <summary>
        /// List of hosts that are blocking the cluster from setting the desired EVC mode.
        /// Do not use if(null == BadHosts) test. This is legal to be empty. 
        /// </summary>
        public Vmomi.HostSystemArray	BadHardwareHosts { get { return mBadHardwareHosts; } }
        public Vmomi.HostSystemArray	BadSoftwareHosts { get { return mBadSoftwareHosts; } }
        public bool			HetroHostsBlockingEVC { get { return mHeterogenousHostsBlockingEVC; } }
        public bool			ActiveVMsBlockingEVC { get { return mActiveVMsBlockingEVC; } }
       

        /// <summary>
        /// The vendor of the cluster.
        /// Never null; defaults to string.Empty.
        /// </summary>
        public string ClusterCPUVendor { get { return mClusterCPUVendor; } }

        public bool DisconnectedHostsBlockingEVC { get { return mDisconnectedHostsBlockingEVC; } }

        /// <summary>
        /// True if no hard blocks to EVC being applied.
        /// </summary>
        public bool			CanEnableService
        {
            get
            {
                // Any single blocker disables the service, for example one bad software host with
                // everything else clear.
                return mBadSoftwareHosts.Count < 1 && mBadHardwareHosts.Count < 1 && !mActiveVMsBlockingEVC
                    && !mHeterogenousHostsBlockingEVC && !mDisconnectedHostsBlockingEVC;
            }
        }

        /// <summary>
        /// Guaranteed features of the cluster.
        /// </summary>
        public Vmomi.Host.CpuIdInfoArray GuaranteedCPUFeatures { get { return mGuaranteedBits; } }

        /// <summary>
        /// All supported modes.
        /// </summary>
        public EVCMode.Mode[] AllEVCModes { get { return mAllEVCModes; } }

        /// <summary>
        /// Legal for cluster configuration.
        /// </summary>
        public EVCMode.Mode[] LegalEVCModes { get { return mLegalEVCModes; } }

        public bool ClusterIsEmpty
        {
            get
            {
                // Hack: empty cluster is defined as a cluster with all EVC modes legal
                return ((EVCMode.Contains(mLegalEVCModes, EVCMode.Mode.amd_rev_e)) &&
                       (EVCMode.Contains(mLegalEVCModes, EVCMode.Mode.intel_merom)));
            }
        }
        #endregion
    }
}
