using System;

namespace VpxClient.VMConfig.HWzInternals.SoundCard
{
    internal class SoundCardBuilder : VirtualDeviceBuilder
    {
        /// <summary>
        /// These values are also used as raw 0 and 1 for the switch states and must stay in step
        /// with them.
        /// </summary>
        public enum EnumSoundAdapter
        {
            Default  = 0,
            Specific = 1,
        };



        /// <summary>
        /// Wraps <see cref="Vmomi.Vm.SoundInfo"/> as a string to show in GUI.
        /// </summary>
        /// <remarks>
        /// This class is used by data model, gui controls can reference it through <see cref="VpxClient.Common.ControlBinding.SimpleSingleSelection"/>.
        /// </remarks>
        private class SoundInfoItem                 
        {
            private Vmomi.Vm.SoundInfo mSoundInfo;

            public SoundInfoItem( Vmomi.Vm.SoundInfo soundInfo )
            {
                mSoundInfo = soundInfo;
            }

            /// <summary>
            /// Returns a <see cref="System.String"/> that repesents 
            /// the <see cref="Vmomi.Vm.SoundInfo"/> as a string.
            /// </summary>
            /// <returns>
            /// A <see cref="System.String"/> that repesents 
            /// the <see cref="Vmomi.Vm.SoundInfo"/> as a string.
            /// </returns> 
            public override string ToString()
            {
                string s = string.Empty;
                // Missing info or a missing name is shown as an empty string instead of throwing.
                if( mSoundInfo != null && mSoundInfo.Name != null )
                {
                    s = mSoundInfo.Name;
                }
                return s;
            }
        };



        private Vmomi.Vm.Device.VirtualSoundCardOption      mVirtualSoundCardOption      = null;
        private Vmomi.Vm.Device.VirtualEnsoniq1371Option    mVirtualEnsoniq1371Option    = null;
        private Vmomi.Vm.Device.VirtualSoundBlaster16Option mVirtualSoundBlaster16Option = null;
        private Vmomi.Vm.Device.VirtualSoundCardOption.DeviceBackingOption mDeviceBackingOption = null;

        private VpxClient.Common.ControlBinding.SimpleSingleSelection mSoundAdapters = new VpxClient.Common.ControlBinding.SimpleSingleSelection( typeof(SoundInfoItem) );
        private VpxClient.Common.ControlBinding.IEnumImpl mEnumSoundAdapterSwitch = new VpxClient.Common.ControlBinding.IEnumImpl( 0 );



        /// <summary>
        /// Return an <see cref="VpxClient.Common.ControlBinding.ISingleSelection"/> instance, which will contain a list of entries
        /// which aren't in use by the system.
        /// </summary>
        public VpxClient.Common.ControlBinding.ISingleSelection SoundAdapters
        {
            get { return mSoundAdapters; }
        }

        /// <summary>
        /// Return an <see cref="VpxClient.Common.ControlBinding.IEnum"/> instance, which driving the enum switch.
        /// </summary>
        public VpxClient.Common.ControlBinding.IEnum EnumSoundAdapterSwitch 
        {
            get { return mEnumSoundAdapterSwitch; }
        }



        // Initialize mSoundAdapters to GUI, mEnumSoundAdapterSwitch to GUI 
        /// <summary>
        /// This method is responsible for initializing GUI combobox and
        /// radio buttons.
        /// </summary>
        public override void Initialize()                  
        {
            base.Initialize();

            // This order matters: backing options depend on the device option found here, and the
            // enum switch depends on the backing option.
            ScanDeviceOptions();

            ScanBackingOptions();

            InitializeBackingInfos();

            InitializeEnumSwitch();
        }


        private void ScanDeviceOptions() 
        {
            // browse through device options to find sound card options
            mVirtualEnsoniq1371Option    = null;
            mVirtualSoundBlaster16Option = null;
            mVirtualSoundCardOption      = null;   // mVirtualSoundCardOption = Ensoniq1371 option or SoundBlaster16 option

            // should only be one of each type
            System.Collections.ICollection ens1371s = VirtualContext.GetDeviceOptions( typeof(Vmomi.Vm.Device.VirtualEnsoniq1371Option) );
            // Each card type is optional; when more than one option is present, the last one
            // enumerated wins.
            if ( ens1371s.Count > 0 ) {
                VpxDebug.Assert( 1 == ens1371s.Count ); 
                foreach ( Vmomi.Vm.Device.VirtualEnsoniq1371Option o in ens1371s ) {
                    mVirtualEnsoniq1371Option = o;
                }
            }
            System.Collections.ICollection sb16s = VirtualContext.GetDeviceOptions( typeof(Vmomi.Vm.Device.VirtualSoundBlaster16Option) );
            if ( sb16s.Count > 0 ) {
                VpxDebug.Assert( 1 == sb16s.Count ); 
                foreach ( Vmomi.Vm.Device.VirtualSoundBlaster16Option o in sb16s ) {
                    mVirtualSoundBlaster16Option = o;
                }
            }

            // bias on the higher quality option
            if ( null != mVirtualEnsoniq1371Option ) {
                mVirtualSoundCardOption = mVirtualEnsoniq1371Option;
            } else {
                mVirtualSoundCardOption = mVirtualSoundBlaster16Option;
            }

            VpxDebug.Assert( null != mVirtualSoundCardOption );
            if( mVirtualSoundCardOption != null )
            {
                VpxDebug.Assert( false == mVirtualSoundCardOption.Deprecated );
            }
        }

