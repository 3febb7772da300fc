// Stand-in for the outside control library, written from its callers: the view container with a button row, tabs and child views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls.Util;
using EvteTo.CustomControls.Win32;

namespace EvteTo.CustomControls
{
   /// <summary>How to make a view the first time its tab is opened.</summary>
   public class ViewConstructorProp
   {
      public ViewConstructorProp(Type viewType, params object[] args)
      {
         ViewType = viewType;
         Args = args ?? new object[0];
      }

      /// <summary>Class of the view; it must derive from ViewEx.</summary>
      public Type ViewType { get; private set; }

      /// <summary>Arguments for the view's constructor.</summary>
      public object[] Args { get; private set; }

      public ViewEx CreateView()
      {
         return (ViewEx)Activator.CreateInstance(ViewType, Args);
      }

      /// <summary>Turns what a caller passes for a tab (a Type, an object[] starting with a Type, or a ViewConstructorProp) into a ViewConstructorProp.</summary>
      public static ViewConstructorProp From(object ctor)
      {
         if (ctor is ViewConstructorProp)
         {
            return (ViewConstructorProp)ctor;
         }
         if (ctor is Type)
         {
            return new ViewConstructorProp((Type)ctor);
         }
         object[] array = ctor as object[];
         if (array != null && array.Length > 0 && array[0] is Type)
         {
            object[] rest = new object[array.Length - 1];
            Array.Copy(array, 1, rest, 0, rest.Length);
            return new ViewConstructorProp((Type)array[0], rest);
         }
         return null;
      }
   }

   /// <summary>Child views of a ViewEx.</summary>
   public class ViewExCollection : IEnumerable<ViewEx>, IEnumerable
   {
      private readonly List<ViewEx> mList = new List<ViewEx>();

      public ViewEx this[int index]
      {
         get { return mList[index]; }
      }

      public int Count
      {
         get { return mList.Count; }
      }

      public void Add(ViewEx view)
      {
         if (view != null && !mList.Contains(view))
         {
            mList.Add(view);
         }
      }

      public void AddRange(ViewEx[] views)
      {
         foreach (ViewEx v in views)
         {
            Add(v);
         }
      }

      public void Remove(ViewEx view)
      {
         mList.Remove(view);
      }

      public void Clear()
      {
         mList.Clear();
      }

      public bool Contains(ViewEx view)
      {
         return mList.Contains(view);
      }

      public int IndexOf(ViewEx view)
      {
         return mList.IndexOf(view);
      }

      public IEnumerator<ViewEx> GetEnumerator()
      {
         return mList.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return mList.GetEnumerator();
      }
   }

   /// <summary>
   /// A view: a user control with a row of ButtonEx along its top (tabs or commands) and child
   /// views of which one is shown at a time. Button clicks go to OnButtonClicked; tabs open
   /// their view; other clicks are passed up to the parent view's ButtonClicked.
   /// </summary>
   public class ViewEx : UserControl
   {
      /// <summary>
      /// Style bit of Init: the view is a child of the control given to Init and fills it (the
      /// property pages and maps pass 513, a view put into a form's panel 512). The other bits the
      /// callers pass (1, and 6176 for the inventory tree, which docks itself) change nothing here.
      /// </summary>
      public const long STYLEEX_FILL_PARENT = 0x200;

      private readonly ButtonExCollection mButtons;
      private readonly ViewExCollection mViews = new ViewExCollection();
      private readonly Dictionary<ViewID, ViewConstructorProp> mConstructors = new Dictionary<ViewID, ViewConstructorProp>();
      private readonly Dictionary<string, ButtonEx> mRemovedTabs = new Dictionary<string, ButtonEx>();
      private readonly HashSet<ViewEx> mActivatedOnce = new HashSet<ViewEx>();
      private readonly ToolTip mToolTip = new ToolTip();
      private ViewEx mActiveView;
      private Form mMainForm;
      private Control mParentControl;
      private bool mClosed;

      public ViewEx()
      {
         mButtons = new ButtonExCollection(this);
         AutoArrangeButtons = true;
         GapBetweenButtons = 4;
         ButtonsStartPosition = new Point(4, 4);
         BorderColor = SystemColors.ControlDark;
         DockPaddingExtend = 0;
         SlidingBtnText = string.Empty;
         ToolbarProp = string.Empty;
      }

      // ==================================================================== designer properties

      /// <summary>Buttons along the top of the view.</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ButtonExCollection Buttons
      {
         get { return mButtons; }
      }

      /// <summary>Child views, one of which is shown at a time.</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ViewExCollection Views
      {
         get { return mViews; }
      }

