/*
 * Draws the parts of a virtual switch diagram onto a VSwitchControl owner. A PortGroupControl
 * keeps a list of text rows (the port group name, a summary row, then one row per VM or host) and
 * paints them as a bordered box on the left with wires to the switch. AdapterBox does the same for
 * network adapter rows on the right. Init must run before Update, SetConnectionState, Description
 * or Paint, because those index Items[0] and Items[1] directly. GetSize measures text so the owner
 * can lay boxes out before painting, info buttons open popups under themselves in the nearest
 * HostConfig ancestor, and SwitchLayout and SwitchColors hold the pixel sizes and colors shared by
 * all of these.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VpxClientCommon;
using Vim = Vmomi;
using VpxClient.Common;

using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
    /// <summary>
    /// Not a control itself: it keeps rows and draws them onto the owner's surface when the owner
    /// calls Paint, and adds its buttons as children of that owner.
    /// </summary>
    public class PortGroupControl
    {
        #region Delegates

        /// <summary>
        /// Raised only from the Expanded setter, so the owner can lay the boxes out again when this
        /// one grows or shrinks.
        /// </summary>
        public event PortGroupSizeChanged SizeChanged;

        #endregion

        #region Fields

        /// <summary>
        /// When false, Init creates no info button and AddVM creates no collapse button.
        /// </summary>
        private bool mbHasButtons = false;

        /// <summary>
        /// Read by the Expanded getter; writing it directly skips the SizeChanged event and the
        /// owner repaint that the Expanded setter performs.
        /// </summary>
        public bool mExpanded = true;
        /// <summary>
        /// Summary row text as built by Init or set through Description; Update rewrites the row
        /// itself but leaves this field as it was.
        /// </summary>
        private string mDescription;
        /// <summary>
        /// Empty until Init, which swaps the empty value for a localized label and then overwrites
        /// it with the port group's name whenever a port group is present.
        /// </summary>
        private string mName = "";

        /// <summary>
        /// Row list: index 0 is the name row, index 1 the summary row, and every later index is a
        /// VM or host row, which is why Update counts VMs as Count - 2.
        /// </summary>
        private System.Collections.ArrayList mItems = new System.Collections.ArrayList();

        /// <summary>
        /// Paint indexes this by the integer value of mType to pick the caption on the box's top
        /// border, so the entries line up with the enum's values in order.
        /// </summary>
        private string[] mPortGroupLabels = {
            Resource.GetString("EthernetVSwitches.VSwitchControl.VMPortGroup"),
            Resource.GetString("EthernetVSwitches.VSwitchControl.VMotionIP"),
            Resource.GetString("EthernetVSwitches.VSwitchControl.ServiceConsolePort"),
            "" };
        private Util.PortGroupType mType;

        /// <summary>
        /// The control this group paints on; also the parent of its info button and collapse
        /// button.
        /// </summary>
        public VSwitchControl mOwner;
        /// <summary>
        /// Created by Init only when buttons are wanted, disabled while a popup is open and enabled
        /// again in Popup_Closed.
        /// </summary>
        public InfoButton mInfoButton;
        /// <summary>
        /// At most one port group popup is kept; opening another detaches this one first and reuses
        /// its parent.
        /// </summary>
        protected PortGroupPopup mPortGroupPopup = null;
        protected DhcpNatPopup mDhcpNatPopup = null;
        public CollapseButton mCollapseButton;
        /// <summary>
        /// Maps each network to its name and VMs; Init finds this group's VMs by matching the
        /// pair's Name to mName.
        /// </summary>
        private Dictionary<Vmomi.Network, NameVMsPair> mNetworks;
        private Vmomi.Host.VirtualSwitch mVSwitch;
        /// <summary>
        /// Set through the DhcpService property; it only gets an info button if set before Init and
        /// no port group is given.
        /// </summary>
        private Vmomi.Host.DhcpService mDhcpService = null;
        /// <summary>
        /// Either a Host.PortGroup, a bare PortGroup.Specification, or null; Init reads the name
        /// and VLAN id from whichever it is.
        /// </summary>
        private object mPortGroup;
        /// <summary>
        /// Either a Host.VirtualNic, a VirtualNic.Config, or null; Init reads the device name and
        /// IP settings from it.
        /// </summary>
        private object mVnic;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores its arguments; no rows exist until Init runs.
        /// </summary>
        public PortGroupControl(VSwitchControl owner, object portGroup, Util.PortGroupType type, Object vnic, bool bHasButtons, Dictionary<Vmomi.Network, NameVMsPair> networks, Vmomi.Host.VirtualSwitch vSwitch)
        {
            mOwner = owner;
            mType = type;
            mNetworks = networks;
            mVSwitch = vSwitch;
            mPortGroup = portGroup;
            mVnic = vnic;
            mbHasButtons = bHasButtons;

            // Lets any popup still open be disposed together with the owner.
            mOwner.Disposed += new EventHandler(Owner_Disposed);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds the name row and a type-specific summary row, adds one row per VM for VM port
        /// groups, and creates the info button. Each call appends rows, so it is meant to run once.
        /// </summary>
        public void Init()
        {
            String strVlanID = "";
            if (mName == "")
            {
                mName = Resource.GetString("VSwitchControl.NoPortgroups");
            }
            // A full PortGroup carries its settings in Spec; any other non-null object is cast as
            // a bare Specification.
            if (mPortGroup is Vim.Host.PortGroup)
            {
                Int32 vlanId = ((Vim.Host.PortGroup)mPortGroup).Spec.VlanId;
                strVlanID = vlanId.ToString();

                mName = ((Vim.Host.PortGroup)mPortGroup).Spec.Name;
            }
            else if (mPortGroup != null)
            {
                Int32 vlanId = ((Vim.Host.PortGroup.Specification)mPortGroup).VlanId;
                strVlanID = vlanId.ToString();

                mName = ((Vim.Host.PortGroup.Specification)mPortGroup).Name;
            }
            // Replaces the special VLAN numbers with their display words, so the VM branch below
            // can compare against Util.VLAN_NONE. For example, a VlanId equal to
            // Util.VLAN_NUM_NONE becomes Util.VLAN_NONE, and no VLAN text is added to the summary.
            if (strVlanID == Util.VLAN_NUM_NONE.ToString())
                strVlanID = Util.VLAN_NONE;
            else if (strVlanID == Util.VLAN_NUM_ALL.ToString())
                strVlanID = Util.VLAN_ALL;

            String strDevice = "";
            Vim.Host.VirtualNic.Specification nicSpec = null;
            // A VirtualNic and a VirtualNic.Config are read the same way, through their Device and
            // Spec members.
            if (null != this.mVnic)
            {
                if (mVnic is Vim.Host.VirtualNic)
                {
                    strDevice = ((Vim.Host.VirtualNic)(mVnic)).Device;
                    nicSpec = ((Vim.Host.VirtualNic)(mVnic)).Spec;
                }
                else
                {
                    strDevice = ((Vim.Host.VirtualNic.Config)(mVnic)).Device;
                    nicSpec = ((Vim.Host.VirtualNic.Config)(mVnic)).Spec;
                }
            }

            // Row 0 is always the name row and starts as connected, so Paint draws a wire from it
            // to the switch.
            AddItem(mName, VSwitchControl.ImageIndex.Net, VSwitchControl.ConnectionState.Connected);
            switch (mType)
            {
                // The service console and vMotion branches read nicSpec, which is set only when a
                // vnic was passed in.
                case Util.PortGroupType.ServiceConsole:
                    mDescription = strDevice + " : " + nicSpec.Ip.IpAddress;
                    AddItem(mDescription, VSwitchControl.ImageIndex.None, VSwitchControl.ConnectionState.Disconnected);
                    break;
                case Util.PortGroupType.vMotion:
                    mDescription = nicSpec.Ip.IpAddress;
                    AddItem(mDescription, VSwitchControl.ImageIndex.None, VSwitchControl.ConnectionState.Disconnected);
                    break;
                case Util.PortGroupType.VirtualMachine:
                    // Traced with ShowVMs on and VLAN 5: strVMs becomes "0 VMs | " and strVlan
                    // "VLAN 5", giving "0 VMs |  VLAN 5". With ShowVMs off it is " VLAN 5", and
                    // with no VLAN it is just "0 VMs " or a single space. Update reparses this
                    // text and replaces the count as VMs are added.
                    String strVMs = "";
                    String strVlan = "";
                    if (mOwner.ShowVMs)
                    {
                        strVMs = "0 VMs";
                    }
                    if (strVlanID != Util.VLAN_NONE)
                    {
                        if (strVMs != "")
                            strVMs += " | ";

                        strVlan = "VLAN " + strVlanID;
                    }
                    mDescription = strVMs + " " + strVlan;
                    AddItem(mDescription, VSwitchControl.ImageIndex.None, VSwitchControl.ConnectionState.Disconnected);

                    try
                    {
                        // Networks are matched by name and the first match wins; when no network
                        // has this name, no VM rows are added. An exception here is shown in a
                        // dialog, and the rows added before it are kept.
                        if (mNetworks != null && mNetworks.Keys.Count > 0)
                        {
                            Vim.VirtualMachineArray vms = null;
                            foreach (Vim.Network network in mNetworks.Keys)
                            {
                                if (mName == mNetworks[network].Name)
                                {
                                    vms = mNetworks[network].VMs;
                                    break;
                                }
                            }
                            if (vms != null)
                            {
                                // Each AddVM call appends a row and runs Update again, so the
                                // summary count grows one VM at a time.
                                foreach (Vim.VirtualMachine vm in (VirtualInfrastructure.ArrayObject)vms)
                                {
                                    AddVM(vm);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        VpxClientCommon.Util.Dialogs.ShowException(ex, Resource.GetString("Common.Util.Exception"));

                    }
                    break;
                default:
                    // Other types still get an empty summary row, so Items[1] exists for the next
                    // line and for Update.
                    AddItem("", VSwitchControl.ImageIndex.None, VSwitchControl.ConnectionState.Disconnected);
                    break;
            }
            ((PortGroupControl.PortGroupItem)Items[1]).Color = SwitchColors.PortGroupSummaryTextColor;
            // The port group button is tagged with an InfoButtonTag, while the DHCP button is
            // tagged with the service object itself; InfoButton_Click decides which popup to open
            // from the tag's type.
            if (null != mPortGroup && mbHasButtons)
            {
                mInfoButton = new InfoButton();
                mInfoButton.Click += new System.EventHandler(InfoButton_Click);
                mInfoButton.Tag = new InfoButtonTag(mPortGroup);
                mInfoButton.Parent = mOwner;
            }
            else if (null == mPortGroup && (null != mDhcpService) && mbHasButtons)
            {
                mInfoButton = new InfoButton();
                mInfoButton.Tag = mDhcpService;
                mInfoButton.Click += new System.EventHandler(InfoButton_Click);
                mInfoButton.Parent = mOwner;
            }
        }

        /// <summary>
        /// Changes only the name row; Paint draws a wire for Connected and Broken, and none for
        /// Disconnected.
        /// </summary>
        public void SetConnectionState(VSwitchControl.ConnectionState state)
        {
            VpxDebug.Assert(Items.Count > 0);
            ((PortGroupControl.PortGroupItem)Items[0]).State = state;
        }

        /// <summary>
        /// Update() populates all the information for each VM in the
        /// passed in group.  The intent is that Update() is called
        /// iteratively as each VM is hydrated with more information, so
        /// hopefully we should show a nice progressive update when we
        /// open the Network panel.  Note that this method shouldn't be
        /// called until the layout has already been done by
        /// HostConfig.EthernetVSwitches.VSwitchControl.Init() (and a
        /// subsequent ForceLayout()) or the indexing won't work
        /// correctly.
        /// 
        /// NOTE: The 'Description' variable holds the 0 VMs | VLAN x
        /// string.  On different pages different changes hould occur.
        /// On the HostConfig.chardModel.NetworkView the display should
        /// say 'X VMs.' On the HostConfig.VSwitchDlg the display should say
        /// 'X VMs | VLAN x'.  This approach forces the properties pages
        /// to know how much information to display to the user, but we
        /// may be able to work around it by storing both #VMs and VLAN
        /// separately and have the Description change dynamically based
        /// on what properties page we're on.
        /// </summary>
        public void Update()
        {
            // Everything after the name and summary rows counts, host rows included. For example,
            // 5 rows give 5 - 2 = 3.
            int numVMs = this.Items.Count - 2;

            // Without VLAN support only the VM count format is used and no VLAN text is parsed; a
            // null Capabilities counts as supporting VLANs.
            if ((null != mOwner.Capabilities) &&
                !mOwner.Capabilities.SupportsVlan)
            {
                ((PortGroupItem)this.Items[1]).Name = String.Format(VpxClient.Common.Localization.Resource.GetString("vpxClient.VSwitchControl.VM"),numVMs);
                return;
            }

            // Shown when the summary row has no "VLAN" text, for example after Init for a group
            // with no VLAN.
            String vlanId = "*";
            
            if (((PortGroupItem)this.Items[1]).Name.Contains("VLAN"))
            {
                // If parsing throws, the exception is ignored and the row is still rewritten below
                // with whatever id was found.
                try
                {
                    String text = ((PortGroupItem)this.Items[1]).Name;

                    // When there is a VM count before the bar, the part after it is kept and
                    // trimmed. The id is then read as the last space-separated word.
                    if (text.Contains("|"))
                    {
                        text = text.Split(new char[] { '|' })[1];
                        text = text.Trim();
                    }
                    // "VLAN 5" and " VLAN 5" from Init, and "VLAN ID 5" from an earlier Update,
                    // all give "5".
                    string[] words = text.Split(new char[] { ' ' });
                    vlanId = words[words.Length - 1];

                    // A parsed id of "0" is shown as "None".
                    if (vlanId == "0")
                    {
                        vlanId = "None";
                    }
                }
                catch
                {
                }
            }
            ((PortGroupItem)this.Items[1]).Name = String.Format(VpxClient.Common.Localization.Resource.GetString("vpxClient.VSwitchControl.VMVLANID"),numVMs,vlanId);
        }
        #endregion

        #region Properpties

        /// <summary>
        /// Must be set before Init to give a group with no port group its DHCP info button.
        /// </summary>
        public Vim.Host.DhcpService DhcpService
        {
            get
            {
                return mDhcpService;
            }
            set
            {
                mDhcpService = value;
            }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// The setter writes straight into the summary row, so it needs Init to have run first.
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set 
            { 
                mDescription = value;
                ((PortGroupItem)Items[1]).Name = mDescription;
            }
        }

        public Util.PortGroupType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        public string[] PortGroupLabels
        {
            get { return mPortGroupLabels; }
            set { mPortGroupLabels = value; }
        }

        public bool HasButtons
        {
            get { return mbHasButtons; }
            set { mbHasButtons = value; }
        }
        /// <summary>
        /// The setter raises SizeChanged and invalidates the owner on every assignment, even when
        /// the value does not change.
        /// </summary>
        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                mExpanded = value;
                if (SizeChanged != null)
                    SizeChanged(this);
                mOwner.Invalidate();
            }
        }
        /// <summary>
        /// Returns the live list, so a caller's changes show up in Paint, GetSize and Update's VM
        /// count.
        /// </summary>
        public ArrayList Items
        {
            get { return mItems; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Looks the VM up in the global inventory. When no node is found, no row is added and
        /// Update is skipped. A power state other than the three handled adds no row, but Update
        /// still runs.
        /// </summary>
        public void AddVM(Vim.VirtualMachine vm)
        {
            VmomiSupport.VirtualMachineNode vmNode = 
                (VmomiSupport.VirtualMachineNode)(VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(vm));
            if (vmNode != null)
            {
                string vmName = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(vm);
                switch (vmNode.PowerState)
                {
                    case Vmomi.VirtualMachine.PowerState.poweredOn:
                        AddItem(vmName, VSwitchControl.ImageIndex.VirtualMachineOn, VSwitchControl.ConnectionState.Connected);
                        break;
                    case Vmomi.VirtualMachine.PowerState.poweredOff:
                        AddItem(vmName, VSwitchControl.ImageIndex.VirtualMachineOff, VSwitchControl.ConnectionState.Disconnected);
                        break;
                    case Vmomi.VirtualMachine.PowerState.suspended:
                        AddItem(vmName, VSwitchControl.ImageIndex.VirtualMachineOff, VSwitchControl.ConnectionState.Disconnected);
                        break;
                }
                Update();
            }
            // The collapse button is created once, on the first AddVM with buttons enabled, even
            // when that VM added no row.
            if (mbHasButtons && mCollapseButton == null)
            {
                mCollapseButton = new CollapseButton(this);
                mOwner.Controls.Add(mCollapseButton);
            }
        }
        /// <summary>
        /// Adds a connected host row without calling Update, so the summary count changes only at
        /// the next Update.
        /// </summary>
        public void AddHost(VmomiSupport.HostSystemNode hNode)
        {
            AddItem(hNode.Name, VSwitchControl.ImageIndex.HostSystem, VSwitchControl.ConnectionState.Connected);
        }

        // Add in a new name label to be displayed under the port group label
        private void AddItem(string name, VSwitchControl.ImageIndex img, VSwitchControl.ConnectionState state)
        {
            // Row texts longer than 30 characters are cut. For example, a 35-character name
            // becomes its first 30 characters plus "...", 33 in all, while a name of exactly 30 or
            // a null name is kept as is.
            PortGroupControl.PortGroupItem it = new PortGroupControl.PortGroupItem();

            // Truncate the name if needed
            if ( name != null && name.Length > 30 )
            {
                // Copy the first 30 characters to a new string, and terminate it with an ellipses.
                string trunc = name.Substring(0, 30);
                trunc += "...";
                it.Name = trunc;
            }
            else
            {
                it.Name = name;
            }

            // The image is looked up through the owner, so rows share the owner's image set.
            it.Image = mOwner.GetImage(img);
            it.State = state;
            Items.Add(it);

        }

        /// <summary>
        /// Width is the widest row text, but at least 150 pixels, plus the right gutter. Height
        /// counts every row when expanded and only two rows when collapsed. For example, with a
        /// 13-pixel font each row is 13 + 2*2 = 17, so four expanded rows give 68 + 5 + 10 = 83,
        /// and collapsed gives 34 + 15 = 49.
        /// </summary>
        public System.Drawing.Size GetSize()
        {
            Graphics g = mOwner.CreateGraphics();
            int width = 150;
            foreach (PortGroupControl.PortGroupItem it in Items)
            {
                width = Math.Max(width, Convert.ToInt32(g.MeasureString(it.Name, mOwner.Font).Width));
            }
            g.Dispose();
            width += SwitchLayout.PortGroupRightGutter;
            int height;
            if (Expanded)
            {
                height = (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) * Items.Count;
            }
            else
            {
                height = (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) * 2;
            }
            height += 5;
            height += SwitchLayout.BorderSize;
            return new Size(width, height);
        }

        /// <summary>
        /// Draws the box and its rows at the given point, and reports wire positions back through
        /// the ref arguments so the owner can draw the line that joins them.
        /// </summary>
        public void Paint(int paintX, int paintY, Graphics g, ref int wireStartY, ref int wireEndY)
        {
            Size s = GetSize();
            // The box ends 4 pixels left of the switch, and its height leaves out BorderSize, so
            // stacked boxes laid out with GetSize have a gap between them.
            Rectangle r = new Rectangle(paintX, paintY, mOwner.SwitchRect.Left - paintX - 4, s.Height - SwitchLayout.BorderSize);
            using (Pen p = new Pen(SwitchColors.PortGroupLineColor, 1))
            {
                g.DrawRectangle(p, r);
                using (Font f = new Font(mOwner.Font.FontFamily, 7, mOwner.Font.Style))
                {
                    Brush b = new SolidBrush(Color.White);
                    // The caption sits centered on the top border, and the white fill under it
                    // hides the border line behind the text.
                    SizeF fontSize = g.MeasureString(mPortGroupLabels[(int)mType], f);
                    Rectangle rc = new Rectangle(r.Left + 4, r.Top - (int)fontSize.Height / 2, (int)fontSize.Width + 1, (int)fontSize.Height + 1);
                    g.FillRectangle(b, rc);
                    g.DrawString(mPortGroupLabels[(int)mType], f, new SolidBrush(Color.FromArgb(102, 102, 102)), rc);
                    b.Dispose();
                }
            }
            int x = r.Left + SwitchLayout.PortGroupCellPadding;
            int y = r.Top + SwitchLayout.PortGroupCellPadding + 4;
            int i = 0;
            foreach (PortGroupControl.PortGroupItem it in Items)
            {
                // A collapsed box stops after the name and summary rows, leaving wireStartY and
                // wireEndY as those rows set them.
                if (i >= 2 && !Expanded)
                {
                    return;
                }
                g.DrawString(it.Name, mOwner.Font, new SolidBrush(it.Color), x, y);
                g.DrawImage(it.Image, r.Right - (SwitchLayout.PortGroupCellPadding + 16), y);
                // A dotted line is drawn above the third row, separating the name and summary from
                // the VM and host rows.
                switch (i)
                {
                    case 2:
                        Pen pen = new Pen(SwitchColors.PortGroupLineColor);
                        float[] array = new float[2];
                        array[0] = 1;
                        array[1] = 4;
                        pen.DashPattern = array;
                        g.DrawLine(pen, x, y - SwitchLayout.PortGroupCellPadding / 2 - 1, x + r.Width - SwitchLayout.PortGroupCellPadding, y - SwitchLayout.PortGroupCellPadding / 2 - 1);
                        break;
                }
                i++;

                // The row's vertical center, where its wire is drawn.
                int itemOffset = y + mOwner.Font.Height / 2 + 2;
                // A value of -1 means unset, so only the first row painted while it is -1 fixes
                // where the wire starts.
                if (wireStartY == -1)
                {
                    wireStartY = itemOffset;
                }
                // Disconnected rows get no wire and do not move wireEndY.
                if (it.State == VSwitchControl.ConnectionState.Connected || it.State == VSwitchControl.ConnectionState.Broken)
                {
                    wireEndY = itemOffset;

                    Image img;
                    int startX;

                    // Draw the Wire Connection ( O-------| )
                    if (it.State == VSwitchControl.ConnectionState.Connected)
                    {
                        img = mOwner.GetImage(VSwitchControl.ImageIndex.WireConnection);
                        // A connected wire runs from the box's right edge to the switch center,
                        // while a broken one starts at the switch's left edge, leaving the gap
                        // between box and switch empty.
                        startX = (r.Right - SwitchLayout.PortGroupCellPadding);
                    }
                    // Draw the Wire Break    ( O--|   O-----| )
                    else
                    {
                        img = mOwner.GetImage(VSwitchControl.ImageIndex.WireBreak);

                        Rectangle swRect = mOwner.SwitchRect;

                        startX = swRect.Left;

                    }
                    g.DrawLine(new Pen(SwitchColors.PortGroupWireColor, 2), startX, itemOffset, mOwner.SwitchCenter.X, itemOffset);
                    g.DrawImage(img, mOwner.SwitchRect.Left - 8, itemOffset - 7);
                }
                y += mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2;
                // After the name row, y is pulled up 4 pixels, so the summary sits closer under
                // the name.
                if (i == 1)
                {
                    y = y - 4;
                }
            }
        }

        /// <summary>
        /// Opens the popup chosen by the button's tag and disables the button until Popup_Closed
        /// enables mInfoButton again.
        /// </summary>
        private void InfoButton_Click(object sender, EventArgs e)
        {
            try
            {
                InfoButton owner = (InfoButton)sender;
                owner.Enabled = false;
                if (owner.Tag is InfoButtonTag)
                {
                    InfoButtonTag tag = (InfoButtonTag)owner.Tag;

                    Control parent = null;
                    // Walks up to the nearest HostConfig so the popup can extend beyond the switch
                    // control; without one it falls back to the owner's parent.
                    if (mPortGroupPopup == null)
                    {
                        parent = mOwner.Parent;
                        while (!(parent is HostConfig))
                        {
                            if (parent.Parent == null)
                                break;
                            parent = parent.Parent;
                        }
                        if (!(parent is HostConfig))
                        {
                            parent = mOwner.Parent;
                        }

                    }
                    else
                    {
                        // When a popup is already open, the new one reuses its parent and the old
                        // one is detached from it.
                        parent = mPortGroupPopup.Parent;
                        mPortGroupPopup.Parent = null;
                        mPortGroupPopup = null;
                    }


                    mPortGroupPopup = new PortGroupPopup();
                    mPortGroupPopup.Init(tag.PortGroup, mVSwitch);
                    mPortGroupPopup.Parent = parent;
                    mPortGroupPopup.Closed += new EventHandler(Popup_Closed);
                    mPortGroupPopup.Leave += new EventHandler(mPortGroupPopup_Leave);

                    // The point just below the button is converted from the button's parent
                    // coordinates to the screen and then to the popup parent's coordinates.
                    Point p = new Point(owner.Location.X, owner.Location.Y + owner.Height);
                    p = owner.Parent.PointToScreen(p);

                    mPortGroupPopup.Location = parent.PointToClient(p);
                    mPortGroupPopup.BringToFront();
                    mPortGroupPopup.Focus();

                    mPortGroupPopup.Show();

                    // If the parent scrolls, it is scrolled so the whole popup is visible.
                    ScrollableControl parentScrollableControl = parent as ScrollableControl;
                    if (parentScrollableControl != null)
                    {
                        parentScrollableControl.ScrollControlIntoView(mPortGroupPopup);
                    }
                }
                else if (owner.Tag is Vim.Host.DhcpService || owner.Tag is Vim.Host.NatService)
                {
                    // The DHCP or NAT branch follows the same parent search, replacement and
                    // placement steps as the port group branch.
                    Control parent = null;
                    if (mDhcpNatPopup == null)
                    {
                        parent = mOwner.Parent;
                        while (!(parent is HostConfig))
                        {
                            if (parent.Parent == null)
                                break;
                            parent = parent.Parent;
                        }
                        if (!(parent is HostConfig))
                        {
                            parent = mOwner.Parent;
                        }
                    }
                    else
                    {
                        parent = mDhcpNatPopup.Parent;
                        mDhcpNatPopup.Parent = null;
                        mDhcpNatPopup = null;
                    }


                    mDhcpNatPopup = new DhcpNatPopup();
                    mDhcpNatPopup.InitDhcp(owner.Tag);
                    mDhcpNatPopup.Parent = parent;
                    mDhcpNatPopup.Closed += new EventHandler(Popup_Closed);
                    mDhcpNatPopup.Leave += new EventHandler(mDhcpNatPopup_Leave);
                    owner.Enabled = false;

                    Point p = new Point(owner.Location.X, owner.Location.Y + owner.Height);
                    p = owner.Parent.PointToScreen(p);

                    mDhcpNatPopup.Location = parent.PointToClient(p);
                    mDhcpNatPopup.BringToFront();
                    mDhcpNatPopup.Focus();

                    mDhcpNatPopup.Show();

                    ScrollableControl parentScrollableControl = parent as ScrollableControl;
                    if (parentScrollableControl != null)
                    {
                        parentScrollableControl.ScrollControlIntoView(mDhcpNatPopup);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Trace(ex);
            } 
        }

        /// <summary>
        /// Losing focus closes the popup.
        /// </summary>
        private void mDhcpNatPopup_Leave(object sender, EventArgs e)
        {
            DhcpNatPopup popup = (DhcpNatPopup)sender;
            popup.Close();
        }

        /// <summary>
        /// Losing focus closes the popup.
        /// </summary>
        private void mPortGroupPopup_Leave(object sender, EventArgs e)
        {
            PortGroupPopup popup = (PortGroupPopup)sender;
            popup.Close();
        }

        /// <summary>
        /// Resets the parent's scroll position after a popup closes and enables the info button
        /// again. Any failure, such as a parent that is not a ScrollableControl, is ignored.
        /// </summary>
        private void Popup_Closed(object sender, EventArgs e)
        {
            try
            {
                Control ctrl = (sender as Control);
                if (ctrl.Parent != null)
                {
                    ScrollableControl parent = (ScrollableControl)ctrl.Parent;
                    // reset Scroll pos
                    Point scrollPosition = parent.AutoScrollPosition;
                    if (parent.AutoScroll)
                    {
                        // AutoScrollPosition reads back negative offsets but is set with positive
                        // ones. For example, a read of (0, -120) is written back as (0, 120),
                        // which restores the same position the parent had when the popup closed.
                        parent.AutoScrollPosition = new Point(-scrollPosition.X, -scrollPosition.Y);
                    }
                }

                mInfoButton.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes any open popups, since they live under a parent other than the owner and would
        /// otherwise outlive it.
        /// </summary>
        void Owner_Disposed(object sender, EventArgs e)
        {
            if (mPortGroupPopup != null)
            {
                mPortGroupPopup.Dispose();
                mPortGroupPopup = null;
            }
            if (mDhcpNatPopup != null)
            {
                mDhcpNatPopup.Dispose();
                mDhcpNatPopup = null;
            }
        }

        #endregion

        #region Port Group Item Responsible for Interior Port Group text

        /// <summary>
        /// A helper class to contain the Gui representation of each Port
        /// Group on a Switch.  This includes its Name (Port Group name,
        /// #VMs etc.), its connection state (whether there's a green
        /// wire coming out of it, and the Image to go along with the
        /// Port Group. 
        /// </summary>
        /// 
        public class PortGroupItem
        {
            /// <summary>
            /// Row text, already shortened to 30 characters plus "..." by AddItem.
            /// </summary>
            public string Name;
            public VSwitchControl.ConnectionState State;
            public System.Drawing.Image Image;
            /// <summary>
            /// Black unless changed; Init makes the summary row grey.
            /// </summary>
            public System.Drawing.Color Color = Color.Black;
        } // PortGroupItem

        #endregion
    } // PortGroupControl


    #region Adapter Box for the Right Half of the VSwitch picture

    /// <summary>
    /// Helper class to describe a whole AdapterBox (the right half of
    /// the switch picture).
    /// </summary>
    /// 
    public class AdapterBox
    {
        #region Public data

        /// <summary>
        /// The control this box paints on; its font drives all measuring, and GetSize may grow its
        /// Height.
        /// </summary>
        public VSwitchControl mOwner;

        #endregion


        #region Private data

        private System.Collections.ArrayList mItems = new System.Collections.ArrayList();

        /// <summary>
        /// Column widths for name, bandwidth and usage. They only grow as adapters are added, and
        /// RemoveAdapter does not shrink them.
        /// </summary>
        private int mAdapterNameWidth;
        private int mAdapterBandwidthWidth;
        private int mAdapterUsageWidth;

        /// <summary>
        /// Applies to every row when painting; the latest five-argument AddAdapter call decides its
        /// value.
        /// </summary>
        private bool mIsNat = false;

        #endregion

        #region Constructor

        public AdapterBox(VSwitchControl owner)
        {
            mOwner = owner;
        }

        #endregion

        #region Properties

        public System.Collections.ArrayList Items
        {
            get { return mItems; }
        }

        #endregion

        #region Public methods

        public void AddAdapter(string name, string bandwidth, string usage,
             VSwitchControl.ConnectionState state, bool isNat)
        {
            mIsNat = isNat;
            AddAdapter(name, bandwidth, usage,
            state);
        }

        /// <summary>
        /// Adds a row and widens each column to fit the new text, measured with the owner's font.
        /// </summary>
        public void AddAdapter(string name, string bandwidth, string usage,
             VSwitchControl.ConnectionState state)
        {
            AdapterBox.AdapterItem it = new AdapterBox.AdapterItem();

            it.Name = name;
            it.Bandwidth = bandwidth;
            it.Usage = usage;
            it.State = state;
            Items.Add(it);

            Graphics g = mOwner.CreateGraphics();
            mAdapterNameWidth = Math.Max(mAdapterNameWidth, Convert.ToInt32(g.MeasureString(it.Name, mOwner.Font).Width));
            mAdapterBandwidthWidth = Math.Max(mAdapterBandwidthWidth, Convert.ToInt32(g.MeasureString(it.Bandwidth, mOwner.Font).Width));
            mAdapterUsageWidth = Math.Max(mAdapterUsageWidth, Convert.ToInt32(g.MeasureString(it.Usage, mOwner.Font).Width));
            g.Dispose();
        }

        /// <summary>
        /// Removes only the first row whose name matches; the break is needed because the list
        /// cannot be changed while the foreach continues over it.
        /// </summary>
        public void RemoveAdapter(string name)
        {
            foreach (AdapterBox.AdapterItem it in mItems)
            {
                if (it.Name.Equals(name))
                {
                    mItems.Remove(it);
                    break;
                }
            }
        }

        /// <summary>
        /// Sizes the box from the column widths. The padding times 10 covers the five gaps of two
        /// paddings each that Paint adds between columns.
        /// </summary>
        public System.Drawing.Size GetSize()
        {
            int width = 0;
            int height = 0;
            if (Items.Count > 0)
            {
                width = SwitchLayout.AdapterRightGutter +
                    SwitchLayout.AdapterImageWidth + mAdapterNameWidth +
                    mAdapterBandwidthWidth + mAdapterUsageWidth +
                    SwitchLayout.PortGroupCellPadding * 10;
                height = (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) * Items.Count;
            }
            else
            {
                width = 150;
                // With no adapters, the box is sized for one row holding the "no adapters" text.
                height = mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2;
            }
            height += 5;

            // Side effect: grows the owner so the box plus one more row fits, and never shrinks
            // it. For example, a 13-pixel font and 3 adapters give a height of 51 + 5 = 56. An
            // owner 60 tall fails 56 <= 60 - 17, so it becomes 56 + 17 = 73.
            if (height > mOwner.Height - (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2))
            {
                mOwner.Height = height + (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2);
            }

            return new Size(width, height);
        }

        /// <summary>
        /// Draws the adapter box to the right of the switch, its rows and their wires, then the
        /// line that joins the rows to the switch.
        /// </summary>
        public void Paint(System.Drawing.Graphics g)
        {
            Rectangle sw = mOwner.SwitchRect;
            Rectangle r = new Rectangle(new Point(sw.Right + SwitchLayout.SwitchPadding, mOwner.SwitchRect.Top), GetSize());
            using (Pen p = new Pen(SwitchColors.PortGroupLineColor, 1))
            {
                g.DrawRectangle(p, r);
                using (Font f = new Font(mOwner.Font.FontFamily, 7, mOwner.Font.Style))
                {
                    string networkAdaptersLabel = Resource.GetString("EthernetVSwitches.VSwitchControl.NetWorkAdapters");
                    Brush b = new SolidBrush(Color.White);
                    SizeF fontSize = g.MeasureString(networkAdaptersLabel, f);
                    Rectangle rc = new Rectangle(r.Left + 4, r.Top - (int)fontSize.Height / 2, (int)fontSize.Width + 1, (int)fontSize.Height + 1);
                    g.FillRectangle(b, rc);
                    g.DrawString(networkAdaptersLabel, f, new SolidBrush(Color.FromArgb(102, 102, 102)), rc);
                    b.Dispose();
                }
            }
            int x = r.Left + SwitchLayout.PortGroupCellPadding;
            int y = r.Top + SwitchLayout.PortGroupCellPadding + 4;
            int topMostY = -1;
            int bottomMostY = -1;
            bool foundConnectedAdapter = false;

            // With no adapters, the text is drawn where the name column would start, and both wire
            // ends sit on that single row.
            if (Items.Count == 0)
            {
                x += SwitchLayout.AdapterImageWidth + SwitchLayout.PortGroupCellPadding * 2;
                g.DrawString(Resource.GetString("EthernetVSwitches.VSwitchControl.Noadapters"), mOwner.Font, Brushes.Black, x, y);
                topMostY = y + (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) / 2;
                bottomMostY = y + (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) / 2;
            }
            else
            {
                foreach (AdapterBox.AdapterItem it in Items)
                {
                    // The row's vertical center; the first one sets topMostY, and the last one
                    // ends up in bottomMostY.
                    int centerY = y + (mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2) / 2;
                    topMostY = (topMostY == -1) ? centerY : topMostY;
                    bottomMostY = centerY;

                    // Connected and Broken rows get a wire stub toward the joining line;
                    // Disconnected rows get none.
                    if (it.State != VSwitchControl.ConnectionState.Disconnected)
                    {
                        foundConnectedAdapter = true;
                        g.DrawLine(new Pen(SwitchColors.PortGroupWireColor, 2),
                            x + SwitchLayout.PortGroupCellPadding,
                            centerY, x + SwitchLayout.AdapterRightGutter, centerY);
                        Image img;
                        // ( O-------| )
                        if (it.State == VSwitchControl.ConnectionState.Connected)
                        {
                            img = mOwner.GetImage(VSwitchControl.ImageIndex.WireConnection);
                            g.DrawImage(img, x + SwitchLayout.AdapterRightGutter - 9, centerY - 7);
                        }
                        // ( O--|   O-----| )
                        else if (it.State == VSwitchControl.ConnectionState.Broken)
                        {
                            img = mOwner.GetImage(VSwitchControl.ImageIndex.WireBreak);
                            g.DrawImage(img, x + SwitchLayout.AdapterRightGutter - 9, centerY - 7);
                        }
                    }
                    x += SwitchLayout.AdapterRightGutter + SwitchLayout.PortGroupCellPadding * 2;
                    // NAT boxes show the network icon on every row, and a row named "Autobridge"
                    // shows no icon otherwise.
                    if (mIsNat)
                    {
                        g.DrawImage(mOwner.GetImage(VSwitchControl.ImageIndex.Net), x, y);
                    }
                    else if (it.Name != "Autobridge")
                    {
                        g.DrawImage(mOwner.GetImage(VSwitchControl.ImageIndex.Adapter), x, y);
                    }
                    x += SwitchLayout.AdapterImageWidth + SwitchLayout.PortGroupCellPadding * 2;
                    g.DrawString(it.Name, mOwner.Font, Brushes.Black, x, y);
                    x += mAdapterNameWidth + SwitchLayout.PortGroupCellPadding * 2;
                    g.DrawString(it.Bandwidth, mOwner.Font, Brushes.Black, x, y);
                    x += mAdapterBandwidthWidth + SwitchLayout.PortGroupCellPadding * 2;
                    g.DrawString(it.Usage, mOwner.Font, Brushes.Black, x, y);
                    x += mAdapterUsageWidth + SwitchLayout.PortGroupCellPadding * 2;
                    // x goes back to the left edge for the next row.
                    x = r.Left + SwitchLayout.PortGroupCellPadding;
                    y += mOwner.Font.Height + SwitchLayout.PortGroupCellPadding * 2;
                }
            }

            // Draw Black vertical line to connect the Compute Port and all
            // the Compute Adapters (if there are any).
            x = r.Left + SwitchLayout.PortGroupCellPadding + 3;
            // The y value set here is not read by the drawing below, which uses topMostY and
            // bottomMostY.
            y = r.Top + SwitchLayout.PortGroupCellPadding;

            // The line must at least connect the top most and bottom most
            // Network Adapter items.
            if (foundConnectedAdapter)
            {
                g.DrawLine(new Pen(SwitchColors.PortGroupWireColor, 2), x, topMostY, x, bottomMostY);
            }
            
            // Always draw a line from the switch to the topmost port
            // (Adapter or not(NONE)).
            g.DrawLine(new Pen(SwitchColors.PortGroupWireColor, 2), x, topMostY, mOwner.SwitchCenter.X, topMostY);
            // The connection icon sits at a fixed offset inside the switch, at the height of the
            // top row.
            g.DrawImage(mOwner.GetImage(VSwitchControl.ImageIndex.WireConnection), mOwner.SwitchRect.Left + 10, topMostY - 7);
        }

        #endregion

        #region Interior AdapterItem to describe all interior Adapters

        /// <summary>
        /// A helper class to describe each interior Adapter item.
        /// </summary>
        /// 
        public class AdapterItem
        {
            public string Name;
            public string Bandwidth;
            public string Usage;
            public VSwitchControl.ConnectionState State;
        } // AdapterItem

        #endregion
    }

    #endregion



    #region HostConfig Helper classes

    /// <summary>
    /// Toggles a PortGroupControl's Expanded state; it is added to the owner switch control by
    /// AddVM.
    /// </summary>
    public class CollapseButton : EvteTo.CustomControls.ButtonEx
    {
        private PortGroupControl mOwner;

        public CollapseButton(PortGroupControl group)
        {
            mOwner = group;
            base.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.None;
            // The background image holds two frames, for the normal and pressed states.
            base.ImageCount = 2;
            base.BackgroundImageEx = new Bitmap(Resource.GetImage("hostConfig/vSwitch/buttonexPortGroupExpand"));
            base.Style = EvteTo.CustomControls.ButtonStyle.LinkStyle;
            // Pressed means expanded, matching the group's state when the button is created.
            base.State = mOwner.Expanded ? EvteTo.CustomControls.ButtonState.Pressed : EvteTo.CustomControls.ButtonState.Normal;
        }

        /// <summary>
        /// Setting Expanded raises SizeChanged and repaints the owner; the button state then
        /// follows the new value.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            mOwner.Expanded = !mOwner.Expanded;
            base.State = mOwner.Expanded ? EvteTo.CustomControls.ButtonState.Pressed : EvteTo.CustomControls.ButtonState.Normal;
        }
    }

    /// <summary>
    /// Pixel sizes shared by every port group and adapter box; the fields are static and writable,
    /// so a change affects every instance.
    /// </summary>
    public class SwitchLayout
    {
        public static int SwitchWidth = 18;
        public static int SwitchPadding = 6;
        public static int BorderSize = 10;
        public static int PortGroupRightGutter = 20;
        public static int PortGroupCellPadding = 2;
        public static int AdapterRightGutter = 16;
        public static int AdapterImageWidth = 16;
    }

    /// <summary>
    /// Colors shared by every port group and adapter box; like SwitchLayout, the fields are static
    /// and writable.
    /// </summary>
    public class SwitchColors
    {
        public static Color SwitchBackgroundColor = Color.FromArgb(204, 204, 204);
        public static Color SwitchBorderColor = Color.FromArgb(102, 102, 102);
        public static Color PortGroupLineColor = Color.FromArgb(204, 204, 204);
        public static Color PortGroupSummaryTextColor = Color.FromArgb(102, 102, 102);
        public static Color PortGroupWireColor = Color.FromArgb(154, 154, 154);
    }

    #endregion
}
