/*
 * Shows a virtual machine's remote console inside a view by hosting an ActiveX console control and
 * connecting it with a ticket taken from the VM. RefreshManagedObjectRelatedData binds the view to
 * a VM. It starts a background check of whether the client runs inside that VM and registers a
 * property filter and a permission handler. From then on, OnUpdates, permission changes, limit
 * changes and other views' disconnects all funnel into AttachMKS, which connects only when every
 * precondition holds. All instances share a static count of open consoles and a registry-backed
 * limit, and use static events to tell each other when a slot frees up. Fatal console messages
 * start a timer-driven reconnect loop that asks the user after a fixed number of failed tries.
 */
using System;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Utils = VirtualInfrastructure.Utils;
using MetaTypes = VmomiSupport.MetaTypes;
using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using AsyncError = VpxClient.Common.Util.AsyncError;

namespace VpxClient
{
    /// <summary>
    /// View to show the mks console
    /// </summary>
    public class MKSview : VpxClientCommon.ViewData
    {
        // Constants
        static int MAXPANELHEIGHT = 24;
        /// <summary>
        /// Interval in milliseconds of the timer that grows the connections message panel one step
        /// per tick.
        /// </summary>
        static int ANIMATETIMERDELAY = 20;
        static int NUM_FRAMES = 5;
        /// <summary>
        /// Limit used when the registry holds no console-limit value.
        /// </summary>
        const int DEFAULT_CONSOLES_LIMIT = 25;

        /// <summary>
        /// Number of timed automatic reconnects allowed after fatal console messages before the
        /// user is asked instead; the count resets on every successful connect.
        /// </summary>
        const int AUTO_RECONNECT_LIMIT = 6;

        // Instance variables
        private AxQuickMksAxLib.AxQuickMksAxCtl mQuickMks;
        private Vmomi.VirtualMachine mVirtualMachine;
        /// <summary>
        /// Set while a migrate or relocate task runs on the VM; it makes AttachMKS call Reconnect2
        /// instead of Connect2, and it stops a disconnect from waking the other views.
        /// </summary>
        private bool mAttemptReconnect = false;
        /// <summary>
        /// Keeps the console-limit error dialog to one showing per VM binding;
        /// CleanupManagedObjectRelatedData clears it.
        /// </summary>
        private bool mConsoleLimitWarningShown = false;
        /// <summary>
        /// Set at the very start of Dispose so OKToConnect refuses any connection attempt during
        /// teardown.
        /// </summary>
        private bool mDisposing = false;
        /// <summary>
        /// One-shot timer that defers the switch to full screen until after the confirmation dialog
        /// has closed.
        /// </summary>
        private System.Windows.Forms.Timer mFullScreenTimer;
        /// whether this view is attached to the vm
        private bool mConnected = false;
        /// <summary>
        /// Result of the background "is the client running in this VM" check; AttachMKS does
        /// nothing while this is null, and shows a message instead of connecting when it is true.
        /// </summary>
        private System.Nullable<bool> _isRunningInVm = null;

        /// whether this view is currently showing a powered on vm
        private bool mIsPoweredOn = false;

        /// whether this view is attached to a vm on host
        private bool mConnectedToClient = false;

        /// whether we have permissions to acquire ticket for the mks connection
        private bool mAquireTicketEnabled = false;

        /// timer to animate showing connections message
        private System.Timers.Timer mMessageAnimateTimer = null;
        /// stores the current number of connections to calculate newValue - oldValue in display callback
        private int mOldNumCnxns = 0;

        /// <summary>
        /// Strip across the top of the view that slides open to show connection messages; its
        /// height drives where the console control sits.
        /// </summary>
        private System.Windows.Forms.Panel mCnxnsMsgPanel;
        private EvteTo.CustomControls.LabelEx mMessageLabel;
        private System.Windows.Forms.PictureBox mCloseBox;
        private System.Windows.Forms.Timer mAutoReconnectTimer;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Automatic reconnect attempts made since the last successful connect, compared against
        /// AUTO_RECONNECT_LIMIT.
        /// </summary>
        private int mAutoReconnectCount;
        /// <summary>
        /// Text this view put in the message label for an auto-reconnect, kept so a later
        /// successful connect clears only that text and not some other message.
        /// </summary>
        private string mReconnectMessageText;

        /// an event listener that will receive events from the server
        private Vmomi.Event.EventManager mEventManager;

        /// <summary>
        /// Migrate or relocate task that last switched on reconnect mode; further Info updates from
        /// the same task are ignored, and the field clears when the task leaves the filter.
        /// </summary>
        private Vmomi.Task mLastReconnectTriggeringTask;
        /// <summary>
        /// Host the VM last ran on; a change from one known host to another triggers a reattach.
        /// </summary>
        private Vmomi.HostSystem mHost;

        /// A delegate type for hooking up grab notifications.
        public delegate void EventHandlerGrab(bool isGrabbed);

        /// An event that clients can use to be notified of the grab state change.
        public event EventHandlerGrab GrabEvent;

        /// A delegate type for hooking up resize notifications.
        public delegate void EventHandlerResize(int virtualWidth, int virtualHeight);

        /// An event that clients can use to be notified of the status of resize event.
        public event EventHandlerResize VirtualResizeEvent;

        /// A delegate type for hooking up notification of connection state.
        public delegate void EventHandlerMKSConnectionStateChange(MKSview sender);
        
        /// An event that clients can use to be notified a mks connection state has changed.
        public event EventHandlerMKSConnectionStateChange MKSConnectionStateChangeEvent;

