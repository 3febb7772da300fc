/*
 * Draws one virtual switch as a Windows Forms diagram, with port groups stacked down the left, the
 * switch box in the middle and its adapters in an AdapterBox to the right. The diagram is built
 * either from live host data (NetworkInfo and VirtualSwitch) or from a configuration
 * (NetworkConfig and VirtualSwitch.Config). RefreshDiagram rebuilds the port group controls and
 * the adapter box and then calls LayoutDiagram, which computes the shared rectangles that
 * LayoutButtons and OnPaint read afterwards. A port group that changes size triggers a relayout
 * and raises this control's SizeChanged event. An info button next to each physical NIC opens a
 * CDPPopup, placed in the nearest HostConfig ancestor so that it scrolls with that view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vmomi;
using Vmomi.Host;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VmomiSupport;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
    /// <summary>
    /// Which constructor ran decides the mode: the live one sets mSwitch and the config one sets
    /// mSwitchConfig, and the init methods branch on whether mSwitch is null.
    /// </summary>
    public class VSwitchControl : UserControl
    {
        /// <summary>
        /// Icon list indexed by ImageIndex, so the order of the Add calls in InitImages must match
        /// the enum values.
        /// </summary>
        public ImageList mImages;
        /// <summary>
        /// Recomputed by every LayoutDiagram call; the control's Height is raised to this height
        /// but never lowered.
        /// </summary>
        private Size mMinSize;

        /// <summary>
        /// The config constructor leaves this null, which sends InitPortGroups and InitAdapters
        /// into their config branches.
        /// </summary>
        private VirtualSwitch mSwitch;                         // what it displays
        private VirtualSwitch.Config mSwitchConfig;             // if specified, what it displays

        /// <summary>
        /// Read only by the public AddPortGroup overload; InitPortGroups passes its own flag to
        /// each port group instead.
        /// </summary>
        private bool mbHasButtons;                   // do pg's need buttons?
        /// <summary>
        /// Set only by the live constructor; InitAdapters checks it for null before adding NAT,
        /// DHCP and host virtual NIC entries.
        /// </summary>
        private NetworkInfo mNetworkInfo;
        private NetworkConfig mNetworkConfig;

        public Rectangle mSwitchRect;              // Rectangle of switch
        public Rectangle mPortGroupRect;           // Rectangle encompassing the pg's - used for pg layout, and set on layout pg's
        public Point mSwitchCenter;                // Center of switch - set on layout pgs, used for network adapters
        /// <summary>
        /// Passed unchanged to every PortGroupControl; the config constructor leaves it null.
        /// </summary>
        private Dictionary<Network, NameVMsPair> mNetworks;
        private bool mShowVMs;

        /// <summary>
        /// Physical NICs gathered by InitAdapters in live mode; LayoutDiagram creates one adapter
        /// info button per entry, in this order.
        /// </summary>
        private ArrayList mAdapterInfo;
        /// <summary>
        /// At most one popup is kept; a new click replaces it, and Dispose releases it.
        /// </summary>
        private CDPPopup mCDPPopup;

        /// <summary>
        /// Never set by either constructor; callers assign it through the property, and each new
        /// popup receives it in Init.
        /// </summary>
        private NetworkSystem mNetworkSystem;
        private NetCapabilities mCapabilities;
        /// <summary>
        /// Live mode only; LayoutDiagram reads it only inside the loop over mAdapterInfo, which
        /// stays empty in config mode.
        /// </summary>
        private HostSystemNode mHNode;
        /// <summary>
        /// Handed to Util.GetPortGroupVnic when each port group's type is worked out.
        /// </summary>
        private string mProductLineId;

        /// <summary>
        /// Backing delegate for the SizeChanged event, invoked from PortGroupControl_SizeChanged.
        /// </summary>
        private VswitchDiagramSizeChangedHandler ch;

        /// <summary>
        /// Fires only after a port group has resized and the diagram has been laid out again, not
        /// when this control itself is resized.
        /// </summary>
        public event VswitchDiagramSizeChangedHandler SizeChanged
        {
            // Synchronized makes add and remove lock on the instance, so concurrent subscriptions
            // cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ch += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ch -= value; }
        }

        /// <summary>
        /// List order is the top-to-bottom drawing order; LayoutDiagram, LayoutButtons and OnPaint
        /// each walk it the same way and add heights cumulatively, so they must agree.
        /// </summary>
        public ArrayList mPortGroups;          // list of pg's - set on lay out pg's, etc.
        public AdapterBox mAdapters;           // list of network adapters - set on layout adapters

        /// <summary>
        /// InitAdapters picks one of these for each adapter from the NIC teaming policy and whether
        /// a link speed is reported.
        /// </summary>
        public enum ConnectionState
        {
            Connected = 0,
            Disconnected,
            Broken
        }

        /// <summary>
        /// Each value is the position of its icon in mImages; GetImage turns the value into that
        /// index.
        /// </summary>
        public enum ImageIndex
        {
            None = 0,
            Net,
            VirtualMachineOn,
            VirtualMachineOff,
            Adapter,
            WireConnection,
            WireBreak,
            HostSystem
        }

        /// <summary>
        /// Assigning a new list does not subscribe PortGroupControl_SizeChanged on its items, and
        /// nothing is laid out until LayoutDiagram runs.
        /// </summary>
        public ArrayList PortGroups
        {
            get { return mPortGroups; }
            set { mPortGroups = value; }
        }

        public Rectangle SwitchRect
        {
            get { return mSwitchRect; }
        }

        public Point SwitchCenter
        {
            get { return mSwitchCenter; }
        }

        public bool ShowVMs
        {
            get { return mShowVMs; }
            set { mShowVMs = value; }
        }

        public NetworkSystem NetworkSystem
        {
            get { return mNetworkSystem; }
            set { mNetworkSystem = value; }
        }

        public NetCapabilities Capabilities
        {
            get { return mCapabilities; }
        }

        /// <summary>
        /// hNode must be non-null because its AboutInfo is read at once; every field is set before
        /// Init builds the diagram.
        /// </summary>
        public VSwitchControl(NetworkInfo networkInfo, VirtualSwitch vSwitch, bool bHasButtons,
                                Dictionary<Network, NameVMsPair> networks, HostSystemNode hNode, NetCapabilities netCapabilities)
        {
            mAdapterInfo = new ArrayList();
            mNetworkInfo = networkInfo;
            mSwitch = vSwitch;
            mbHasButtons = bHasButtons;
            mNetworks = networks;
            mHNode = hNode;
            mProductLineId = mHNode.AboutInfo.ProductLineId;
            mCapabilities = netCapabilities;

            Init();
        }

        /// <summary>
        /// Config mode: network info, host node and the network map stay null, and the product line
        /// comes from the given AboutInfo.
        /// </summary>
        public VSwitchControl(NetworkConfig networkCfg, VirtualSwitch.Config vSwitchConfig,
                AboutInfo aboutInfo, bool bHasButtons)
        {
            mAdapterInfo = new ArrayList();
            mNetworkConfig = networkCfg;
            mSwitchConfig = vSwitchConfig;
            mProductLineId = aboutInfo.ProductLineId;
            mbHasButtons = bHasButtons;
            Init();
        }
        /// <summary>
        /// Enables double-buffered, redraw-on-resize painting, then loads the icons before building
        /// the diagram.
        /// </summary>
        private void Init()
        {
            mMinSize = new Size(0,0);

            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            InitImages();
            RefreshDiagram();
        }

        /// <summary>
        /// Each call starts with fresh port group and adapter lists. InitAdapters runs after
        /// InitPortGroups and may append DHCP and host NIC port groups below the switch's own. If
        /// both switch sources are null, the lists stay empty and no layout is done.
        /// </summary>
        public void RefreshDiagram()
        {
            mPortGroups = new ArrayList();
            mAdapters = new AdapterBox(this);

            if (mSwitch != null || mSwitchConfig != null)
            {
                InitPortGroups();
                InitAdapters();
                LayoutDiagram();
            }
        }

        /// <summary>
        /// Example: ImageIndex.Adapter converts to 4, the fifth image added in InitImages.
        /// </summary>
        public System.Drawing.Image GetImage(ImageIndex index)
        {
            return mImages.Images[Convert.ToInt32(index)];
        }

        /// <summary>
        /// 16x16 images at 16-bit depth, added in ImageIndex order.
        /// </summary>
        private void InitImages()
        {
            mImages = new ImageList();
            mImages.ImageSize = new System.Drawing.Size(16, 16);
            mImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;

            mImages.Images.Add(Resource.GetImage("icons/blank"));
            mImages.Images.Add(Resource.GetImage("icons/network"));
            mImages.Images.Add(Resource.GetImage("icons/virtualMachine-poweredOn"));
            mImages.Images.Add(Resource.GetImage("icons/virtualMachine"));
            mImages.Images.Add(Resource.GetImage("hostConfig/vSwitch/iconNetworkAdapter"));
            mImages.Images.Add(Resource.GetImage("hostConfig/vSwitch/iconWireConnected"));
            mImages.Images.Add(Resource.GetImage("hostConfig/vSwitch/iconWireBroken"));
            mImages.Images.Add(Resource.GetImage("icons/host"));
        }

        public Size MinSize
        {
            get { return mMinSize; }
        }

        //-------------------------------------------------------------------
        //--- Determine size and layout of switch, pg's, adapters, and VMs --
        //- Adapters and VMs are generated in the control class, and sent  --
        //- to the AdapterBox and VMBox classes, which determine their     --
        //- layout. The pg's are all done here, taking into account the    --
        //- VMs too.
        public void LayoutDiagram()
        {
            //--- First size the whole switch and its pg's ----------------
            //- This routine figures out how wide and tall the stuff is
            //- down the middle of the diagram. Then we draw that.

            //--- Size the pg's at which ever way we have them in mPortGroups
            int nMaxWidth = 0;           // Width of widest portgroup - determines switch width
            // Example: port groups of 150x40 and 120x60 give a maximum width of 150 and a total
            // height of 100, so the switch is 100 tall.
            int nTotalHeight = 0;        // Height of entire switch

            foreach (PortGroupControl p in mPortGroups)
            {
                Size sizePG = p.GetSize();
                nMaxWidth = Math.Max(nMaxWidth, sizePG.Width);
                nTotalHeight += sizePG.Height;
            }

            // Rectangle encompassing the pg's
            int nPGxPos = SwitchLayout.BorderSize + 20; // 20=indent for expansion logo
            // The port group area starts at the border plus a 20-pixel indent, which LayoutButtons
            // fills with each group's info and collapse buttons.
            mPortGroupRect = new Rectangle(nPGxPos, SwitchLayout.BorderSize, nMaxWidth, nTotalHeight);

            // Rectangle encompassing the switch
            mSwitchRect = new Rectangle(
                mPortGroupRect.Right + SwitchLayout.BorderSize,    // left
                SwitchLayout.BorderSize,                           // top
                SwitchLayout.SwitchWidth,                          // width
                nTotalHeight);                                     // height

            // A note. SwitchRect is public, laid out here, and used by diagram to position adapters and "On" buttons

            // Y center of switch
            mSwitchCenter = new Point(((int)((float)mSwitchRect.Left+(float)mSwitchRect.Right)/2),
                                        ((int)((float)mSwitchRect.Top+(float)mSwitchRect.Bottom)/2));

            // Width covers the port groups, the switch, the adapter box and a border on each side
            // of the switch and the box.
            mMinSize.Width = mSwitchRect.Right + SwitchLayout.BorderSize + mAdapters.GetSize().Width + SwitchLayout.BorderSize;

            // Layout adapter "info" buttons, including accounting for the grey heading
            int offset = 0;
            // Walks backwards because Dispose removes the control from Controls; only adapter
            // buttons, whose tag carries a PNic, are removed, so port group buttons survive.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                InfoButtonTag oldTag = Controls[i].Tag as InfoButtonTag;
                if (Controls[i] is InfoButton && oldTag != null && oldTag.PNic != null)
                    Controls[i].Dispose();
            }
            // Offset grows by one text row per NIC before placing a button, so the first button
            // sits one row down, below the heading.
            foreach (object o in mAdapterInfo)
            {
            offset += this.Font.Height + (SwitchLayout.PortGroupCellPadding * 2);
                // Hosts whose product line is "gsx" get no adapter info buttons, though the offset
                // still advances.
                if (mHNode.AboutInfo.ProductLineId != "gsx")
                {
                    InfoButton ib = new InfoButton();
                    ib.Click += InfoButton_Click;
                    ib.Tag = new InfoButtonTag(o);
                    // Buttons sit 5 pixels inside the right edge of the minimum width, next to the
                    // adapter box.
                    ib.Location = new Point(mMinSize.Width - 5, offset);
                    Controls.Add(ib);
                }
            }

            // The switch height plus a border above and below.
            mMinSize.Height = mSwitchRect.Height + SwitchLayout.BorderSize * 2;    /* Compensate for potential network button height */
            // The control only grows here; a taller Height set elsewhere is left alone.
            if ((int)Height < (int)mMinSize.Height)
                Height = mMinSize.Height;

            // Positions buttons from the port group rectangle just computed, so it must follow the
            // rectangle setup above.
            LayoutButtons();  // Do the layout. Use the top left values of each pg's rect

        }//end layout diag
        //------------------------------------------------------ LayoutDiagram

        private void InfoButton_Click(object sender, EventArgs e)
        {
            // Disables the button until the popup closes; any exception is swallowed and the
            // button may stay disabled.
            try
            {
                InfoButton button = (InfoButton)sender;
                button.Enabled = false;
                InfoButtonTag tag = (InfoButtonTag)button.Tag;

                Control container = null;
                // The first popup searches up the parent chain for a HostConfig, and falls back to
                // the direct parent when none is found.
                if (mCDPPopup == null)
                {
                    container = this.Parent;
                    // First find the container that is the HostConfig.
                    // As we can be combined with the hostvswitchview it is by design that
                    // the popup will be placed there. This way it can be scrolled.
                    while (!(container is HostConfig) && container.Parent != null)
                        container = container.Parent;

                    // If we didnt find the hostconfig, use the parent.
                    if (!(container is HostConfig))
                        container = this.Parent;
                }
                else
                {
                    // A second click reuses the old popup's container and detaches the old popup
                    // before creating the new one.
                    container = mCDPPopup.Parent;
                    mCDPPopup.Parent = null;
                    mCDPPopup = null;
                }

                mCDPPopup = new CDPPopup();
                // Shows details for the physical NIC carried in the button's tag, using the
                // externally set NetworkSystem.
                mCDPPopup.Init(mNetworkSystem, tag.PNic);
                mCDPPopup.Parent = container;
                // The Closed handler reads this Tag to re-enable the right button.
                mCDPPopup.Tag = button;
                mCDPPopup.Closed += mCDPPopup_Closed;
                mCDPPopup.Leave += mCDPPopup_Leave;

                // Set the location
                // First convert the virtualswitch coordinates to container coordinates
                Point infoButtonLocation = button.Location;
                // Anchors the popup at the button's bottom-left corner.
                Point vswitchViewCoordinates = new Point(infoButtonLocation.X, button.Location.Y + button.Height);

                // Goes through screen coordinates because the container may be several parents
                // above this control.
                vswitchViewCoordinates = button.Parent.PointToScreen(vswitchViewCoordinates);
                mCDPPopup.Location = container.PointToClient(vswitchViewCoordinates);

                mCDPPopup.BringToFront();
                mCDPPopup.Focus();
                mCDPPopup.Show();

                // Scrolls a scrollable container so the whole popup is visible.
                ScrollableControl sc = container as ScrollableControl;
                if (sc != null)
                    sc.ScrollControlIntoView(mCDPPopup);
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Re-enables the originating button and reapplies the container's scroll offset; errors
        /// are only traced.
        /// </summary>
        private void mCDPPopup_Closed(object sender, EventArgs e)
        {
            try
            {
                (mCDPPopup.Tag as InfoButton).Enabled = true;
                // Keep the scroll position of the container
                Control c = sender as Control;
                if (c.Parent != null)
                {
                    ScrollableControl sc = ((ScrollableControl)c.Parent);
                    // AutoScrollPosition reads back negative offsets, so they are negated when
                    // set: reading (0,-120) sets (0,120), the same position.
                    Point p = sc.AutoScrollPosition;
                    if (sc.AutoScroll == true)
                        sc.AutoScrollPosition = new Point(-p.X, -p.Y);
                }
            }
            catch (Exception e2)
            {
                Log.Trace(e2);
            }
        }
        /// <summary>
        /// Closes the popup as soon as focus leaves it.
        /// </summary>
        private void mCDPPopup_Leave(object sender, EventArgs e)
        {
            (sender as CDPPopup).Close();
        }

        /// <summary>
        /// Releases any open popup before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mCDPPopup != null)
            {
                mCDPPopup.Dispose();
                mCDPPopup = null;
            }
            base.Dispose(disposing);
        }

        // Network buttons and info are in the pg's.
        public void LayoutButtons()
        {
            // Walks the port groups in paint order, adding each height to nY, to find each group's
            // top.
            int nX = mPortGroupRect.Left;
            int nY = mPortGroupRect.Top;

            foreach ( PortGroupControl p in mPortGroups )
            {
                Size sizePG = p.GetSize();
                Rectangle rectPortGroup = new Rectangle(nX,nY,mPortGroupRect.Width,sizePG.Height);
                if (p.mInfoButton != null)
                {
                    // The info button goes into the 20-pixel indent left of the group, level with
                    // its top.
                    p.mInfoButton.Location = new Point(rectPortGroup.Left - 20, rectPortGroup.Top);
                }
                if (p.mCollapseButton != null)
                {
                    // The collapse button sits one text row plus cell padding below the info
                    // button.
                    p.mCollapseButton.Location = new Point(rectPortGroup.Left - 20, rectPortGroup.Top + this.Font.Height + (SwitchLayout.PortGroupCellPadding * 2));
                }
                
                nY += rectPortGroup.Height;
            }
        }//end layoutbuttons

		/// <summary>
		/// A live switch with no port groups still gets one empty placeholder group; config mode
		/// keeps only port groups whose spec names this switch. Any exception is swallowed, leaving
		/// the groups added so far.
		/// </summary>
		public void InitPortGroups()
		{
			try {if ( mSwitch != null )
			{
				if ( mSwitch.Portgroup.Count == 0 )
				{
					PortGroupControl p = new PortGroupControl(this, (Vmomi.Host.PortGroup)null, Util.PortGroupType.None,
						(Vmomi.Host.VirtualNic)null, true, mNetworks, mSwitch);
					p.Init();
					this.AddPortGroup(p);                   // adds to pg array, and a pg changed handler
				} 
				else
				{
					// now do portgroups
					foreach (Vmomi.Host.PortGroup pgTest in mSwitch.Portgroup)
					{
                        Vmomi.Host.VirtualNic pNic = null;
                        // Fills pNic by reference with the host virtual NIC tied to this port
                        // group, if any, and returns the group type.
                        Util.PortGroupType pgType = Util.GetPortGroupVnic(pgTest, mNetworkInfo, ref pNic, mProductLineId);
                        PortGroupControl p = new PortGroupControl(this, pgTest, pgType,
                            pNic, true, mNetworks, mSwitch);
						// Add it to switch
						p.Init();
						this.AddPortGroup(p);               // adds and resizes and layouts
					}
				}
			}
			else
			{
				// config guys
				foreach (PortGroup.Config pg_cfg in mNetworkConfig.Portgroup)
				{
					// Configs for every switch share one list, so matching by name selects this
					// switch's groups.
					if (pg_cfg.Spec.VswitchName == mSwitchConfig.Name)
					{
						VirtualNic.Config pNicCfg = null;

                        Util.PortGroupType pgTypecfg = Util.GetPortGroupVnic(pg_cfg.Spec, mNetworkConfig, ref pNicCfg, mProductLineId);

                        PortGroupControl p = new PortGroupControl(
							this, 
							pg_cfg.Spec,
							pgTypecfg,
							pNicCfg,
                            false,
                            mNetworks,
                            mSwitch
							);

						// Add it to switch
						p.Init();						// get the height
						this.AddPortGroup(p);					// adds and resizes and layouts
					}
				}
			}
			} catch (Exception ex) {ex.ToString();}
		}



		/// <summary>
		/// Every group added goes through here, so any group resize triggers a full relayout.
		/// </summary>
		private void AddPortGroup(PortGroupControl p)
		{
			mPortGroups.Add(p);
            p.SizeChanged += PortGroupControl_SizeChanged;
		}

		/// <summary>
		/// Unlike the groups built during init, these use the constructor's button flag; the caller
		/// must call LayoutDiagram to position the new group.
		/// </summary>
		public PortGroupControl AddPortGroup(Util.PortGroupType type)
		{
            PortGroupControl p = new PortGroupControl(this, (Vmomi.Host.PortGroup)null, type, (Vmomi.Host.VirtualNic)null, mbHasButtons, mNetworks, mSwitch);
			p.Init();
			this.AddPortGroup(p);
			return p;
		}

		// add a network adapter to the layout
		public void AddAdapter(string name, string bandwidth, string usage, ConnectionState state)
		{
			// Adapter layout is left to AdapterBox; LayoutDiagram reads its width back.
			mAdapters.AddAdapter(name, bandwidth, usage, state);
		}
		public void AddAdapter(string name, string bandwidth, string usage, ConnectionState state, bool isNat)
		{
			mAdapters.AddAdapter(name, bandwidth, usage, state, isNat);
		}

		// remove a network adapter from the layout
		public void RemoveAdapter(string name)
		{
			mAdapters.RemoveAdapter(name);
		}

        /// <summary>
        /// In live mode each physical NIC's state comes from the teaming policy: active, standby or
        /// unused, and Broken whenever no link speed is reported. In config mode the bridge names
        /// the devices, all shown as connected. Exceptions are swallowed.
        /// </summary>
        public void InitAdapters()
        {
            try
            {
                if (mSwitch != null)
                {
                    foreach (PhysicalNic nic in mSwitch.Pnic)
                    {
                        mAdapterInfo.Add(nic);
                        string name = nic.Device;
                        Vmomi.Host.PhysicalNic.LinkSpeedDuplex linkSpeed = nic.LinkSpeed;

                        // With no policy, every NIC is shown connected with empty speed and usage
                        // text.
                        if (mSwitch.Spec.Policy == null)
                        {
                            this.AddAdapter(
                                name, "", "", ConnectionState.Connected);
                        }
                        else if (mSwitch.Spec.Policy.NicTeaming.NicOrder == null)
                        {
                            // A policy without a NIC order shows every NIC as disconnected with
                            // the literal text "unused".
                            this.AddAdapter(
                                name, "unused", "", ConnectionState.Disconnected);
                        }
                        else if (mSwitch.Spec.Policy.NicTeaming.NicOrder.ActiveNic.Contains(name))
                        {
                            // Active with a link: for example, SpeedMb 1000 with Duplex true shows
                            // "1000" and the localized Full string.
                            if (linkSpeed != null)
                            {
                                ConnectionState state = ConnectionState.Connected;
                                this.AddAdapter(
                                    name, Convert.ToString(linkSpeed.SpeedMb),
                                    linkSpeed.Duplex ? Resource.GetString("vpxClient.VSwitchControl.Full") : Resource.GetString("vpxClient.VSwitchControl.Half"), state);
                            }
                            else
                            {
                                // Active but no link speed reported, so the link is drawn broken.
                                ConnectionState state = ConnectionState.Broken;
                                this.AddAdapter(
                                    name, "", "", state);
                            }
                        }
                        else if (mSwitch.Spec.Policy.NicTeaming.NicOrder.StandbyNic.Contains(name))
                        {
                            // Standby NICs are drawn disconnected, or broken without a link speed.
                            if (linkSpeed != null)
                            {
                                ConnectionState state = ConnectionState.Disconnected;
                                this.AddAdapter(
                                    name, Resource.GetString("vpxClient.VSwitchControl.Standby"), "", state);
                            }
                            else
                            {
                                ConnectionState state = ConnectionState.Broken;
                                this.AddAdapter(
                                    name, Resource.GetString("vpxClient.VSwitchControl.Standby"), "", state);
                            }
                        }
                        else
                        {
                            // NICs in neither list show as unused.
                            if (linkSpeed != null)
                            {
                                ConnectionState state = ConnectionState.Disconnected;
                                this.AddAdapter(
                                    name, Resource.GetString("vpxClient.VSwitchControl.Unused"), "", state);
                            }
                            else
                            {
                                ConnectionState state = ConnectionState.Broken;
                                this.AddAdapter(
                                    name, Resource.GetString("vpxClient.VSwitchControl.Unused"), "", state);
                            }
                        }
                    }

                    // Add the autobridge/pseudo adapter
                    VirtualSwitch.Bridge bridge = mSwitch.Spec.Bridge;
                    // An auto bridge adds one pseudo-adapter after the physical NICs.
                    if (bridge is VirtualSwitch.AutoBridge)
                    {
                        this.AddAdapter(Resource.GetString("VSwitchControl.Autobridge"), "", "", ConnectionState.Connected, false);
                    }
                }
                else
                {
                    // add network adapters from cfg
                    VirtualSwitch.Bridge bridge = mSwitchConfig.Spec.Bridge;
                    // A simple bridge adds one device; a bond bridge adds each of its devices.
                    // Other bridge types add none.
                    if (bridge is VirtualSwitch.SimpleBridge)
                    {
                        this.AddAdapter(((VirtualSwitch.SimpleBridge)bridge).NicDevice,
                            "", "", ConnectionState.Connected);
                    }
                    else if (bridge is VirtualSwitch.BondBridge)
                    {
                        foreach (string s in ((VirtualSwitch.BondBridge)bridge).NicDevice)
                        {
                            this.AddAdapter(
                                s, "", "", ConnectionState.Connected);
                        }
                    }
                }

                // Live mode only. At most one NAT adapter is added, flagged with isNat, because
                // the loop stops at the first NAT service on this switch.
                if (mNetworkInfo != null)
                {
                    foreach ( NatService ns in mNetworkInfo.Nat )
                    {
                        if (ns.Spec.VirtualSwitch == mSwitch.Name)
                        {
                            this.AddAdapter(Resource.GetString("VSwitchControl.NAT"), "", "", ConnectionState.Connected, true);
                            break;
                        }
                    }

                    // The first DHCP service on this switch becomes an extra port group named with
                    // the DHCP string.
                    foreach ( DhcpService ds in mNetworkInfo.Dhcp )
                    {
                        if (ds.Spec.VirtualSwitch == mSwitch.Name)
                        {
                            PortGroupControl p = new PortGroupControl(this, (Vmomi.Host.PortGroup)null, Util.PortGroupType.None, 
                                (Vmomi.Host.VirtualNic)null, true, mNetworks, mSwitch);
                            p.DhcpService = ds;
                            p.Name = Resource.GetString("VSwitchControl.DHCP");
                            p.Init();
                            this.AddPortGroup(p);
                            break;
                        }
                    }

                    if (mNetworkInfo.Vnic != null)
                    {
                        // Only the first host virtual NIC is checked, and its Portgroup is
                        // compared with the switch name.
                        if (mNetworkInfo.Vnic.Count > 0 && mNetworkInfo.Vnic[0].Portgroup == mSwitch.Name)
                        {
                            PortGroupControl p = new PortGroupControl(this, (Vmomi.Host.PortGroup)null, Util.PortGroupType.None, 
                                (Vmomi.Host.VirtualNic)null, true, mNetworks, mSwitch);
                            p.Name = mNetworkInfo.Vnic[0].Device;
                            p.Init();
                            // Attaches the host node so this group stands for the host's own NIC.
                            p.AddHost(mHNode);
                            this.AddPortGroup(p);
                        }
                    }
                }
            }
            catch (Exception ex) { ex.ToString(); }
        }

        //-------------------------------------------------------------------
        //--- Drawing routines                                            ---
        //-------------------------------------------------------------------

        //--------------------------------- OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            // Every object knows how to paint itself, although may need layout coords 
            // set prior to calling paint
            Graphics g = e.Graphics;

            // Box-out the entire switch with a solid brush
            using (Brush switchBrush = new SolidBrush(
                SwitchColors.SwitchBackgroundColor))
                g.FillRectangle(switchBrush, mSwitchRect);

            // Draw the outer border of the entire switch
            using (Pen p = new Pen(SwitchColors.SwitchBorderColor, 2))
                g.DrawRectangle(p, mSwitchRect);

            // Draw the portgroups
            int currX = mPortGroupRect.Left;
            // Same top-down walk as LayoutButtons, starting at the port group rectangle.
            int currY = mPortGroupRect.Top;
            // Despite the names, these are the y values of the two ends of the vertical wire; -1
            // stays if no port group sets them through the ref arguments.
            int nVNWireLeft = -1;
            int nVNWireRight = -1;
            foreach (PortGroupControl p in mPortGroups)
            {
                // GetSize runs before Paint, and its result is read again afterwards to step
                // currY.
                p.GetSize();
                p.Paint(currX, currY, g, ref nVNWireLeft, ref nVNWireRight);
                // Each group is drawn directly below the previous one.
                currY += p.GetSize().Height;
            }

            // Box adapters
            mAdapters.Paint(g);

            // Draw wire connecting port groups to network adapter box
            g.DrawLine(new Pen(SwitchColors.PortGroupWireColor, 2), 
                            (mSwitchCenter.X - (float) 1.0), nVNWireLeft,
                            (mSwitchCenter.X - (float) 1.0), nVNWireRight );

        }
        //---------------------------------------------------------- OnPaint

		protected override void OnResize(System.EventArgs e)
		{
            // Layout runs on every resize, and each run replaces the adapter info buttons in
            // Controls with a fresh set.
            LayoutDiagram();
			// Layout runs before the base handler, so the new size is applied before other
			// handlers run.
			base.OnResize(e);
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VSwitchControl));
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "VSwitchControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }
        #endregion

        /// <summary>
        /// Relayout comes first so that SizeChanged subscribers read the updated MinSize.
        /// </summary>
        private void PortGroupControl_SizeChanged(PortGroupControl owner)
        {
            LayoutDiagram();

            // Subscribers receive this control, not the port group that resized.
            if (ch != null)
                ch(this);
        }
	}//end class

    /// <summary>
    /// Tag for info buttons that records whether the button belongs to a port group or a physical
    /// NIC.
    /// </summary>
    public class InfoButtonTag
    {
        protected object mPortGroup;
        protected object mPNic;

        public Vmomi.Host.PortGroup PortGroup
        {
            get { return (Vmomi.Host.PortGroup)mPortGroup; }
        }

        public Vmomi.Host.PhysicalNic PNic
        {
            get { return (Vmomi.Host.PhysicalNic)mPNic; }
        }

        /// <summary>
        /// Keeps the object in the field that matches its type; any other type leaves both null, so
        /// PNic is null and LayoutDiagram does not dispose that button.
        /// </summary>
        public InfoButtonTag(object portGroup)
        {
            if (portGroup is Vmomi.Host.PortGroup)
            {
                mPortGroup = portGroup;
            }
            if (portGroup is Vmomi.Host.PhysicalNic)
            {
                mPNic = portGroup;
            }
        }
    }
}   //end namespace VpxClient.HostConfig.EthernetVSwitches
