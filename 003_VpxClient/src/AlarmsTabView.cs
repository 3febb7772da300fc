namespace VpxClient
{
   using System;
   using System.Collections;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VpxClient.Common.Localization;
   using VpxClientCommon;
   using ColumnStyle = EvteTo.CustomControls.ColumnStyle;

   /// <summary>
   /// The Alarms tab of a property page: the alarms that have triggered on the page's object and
   /// the objects below it (an AlarmTriggerView), and the alarms defined for the object, on it or
   /// on the objects above it (an AlarmDefinitionView), one shown at a time with a button to
   /// switch between them. The triggered alarms show first.
   /// </summary>
   public class AlarmsView : MultiView
   {
      #region Constructor

      /// <summary>The arguments are the three flags of Helper.InitMultiViewConstructorArgs.</summary>
      public AlarmsView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter)
         : base(hasHeaderLabel, tabStyleButtons, hasAlarmCounter)
      {
         AddSubView(Resource.GetString("vpxClient.AlarmsView.TriggeredAlarms"), ViewID.TriggeredAlarms,
                    typeof(AlarmTriggerView), ViewID.AlarmTriggerView);
         AddSubView(Resource.GetString("vpxClient.AlarmsView.Definitions"), ViewID.MoRelatedAlarmsView,
                    typeof(AlarmDefinitionView));
      }

      #endregion
   }

   /// <summary>
   /// The alarm definitions of the Alarms tab: an AlarmDefinitionList of the alarms that apply to
   /// the object, with the name (renamed in place), where the alarm is defined (a link to that
   /// object when it is another one) and the description. A double click edits the alarm, the
   /// context menu adds, edits, renames and removes alarms, and Delete removes them.
   /// </summary>
   public class AlarmDefinitionView : ViewData
   {
      #region Fields

      private AlarmDefinitionList mAlarmDefinitionList;
      private ColumnHeaderEx mNameColumn;
      private ColumnHeaderEx mDefinedInColumn;
      private ColumnHeaderEx mDescriptionColumn;

      #endregion

      #region Constructor

      public AlarmDefinitionView()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         mAlarmDefinitionList = new AlarmDefinitionList();
         mNameColumn = new ColumnHeaderEx(Resource.GetString("vpxClient.AlarmDefinitionView.Name"), 200);
         mDefinedInColumn = new ColumnHeaderEx(Resource.GetString("vpxClient.AlarmDefinitionView.DefinedIn"), 150);
         mDescriptionColumn = new ColumnHeaderEx(Resource.GetString("vpxClient.AlarmDefinitionView.Description"), 300);
         SuspendLayout();

         // The column tags are what the list reads to tell its cells apart: the name is edited in
         // place, the defined-in cell links to the object the alarm is defined on.
         mNameColumn.Tag = "name";
         mNameColumn.ColumnStyle = ColumnStyle.ImageText;
         mNameColumn.ColumnImageCount = 2;
         mNameColumn.CanEdit = true;
         mNameColumn.CanSort = true;
         mDefinedInColumn.Tag = "definedIn";
         mDefinedInColumn.ColumnStyle = ColumnStyle.ImageText;
         mDefinedInColumn.LinkLabel = true;
         mDefinedInColumn.CanSort = true;
         mDescriptionColumn.ColumnStyle = ColumnStyle.Text;
         mDescriptionColumn.CanSort = true;

         mAlarmDefinitionList.Columns.AddRange(new ColumnHeader[] {
                                                  mNameColumn,
                                                  mDefinedInColumn,
                                                  mDescriptionColumn});
         mAlarmDefinitionList.ColumnsEx.Add(mNameColumn);
         mAlarmDefinitionList.ColumnsEx.Add(mDefinedInColumn);
         mAlarmDefinitionList.ColumnsEx.Add(mDescriptionColumn);
         mAlarmDefinitionList.DefaultInlineEditColumnIndex = 0;
         mAlarmDefinitionList.AllowColumnReorder = true;
         mAlarmDefinitionList.FullRowSelect = true;
         mAlarmDefinitionList.BorderStyle = BorderStyle.None;
         mAlarmDefinitionList.View = View.Details;
         mAlarmDefinitionList.Dock = DockStyle.Fill;
         mAlarmDefinitionList.Name = "mAlarmDefinitionList";

         BackColor = System.Drawing.Color.White;
         Controls.Add(mAlarmDefinitionList);
         DockPadding.All = 4;
         Name = "AlarmDefinitionView";
         ViewType = ViewType.List;
         ResumeLayout(false);
      }

      #endregion

      #region ViewData

      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);

         // Filtering searches the name and the description; the bar stays hidden until the
         // user shows it.
         ColumnHeaderCollection columns = new ColumnHeaderCollection();
         columns.Add(mNameColumn);
         columns.Add(mDescriptionColumn);
         mAlarmDefinitionList.DefaultFilterColumns = columns;
         CreateFilterControl(mAlarmDefinitionList);
         FilterControl.Visible = false;
      }

      public AlarmDefinitionList AlarmDefinitionList
      {
         get { return mAlarmDefinitionList; }
      }

      public override void ViewActivated()
      {
         base.ViewActivated();
         mAlarmDefinitionList.Select();
      }

      public override Control Selectable(bool ignoreCount)
      {
         if (ignoreCount || mAlarmDefinitionList.Items.Count > 0)
         {
            return mAlarmDefinitionList;
         }
         return null;
      }

      /// <summary>The AlarmInfo of the selected alarms while the list has the focus (or ignoreFocus).</summary>
      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         if (ignoreFocus || mAlarmDefinitionList.Focused)
         {
            return mAlarmDefinitionList.GetSelectedItemAlarmInfo();
         }
         return null;
      }

      #endregion
   }
}
