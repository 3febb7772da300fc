/*
 * Shows a list of download items in a dialog and tracks a background download run in it. Attach
 * copies the items, OnLoad builds one row per item with empty status and error cells, and
 * StartDownloadThread hands the same list and this form to a BackgroundDownloadManager. That
 * manager reports back through the public On... callbacks and the certificate callbacks. Each
 * callback, when it arrives off the UI thread, re-enters itself through Control.Invoke, so the
 * worker waits until the UI work, including any certificate dialog, is done. A null end
 * notification re-enables Close and Retry, and Retry restarts the run with only the items that are
 * not yet complete.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;

using EvteTo.CustomControls;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Help = VpxClient.Common.Util.Help;

namespace VpxClient.Admin
{
   internal class FormDownloadManager : Form, IForegroundDownloadManager
   {
      #region Private Variables

      /// <summary>
      /// Subitem indexes within a row: index 0 is the item text set from SourceName, 1 holds the
      /// status text and 2 holds the error text. CreateListViewItem adds the two empty subitems so
      /// these indexes exist before any update writes to them.
      /// </summary>
      private static readonly int SUBITEM_STATUS = 1;
      private static readonly int SUBITEM_ERROR = 2;

      /// <summary>
      /// Resource key for the error text shown when an item's status is Missing and it carries no
      /// exception.
      /// </summary>
      private static readonly string TEXT_MISSED_BUNDLE = "Admin.FormDownloadManager.LogBundle";

      /// <summary>
      /// When either flag is true, both certificate callbacks accept a certificate problem without
      /// showing a dialog.
      /// </summary>
      private bool mAutoIgnore = false;
      private bool mIgnoreAll = false;
      private BackgroundDownloadManager mBackgroundDownloadManager = null;
      /// <summary>
      /// Items of the current run. Attach replaces this list, and RetryDownload narrows it to the
      /// items that did not complete.
      /// </summary>
      private ArrayList mDownloadItems = new ArrayList();
      /// <summary>
      /// Set to the item most recently passed to OnDownloadBegin on the UI thread.
      /// </summary>
      private IDownloadItem mCurrentDownloadItem;
      private System.ComponentModel.IContainer components;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExHost;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExStatus;
      private EvteTo.CustomControls.ListViewEx mListViewEx;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExError;
      private System.Windows.Forms.Button mButtonRetry;
      private System.Windows.Forms.Label mLabelError;
      private System.Windows.Forms.Label mLabelFolder;
      private System.Windows.Forms.Label mLabelFile;
      private EvteTo.CustomControls.PanelEx mPanelExTop;
      private System.Windows.Forms.GroupBox mGroupBoxDetails;
      private System.Windows.Forms.Label mLabelFolderTitle;
      private System.Windows.Forms.Label mLabelErrorTitle;
      private System.Windows.Forms.Label mLabelFileTitle;
      private System.Windows.Forms.Button mButtonClose;
      private System.Windows.Forms.Button mHelpButton;

      #endregion

      #region Constructor
      public FormDownloadManager()
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }
      #endregion

      #region IForegroundDownloadManager implementation
      public void Attach(System.Collections.ICollection downloadItems)
      {
         // The items are copied into a new ArrayList, so later changes to the caller's collection
         // do not reach this form. The rows are only built in OnLoad, so Attach must come before
         // the form is shown for its items to appear.
         mDownloadItems = new ArrayList(downloadItems);
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad (e);
         // Leaves the designer surface alone: there are no items or worker there.
         if (this.DesignMode)
            return;

         // Both buttons stay disabled until OnDownloadEnd is called with null or a retry finds
         // nothing to do.
         mButtonClose.Enabled = false;
         mButtonRetry.Enabled = false;
         PopulateListViewEx();
      }
      
      public void StartDownloadThread()
      {
         // A new manager is built on every call, including each retry, and it gets whatever
         // mDownloadItems holds at that moment.
         mBackgroundDownloadManager = new BackgroundDownloadManager(mDownloadItems, this);
         mBackgroundDownloadManager.StartDownloadThread();
      }
      #endregion

      #region Private Methods
      private void PopulateListViewEx()
      {
         // Existing rows are cleared first, so a second load does not duplicate them.
         mListViewEx.RemoveItems(false);
         if (mDownloadItems != null)
         {
            mListViewEx.BeginUpdate();
            foreach (IDownloadItem item in mDownloadItems)
            {
               CreateListViewItem(item);
            }
            mListViewEx.EndUpdate();
         }
      }

      private void CreateListViewItem(IDownloadItem downloadItem)
      {
         ListViewItem item = mListViewEx.AddItem(downloadItem.SourceName, -1);
         item.SubItems.Add(String.Empty);
         item.SubItems.Add(String.Empty);
         // The download item is stored as the row tag; LookupListViewItem and UpdateItemLabels map
         // a row back to its item through this tag.
         mListViewEx.SetItemTag(item, downloadItem);
         mListViewEx.Items.Add(item);
         // Fills the new row's status and error cells from the item's current state, which may
         // already be set on a retried item.
         UpdateStatusDisplay(downloadItem);
         UpdateErrorDisplay(downloadItem);
      }

      // Add item into the items collection
      public void AddExternalItem(IDownloadItem downloadItem)
      {
         // Only a row is created; mDownloadItems is left as it was, so RetryDownload does not
         // consider this item.
         CreateListViewItem(downloadItem);
      }

      protected override void Dispose(bool disposing)
      {
         // Only the designer container is disposed here; the base Form disposes the child
         // controls.
         if (disposing)
         {
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void UpdateErrorDisplay(IDownloadItem downloadItem)
      {
         if (downloadItem != null)
         {
            ListViewItem item = LookupListViewItem(downloadItem);
            // Items with no matching row, such as those reported before OnLoad, are skipped
            // silently.
            if (item != null)
            {
               // The old text is cleared first so that a message from an earlier attempt does not
               // remain after a success. An exception message takes priority over the Missing
               // text.
               item.SubItems[SUBITEM_ERROR].Text = String.Empty;
               if (downloadItem.Exception != null)
               {
                  item.SubItems[SUBITEM_ERROR].Text
                     = downloadItem.Exception.Message;
               }
               else if (EnumDownloadStatus.Missing == downloadItem.DownloadStatus)
               {
                  item.SubItems[SUBITEM_ERROR].Text
                     = Resource.GetString(TEXT_MISSED_BUNDLE);
               }
            }
         }
      }

      private void UpdateStatusDisplay(IDownloadItem downloadItem)
      {
         if (downloadItem != null)
         {
            ListViewItem item = LookupListViewItem(downloadItem);
            if (item != null)
            {
               UpdateStatusDisplay(downloadItem, item);
            }
         }
      }

      // Update status display
      private void UpdateStatusDisplay(IDownloadItem downloadItem, ListViewItem item)
      {
         string statusDescription = GetStatusDescription(downloadItem.DownloadStatus);
         item.SubItems[SUBITEM_STATUS].Text = statusDescription;
      }

      private delegate void DownloadItemDelegate(IDownloadItem downloadItem);

      public void OnDownloadBegin(IDownloadItem downloadItem)
      {
         // The worker thread calls this method. Invoke blocks until the UI thread has run the same
         // method, so the rows are updated before the worker goes on.
         if (this.InvokeRequired)
         {
            InvokeOnDownloadBegin(downloadItem);
            return ;
         }
         
         mCurrentDownloadItem = downloadItem;
         // Moves the selection to the item now being downloaded.
         mListViewEx.SelectItem(downloadItem);
         UpdateStatusDisplay(downloadItem);
         UpdateErrorDisplay(downloadItem);
      }

      private void InvokeOnDownloadBegin(IDownloadItem downloadItem)
      {
         this.Invoke(new DownloadItemDelegate(OnDownloadBegin), new object[] { downloadItem });
      }

      public void OnDownloadEnd(IDownloadItem downloadItem)
      {
         if (this.InvokeRequired)
         {
            InvokeOnDownloadEnd(downloadItem);
            return ;
         }
         
         // A null item marks the end of the whole run rather than of one item: nothing is redrawn,
         // and Close and Retry become usable.
         if (downloadItem != null)
         {
            UpdateStatusDisplay(downloadItem);
            UpdateErrorDisplay(downloadItem);
         }
         else
         {
            mButtonClose.Enabled = true;
            mButtonRetry.Enabled = true;
         }
      }

      private void InvokeOnDownloadEnd(IDownloadItem downloadItem)
      {
         this.Invoke(new DownloadItemDelegate(OnDownloadEnd), new object[] { downloadItem });
      }

      private ListViewItem LookupListViewItem(IDownloadItem downloadItem)
      {
         foreach (ListViewItem item in mListViewEx.Items)
         {
            object tag = mListViewEx.GetItemTag(item);
            // Matches by reference on the stored tag, scanning every row, so each status update
            // costs time in proportion to the row count.
            if ( tag == downloadItem)
            {
               return item;
            }
         }
         return null;
      }

      private delegate bool DelegateCheckValidationResult(IDownloadItem downloadItem,
         ServicePoint servicePoint,
         X509Certificate x509Certificate,
         WebRequest webRequest,
         int problem);

      private delegate bool DelegateQueryIgnoreError();

      public bool OnCheckValidationResult(IDownloadItem downloadItem,
                                          ServicePoint servicePoint,
                                          X509Certificate x509Certificate,
                                          WebRequest webRequest,
                                          int problem)
      {
         if (this.InvokeRequired)
         {
            return InvokeOnCheckValidationResult(downloadItem, servicePoint, 
               x509Certificate, webRequest,  problem);
         }
         
         // When either ignore flag is set, any certificate problem is accepted without asking the
         // user.
         if (mAutoIgnore || mIgnoreAll)
         {
            return true;
         }

         using (FormCertificateProblem form = new FormCertificateProblem (
            downloadItem, servicePoint, x509Certificate, webRequest, problem))
         {
            // The dialog is modal on the UI thread while the worker stays blocked inside Invoke.
            // The problem counts as accepted only if the dialog closes with OK; any other result
            // rejects it.
            form.ShowDialog(this);
            return (DialogResult.OK == form.DialogResult);
         }
      }

      private bool InvokeOnCheckValidationResult(IDownloadItem downloadItem,
                                                 ServicePoint servicePoint,
                                                 X509Certificate x509Certificate,
                                                 WebRequest webRequest,
                                                 int problem)
      {
         // Invoke returns the handler's result as an object, and it is cast back to bool here.
         return (bool) this.Invoke(new DelegateCheckValidationResult(OnCheckValidationResult),
            new object[] { downloadItem, servicePoint, 
                           x509Certificate, webRequest, problem });
      }

      public void OnDownloadException(IDownloadItem downloadItem, Exception ex)
      {
         if (this.InvokeRequired)
         {
            InvokeOnDownloadException(downloadItem, ex);
            return ;
         }
         // Only the item's own state is shown. The ex argument is not displayed directly, so the
         // error cell shows ex only if the item's Exception property holds it.
         UpdateStatusDisplay(downloadItem);
         UpdateErrorDisplay(downloadItem);
      }

      private string GetStatusDescription(EnumDownloadStatus status)
      {
         string description = string.Empty;
         switch (status)
         {
            case EnumDownloadStatus.Complete :
               description = Resource.GetString("Admin.FormDownloadManager.Complete");
               break;
            case EnumDownloadStatus.Failed :
               description = Resource.GetString("Admin.FormDownloadManager.Failed");
               break;
            case EnumDownloadStatus.Pending :
               description = Resource.GetString("Admin.FormDownloadManager.Pending");
               break;
            case EnumDownloadStatus.Progress :
               description = Resource.GetString("Admin.FormDownloadManager.Progress");
               break;
            case EnumDownloadStatus.Started :
               description = Resource.GetString("Admin.FormDownloadManager.Started");
               break;
            case EnumDownloadStatus.Timeout :
               description = Resource.GetString("Admin.FormDownloadManager.Timeout");
               break;
            case EnumDownloadStatus.Missing :
               description = Resource.GetString("Admin.FormDownloadManager.Missing");
               break;
            default:
               // A status with no case here trips the debug assertion, and the status cell is left
               // empty.
               VpxDebug.Assert(false, "Missed EnumDownloadStatus value");
               break;
         }
         return description;
      }

      private delegate void DelegateOnDownloadException(IDownloadItem item, Exception ex);
      private void InvokeOnDownloadException(IDownloadItem item, Exception exception)
      {
         this.Invoke(new DelegateOnDownloadException(OnDownloadException), new object[] {item, exception});
      }
      #endregion

      /// <summary>
      /// Designer-built layout. Retry is the AcceptButton and Close is the CancelButton, and Close
      /// carries DialogResult.OK.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDownloadManager));
         this.mListViewEx = new EvteTo.CustomControls.ListViewEx();
         this.mColumnHeaderExHost = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnHeaderExStatus = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnHeaderExError = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mButtonClose = new System.Windows.Forms.Button();
         this.mButtonRetry = new System.Windows.Forms.Button();
         this.mPanelExTop = new EvteTo.CustomControls.PanelEx();
         this.mGroupBoxDetails = new System.Windows.Forms.GroupBox();
         this.mLabelFolder = new System.Windows.Forms.Label();
         this.mLabelFolderTitle = new System.Windows.Forms.Label();
         this.mLabelErrorTitle = new System.Windows.Forms.Label();
         this.mLabelFileTitle = new System.Windows.Forms.Label();
         this.mLabelError = new System.Windows.Forms.Label();
         this.mLabelFile = new System.Windows.Forms.Label();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.mPanelExTop.SuspendLayout();
         this.mGroupBoxDetails.SuspendLayout();
         this.SuspendLayout();
         // 
         // mListViewEx
         // 
         resources.ApplyResources(this.mListViewEx, "mListViewEx");
         this.mListViewEx.AntiAliasedText = false;
         this.mListViewEx.ApplyMultiSelectionChanges = false;
         this.mListViewEx.AutoResizeVertical = false;
         this.mListViewEx.AutoSizeLastCol = false;
         this.mListViewEx.CacheFilteredItems = false;
         this.mListViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mListViewEx.CenterDraw = true;
         this.mListViewEx.ChangeSelectionOnRightClick = true;
         this.mListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.mColumnHeaderExHost,
                                                                                      this.mColumnHeaderExStatus,
                                                                                      this.mColumnHeaderExError});
         this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExHost);
         this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExStatus);
         this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExError);
         this.mListViewEx.DefaultFilterColumns = null;
         this.mListViewEx.DefaultImageColumn = 0;
         this.mListViewEx.DefaultImageColumnIndex = -1;
         this.mListViewEx.DefaultInlineEditColumnIndex = -1;
         this.mListViewEx.DefaultShowFiltering = false;
         this.mListViewEx.DesignProp = true;
         this.mListViewEx.DisplayMessage = "";
         this.mListViewEx.DoubleBuffer = true;
         this.mListViewEx.DrawGrid = false;
         this.mListViewEx.EnableContextMenu = true;
         this.mListViewEx.EnableDelete = false;
         this.mListViewEx.EnableDrag = true;
         this.mListViewEx.EnableRename = true;
         this.mListViewEx.EnableSetRedraw = true;
         this.mListViewEx.EnableShowInView = false;
         this.mListViewEx.EnableShowInViewColor = false;
         this.mListViewEx.EnableSubitemSelection = false;
         this.mListViewEx.EndDrag = false;
         this.mListViewEx.EndTrack = false;
         this.mListViewEx.EscapeEdit = false;
         this.mListViewEx.FullRowSelect = true;
         this.mListViewEx.HasEmbeddedControls = false;
         this.mListViewEx.HeaderColumnsWidthProp = "";
         this.mListViewEx.HeaderControlHeight = 17;
         this.mListViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.System;
         this.mListViewEx.InitialExpandState = true;
         this.mListViewEx.InsertItems = false;
         this.mListViewEx.IntegralHeight = false;
         this.mListViewEx.ItemHeight = 17;
         this.mListViewEx.Loading = false;
         this.mListViewEx.MaxLengthInlineEditing = 80;
         this.mListViewEx.MultiSelect = false;
         this.mListViewEx.Name = "mListViewEx";
         this.mListViewEx.RemovingItems = false;
         this.mListViewEx.SavePropWhenDestroyed = false;
         this.mListViewEx.SavePropWhenModified = true;
         this.mListViewEx.ShowLines = false;
         this.mListViewEx.SortedColumnProp = "";
         this.mListViewEx.SubitemSelectionIndex = -1;
         this.mListViewEx.UseCompatibleStateImageBehavior = false;
         this.mListViewEx.UseHeaderFont = true;
         this.mListViewEx.View = System.Windows.Forms.View.Details;
         this.mListViewEx.SelectedIndexChanged += new System.EventHandler(this.mListViewEx_SelectedIndexChanged);
         // 
         // mColumnHeaderExHost
         // 
         this.mColumnHeaderExHost.AllowDuplicateText = true;
         this.mColumnHeaderExHost.AntiAliasedText = false;
         this.mColumnHeaderExHost.CanCollapseExpand = false;
         this.mColumnHeaderExHost.CanDrag = true;
         this.mColumnHeaderExHost.CanEdit = false;
         this.mColumnHeaderExHost.CanResize = true;
         this.mColumnHeaderExHost.CanSort = true;
         this.mColumnHeaderExHost.CheckBoxImage = null;
         this.mColumnHeaderExHost.CheckBoxImageCount = 5;
         this.mColumnHeaderExHost.CheckBoxState = EvteTo.CustomControls.CheckBoxState.NoCheckBox;
         this.mColumnHeaderExHost.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExHost.CollapseExpandImage = null;
         this.mColumnHeaderExHost.CollapseExpandImageCount = 2;
         this.mColumnHeaderExHost.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExHost.ColumnImage = null;
         this.mColumnHeaderExHost.ColumnImageCount = 1;
         this.mColumnHeaderExHost.ColumnImageCountEx = 1;
         this.mColumnHeaderExHost.ColumnImageEx = null;
         this.mColumnHeaderExHost.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnHeaderExHost.Custom = false;
         this.mColumnHeaderExHost.Disabled = false;
         this.mColumnHeaderExHost.HasCheckBox = false;
         this.mColumnHeaderExHost.HasMultiLineText = false;
         this.mColumnHeaderExHost.HasRadioButton = false;
         this.mColumnHeaderExHost.HdrColumnImageCount = 1;
         this.mColumnHeaderExHost.HdrImageIndex = 0;
         this.mColumnHeaderExHost.HeaderImage = null;
         this.mColumnHeaderExHost.Hidden = false;
         this.mColumnHeaderExHost.ImageOffset = 4;
         this.mColumnHeaderExHost.IntegralHeight = false;
         this.mColumnHeaderExHost.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverColor;
         this.mColumnHeaderExHost.LinkColor = System.Drawing.Color.Blue;
         this.mColumnHeaderExHost.LinkLabel = false;
         this.mColumnHeaderExHost.RadioButtonImage = null;
         this.mColumnHeaderExHost.RadioButtonImageCount = 4;
         this.mColumnHeaderExHost.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExHost.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnHeaderExHost, "mColumnHeaderExHost");
         this.mColumnHeaderExHost.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnHeaderExHost.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExHost.ValidateValue = false;
         this.mColumnHeaderExHost.WidthEx = 214;
         // 
         // mColumnHeaderExStatus
         // 
         this.mColumnHeaderExStatus.AllowDuplicateText = true;
         this.mColumnHeaderExStatus.AntiAliasedText = false;
         this.mColumnHeaderExStatus.CanCollapseExpand = false;
         this.mColumnHeaderExStatus.CanDrag = true;
         this.mColumnHeaderExStatus.CanEdit = false;
         this.mColumnHeaderExStatus.CanResize = true;
         this.mColumnHeaderExStatus.CanSort = true;
         this.mColumnHeaderExStatus.CheckBoxImage = null;
         this.mColumnHeaderExStatus.CheckBoxImageCount = 5;
         this.mColumnHeaderExStatus.CheckBoxState = EvteTo.CustomControls.CheckBoxState.NoCheckBox;
         this.mColumnHeaderExStatus.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExStatus.CollapseExpandImage = null;
         this.mColumnHeaderExStatus.CollapseExpandImageCount = 2;
         this.mColumnHeaderExStatus.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExStatus.ColumnImage = null;
         this.mColumnHeaderExStatus.ColumnImageCount = 1;
         this.mColumnHeaderExStatus.ColumnImageCountEx = 1;
         this.mColumnHeaderExStatus.ColumnImageEx = null;
         this.mColumnHeaderExStatus.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnHeaderExStatus.Custom = false;
         this.mColumnHeaderExStatus.Disabled = false;
         this.mColumnHeaderExStatus.HasCheckBox = false;
         this.mColumnHeaderExStatus.HasMultiLineText = false;
         this.mColumnHeaderExStatus.HasRadioButton = false;
         this.mColumnHeaderExStatus.HdrColumnImageCount = 1;
         this.mColumnHeaderExStatus.HdrImageIndex = 0;
         this.mColumnHeaderExStatus.HeaderImage = null;
         this.mColumnHeaderExStatus.Hidden = false;
         this.mColumnHeaderExStatus.ImageOffset = 4;
         this.mColumnHeaderExStatus.IntegralHeight = false;
         this.mColumnHeaderExStatus.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverColor;
         this.mColumnHeaderExStatus.LinkColor = System.Drawing.Color.Blue;
         this.mColumnHeaderExStatus.LinkLabel = false;
         this.mColumnHeaderExStatus.RadioButtonImage = null;
         this.mColumnHeaderExStatus.RadioButtonImageCount = 4;
         this.mColumnHeaderExStatus.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExStatus.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnHeaderExStatus, "mColumnHeaderExStatus");
         this.mColumnHeaderExStatus.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnHeaderExStatus.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExStatus.ValidateValue = false;
         this.mColumnHeaderExStatus.WidthEx = 163;
         // 
         // mColumnHeaderExError
         // 
         this.mColumnHeaderExError.AllowDuplicateText = false;
         this.mColumnHeaderExError.AntiAliasedText = false;
         this.mColumnHeaderExError.CanCollapseExpand = false;
         this.mColumnHeaderExError.CanDrag = true;
         this.mColumnHeaderExError.CanEdit = false;
         this.mColumnHeaderExError.CanResize = true;
         this.mColumnHeaderExError.CanSort = true;
         this.mColumnHeaderExError.CheckBoxImage = null;
         this.mColumnHeaderExError.CheckBoxImageCount = 5;
         this.mColumnHeaderExError.CheckBoxState = EvteTo.CustomControls.CheckBoxState.NoCheckBox;
         this.mColumnHeaderExError.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExError.CollapseExpandImage = null;
         this.mColumnHeaderExError.CollapseExpandImageCount = 2;
         this.mColumnHeaderExError.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExError.ColumnImage = null;
         this.mColumnHeaderExError.ColumnImageCount = 1;
         this.mColumnHeaderExError.ColumnImageCountEx = 1;
         this.mColumnHeaderExError.ColumnImageEx = null;
         this.mColumnHeaderExError.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Name;
         this.mColumnHeaderExError.Custom = false;
         this.mColumnHeaderExError.Disabled = false;
         this.mColumnHeaderExError.HasCheckBox = false;
         this.mColumnHeaderExError.HasMultiLineText = false;
         this.mColumnHeaderExError.HasRadioButton = false;
         this.mColumnHeaderExError.HdrColumnImageCount = 1;
         this.mColumnHeaderExError.HdrImageIndex = 0;
         this.mColumnHeaderExError.HeaderImage = null;
         this.mColumnHeaderExError.Hidden = false;
         this.mColumnHeaderExError.ImageOffset = 4;
         this.mColumnHeaderExError.IntegralHeight = false;
         this.mColumnHeaderExError.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverColor;
         this.mColumnHeaderExError.LinkColor = System.Drawing.Color.Blue;
         this.mColumnHeaderExError.LinkLabel = false;
         this.mColumnHeaderExError.RadioButtonImage = null;
         this.mColumnHeaderExError.RadioButtonImageCount = 4;
         this.mColumnHeaderExError.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExError.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnHeaderExError, "mColumnHeaderExError");
         this.mColumnHeaderExError.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnHeaderExError.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnHeaderExError.ValidateValue = false;
         this.mColumnHeaderExError.WidthEx = 507;
         // 
         // mButtonClose
         // 
         resources.ApplyResources(this.mButtonClose, "mButtonClose");
         this.mButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mButtonClose.Name = "mButtonClose";
         this.mButtonClose.Click += new System.EventHandler(this.mButtonOK_Click);
         // 
         // mButtonRetry
         // 
         resources.ApplyResources(this.mButtonRetry, "mButtonRetry");
         this.mButtonRetry.Name = "mButtonRetry";
         this.mButtonRetry.Click += new System.EventHandler(this.mButtonRetry_Click);
         // 
         // mPanelExTop
         // 
         resources.ApplyResources(this.mPanelExTop, "mPanelExTop");
         this.mPanelExTop.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.mPanelExTop.Controls.Add(this.mListViewEx);
         this.mPanelExTop.Name = "mPanelExTop";
         this.mPanelExTop.Side = System.Windows.Forms.Border3DSide.All;
         // 
         // mGroupBoxDetails
         // 
         resources.ApplyResources(this.mGroupBoxDetails, "mGroupBoxDetails");
         this.mGroupBoxDetails.Controls.Add(this.mLabelFolder);
         this.mGroupBoxDetails.Controls.Add(this.mLabelFolderTitle);
         this.mGroupBoxDetails.Controls.Add(this.mLabelErrorTitle);
         this.mGroupBoxDetails.Controls.Add(this.mLabelFileTitle);
         this.mGroupBoxDetails.Controls.Add(this.mLabelError);
         this.mGroupBoxDetails.Controls.Add(this.mLabelFile);
         this.mGroupBoxDetails.Name = "mGroupBoxDetails";
         this.mGroupBoxDetails.TabStop = false;
         // 
         // mLabelFolder
         // 
         resources.ApplyResources(this.mLabelFolder, "mLabelFolder");
         this.mLabelFolder.AutoEllipsis = true;
         this.mLabelFolder.Name = "mLabelFolder";
         // 
         // mLabelFolderTitle
         // 
         resources.ApplyResources(this.mLabelFolderTitle, "mLabelFolderTitle");
         this.mLabelFolderTitle.Name = "mLabelFolderTitle";
         // 
         // mLabelErrorTitle
         // 
         resources.ApplyResources(this.mLabelErrorTitle, "mLabelErrorTitle");
         this.mLabelErrorTitle.Name = "mLabelErrorTitle";
         // 
         // mLabelFileTitle
         // 
         resources.ApplyResources(this.mLabelFileTitle, "mLabelFileTitle");
         this.mLabelFileTitle.Name = "mLabelFileTitle";
         // 
         // mLabelError
         // 
         resources.ApplyResources(this.mLabelError, "mLabelError");
         this.mLabelError.AutoEllipsis = true;
         this.mLabelError.Name = "mLabelError";
         // 
         // mLabelFile
         // 
         resources.ApplyResources(this.mLabelFile, "mLabelFile");
         this.mLabelFile.AutoEllipsis = true;
         this.mLabelFile.Name = "mLabelFile";
         // 
         // mHelpButton
         // 
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // FormDownloadManager
         // 
         this.AcceptButton = this.mButtonRetry;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mButtonClose;
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.mButtonRetry);
         this.Controls.Add(this.mButtonClose);
         this.Controls.Add(this.mPanelExTop);
         this.Controls.Add(this.mGroupBoxDetails);
         this.Name = "FormDownloadManager";
         this.mPanelExTop.ResumeLayout(false);
         this.mGroupBoxDetails.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      private void mButtonRetry_Click(object sender, System.EventArgs e)
      {
         RetryDownload ();
      }

      private void RetryDownload()
      {
         if (mDownloadItems != null)
         {
            // Collects every item whose status is not Complete, including Failed, Timeout, Missing
            // and items that never started. For example, if three of five items completed, the
            // other two are retried and the row list stays at five.
            ArrayList missed = new System.Collections.ArrayList();
            foreach (IDownloadItem item in mDownloadItems)
            {
               if (EnumDownloadStatus.Complete != item.DownloadStatus)
               {
                  missed.Add(item);
               }
            }
            // If every item has completed, nothing restarts and the buttons stay enabled.
            if (missed.Count > 0)
            {
               mButtonClose.Enabled = false;
               mButtonRetry.Enabled = false;
               // Later retries start from this smaller list, so items already completed are never
               // downloaded again.
               mDownloadItems = missed;
               StartDownloadThread ();
            }
         }
      }

      private void mButtonOK_Click(object sender, System.EventArgs e)
      {
         // mBackgroundDownloadManager is null until StartDownloadThread has run. Close is disabled
         // until then, since it is only enabled by the end-of-run notification.
         mBackgroundDownloadManager.DetachDownloadManager ();
         // The form is hidden rather than closed, so the instance is not disposed here.
         this.Hide();
         if (Owner != null)
         {
            Owner.Activate();
         }
      }

      private void mListViewEx_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         UpdateItemLabels ();
      }

      private void UpdateItemLabels()
      {
         IDownloadItem currentItem = null;
         // The list is set to single selection, so only the first selected row is used.
         if (mListViewEx.SelectedItems.Count > 0)
         {
            ListViewItem item = mListViewEx.SelectedItems[0];
            currentItem = mListViewEx.GetItemTag(item) as IDownloadItem;
         }
         if (currentItem != null)
         {
            mLabelFile.Text = currentItem.TargetFile;
            mLabelFolder.Text = currentItem.TargetFolder;
            // The same rule as UpdateErrorDisplay applies: the exception message first, then the
            // Missing text, otherwise empty.
            if (currentItem.Exception != null)
            {
               mLabelError.Text = currentItem.Exception.Message;
            }
            else if (EnumDownloadStatus.Missing == currentItem.DownloadStatus)
            {
               mLabelError.Text = Resource.GetString(TEXT_MISSED_BUNDLE);
            }
            else
            {
               mLabelError.Text = String.Empty;
            }
         }
         else
         {
            mLabelFile.Text = String.Empty;
            mLabelFolder.Text = String.Empty;
            mLabelError.Text = String.Empty;
         }
      }

      private void mHelpButton_Click(object sender, System.EventArgs e)
      {
         Help.OpenHelp (1164, this);
      }

      /// <summary>
      /// This method has the parameter list of .NET's RemoteCertificateValidationCallback, so it
      /// can serve as that callback for TLS connections.
      /// </summary>
      public bool RemoteCertificateValidationCallback(object sender,
         System.Security.Cryptography.X509Certificates.X509Certificate certificate,
         System.Security.Cryptography.X509Certificates.X509Chain chain,
         System.Net.Security.SslPolicyErrors sslPolicyErrors)
      {
         if (this.InvokeRequired)
         {
            return InvokeRemoteCertificateValidationCallback(sender, certificate, 
               chain, sslPolicyErrors);
         }

         // A certificate with no policy errors is accepted at once, without checking the ignore
         // flags or showing a dialog.
         if (sslPolicyErrors == SslPolicyErrors.None)
         {
            return true;
         }
         
         if (mAutoIgnore || mIgnoreAll)
         {
            return true;
         }

         // Uses the dialog overload that takes the TLS chain and policy errors, not the download
         // item used by OnCheckValidationResult.
         using (FormCertificateProblem form = new FormCertificateProblem(
            sender, certificate, chain, sslPolicyErrors))
         {
            form.ShowDialog(this);
            return (DialogResult.OK == form.DialogResult);
         }
      }

      private delegate bool DelegateRemoteCertificateValidationCallback(object sender,
         System.Security.Cryptography.X509Certificates.X509Certificate certificate,
         System.Security.Cryptography.X509Certificates.X509Chain chain,
         System.Net.Security.SslPolicyErrors sslPolicyErrors);

      private bool InvokeRemoteCertificateValidationCallback(object sender, 
         System.Security.Cryptography.X509Certificates.X509Certificate certificate, 
         System.Security.Cryptography.X509Certificates.X509Chain chain, 
         System.Net.Security.SslPolicyErrors sslPolicyErrors)
      {
         object[] parameters = new object[] {sender, certificate, chain, sslPolicyErrors};
         DelegateRemoteCertificateValidationCallback d = new DelegateRemoteCertificateValidationCallback(RemoteCertificateValidationCallback);
         // This blocks the calling network thread until the UI thread, and any dialog it shows,
         // returns a decision.
         object retVal = this.Invoke (d, parameters);
         return (bool)retVal;
      }
   }
}
