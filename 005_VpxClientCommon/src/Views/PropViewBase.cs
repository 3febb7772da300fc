namespace VpxClientCommon
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VirtualInfrastructure;
   using VmomiSupport;

   /// <summary>Raised by a PropViewBase after it has set its header text.</summary>
   public delegate void NeedHeaderTextEventHandler();

   /// <summary>
   /// The right-hand page of one kind of entity: a header with the entity's name and a row of
   /// tabs, each opening a view of the entity. The views are made when their tab is first shown;
   /// every view made is handed the page's object. The header follows the entity's name unless
   /// AutoUpdateHeaderText is off, and after it is set NeedHeaderText lets the owner put its own
   /// text there.
   /// </summary>
   public class PropViewBase : ViewData
   {
      #region Constants

      private const int HEADER_HEIGHT = 24;
      private const int MARGIN        = 4;

      #endregion

      #region Fields

      private Label              mHeaderLabel;
      private bool               mHasHeaderLabel = true;
      private bool               mAutoUpdateHeaderText = true;
      private bool               mHasAlarmCounter = true;
      private int                mRedrawSuspended;
      private InventoryTreeNode  mWatchedNode;

      #endregion

      #region Events

      public event NeedHeaderTextEventHandler NeedHeaderText;

      #endregion

      #region Constructor

      public PropViewBase()
      {
         mHeaderLabel = new Label();
         mHeaderLabel.AutoSize = false;
         mHeaderLabel.AutoEllipsis = true;
         // The header is a name ("Hosts & Clusters", an entity's name): "&" is no mnemonic.
         mHeaderLabel.UseMnemonic = false;
         mHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
         mHeaderLabel.Font = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
         mHeaderLabel.Bounds = new Rectangle(MARGIN, MARGIN, Width - 2 * MARGIN, HEADER_HEIGHT);
         mHeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         Controls.Add(mHeaderLabel);
         Dock = DockStyle.Fill;
         TabStyleButtons = true;
         PlaceTabs();
      }

      /// <summary>
      /// A page with or without the header, with its buttons as tabs or plain buttons, with or
      /// without room for the alarm counter.
      /// </summary>
      public PropViewBase(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter) : this()
      {
         TabStyleButtons = tabStyleButtons;
         mHasAlarmCounter = hasAlarmCounter;
         HasHeaderLabel = hasHeaderLabel;
      }

      #endregion

      #region Properties

      /// <summary>Whether the page shows its header above the tabs.</summary>
      public bool HasHeaderLabel
      {
         get { return mHasHeaderLabel; }
         set
         {
            mHasHeaderLabel = value;
            mHeaderLabel.Visible = value;
            PlaceTabs();
         }
      }

      /// <summary>The text of the header.</summary>
      [Browsable(false)]
      public string HeaderText
      {
         get { return mHeaderLabel.Text; }
         set { mHeaderLabel.Text = value ?? string.Empty; }
      }

      /// <summary>Whether the header follows the entity's name.</summary>
      public bool AutoUpdateHeaderText
      {
         get { return mAutoUpdateHeaderText; }
         set { mAutoUpdateHeaderText = value; }
      }

      /// <summary>Whether the header has room for the counter of the entity's alarms.</summary>
      public bool HasAlarmCounter
      {
         get { return mHasAlarmCounter; }
         set { mHasAlarmCounter = value; }
      }

      #endregion

      #region Set-up

      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);
         InitPropView();
      }

      /// <summary>The ids the pages give their Getting Started tab.</summary>
      public static readonly ViewID[] sGettingStartedIds =
         { ViewID.GettingStarted, ViewID.Htm, ViewID.RootNodeHtml, ViewID.gettingStartedView, ViewID.vnGettingStarted };

      private static bool IsGettingStartedTab(ButtonEx button)
      {
         return button.ViewIDs.Count > 0 && Array.IndexOf(sGettingStartedIds, button.ViewIDs[0].ViewID) >= 0;
      }

      /// <summary>
      /// Lays the header and the tabs out, without a Getting Started tab that stays closed; pages
      /// set their flags before calling it.
      /// </summary>
      protected virtual void InitPropView()
      {
         mHeaderLabel.Visible = mHasHeaderLabel;
         foreach (ButtonEx button in Buttons)
         {
            if (IsGettingStartedTab(button) && TabDisabledInRegistry(button.Text))
            {
               RemoveTab(button.Text);
            }
         }
         ResetButtons();
      }

      /// <summary>The tabs start below the header when there is one, where the page put their left edge.</summary>
      private void PlaceTabs()
      {
         int top = mHasHeaderLabel ? MARGIN + HEADER_HEIGHT + MARGIN : MARGIN;
         ButtonsStartPosition = new Point(ButtonsStartPosition.X, top);
         DoAutoArrangeButtons();
         SetDockPadding();
      }

      /// <summary>Made views get the page's service and object.</summary>
      public override ViewEx AddView(ViewID viewId, ViewConstructorProp vcp)
      {
         ViewEx view = base.AddView(viewId, vcp);
         ViewData data = view as ViewData;
         if (data != null && data != this)
         {
            if (data.VIService == null)
            {
               data.VIService = VIService;
            }
            if (mManagedObject != null && data.ManagedObject != mManagedObject)
            {
               data.SetObject(mManagedObject);
            }
         }
         return view;
      }

      #endregion

      #region Object

      /// <summary>Shows obj in the header and in every view made so far.</summary>
      public override void SetObject(ManagedObject obj)
      {
         base.SetObject(obj);
         foreach (ViewEx view in Views)
         {
            ViewData data = view as ViewData;
            if (data != null && data != this)
            {
               if (data.VIService == null)
               {
                  data.VIService = VIService;
               }
               data.SetObject(obj);
            }
         }
         UpdateHeaderFromObject();
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         Service service = VIService;
         if (service != null && service.Inventory != null)
         {
            mWatchedNode = service.Inventory.GetNode(mManagedObject);
            if (mWatchedNode != null)
            {
               mWatchedNode.DataChangeListeners += new InventoryNodeChangeHandler(OnWatchedNodeChanged);
            }
         }
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         StopWatchingNode();
         base.CleanupManagedObjectRelatedData();
      }

      private void StopWatchingNode()
      {
         if (mWatchedNode != null)
         {
            mWatchedNode.DataChangeListeners -= new InventoryNodeChangeHandler(OnWatchedNodeChanged);
            mWatchedNode = null;
         }
      }

      private void OnWatchedNodeChanged(InventoryTreeNode node)
      {
         if (!IsDisposed)
         {
            UpdateHeaderFromObject();
         }
      }

      /// <summary>The entity's name in the header (when it follows the name), then NeedHeaderText.</summary>
      private void UpdateHeaderFromObject()
      {
         if (mAutoUpdateHeaderText)
         {
            Vmomi.ManagedEntity entity = mManagedObject as Vmomi.ManagedEntity;
            HeaderText = entity == null ? string.Empty : entity.GetName();
         }
         OnSetHeaderLabelToGivenTreeStyle();
      }

      /// <summary>Lets the owner set the header for the tree shown beside the page.</summary>
      public void OnSetHeaderLabelToGivenTreeStyle()
      {
         if (NeedHeaderText != null)
         {
            NeedHeaderText();
         }
      }

      /// <summary>
      /// The inventory tree beside the page now shows another part; pages that change their tabs
      /// for it override this and then call it, which lays the tabs out again.
      /// </summary>
      public virtual void OnNavViewTreeStyleChanged()
      {
         DoAutoArrangeButtons();
         ResetButtons();
      }

      #endregion

      #region Tabs

      /// <summary>The view of the index-th shown tab of the button group, or 0 when there is none.</summary>
      public ViewID GetViewID(int group, int index)
      {
         int i = 0;
         foreach (ButtonEx button in Buttons)
         {
            if (!button.TabStyleButton || IsTabRemoved(button) || button.GroupID != group || button.ViewIDs.Count == 0)
            {
               continue;
            }
            if (i == index)
            {
               return button.ViewIDs[0].ViewID;
            }
            i++;
         }
         return 0;
      }

      /// <summary>The user's key of closed tabs, which Client Settings writes and clears.</summary>
      public static readonly string DisabledTabsKey = VpxClientCommon.Util.RegKey.ClientKeys.Preferences + "\\UI\\DisabledTabs";

      /// <summary>
      /// Whether the Getting Started tab with this caption stays closed: AllGettingStartedTabs
      /// under DisabledTabsKey closes them all, and a tab the user closed is a value of its own.
      /// </summary>
      public bool TabDisabledInRegistry(string caption)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DisabledTabsKey);
         if (key == null)
         {
            return false;
         }
         using (key)
         {
            return Convert.ToBoolean(key.GetValue("AllGettingStartedTabs", false)) || Convert.ToBoolean(key.GetValue(caption, false));
         }
      }

      /// <summary>The view of the tab shown now, or null.</summary>
      public new ViewData GetActiveView()
      {
         return base.GetActiveView() as ViewData;
      }

      /// <summary>Shows again every Getting Started tab that was removed.</summary>
      public void PutBackAllDisabledTabs()
      {
         foreach (ButtonEx button in Buttons)
         {
            if (button.TabStyleButton && !button.Visible && IsGettingStartedTab(button))
            {
               PutTabBack(button.Text);
            }
         }
      }

      /// <summary>The line under the tabs shows while the view's filter bar is shown.</summary>
      public void ShowFilteringSeparator(ViewData view)
      {
         BottomSeparator = view != null && view.FilteringVisible();
         Invalidate();
      }

      #endregion

      #region Commands of the shown tab

      /// <summary>The objects selected in the view of the tab shown now; none without one.</summary>
      public ArrayList GetCurrSelectionObjectEx(bool ignoreFocus)
      {
         ViewData view = GetActiveView();
         return view == null ? new ArrayList() : view.GetCurrSelectionObject(ignoreFocus);
      }

      /// <summary>Renames in the view of the tab shown now; false without one.</summary>
      public bool DoRenameEx()
      {
         ViewData view = GetActiveView();
         return view != null && view.DoRename();
      }

      /// <summary>Whether the view of the tab shown now shows its filter bar.</summary>
      public bool FilteringVisibleEx()
      {
         ViewData view = GetActiveView();
         return view != null && view.FilteringVisible();
      }

      /// <summary>Whether the view of the tab shown now can filter; the page's own bar without one.</summary>
      public override bool CanFilter()
      {
         ViewData view = GetActiveView();
         return view != null ? view.CanFilter() : base.CanFilter();
      }

      /// <summary>Whether the view of the tab shown now shows its filter bar; the page's own without one.</summary>
      public override bool FilteringVisible()
      {
         ViewData view = GetActiveView();
         return view != null ? view.FilteringVisible() : base.FilteringVisible();
      }

      /// <summary>Shows or hides the filter bar of the view of the tab shown now; the page's own without one.</summary>
      public override void ShowFiltering()
      {
         ViewData view = GetActiveView();
         if (view != null)
         {
            view.ShowFiltering();
         }
         else
         {
            base.ShowFiltering();
         }
      }

      #endregion

      #region Drawing

      /// <summary>0 stops laying out and drawing the page, 1 draws it again.</summary>
      public void SetRedraw(int redraw)
      {
         if (redraw == 0)
         {
            if (mRedrawSuspended++ == 0)
            {
               SuspendLayout();
            }
         }
         else if (mRedrawSuspended > 0 && --mRedrawSuspended == 0)
         {
            ResumeLayout(true);
            Invalidate(true);
         }
      }

      #endregion

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            StopWatchingNode();
         }
         base.Dispose(disposing);
      }

      #endregion
   }

   /// <summary>A list of property pages.</summary>
   public class PropViewBaseArray : List<PropViewBase>
   {
      public PropViewBaseArray()
      {
      }

      public PropViewBaseArray(int capacity) : base(capacity)
      {
      }

      public void Append(PropViewBase view)
      {
         Add(view);
      }
   }
}
