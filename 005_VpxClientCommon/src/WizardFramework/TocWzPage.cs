using System.Windows.Forms;

namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// One page of a TocWizard. The wizard shows the page's title and subtitle in its heading and
   /// its TOC entry in the table of contents, indented by the group depth. The wizard calls
   /// OnActivate each time the page is shown, ValidateData when the user leaves it forward (a
   /// failed answer keeps the user on the page), OnBack when the user leaves it backward and
   /// AddSummaryItems when a summary page lists what was chosen.
   /// </summary>
   public class TocWzPage : UserControl
   {
      #region Fields

      /// <summary>The wizard the page belongs to.</summary>
      protected TocWizard mWizard;

      /// <summary>Shown in bold in the wizard heading while the page is current.</summary>
      protected string mTitle = string.Empty;

      /// <summary>Shown under the title while the page is current.</summary>
      protected string mSubtitle = string.Empty;

      /// <summary>The page's line in the table of contents. The title stands in when it is empty.</summary>
      protected string mTocEntry = string.Empty;

      /// <summary>
      /// The indentation of the page in the table of contents: 0 is a top-level entry, 1 is
      /// placed under the last entry of depth 0 before it, and so on.
      /// </summary>
      protected int mGroupDepth;

      /// <summary>The help topic of the page; 0 means the wizard's own topic.</summary>
      protected int mPageContextID;

      /// <summary>
      /// The summary line of the page: the option name (the TOC entry stands in while it is
      /// null, an empty string means no line) and its value (no line while it is null).
      /// </summary>
      protected string mSummaryOption;
      protected string mSummaryValue;

      /// <summary>Set when the page was validated; cleared when a redo is forced.</summary>
      private bool mComplete;

      #endregion

      #region Constructors

      /// <summary>For the designer: the page belongs to no wizard.</summary>
      public TocWzPage()
      {
         Dock = DockStyle.Fill;
      }

      public TocWzPage(TocWizard myBoss) : this()
      {
         mWizard = myBoss;
      }

      #endregion

      #region Properties

      public TocWizard Wizard
      {
         get { return mWizard; }
      }

      public string Title
      {
         get { return mTitle; }
      }

      public string Subtitle
      {
         get { return mSubtitle; }
      }

      public string TocEntry
      {
         get { return string.IsNullOrEmpty(mTocEntry) ? mTitle : mTocEntry; }
      }

      public int GroupDepth
      {
         get { return mGroupDepth; }
      }

      /// <summary>
      /// True once the user has passed the page with valid data. The table of contents lets the
      /// user jump to a page only when every page before it is complete.
      /// </summary>
      public bool Complete
      {
         get { return mComplete; }
         set { mComplete = value; }
      }

      #endregion

      #region Wizard callbacks

      /// <summary>
      /// Called each time the page becomes the current page. The base stores the page's initial
      /// settings, so subclasses call it once their controls are filled.
      /// </summary>
      public virtual void OnActivate()
      {
         StoreInitialSettings();
      }

      /// <summary>
      /// Called when the user presses Next (or Finish) on the page. Anything but Success keeps
      /// the user on the page.
      /// </summary>
      public virtual PageValidationResult ValidateData()
      {
         return PageValidationResult.Success;
      }

      /// <summary>
      /// The answer of a page whose data does not hold: the page is no longer complete and the
      /// user stays on it.
      /// </summary>
      protected PageValidationResult InValidateData()
      {
         mComplete = false;
         return PageValidationResult.Invalid;
      }

      /// <summary>Called when the user goes back from the page.</summary>
      public virtual void OnBack()
      {
      }

      /// <summary>
      /// Called when the page's data no longer holds because an earlier page changed: the user
      /// has to pass the page again.
      /// </summary>
      public virtual void OnDevalidate()
      {
      }

      /// <summary>Adds the page's lines to a summary list of two columns, option and value.</summary>
      public virtual void AddSummaryItems(ListView list)
      {
         string option = mSummaryOption == null ? TocEntry : mSummaryOption;
         if (!string.IsNullOrEmpty(option) && mSummaryValue != null)
         {
            ListViewItem item = new ListViewItem(option);
            item.SubItems.Add(mSummaryValue);
            list.Items.Add(item);
         }
      }

      /// <summary>Keeps the settings the page starts with, for RestoreInitialSettings.</summary>
      protected virtual void StoreInitialSettings()
      {
      }

      /// <summary>Puts back what StoreInitialSettings kept.</summary>
      public virtual void RestoreInitialSettings()
      {
      }

      #endregion

      #region Help

      public void SetPageHelpContext(int contextId)
      {
         mPageContextID = contextId;
      }

      public virtual int GetPageHelpContext()
      {
         return mPageContextID;
      }

      #endregion
   }
}
