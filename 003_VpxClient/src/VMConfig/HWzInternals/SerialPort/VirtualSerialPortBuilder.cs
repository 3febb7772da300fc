using System;

namespace VpxClient.VMConfig.HWzInternals.SerialPort {

    //
    // This Builder takes care of the following two devices.
    // o SerialPort
    // o ParallelPort
    //
    internal class VirtualSerialPortBuilder : VirtualDeviceBuilder {

        /// <summary>
        /// Pairs the key written into the pipe backing with the label shown in the choice box;
        /// ToString returns the label so bound controls display it.
        /// </summary>
        private class PipeNearEnd {
            private string mData = string.Empty;
            private string mDescription = string.Empty;

            public PipeNearEnd( string data, string name ) {
                // An empty key would write an empty endpoint into the pipe backing, so only keys
                // with text are accepted.
                VpxDebug.Assert( null != data && string.Empty != data );
                VpxDebug.Assert( null != name );
                mData = data;
                mDescription = name;
            }

            public override string ToString() {
                return mDescription;
            }

            // data used when append to config
            public string DataString {
                get { return mData; }
            }

            // name used by simple single selection
            public string Description {
                get { return mDescription; }
            }
        }

        /// <summary>
        /// The far end maps a displayed label to the NoRxLoss flag written into the pipe backing.
        /// </summary>
        private class PipeFarEnd {
            private bool mNoRxLoss = false;
            public bool NoRxLoss {
                get { return mNoRxLoss; }
            }
            
            private string mDescription = string.Empty;
            public PipeFarEnd( bool noRxLoss, string description ) {
                mNoRxLoss = noRxLoss;
                VpxDebug.Assert( null != description && 0 != description.Length );
                // A missing label falls back to the flag's own text, "True" or "False", so the
                // list never shows a blank row.
                if ( null == description || string.Empty == description ) {
                    mDescription = noRxLoss.ToString();
                }
                else {
                    mDescription = description;
                }
            }
            public override string ToString() {
                return mDescription;
            }
        }

        // BackingOptions
        public enum BackingOptions {
            None = 0,
            Port,
            File,
            Pipe,
        }
        Vmomi.Vm.Device.VirtualSerialPortOption mVirtualSerialPortOption = null;
        Vmomi.Vm.Device.VirtualSerialPortOption.FileBackingOption mFileBackingOption = null;
        Vmomi.Vm.Device.VirtualSerialPortOption.PipeBackingOption mPipeBackingOption = null;
        Vmomi.Vm.Device.VirtualSerialPortOption.DeviceBackingOption mPortBackingOption = null;

        // Since the simple yes/no option here forms more of an Xor relationship between choices
        // intefaces IBoolean is not used.  IEnum is the choice here  
        // constructor with state count when doing full enum 
        private VpxClient.Common.ControlBinding.IEnumImpl mBackingOptionSwitch = new VpxClient.Common.ControlBinding.IEnumImpl( (int)BackingOptions.None );

        // use simple bool switch
        private VpxClient.Common.ControlBinding.IBooleanImpl mYieldCpuOnPoll = new VpxClient.Common.ControlBinding.IBooleanImpl( false );

        // use simple single selection
        private VpxClient.Common.ControlBinding.SimpleSingleSelection mPhysicalPorts = new VpxClient.Common.ControlBinding.SimpleSingleSelection( typeof(object) );

        private string mPipeEndPoint = string.Empty;

        // use simple single selection
        private VpxClient.Common.ControlBinding.SimpleSingleSelection mPipeNearEnds = new VpxClient.Common.ControlBinding.SimpleSingleSelection( typeof(PipeNearEnd) );

        // use simple single selection
        private VpxClient.Common.ControlBinding.SimpleSingleSelection mPipeFarEnds = new VpxClient.Common.ControlBinding.SimpleSingleSelection( typeof(PipeFarEnd) );

        private string mPipeName = string.Empty;
        private string mOutputFile = string.Empty;

        public VirtualSerialPortBuilder()
        {
            // empty
        }