      public ViewID ViewID { get; set; }
      public ViewType ViewType { get; set; }

      /// <summary>True while the view is the shown child of its parent.</summary>
      public bool Active { get; set; }

      /// <summary>Buttons are laid out left to right from ButtonsStartPosition.</summary>
      public bool AutoArrangeButtons { get; set; }
      public Point ButtonsStartPosition { get; set; }
      public int GapBetweenButtons { get; set; }
      public ButtonTextOptions ButtonTextOptions { get; set; }
      public bool CanShowButtonsTextOptions { get; set; }
      public bool CanHideToolbar { get; set; }
      public bool TabStyleButtons { get; set; }

      /// <summary>Text format of sliding buttons ("{0}" is the button's text).</summary>
      public string SlidingBtnText { get; set; }

      /// <summary>Saved toolbar settings.</summary>
      public string ToolbarProp { get; set; }

      public long StyleEx { get; set; }

      public bool HasBorder { get; set; }
      public Color BorderColor { get; set; }
      public bool TopSeparator { get; set; }
      public bool BottomSeparator { get; set; }
      public bool LeftSeparator { get; set; }
      public bool RightSeparator { get; set; }

      /// <summary>Extra space kept below the buttons.</summary>
      public int DockPaddingExtend { get; set; }

      /// <summary>Position of the view among the parent's controls.</summary>
      public int ControlIndex { get; set; }

      /// <summary>The view is put into its parent's Controls when added.</summary>
      public bool InsertControl { get; set; }

      /// <summary>The view widens to fit its buttons.</summary>
      public bool AutoSizeToFitWidth { get; set; }

      /// <summary>
      /// Whether the view's settings are saved with the user's settings and read back; views
      /// that keep settings of their own read it.
      /// </summary>
      public virtual bool Serializable { get; set; }

      /// <summary>Main window given to Init.</summary>
      protected Form MainForm
      {
         get { return mMainForm; }
      }

      // ==================================================================== events

      /// <summary>The content of the view changed.</summary>
      public event ContentChangedEventHandler ContentChanged;

      /// <summary>Another child view was shown.</summary>
      public event ViewChangedEventHandler ViewChanged;

      /// <summary>The sliding part is about to close.</summary>
      public event ViewExBeforeClose BeforeClose;

      /// <summary>The sliding part has opened.</summary>
      public event ViewExAfterOpen AfterOpen;

      // ==================================================================== life cycle

      /// <summary>First set-up with the main window and the parent control.</summary>
      public virtual void Init(Form main, Control parent, long styleEx)
      {
         InitEx(main, parent, styleEx);
      }

      /// <summary>
      /// Keeps main, parent and style and sets up the child views. With STYLEEX_FILL_PARENT in
      /// the style, a view not put anywhere yet goes into the parent control, and a view not
      /// docked yet fills it.
      /// </summary>
      public void InitEx(Form main, Control parent, long styleEx)
      {
         mMainForm = main;
         mInitialised = true;
         mParentControl = parent;
         StyleEx = styleEx;
         if ((styleEx & STYLEEX_FILL_PARENT) != 0 && parent != null && parent != this)
         {
            if (Parent == null)
            {
               parent.Controls.Add(this);
            }
            if (Dock == DockStyle.None)
            {
               Dock = DockStyle.Fill;
            }
         }
         foreach (ViewEx view in mViews)
         {
            if (view != this)
            {
               view.Init(main, this, styleEx);
            }
         }
         if (mPendingTab != null && mActiveView == null)
         {
            // The view is not on screen yet: it is shown as the open tab, and told so (first
            // activation and the rest) when it is next opened.
            mOpeningPendingTab = true;
            try
            {
               SetActiveView(mPendingTab.Value);
            }
            finally
            {
               mOpeningPendingTab = false;
            }
         }
         mPendingTab = null;
      }

      /// <summary>Set-up after all views exist.</summary>
      public virtual void PostInit()
      {
         PostInitEx();
         foreach (ViewEx view in mViews)
         {
            view.PostInit();
         }
      }

      /// <summary>Lays out the buttons, their tooltips and the padding below them.</summary>
      public void PostInitEx()
      {
         SetButtonsTextOptions();
         DoAutoArrangeButtons();
         SetButtonsTooltip();
         SetDockPadding();
      }

      /// <summary>Called the first time the view is shown.</summary>
      public virtual void OnFirstActive()
      {
      }

      /// <summary>Called each time the view is shown; the views shown inside it are told too.</summary>
      public virtual void ViewActivated()
      {
         foreach (ViewEx view in mViews)
         {
            if (view != this && view.Visible)
            {
               view.ViewActivated();
            }
         }
      }