        private void InitializeEnumSwitch()
        {
            // With no device backing option, the switch keeps its constructor default of 0.
            if( mDeviceBackingOption != null && mEnumSoundAdapterSwitch != null )
            {
                // VirtualSoundCardOption.DeviceBackingOption wraps AutoDetectAvailable
                Vmomi.Option.BoolOption autoDetectOption  = mDeviceBackingOption.AutoDetectAvailable;
                // This assumes AutoDetectAvailable is present whenever a device backing option
                // exists.
                bool autoDetectAvailable = autoDetectOption.Supported;
                bool autoDetectDefault   = autoDetectOption.DefaultValue;

                // if auto detect is supported, user can choose it
                mEnumSoundAdapterSwitch.SetEnabled( 0, autoDetectAvailable ); // autodetect

                if( autoDetectDefault )
                {
                    // Default, meaning auto-detect, is chosen when the host's default says so;
                    // otherwise Specific.
                    EnumSoundAdapterSwitch.SetChoice( 0 ); // autodetect
                }
                else
                {
                    EnumSoundAdapterSwitch.SetChoice( 1 ); // specific
                }
            }
        }

        /// <summary>
        /// InitializeBackingInfos 
        /// </summary>
        private void InitializeBackingInfos()
        {
            // get backing info from device info
            System.Collections.ICollection info = VirtualContext.GetDeviceInfos( typeof(Vmomi.Vm.SoundInfo) );
            VpxDebug.Assert( null != mSoundAdapters );
            // Only this collection is used to fill the list; the one above is not read.
            System.Collections.ICollection soundInfos = GetDeviceInfos( typeof(Vmomi.Vm.SoundInfo) );

            foreach ( Vmomi.Vm.SoundInfo soundInfo in soundInfos )
            {
                // add SoundInfoItem wrapper as a string for GUI combobox
                mSoundAdapters.Add( new SoundInfoItem( soundInfo ) );
            }
        }

        private void ScanBackingOptions()
        {
            // Null when no card option was found or the option has no device backing.
            mDeviceBackingOption = FindBackingOption( mVirtualSoundCardOption, typeof(Vmomi.Vm.Device.VirtualSoundCardOption.DeviceBackingOption) ) as Vmomi.Vm.Device.VirtualSoundCardOption.DeviceBackingOption;
        }





        #region BuildDevice implementation

        /// <summary>
        /// Build <see cref="Vmomi.Vm.Device.VirtualSoundCard"/>.
        /// </summary>
        /// <returns>
        /// Sound card device object ( Ensoniq1371 or SoundBlaster16 ) with its Backing cleared.
        /// </returns>
        protected override Vmomi.Vm.Device.VirtualDevice BuildDevice()
        {
            Vmomi.Vm.Device.VirtualSoundBlaster16 sb16 = new Vmomi.Vm.Device.VirtualSoundBlaster16();
            Vmomi.Vm.Device.VirtualEnsoniq1371 ens1371 = new Vmomi.Vm.Device.VirtualEnsoniq1371();

            Vmomi.Vm.Device.VirtualSoundCard retVal = null;
            // The same preference as ScanDeviceOptions, so Ensoniq1371 wins when both are offered.
            if ( null != mVirtualEnsoniq1371Option ) {
                retVal = ens1371;
            } else if ( null != mVirtualSoundBlaster16Option ) {
                retVal = sb16;
            } else {
                VpxDebug.Assert( false, "No sound card options" );
            }

            // With neither option, retVal is null and this line throws after the assert.
            retVal.Backing = null;

            return retVal;
        }

        /// <summary>
        /// Build backing info.
        /// </summary>
        protected override Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildBackingInfo()
        {
            Vmomi.Vm.Device.VirtualSoundCard.DeviceBackingInfo backingInfo = new Vmomi.Vm.Device.VirtualSoundCard.DeviceBackingInfo();

            object soundAdapter = null;
            int iEnumValue = EnumSoundAdapterSwitch.GetChoice();
            
            if ( 1 == iEnumValue )
            {
                // An adapter is read only when Specific is chosen, so a leftover combo selection
                // is ignored under Default.
                soundAdapter = SoundAdapters.SelectedItem;
            }

            backingInfo.UseAutoDetect = false;
            backingInfo.DeviceName    = string.Empty;

            // Specific with nothing selected falls through to the default branch and uses
            // auto-detect.
            if ( soundAdapter != null ) // specific
            {
                backingInfo.DeviceName = soundAdapter.ToString( );
                backingInfo.UseAutoDetect = false;
            }
            else // default
            {
                backingInfo.DeviceName = string.Empty;
                
                // Without a backing option, auto-detect is treated as unavailable.
                if( mDeviceBackingOption != null && mDeviceBackingOption.AutoDetectAvailable.Supported )
                {
                    backingInfo.UseAutoDetect = true;
                }
                else
                {
                    // With neither an adapter nor auto-detect, the backing has an empty name and
                    // auto-detect off.
                    VpxDebug.Assert( false, "soundAdapter is null and AutoDetectAvailabl is false" );
                }
            }
            return backingInfo;
        }
        #endregion



        /// <summary>
        /// Get connect at power on state.
        /// </summary>
        protected override Vmomi.Vm.Device.VirtualDevice.ConnectInfo BuildConnectInfo()
        {
            return BuildConnectInfo( mVirtualSoundCardOption );
        }


        public override bool CanBuildDevice()
        {
            return base.CanBuildDevice();
        }

        protected override Vmomi.Vm.Device.VirtualDeviceSpec CreateDeviceSpec()
        {
            return base.CreateDeviceSpec();
        }
    }
}