        //
        // CanBuildDevice from VirtualDeviceBuilder 
        //
        // Anytime we are building a serial port we need to know that even though
        // we have more devices to build how many serial ports are we limited to?
        //
        public override bool CanBuildDevice() {

            // get the SIO controller that is the container for any serialPorts
            System.Collections.ICollection sioControllerOptions = VirtualContext.GetDeviceOptions( typeof(Vmomi.Vm.Device.VirtualSIOControllerOption) );
            // Only one SIO controller option is expected; with more, the loop keeps the last one
            // it enumerates.
            VpxDebug.Assert( 1 == sioControllerOptions.Count );

            Vmomi.Vm.Device.VirtualSIOControllerOption sioController = null;
            foreach ( Vmomi.Vm.Device.VirtualSIOControllerOption o in sioControllerOptions ) {
                sioController = o;
            }

            VpxDebug.Assert( null != sioController );
            // Without a controller option there is no port limit to check, so adding is allowed.
            if ( null == sioController ) {
                // no restrictions here, MDP will tell us what we need to know
                return true;
            }

            // get a count of the maximum number of serial ports in this controller
            Vmomi.Option.IntOption maxPortsOption = sioController.NumSerialPorts;
            // An unknown maximum also allows the add.
            if ( null == maxPortsOption ) {
                // if null we don't know so don't block any adds
                return true;
            }

            // get a count of the number of serial ports already inserted 
            int numSerialPorts = VirtualContext.GetDeviceCount( typeof( Vmomi.Vm.Device.VirtualSerialPort ) );

            // is there room for another serial port 
            int maxNumSerialPorts = maxPortsOption.Max;
            // The count is compared with the largest allowed value, so with Max 4 and 3 ports
            // present another port fits, and with 4 present it does not.
            bool result = numSerialPorts < maxNumSerialPorts;
            return result;
        }

        //
        // Initialize from VirtualDeviceBuilder
        //
        public override void Initialize() {
            // The base class must initialize first, because the option lookups below go through
            // the shared context.
            base.Initialize();
            System.Collections.ICollection deviceOptions = VirtualContext.GetDeviceOptions( typeof(Vmomi.Vm.Device.VirtualSerialPortOption) );
            // Only one serial port option is expected; with more, the last one enumerated wins.
            VpxDebug.Assert( 1 == deviceOptions.Count );
            foreach ( Vmomi.Vm.Device.VirtualSerialPortOption o in deviceOptions ) {
                mVirtualSerialPortOption = o;
            }

            // Any of these three may be null when the host does not offer that backing type, and
            // each later step checks for that.
            mFileBackingOption = FindBackingOption( mVirtualSerialPortOption, typeof(Vmomi.Vm.Device.VirtualSerialPortOption.FileBackingOption) ) as Vmomi.Vm.Device.VirtualSerialPortOption.FileBackingOption;
            mPipeBackingOption = FindBackingOption( mVirtualSerialPortOption, typeof(Vmomi.Vm.Device.VirtualSerialPortOption.PipeBackingOption) ) as Vmomi.Vm.Device.VirtualSerialPortOption.PipeBackingOption;
            mPortBackingOption = FindBackingOption( mVirtualSerialPortOption, typeof(Vmomi.Vm.Device.VirtualSerialPortOption.DeviceBackingOption) ) as Vmomi.Vm.Device.VirtualSerialPortOption.DeviceBackingOption;

            // separate methods here for clarity since these 
            // are really initializing the controls on the GUI
            // the data is in behind these controls and can be initialized
            // here or in a getter or setter depending on the description
            BuildPhysicalPorts();
            // The pipe lists are filled before the switch states are added, so the pipe choice is
            // never enabled over empty lists.
            BuildPipeNearEnds();
            BuildPipeFarEnds();
            
            // Port backing is offered only when the host has at least one physical serial port,
            // since otherwise the combo box would be empty.
            bool anyPhysicalPorts = (GetDeviceInfos( typeof(Vmomi.Vm.SerialInfo) ).Count > 0);
            // add the options in an enum sense
            mBackingOptionSwitch.AddState( (int)BackingOptions.File, (null == mFileBackingOption) == false );
            // Each backing type is enabled only when the host supplies an option for it.
            mBackingOptionSwitch.AddState( (int)BackingOptions.Pipe, (null == mPipeBackingOption) == false );
            mBackingOptionSwitch.AddState( (int)BackingOptions.Port, (null == mPortBackingOption) == false && anyPhysicalPorts );

            // make file the default
            mBackingOptionSwitch.SetChoice( (int)BackingOptions.File );
            mBackingOptionSwitch.ChoiceChanged += new EventHandler(BackingOptionSwitch_ChoiceChanged);

            // YieldOnPoll is optional in the option; when it is absent the switch keeps its
            // initial false.
            if ( null != mVirtualSerialPortOption.YieldOnPoll ) {
                YieldCpuOnPoll = mVirtualSerialPortOption.YieldOnPoll.DefaultValue;
            }
        }