      /// <summary>Called after ViewActivated, when the view is on screen.</summary>
      public virtual void AfterViewActivated()
      {
      }

      // ==================================================================== buttons

      internal void OnButtonAdded(ButtonEx button)
      {
         button.Click -= OnAnyButtonClick;
         button.Click += OnAnyButtonClick;
         if (TabStyleButtons)
         {
            button.TabStyleButton = true;
         }
      }

      internal void OnButtonRemoved(ButtonEx button)
      {
         button.Click -= OnAnyButtonClick;
      }

      private void OnAnyButtonClick(object sender, EventArgs e)
      {
         ButtonEx button = sender as ButtonEx;
         if (button == null || button.State == ButtonState.Disabled)
         {
            return;
         }
         if (button.DownArrowImage != null)
         {
            OnDropDownButton(button);
         }
         OnButtonClicked(button);
      }

      /// <summary>A button of this view was clicked: tabs open their view, others go up.</summary>
      public virtual void OnButtonClicked(ButtonEx button)
      {
         if (button.TabStyleButton && button.ViewIDs.Count > 0
             && (GetView(button.ViewIDs[0].ViewID) != null || mConstructors.ContainsKey(button.ViewIDs[0].ViewID)))
         {
            SetActiveView(button.ViewIDs[0].ViewID);
            return;
         }
         ViewEx parent = ViewA.GetParent(this);
         if (parent != null)
         {
            parent.ButtonClicked(button);
         }
      }

      /// <summary>A button of a child view was clicked and passed up.</summary>
      public virtual void ButtonClicked(ButtonEx button)
      {
         ViewEx parent = ViewA.GetParent(this);
         if (parent != null)
         {
            parent.ButtonClicked(button);
         }
      }

      /// <summary>The drop-down arrow of a button was clicked.</summary>
      public virtual void OnDropDownButton(ButtonEx button)
      {
      }

      /// <summary>Button with id, or null.</summary>
      public ButtonEx GetButton(string id)
      {
         foreach (ButtonEx b in mButtons)
         {
            if (b.ID == id)
            {
               return b;
            }
         }
         return null;
      }

      /// <summary>Sets the state of the button with id.</summary>
      public void ChangeButtonState(string id, ButtonState state)
      {
         ButtonEx b = GetButton(id);
         if (b != null)
         {
            b.State = state;
         }
      }

      /// <summary>Takes a button out of the view.</summary>
      public void RemoveButton(ButtonEx button)
      {
         if (button == null)
         {
            return;
         }
         mButtons.Remove(button);
         Controls.Remove(button);
         DoAutoArrangeButtons();
      }

      /// <summary>Puts a separator after the last button.</summary>
      public void AddSeparator()
      {
         if (mButtons.Count > 0)
         {
            mButtons[mButtons.Count - 1].HasSeparator = true;
            DoAutoArrangeButtons();
         }
      }

      /// <summary>Takes the separator after the last button away.</summary>
      public void RemoveSeparator()
      {
         if (mButtons.Count > 0)
         {
            mButtons[mButtons.Count - 1].HasSeparator = false;
            DoAutoArrangeButtons();
         }
      }

      /// <summary>Applies each button's Tooltip text.</summary>
      public void SetButtonsTooltip()
      {
         foreach (ButtonEx b in mButtons)
         {
            mToolTip.SetToolTip(b, string.IsNullOrEmpty(b.Tooltip) ? null : b.Tooltip);
         }
      }

      /// <summary>Applies the Tooltip text of one button.</summary>
      public void SetButtonsTooltip(ButtonEx button)
      {
         if (button == null)
         {
            return;
         }
         SetButtonsTooltip(button, button.Tooltip);
      }

      /// <summary>Sets the tooltip of one button.</summary>
      public void SetButtonsTooltip(ButtonEx button, string tooltip)
      {
         if (button == null)
         {
            return;
         }
         button.Tooltip = tooltip;
         mToolTip.SetToolTip(button, string.IsNullOrEmpty(tooltip) ? null : tooltip);
      }

      /// <summary>Applies the view's ButtonTextOptions to its buttons.</summary>
      public void SetButtonsTextOptions()
      {
         if (CanShowButtonsTextOptions)
         {
            SetButtonsTextOptions(ButtonTextOptions);
         }
      }

