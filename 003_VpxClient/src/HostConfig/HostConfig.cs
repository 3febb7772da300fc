/*
 * Builds a host's configuration view from a fixed left panel of links in two groups and, beside
 * it, one configuration page at a time. The constructor registers each link with its key, page
 * type and label, then lays the links out. A click, a Switch call or a new managed object all lead
 * to ShowPage. ShowPage makes a page on first use, caches it by key, gives it the service,
 * connection state and managed object, and sizes it through DoResize. While an object is set, the
 * host's inventory node is watched so the shown page follows connection changes. The optional
 * storage warning sits above the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using LinkBehavior = System.Windows.Forms.LinkBehavior;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.DatastoresAndVolumes;
using VpxClient.HostConfig.EthernetVSwitches;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The Configuration tab of a host: a list of links on the left, in a Hardware and a Software
   /// group, and the configuration page of the chosen link beside it. Pages are made when first
   /// chosen and kept; the page shown gets the host, and every page hears whether the host is
   /// connected. A host without a datastore gets the storage warning above the page, from which
   /// storage can be added.
   /// </summary>
   public class HostConfig : ViewData
   {
      #region Types

      /// <summary>The pages of the Hardware group, in the order of their links.</summary>
      public enum HardwareConfigPage
      {
         /// <summary>
         /// These values double as page keys, and they are compared boxed, so Storage here and
         /// VirtualMachineStartupShutdown, both 3, stay different keys.
         /// </summary>
         HealthStatus,
         Processors,
         Memory,
         Storage,
         Networking,
         StorageAdapters,
         NetworkAdapters
      }

      /// <summary>The pages of the Software group, in the order of their links.</summary>
      public enum SoftwareConfigPage
      {
         LicensedFeatures,
         TimeConfiguration,
         DNSAndRouting,
         VirtualMachineStartupShutdown,
         VirtualMachineSwapfileLocation,
         SecurityProfile,
         SystemResourceAllocation,
         AdvancedSettings
      }

      /// <summary>A link of the list: its page's key, type and label.</summary>
      private class PageLink
      {
         /// <summary>
         /// Key holds a boxed HardwareConfigPage or SoftwareConfigPage, and it is both the value
         /// ShowPage searches mLinks for and the key of mPages.
         /// </summary>
         public object Key;
         public Type PageType;
         public LinkLabel Link;
      }

      #endregion

      #region Fields

      /// <summary>
      /// LayoutLinks and DoResize both measure from this width, so the page starts at x 198 (190 +
      /// 8) when the view is not scrolled.
      /// </summary>
      private const int LINK_PANEL_WIDTH = 190;
      private const int MARGIN = 8;

      private Panel mLinkPanel;
      private HeaderLabel mHardwareHeader;
      private HeaderLabel mSoftwareHeader;
      /// <summary>
      /// Links are kept in the order AddLink was called, which is also their top-to-bottom order
      /// and the order ShowPage searches.
      /// </summary>
      private readonly List<PageLink> mLinks = new List<PageLink>();
      /// <summary>
      /// These are the pages made so far, by link key; no page is ever removed, so switching back
      /// reuses the same page with its state.
      /// </summary>
      private readonly Dictionary<object, HostConfigPage> mPages = new Dictionary<object, HostConfigPage>();
      private HostConfigPage mCurrentPage;
      /// <summary>
      /// This is the key of the page last shown; it is kept across managed object changes, so a new
      /// host reopens the same page.
      /// </summary>
      private object mCurrentKey;
      /// <summary>
      /// The warning is null unless shown, and DoResize reserves room above the page only when it
      /// is set.
      /// </summary>
      private StorageWarning mStorageWarning;
      /// <summary>
      /// The node is held so OnHostNodeChanged can be detached later; it is null when there is no
      /// service or the object's node is not a HostSystemNode.
      /// </summary>
      private HostSystemNode mHostNode;

      /// <summary>
      /// This is the same blue LinkButton uses, so page links and action links match; visited links
      /// keep it as well.
      /// </summary>
      private static readonly Color LinkColor = Color.FromArgb(0, 102, 255);
      private static readonly Color SelectedBackColor = Color.FromArgb(220, 230, 245);

      #endregion

      #region Constructor

      public HostConfig()
      {
         InitializeComponent();
         // The order of these calls fixes the order of the links; LicensedFeatures must stay the
         // first Software link because LayoutLinks places the Software header just before it.
         AddLink(HardwareConfigPage.HealthStatus, typeof(SystemHealthStatus), "HostConfig.HostConfig.HealthStatus");
         AddLink(HardwareConfigPage.Processors, typeof(Processors), "HostConfig.HostConfig.Processors");
         AddLink(HardwareConfigPage.Memory, typeof(Memory), "HostConfig.HostConfig.Memory");
         AddLink(HardwareConfigPage.Storage, typeof(Storage), "HostConfig.HostConfig.Storage");
         AddLink(HardwareConfigPage.Networking, typeof(EthernetVSwitches.EthernetVSwitches), "HostConfig.HostConfig.Networking");
         AddLink(HardwareConfigPage.StorageAdapters, typeof(SCSIAdapters), "HostConfig.HostConfig.StorageAdapters");
         AddLink(HardwareConfigPage.NetworkAdapters, typeof(NetworkAdapters), "HostConfig.HostConfig.NetworkAdapters");
         AddLink(SoftwareConfigPage.LicensedFeatures, typeof(LicenseConfig), "HostConfig.HostConfig.LicensedFeatures");
         AddLink(SoftwareConfigPage.TimeConfiguration, typeof(TimeConfiguration), "HostConfig.HostConfig.TimeConfiguration");
         AddLink(SoftwareConfigPage.DNSAndRouting, typeof(DNSConfig), "HostConfig.HostConfig.DNSAndRouting");
         AddLink(SoftwareConfigPage.VirtualMachineStartupShutdown, typeof(VMStartupShutdown), "HostConfig.HostConfig.VMStartupShutdown");
         AddLink(SoftwareConfigPage.VirtualMachineSwapfileLocation, typeof(VMSwapfileLocation), "HostConfig.HostConfig.VMSwapfileLocation");
         AddLink(SoftwareConfigPage.SecurityProfile, typeof(SecurityProfile), "HostConfig.HostConfig.SecurityProfile");
         AddLink(SoftwareConfigPage.SystemResourceAllocation, typeof(ServiceConsoleResources), "HostConfig.HostConfig.SystemResourceAllocation");
         // Advanced Settings is registered like a page, but OnLinkClicked opens it as a dialog, so
         // no page of this type is ever created.
         AddLink(SoftwareConfigPage.AdvancedSettings, typeof(FormHostAdvancedSettings), "HostConfig.HostConfig.AdvancedSettings");
         LayoutLinks();
      }

      private void InitializeComponent()
      {
         mLinkPanel = new Panel();
         mHardwareHeader = new HeaderLabel();
         mSoftwareHeader = new HeaderLabel();
         SuspendLayout();

         mHardwareHeader.Caption = Resource.GetString("HostConfig.HostConfig.Hardware");
         mHardwareHeader.BorderStyle_ = HeaderLabel.Style.Line;
         mHardwareHeader.Closed = false;
         mHardwareHeader.Name = "mHardwareHeader";

         mSoftwareHeader.Caption = Resource.GetString("HostConfig.HostConfig.Software");
         mSoftwareHeader.BorderStyle_ = HeaderLabel.Style.Line;
         mSoftwareHeader.Closed = false;
         mSoftwareHeader.Name = "mSoftwareHeader";

         mLinkPanel.Dock = DockStyle.Left;
         mLinkPanel.Width = LINK_PANEL_WIDTH;
         mLinkPanel.BackColor = Color.White;
         mLinkPanel.Name = "mLinkPanel";
         mLinkPanel.Controls.Add(mHardwareHeader);
         mLinkPanel.Controls.Add(mSoftwareHeader);

         Controls.Add(mLinkPanel);
         AutoScroll = true;
         BackColor = Color.White;
         Name = "HostConfig";
         ResumeLayout(false);
      }

      private void AddLink(object key, Type pageType, string textKey)
      {
         // The Tag points the label back to its PageLink, so OnLinkClicked can read the key and
         // type from the sender.
         PageLink pl = new PageLink();
         pl.Key = key;
         pl.PageType = pageType;
         pl.Link = new LinkLabel();
         pl.Link.Text = Resource.GetString(textKey);
         pl.Link.LinkBehavior = LinkBehavior.NeverUnderline;
         pl.Link.LinkColor = LinkColor;
         pl.Link.VisitedLinkColor = LinkColor;
         // AutoSize is off because LayoutLinks gives every link fixed bounds.
         pl.Link.AutoSize = false;
         pl.Link.Tag = pl;
         pl.Link.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
         mLinks.Add(pl);
         mLinkPanel.Controls.Add(pl.Link);
      }

      /// <summary>The Hardware header, its links, the Software header and its links, top to bottom.</summary>
      private void LayoutLinks()
      {
         // Example: the Hardware header sits at y 8 and its seven links at 32, 52 … 152. An 8
         // pixel gap puts the Software header at 180 and its links at 204 to 344. Links sit 8
         // pixels right of the headers and are 166 wide.
         int y = MARGIN;
         int width = LINK_PANEL_WIDTH - 2 * MARGIN;
         mHardwareHeader.SetBounds(MARGIN, y, width, 20);
         y += 24;
         foreach (PageLink pl in mLinks)
         {
            // This matches only the first Software link, so the Software header is placed once.
            if (pl.Key is SoftwareConfigPage && (SoftwareConfigPage)pl.Key == SoftwareConfigPage.LicensedFeatures)
            {
               y += 8;
               mSoftwareHeader.SetBounds(MARGIN, y, width, 20);
               y += 24;
            }
            pl.Link.SetBounds(MARGIN + 8, y, width - 8, 18);
            y += 20;
         }
      }

      #endregion

      #region Object

      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         // When the view has no service the global one is used; ShowPage makes the same choice for
         // new pages.
         Service service = VIService ?? Globals.Vmomi.Service;
         mHostNode = service == null ? null : service.Inventory.GetNode(ManagedObject) as HostSystemNode;
         if (mHostNode != null)
         {
            // The handler is attached on every refresh and detached in
            // CleanupManagedObjectRelatedData and Dispose, so these must stay paired.
            mHostNode.DataChangeListeners += new InventoryNodeChangeHandler(OnHostNodeChanged);
         }
         if (mCurrentKey == null)
         {
            // The first object shown opens Processors rather than the first link; later objects
            // reopen the remembered page, and ShowPage also hands them the new object.
            SwitchHardwareLink(HardwareConfigPage.Processors);
         }
         else
         {
            ShowPage(mCurrentKey);
         }
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         if (mHostNode != null)
         {
            mHostNode.DataChangeListeners -= new InventoryNodeChangeHandler(OnHostNodeChanged);
            mHostNode = null;
         }
         // Pages stay cached but lose their object; ShowPage gives the shown page the new object
         // again.
         foreach (HostConfigPage page in mPages.Values)
         {
            if (page.ManagedObject != null)
            {
               page.SetObject(null);
            }
         }
         base.CleanupManagedObjectRelatedData();
      }

      /// <summary>Whether the host answers: configuration changes need a connected host.</summary>
      private bool IsHostConnected
      {
         get
         {
            // While no node is known this is false, so pages are told the host is disconnected
            // until a connected node is found.
            return mHostNode != null && mHostNode.ConnectionState == Vmomi.HostSystem.ConnectionState.connected;
         }
      }

      private void OnHostNodeChanged(InventoryTreeNode node)
      {
         // Only the shown page is updated here; a hidden page gets the state from ShowPage when it
         // is shown again.
         if (IsDisposed || mCurrentPage == null)
         {
            return;
         }
         // The page is set only on a change, so it is not told again about a state it already has.
         if (mCurrentPage.IsHostConnected != IsHostConnected)
         {
            mCurrentPage.IsHostConnected = IsHostConnected;
         }
      }

      #endregion

      #region Pages

      /// <summary>Shows the page of a Software link.</summary>
      public void SwitchSoftwareLink(SoftwareConfigPage page)
      {
         ShowPage(page);
      }

      /// <summary>Shows the page of a Hardware link.</summary>
      public void SwitchHardwareLink(HardwareConfigPage page)
      {
         ShowPage(page);
      }

      /// <summary>The page shown, or null.</summary>
      public HostConfigPage CurrentPage
      {
         get { return mCurrentPage; }
      }

      private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         PageLink pl = (PageLink)((LinkLabel)sender).Tag;
         // The dialog is recognised by page type, so it opens without changing the shown page or
         // mCurrentKey.
         if (pl.PageType == typeof(FormHostAdvancedSettings))
         {
            ShowAdvancedSettings();
            return;
         }
         ShowPage(pl.Key);
      }

      /// <summary>Opens the host's advanced settings, a dialog rather than a page.</summary>
      private void ShowAdvancedSettings()
      {
         // A new dialog is made for each click and disposed when it closes.
         using (FormHostAdvancedSettings form = new FormHostAdvancedSettings())
         {
            form.Init((Vmomi.HostSystem)ManagedObject);
            form.ShowDialog(this);
         }
      }

      private void ShowPage(object key)
      {
         // Equals compares boxed enums by type and value, so a Hardware key never matches a
         // Software link with the same number; an unknown key does nothing.
         PageLink pl = mLinks.Find(l => l.Key.Equals(key));
         if (pl == null)
         {
            return;
         }
         Cursor.Current = Cursors.WaitCursor;
         SuspendLayout();
         try
         {
            HostConfigPage page;
            if (!mPages.TryGetValue(key, out page))
            {
               // A new page gets the service before InitPage and stays hidden while it joins
               // Controls; AfterPageAdded runs only once the page is a child of this control.
               page = (HostConfigPage)Activator.CreateInstance(pl.PageType);
               page.VIService = VIService ?? Globals.Vmomi.Service;
               page.Visible = false;
               page.InitPage();
               mPages[key] = page;
               Controls.Add(page);
               page.AfterPageAdded();
            }
            // The previous page is hidden, not removed, so it keeps its state in mPages.
            if (mCurrentPage != null && mCurrentPage != page)
            {
               mCurrentPage.Visible = false;
            }
            mCurrentPage = page;
            mCurrentKey = key;
            foreach (PageLink other in mLinks)
            {
               // Only the chosen link is marked; every other link is reset to white.
               other.Link.BackColor = other == pl ? SelectedBackColor : Color.White;
            }
            // The connection state is set before the object, and SetObject runs only when the page
            // holds a different object, so reshowing a page for the same host does not load it
            // again.
            page.IsHostConnected = IsHostConnected;
            if (page.ManagedObject != ManagedObject)
            {
               page.SetObject(ManagedObject);
            }
            page.Visible = true;
            DoResize();
         }
         catch (Exception ex)
         {
            // A failure to make or fill a page is shown as an error dialog; layout and cursor are
            // restored in finally either way.
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
         finally
         {
            ResumeLayout(true);
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Places the page beside the links, below the storage warning when it shows: as wide and
      /// tall as the view, and at least as big as the page needs.
      /// </summary>
      public void DoResize()
      {
         // AutoScrollPosition is zero or negative, so adding it keeps the warning and page at the
         // right place as the view scrolls.
         int x = LINK_PANEL_WIDTH + MARGIN + AutoScrollPosition.X;
         int y = MARGIN + AutoScrollPosition.Y;
         // Example: a client area 800 wide gives 800 − 190 − 16 = 594; a narrower view is held at
         // 100.
         int width = Math.Max(ClientSize.Width - LINK_PANEL_WIDTH - 2 * MARGIN, 100);
         if (mStorageWarning != null)
         {
            mStorageWarning.SetBounds(x, y, width, mStorageWarning.Height);
            y += mStorageWarning.Height + MARGIN;
         }
         if (mCurrentPage == null)
         {
            return;
         }
         // The scroll offset is taken back out so only visible space counts. Example: a view 600
         // high with a 60-high warning gives y 76 and height 600 − 76 − 8 = 516. A page with a
         // MinSize of 700 by 400 then gets 700 by 516, and AutoScroll shows a scroll bar for the
         // extra width.
         int height = Math.Max(ClientSize.Height - (y - AutoScrollPosition.Y) - MARGIN, 100);
         Size min = mCurrentPage.MinSize;
         mCurrentPage.SetBounds(x, y, Math.Max(width, min.Width), Math.Max(height, min.Height));
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         DoResize();
      }

      #endregion

      #region Storage warning

      /// <summary>Shows, above the page, that the host has no datastore and how to add one.</summary>
      public void AddStorageWarning()
      {
         // A second call while the warning exists does nothing.
         if (mStorageWarning != null)
         {
            return;
         }
         mStorageWarning = new StorageWarning();
         mStorageWarning.OnAddStorageLinkClicked += new StorageWarning.AddStorageLinkClicked(OnAddStorage);
         mStorageWarning.OnGoToGettingStarted += new StorageWarning.GoToGettingStarted(OnGoToGettingStarted);
         Controls.Add(mStorageWarning);
         // The Storage page is shown together with the warning, since storage is added from that
         // page.
         SwitchHardwareLink(HardwareConfigPage.Storage);
         DoResize();
      }

      /// <summary>
      /// The host has a datastore now: a warning that was waiting for the new datastore shows
      /// its congratulations; one the user never acted on goes.
      /// </summary>
      public void RemoveStorageWarning()
      {
         if (mStorageWarning == null)
         {
            return;
         }
         // When the warning is neither waiting nor done, it stays and turns into its
         // congratulations panel.
         if (!mStorageWarning.WaitingForUserAction() && !mStorageWarning.IsDoneProcessing())
         {
            mStorageWarning.ShowCongratulationsPanel();
            return;
         }
         // When it is done and not waiting, it is kept as it is; it is removed only while it still
         // waits for the user.
         if (mStorageWarning.IsDoneProcessing() && !mStorageWarning.WaitingForUserAction())
         {
            return;
         }
         Controls.Remove(mStorageWarning);
         mStorageWarning.Dispose();
         mStorageWarning = null;
         DoResize();
      }

      private void OnAddStorage()
      {
         // The switch comes first so mCurrentPage is the Storage page; the cast fails only if that
         // page could not be shown.
         SwitchHardwareLink(HardwareConfigPage.Storage);
         Storage storage = mCurrentPage as Storage;
         if (storage != null)
         {
            mStorageWarning.ShowWaitingPanel();
            // When AddStorage returns false, the warning goes back from its waiting panel to its
            // add storage panel.
            if (!storage.AddStorage())
            {
               mStorageWarning.ShowAddStoragePanel();
            }
         }
      }

      private void OnGoToGettingStarted()
      {
         // The warning is closed before the app navigates to the ViewID.Htm view of the same
         // object.
         if (mStorageWarning != null)
         {
            Controls.Remove(mStorageWarning);
            mStorageWarning.Dispose();
            mStorageWarning = null;
         }
         if (ManagedObject != null && Globals.TheApp != null)
         {
            Globals.TheApp.NavigateTo(ManagedObject, ViewID.Htm);
         }
      }

      #endregion

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         // The node is detached here as in CleanupManagedObjectRelatedData, for a control disposed
         // while an object is still set.
         if (disposing && mHostNode != null)
         {
            mHostNode.DataChangeListeners -= new InventoryNodeChangeHandler(OnHostNodeChanged);
            mHostNode = null;
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