        /// <summary>
        /// Filled once when the class is first used; the registry is not read again unless
        /// ConsolesLimit is set.
        /// </summary>
        static int sMaxConsolesLimit = ReadConsolesLimitFromRegistry();

        const string CONSOLE_CONNECTIONS_REG_KEY = "CONSOLE_CONNECTIONS_LIMIT";

        /// A delegate type for hooking up notification of the mks console limit
        /// being changed.
        public delegate void EventHandlerConsoleLimitChange(int consoleLimit);

        /// An event that clients can use to be notified a mks console limit is changed.
        public static event EventHandlerConsoleLimitChange ConsoleLimitChangeEvent;

        /// A static property that gets or sets the maximun number of mks consoles
        /// the VI client should allow connections to.
        public static int ConsolesLimit
        {
            // The setter saves to the registry first, then updates memory, then raises the static
            // event so every live view calls AttachMKS and may use a newly freed slot.
            get { return sMaxConsolesLimit; }
            set
            {
                WriteConsolesLimitInRegistry(value);
                sMaxConsolesLimit = value;

                //so we can make views re-check consoles limit if they want to
                if (ConsoleLimitChangeEvent != null)
                    ConsoleLimitChangeEvent(sMaxConsolesLimit);
            }
        }

        /// <summary>
        /// Console connections open across every MKSview in the process; changed only by the
        /// connection-state handler and checked against sMaxConsolesLimit in AttachMKS.
        /// </summary>
        static int sCurrentConsolesOpen = 0;
        public static int ConsolesConnected
        {
            get { return sCurrentConsolesOpen; }
        }

        /// A delegate type for hooking up notification of the mks console having
        /// gone connected -> disconnected.
        public delegate void EventHandlerConnectedConsolesDecrease(MKSview sender);

        /// An event that clients can use to be notified the mks console has gone
        /// connected -> disconnected.
        public static event EventHandlerConnectedConsolesDecrease ConnectedConsolesDecreaseEvent;

        /// <summary>
        /// Black and yellow label that covers the whole view when SetCustomErrorMessage gives it
        /// text.
        /// </summary>
        System.Windows.Forms.Label _errorLabel;

        /// <summary>
        /// A missing value gives DEFAULT_CONSOLES_LIMIT and anything below 1 is raised to 1, so a
        /// stored 0 or -3 reads as 1, while a stored 40 reads as 40.
        /// </summary>
        static int ReadConsolesLimitFromRegistry()
        {
            int? val = VpxClientCommon.Util.RegKey.GetPreferencesIntProp(CONSOLE_CONNECTIONS_REG_KEY);
            if (val == null)
                return DEFAULT_CONSOLES_LIMIT;

            if (val < 1)         //disallow 0 (or lower)
                return 1;
            else
                return (int)val;
        }

        /// <summary>
        /// The limit is stored as its decimal string form under the preferences key.
        /// </summary>
        static void WriteConsolesLimitInRegistry(int val)
        {
            VpxClientCommon.Util.RegKey.SavePreferencesProp(CONSOLE_CONNECTIONS_REG_KEY, val.ToString());
        }

        /// <summary>
        /// Wires the console control's events, subscribes to the static class events, and lays out
        /// the panel and console; the static subscriptions are removed again in Dispose.
        /// </summary>
        public MKSview()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            #region addEventHandlers
            
            //listen for QuickMks events
            mQuickMks.OnMessage += new AxQuickMksAxLib._IQuickMksAxCtlEvents_OnMessageEventHandler(mQuickMks_OnMessage);
            mQuickMks.OnGrabStateChange += new AxQuickMksAxLib._IQuickMksAxCtlEvents_OnGrabStateChangeEventHandler(mQuickMks_OnGrabStateChange);
            mQuickMks.OnWindowStatechange += new AxQuickMksAxLib._IQuickMksAxCtlEvents_OnWindowStatechangeEventHandler(mQuickMks_OnWindowStatechange);
            mQuickMks.OnConnectionStateChange += new AxQuickMksAxLib._IQuickMksAxCtlEvents_OnConnectionStateChangeEventHandler(mQuickMks_OnConnectionStateChange);
            mQuickMks.OnSizeChange += new EventHandler(mQuickMks_OnSizeChange);
            // Static events hold a reference to this view until Dispose removes these handlers.
            ConsoleLimitChangeEvent += new EventHandlerConsoleLimitChange(MKSview_ConsoleLimitChangeEvent);
            ConnectedConsolesDecreaseEvent += new EventHandlerConnectedConsolesDecrease(MKSview_ConnectedConsolesDecreaseEvent);

            //create a timer for animating connection messages panel
            mMessageAnimateTimer = new System.Timers.Timer(ANIMATETIMERDELAY);
            // Routes Elapsed onto the panel's UI thread, since the handler changes the panel
            // height and System.Timers.Timer otherwise fires on a pool thread.
            mMessageAnimateTimer.SynchronizingObject = mCnxnsMsgPanel;
            mMessageAnimateTimer.Elapsed += new System.Timers.ElapsedEventHandler(mMessageAnimateTimer_Elapsed);

            //listen for resizing of QuickMks
            mCnxnsMsgPanel.Height = 0;
            // Every height change of the message panel moves and resizes the console through
            // SetQuickMksSizeAndPosition.
            mCnxnsMsgPanel.SizeChanged += new EventHandler(mCnxnsMsgPanel_SizeChanged);