      /// <summary>Applies options to the buttons whose text is configurable.</summary>
      public void SetButtonsTextOptions(ButtonTextOptions options)
      {
         ButtonTextOptions = options;
         foreach (ButtonEx b in mButtons)
         {
            if (b.ButtonTextOptions != ButtonTextOptions.AlwaysHideText)
            {
               b.ButtonTextOptions = options;
               b.Invalidate();
            }
         }
         DoAutoArrangeButtons();
      }

      /// <summary>Lays the visible buttons out from ButtonsStartPosition.</summary>
      public void DoAutoArrangeButtons()
      {
         DoAutoArrangeButtons(0, 0);
      }

      /// <summary>
      /// Moves the laid-out buttons by (dx, dy), as a caller does that has moved
      /// ButtonsStartPosition by as much; (0, 0) lays them out from ButtonsStartPosition.
      /// </summary>
      public void DoAutoArrangeButtons(int dx, int dy)
      {
         if (!AutoArrangeButtons)
         {
            return;
         }
         if (dx != 0 || dy != 0)
         {
            foreach (ButtonEx b in mButtons)
            {
               b.Location = new Point(b.Left + dx, b.Top + dy);
            }
            return;
         }
         int x = ButtonsStartPosition.X;
         int y = ButtonsStartPosition.Y;
         foreach (ButtonEx b in mButtons)
         {
            if (!b.Visible && b.Parent != null && b.Parent.Visible)
            {
               continue;
            }
            if (mRemovedTabs.ContainsValue(b))
            {
               continue;
            }
            if (b.AutoArrange)
            {
               if (b.Parent == null)
               {
                  Controls.Add(b);
               }
               Size pref = PreferredButtonSize(b);
               b.Bounds = new Rectangle(x, y, pref.Width, pref.Height);
            }
            x = b.Right + GapBetweenButtons + (b.HasSeparator ? 6 : 0);
         }
         if (AutoSizeToFitWidth)
         {
            SizeToFitWidth();
         }
      }

      private static Size PreferredButtonSize(ButtonEx b)
      {
         int imageW = 0;
         int imageH = 0;
         if (b.BackgroundImageEx != null)
         {
            imageW = b.BackgroundImageEx.Width / (b.ImageCount > 0 ? b.ImageCount : 1);
            imageH = b.BackgroundImageEx.Height;
         }
         Size text = b.ShowsText && !string.IsNullOrEmpty(b.Text) ? TextRenderer.MeasureText(b.Text, b.Font, Size.Empty, TextFormatFlags.NoPrefix) : Size.Empty;
         int w = b.GapBorder * 2 + imageW + (text.Width > 0 ? text.Width + (imageW > 0 ? 2 : 0) : 0);
         int h = Math.Max(imageH, text.Height) + 6;
         if (imageW > 0 && text.Width > 0 && !b.TextOnRight && b.Style == ButtonStyle.Toolbar)
         {
            // The text goes below the image.
            w = b.GapBorder * 2 + Math.Max(imageW, text.Width);
            h = imageH + text.Height + 4;
         }
         if (w < 16)
         {
            w = Math.Max(b.Width, 16);
         }
         return new Size(Math.Max(w, 16), Math.Max(h, b.Height > 0 ? Math.Min(b.Height, Math.Max(h, 22)) : 22));
      }

      /// <summary>Bottom of the lowest visible button, or 0.</summary>
      protected int ButtonsBottom
      {
         get
         {
            int bottom = 0;
            foreach (ButtonEx b in mButtons)
            {
               // A button of a view not shown yet counts, as in DoAutoArrangeButtons.
               if ((b.Visible || !Visible) && b.Parent == this)
               {
                  bottom = Math.Max(bottom, b.Bottom);
               }
            }
            return bottom;
         }
      }

      /// <summary>Keeps docked children clear of the buttons.</summary>
      public void SetDockPadding()
      {
         int bottom = ButtonsBottom;
         if (bottom > 0)
         {
            DockPadding.Top = bottom + DockPaddingExtend;
         }
      }

      /// <summary>Recomputes the padding below the buttons.</summary>
      public virtual void ResetDockPadding()
      {
         SetDockPadding();
      }

      /// <summary>Makes the view at least height tall and tall enough for its buttons.</summary>
      public void RecalcSize(int height)
      {
         Height = Math.Max(height, ButtonsBottom + DockPaddingExtend);
      }

      /// <summary>Widens or narrows the view to its buttons.</summary>
      public void SizeToFitWidth()
      {
         int right = 0;
         foreach (ButtonEx b in mButtons)
         {
            if (b.Visible && b.Parent == this)
            {
               right = Math.Max(right, b.Right);
            }
         }
         if (right > 0)
         {
            Width = right + ButtonsStartPosition.X;
         }
      }

