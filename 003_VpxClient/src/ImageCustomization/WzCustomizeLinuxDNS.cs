/*
 * A wizard page that edits the DNS server addresses and the DNS suffix list held in a
 * customization spec's global IP settings. OnActivate loads the spec's settings into three address
 * boxes and a list. ValidateData checks those controls and writes fresh arrays back into the same
 * spec object. AddSummaryItems reports the current control values rather than the spec. Button and
 * key handlers edit the list in place, and the current selection decides which of Remove, Up and
 * Down are enabled. The wizard given to the constructor must be a WzCustomize, because OnActivate
 * and ValidateData both cast to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using VpxClient.Common.Util;
using VMControls = EvteTo.CustomControls;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
public class WzCustomizeLinuxDNS : TocWzPage
{
    private EvteTo.CustomControls.ListViewEx mList;
    private EvteTo.CustomControls.ColumnHeaderEx mColumnDomain;
    private System.Windows.Forms.GroupBox groupBox1;
    private EvteTo.CustomControls.IPAddressEdit mTxtDNS1;
    private System.Windows.Forms.Label label1;
    private EvteTo.CustomControls.IPAddressEdit mTxtDNS2;
    private System.Windows.Forms.Label label2;
    private EvteTo.CustomControls.IPAddressEdit mTxtDNS3;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button mButtonAdd;
    private System.Windows.Forms.Button mButtonRemove;
    private System.Windows.Forms.Button mButtonUp;
    private System.Windows.Forms.Button mButtonDown;
    private System.Windows.Forms.TextBox mTxtAdd;
    /// <summary>
    /// Settings supplied from outside. When not null, they replace the spec's settings on every
    /// activation.
    /// </summary>
    private Vmomi.Vm.Customization.GlobalIPSettings mGlobalIPSettings;

    /**
     * Required designer variable.
     */
    private System.ComponentModel.Container components = null;

    public WzCustomizeLinuxDNS(TocWizard wizard)
            : base(wizard)
    {
        // Required for Win Form Designer support
        InitializeComponent();

        // Sorting is switched off after InitializeComponent turned it on, so the displayed order
        // stays the order that ValidateData writes. The buttons start disabled because the list is
        // empty and no item is selected.
        mColumnDomain.CanSort = false;
        mButtonAdd.Enabled = false;
        mButtonRemove.Enabled = false;
        mButtonUp.Enabled = false;
        mButtonDown.Enabled = false;

        mTitle    = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Title");
        mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.SubTitle");
        mTocEntry = mTitle;

        mPageContextID = 1182;
    }

    /// <summary>
    /// Write-only. The value takes effect only at the next OnActivate.
    /// </summary>
    public Vmomi.Vm.Customization.GlobalIPSettings GlobalIPSettings
    {
        set
        {
            mGlobalIPSettings = value;
        }
    }

    override public void OnActivate()
    {
        mTxtDNS1.Focus();
        WzCustomize wzNew = (WzCustomize) mWizard;
        if (!ReferenceEquals(mGlobalIPSettings, null))
        {
            // After this assignment the spec and the field refer to the same object, so
            // ValidateData's writes land in it too.
            wzNew.SpecData.GlobalIPSettings = mGlobalIPSettings;
        }
        Vmomi.Vm.Customization.GlobalIPSettings settings = wzNew.SpecData.GlobalIPSettings;

        try
        {
            mTxtDNS1.AddressString = "";
            mTxtDNS2.AddressString = "";
            mTxtDNS3.AddressString = "";

            if (settings.DnsServerList.Count >= 1)
            {
                mTxtDNS1.AddressString = settings.DnsServerList[0];
            }
            if (settings.DnsServerList.Count >= 2)
            {
                mTxtDNS2.AddressString = settings.DnsServerList[1];
            }
            if (settings.DnsServerList.Count >= 3)
            {
                mTxtDNS3.AddressString = settings.DnsServerList[2];
            }

            // Refilling from the spec on each activation drops any list edits that ValidateData
            // never saved.
            mList.Items.Clear();
            foreach (string dns in settings.DnsSuffixList)
            {
                mList.Items.Add(dns);
            }
        }
        catch (Exception ex)
        {
            // A failure, such as a null list in the spec, is swallowed and shown as an error.
            // Controls filled before the failure keep their values.
            Helper.ConsumeException(ex);
            Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
        }
    }

    private bool ValidateIPAddress(VMControls.IPAddressEdit ipaddress)
    {
        // An empty box counts as valid. Only non-empty text is checked, and the first bad box
        // receives focus.
        if (ipaddress.AddressString != "" && !VMControls.IPAddressEdit.CheckIp(ipaddress.AddressString))
        {
            Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("DnsIpError"), VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Title"));
            ipaddress.Focus();
            return false;
        }
        return true;
    }

    override public PageValidationResult ValidateData()
    {
        // Short-circuiting stops at the first invalid box, so only one error dialog appears.
        if (!ValidateIPAddress(mTxtDNS1)
            || !ValidateIPAddress(mTxtDNS2)
            || !ValidateIPAddress(mTxtDNS3))
        {
            return PageValidationResult.INVALID;
        }

        // At least one suffix is required, while all three servers may be left empty.
        if (mList.Items.Count == 0)
        {
            Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.NoDomainError"), mTitle);
            return PageValidationResult.INVALID;
        }

        WzCustomize wzNew = (WzCustomize) mWizard;
        Vmomi.Vm.Customization.GlobalIPSettings settings = wzNew.SpecData.GlobalIPSettings;
        settings.DnsServerList = new VirtualInfrastructure.StringArray();
        settings.DnsServerList.Append(mTxtDNS1.AddressString);
        settings.DnsServerList.Append(mTxtDNS2.AddressString);
        settings.DnsServerList.Append(mTxtDNS3.AddressString);
        settings.DnsSuffixList = new VirtualInfrastructure.StringArray();
        for (int i = 0; i < mList.Items.Count; i++)
        {
            settings.DnsSuffixList.Append(mList.Items[i].Text);
        }

        return PageValidationResult.VALID;
    }

    override public void AddSummaryItems(ListView list)
    {
        ListViewItem i;
        // The three server rows are always added, including blank ones.
        i = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Summary1"));
        i.SubItems.Add(mTxtDNS1.AddressString);
        list.Items.Add(i);
        i = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Summary2"));
        i.SubItems.Add(mTxtDNS2.AddressString);
        list.Items.Add(i);
        i = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Summary3"));
        i.SubItems.Add(mTxtDNS3.AddressString);
        list.Items.Add(i);

        // The suffix row appears only when the list has items, joined with "; ". For example,
        // a.com and b.org become "a.com; b.org".
        if (mList.Items.Count > 0)
        {
            string domains = "";
            for (int j = 0; j < mList.Items.Count; j++)
            {
                if (j > 0)
                    domains += "; ";
                domains += mList.Items[j].Text;
            }
            i = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeLinuxDns.Summary4"));
            i.SubItems.Add(domains);
            list.Items.Add(i);
        }
    }

    /**
     * Clean up any resources being used.
     */
    override protected void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzCustomizeLinuxDNS));
        this.mList = new EvteTo.CustomControls.ListViewEx();
        this.mColumnDomain = new EvteTo.CustomControls.ColumnHeaderEx();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.mButtonDown = new System.Windows.Forms.Button();
        this.mButtonUp = new System.Windows.Forms.Button();
        this.mButtonRemove = new System.Windows.Forms.Button();
        this.mButtonAdd = new System.Windows.Forms.Button();
        this.mTxtAdd = new System.Windows.Forms.TextBox();
        this.mTxtDNS1 = new EvteTo.CustomControls.IPAddressEdit();
        this.label1 = new System.Windows.Forms.Label();
        this.mTxtDNS2 = new EvteTo.CustomControls.IPAddressEdit();
        this.label2 = new System.Windows.Forms.Label();
        this.mTxtDNS3 = new EvteTo.CustomControls.IPAddressEdit();
        this.label3 = new System.Windows.Forms.Label();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        //
        // mList
        //
        this.mList.AccessibleDescription = resources.GetString("mList.AccessibleDescription");
        this.mList.AccessibleName = resources.GetString("mList.AccessibleName");
        this.mList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mList.Alignment")));
        this.mList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mList.Anchor")));
        this.mList.AntiAliasedText = false;
        this.mList.AutoResizeVertical = false;
        this.mList.AutoSize = false;
        this.mList.BackColor = System.Drawing.Color.White;
        this.mList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mList.BackgroundImage")));
        this.mList.CacheFilteredItems = false;
        this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.mList.CenterDraw = true;
        this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                this.mColumnDomain});
        this.mList.ColumnsEx.Add(this.mColumnDomain);
        this.mList.DefaultFilterColumns = null;
        this.mList.DefaultShowFiltering = false;
        this.mList.DesignProp = true;
        this.mList.DisplayMessage = "";
        this.mList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mList.Dock")));
        this.mList.DoubleBuffer = true;
        this.mList.DrawGrid = false;
        this.mList.EnableContextMenu = true;
        this.mList.Enabled = ((bool)(resources.GetObject("mList.Enabled")));
        this.mList.EnableDelete = false;
        this.mList.EnableDrag = true;
        this.mList.EnableRename = true;
        this.mList.EnableSetRedraw = true;
        this.mList.EnableSubitemSelection = false;
        this.mList.EndDrag = false;
        this.mList.EndTrack = false;
        this.mList.EscapeEdit = false;
        this.mList.Font = ((System.Drawing.Font)(resources.GetObject("mList.Font")));
        this.mList.FullRowSelect = true;
        this.mList.HeaderColumnsWidthProp = "";
        this.mList.HeaderControlHeight = 17;
        this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.GradientAll;
        this.mList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mList.ImeMode")));
        this.mList.InsertItems = false;
        this.mList.IntegralHeight = false;
        this.mList.ItemHeight = 17;
        this.mList.LabelWrap = ((bool)(resources.GetObject("mList.LabelWrap")));
        this.mList.Loading = false;
        this.mList.Location = ((System.Drawing.Point)(resources.GetObject("mList.Location")));
        this.mList.MaxLengthInlineEditing = 80;
        this.mList.Name = "mList";
        this.mList.OwnerDraw = false;
        this.mList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mList.RightToLeft")));
        this.mList.SavePropWhenDestroyed = false;
        this.mList.SavePropWhenModified = true;
        this.mList.Size = ((System.Drawing.Size)(resources.GetObject("mList.Size")));
        this.mList.SortedColumnProp = "";
        this.mList.SubitemSelectionIndex = -1;
        this.mList.TabIndex = ((int)(resources.GetObject("mList.TabIndex")));
        this.mList.Text = resources.GetString("mList.Text");
        this.mList.UseHeaderFont = true;
        this.mList.View = System.Windows.Forms.View.Details;
        this.mList.Visible = ((bool)(resources.GetObject("mList.Visible")));
        this.mList.SelectedIndexChanged += new System.EventHandler(this.mList_SelectedIndexChanged);
        //
        // mColumnDomain
        //
        this.mColumnDomain.AllowDuplicateText = true;
        this.mColumnDomain.AntiAliasedText = false;
        this.mColumnDomain.CanDrag = true;
        this.mColumnDomain.CanEdit = false;
        this.mColumnDomain.CanResize = true;
        this.mColumnDomain.CanSort = true;
        this.mColumnDomain.ColumnImage = null;
        this.mColumnDomain.ColumnImageCount = 1;
        this.mColumnDomain.ColumnImageCountEx = 1;
        this.mColumnDomain.ColumnImageEx = null;
        this.mColumnDomain.ColumnStyle = EvteTo.CustomControls.ColumnStyle.String;
        this.mColumnDomain.Custom = false;
        this.mColumnDomain.Disabled = false;
        this.mColumnDomain.HeaderImage = null;
        this.mColumnDomain.Hidden = false;
        this.mColumnDomain.ImageOffset = 4;
        this.mColumnDomain.IntegralHeight = false;
        this.mColumnDomain.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
        this.mColumnDomain.LinkColor = System.Drawing.Color.Blue;
        this.mColumnDomain.LinkLabel = false;
        this.mColumnDomain.SortOrder = System.Windows.Forms.SortOrder.None;
        this.mColumnDomain.Tag = null;
        this.mColumnDomain.Text = resources.GetString("mColumnDomain.Text");
        this.mColumnDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnDomain.TextAlign")));
        this.mColumnDomain.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
        this.mColumnDomain.TransparentColor = System.Drawing.Color.Empty;
        this.mColumnDomain.ValidateValue = false;
        this.mColumnDomain.Width = ((int)(resources.GetObject("mColumnDomain.Width")));
        this.mColumnDomain.WidthEx = 260;
        //
        // groupBox1
        //
        this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
        this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
        this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
        this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
        this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.mButtonDown,
                                                                                this.mButtonUp,
                                                                                this.mButtonRemove,
                                                                                this.mButtonAdd,
                                                                                this.mTxtAdd,
                                                                                this.mList});
        this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
        this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
        this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
        this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
        this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
        this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
        this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = resources.GetString("groupBox1.Text");
        this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
        //
        // mButtonDown
        //
        this.mButtonDown.AccessibleDescription = resources.GetString("mButtonDown.AccessibleDescription");
        this.mButtonDown.AccessibleName = resources.GetString("mButtonDown.AccessibleName");
        this.mButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonDown.Anchor")));
        this.mButtonDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonDown.BackgroundImage")));
        this.mButtonDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonDown.Dock")));
        this.mButtonDown.Enabled = ((bool)(resources.GetObject("mButtonDown.Enabled")));
        this.mButtonDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonDown.FlatStyle")));
        this.mButtonDown.Font = ((System.Drawing.Font)(resources.GetObject("mButtonDown.Font")));
        this.mButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("mButtonDown.Image")));
        this.mButtonDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonDown.ImageAlign")));
        this.mButtonDown.ImageIndex = ((int)(resources.GetObject("mButtonDown.ImageIndex")));
        this.mButtonDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonDown.ImeMode")));
        this.mButtonDown.Location = ((System.Drawing.Point)(resources.GetObject("mButtonDown.Location")));
        this.mButtonDown.Name = "mButtonDown";
        this.mButtonDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonDown.RightToLeft")));
        this.mButtonDown.Size = ((System.Drawing.Size)(resources.GetObject("mButtonDown.Size")));
        this.mButtonDown.TabIndex = ((int)(resources.GetObject("mButtonDown.TabIndex")));
        this.mButtonDown.Text = resources.GetString("mButtonDown.Text");
        this.mButtonDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonDown.TextAlign")));
        this.mButtonDown.Visible = ((bool)(resources.GetObject("mButtonDown.Visible")));
        this.mButtonDown.Click += new System.EventHandler(this.mButtonDown_Click);
        //
        // mButtonUp
        //
        this.mButtonUp.AccessibleDescription = resources.GetString("mButtonUp.AccessibleDescription");
        this.mButtonUp.AccessibleName = resources.GetString("mButtonUp.AccessibleName");
        this.mButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonUp.Anchor")));
        this.mButtonUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonUp.BackgroundImage")));
        this.mButtonUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonUp.Dock")));
        this.mButtonUp.Enabled = ((bool)(resources.GetObject("mButtonUp.Enabled")));
        this.mButtonUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonUp.FlatStyle")));
        this.mButtonUp.Font = ((System.Drawing.Font)(resources.GetObject("mButtonUp.Font")));
        this.mButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("mButtonUp.Image")));
        this.mButtonUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonUp.ImageAlign")));
        this.mButtonUp.ImageIndex = ((int)(resources.GetObject("mButtonUp.ImageIndex")));
        this.mButtonUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonUp.ImeMode")));
        this.mButtonUp.Location = ((System.Drawing.Point)(resources.GetObject("mButtonUp.Location")));
        this.mButtonUp.Name = "mButtonUp";
        this.mButtonUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonUp.RightToLeft")));
        this.mButtonUp.Size = ((System.Drawing.Size)(resources.GetObject("mButtonUp.Size")));
        this.mButtonUp.TabIndex = ((int)(resources.GetObject("mButtonUp.TabIndex")));
        this.mButtonUp.Text = resources.GetString("mButtonUp.Text");
        this.mButtonUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonUp.TextAlign")));
        this.mButtonUp.Visible = ((bool)(resources.GetObject("mButtonUp.Visible")));
        this.mButtonUp.Click += new System.EventHandler(this.mButtonUp_Click);
        //
        // mButtonRemove
        //
        this.mButtonRemove.AccessibleDescription = resources.GetString("mButtonRemove.AccessibleDescription");
        this.mButtonRemove.AccessibleName = resources.GetString("mButtonRemove.AccessibleName");
        this.mButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonRemove.Anchor")));
        this.mButtonRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonRemove.BackgroundImage")));
        this.mButtonRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonRemove.Dock")));
        this.mButtonRemove.Enabled = ((bool)(resources.GetObject("mButtonRemove.Enabled")));
        this.mButtonRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonRemove.FlatStyle")));
        this.mButtonRemove.Font = ((System.Drawing.Font)(resources.GetObject("mButtonRemove.Font")));
        this.mButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("mButtonRemove.Image")));
        this.mButtonRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonRemove.ImageAlign")));
        this.mButtonRemove.ImageIndex = ((int)(resources.GetObject("mButtonRemove.ImageIndex")));
        this.mButtonRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonRemove.ImeMode")));
        this.mButtonRemove.Location = ((System.Drawing.Point)(resources.GetObject("mButtonRemove.Location")));
        this.mButtonRemove.Name = "mButtonRemove";
        this.mButtonRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonRemove.RightToLeft")));
        this.mButtonRemove.Size = ((System.Drawing.Size)(resources.GetObject("mButtonRemove.Size")));
        this.mButtonRemove.TabIndex = ((int)(resources.GetObject("mButtonRemove.TabIndex")));
        this.mButtonRemove.Text = resources.GetString("mButtonRemove.Text");
        this.mButtonRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonRemove.TextAlign")));
        this.mButtonRemove.Visible = ((bool)(resources.GetObject("mButtonRemove.Visible")));
        this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click);
        //
        // mButtonAdd
        //
        this.mButtonAdd.AccessibleDescription = resources.GetString("mButtonAdd.AccessibleDescription");
        this.mButtonAdd.AccessibleName = resources.GetString("mButtonAdd.AccessibleName");
        this.mButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonAdd.Anchor")));
        this.mButtonAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonAdd.BackgroundImage")));
        this.mButtonAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonAdd.Dock")));
        this.mButtonAdd.Enabled = ((bool)(resources.GetObject("mButtonAdd.Enabled")));
        this.mButtonAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonAdd.FlatStyle")));
        this.mButtonAdd.Font = ((System.Drawing.Font)(resources.GetObject("mButtonAdd.Font")));
        this.mButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("mButtonAdd.Image")));
        this.mButtonAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonAdd.ImageAlign")));
        this.mButtonAdd.ImageIndex = ((int)(resources.GetObject("mButtonAdd.ImageIndex")));
        this.mButtonAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonAdd.ImeMode")));
        this.mButtonAdd.Location = ((System.Drawing.Point)(resources.GetObject("mButtonAdd.Location")));
        this.mButtonAdd.Name = "mButtonAdd";
        this.mButtonAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonAdd.RightToLeft")));
        this.mButtonAdd.Size = ((System.Drawing.Size)(resources.GetObject("mButtonAdd.Size")));
        this.mButtonAdd.TabIndex = ((int)(resources.GetObject("mButtonAdd.TabIndex")));
        this.mButtonAdd.Text = resources.GetString("mButtonAdd.Text");
        this.mButtonAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonAdd.TextAlign")));
        this.mButtonAdd.Visible = ((bool)(resources.GetObject("mButtonAdd.Visible")));
        this.mButtonAdd.Click += new System.EventHandler(this.mButtonAdd_Click);
        //
        // mTxtAdd
        //
        this.mTxtAdd.AccessibleDescription = resources.GetString("mTxtAdd.AccessibleDescription");
        this.mTxtAdd.AccessibleName = resources.GetString("mTxtAdd.AccessibleName");
        this.mTxtAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtAdd.Anchor")));
        this.mTxtAdd.AutoSize = ((bool)(resources.GetObject("mTxtAdd.AutoSize")));
        this.mTxtAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtAdd.BackgroundImage")));
        this.mTxtAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtAdd.Dock")));
        this.mTxtAdd.Enabled = ((bool)(resources.GetObject("mTxtAdd.Enabled")));
        this.mTxtAdd.Font = ((System.Drawing.Font)(resources.GetObject("mTxtAdd.Font")));
        this.mTxtAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtAdd.ImeMode")));
        this.mTxtAdd.Location = ((System.Drawing.Point)(resources.GetObject("mTxtAdd.Location")));
        this.mTxtAdd.MaxLength = ((int)(resources.GetObject("mTxtAdd.MaxLength")));
        this.mTxtAdd.Multiline = ((bool)(resources.GetObject("mTxtAdd.Multiline")));
        this.mTxtAdd.Name = "mTxtAdd";
        this.mTxtAdd.PasswordChar = ((char)(resources.GetObject("mTxtAdd.PasswordChar")));
        this.mTxtAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtAdd.RightToLeft")));
        this.mTxtAdd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtAdd.ScrollBars")));
        this.mTxtAdd.Size = ((System.Drawing.Size)(resources.GetObject("mTxtAdd.Size")));
        this.mTxtAdd.TabIndex = ((int)(resources.GetObject("mTxtAdd.TabIndex")));
        this.mTxtAdd.Text = resources.GetString("mTxtAdd.Text");
        this.mTxtAdd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtAdd.TextAlign")));
        this.mTxtAdd.Visible = ((bool)(resources.GetObject("mTxtAdd.Visible")));
        this.mTxtAdd.WordWrap = ((bool)(resources.GetObject("mTxtAdd.WordWrap")));
        this.mTxtAdd.TextChanged += new System.EventHandler(this.mTxtAdd_TextChanged);
        //
        // mTxtDNS1
        //
        this.mTxtDNS1.AccessibleDescription = resources.GetString("mTxtDNS1.AccessibleDescription");
        this.mTxtDNS1.AccessibleName = resources.GetString("mTxtDNS1.AccessibleName");
        this.mTxtDNS1.Address = ((uint)(0u));
        this.mTxtDNS1.AddressString = "";
        this.mTxtDNS1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtDNS1.Anchor")));
        this.mTxtDNS1.AutoScroll = ((bool)(resources.GetObject("mTxtDNS1.AutoScroll")));
        this.mTxtDNS1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mTxtDNS1.AutoScrollMargin")));
        this.mTxtDNS1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mTxtDNS1.AutoScrollMinSize")));
        this.mTxtDNS1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtDNS1.BackgroundImage")));
        this.mTxtDNS1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtDNS1.Dock")));
        this.mTxtDNS1.Enabled = ((bool)(resources.GetObject("mTxtDNS1.Enabled")));
        this.mTxtDNS1.Font = ((System.Drawing.Font)(resources.GetObject("mTxtDNS1.Font")));
        this.mTxtDNS1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtDNS1.ImeMode")));
        this.mTxtDNS1.Location = ((System.Drawing.Point)(resources.GetObject("mTxtDNS1.Location")));
        this.mTxtDNS1.Name = "mTxtDNS1";
        this.mTxtDNS1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtDNS1.RightToLeft")));
        this.mTxtDNS1.Size = ((System.Drawing.Size)(resources.GetObject("mTxtDNS1.Size")));
        this.mTxtDNS1.TabIndex = ((int)(resources.GetObject("mTxtDNS1.TabIndex")));
        this.mTxtDNS1.Visible = ((bool)(resources.GetObject("mTxtDNS1.Visible")));
        //
        // label1
        //
        this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
        this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
        this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
        this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
        this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
        this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
        this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
        this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
        this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
        this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
        this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
        this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
        this.label1.Name = "label1";
        this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
        this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
        this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
        this.label1.Text = resources.GetString("label1.Text");
        this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
        this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
        //
        // mTxtDNS2
        //
        this.mTxtDNS2.AccessibleDescription = resources.GetString("mTxtDNS2.AccessibleDescription");
        this.mTxtDNS2.AccessibleName = resources.GetString("mTxtDNS2.AccessibleName");
        this.mTxtDNS2.Address = ((uint)(0u));
        this.mTxtDNS2.AddressString = "";
        this.mTxtDNS2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtDNS2.Anchor")));
        this.mTxtDNS2.AutoScroll = ((bool)(resources.GetObject("mTxtDNS2.AutoScroll")));
        this.mTxtDNS2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mTxtDNS2.AutoScrollMargin")));
        this.mTxtDNS2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mTxtDNS2.AutoScrollMinSize")));
        this.mTxtDNS2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtDNS2.BackgroundImage")));
        this.mTxtDNS2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtDNS2.Dock")));
        this.mTxtDNS2.Enabled = ((bool)(resources.GetObject("mTxtDNS2.Enabled")));
        this.mTxtDNS2.Font = ((System.Drawing.Font)(resources.GetObject("mTxtDNS2.Font")));
        this.mTxtDNS2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtDNS2.ImeMode")));
        this.mTxtDNS2.Location = ((System.Drawing.Point)(resources.GetObject("mTxtDNS2.Location")));
        this.mTxtDNS2.Name = "mTxtDNS2";
        this.mTxtDNS2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtDNS2.RightToLeft")));
        this.mTxtDNS2.Size = ((System.Drawing.Size)(resources.GetObject("mTxtDNS2.Size")));
        this.mTxtDNS2.TabIndex = ((int)(resources.GetObject("mTxtDNS2.TabIndex")));
        this.mTxtDNS2.Visible = ((bool)(resources.GetObject("mTxtDNS2.Visible")));
        //
        // label2
        //
        this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
        this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
        this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
        this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
        this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
        this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
        this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
        this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
        this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
        this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
        this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
        this.label2.Name = "label2";
        this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
        this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
        this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
        this.label2.Text = resources.GetString("label2.Text");
        this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
        this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
        //
        // mTxtDNS3
        //
        this.mTxtDNS3.AccessibleDescription = resources.GetString("mTxtDNS3.AccessibleDescription");
        this.mTxtDNS3.AccessibleName = resources.GetString("mTxtDNS3.AccessibleName");
        this.mTxtDNS3.Address = ((uint)(0u));
        this.mTxtDNS3.AddressString = "";
        this.mTxtDNS3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtDNS3.Anchor")));
        this.mTxtDNS3.AutoScroll = ((bool)(resources.GetObject("mTxtDNS3.AutoScroll")));
        this.mTxtDNS3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mTxtDNS3.AutoScrollMargin")));
        this.mTxtDNS3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mTxtDNS3.AutoScrollMinSize")));
        this.mTxtDNS3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtDNS3.BackgroundImage")));
        this.mTxtDNS3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtDNS3.Dock")));
        this.mTxtDNS3.Enabled = ((bool)(resources.GetObject("mTxtDNS3.Enabled")));
        this.mTxtDNS3.Font = ((System.Drawing.Font)(resources.GetObject("mTxtDNS3.Font")));
        this.mTxtDNS3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtDNS3.ImeMode")));
        this.mTxtDNS3.Location = ((System.Drawing.Point)(resources.GetObject("mTxtDNS3.Location")));
        this.mTxtDNS3.Name = "mTxtDNS3";
        this.mTxtDNS3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtDNS3.RightToLeft")));
        this.mTxtDNS3.Size = ((System.Drawing.Size)(resources.GetObject("mTxtDNS3.Size")));
        this.mTxtDNS3.TabIndex = ((int)(resources.GetObject("mTxtDNS3.TabIndex")));
        this.mTxtDNS3.Visible = ((bool)(resources.GetObject("mTxtDNS3.Visible")));
        //
        // label3
        //
        this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
        this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
        this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
        this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
        this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
        this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
        this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
        this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
        this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
        this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
        this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
        this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
        this.label3.Name = "label3";
        this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
        this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
        this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
        this.label3.Text = resources.GetString("label3.Text");
        this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
        this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
        //
        // WzCustomizeLinuxDNS
        //
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.Controls.Add(this.mTxtDNS3);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.mTxtDNS2);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.mTxtDNS1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.groupBox1);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "WzCustomizeLinuxDNS";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        this.groupBox1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private void mTxtAdd_TextChanged(object sender, System.EventArgs e)
    {
        // Add is enabled only when the text contains something other than whitespace.
        mButtonAdd.Enabled = (mTxtAdd.Text.Trim().Length > 0);
    }

    private void mButtonAdd_Click(object sender, System.EventArgs e)
    {
        // No duplicate check is made, so the same text can be added more than once.
        mTxtAdd.Text = Helper.TrimSpaces(mTxtAdd.Text);
        mList.Items.Add(mTxtAdd.Text);
        mTxtAdd.Text = "";
    }

    private void mList_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Remove needs exactly one selected item. Up is blocked at the top and Down at the bottom.
        // The click handlers rely on this, because they read SelectedItems[0].
        mButtonRemove.Enabled = (mList.SelectedItems.Count == 1);
        mButtonUp.Enabled = (mList.SelectedItems.Count == 1) && (mList.SelectedItems[0].Index != 0);
        mButtonDown.Enabled = (mList.SelectedItems.Count == 1) && !(mList.SelectedItems[0].Index == (mList.Items.Count - 1));
    }

    private void mButtonRemove_Click(object sender, System.EventArgs e)
    {
        mList.Items.Remove(mList.SelectedItems[0]);
    }

    private void mButtonUp_Click(object sender, System.EventArgs e)
    {
        ListViewItem i1 = mList.SelectedItems[0];
        // Moves the item by copying its text one slot higher and then removing the original. For
        // example, with a, b, c and b selected, inserting b at 0 gives b, a, b, c, and removing
        // the original gives b, a, c.
        ListViewItem i2 = mList.Items.Insert(i1.Index - 1, i1.Text);
        mList.RemoveItem(i1, false);
        i2.Selected = true;
    }

    private void mButtonDown_Click(object sender, System.EventArgs e)
    {
        ListViewItem i1 = mList.SelectedItems[0];
        ListViewItem i2;
        if (i1.Index != mList.Items.Count - 1)
        {
            // Index + 2 places the copy after the next item while the original still holds its
            // slot. For example, with a, b, c and a selected, inserting at 2 gives a, b, a, c, and
            // removing the original gives b, a, c. For the last item, Index + 2 would exceed
            // Count, so Add is used instead.
            i2 = mList.Items.Insert(i1.Index + 2, i1.Text);
        }
        else
        {
            i2 = mList.Items.Add(i1.Text);
        }
        mList.RemoveItem(i1, false);
        i2.Selected = true;
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
        // Enter with non-empty text adds that text as typed, without the Add button's trimming,
        // and consumes the key. Any other key goes to the base handling.
        if ((keyData == Keys.Return) && (mTxtAdd.Text != ""))
        {
            mList.Items.Add(mTxtAdd.Text);
            mTxtAdd.Text = "";
            return true;
        }
        else
        {
            return base.ProcessDialogKey (keyData);
        }
    }
}

}