            //bring message panel to the front
            mCnxnsMsgPanel.BringToFront();
            #endregion

            #region setLocalizedImages
            //put quickMks in the right place
            mQuickMks.Dock = DockStyle.None;
            // Docking is turned off because the console is positioned by hand below the message
            // panel.
            mQuickMks.Location = new System.Drawing.Point(0, 0);

            //localize close box image
            this.mCloseBox.Image = VpxClient.Common.Localization.Resource.GetImage("icons/popup-close-box");
            #endregion

            // Initial layout with the panel collapsed to zero height, so the console starts at the
            // top and fills the view.
            SetQuickMksSizeAndPosition();

            // Interval 100 ms; the timer stays stopped until the user confirms full screen.
            mFullScreenTimer = new System.Windows.Forms.Timer();
            mFullScreenTimer.Tick += new System.EventHandler(mFullScreenTimer_Tick);
            mFullScreenTimer.Interval = 100;
        }

        //Set to true when console session is connected.
        public bool MksConnected
        {
            get { return mConnected; }
        }

        [Browsable(false)]
        public bool IsPoweredOn
        {
            get { return mIsPoweredOn; }
        }

        [Browsable(false)]
        public int VirtualWidth { get { return mQuickMks.VMScreenWidth; } }

        [Browsable(false)]
        public int VirtualHeight { get { return mQuickMks.VMScreenHeight; } }

        /// <summary>
        /// All six conditions must hold. AttachMKS also checks the in-VM result, the console
        /// privilege and the console limit separately.
        /// </summary>
        [Browsable(false)]
        bool OKToConnect
        {
            get
            {
                return
                    //Make sure the vm is powered on
                    mIsPoweredOn && 
                    //make sure we're connected to client
                    mConnectedToClient &&
                    //check to see if we're already connected
                    !mConnected &&
                    //check if we have permissions to acquire the ticket
                    mAquireTicketEnabled &&
                    //make sure we're not being disposed
                    !mDisposing && 
                    //make sure we're visible
                    this.Visible;
            }
        }

        /// <summary>
        /// Fetched from the global service content on first use and then reused.
        /// </summary>
        Vmomi.Event.EventManager EventManager
        {
            get
            {
                if (mEventManager == null)
                {
                    mEventManager = Globals.Vmomi.ServiceContent.EventManager;
                }
                return mEventManager;
            }
        }

        #region Public methods 
        /// <summary>
        /// Besides direct callers, the control's own full-screen window-state event routes here, so
        /// every switch passes through the confirmation dialog.
        /// </summary>
        public void SetFullScreen()
        {
            //qmks.IsWindowStateFullScreen doesn't seem to get updated
            //if we call SetFullScreen(false) after a fullscreen.
            //So just don't call SetFullScreen(false)... ever.
            if (this.MksConnected && this.IsPoweredOn)
            {
                mQuickMks.SetInputRelease(true);    //unfortunately, we have to unbind the keyboard from the view in order for the dialog to get visible
                DialogResult dr = DialogBox.ShowWarning(MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2,
                    "vpxClient.MksView.FullScreenHint", null, true, "Common.Controls.DialogBox.HintText.ShowMessage");
                mQuickMks.SetInputRelease(false);

                if (dr == DialogResult.OK)
                {
                    //possible crash if we just call SetFullScreen right after dialog hides
                    //so wait 100ms
                    mFullScreenTimer.Start();
                }
            }
        }

        /// <summary>
        /// Stops itself first so the switch to full screen happens exactly once per confirmation.
        /// </summary>
        void mFullScreenTimer_Tick(object sender, EventArgs e)
        {
            mFullScreenTimer.Stop();
            mQuickMks.SetFullScreen(true);
        }

        public void MKSReleaseInput(bool isReleased)
        {
            mQuickMks.SetInputRelease(isReleased);
        }

        //send cad to mks
        public void SendCADtoMKS()
        {
            mQuickMks.SendCAD();
        }

        //decides whether or not to resize, and if so, calls resize
        public bool DisplayMessage(int newValue)
        {
            //if they are the same, don't do anything
            if (mOldNumCnxns == newValue)
                return false;

            /* don't show the message if it would go from
            0 -> 1 connections, or 1 -> 0 connections */
            if (mOldNumCnxns <= 1 && newValue <= 1)
            {
                // For example, 0 -> 1 or 1 -> 0 records the new count without showing anything,
                // while 3 -> 3 returned above with no change at all.
                mOldNumCnxns = newValue;
                return false;
            }

            // Any other change shows the message, for example 1 -> 2, or 2 -> 1, since the old
            // count 2 is above 1.
            mOldNumCnxns = newValue;
            return true;
        }

        #endregion

        #region Event handlers & internal utility functions