      /// <summary>Lays the child views (toolbars and the like) out left to right in ControlIndex order.</summary>
      public void DoAutoArrangeControls()
      {
         List<Control> children = new List<Control>();
         foreach (Control c in Controls)
         {
            if (c.Visible && !(c is ButtonEx) && c.Dock == DockStyle.None)
            {
               children.Add(c);
            }
         }
         children.Sort(delegate(Control a, Control b)
         {
            int ia = a is ViewEx ? ((ViewEx)a).ControlIndex : int.MaxValue;
            int ib = b is ViewEx ? ((ViewEx)b).ControlIndex : int.MaxValue;
            return ia != ib ? ia.CompareTo(ib) : a.Left.CompareTo(b.Left);
         });
         SuspendLayout();
         try
         {
            int x = ButtonsStartPosition.X;
            foreach (Control c in children)
            {
               ViewEx view = c as ViewEx;
               if (view != null && view.AutoSizeToFitWidth)
               {
                  view.SizeToFitWidth();
               }
               c.Left = x;
               x = c.Right + GapBetweenButtons;
            }
         }
         finally
         {
            ResumeLayout(true);
         }
      }

      private int mRedrawOff;

      /// <summary>0 stops drawing and layout, 1 starts them again and redraws.</summary>
      public void SetRedraw(int redraw)
      {
         if (redraw == 0)
         {
            if (mRedrawOff++ == 0)
            {
               SuspendLayout();
            }
         }
         else if (mRedrawOff > 0 && --mRedrawOff == 0)
         {
            ResumeLayout(true);
            Invalidate(true);
         }
      }

      // ==================================================================== child views and tabs

      /// <summary>Makes the view for id now and adds it as a hidden child.</summary>
      public virtual ViewEx AddView(ViewID viewId, ViewConstructorProp vcp)
      {
         ViewEx existing = GetView(viewId);
         if (existing != null)
         {
            return existing;
         }
         if (vcp == null)
         {
            return null;
         }
         mConstructors[viewId] = vcp;
         ViewEx view = vcp.CreateView();
         view.ViewID = viewId;
         AttachView(view);
         return view;
      }

      private void AttachView(ViewEx view)
      {
         view.Visible = false;
         view.Dock = DockStyle.Fill;
         mViews.Add(view);
         if (view.Parent != this)
         {
            Controls.Add(view);
            view.BringToFront();
         }
         // A view made after this one was set up (pages are set up without a main form) is set
         // up too.
         if (mMainForm != null || mInitialised)
         {
            view.Init(mMainForm, this, StyleEx);
         }
      }

      private bool mInitialised;

      /// <summary>Adds a tab button that opens the view made from ctor (a Type, a ViewConstructorProp or an object[] of type and arguments).</summary>
      public ButtonEx AddTabButton(string text, ViewID viewId, object ctor)
      {
         ViewConstructorProp vcp = ViewConstructorProp.From(ctor);
         if (vcp != null)
         {
            mConstructors[viewId] = vcp;
         }
         ButtonEx button = NewTabButton(text, viewId);
         mButtons.Add(button);
         Controls.Add(button);
         DoAutoArrangeButtons();
         SetDockPadding();
         if (mActiveView == null && mButtons.Count == 1 && IsHandleCreated)
         {
            SetActiveView(viewId);
         }
         return button;
      }

      /// <summary>Adds an existing view with a tab button.</summary>
      public ButtonEx AddTab(string text, ViewEx view, ViewID viewId)
      {
         if (view != null)
         {
            view.ViewID = viewId;
            if (!mViews.Contains(view))
            {
               AttachView(view);
            }
         }
         ButtonEx button = NewTabButton(text, viewId);
         mButtons.Add(button);
         Controls.Add(button);
         DoAutoArrangeButtons();
         SetDockPadding();
         if (mActiveView == null)
         {
            // A tab added before the view is initialised opens once it is.
            if (mMainForm != null)
            {
               SetActiveView(viewId);
            }
            else if (mPendingTab == null)
            {
               mPendingTab = viewId;
            }
         }
         return button;
      }

      private ViewID? mPendingTab;
      private bool mOpeningPendingTab;
      private ViewEx mOpenedQuietly;

      private ButtonEx NewTabButton(string text, ViewID viewId)
      {
         ButtonEx button = new ButtonEx();
         button.Text = text;
         button.ID = text;
         button.TabStyleButton = true;
         button.ButtonTextOptions = ButtonTextOptions;
         button.ViewIDs.Add(new ViewIDObject(viewId));
         button.FlatStyle = FlatStyle.Flat;
         return button;
      }

