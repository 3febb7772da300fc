/*
 * Shows an iSCSI adapter's dynamic discovery settings as a page: the iSNS and SLP status and
 * server, plus a list of configured send targets. Setting iSCSIHba rebuilds every label, button
 * state and list row from the adapter's capabilities and properties. The add, edit and remove
 * handlers send changes through the StorageSystem and all report to OnSendTargetChangeCompleted.
 * An edit is a remove followed by an add, and the add is held in mPendingAddTargets until the
 * remove's completion arrives. WaitHandler is told when a change starts and when the whole chain
 * ends, and RescanRequired reports whether any change succeeded.
 */
using System.Drawing;
using EvteTo.CustomControls;
using VmomiDBC = Vmomi.Host;
using VpxSst = Vmomi.Host;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class PageiScsiDynamicDiscovery : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Port shown for a send target whose Port is null or 0; 3260 is the well-known iSCSI port.
      /// </summary>
      const int DEFAULT_TARGET_PORT = 3260;

      private System.Windows.Forms.Label staticISNSHeader;
      private System.Windows.Forms.Label staticISNSDesc;
      private System.Windows.Forms.Label staticiSNSStatus;
      private System.Windows.Forms.Label staticiSNSServer;
      private System.Windows.Forms.Label miSNSStatus;
      private System.Windows.Forms.Label miSNSServer;
      private System.Windows.Forms.Button miSNSConfigButton;
      private System.Windows.Forms.Label staticSLPHeader;
      private System.Windows.Forms.Label staticSLPDesc;
      private System.Windows.Forms.Label staticSLPStatus;
      private System.Windows.Forms.Label mSLPStatus;
      private System.Windows.Forms.Label mDiscoveryAgent;
      private System.Windows.Forms.Label staticDiscoveryAgent;
      private System.Windows.Forms.Button mSLPConfigButton;
      private System.Windows.Forms.Label staticSendTargetsDesc;
      private System.Windows.Forms.Label staticSendTargetsHeader;
      private System.Windows.Forms.Button mAddSendTargetsButton;
      private System.Windows.Forms.Button mEditSendTargetsButton;
      private System.Windows.Forms.Button mRemoveSendTargetsButton;
      private ListViewEx miScsiServerList;
      private EvteTo.CustomControls.ColumnHeaderEx miScsiServerCol;

      /// <summary>
      /// Adapter being shown; null until iSCSIHba is set, and InitializePage disables the action
      /// buttons while it is null.
      /// </summary>
      private VpxSst.InternetScsiHba miScsiHba;
      /// <summary>
      /// Targets to add once an in-flight remove completes; set only by the edit handler and
      /// cleared by OnSendTargetChangeCompleted before it issues the add.
      /// </summary>
      private VpxSst.InternetScsiHba.SendTargetArray mPendingAddTargets;
      /// <summary>
      /// Used by every handler to send changes; InitializePage does not read it, but it must be set
      /// before any button is clicked.
      /// </summary>
      private VmomiDBC.StorageSystem mStorageSystem;

      /// <summary>
      /// Called with true after a send-target change is issued and with false when the last call in
      /// the chain completes, whether it failed or not.
      /// </summary>
      public FormiScsiInitiatorProps.SetWaitModeHandler WaitHandler;

      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Becomes true after any successful add or remove and is never reset here, so it stays true
      /// for the life of the page.
      /// </summary>
      private bool mRescanRequired;

      /// <summary>
      /// Edit and remove start disabled because nothing is selected; the selection handler enables
      /// them later.
      /// </summary>
      public PageiScsiDynamicDiscovery()
      {
         InitializeComponent();
         Text = Common.Localization.Resource.GetString("iSCSIInitiators.PageiScsiDynamicDiscovery.DynamicDiscovery");

         miScsiServerList.SelectedIndexChanged += new System.EventHandler(miScsiServerList_SelectedIndexChanged);

         mEditSendTargetsButton.Enabled = false;
         mRemoveSendTargetsButton.Enabled = false;

         miSNSConfigButton.Click += new System.EventHandler(miSNSConfigButton_Click);
         mSLPConfigButton.Click += new System.EventHandler(mSLPConfigButton_Click);
         mAddSendTargetsButton.Click += new System.EventHandler(mAddSendTargetsButton_Click);
         mEditSendTargetsButton.Click += new System.EventHandler(mEditSendTargetsButton_Click);
         mRemoveSendTargetsButton.Click += new System.EventHandler(mRemoveSendTargetsButton_Click);
      }

      /// <summary>
      /// Setting the adapter at once repopulates the whole page, so assigning the same adapter
      /// again also refreshes the list.
      /// </summary>
      public VpxSst.InternetScsiHba iSCSIHba
      {
         get { return miScsiHba; }
         set
         {
            miScsiHba = value;
            InitializePage();
         }
      }

      public VmomiDBC.StorageSystem StorageSystem
      {
         get { return mStorageSystem; }
         set { mStorageSystem = value; }
      }

      public bool RescanRequired
      {
         get { return mRescanRequired; }
      }

      /// <summary>
      /// With no adapter, every action button is disabled and both status sections get null
      /// arguments, which makes them show Disabled and NotApplicable. With an adapter, iSNS and SLP
      /// buttons also need the matching Settable capability, and Add needs send-targets discovery
      /// enabled. Edit and Remove are always reset to disabled, because the list is rebuilt and
      /// loses its selection.
      /// </summary>
      private void InitializePage()
      {
         bool hbaValid = (null != miScsiHba);
         VpxSst.InternetScsiHba.DiscoveryCapabilities hbaCaps = null;
         VpxSst.InternetScsiHba.DiscoveryProperties hbaProps = null;

         miSNSConfigButton.Enabled = hbaValid;
         mSLPConfigButton.Enabled = hbaValid;
         mAddSendTargetsButton.Enabled = hbaValid;
         mEditSendTargetsButton.Enabled = false;
         mRemoveSendTargetsButton.Enabled = false;

         if (hbaValid)
         {
            hbaCaps = miScsiHba.DiscoveryCapabilities_;
            hbaProps = miScsiHba.DiscoveryProperties_;

            miSNSConfigButton.Enabled &= hbaCaps.ISnsDiscoverySettable;
            mSLPConfigButton.Enabled &= hbaCaps.SlpDiscoverySettable;
            mAddSendTargetsButton.Enabled &= hbaProps.SendTargetsDiscoveryEnabled;
            // Runs only with an adapter, because it reads ConfiguredSendTarget from miScsiHba.
            FillSendTargetsFields();
         }

         FillSNSFields(hbaProps, hbaCaps);
         FillSLPFields(hbaProps, hbaCaps);
      }

      /// <summary>
      /// Picks the iSNS status text in priority order: null inputs, then not settable, then
      /// disabled, then the discovery method. In each of the first three cases the server shows
      /// NotApplicable.
      /// </summary>
      private void FillSNSFields(VpxSst.InternetScsiHba.DiscoveryProperties props, VpxSst.InternetScsiHba.DiscoveryCapabilities caps)
      {
         if ((null == props) || (null == caps))
         {
            miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Disabled");
            miSNSServer.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
         }
         else
         {
            if (false == caps.ISnsDiscoverySettable)
            {
               miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotSupported");
               miSNSServer.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
            }
            else
            {
               if (false == props.ISnsDiscoveryEnabled)
               {
                  miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Disabled");
                  miSNSServer.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
               }
               else
               {
                  // The server host is shown whenever iSNS is enabled, whatever the method.
                  miSNSServer.Text = props.ISnsHost;

                  // Methods are compared as the server's string names for the enum values. If the
                  // method matches none of the three, the status label keeps whatever text it had
                  // before.
                  if (props.ISnsDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.ISnsDiscoveryMethod.dHCP))
                  {
                     miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.DHCP_iSNS");
                  }
                  else if (props.ISnsDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.ISnsDiscoveryMethod.sLP))
                  {
                     miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SLP_iSNS");
                  }
                  else if (props.ISnsDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.ISnsDiscoveryMethod.static_))
                  {
                     miSNSStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Specified_iSNS");
                  }
               }
            }
         }
      }

      /// <summary>
      /// Follows the same priority order as FillSNSFields, but the agent host is also hidden for
      /// the broadcasting and multicasting methods.
      /// </summary>
      private void FillSLPFields(VpxSst.InternetScsiHba.DiscoveryProperties props, VpxSst.InternetScsiHba.DiscoveryCapabilities caps)
      {
         if ((null == props) || (null == caps))
         {
            mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Disabled");
            mDiscoveryAgent.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
         }
         else
         {
            if (false == caps.SlpDiscoverySettable)
            {
               mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotSupported");
               mDiscoveryAgent.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
            }
            else
            {
               if (false == props.SlpDiscoveryEnabled)
               {
                  mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Disabled");
                  mDiscoveryAgent.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
               }
               else
               {
                  // Cleared by the broadcast and multicast branches. For DHCP, a specified agent
                  // or an unknown method it stays true, so SlpHost is shown.
                  bool displayAgent = true;

                  // Separate ifs rather than else-if; at most one can match, since each compares
                  // the same value with a different name.
                  if (props.SlpDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.dHCP))
                  {
                     mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.DHCP_Discovery");
                  }
                  if (props.SlpDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.static_broadcasting))
                  {
                     mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Broadcasting");
                     displayAgent = false;
                  }
                  if (props.SlpDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.static_multicasting))
                  {
                     mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Multicasting");
                     displayAgent = false;
                  }
                  if (props.SlpDiscoveryMethod_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(VpxSst.InternetScsiHba.DiscoveryProperties.SlpDiscoveryMethod.static_agent))
                  {
                     mSLPStatus.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.Specified_Discovery");
                  }

                  if (true == displayAgent)
                  {
                     mDiscoveryAgent.Text = props.SlpHost;
                  }
                  else
                  {
                     mDiscoveryAgent.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.NotApplicable");
                  }
               }
            }
         }
      }

      /// <summary>
      /// Rebuilds the list from scratch, one single-column row per configured target, showing
      /// "address:port". For example, Address "hostA" with Port null or 0 gives "hostA:3260", and
      /// Port 3261 gives "hostA:3261".
      /// </summary>
      private void FillSendTargetsFields()
      {
         miScsiServerList.RemoveItems(false);

         string hostNamePort;

         foreach (VpxSst.InternetScsiHba.SendTarget target in miScsiHba.ConfiguredSendTarget)
         {
            if ((null != target.Port) && (0 != (int)target.Port))
            {
               hostNamePort = string.Format("{0}:{1}", target.Address, target.Port);
            }
            else
            {
               hostNamePort = string.Format("{0}:{1}", target.Address, DEFAULT_TARGET_PORT);
            }

            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
            // The edit and remove handlers read the row's Tag as an ItemInfo whose own Tag is this
            // SendTarget, so both rely on SetItemTag storing the target that way.
            miScsiServerList.SetItemTag(item, target);

            miScsiServerList.AddSimpleTextSubItem(item, "", 0, hostNamePort);

            miScsiServerList.Items.Add(item);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only managed cleanup: the designer container owns any components it holds.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// Designer layout: text, positions and sizes come from the resource file through
      /// ApplyResources, and the list is set for single selection in details view with one column.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container ();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageiScsiDynamicDiscovery));
         this.staticISNSHeader = new System.Windows.Forms.Label ();
         this.staticISNSDesc = new System.Windows.Forms.Label ();
         this.staticiSNSStatus = new System.Windows.Forms.Label ();
         this.staticiSNSServer = new System.Windows.Forms.Label ();
         this.miSNSStatus = new System.Windows.Forms.Label ();
         this.miSNSServer = new System.Windows.Forms.Label ();
         this.miSNSConfigButton = new System.Windows.Forms.Button ();
         this.staticSLPHeader = new System.Windows.Forms.Label ();
         this.staticSLPDesc = new System.Windows.Forms.Label ();
         this.staticSLPStatus = new System.Windows.Forms.Label ();
         this.mSLPStatus = new System.Windows.Forms.Label ();
         this.mDiscoveryAgent = new System.Windows.Forms.Label ();
         this.staticDiscoveryAgent = new System.Windows.Forms.Label ();
         this.mSLPConfigButton = new System.Windows.Forms.Button ();
         this.staticSendTargetsDesc = new System.Windows.Forms.Label ();
         this.staticSendTargetsHeader = new System.Windows.Forms.Label ();
         this.mAddSendTargetsButton = new System.Windows.Forms.Button ();
         this.mEditSendTargetsButton = new System.Windows.Forms.Button ();
         this.mRemoveSendTargetsButton = new System.Windows.Forms.Button ();
         this.miScsiServerList = new EvteTo.CustomControls.ListViewEx ();
         this.miScsiServerCol = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.SuspendLayout ();
         // 
         // staticISNSHeader
         // 
         resources.ApplyResources (this.staticISNSHeader, "staticISNSHeader");
         this.staticISNSHeader.Name = "staticISNSHeader";
         // 
         // staticISNSDesc
         // 
         resources.ApplyResources (this.staticISNSDesc, "staticISNSDesc");
         this.staticISNSDesc.Name = "staticISNSDesc";
         // 
         // staticiSNSStatus
         // 
         resources.ApplyResources (this.staticiSNSStatus, "staticiSNSStatus");
         this.staticiSNSStatus.Name = "staticiSNSStatus";
         // 
         // staticiSNSServer
         // 
         resources.ApplyResources (this.staticiSNSServer, "staticiSNSServer");
         this.staticiSNSServer.Name = "staticiSNSServer";
         // 
         // miSNSStatus
         // 
         resources.ApplyResources (this.miSNSStatus, "miSNSStatus");
         this.miSNSStatus.Name = "miSNSStatus";
         // 
         // miSNSServer
         // 
         resources.ApplyResources (this.miSNSServer, "miSNSServer");
         this.miSNSServer.Name = "miSNSServer";
         // 
         // miSNSConfigButton
         // 
         resources.ApplyResources (this.miSNSConfigButton, "miSNSConfigButton");
         this.miSNSConfigButton.Name = "miSNSConfigButton";
         // 
         // staticSLPHeader
         // 
         resources.ApplyResources (this.staticSLPHeader, "staticSLPHeader");
         this.staticSLPHeader.Name = "staticSLPHeader";
         // 
         // staticSLPDesc
         // 
         resources.ApplyResources (this.staticSLPDesc, "staticSLPDesc");
         this.staticSLPDesc.Name = "staticSLPDesc";
         // 
         // staticSLPStatus
         // 
         resources.ApplyResources (this.staticSLPStatus, "staticSLPStatus");
         this.staticSLPStatus.Name = "staticSLPStatus";
         // 
         // mSLPStatus
         // 
         resources.ApplyResources (this.mSLPStatus, "mSLPStatus");
         this.mSLPStatus.Name = "mSLPStatus";
         // 
         // mDiscoveryAgent
         // 
         resources.ApplyResources (this.mDiscoveryAgent, "mDiscoveryAgent");
         this.mDiscoveryAgent.Name = "mDiscoveryAgent";
         // 
         // staticDiscoveryAgent
         // 
         resources.ApplyResources (this.staticDiscoveryAgent, "staticDiscoveryAgent");
         this.staticDiscoveryAgent.Name = "staticDiscoveryAgent";
         // 
         // mSLPConfigButton
         // 
         resources.ApplyResources (this.mSLPConfigButton, "mSLPConfigButton");
         this.mSLPConfigButton.Name = "mSLPConfigButton";
         // 
         // staticSendTargetsDesc
         // 
         resources.ApplyResources (this.staticSendTargetsDesc, "staticSendTargetsDesc");
         this.staticSendTargetsDesc.Name = "staticSendTargetsDesc";
         // 
         // staticSendTargetsHeader
         // 
         resources.ApplyResources (this.staticSendTargetsHeader, "staticSendTargetsHeader");
         this.staticSendTargetsHeader.Name = "staticSendTargetsHeader";
         // 
         // mAddSendTargetsButton
         // 
         resources.ApplyResources (this.mAddSendTargetsButton, "mAddSendTargetsButton");
         this.mAddSendTargetsButton.Name = "mAddSendTargetsButton";
         // 
         // mEditSendTargetsButton
         // 
         resources.ApplyResources (this.mEditSendTargetsButton, "mEditSendTargetsButton");
         this.mEditSendTargetsButton.Name = "mEditSendTargetsButton";
         // 
         // mRemoveSendTargetsButton
         // 
         resources.ApplyResources (this.mRemoveSendTargetsButton, "mRemoveSendTargetsButton");
         this.mRemoveSendTargetsButton.Name = "mRemoveSendTargetsButton";
         // 
         // miScsiServerList
         // 
         resources.ApplyResources (this.miScsiServerList, "miScsiServerList");
         this.miScsiServerList.AntiAliasedText = false;
         this.miScsiServerList.AutoResizeVertical = false;
         this.miScsiServerList.AutoSizeLastCol = false;
         this.miScsiServerList.BackColor = System.Drawing.Color.White;
         this.miScsiServerList.CacheFilteredItems = false;
         this.miScsiServerList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.miScsiServerList.CenterDraw = true;
         this.miScsiServerList.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
                                                                                             this.miScsiServerCol});
         this.miScsiServerList.ColumnsEx.Add (this.miScsiServerCol);
         this.miScsiServerList.DefaultFilterColumns = null;
         this.miScsiServerList.DefaultImageColumn = 0;
         this.miScsiServerList.DefaultShowFiltering = false;
         this.miScsiServerList.DesignProp = true;
         this.miScsiServerList.DisplayMessage = "";
         this.miScsiServerList.DoubleBuffer = true;
         this.miScsiServerList.DrawGrid = false;
         this.miScsiServerList.EnableContextMenu = true;
         this.miScsiServerList.EnableDelete = false;
         this.miScsiServerList.EnableDrag = true;
         this.miScsiServerList.EnableRename = true;
         this.miScsiServerList.EnableSetRedraw = true;
         this.miScsiServerList.EnableShowInView = false;
         this.miScsiServerList.EnableShowInViewColor = false;
         this.miScsiServerList.EnableSubitemSelection = false;
         this.miScsiServerList.EndDrag = false;
         this.miScsiServerList.EndTrack = false;
         this.miScsiServerList.EscapeEdit = false;
         this.miScsiServerList.FullRowSelect = true;
         this.miScsiServerList.HeaderColumnsWidthProp = "";
         this.miScsiServerList.HeaderControlHeight = 17;
         this.miScsiServerList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Default;
         this.miScsiServerList.InitialExpandState = true;
         this.miScsiServerList.InsertItems = false;
         this.miScsiServerList.IntegralHeight = false;
         this.miScsiServerList.ItemHeight = 17;
         this.miScsiServerList.Loading = false;
         this.miScsiServerList.MaxLengthInlineEditing = 80;
         this.miScsiServerList.MultiSelect = false;
         this.miScsiServerList.Name = "miScsiServerList";
         this.miScsiServerList.RemovingItems = false;
         this.miScsiServerList.SavePropWhenDestroyed = false;
         this.miScsiServerList.SavePropWhenModified = true;
         this.miScsiServerList.SortedColumnProp = "";
         this.miScsiServerList.SubitemSelectionIndex = -1;
         this.miScsiServerList.UseCompatibleStateImageBehavior = false;
         this.miScsiServerList.UseHeaderFont = true;
         this.miScsiServerList.View = System.Windows.Forms.View.Details;
         // 
         // miScsiServerCol
         // 
         resources.ApplyResources (this.miScsiServerCol, "miScsiServerCol");
         this.miScsiServerCol.CheckBoxImage = null;
         this.miScsiServerCol.CollapseExpandImage = null;
         this.miScsiServerCol.ColumnImage = null;
         this.miScsiServerCol.ColumnImageEx = null;
         this.miScsiServerCol.HeaderImage = null;
         this.miScsiServerCol.RadioButtonImage = null;
         // 
         // PageiScsiDynamicDiscovery
         // 
         this.Controls.Add (this.miScsiServerList);
         this.Controls.Add (this.mRemoveSendTargetsButton);
         this.Controls.Add (this.mEditSendTargetsButton);
         this.Controls.Add (this.mAddSendTargetsButton);
         this.Controls.Add (this.staticSendTargetsDesc);
         this.Controls.Add (this.staticSendTargetsHeader);
         this.Controls.Add (this.mSLPConfigButton);
         this.Controls.Add (this.mDiscoveryAgent);
         this.Controls.Add (this.staticDiscoveryAgent);
         this.Controls.Add (this.mSLPStatus);
         this.Controls.Add (this.staticSLPStatus);
         this.Controls.Add (this.staticSLPDesc);
         this.Controls.Add (this.staticSLPHeader);
         this.Controls.Add (this.miSNSConfigButton);
         this.Controls.Add (this.miSNSServer);
         this.Controls.Add (this.miSNSStatus);
         this.Controls.Add (this.staticiSNSServer);
         this.Controls.Add (this.staticiSNSStatus);
         this.Controls.Add (this.staticISNSDesc);
         this.Controls.Add (this.staticISNSHeader);
         this.Name = "PageiScsiDynamicDiscovery";
         resources.ApplyResources (this, "$this");
         this.ResumeLayout (false);

      }

      /// <summary>
      /// Edit needs exactly one selected row and Remove needs at least one, and both also need
      /// send-targets discovery enabled. If the adapter or its properties are null while a row is
      /// selected, both buttons keep their previous state.
      /// </summary>
      private void miScsiServerList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         int selectedCount = miScsiServerList.SelectedIndices.Count;

         if (0 == selectedCount)
         {
            mEditSendTargetsButton.Enabled = false;
            mRemoveSendTargetsButton.Enabled = false;
         }
         else
         {
            if ((null != miScsiHba) && (null != miScsiHba.DiscoveryProperties_))
            {
               mEditSendTargetsButton.Enabled = (miScsiHba.DiscoveryProperties_.SendTargetsDiscoveryEnabled && (1 == selectedCount));
               mRemoveSendTargetsButton.Enabled = miScsiHba.DiscoveryProperties_.SendTargetsDiscoveryEnabled;
            }
         }
      }

      /// <summary>
      /// Completion callback shared by add, remove and the remove-then-add edit. An error is shown
      /// in a dialog, and a success marks that a rescan is needed.
      /// </summary>
      private void OnSendTargetChangeCompleted(VirtualInfrastructure.MethodInvocation method)
      {
         if (null != method.Error)
         {
            VpxClientCommon.Util.Dialogs.ShowException(method.Error);
         }
         else
         {
            mRescanRequired = true;
         }

         //
         // Check for a pending target to add.
         //
         if (null != mPendingAddTargets)
         {
            // Clearing the field before issuing the add makes the add's own completion take the
            // else branch, which ends wait mode. The pending add is sent even when the preceding
            // remove reported an error.
            VpxSst.InternetScsiHba.SendTargetArray targets = mPendingAddTargets;
            mPendingAddTargets = null;

            mStorageSystem.AddInternetScsiSendTargets(
               miScsiHba.Device,
               targets,
               new VirtualInfrastructure.MethodInvocationReturnHandler(OnSendTargetChangeCompleted));
         }
         else
         {
            if (null != WaitHandler)
            {
               WaitHandler(false);
            }
         }
      }

      /// <summary>
      /// Mirrors the parent's cursor so the handlers can tell whether the owning form is in wait
      /// mode; only the getter is overridden.
      /// </summary>
      public override System.Windows.Forms.Cursor Cursor
      {
         get { return this.Parent.Cursor; }
      }

      private void mAddSendTargetsButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Ignores the click while the parent shows the wait cursor, so no second change starts
            // while one is in progress.
            if (System.Windows.Forms.Cursors.WaitCursor == Cursor)
               return;

            System.Windows.Forms.DialogResult showEditFormResult;
            VpxSst.InternetScsiHba.SendTarget newTarget = null;

            // Get information about the new send target.
            using (FormEditSendTargets editForm = new FormEditSendTargets(mStorageSystem, miScsiHba))
            {
               // A null target opens the dialog in create mode; whatever target it holds after
               // closing is taken as the new one.
               editForm.Target = null;

               showEditFormResult = editForm.ShowDialog(this);

               newTarget = editForm.Target;
            }

            if (System.Windows.Forms.DialogResult.OK == showEditFormResult)
            {
               // Lets queued window messages, such as repainting after the dialog closes, be
               // handled before the call is issued.
               System.Windows.Forms.Application.DoEvents();

               VpxSst.InternetScsiHba.SendTargetArray addTargets = new VpxSst.InternetScsiHba.SendTargetArray();
               addTargets.Append(newTarget);

               // The result comes back through OnSendTargetChangeCompleted. With nothing pending
               // there, it calls WaitHandler(false) and balances the WaitHandler(true) below.
               mStorageSystem.AddInternetScsiSendTargets(
                  miScsiHba.Device,
                  addTargets,
                  new VirtualInfrastructure.MethodInvocationReturnHandler(OnSendTargetChangeCompleted));

               if (null != WaitHandler)
               {
                  WaitHandler(true);
               }
            }
         }
         catch (System.Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Edits a target by removing the selected one and then adding the dialog's result. Both
      /// steps go through OnSendTargetChangeCompleted, and wait mode ends only after the add
      /// completes.
      /// </summary>
      private void mEditSendTargetsButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (System.Windows.Forms.Cursors.WaitCursor == Cursor)
               return;

            System.Windows.Forms.DialogResult showEditFormResult;
            VpxSst.InternetScsiHba.SendTarget newTarget = null;
            // Takes the first selected row; the button is enabled only when exactly one row is
            // selected.
            ItemInfo item = miScsiServerList.SelectedItems[0].Tag as ItemInfo;

            // Get information about the edited send target.
            using (FormEditSendTargets editForm = new FormEditSendTargets(mStorageSystem, miScsiHba))
            {
               if (null != item)
               {
                  // Preloads the dialog with the selected target when the row carries one.
                  editForm.Target = item.Tag as VpxSst.InternetScsiHba.SendTarget;
               }

               showEditFormResult = editForm.ShowDialog(this);

               editForm.Target = null;

               newTarget = editForm.Target;
            }

            if (System.Windows.Forms.DialogResult.OK == showEditFormResult)
            {
               System.Windows.Forms.Application.DoEvents();

               VpxSst.InternetScsiHba.SendTargetArray removeTargets = new VpxSst.InternetScsiHba.SendTargetArray();
               VpxSst.InternetScsiHba.SendTargetArray addTargets = new VpxSst.InternetScsiHba.SendTargetArray();

               // The remove array holds the target as it was listed, which the server must match
               // against its configured targets.
               removeTargets.Append(item.Tag as VpxSst.InternetScsiHba.SendTarget);

               addTargets.Append(newTarget);

               //
               // Set the waitcursor and remove the old send target. When the
               // remove completes, add the new send target.
               //
               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

               // Stored before the remove is issued, so the completion callback always finds it.
               mPendingAddTargets = addTargets;

               mStorageSystem.RemoveInternetScsiSendTargets(
                  miScsiHba.Device,
                  removeTargets,
                  new VirtualInfrastructure.MethodInvocationReturnHandler(OnSendTargetChangeCompleted));

               // The wait cursor covers only the call itself; WaitHandler then puts the owning
               // form into wait mode until the chain completes.
               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

               if (null != WaitHandler)
               {
                  WaitHandler(true);
               }
            }
         }
         catch (System.Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Removes only the first selected row's target. Clicks on rows without an ItemInfo tag do
      /// nothing and do not enter wait mode.
      /// </summary>
      private void mRemoveSendTargetsButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (System.Windows.Forms.Cursors.WaitCursor == Cursor)
               return;

            ItemInfo item = miScsiServerList.SelectedItems[0].Tag as ItemInfo;

            if (null != item)
            {
               VpxSst.InternetScsiHba.SendTargetArray removeTargets = new VpxSst.InternetScsiHba.SendTargetArray();
               removeTargets.Append(item.Tag as VpxSst.InternetScsiHba.SendTarget);

               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

               // No add is pending here, so completion ends wait mode directly.
               mStorageSystem.RemoveInternetScsiSendTargets(
                  miScsiHba.Device,
                  removeTargets,
                  new VirtualInfrastructure.MethodInvocationReturnHandler(OnSendTargetChangeCompleted));

               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

               if (null != WaitHandler)
               {
                  WaitHandler(true);
               }
            }
         }
         catch (System.Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Opens the iSNS dialog with the adapter's current discovery properties when they exist. On
      /// OK it sends the dialog's properties to the host, with no completion callback and no
      /// wait-cursor check.
      /// </summary>
      private void miSNSConfigButton_Click(object sender, System.EventArgs e)
      {
         using (FormiSNSProperties propsForm = new FormiSNSProperties())
         {
            if (null != miScsiHba.DiscoveryProperties_)
            {
               propsForm.DiscoveryProps = miScsiHba.DiscoveryProperties_;
            }

            if (System.Windows.Forms.DialogResult.OK == propsForm.ShowDialog(this))
            {
               mStorageSystem.UpdateInternetScsiDiscoveryProperties(miScsiHba.Device, propsForm.DiscoveryProps);
            }
         }
      }

      /// <summary>
      /// Same flow as the iSNS handler but with the SLP dialog. Both send the whole discovery
      /// properties object, so either dialog can change settings shown in the other section.
      /// </summary>
      private void mSLPConfigButton_Click(object sender, System.EventArgs e)
      {
         using (FormSLPProperties propsForm = new FormSLPProperties())
         {
            if (null != miScsiHba.DiscoveryProperties_)
            {
               propsForm.DiscoveryProps = miScsiHba.DiscoveryProperties_;
            }

            if (System.Windows.Forms.DialogResult.OK == propsForm.ShowDialog(this))
            {
               mStorageSystem.UpdateInternetScsiDiscoveryProperties(miScsiHba.Device, propsForm.DiscoveryProps);
            }
         }
      }
   }
}