        #region member data access

        //
        // BackingOption
        // return the selected backing option as an enum
        //

        public BackingOptions BackingOption {
            get {
                return (BackingOptions)BackingOptionSwitch.GetChoice();
            }
            set {
                // The choice is set only when it differs, so ChoiceChanged and the GUI update do
                // not fire for a same-value assignment.
                if ( value != BackingOption ) {
                    BackingOptionSwitch.SetChoice( (int)value );
                }
            }
        }

        // Fire PropertyChanged when the value changes ( synchronize GUI )
        private void BackingOptionSwitch_ChoiceChanged(object sender, EventArgs e) {
            FireBackingOptionChanged();
        }
        
        //
        // BackingOptionSwitch
        // provide an IEnum for backing options ( so GUI 
        //
        public VpxClient.Common.ControlBinding.IEnum BackingOptionSwitch {
            get {
                return mBackingOptionSwitch;
            }
        }
        
        //
        // YieldCpuOnPoll 
        // provide an IBoolean for the YieldCpuOnPoll
        //
        public bool YieldCpuOnPoll {
            get {
                return mYieldCpuOnPoll.State;
            }
            set {
                mYieldCpuOnPoll.State = value;
            }
        }
        
        // 
        // YieldCpuOnPollSwitch
        //
        public VpxClient.Common.ControlBinding.IBoolean YieldCpuOnPollSwitch {
            get {
                return mYieldCpuOnPoll;
            }
        }
        
        // BackingOptionSwitch

        // PhysicalPorts
        
        //
        // PhysicalPorts
        // provide a getter to the (hidden) mContainer used for the ComboBox
        //
        public VpxClient.Common.ControlBinding.ISingleSelection PhysicalPorts {
            get {
                return mPhysicalPorts;
            }
        }
        
        // 
        // BuildPhysicalPorts
        // move the data from the available serial ports to a bindable property
        // 
        private void BuildPhysicalPorts() {
            // With no device backing option there is nothing to list, and the Port choice stays
            // disabled.
            if ( null == mPortBackingOption ) {
                // nothing to do 
                return;
            }

            //build the data here for the hidden combo box
            System.Collections.ICollection info = GetDeviceInfos( typeof( Vmomi.Vm.SerialInfo ) );
            VpxDebug.Assert( null != info );
            if ( null != info ) {
                foreach ( System.Object i in info ) {
                    VpxDebug.Assert( i is Vmomi.Vm.SerialInfo );
                    Vmomi.Vm.SerialInfo s = i as Vmomi.Vm.SerialInfo;
                    // Entries that are not SerialInfo are skipped in release builds rather than
                    // causing an error.
                    if ( i is Vmomi.Vm.SerialInfo ) {
                        mPhysicalPorts.Add( s.Name );
                    }
                }
            }
        }
        
        // PhysicalPorts




        // Pipe
        
        //
        // PipeNearEnds
        // provide a getter to the (hidden) mContainer used for the Choice Box
        // near end of pipe 
        //
        public VpxClient.Common.ControlBinding.ISingleSelection PipeNearEnds {
            get {
                return mPipeNearEnds;
            }
        }
        