      /// <summary>Adds a button that opens and closes the view for viewId below it.</summary>
      public ButtonEx AddSlidingButton(string text, Bitmap image, int imageCount, Color transparent, int groupId, ViewID viewId)
      {
         ButtonEx button = new ButtonEx();
         button.Text = string.IsNullOrEmpty(SlidingBtnText) ? text : string.Format(SlidingBtnText, text);
         button.ID = text;
         if (image != null)
         {
            if (transparent != Color.Empty && transparent != Color.Transparent)
            {
               image.MakeTransparent(transparent);
            }
            button.BackgroundImageEx = image;
            button.ImageCount = imageCount;
         }
         button.GroupID = groupId;
         button.ViewIDs.Add(new ViewIDObject(viewId));
         button.Click += delegate { ToggleSliding(button); };
         Controls.Add(button);
         mButtons.Add(button);
         // The sliding button opens and closes its view itself, not through the tab logic.
         button.Click -= OnAnyButtonClick;
         DoAutoArrangeButtons();
         SetDockPadding();
         return button;
      }

      private void ToggleSliding(ButtonEx button)
      {
         ViewEx view = GetView(button.ViewIDs[0].ViewID);
         bool opening = mClosed || view == null || !view.Visible || mActiveView != view;
         if (!opening)
         {
            ViewExBeforeClose before = BeforeClose;
            if (before != null)
            {
               before();
            }
            view.Visible = false;
            mActiveView = null;
            mClosed = true;
            button.State = ButtonState.Normal;
            return;
         }
         mClosed = false;
         foreach (ButtonEx b in mButtons)
         {
            if (b != button && b.GroupID == button.GroupID)
            {
               b.State = ButtonState.Normal;
            }
         }
         button.State = ButtonState.Pushed;
         SetActiveView(button.ViewIDs[0].ViewID);
         // The view hears which of its buttons opened it (the status pane names its view so).
         OnButtonClicked(button);
         ViewExAfterOpen after = AfterOpen;
         if (after != null)
         {
            after();
         }
      }

      /// <summary>Child view for id, or null.</summary>
      public ViewEx GetView(ViewID viewId)
      {
         foreach (ViewEx v in mViews)
         {
            if (v.ViewID == viewId)
            {
               return v;
            }
         }
         return null;
      }

      /// <summary>Child view shown now, or null.</summary>
      public ViewEx GetActiveView()
      {
         return mActiveView;
      }

      /// <summary>Shows the child view for id (making it if needed) and hides the others.</summary>
      public virtual ViewEx SetActiveView(ViewID viewID)
      {
         ViewEx view = GetView(viewID);
         if (view == null)
         {
            ViewConstructorProp vcp;
            if (!mConstructors.TryGetValue(viewID, out vcp))
            {
               return null;
            }
            view = AddView(viewID, vcp);
            if (view == null)
            {
               return null;
            }
         }
         if (view == mActiveView && view.Visible && view != mOpenedQuietly)
         {
            return view;
         }
         SuspendLayout();
         try
         {
            foreach (ViewEx v in mViews)
            {
               if (v != view)
               {
                  v.Visible = false;
                  v.Active = false;
               }
            }
            view.Visible = true;
            view.Active = true;
            view.BringToFront();
            // The view takes its place at once: a page that changes its tabs between SuspendLayout
            // and ResumeLayout(false) lays nothing out afterwards.
            view.Bounds = DisplayRectangle;
         }
         finally
         {
            ResumeLayout(true);
         }
         foreach (ButtonEx b in mButtons)
         {
            if (b.TabStyleButton && b.ViewIDs.Count > 0)
            {
               if (b.State != ButtonState.Disabled)
               {
                  b.State = b.ViewIDs[0].ViewID == viewID ? ButtonState.Pushed : ButtonState.Normal;
               }
            }
         }
         mActiveView = view;
         if (mOpeningPendingTab)
         {
            mOpenedQuietly = view;
            return view;
         }
         mOpenedQuietly = null;
         if (mActivatedOnce.Add(view))
         {
            view.OnFirstActive();
         }
         view.ViewActivated();
         ViewChangedEventHandler changed = ViewChanged;
         if (changed != null)
         {
            changed(this);
         }
         view.AfterViewActivated();
         return view;
      }

      /// <summary>Takes the child view for id out; with dispose it is also disposed.</summary>
      public void DoRemoveView(ViewID viewId, bool dispose)
      {
         ViewEx view = GetView(viewId);
         if (view == null)
         {
            return;
         }
         DoRemoveView(view);
         if (dispose)
         {
            view.Dispose();
         }
      }

