using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Localization;

namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// The last page of a wizard: a list of what the user chose on the other pages, two columns
   /// of option and value, filled by the wizard's AccumulateSummary each time the page is shown.
   /// </summary>
   public class TocSummaryPage : TocWzPage
   {
      #region Designer fields

      protected Label mIntro1;
      protected ListView mSummaryList;
      protected ColumnHeader mOptionsColumn;
      protected ColumnHeader mValuesColumn;

      #endregion

      #region Constructors

      /// <summary>For the designer: the page belongs to no wizard.</summary>
      public TocSummaryPage()
      {
         InitializeComponent();
         LoadStrings(null, null);
      }

      /// <summary>A summary page with the usual title and subtitle.</summary>
      public TocSummaryPage(TocWizard myBoss) : this(myBoss, null, null)
      {
      }

      /// <summary>A summary page with the given title and subtitle; null keeps the usual one.</summary>
      public TocSummaryPage(TocWizard myBoss, string title, string subtitle) : base(myBoss)
      {
         InitializeComponent();
         LoadStrings(title, subtitle);
      }

      private void LoadStrings(string title, string subtitle)
      {
         mTitle = title ?? Resource.GetString("WizardFramework.Summary.Title");
         mSubtitle = subtitle ?? Resource.GetString("WizardFramework.Summary.Subtitle");
         mTocEntry = Resource.GetString("WizardFramework.Summary.TocEntry");
         // The page lists the others; it adds no line of its own.
         mSummaryOption = string.Empty;
      }

      #endregion

      #region TocWzPage

      public override void OnActivate()
      {
         if (mWizard != null)
         {
            mWizard.AccumulateSummary(mSummaryList);
         }
         base.OnActivate();
      }

      #endregion

      #region Layout

      private void InitializeComponent()
      {
         mIntro1 = new Label();
         mSummaryList = new ListView();
         mOptionsColumn = new ColumnHeader();
         mValuesColumn = new ColumnHeader();
         SuspendLayout();

         mIntro1.Location = new Point(0, 0);
         mIntro1.Size = new Size(440, 20);
         mIntro1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mIntro1.Text = Resource.GetString("WizardFramework.Summary.Intro");
         mIntro1.Name = "mIntro1";

         mOptionsColumn.Text = Resource.GetString("WizardFramework.Summary.Option");
         mOptionsColumn.Width = 160;
         mValuesColumn.Text = Resource.GetString("WizardFramework.Summary.Value");
         mValuesColumn.Width = 260;
         mSummaryList.Columns.AddRange(new ColumnHeader[] { mOptionsColumn, mValuesColumn });
         mSummaryList.View = View.Details;
         mSummaryList.FullRowSelect = true;
         mSummaryList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         mSummaryList.Location = new Point(0, 24);
         mSummaryList.Size = new Size(440, 260);
         mSummaryList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         mSummaryList.Name = "mSummaryList";

         Controls.Add(mSummaryList);
         Controls.Add(mIntro1);
         Name = "TocSummaryPage";
         Size = new Size(440, 290);
         ResumeLayout(false);
      }

      #endregion
   }
}
