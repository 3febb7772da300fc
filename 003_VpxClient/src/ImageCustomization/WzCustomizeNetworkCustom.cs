/*
 * Builds the wizard page that lists each network adapter of a guest customization spec and lets
 * the user edit, add or delete adapter IP settings. The page keeps a fixed array of per-adapter
 * data objects in step with the rows of a list view, and each row's Tag wraps the same data object
 * that the array slot holds. OnActivate loads the spec's adapter map into that array and the rows,
 * the edit dialog changes the objects in place, and ValidateData writes a new adapter map back
 * into the spec. NicSettings, when set, must be assigned before the page activates, because
 * OnActivate copies it into the spec before counting adapters.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.ImageCustomization;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using Vmomi.Option;
using Vmomi.Vm;
using Vmomi.Vm.Customization;
using CustomizationGlobalIPSettings = Vmomi.Vm.Customization.GlobalIPSettings;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
   /// <summary>
   /// A wizard page whose per-adapter state lives in mAdapterData, indexed in the same order as the
   /// rows of mList.
   /// </summary>
   public class WzCustomizeNetworkCustom : TocWzPage
   {
      /// <summary>
      /// Number of adapters in use. It bounds every loop over mAdapterData and must match
      /// mList.Items.Count, because mButtonNew_Click uses the row count as the next free slot.
      /// </summary>
      int      mNumNICs;
      /// <summary>
      /// Fixed capacity of 16 slots; its length is the limit EnableDisableNewButton enforces. Slots
      /// at or past mNumNICs may hold leftover objects and are not read.
      /// </summary>
      WzCustomizeAdapterData[] mAdapterData;
      AdapterMappingArray mNicSettings;
      OptionManager mOptionManager;
      #region Controls and components
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button mButtonCustomize;
      private ListViewEx mList;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button mButtonNew;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx1;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx2;
      private System.Windows.Forms.Button mDeleteBtn;
      #endregion

      public WzCustomizeNetworkCustom(TocWizard wizard) : base(wizard)
      {
         mGroupDepth = 1;
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         mList.DoubleClick += new EventHandler(this.mList_DoubleClick);
         mList.SelectedIndexChanged += new EventHandler(this.mList_SelectedIndexChanged);

         mAdapterData = new WzCustomizeAdapterData[16];

         mTitle = Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.Title");
         mSubtitle = Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.SubTitle");
         mTocEntry = Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.Toc");
         mPageContextID = 1118;
      }

      public OptionManager OptionManager
      {
         set
         {
            mOptionManager = value;
         }
      }

      public AdapterMappingArray NicSettings
      {
         set
         {
            mNicSettings = value;
         }
      }

      public override void OnActivate()
      {
         WzCustomize wizard = (WzCustomize)mWizard;
         if (mNicSettings != null)
            wizard.SpecData.NicSettingMap = mNicSettings;

         // The setter clears the list and puts a fresh DHCP default in each slot, so the loop
         // below starts from empty data for every adapter.
         NumNICs = wizard.SpecData.NicSettingMap.Count;

         // Hide and disable add and delete buttons for linux customization.
         if (!wizard.CanAddDeleteNIC)
         {
            mButtonNew.Hide();
            mDeleteBtn.Hide();
         }

         // is there any room to add a new NIC
         EnableDisableNewButton();

         // If reading the spec throws, slots filled before the failure keep their values, the rest
         // keep the DHCP defaults, and the read error is shown.
         try
         {
            AdapterMappingArray _arr = wizard.SpecData.NicSettingMap;
            for (int i=0; i<_arr.Count; i++)
            {
               AdapterMapping _nic = _arr[i];
               if (mAdapterData[i] == null)
                  mAdapterData[i] = new WzCustomizeAdapterData();

               // fill in data from the spec
               mAdapterData[i].ipAddress = _nic.Adapter.Ip;
               // Subnet and gateways are read for any non-DHCP generator (for example FixedIp).
               // ValidateData always writes exactly two gateway entries for such adapters, and
               // both are read back here.
               if (_nic.Adapter.Ip.GetType() != typeof(DhcpIpGenerator))
               {
                  mAdapterData[i].subnetMask = _nic.Adapter.SubnetMask;
                  if (_nic.Adapter.Gateway[0] != null)
                     mAdapterData[i].gateway1 = _nic.Adapter.Gateway[0];
                  if (_nic.Adapter.Gateway[1] != null)
                     mAdapterData[i].gateway2 = _nic.Adapter.Gateway[1];
               }
               StringArray _dnslist = _nic.Adapter.DnsServerList;
               // DNS servers are loaded only for a Windows guest; otherwise dns1 and dns2 keep the
               // empty defaults set by NumNICs.
               if (wizard.IsWindows() && _dnslist != null && _dnslist.Count > 0 && _dnslist[0] != null)
               {
                  mAdapterData[i].dns1 = _dnslist[0];
                  if (_dnslist.Count > 1 && _dnslist[1] != null)
                     mAdapterData[i].dns2 = _dnslist[1];
               }
               if (_nic.Adapter.PrimaryWINS == null)
                  mAdapterData[i].wins1 = "";
               else
                  mAdapterData[i].wins1 = _nic.Adapter.PrimaryWINS;

               if (_nic.Adapter.SecondaryWINS == null)
                  mAdapterData[i].wins2 = "";
               else
                  mAdapterData[i].wins2 = _nic.Adapter.SecondaryWINS;

               // Every adapter receives a copy of the one global suffix list, so all rows start
               // with identical suffixes.
               mAdapterData[i].dnsSuffixes.Clear();
               // The DNS suffix list is taken from the global IP settings.
               CustomizationGlobalIPSettings _spec = wizard.SpecData.GlobalIPSettings;
               foreach (String suffix in _spec.DnsSuffixList)
                  mAdapterData[i].dnsSuffixes.Add(suffix);

               // update the UI if this item is visible
               if (mList.Items.Count > i)
               {
                  // NumNICs created one row per map entry just above, so each index here has a
                  // matching row whose IP text is refreshed.
                  mList.Items[i].SubItems[1].Text = PrettyPrintIP(mAdapterData[i]);
               }
            }
         }
         catch (Exception exc)
         {
            Helper.ConsumeException(exc);
            Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
         }
         mList.Focus();
      }

      public int NumNICs
      {
         set
         {
            mNumNICs = value;

            mList.Items.Clear();
            // For example, a value of 3 yields rows "NIC 1" to "NIC 3", each showing the DHCP text
            // and tagged with its slot's data object.
            for (int i=0; i<mNumNICs; i++)
            {
               // Resets the slot, discarding any earlier data, and shows DHCP in the row text.
               // ipAddress defaults to DHCP here until OnActivate assigns it from the spec.
               mAdapterData[i] = new WzCustomizeAdapterData();
               mAdapterData[i].ipAddress = new DhcpIpGenerator();
               string _name = "NIC " + (i+1);
               ListViewItem _item = mList.Items.Add(_name);

               // use "use DHCP" as a default
               _item.SubItems.Add(Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.UseDHCP"));

               _item.Tag = new ItemInfo(mAdapterData[i]);
            }

            ToggleControls();
         }
      }

      /// <summary>
      /// Rebuilds the adapter map from the first mNumNICs slots and replaces the spec's map; it
      /// never rejects input.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         WzCustomize wizard = (WzCustomize)mWizard;

         wizard.SpecData.NicSettingMap = new AdapterMappingArray();
         for (int i=0; i<mNumNICs; i++)
         {
            AdapterMapping _nic = new AdapterMapping();
            wizard.SpecData.NicSettingMap.Append(_nic);

            _nic.Adapter = new IPSettings();
            WzCustomizeAdapterData _data = mAdapterData[i];
            // DHCP gets a new generator. Any other generator is copied by reference together with
            // the subnet and exactly two gateway entries, which may be empty strings.
            if (_data.ipAddress.GetType() ==  typeof(DhcpIpGenerator))
            {
               _nic.Adapter.Ip = new DhcpIpGenerator();
            }
            else
            {
               _nic.Adapter.Ip = _data.ipAddress;
               _nic.Adapter.SubnetMask = _data.subnetMask;
               _nic.Adapter.Gateway = new StringArray();
               _nic.Adapter.Gateway.Append(_data.gateway1);
               _nic.Adapter.Gateway.Append(_data.gateway2);
            }

            // The DNS list is created only when at least one server is set. If only dns2 is set,
            // it becomes the first and only entry.
            if (_data.dns1.Length > 0 || _data.dns2.Length > 0)
               _nic.Adapter.DnsServerList = new VirtualInfrastructure.StringArray();
            if (_data.dns1.Length > 0)
               _nic.Adapter.DnsServerList.Append(_data.dns1);
            if (_data.dns2.Length > 0)
               _nic.Adapter.DnsServerList.Append(_data.dns2);

            _nic.Adapter.PrimaryWINS = _data.wins1;
            _nic.Adapter.SecondaryWINS = _data.wins2;

            // The global suffix list is rebuilt on every pass, so the last adapter's suffixes are
            // the ones kept. CustomizeNetwork gives every row the same collection, so the result
            // is the same whichever adapter is last.
            wizard.SpecData.GlobalIPSettings.DnsSuffixList = new StringArray();
            for (int ctrDnsSuffix=0; ctrDnsSuffix<_data.dnsSuffixes.Count; ctrDnsSuffix++)
            {
               wizard.SpecData.GlobalIPSettings.DnsSuffixList.Append(_data.dnsSuffixes[ctrDnsSuffix]);
            }
         }
         return PageValidationResult.success;
      }

      /// <summary>
      /// Adds one summary row per adapter, with the same "NIC n" numbering and the same IP text
      /// that the page list shows.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
         for (int i=0; i<mNumNICs; i++)
         {
            ListViewItem _item = new ListViewItem("NIC " + (i+1));
            _item.SubItems.Add( PrettyPrintIP(mAdapterData[i]));
            list.Items.Add(_item);
         }
      }

      private void CustomizeNetwork(ListViewItem item)
      {
         // Edits the data object in place through the row's Tag. Because that object is also the
         // array slot, ValidateData sees the change without any copy.
         WzCustomizeAdapterData _data = (WzCustomizeAdapterData)((ItemInfo)item.Tag).Tag;
         using (WzCustomizeNetworkAdapter dialog = new WzCustomizeNetworkAdapter(_data))
         {
            dialog.OptionManager = mOptionManager;
            // The prompt-user choice is allowed only when the wizard is not scheduling.
            dialog.AllowPrompt = ! ((SchedulableTocWizard)mWizard).IsScheduling;
            dialog.SetGuestOS(((WzCustomize)ParentForm).GuestOS);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
               _data.ipAddress = dialog.IPAddress;
               _data.subnetMask = dialog.SubnetMask;
               _data.gateway1 = dialog.Gateway1;
               _data.gateway2 = dialog.Gateway2;
               _data.dns1 = dialog.DNSServer1;
               _data.dns2 = dialog.DNSServer2;
               _data.wins1 = dialog.WINSServer1;
               _data.wins2 = dialog.WINSServer2;
               // Suffixes are global, so every row's data gets the dialog's collection, and all
               // rows then share one instance.
               for (int i=0; i<mList.Items.Count; i++)
               {
                  ListViewItem _currItem = mList.Items[i];
                  WzCustomizeAdapterData _currData = (WzCustomizeAdapterData)((ItemInfo)_currItem.Tag).Tag;
                  _currData.dnsSuffixes = dialog.DNSSuffixes;
               }
               item.SubItems[1].Text = PrettyPrintIP(_data);
            }
         }
      }

      /// <summary>
      /// Maps the generator type to row text: a FixedIp shows its address, DHCP and
      /// UnknownIpGenerator show localized text, and any other type shows "--". The type check is
      /// exact, so subclasses also fall through to "--".
      /// </summary>
      private string PrettyPrintIP(WzCustomizeAdapterData data)
      {
         if (data.ipAddress.GetType() == typeof(FixedIp))
            return ((FixedIp)data.ipAddress).IpAddress;

         if (data.ipAddress.GetType() == typeof(DhcpIpGenerator))
            return (Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.UseDHCP"));

         if (data.ipAddress.GetType() == typeof(UnknownIpGenerator))
            return (Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.PromptUser"));

         return "--";
      }


      /// <summary>
      /// Customize and Delete work on one row, so both are enabled only when exactly one item is
      /// selected.
      /// </summary>
      private void ToggleControls()
      {
         // only allow customizing single items
         bool _single = (mList.SelectedItems.Count == 1);
         mButtonCustomize.Enabled = _single;
         WzCustomize wizard = (WzCustomize)mWizard;

         mDeleteBtn.Enabled = _single;
      }

      private void EnableDisableNewButton()
      {
         WzCustomize wizard = (WzCustomize)mWizard;

         // With 16 slots, New is disabled once 16 adapters exist, which keeps mButtonNew_Click's
         // index inside the array.
         if (mNumNICs >= mAdapterData.Length)
         {
            mButtonNew.Enabled = false;
         }
         else
         {
            mButtonNew.Enabled = true;
         }

      }
      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeNetworkCustom));
         this.mList = new EvteTo.CustomControls.ListViewEx();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.label1 = new System.Windows.Forms.Label();
         this.mButtonCustomize = new System.Windows.Forms.Button();
         this.mButtonNew = new System.Windows.Forms.Button();
         this.mDeleteBtn = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mList
         // 
         resources.ApplyResources(this.mList, "mList");
         this.mList.AntiAliasedText = false;
         this.mList.AutoResizeVertical = false;
         this.mList.AutoSizeLastCol = false;
         this.mList.BackColor = System.Drawing.Color.White;
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderEx1,
            this.columnHeaderEx2});
         this.mList.ColumnsEx.Add(this.columnHeaderEx1);
         this.mList.ColumnsEx.Add(this.columnHeaderEx2);
         this.mList.DefaultFilterColumns = null;
         this.mList.DefaultImageColumn = 0;
         this.mList.DefaultShowFiltering = false;
         this.mList.DesignProp = true;
         this.mList.DisplayMessage = "";
         this.mList.DoubleBuffer = true;
         this.mList.DrawGrid = false;
         this.mList.EnableContextMenu = true;
         this.mList.EnableDelete = false;
         this.mList.EnableDrag = true;
         this.mList.EnableRename = true;
         this.mList.EnableSetRedraw = true;
         this.mList.EnableShowInView = false;
         this.mList.EnableShowInViewColor = false;
         this.mList.EnableSubitemSelection = false;
         this.mList.EndDrag = false;
         this.mList.EndTrack = false;
         this.mList.EscapeEdit = false;
         this.mList.FullRowSelect = true;
         this.mList.HeaderColumnsWidthProp = "";
         this.mList.HeaderControlHeight = 17;
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
         this.mList.InitialExpandState = true;
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.Loading = false;
         this.mList.MaxLengthInlineEditing = 80;
         this.mList.Name = "mList";
         this.mList.RemovingItems = false;
         this.mList.SavePropWhenDestroyed = false;
         this.mList.SavePropWhenModified = true;
         this.mList.SortedColumnProp = "";
         this.mList.SubitemSelectionIndex = -1;
         this.mList.UseCompatibleStateImageBehavior = false;
         this.mList.UseHeaderFont = true;
         this.mList.View = System.Windows.Forms.View.Details;
         // 
         // columnHeaderEx1
         // 
         resources.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
         this.columnHeaderEx1.CheckBoxImage = null;
         this.columnHeaderEx1.CollapseExpandImage = null;
         this.columnHeaderEx1.ColumnImage = null;
         this.columnHeaderEx1.ColumnImageEx = null;
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.RadioButtonImage = null;
         // 
         // columnHeaderEx2
         // 
         resources.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
         this.columnHeaderEx2.CheckBoxImage = null;
         this.columnHeaderEx2.CollapseExpandImage = null;
         this.columnHeaderEx2.ColumnImage = null;
         this.columnHeaderEx2.ColumnImageEx = null;
         this.columnHeaderEx2.HeaderImage = null;
         this.columnHeaderEx2.RadioButtonImage = null;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mButtonCustomize
         // 
         resources.ApplyResources(this.mButtonCustomize, "mButtonCustomize");
         this.mButtonCustomize.Name = "mButtonCustomize";
         this.mButtonCustomize.Click += new System.EventHandler(this.mButtonCustomize_Click);
         // 
         // mButtonNew
         // 
         resources.ApplyResources(this.mButtonNew, "mButtonNew");
         this.mButtonNew.Name = "mButtonNew";
         this.mButtonNew.Click += new System.EventHandler(this.mButtonNew_Click);
         // 
         // mDeleteBtn
         // 
         resources.ApplyResources(this.mDeleteBtn, "mDeleteBtn");
         this.mDeleteBtn.Name = "mDeleteBtn";
         this.mDeleteBtn.Click += new System.EventHandler(this.mDeleteBtn_Click);
         // 
         // WzCustomizeNetworkCustom
         // 
         this.Controls.Add(this.mDeleteBtn);
         this.Controls.Add(this.mButtonCustomize);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.mList);
         this.Controls.Add(this.mButtonNew);
         this.Name = "WzCustomizeNetworkCustom";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);

		}
		#endregion

      private void mList_DoubleClick(object sender, EventArgs e)
      {
         // Double-clicking a row selects it first, so SelectedItems holds the clicked item.
         CustomizeNetwork(mList.SelectedItems[0]);
      }
      private void mButtonCustomize_Click(object sender, EventArgs e)
      {
         CustomizeNetwork(mList.SelectedItems[0]);
      }
      private void mList_SelectedIndexChanged(object sender, EventArgs e)
      {
         ToggleControls();
      }

      private void mButtonNew_Click(object sender, System.EventArgs e)
      {
         WzCustomize wizard = (WzCustomize)mWizard;

         WzCustomizeAdapterData _data = new WzCustomizeAdapterData();

         // The row count equals mNumNICs, so it is the index of the first unused slot. For
         // example, with 2 rows the new data goes to slot 2 and is shown as "NIC 3".
         int outputs = mList.Items.Count;

         mAdapterData[outputs] = _data;
         string _name = "NIC " + (outputs+1);

         // use DHCP as the default value for new nic
         _data.ipAddress = new DhcpIpGenerator();

         // add it to the UI
         ListViewItem _item = mList.Items.Add(_name);
         _item.SubItems.Add(Resource.GetString("ImageCustomization.WzCustomizeNetworkCustom.UseDHCP"));
         _item.Tag = new ItemInfo(_data);
         mNumNICs += 1;
         EnableDisableNewButton();
      }

      private void mDeleteBtn_Click(object sender, System.EventArgs e)
      {
         // The Delete button is enabled only for a single selection, so index 0 is the row to
         // remove.
         int deleteIndex = mList.SelectedIndices[0];

         // Remove the data from the adapterdata array.
         mAdapterData[deleteIndex] = null;

         // Shifts later slots down by one until the first empty slot, keeping slots aligned with
         // rows after RemoveAt. For example, with 4 NICs and index 1 deleted, slots 2 and 3 move
         // to 1 and 2.
         for (int ctr = deleteIndex + 1; ctr < mAdapterData.Length; ctr++)
         {
            if (mAdapterData[ctr] == null)
               break;
            mAdapterData[ctr - 1] = mAdapterData[ctr];
         }

         // Remove the NIC from the listview.
         mList.Items.RemoveAt(deleteIndex);

         mNumNICs -= 1;
         EnableDisableNewButton();

      }
   }

   /// <summary>
   /// Editable per-adapter settings shared by the list row's Tag, the slot array and the edit
   /// dialog.
   /// </summary>
   public class WzCustomizeAdapterData
   {
      /// <summary>
      /// Has no default, so every creator sets it before PrettyPrintIP or ValidateData reads its
      /// type.
      /// </summary>
      public IpGenerator ipAddress;  // one of DhcpIpGenerator, FixedIp
      public string id = "";
      /// <summary>
      /// String fields default to empty rather than null, so the Length checks in ValidateData work
      /// on untouched adapters.
      /// </summary>
      public string subnetMask = "";
      public string gateway1 = "";
      public string gateway2 = "";
      public string dns1 = "";
      public string dns2 = "";
      public string wins1 = "";
      public string wins2 = "";

      /// <summary>
      /// Holds the global DNS suffixes. After an edit, every adapter shares the same collection
      /// instance.
      /// </summary>
      public StringCollection dnsSuffixes = new StringCollection();
   }
}