      /// <summary>Takes a child view out.</summary>
      public void DoRemoveView(ViewEx view)
      {
         if (view == null)
         {
            return;
         }
         mViews.Remove(view);
         mActivatedOnce.Remove(view);
         Controls.Remove(view);
         if (mActiveView == view)
         {
            mActiveView = null;
         }
      }

      /// <summary>Hides the tab button with text; PutTabBack shows it again.</summary>
      public void RemoveTab(string text)
      {
         foreach (ButtonEx b in mButtons)
         {
            if (b.TabStyleButton && b.Text == text)
            {
               mRemovedTabs[text] = b;
               b.Visible = false;
               // Its view leaves the page, so a page shown again opens on a tab it still has.
               ViewEx removed = b.ViewIDs.Count > 0 ? GetView(b.ViewIDs[0].ViewID) : null;
               if (removed != null)
               {
                  Controls.Remove(removed);
               }
               // The tabs after it close up; when it was open, the first tab left is opened.
               if (mActiveView != null && b.ViewIDs.Count > 0 && mActiveView.ViewID == b.ViewIDs[0].ViewID)
               {
                  mActiveView.Visible = false;
                  mActiveView = null;
                  ResetButtons();
               }
               else
               {
                  DoAutoArrangeButtons();
               }
               break;
            }
         }
      }

      /// <summary>Hides the tab button that opens the view viewId; PutTabBack shows it again.</summary>
      public void RemoveTab(ViewID viewId)
      {
         foreach (ButtonEx b in mButtons)
         {
            if (b.TabStyleButton && b.ViewIDs.Count > 0 && b.ViewIDs[0].ViewID == viewId)
            {
               RemoveTab(b.Text);
               break;
            }
         }
      }

      /// <summary>Shows a tab button that RemoveTab or DisableTab hid.</summary>
      public void PutTabBack(string text)
      {
         ButtonEx b;
         if (mRemovedTabs.TryGetValue(text, out b))
         {
            mRemovedTabs.Remove(text);
            b.Visible = true;
            ViewEx view = b.ViewIDs.Count > 0 ? GetView(b.ViewIDs[0].ViewID) : null;
            if (view != null && view.Parent != this)
            {
               Controls.Add(view);
            }
            DoAutoArrangeButtons();
         }
      }

      /// <summary>Whether RemoveTab hid the tab button (its Visible also reads false while this view is hidden).</summary>
      public bool IsTabRemoved(ButtonEx button) { return mRemovedTabs.ContainsValue(button); }

      /// <summary>Hides a tab button.</summary>
      public void DisableTab(ButtonEx button)
      {
         if (button != null)
         {
            RemoveTab(button.Text);
         }
      }

      /// <summary>Lays the tab buttons out again and shows a tab if none is shown.</summary>
      public void ResetButtons()
      {
         DoAutoArrangeButtons();
         SetDockPadding();
         if (mActiveView == null)
         {
            foreach (ButtonEx b in mButtons)
            {
               if (b.Visible && b.TabStyleButton && b.ViewIDs.Count > 0 && !IsTabRemoved(b))
               {
                  SetActiveView(b.ViewIDs[0].ViewID);
                  break;
               }
            }
         }
      }

      /// <summary>Raises ContentChanged (or passes it to the parent view when nobody listens here).</summary>
      public void DoContentChanged(object sender, object reason)
      {
         ContentChangedEventHandler handler = ContentChanged;
         if (handler != null)
         {
            handler(sender, reason);
            return;
         }
         ViewEx parent = ViewA.GetParent(this);
         if (parent != null)
         {
            parent.DoContentChanged(sender, reason);
         }
      }

      // ==================================================================== commands

      /// <summary>Control that takes keyboard commands (the active child's, or the first list).</summary>
      public virtual Control Selectable(bool ignoreCount)
      {
         return SelectableEx(ignoreCount);
      }

      /// <summary>Default Selectable: the active child view's, or the first list or tree here.</summary>
      public Control SelectableEx(bool ignoreCount)
      {
         if (mActiveView != null && mActiveView.Visible)
         {
            Control c = mActiveView.Selectable(ignoreCount);
            if (c != null)
            {
               return c;
            }
         }
         foreach (Control c in Controls)
         {
            if (c.Visible && (c is ListView || c is TreeView))
            {
               if (ignoreCount || !(c is ListView) || ((ListView)c).Items.Count > 0)
               {
                  return c;
               }
            }
         }
         return null;
      }

