/*
 * Dialog that edits where a host's virtual machines put their swap files. The caller sets the
 * placement, cluster flag, compute resource, host, datastore rows and current datastore. OnLoad
 * then checks the radio that matches the placement and enables the list only for the datastore
 * choice. ApplyChanges writes a changed placement to the compute resource unless the host is in a
 * cluster. It writes a changed datastore to the host's datastore system only when the datastore
 * radio is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Vmomi;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Edits where the host's virtual machines keep their swap files: in each machine's directory,
   /// or on a datastore of the host chosen from the list. The placement belongs to the host's
   /// compute resource; a host in a cluster follows its cluster, so there only the datastore can
   /// be chosen. OK writes what changed: the placement to the compute resource, the datastore to
   /// the host.
   /// </summary>
   public class VMSwapfileLocationForm : FormPropertiesBase
   {
      #region Fields

      private Label mLabelInfo;
      private RadioButton mRadioVmDirectory;
      private RadioButton mRadioDatastore;
      private ListView mListDatastores;
      private ColumnHeader mColumnName;
      private ColumnHeader mColumnCapacity;
      private ColumnHeader mColumnFree;
      private ColumnHeader mColumnType;

      /// <summary>
      /// RefreshForm checks the datastore radio only for hostLocal and the directory radio for any
      /// other value; ApplyChanges writes the placement only when the choice differs from this.
      /// </summary>
      private Vmomi.Vm.ConfigInfo.SwapPlacementType mPlacement = Vmomi.Vm.ConfigInfo.SwapPlacementType.vmDirectory;
      private bool mIsHostInCluster;
      /// <summary>
      /// This is the host's current swap datastore; it is compared by reference with row Tags, both
      /// to select a row and to decide whether ApplyChanges writes a datastore.
      /// </summary>
      private Datastore mSelectedDatastore;
      private ComputeResource mComputeResource;
      private HostSystem mHostSystem;

      #endregion

      #region Constructor

      public VMSwapfileLocationForm()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_VMSWAP;
         // Both radios share one handler, so every change of choice updates whether the list is
         // enabled.
         mRadioVmDirectory.CheckedChanged += new EventHandler(mRadio_CheckedChanged);
         mRadioDatastore.CheckedChanged += new EventHandler(mRadio_CheckedChanged);
      }

      private void InitializeComponent()
      {
         mLabelInfo = new Label();
         mRadioVmDirectory = new RadioButton();
         mRadioDatastore = new RadioButton();
         mListDatastores = new ListView();
         mColumnName = new ColumnHeader();
         mColumnCapacity = new ColumnHeader();
         mColumnFree = new ColumnHeader();
         mColumnType = new ColumnHeader();
         SuspendLayout();

         mLabelInfo.Location = new Point(12, 10);
         mLabelInfo.Size = new Size(476, 32);
         mLabelInfo.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Info");
         mLabelInfo.Name = "mLabelInfo";

         mRadioVmDirectory.Location = new Point(12, 46);
         mRadioVmDirectory.Size = new Size(476, 20);
         mRadioVmDirectory.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.VMDirectory");
         mRadioVmDirectory.Name = "mRadioVmDirectory";

         mRadioDatastore.Location = new Point(12, 70);
         mRadioDatastore.Size = new Size(476, 20);
         mRadioDatastore.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Datastore");
         mRadioDatastore.Name = "mRadioDatastore";

         mColumnName.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Name");
         mColumnName.Width = 180;
         mColumnCapacity.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Capacity");
         mColumnCapacity.Width = 90;
         mColumnCapacity.TextAlign = HorizontalAlignment.Right;
         mColumnFree.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Free");
         mColumnFree.Width = 90;
         mColumnFree.TextAlign = HorizontalAlignment.Right;
         mColumnType.Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Type");
         mColumnType.Width = 90;

         mListDatastores.Location = new Point(30, 94);
         mListDatastores.Size = new Size(458, 180);
         mListDatastores.View = View.Details;
         mListDatastores.FullRowSelect = true;
         mListDatastores.HideSelection = false;
         mListDatastores.MultiSelect = false;
         mListDatastores.Columns.AddRange(new ColumnHeader[] { mColumnName, mColumnCapacity, mColumnFree, mColumnType });
         mListDatastores.Name = "mListDatastores";

         ClientSize = new Size(500, 320);
         Controls.Add(mLabelInfo);
         Controls.Add(mRadioVmDirectory);
         Controls.Add(mRadioDatastore);
         Controls.Add(mListDatastores);
         Text = Resource.GetString("HostConfig.VMSwapfileLocationForm.Title");
         Name = "VMSwapfileLocationForm";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The placement shown when the dialog opens.</summary>
      public Vmomi.Vm.ConfigInfo.SwapPlacementType SwapFilePlacement
      {
         get { return mPlacement; }
         set { mPlacement = value; }
      }

      /// <summary>With a host in a cluster the placement is the cluster's and cannot be changed here.</summary>
      public bool IsHostPresentInCluster
      {
         get { return mIsHostInCluster; }
         set { mIsHostInCluster = value; }
      }

      /// <summary>The compute resource that holds the placement.</summary>
      public ComputeResource ComputeResource
      {
         get { return mComputeResource; }
         set { mComputeResource = value; }
      }

      /// <summary>The host whose swap datastore is chosen.</summary>
      public HostSystem HostSystem
      {
         get { return mHostSystem; }
         set { mHostSystem = value; }
      }

      #endregion

      #region Methods

      /// <summary>The datastores that can take swap files (one row each).</summary>
      public void SetDatastoreArray(Vmomi.Vm.DatastoreInfoArray datastores)
      {
         mListDatastores.Items.Clear();
         if (datastores == null)
         {
            return;
         }
         foreach (Vmomi.Vm.DatastoreInfo info in datastores)
         {
            Datastore.Summary summary = info.Datastore;
            // The summary's name is preferred; without one the row shows the info's own name.
            ListViewItem item = new ListViewItem(summary != null && summary.Name != null ? summary.Name : info.Name);
            item.SubItems.Add(summary == null ? string.Empty : Format.Storage(summary.Capacity));
            item.SubItems.Add(summary == null ? string.Empty : Format.Storage(summary.FreeSpace));
            item.SubItems.Add(summary == null || summary.Type == null ? string.Empty : summary.Type);
            // A row without a summary gets a null Tag, so it never matches the selected datastore,
            // and choosing it yields no datastore.
            item.Tag = summary == null ? null : summary.Datastore;
            mListDatastores.Items.Add(item);
         }
         // SetDatastoreArray and SetSelectedDatastore both reselect, so the caller may call either
         // one first.
         SelectDatastoreRow();
      }

      /// <summary>The host's swap datastore now (null: none chosen).</summary>
      public void SetSelectedDatastore(Datastore datastore)
      {
         mSelectedDatastore = datastore;
         SelectDatastoreRow();
      }

      private void SelectDatastoreRow()
      {
         foreach (ListViewItem item in mListDatastores.Items)
         {
            // Every row is set, which also clears a stale selection; with no datastore, no row is
            // selected.
            item.Selected = mSelectedDatastore != null && item.Tag == mSelectedDatastore;
            if (item.Selected)
            {
               item.EnsureVisible();
            }
         }
      }

      private Datastore ChosenDatastore
      {
         get
         {
            // MultiSelect is off, so the first selected row is the only one.
            return mListDatastores.SelectedItems.Count == 0 ? null : mListDatastores.SelectedItems[0].Tag as Datastore;
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         // This runs before base.OnLoad so the radios and list are already set when the form's
         // load handlers run.
         RefreshForm();
         base.OnLoad(e);
      }

      protected override void RefreshForm()
      {
         if (mPlacement == Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal)
         {
            mRadioDatastore.Checked = true;
         }
         else
         {
            mRadioVmDirectory.Checked = true;
         }
         // In a cluster both radios are disabled but keep the checked state taken from the
         // placement.
         mRadioVmDirectory.Enabled = !mIsHostInCluster;
         mRadioDatastore.Enabled = !mIsHostInCluster;
         SetEnabledStates();
      }

      private void mRadio_CheckedChanged(object sender, EventArgs e)
      {
         SetEnabledStates();
      }

      private void SetEnabledStates()
      {
         mListDatastores.Enabled = mRadioDatastore.Checked;
      }

      protected override bool ValidateForm()
      {
         // The host's page shows this choice without a datastore only in a cluster or on a host connection.
         if (mRadioDatastore.Checked && ChosenDatastore == null && !mIsHostInCluster
             && !VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // After the error the list gets focus and false is returned, so the user can pick a
            // row.
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("HostConfig.VMSwapfileLocationForm.SelectDatastore"),
                                                  Resource.GetString("Common.Util.Error"));
            mListDatastores.Focus();
            return false;
         }
         return true;
      }

      protected override void ApplyChanges()
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            // The checked radio decides the placement: the datastore radio means hostLocal,
            // anything else means vmDirectory.
            Vmomi.Vm.ConfigInfo.SwapPlacementType placement = mRadioDatastore.Checked
               ? Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal
               : Vmomi.Vm.ConfigInfo.SwapPlacementType.vmDirectory;
            // In a cluster, or without a compute resource, the placement is never written, and an
            // unchanged placement is not written either.
            if (!mIsHostInCluster && mComputeResource != null && placement != mPlacement)
            {
               ComputeResource.ConfigSpec spec = new ComputeResource.ConfigSpec();
               spec.VmSwapPlacement = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(placement);
               mComputeResource.ReconfigureEx(spec, true);
            }
            // The datastore is written only under the datastore placement and only when the chosen
            // row's datastore differs by reference; a row with no datastore, or no selection,
            // passes null.
            if (placement == Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal && mHostSystem != null
                && ChosenDatastore != mSelectedDatastore)
            {
               Vmomi.Host.ConfigManager configManager = mHostSystem.GetConfigManager();
               // Without a config manager or datastore system, the datastore change is skipped.
               if (configManager != null && configManager.DatastoreSystem != null)
               {
                  configManager.DatastoreSystem.UpdateLocalSwapDatastore(ChosenDatastore);
               }
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            // The result is set to None so the dialog is not left with an OK result after a failed
            // write.
            DialogResult = DialogResult.None;
         }
         finally
         {
            // The cursor is restored whether or not a write failed.
            Cursor = Cursors.Default;
         }
      }

      #endregion
   }
}
