namespace VpxClient
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VpxClientCommon;

   /// <summary>
   /// A tab of a property page that holds several views of the page's object and shows one at a
   /// time, with a row of buttons to switch between them (the Tasks &amp; Events tab, the Alarms
   /// tab). Property pages make it from what Helper.InitMultiViewConstructorArgs builds: whether it
   /// shows a header (the caption of the view shown), whether its buttons are tabs (otherwise
   /// links) and whether the header has room for the alarm counter. The views are made when they
   /// are first shown and get the page's object. Form1.NavigateTo opens one by its ViewID, or by
   /// one of the other ids the code names it by; the commands of the main window (selection,
   /// filtering, remove, rename) go to the view shown.
   /// </summary>
   public class MultiView : PropViewBase
   {
      #region ViewType

      /// <summary>
      /// The look of a multi view, as the bits of the style a property page passes to
      /// Helper.InitMultiViewConstructorArgs.
      /// </summary>
      [Flags]
      public enum ViewType
      {
         /// <summary>The view shows a header above its buttons.</summary>
         HeaderLabel = 1,
         /// <summary>The buttons are tabs.</summary>
         TabButtons = 2,
         /// <summary>The header has room for the counter of the object's alarms.</summary>
         AlarmCounter = 4,
         /// <summary>The tabs of a virtual machine's page: header and tab buttons, like the other pages.</summary>
         VirtualMachine = HeaderLabel | TabButtons,
      }

      #endregion

      #region Fields

      private Dictionary<ViewID, string> mCaptions = new Dictionary<ViewID, string>();
      private Dictionary<ViewID, ViewID> mAliases = new Dictionary<ViewID, ViewID>();

      #endregion

      #region Constructor

      /// <summary>The arguments are the three flags of Helper.InitMultiViewConstructorArgs.</summary>
      public MultiView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter)
      {
         AutoUpdateHeaderText = false;
         TabStyleButtons = tabStyleButtons;
         HasAlarmCounter = hasAlarmCounter;
         HasHeaderLabel = hasHeaderLabel;
      }

      #endregion

      #region Views

      /// <summary>
      /// Adds the button that shows the view made from ctor (a type, or an array of the type and
      /// its constructor's arguments) under viewId; aliases are the other ids that open it.
      /// </summary>
      protected ButtonEx AddSubView(string caption, ViewID viewId, object ctor, params ViewID[] aliases)
      {
         mCaptions[viewId] = caption;
         foreach (ViewID alias in aliases)
         {
            mAliases[alias] = viewId;
         }
         ButtonEx button = AddTabButton(caption, viewId, ctor);
         if (!TabStyleButtons)
         {
            button.Style = ButtonStyle.LinkStyle;
         }
         return button;
      }

      /// <summary>
      /// Shows the view for viewID (or the view it is another id of) and puts its caption in the
      /// header; null when the multi view has no such view.
      /// </summary>
      public override ViewEx SetActiveView(ViewID viewID)
      {
         ViewID own;
         if (mAliases.TryGetValue(viewID, out own))
         {
            viewID = own;
         }
         ViewEx view = base.SetActiveView(viewID);
         string caption;
         if (view != null && mCaptions.TryGetValue(viewID, out caption))
         {
            HeaderText = caption;
         }
         return view;
      }

      #endregion

      #region Commands of the view shown

      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         ViewEx view = GetActiveView();
         return view == null ? new ArrayList() : view.GetCurrSelectionObject(ignoreFocus);
      }

      public override void SelectObject(object selectionObject)
      {
         ViewEx view = GetActiveView();
         if (view != null)
         {
            view.SelectObject(selectionObject);
         }
      }

      public override bool CanFilter()
      {
         ViewEx view = GetActiveView();
         return view != null && view.CanFilter();
      }

      public override bool FilteringVisible()
      {
         ViewEx view = GetActiveView();
         return view != null && view.FilteringVisible();
      }

      public override void ShowFiltering()
      {
         ViewEx view = GetActiveView();
         if (view != null)
         {
            view.ShowFiltering();
         }
      }

      public override bool CanRemove()
      {
         ViewEx view = GetActiveView();
         return view != null && view.CanRemove();
      }

      public override bool DoRemove()
      {
         ViewEx view = GetActiveView();
         return view != null && view.DoRemove();
      }

      public override bool DoRename()
      {
         ViewEx view = GetActiveView();
         return view != null && view.DoRename();
      }

      #endregion
   }
}