        /// <summary>
        /// Walks every change in the batch and uses wasConnected as a "reattach needed" flag, so a
        /// later disconnecting change in the same batch cancels a reattach asked for earlier in it;
        /// exceptions are shown in a dialog instead of propagating.
        /// </summary>
        protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
        {
            try
            {
                // Maintain a flag -- refresh the VM console only if the vm changes power state or connectivity (before we had to
                // manually check the state of the VM whenever any of the properties change
                bool wasConnected = false;

                foreach (Vmomi.Core.PropertyCollector.FilterUpdate f in fUpdates)
                {
                    foreach (Vmomi.Core.PropertyCollector.ObjectUpdate ou in f.ObjectSet)
                    {
                        // A Leave for the tracked task means it dropped out of the recent-task
                        // traversal, so later tasks may trigger reconnect mode again.
                        if (ou.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.Leave)
                        {
                            if (ou.Obj == mLastReconnectTriggeringTask)
                            {
                                mLastReconnectTriggeringTask = null;
                            }
                        }

                        foreach (Vmomi.Core.PropertyCollector.Change ch in ou.ChangeSet)
                        {
                            if (ch.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.PowerState)
                            {
                                Vmomi.VirtualMachine.PowerState ps = (Vmomi.VirtualMachine.PowerState)ch.Val;
                                // Only real transitions act; a repeated poweredOn while already
                                // marked on requests nothing.
                                if (ps == Vmomi.VirtualMachine.PowerState.poweredOn && mIsPoweredOn == false)
                                {
                                    mIsPoweredOn = true;
                                    wasConnected = true;
                                }
                                else if (ps != Vmomi.VirtualMachine.PowerState.poweredOn && mIsPoweredOn == true)
                                {
                                    mIsPoweredOn = false;
                                    wasConnected = false;
                                    // Restores the view to the parent's size, since OnSizeChange
                                    // had sized it to the guest screen resolution.
                                    this.Height = Parent.Height;
                                    this.Width = Parent.Width;
                                }
                            }
                            else if (ch.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.ConnectionState)
                            {
                                Vmomi.VirtualMachine.ConnectionState cs = (Vmomi.VirtualMachine.ConnectionState)ch.Val;
                                if (cs == Vmomi.VirtualMachine.ConnectionState.connected && mConnectedToClient == false)
                                {
                                    mConnectedToClient = true;
                                    wasConnected = true;
                                }
                                else if (cs != Vmomi.VirtualMachine.ConnectionState.connected && mConnectedToClient == true)
                                {
                                    mConnectedToClient = false;
                                    wasConnected = false;
                                    // Losing the host connection disconnects the console right
                                    // away instead of waiting for the control to notice.
                                    DetachMKS();
                                    this.Height = Parent.Height;
                                    this.Width = Parent.Width;
                                }
                            }
                            else if (ch.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.NumMksConnections)
                            {
                                // DisplayMessage also records the new count, so it must run
                                // exactly once per change.
                                if (DisplayMessage((int)ch.Val))
                                {
                                    mMessageAnimateTimer.Start();
                                    // Reached with 1 only when dropping from two or more
                                    // connections, e.g. 2 -> 1, which uses the singular text.
                                    if ((int)ch.Val == 1)
                                        mMessageLabel.Text = Resource.GetString("vpxClient.MksView.NumberOfActiveConnections");
                                    else
                                        mMessageLabel.Text = string.Format(Resource.GetString("vpxClient.MksView.NumberOfActiveConnectionsVar"), (int)ch.Val);
                                }
                            }
                            else if (ch.Name == MetaTypes.Vmomi.Task.PropertyPath.Info)
                            {
                                // Only in a multi-host inventory, only while a console is open,
                                // and never twice for the same task. A running migrate or relocate
                                // tells the control to expect a reconnect, and the next AttachMKS
                                // then uses Reconnect2.
                                if (!Globals.Vmomi.Service.Inventory.IsSingleHost && ch.Val != null && 
                                    mConnected && (object)ou.Obj != (object)mLastReconnectTriggeringTask)
                                {
                                    Vmomi.TaskInfo taskInfo = (Vmomi.TaskInfo)ch.Val;

                                    if ((taskInfo.Name == MetaTypes.Vmomi.VirtualMachine.Migrate ||
                                            taskInfo.Name == MetaTypes.Vmomi.VirtualMachine.Relocate) &&
                                        (taskInfo.State_ == Vmomi.TaskInfo.State.Running))
                                    {
                                        mLastReconnectTriggeringTask = taskInfo.Task;
                                        mAttemptReconnect = true;
                                        mQuickMks.SetAttemptReconnect(mAttemptReconnect);
                                    }
                                }
                            }
                            else if (ch.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.Host)
                            {
                                // The first host seen, when mHost is still null, is only recorded;
                                // a later move to a different host asks for a reattach.
                                Vmomi.HostSystem host = (Vmomi.HostSystem)ch.Val;
                                if (mHost != null && mHost != host)
                                {
                                    wasConnected = true;
                                }
                                mHost = host;
                            }
                            else if (ch.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore &&
                                ou.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.Modify)
                            {
                                //e.g. when migrating, if the vm is powered off and not
                                //managed by query service, we need to retry acquire ticket
                                wasConnected = true;
                            }

                            // A separate if rather than else-if, because Info changes already went
                            // through the migrate branch above; a reset task that ends in success
                            // or error also asks for a reattach.
                            if (ch.Name == MetaTypes.Vmomi.Task.PropertyPath.Info)
                            {
                                Vmomi.TaskInfo taskInfo = ch.Val as Vmomi.TaskInfo;
                                if (taskInfo != null && taskInfo.Name == MetaTypes.Vmomi.VirtualMachine.Reset)
                                {
                                    if (taskInfo.State_ == Vmomi.TaskInfo.State.Success ||
                                        taskInfo.State_ == Vmomi.TaskInfo.State.Error)
                                    {
                                        wasConnected = true;
                                    }
                                }
                            }
                        }
                    }
                }

                //attach mks only once at the end, rather than after every
                //filterUpdate.  It's less flickery.
                if (wasConnected)
                    AttachMKS();

            }
            catch (Exception e)
            {
                // Covers failed casts of change values as well as errors from AttachMKS and
                // DetachMKS.
                Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// Keeps the console sized to the view; the null check skips layout while the control is
        /// not yet created.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {

            base.OnResize(e);

            if (mQuickMks != null)
                SetQuickMksSizeAndPosition();
        }

        /// <summary>
        /// AttachMKS returns quietly if any precondition fails, so activating a view that cannot
        /// connect is harmless.
        /// </summary>
        public override void ViewActivated()
        {
            base.ViewActivated();
            AttachMKS();
        }

        /// <summary>
        /// mDisposing is set before anything else so no handler reconnects while teardown runs; the
        /// static event handlers are removed so the class no longer references this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mDisposing = true;
            if (disposing)
            {
                DetachVmSpecificObjects();

                mQuickMks.Dispose();
                mQuickMks.ContainingControl = null;

                //remove event handlers
                mMessageAnimateTimer.Elapsed -= new System.Timers.ElapsedEventHandler(mMessageAnimateTimer_Elapsed);
                ConsoleLimitChangeEvent -= new EventHandlerConsoleLimitChange(MKSview_ConsoleLimitChangeEvent);
                ConnectedConsolesDecreaseEvent -= new EventHandlerConnectedConsolesDecrease(MKSview_ConnectedConsolesDecreaseEvent);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The check runs on a pool thread and its result is applied on the UI thread through
        /// BeginInvoke. It is used only if the view still shows the same VM, so a late result for a
        /// previously selected VM is dropped. If the check throws, isSameVM stays false and
        /// connecting goes ahead.
        /// </summary>
        public void StartVIClientIsRunningInVMCheck(Vmomi.VirtualMachine vm)
        {
            //starts this on a background thread
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
            {
                bool isSameVM = false;
                try
                {
                    if (VmHelper.IsVIClientVM(VIService, vm))
                    {
                        isSameVM = true;
                    }
                }
                catch (Exception e)
                {
                    Utils.Log.Trace("Unexpected error while checking if VI client is in selected VM", e);
                }
                finally
                {
                    BeginInvoke(new ThreadStart(delegate()
                    {
                        try
                        {
                            if ((object)vm == (object)mVirtualMachine)
                            {
                                _isRunningInVm = isSameVM;
                                AttachMKS();
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Trace(e);
                        }
                    }));
                }
            }
            ));
        }

        /// <summary>
        /// The filter watches the VM and follows its recentTask property to Task objects, asking
        /// for task Info and the VM runtime, host and datastore properties that OnUpdates reacts
        /// to. The permission handler feeds OnDisabledMethodsChange, which sets
        /// mAquireTicketEnabled.
        /// </summary>
        protected override void RefreshManagedObjectRelatedData()
        {
            mVirtualMachine = (Vmomi.VirtualMachine)ManagedObject;
            StartVIClientIsRunningInVMCheck(mVirtualMachine);

            Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
            Vmomi.Core.PropertyCollector.ObjectSpec os = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();

            os.Obj = mVirtualMachine;

            Vmomi.Core.PropertyCollector.TraversalSpec ts =
                   Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();

            ts.Type = typeof(Vmomi.VirtualMachine);
            ts.Path = MetaTypes.Vmomi.VirtualMachine.PropertyPath.RecentTask;

            os.SelectSet.Append(ts);

            filterSpec.ObjectSet.Append(os);

            Vmomi.Core.PropertyCollector.PropertySpec ps =
               Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps.Type = typeof(Vmomi.Task);
            ps.PathSet.Append(MetaTypes.Vmomi.Task.PropertyPath.Info);
            filterSpec.PropSet.Append(ps);

            ps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps.Type = typeof(Vmomi.VirtualMachine);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.PowerState);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.NumMksConnections);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.ToolsStatus);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.ConnectionState);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.Host);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore);
            filterSpec.PropSet.Append(ps);

            CreateFilter(filterSpec);
            Globals.Vmomi.Service.PermissionsManager.AddHandler(mVirtualMachine, OnDisabledMethodsChange);

            base.RefreshManagedObjectRelatedData();
        }

        /// <summary>
        /// Does nothing when no VM is bound. Otherwise it disconnects and resets every per-VM flag,
        /// counter, timer and message, so binding another VM starts from a clean state with no
        /// pending reconnect.
        /// </summary>
        protected override void CleanupManagedObjectRelatedData()
        {
            base.CleanupManagedObjectRelatedData();

            if (mVirtualMachine == null)
            {
                return;
            }

            DetachVmSpecificObjects();

            mAttemptReconnect = false;
            mConnected = false;
            mIsPoweredOn = false;
            mConnectedToClient = false;
            mAquireTicketEnabled = false;
            mConsoleLimitWarningShown = false;
            mOldNumCnxns = 0;
            mCnxnsMsgPanel.Height = 0;
            mVirtualMachine = null;
            mLastReconnectTriggeringTask = null;
            _isRunningInVm = null;
            SetCustomErrorMessage(null);

            mAutoReconnectTimer.Stop();
            mAutoReconnectCount = 0;
            mReconnectMessageText = null;
            mHost = null;
        }

        /// <summary>
        /// Shared by cleanup and Dispose; after cleanup has nulled mVirtualMachine, the call from
        /// Dispose returns early, so the permission handler is removed once.
        /// </summary>
        void DetachVmSpecificObjects()
        {
            if (mVirtualMachine == null)
            {
                return;
            }

            DetachMKS();
            Globals.Vmomi.Service.PermissionsManager.RemoveHandler(mVirtualMachine, OnDisabledMethodsChange);

            if (mMessageAnimateTimer.Enabled)
                mMessageAnimateTimer.Stop();
        }

        /// <summary>
        /// The console starts at the panel's bottom edge and takes the remaining height; with a 600
        /// pixel view and a 24 pixel panel it gets 576 pixels.
        /// </summary>
        void SetQuickMksSizeAndPosition()
        {
            VpxDebug.Assert(mQuickMks != null, "Tried to resize a null quickMks!");

            mQuickMks.Location = new System.Drawing.Point(0, mCnxnsMsgPanel.Bottom);
            mQuickMks.Size = new System.Drawing.Size(this.Width, this.Height - mCnxnsMsgPanel.Height);
        }

        /// <summary>
        /// Designer-generated layout; it also sets the automatic reconnect delay to 10000 ms, i.e.
        /// 10 seconds between a fatal message and the retry.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MKSview));
            this.mMessageLabel = new EvteTo.CustomControls.LabelEx();
            this.mCnxnsMsgPanel = new System.Windows.Forms.Panel();
            this.mCloseBox = new System.Windows.Forms.PictureBox();
            this.mQuickMks = new AxQuickMksAxLib.AxQuickMksAxCtl();
            this._errorLabel = new System.Windows.Forms.Label();
            this.mAutoReconnectTimer = new System.Windows.Forms.Timer(this.components);
            this.mCnxnsMsgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCloseBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mQuickMks)).BeginInit();
            this.SuspendLayout();
            // 
            // mMessageLabel
            // 
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.AntiAliasedText = false;
            this.mMessageLabel.Name = "mMessageLabel";
            // 
            // mCnxnsMsgPanel
            // 
            this.mCnxnsMsgPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.mCnxnsMsgPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCnxnsMsgPanel.Controls.Add(this.mCloseBox);
            this.mCnxnsMsgPanel.Controls.Add(this.mMessageLabel);
            resources.ApplyResources(this.mCnxnsMsgPanel, "mCnxnsMsgPanel");
            this.mCnxnsMsgPanel.Name = "mCnxnsMsgPanel";
            // 
            // mCloseBox
            // 
            resources.ApplyResources(this.mCloseBox, "mCloseBox");
            this.mCloseBox.Name = "mCloseBox";
            this.mCloseBox.TabStop = false;
            this.mCloseBox.Click += new System.EventHandler(this.mCloseBox_Click);
            // 
            // mQuickMks
            // 
            resources.ApplyResources(this.mQuickMks, "mQuickMks");
            this.mQuickMks.Name = "mQuickMks";
            this.mQuickMks.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mQuickMks.OcxState")));
            // 
            // _errorLabel
            // 
            this._errorLabel.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this._errorLabel, "_errorLabel");
            this._errorLabel.ForeColor = System.Drawing.Color.Yellow;
            this._errorLabel.Name = "_errorLabel";
            // 
            // mAutoReconnectTimer
            // 
            this.mAutoReconnectTimer.Interval = 10000;
            this.mAutoReconnectTimer.Tick += new System.EventHandler(this.mAutoReconnectTimer_Tick);
            // 
            // MKSview
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._errorLabel);
            this.Controls.Add(this.mQuickMks);
            this.Controls.Add(this.mCnxnsMsgPanel);
            this.Name = "MKSview";
            resources.ApplyResources(this, "$this");
            this.ViewType = EvteTo.CustomControls.ViewType.Console;
            this.mCnxnsMsgPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mCloseBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mQuickMks)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clears any error text first, then stops at the first failed precondition: general
        /// connect state, pending in-VM check, console privilege, console limit, then same-VM. Only
        /// after all of these pass does it take a ticket and connect.
        /// </summary>
        void AttachMKS()
        {
            SetCustomErrorMessage(null);

            if (!OKToConnect)
                return;

            if (!_isRunningInVm.HasValue)
                return;
            
            if (!VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(mVirtualMachine, VmomiSupport.PrivilegeIds.VirtualMachine.Interact.ConsoleInteract))
                return;


            // Counts consoles from every view in the process, so a new connection waits until some
            // view disconnects or the limit rises; both of those events call AttachMKS again.
            if (sCurrentConsolesOpen >= sMaxConsolesLimit)
            {
                //Show a dialog to inform the user they've exceeded the limit
                //but don't do this more than once per MKSview - it's
                //displayed once we start receving updates, and reckons we've
                //open consoles to the current VM from an earlier window.
                //In that case we don't want to spam the user since they 
                //they haven't initiated anything.
                if (!mConsoleLimitWarningShown)
                {
                    mConsoleLimitWarningShown = true;
                    DialogBox.ShowError("vpxClient.MksView.ConsolesLimitText", null, "vpxClient.MksView.ConsolesLimitCaption", null);
                }
                return;
            }


            // Connecting to the VM the client itself runs in is refused, and an explanatory
            // message covers the view.
            if (_isRunningInVm.Value)
            {
				SetCustomErrorMessage(Resource.GetString("vpxClient.MksView.IsSameVmMessage"));
                return;
            }

            try
            {
                // Certificate checking follows the service's "ignore certificates" setting.
                mQuickMks.VerifySSLCertificates = (!Globals.Vmomi.Service.SSLSettings.IgnoreCertificates);
            }
            catch (Vmomi.Fault.NoPermission)
            {
                // There is a difference in Permissions for Administrator and Owner role
                // For Administrator role with "Host.Config.Settings" and "Folder.Inventory" permissions
                // PermissionsManager was not able to detect on "Virtual Machine" Entity "VirtualMachine.AcquireMksTicket" permission.
                // Certificate verification stays on in that case.
                mQuickMks.VerifySSLCertificates = true;
            }

            try
            {
                // An empty or null host in the ticket falls back to the service name. With
                // Reconnect2 the result sets mConnected directly; after Connect2 the flag is left
                // to the connection-state event. Errors are only logged and nothing retries here.
                Vmomi.VirtualMachine.MksTicket ticket=mVirtualMachine.AcquireMksTicket();
                String host = ticket.Host;
                if (host == "" || host == null)
                {
                     host = Globals.Vmomi.Service.ServiceName;
                }
                if (mAttemptReconnect)
                {
                    mConnected = mQuickMks.Reconnect2(host,
                        (int)ticket.Port,
                        ticket.SslThumbprint, ticket.CfgFile, ticket.Ticket, ticket.Ticket);
                    mAttemptReconnect = false;
                    mQuickMks.SetAttemptReconnect(false);
                }
                else
                    mQuickMks.Connect2(host,
                        (int)ticket.Port,
                        ticket.SslThumbprint, ticket.CfgFile, ticket.Ticket, ticket.Ticket);
            }
            catch(Exception e)
            {
                Log.Trace(e);
            }
        }

        /// <summary>
        /// Does not change mConnected itself and does nothing in the designer or when no console is
        /// open; errors from the control are logged and swallowed.
        /// </summary>
        void DetachMKS()
        {
            if (this.DesignMode)
                return;

            if (!mConnected)
               return;

            try
            {
                mQuickMks.Disconnect();
            }
            catch(Exception e)
            {
                Log.Trace(e);
            }
        }

        /// <summary>
        /// Tracks whether AcquireMksTicket is allowed on the VM. Gaining it triggers an attach,
        /// while losing it only clears the flag and leaves an open console connected.
        /// </summary>
        void OnDisabledMethodsChange(VmomiSupport.EntityDisabilityUpdateArgs e)
        {
            bool nowEnabled = !e.DisabledMethods.Contains(MetaTypes.Vmomi.VirtualMachine.AcquireMksTicket);

            if (nowEnabled && !mAquireTicketEnabled)
            {
                mAquireTicketEnabled = true;
                AttachMKS();
            }
            else if (!nowEnabled && mAquireTicketEnabled)
            {
                mAquireTicketEnabled = false;
            }
        }

        // QuickMKS event handlers

        // OnMessage
        void mQuickMks_OnMessage(object sender, AxQuickMksAxLib._IQuickMksAxCtlEvents_OnMessageEvent e)
        {
            // A null message becomes a generic localized text. Only fatal messages affect the
            // connection; the other types just show a dialog.
            string msg = e.message == null ? Resource.GetString("vpxClient.MksView.UnknownMKSEvent") : e.message;
            switch (e.msgType)
            {
                case QuickMksAxLib.MessageType.MessageType_Fatal:
                    DialogResult result;
                    Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(mVirtualMachine);
                    // While a retry is already pending, further fatal messages are ignored.
                    // Attempts 0 through 5 each wait 10 seconds and reconnect through the timer;
                    // once the count reaches 6 it resets and the user is asked whether to try
                    // again.
                    if (OKToConnect)
                    {
                        if (mAutoReconnectTimer.Enabled)
                            return;
                        if (mAutoReconnectCount < AUTO_RECONNECT_LIMIT)
                        {
                            // Do automatic reconnection
                            mMessageLabel.Text = mReconnectMessageText = msg;

                            mMessageAnimateTimer.Start();
                            mAutoReconnectTimer.Start();
                        }
                        else
                        {
                            mAutoReconnectCount = 0;
                            mReconnectMessageText = null;
                            result = Dialogs.ShowYesNoQs(
                                String.Format(Resource.GetString("vpxClient.MksView.TryAgain"), msg),
                                Resource.GetString("Common.Util.Error"));
                            if (result == DialogResult.Yes)
                            {
                                // Reconnect Mks
                                AttachMKS();
                            }
                        }
                    }
                    break;
                case QuickMksAxLib.MessageType.MessageType_Warning:
                    Dialogs.ShowWarning(msg, Resource.GetString("Common.Util.Warning"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    break;
                case QuickMksAxLib.MessageType.MessageType_Hint:
                    Dialogs.ShowMessage(msg, Resource.GetString("vpxClient.MksView.Hint"));
                    break;
                case QuickMksAxLib.MessageType.MessageType_Info:
                    Dialogs.ShowInfo(msg, Resource.GetString("vpxClient.MksView.Info"));
                    break;
            }
        }

        // OnGrabStateChange
        void mQuickMks_OnGrabStateChange(object sender, AxQuickMksAxLib._IQuickMksAxCtlEvents_OnGrabStateChangeEvent e)
        {
            // The event is copied to a local before the null check so a handler removed in between
            // is not called through a null reference; every state other than grabbed is reported
            // as false.
            QuickMksAxLib.GrabState state = e.grabState;
            EventHandlerGrab temp;

            if (state == QuickMksAxLib.GrabState.GrabState_Grabbed)
            {
                temp = GrabEvent;
                if (temp != null)
                {
                    temp(true);
                }
            }
            else
            {
                temp = GrabEvent;
                if (temp != null)
                {
                    temp(false);
                }
            }
        }
        
        // OnSizeChange
        void mQuickMks_OnSizeChange(object sender, EventArgs e)
        {
            EventHandlerResize temp;

            // The view takes the guest's screen size and passes it to listeners, which may resize
            // the container around it.
            this.Width = mQuickMks.VMScreenWidth;
            this.Height = mQuickMks.VMScreenHeight;

            temp = this.VirtualResizeEvent;
            if (temp != null)
            {
                temp(this.Width, this.Height);
            }
        }
        
        // OnWindowStatechange
        void mQuickMks_OnWindowStatechange(object sender, AxQuickMksAxLib._IQuickMksAxCtlEvents_OnWindowStatechangeEvent e)
        {
            // Only entering full screen is handled, and it goes through SetFullScreen with its
            // confirmation dialog.
            if (e.windowState == QuickMksAxLib.WindowState.WindowState_FullScreen)
            {
                SetFullScreen();
            }
        }
        
        // OnConnectionStateChange -- Repeated here to send events to parent
        void mQuickMks_OnConnectionStateChange(object sender, AxQuickMksAxLib._IQuickMksAxCtlEvents_OnConnectionStateChangeEvent e)
        {
            //make console connections event
            if (mConnected != e.connected)
            {
                // A user event is logged on the VM only when the state really changes, not for
                // repeated reports of the same state.
                string msg = (e.connected) ? Resource.GetString("vpxClient.MksView.ConnectEventMsg") :
                                             Resource.GetString("vpxClient.MksView.DisconnectEventMsg");
                msg = string.Format(msg, Globals.Vmomi.Service.Inventory.GetName(this.mVirtualMachine));
                EventManager.LogUserEvent(mVirtualMachine, msg, AsyncError.SilentHandler);
            }

            mConnected = e.connected;
            if (!e.connected)
            {
                sCurrentConsolesOpen--;
                Log.Trace("MKS Disconnected: " + sCurrentConsolesOpen + " consoles open.");
                // Other views are told about a freed slot only when this disconnect is not part of
                // a planned migrate or relocate reconnect.
                if (!mAttemptReconnect && ConnectedConsolesDecreaseEvent != null)
                    ConnectedConsolesDecreaseEvent(this);
            }

            if (e.connected)
            {
                sCurrentConsolesOpen++;
                Log.Trace("MKS Connected: " + sCurrentConsolesOpen + " consoles open.");
                // A successful connect ends the auto-reconnect cycle, and the message is cleared
                // only if the label still shows the reconnect text this view set.
                mAutoReconnectCount = 0;
                if (mMessageLabel.Text == mReconnectMessageText)
                {
                    mMessageLabel.Text = "";
                    mReconnectMessageText = null;
                }
            }

            //dispatch the events (send to all who listen)
            EventHandlerMKSConnectionStateChange temp = this.MKSConnectionStateChangeEvent;
            // Raised for every state report, whether or not the state changed.
            if (temp != null)
            {
                temp(this);
            }
        }

        /// <summary>
        /// Each tick grows the panel by 24 / 5 = 4 pixels, integer division, capped at 24: 4, 8,
        /// 12, 16, 20, 24, then the next tick stops the timer, about 140 ms in all at 20 ms per
        /// tick.
        /// </summary>
        void mMessageAnimateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (mCnxnsMsgPanel.Height < MAXPANELHEIGHT)
            {
                int toIncrease = MAXPANELHEIGHT / NUM_FRAMES;

                if (mCnxnsMsgPanel.Height + toIncrease > MAXPANELHEIGHT)
                    mCnxnsMsgPanel.Height = MAXPANELHEIGHT;
                else
                    mCnxnsMsgPanel.Height += toIncrease;
            }
            else
            {
                mMessageAnimateTimer.Stop();
            }
        }

        void mCnxnsMsgPanel_SizeChanged(object sender, EventArgs e)
        {
            SetQuickMksSizeAndPosition();
        }

        /// <summary>
        /// Collapsing the panel to zero fires SizeChanged, which moves the console back to the top
        /// of the view at full height.
        /// </summary>
        void mCloseBox_Click(object sender, EventArgs e)
        {
            mCnxnsMsgPanel.Height = 0;
        }

        /// <summary>
        /// A changed limit may free a slot, so every view retries; views that are connected or
        /// unable to connect return early.
        /// </summary>
        private void MKSview_ConsoleLimitChangeEvent(int consoleLimit)
        {
            AttachMKS();
        }
        
        /// <summary>
        /// A view ignores its own disconnect so it does not reconnect right after giving up its
        /// slot.
        /// </summary>
        private void MKSview_ConnectedConsolesDecreaseEvent(MKSview sender)
        {
            //only react when another view has disconnected
            if (this != sender)
                AttachMKS();
        }

        /// <summary>
        /// Null or empty text hides the label; any other text docks it to fill the view and covers
        /// the console.
        /// </summary>
        void SetCustomErrorMessage(string msg)
        {
            if (String.IsNullOrEmpty(msg))
            {
                _errorLabel.Visible = false;
                return;
            }
            _errorLabel.Dock = DockStyle.Fill;
            _errorLabel.Visible = true;
            _errorLabel.Text = msg;
        }

        //Reconnect after a fatal console error, up to a limited number of attempts
        void mAutoReconnectTimer_Tick(object sender, EventArgs e)
        {
            // Stops first so each fatal message yields a single attempt, then counts it toward
            // AUTO_RECONNECT_LIMIT before retrying.
            mAutoReconnectTimer.Stop();
            mAutoReconnectCount++;
            AttachMKS();
        }
        #endregion
    }
}
