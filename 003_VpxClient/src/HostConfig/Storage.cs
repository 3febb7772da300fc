/*
 * Builds the host's Storage page and keeps its links and details in step with the host and the
 * selected datastore. RefreshManagedObjectRelatedData reads the storage and datastore systems from
 * the host's configuration manager, hands the host to the datastore view, clears the details and
 * sets the links. The link handlers below work through those two cached systems. Selecting a row
 * rebuilds the details panel from scratch: ClearDetails runs first, then one details control is
 * chosen by volume type. The properties dialog reuses the disk partitions held by the VMFS details
 * control. Cleanup and Dispose detach the view from the host before the base class runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Host;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.DatastoresAndVolumes;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The Storage page of a host's configuration: the datastores the host reaches, with the
   /// details of the one selected below them (its volume, file system, extents and paths, or
   /// its network server and folder). Storage is added with the add-storage wizard; a datastore
   /// is renamed in the list, opened in its properties dialog, or removed; Refresh reads the
   /// host's storage again.
   /// </summary>
   public class Storage : HostConfigPage
   {
      #region Fields

      private HeaderLabel mHeader;
      private LinkButton mRefreshLink;
      private LinkButton mRemoveLink;
      private LinkButton mAddStorageLink;
      private DatastoreView mDatastoreView;
      private HeaderLabel mDetailsHeader;
      private LinkButton mPropertiesLink;
      private Panel mDetailsPanel;
      /// <summary>
      /// At most one of the two details controls exists at a time. ClearDetails disposes both, and
      /// OnSelectionChanged creates one of them.
      /// </summary>
      private DetailsVmfsDatastore mVmfsDetails;
      private DetailsNasDatastore mNasDetails;

      /// <summary>
      /// Both are cached by RefreshManagedObjectRelatedData. Each is null when the host gave none
      /// or reading threw, and SetLinkState then disables Add Storage, Refresh or Properties as
      /// needed.
      /// </summary>
      private StorageSystem mStorageSystem;
      private DatastoreSystem mDatastoreSystem;

      #endregion

      #region Constructor

      public Storage()
      {
         InitializeComponent();
         mMinSize = new Size(520, 420);
      }

      private void InitializeComponent()
      {
         mHeader = new HeaderLabel();
         mRefreshLink = new LinkButton();
         mRemoveLink = new LinkButton();
         mAddStorageLink = new LinkButton();
         mDatastoreView = new DatastoreView();
         mDetailsHeader = new HeaderLabel();
         mPropertiesLink = new LinkButton();
         mDetailsPanel = new Panel();
         SuspendLayout();

         mHeader.Caption = Resource.GetString("HostConfig.Storage.Storage");
         mHeader.BorderStyle_ = HeaderLabel.Style.Line;
         mHeader.Closed = false;
         mHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mHeader.SetBounds(0, 0, 520, 20);
         mHeader.Name = "mHeader";

         mRefreshLink.Text = Resource.GetString("HostConfig.Storage.Refresh");
         mRefreshLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mRefreshLink.Name = "mRefreshLink";
         mRefreshLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnRefresh);

         mRemoveLink.Text = Resource.GetString("HostConfig.Storage.Remove");
         mRemoveLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mRemoveLink.Name = "mRemoveLink";
         mRemoveLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnRemove);

         mAddStorageLink.Text = Resource.GetString("HostConfig.Storage.AddStorage");
         mAddStorageLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mAddStorageLink.Name = "mAddStorageLink";
         mAddStorageLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnAddStorage);

         mDatastoreView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mDatastoreView.SetBounds(0, 24, 520, 190);
         mDatastoreView.Name = "mDatastoreView";
         mDatastoreView.List.SelectedIndexChanged += new EventHandler(OnSelectionChanged);
         mDatastoreView.List.DatastorePropertyChanged += new DatastoreList.DatastoreProperty(OnDatastorePropertyChanged);
         mDatastoreView.List.DoubleClick += new EventHandler(OnProperties);
         DatastoreBrowserUtils.DatastoreCallbacks.RegisterAllCallbacksAndClipboard(mDatastoreView, Globals.TheDatastoreBrowserClipboard);

         mDetailsHeader.Caption = Resource.GetString("HostConfig.Storage.Details");
         mDetailsHeader.BorderStyle_ = HeaderLabel.Style.Line;
         mDetailsHeader.Closed = false;
         mDetailsHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mDetailsHeader.SetBounds(0, 220, 520, 20);
         mDetailsHeader.Name = "mDetailsHeader";

         mPropertiesLink.Text = Resource.GetString("HostConfig.Storage.Properties");
         mPropertiesLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mPropertiesLink.Name = "mPropertiesLink";
         mPropertiesLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnProperties);

         mDetailsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         mDetailsPanel.SetBounds(0, 244, 520, 176);
         mDetailsPanel.AutoScroll = true;
         mDetailsPanel.BackColor = Color.White;
         mDetailsPanel.Name = "mDetailsPanel";

         Controls.Add(mRefreshLink);
         Controls.Add(mRemoveLink);
         Controls.Add(mAddStorageLink);
         Controls.Add(mHeader);
         Controls.Add(mDatastoreView);
         Controls.Add(mPropertiesLink);
         Controls.Add(mDetailsHeader);
         Controls.Add(mDetailsPanel);
         Name = "Storage";
         Size = new Size(520, 420);
         ResumeLayout(false);
         PlaceLinks();
      }

      /// <summary>The links sit on the header lines, right-aligned.</summary>
      private void PlaceLinks()
      {
         // Walks leftwards from the right edge: each link takes its preferred width, then a
         // 12-pixel gap follows. With widths 80, 50 and 60 on a 520-wide page, Add Storage spans
         // 436–516, Remove 374–424 and Refresh 302–362, so they read Refresh, Remove, Add Storage
         // from left to right.
         int x = ClientSize.Width - 4;
         foreach (LinkButton link in new LinkButton[] { mAddStorageLink, mRemoveLink, mRefreshLink })
         {
            x -= link.PreferredWidth;
            link.SetBounds(x, 2, link.PreferredWidth, 16);
            // Keeps the link drawn above the header line it sits on.
            link.BringToFront();
            x -= 12;
         }
         // The Properties link sits on the details header, at the same 4-pixel right margin.
         mPropertiesLink.SetBounds(ClientSize.Width - 4 - mPropertiesLink.PreferredWidth, mDetailsHeader.Top + 2,
                                   mPropertiesLink.PreferredWidth, 16);
         mPropertiesLink.BringToFront();
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         // Resize can arrive before InitializeComponent has created the links; the check skips
         // placing them then.
         if (mAddStorageLink != null)
         {
            PlaceLinks();
         }
      }

      #endregion

      #region Object

      public bool HasModifyPrivilege
      {
         get
         {
            // Checks the host storage configuration privilege on the page's object. With no object
            // this is false, so SetLinkState disables every link that changes the host.
            return ManagedObject != null && VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
               ManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Storage);
         }
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         // Both systems are cleared first. A failure below, or a host with no configuration
         // manager, then leaves them null rather than those of the previous object. The error is
         // shown and the page still refreshes with what it has.
         mStorageSystem = null;
         mDatastoreSystem = null;
         try
         {
            // An object that is not a host throws here, and the catch reports it.
            ConfigManager cm = ((Vmomi.HostSystem)ManagedObject).GetConfigManager();
            if (cm != null)
            {
               mStorageSystem = cm.StorageSystem;
               mDatastoreSystem = cm.DatastoreSystem;
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
         mDatastoreView.VIService = VIService;
         mDatastoreView.SetObject(ManagedObject);
         // Old details describe a selection of the previous object, so they are dropped, and the
         // links are recomputed from the systems just read.
         ClearDetails();
         SetLinkState();
         base.RefreshManagedObjectRelatedData();
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         // The view is detached from the host before the details are dropped, so neither keeps
         // showing the old host.
         mDatastoreView.SetObject(null);
         ClearDetails();
         base.CleanupManagedObjectRelatedData();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && mDatastoreView != null)
         {
            // The list lets go of the host's listeners while it still reaches the connection
            // through this page.
            mDatastoreView.SetObject(null);
         }
         base.Dispose(disposing);
      }

      protected override void SetLinkState()
      {
         // Changes need a host that is connected right now and the storage privilege. Properties
         // only views, so it needs a selection and the storage system but neither the connection
         // nor the privilege.
         bool canChange = ManagedObject != null && IsHostConnectedNow && HasModifyPrivilege;
         bool selected = SelectedInfo != null;
         mAddStorageLink.Enabled = canChange && mDatastoreSystem != null;
         mRemoveLink.Enabled = canChange && selected;
         mRefreshLink.Enabled = canChange && mStorageSystem != null;
         mPropertiesLink.Enabled = selected && mStorageSystem != null;
      }

      /// <summary>Whether the host answers now, read from the host itself.</summary>
      private bool IsHostConnectedNow
      {
         get
         {
            Vmomi.HostSystem host = ManagedObject as Vmomi.HostSystem;
            // A host without runtime information counts as not connected.
            return host != null && host.GetRuntime() != null &&
                   host.GetRuntime().ConnectionState == Vmomi.HostSystem.ConnectionState.connected;
         }
      }

      #endregion

      #region Details

      private DatastoreList.DatastoreItemInfo SelectedInfo
      {
         get
         {
            ListView list = mDatastoreView.List;
            // Only the first selected row counts; with no selection the actions and details see
            // null.
            return list.SelectedItems.Count == 0 ? null : mDatastoreView.GetDSItemInfo(list.SelectedItems[0]);
         }
      }

      private void ClearDetails()
      {
         // Controls.Clear only detaches the details controls, so each one is disposed here as
         // well. Nulling the fields tells OnProperties that no details are shown.
         mDetailsPanel.Controls.Clear();
         if (mVmfsDetails != null)
         {
            mVmfsDetails.Dispose();
            mVmfsDetails = null;
         }
         if (mNasDetails != null)
         {
            mNasDetails.Dispose();
            mNasDetails = null;
         }
      }

      /// <summary>Shows the details of the datastore selected: VMFS, network or local.</summary>
      private void OnSelectionChanged(object sender, EventArgs e)
      {
         // The details are always rebuilt. If the selection is lost or has no summary, the panel
         // stays empty and the links match the empty selection.
         ClearDetails();
         SetLinkState();
         DatastoreList.DatastoreItemInfo info = SelectedInfo;
         if (info == null || info.summary == null)
         {
            return;
         }
         try
         {
            // A NAS volume gets the network details. Anything else gets the VMFS control, which
            // renders full VMFS details when the storage system is known, a local summary when
            // only the info is present, and otherwise stays empty.
            if (info.fsv is NasVolume)
            {
               mNasDetails = new DetailsNasDatastore();
               mNasDetails.Dock = DockStyle.Top;
               mDetailsPanel.Controls.Add(mNasDetails);
               mNasDetails.RenderNasDetails(info);
            }
            else
            {
               mVmfsDetails = new DetailsVmfsDatastore();
               mVmfsDetails.Dock = DockStyle.Top;
               mDetailsPanel.Controls.Add(mVmfsDetails);
               if (info.fsv is VmfsVolume && mStorageSystem != null)
               {
                  // The device info is fetched from the host again on every selection change.
                  mVmfsDetails.RenderVmfsDetails(mStorageSystem, info, mStorageSystem.GetStorageDeviceInfo());
               }
               else if (info.info != null)
               {
                  mVmfsDetails.RenderLocalDetails(info);
               }
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>A change of the selected datastore (a rename) shows its details again.</summary>
      private void OnDatastorePropertyChanged(ListViewItem item, object sender)
      {
         // Only a change to the selected row redraws the details; changes to other rows leave them
         // as they are.
         if (item.Selected)
         {
            OnSelectionChanged(sender, EventArgs.Empty);
         }
      }

      #endregion

      #region Links

      /// <summary>
      /// Runs the add-storage wizard on the host; true when storage was added.
      /// </summary>
      public bool AddStorage()
      {
         // Without both systems the wizard cannot run, and false tells the caller nothing was
         // added.
         if (mStorageSystem == null || mDatastoreSystem == null)
         {
            return false;
         }
         try
         {
            // The wizard is given the current device info and disposed when Run returns; Run's
            // result is returned unchanged.
            using (AddDatastoreWizard wizard = new AddDatastoreWizard(mStorageSystem, mDatastoreSystem, false))
            {
               wizard.StorageInfo = mStorageSystem.GetStorageDeviceInfo();
               return wizard.Run(Globals.TheApp);
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            return false;
         }
      }

      private void OnAddStorage(object sender, LinkLabelLinkClickedEventArgs e)
      {
         AddStorage();
      }

      /// <summary>Removes the datastore from the host, after the user agrees.</summary>
      private void OnRemove(object sender, LinkLabelLinkClickedEventArgs e)
      {
         DatastoreList.DatastoreItemInfo info = SelectedInfo;
         if (info == null || info.datastore == null)
         {
            return;
         }
         // The summary's name is used when present; otherwise the name is read from the datastore
         // object itself.
         string name = info.summary == null ? info.datastore.GetName() : info.summary.Name;
         // Button2 makes No the default answer, so pressing Enter does not remove the datastore.
         if (DialogResult.Yes != VpxClientCommon.Util.Dialogs.ShowWarning(
                string.Format(Resource.GetString("HostConfig.Storage.SureRemove"), name),
                Resource.GetString("HostConfig.Storage.RemoveDatastore"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
         {
            return;
         }
         // The removal runs asynchronously and its errors go to AsyncError.Handler; the list is
         // not changed here.
         mDatastoreSystem.RemoveDatastore(info.datastore, new MethodInvocationReturnHandler(VpxClient.Common.Util.AsyncError.Handler));
      }

      private void OnRefresh(object sender, LinkLabelLinkClickedEventArgs e)
      {
         try
         {
            // Rescans for VMFS volumes, then refreshes the storage system. The cursor is restored
            // in finally even when either call throws.
            Cursor.Current = Cursors.WaitCursor;
            mStorageSystem.RescanVmfs();
            mStorageSystem.Refresh();
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      private void OnProperties(object sender, EventArgs e)
      {
         DatastoreList.DatastoreItemInfo info = SelectedInfo;
         // The disk partitions are passed from the VMFS details control when one is shown,
         // otherwise null.
         if (info == null || mStorageSystem == null)
         {
            return;
         }
         DatastoresAndVolumes.Util.ShowDatastoreProperty(mDatastoreSystem, mStorageSystem, info,
                                                         mVmfsDetails == null ? null : mVmfsDetails.ArrDiskPartitions);
      }

      #endregion
   }
}