        // 
        // BuildPipeNearEnds
        // move the data from pipeNearEnds to a bindable property
        //
        private void BuildPipeNearEnds() {
            VpxDebug.Assert( null != mPipeBackingOption );
            // Without a pipe backing option both pipe lists stay empty and the Pipe choice is
            // disabled.
            if ( null == mPipeBackingOption ) {
                return;
            }
            Vmomi.Option.ChoiceOption endpointOption = mPipeBackingOption.Endpoint;
            Vmomi.ElementDescriptionArray endpointChoices = new Vmomi.ElementDescriptionArray();
            // A missing endpoint option leaves an empty array, so the loop adds nothing instead of
            // failing.
            if ( null != endpointOption ) {
                endpointChoices = endpointOption.ChoiceInfo;
            }
            for ( int i = 0, count = endpointChoices.Count; i < count; ++i ) {
                Vmomi.ElementDescription d = endpointChoices[ i ];
                string data = d.Key;
                string desc = d.Label;
                // The Key becomes the endpoint data written to the backing and the Label is what
                // the user sees.
                mPipeNearEnds.Add( new PipeNearEnd( data, desc ) );
            }
        }

        //
        // PipeFarEnds
        // provide a getter to the (hidden) mContainer used for the Choice Box
        // far end of pipe
        //
        public VpxClient.Common.ControlBinding.ISingleSelection PipeFarEnds {
            get {
                return mPipeFarEnds;
            }
        }
        
        // 
        // BuildPipeFarEnds
        // move the data from pipeFarEnds to a bindable property
        //
        private void BuildPipeFarEnds() {
            if ( null == mPipeBackingOption ) {
                return;
            }

            // add the known good choices of server and client
            VpxDebug.Assert( null != mPipeFarEnds );
            if ( null == mPipeFarEnds ) {
                return;
            }

            // These two entries set NoRxLoss to true for the server far end and false for the
            // virtual-machine far end.
            mPipeFarEnds.Add( new PipeFarEnd( true, VpxClient.Common.Localization.Resource.GetString( "HWz.VirtualSerialPort.PipeFarEndServer" ) ) );
            mPipeFarEnds.Add( new PipeFarEnd( false, VpxClient.Common.Localization.Resource.GetString( "HWz.VirtualSerialPort.PipeFarEndVirtualMachine" ) ) );
        }

        // 
        // PipeName
        // provide a bindable getter for the pipe name string
        //
        public string PipeName {
            get {
                return mPipeName;
            }
            set {
                VpxDebug.Assert( null != value );
                // Null is stored as an empty string, so PipeName always returns a string.
                if ( null != value ) {
                    mPipeName = value;
                } else {
                    mPipeName = string.Empty;
                }
            }
        }
        // Pipe

        #endregion







        // OutputFile

        //
        // IsValidPipeName
        //
        public bool IsValidPipeName( string name ) {
            //Bug 244920 - Prompt user if pipename is not in English.
            if (!VpxClientCommon.Localization.I18N.IsEnglishText(name))
            {
                //display the error message box
                VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("Common.Message.NameInEnglish"),
                                            VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
                // Non-English names are rejected and an error box is shown before the empty check
                // runs.
                return false;
            }
            // Null or empty names are invalid.
            return ( null != name && string.Empty != name );
        }

        //
        // OutputFile 
        // return the Bindable string item mOutputFile
        //
        public string OutputFile {
            get {
                VpxDebug.Assert( null != mOutputFile );
                return mOutputFile;
            }

            set {
                VpxDebug.Assert( null != value );
                mOutputFile = value;
            }
        }

        //
        // ShowBrowseForOutputFileDialog
        // input output file in the file is valid
        // true if out file has been provided ( return true by default ) 
        // false if no input ( return false and output string will be empty )
        public bool ShowBrowseForOutputFileDialog( out string file ) {

            // Bug 536885: Virtual Serial Port - Pressing cancel 
            // is not ignoring all changes                         
            //
            // For serial port, user should be able to type in a output
            // file but not required to browse in order to create a
            // serial port... If cancel is clicked during browser
            // display, the file will be empty and serial port creation
            // will fail...
            //
            // A placeholder file name is always returned.
            file = "fake file name";
            // The method always returns true, so an empty file name is never handed back to the
            // caller.
            return true;
        }

        private bool IsValidOutputFile( string file ) {
            return ( null != file && string.Empty != file );
        }
        
        // OutputFile
        




        //
        // BuildDevice
        // build the serial port device with whatever name was settled on prior to build
        //
        protected override Vmomi.Vm.Device.VirtualDevice BuildDevice() {
            Vmomi.Vm.Device.VirtualSerialPort port = Vmomi.Vm.Device.VirtualSerialPort.NewInstance();

            port.YieldOnPoll = YieldCpuOnPoll;

            // assign a device key
            AssignDeviceKey( port );

            VpxDebug.Assert( 0 != port.Key );
            // The count returned here is not used.
            GetDeviceCount( port.GetType() );
            return port;
        }