      /// <summary>Objects selected in the view.</summary>
      public virtual ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         Control c = Selectable(true);
         ListViewEx list = c as ListViewEx;
         if (list != null && (ignoreFocus || list.ContainsFocus))
         {
            return list.GetSelection();
         }
         TreeView tree = c as TreeView;
         if (tree != null && tree.SelectedNode != null && (ignoreFocus || tree.ContainsFocus))
         {
            ArrayList a = new ArrayList();
            a.Add(tree.SelectedNode.Tag);
            return a;
         }
         return new ArrayList();
      }

      /// <summary>Selects the row or node for an object.</summary>
      public virtual void SelectObject(object selectionObject)
      {
         ListViewEx list = Selectable(true) as ListViewEx;
         if (list != null)
         {
            list.SelectItem(selectionObject);
         }
      }

      public virtual bool CanFilter()
      {
         return false;
      }

      public virtual bool FilteringVisible()
      {
         return false;
      }

      public virtual void ShowFiltering()
      {
      }

      public virtual bool CanRemove()
      {
         return false;
      }

      public virtual bool DoRemove()
      {
         ListViewEx list = Selectable(true) as ListViewEx;
         return list != null && list.DoDelete();
      }

      public virtual bool DoRename()
      {
         ListViewEx list = Selectable(true) as ListViewEx;
         return list != null && list.DoRename();
      }

      /// <summary>Whether the button row is shown.</summary>
      public virtual bool ToolbarVisible()
      {
         foreach (ButtonEx b in mButtons)
         {
            if (b.Visible)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>Shows or hides the button row (when CanHideToolbar).</summary>
      public virtual void ShowToolbar()
      {
         if (!CanHideToolbar)
         {
            return;
         }
         bool show = !ToolbarVisible();
         foreach (ButtonEx b in mButtons)
         {
            b.Visible = show;
         }
         if (show)
         {
            SetDockPadding();
         }
         else
         {
            DockPadding.Top = 0;
         }
      }

      /// <summary>Reads the saved toolbar settings (the text options).</summary>
      public virtual void GetToolbarProp()
      {
         if (!string.IsNullOrEmpty(ToolbarProp))
         {
            try
            {
               SetButtonsTextOptions((ButtonTextOptions)Enum.Parse(typeof(ButtonTextOptions), ToolbarProp));
            }
            catch (ArgumentException)
            {
            }
         }
      }

      /// <summary>Keeps the toolbar settings.</summary>
      public virtual void SaveToolbarProp()
      {
         ToolbarProp = ButtonTextOptions.ToString();
      }

      /// <summary>Saves the toolbar settings in the current user's registry under key\\subKey, value name.</summary>
      public void SaveToolbarProp(string key, string subKey, string name)
      {
         SaveToolbarProp();
         RegistryStore.Write(key, subKey, name, ToolbarProp);
      }

      /// <summary>Reads the toolbar settings saved under key\\subKey, value name, and applies them.</summary>
      public void GetToolbarProp(string key, string subKey, string name)
      {
         string prop = RegistryStore.Read(key, subKey, name);
         if (!string.IsNullOrEmpty(prop))
         {
            ToolbarProp = prop;
            GetToolbarProp();
         }
      }

      /// <summary>Tells the view which border the mouse is sizing; passed to the shown child.</summary>
      public virtual void SetHitTestSizing(HitTestSizing hitTest)
      {
         if (mActiveView != null)
         {
            mActiveView.SetHitTestSizing(hitTest);
         }
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         if (HasBorder || TopSeparator || BottomSeparator || LeftSeparator || RightSeparator)
         {
            Invalidate();
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         using (Pen pen = new Pen(BorderColor))
         {
            if (HasBorder)
            {
               e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            if (TopSeparator)
            {
               e.Graphics.DrawLine(pen, 0, 0, Width, 0);
            }
            if (BottomSeparator)
            {
               e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            if (LeftSeparator)
            {
               e.Graphics.DrawLine(pen, 0, 0, 0, Height);
            }
            if (RightSeparator)
            {
               e.Graphics.DrawLine(pen, Width - 1, 0, Width - 1, Height);
            }
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         DoAutoArrangeButtons();
         SetButtonsTooltip();
         if (mActiveView == null)
         {
            foreach (ButtonEx b in mButtons)
            {
               if (b.TabStyleButton && b.Visible && b.ViewIDs.Count > 0
                   && (GetView(b.ViewIDs[0].ViewID) != null || mConstructors.ContainsKey(b.ViewIDs[0].ViewID)))
               {
                  SetActiveView(b.ViewIDs[0].ViewID);
                  break;
               }
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mToolTip.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