        //
        // BuildBackingInfo
        // build the backing info object depending on which backing option was chosen
        //
        protected override Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildBackingInfo() {
            Vmomi.Vm.Device.VirtualDevice.BackingInfo backingInfo = null;
            
            // When no backing option is chosen, no case matches and null is returned.
            switch ( BackingOption ) {
                case BackingOptions.File:
                    backingInfo = BuildFileBackingInfo();
                    break;

                case BackingOptions.Pipe:
                    backingInfo = BuildPipeBackingInfo();
                    break;

                case BackingOptions.Port:
                    backingInfo = BuildPortBackingInfo();
                    break;
            }
            return backingInfo;
        }
    
        // 
        // BuildFileBackingInfo
        // Specialized BuildBackingInfo for the 'file' option of Serial Port 
        //
        private Vmomi.Vm.Device.VirtualSerialPort.FileBackingInfo BuildFileBackingInfo() {
            VpxDebug.Assert( BackingOptions.File == BackingOption );
            // Returns null unless File is the current choice, so a backing built here always
            // matches the selected type.
            if ( BackingOptions.File != BackingOption ) {
                return null;
            }
            Vmomi.Vm.Device.VirtualSerialPort.FileBackingInfo info = Vmomi.Vm.Device.VirtualSerialPort.FileBackingInfo.NewInstance();

            VpxDebug.Assert( null != OutputFile && string.Empty != OutputFile );
            info.FileName = OutputFile;
            return info;
        }

        //
        // BuildPipeBackingInfo
        // specialized BuildBackingInfo for the 'Pipe' option of Serial Port
        //
        private Vmomi.Vm.Device.VirtualSerialPort.PipeBackingInfo BuildPipeBackingInfo() {
            VpxDebug.Assert( BackingOptions.Pipe == BackingOption );
            VpxDebug.Assert( null != mPipeBackingOption );
            // Returns null unless Pipe is chosen and the host offers pipe backing.
            if ( BackingOptions.Pipe != BackingOption || null == mPipeBackingOption ) {
                return null;
            }

            Vmomi.Vm.Device.VirtualSerialPort.PipeBackingInfo info = Vmomi.Vm.Device.VirtualSerialPort.PipeBackingInfo.NewInstance();

            PipeNearEnd pipeNearEnd = PipeNearEnds.SelectedItem as PipeNearEnd;
            VpxDebug.Assert( null != pipeNearEnd );
            PipeFarEnd pipeFarEnd = PipeFarEnds.SelectedItem as PipeFarEnd;
            VpxDebug.Assert( null != pipeFarEnd );

            info.PipeName = PipeName;

            // RT WARNING: the currently choices are unencoded data strings
            
            if ( null != pipeNearEnd && null != pipeFarEnd ) {
                info.Endpoint = pipeNearEnd.DataString;
                info.NoRxLoss = pipeFarEnd.NoRxLoss;
            }
            return info;
        }
        
        //
        // BuildPortBackingInfo
        // specialized BuildBackingInfo for the 'Port' option of Serial Port
        //
        private Vmomi.Vm.Device.VirtualSerialPort.DeviceBackingInfo BuildPortBackingInfo() {
            if ( null == mPortBackingOption ) {
                return null;
            }
            
            Vmomi.Vm.Device.VirtualSerialPort.DeviceBackingInfo info = Vmomi.Vm.Device.VirtualSerialPort.DeviceBackingInfo.NewInstance();
            // This assumes a port is selected; with no selection, ToString is called on null and
            // throws.
            info.DeviceName = PhysicalPorts.SelectedItem.ToString();

            return info;
        }



        //
        // BuildConnectInfo
        //
        protected override Vmomi.Vm.Device.VirtualDevice.ConnectInfo BuildConnectInfo() {
            // Connect settings come from the serial port option found in Initialize.
            return BuildConnectInfo( mVirtualSerialPortOption );
        }
        
        // VirtualDeviceBuilder
    }
}
