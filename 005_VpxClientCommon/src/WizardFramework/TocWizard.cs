using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Localization;

namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// A wizard form with a table of contents. The heading shows the current page's title and
   /// subtitle, the table of contents on the left lists the reachable pages (the current one in
   /// bold), the current page fills the rest, and Back, Next and Cancel sit at the bottom. On the
   /// last page Next reads Finish.
   ///
   /// A subclass makes its pages in its constructor and adds them in AddPages (mPages.AddPage for
   /// each, then mPages.Initialize). Run shows the wizard and answers true when the user
   /// finished it. Next asks the current page to validate its data and stays on the page when it
   /// fails; on the last page it asks OKToFinish, calls DoFinish and closes the wizard. Cancel
   /// calls DoCancel, which may keep the wizard open.
   /// </summary>
   public class TocWizard : Form
   {
      #region Designer fields

      protected PictureBox picWatermark;
      protected TreeView tocTOC;
      protected Panel pnlHeading;
      protected Label lblTitle;
      protected Label lblSubtitle;
      protected Label mGrayText;
      protected Panel pnlButtons;
      protected Button btnBack;
      protected Button btnNext;
      protected Button BtnCancel;
      protected Panel pnlPage;

      #endregion

      #region Fields

      /// <summary>The pages and the thread through them.</summary>
      protected PageList mPages;

      /// <summary>The width of the table of contents.</summary>
      protected int mTocWidth = 150;

      /// <summary>The help file and the wizard's help topic, shown on F1.</summary>
      protected string mHelpFileName;
      protected uint mWzContextHelpID;

      private VmomiSupport.Service mService;
      private bool mPagesAdded;
      private bool mFinished;

      #endregion

      #region Constructor

      public TocWizard()
      {
         mPages = new PageList(this);
         InitializeComponent();
      }

      #endregion

      #region Properties

      /// <summary>The connection the pages work with.</summary>
      public VmomiSupport.Service Service
      {
         get { return mService; }
         set { mService = value; }
      }

      public bool NextEnabled
      {
         get { return btnNext.Enabled; }
         set { btnNext.Enabled = value; }
      }

      #endregion

      #region Overridables

      /// <summary>Makes the page list: AddPage for each page, then Initialize.</summary>
      public virtual void AddPages()
      {
      }

      /// <summary>
      /// Shows the wizard as a dialog of the given form. True when the user finished it, false
      /// when it was cancelled.
      /// </summary>
      public virtual bool Run(Form parent)
      {
         PreparePages();
         if (mPages.FirstPage == null)
         {
            return false;
         }
         if (mPages.CurrentPage == null)
         {
            ShowPage(mPages.FirstPage);
         }
         mFinished = false;
         DialogResult result = parent == null ? ShowDialog() : ShowDialog(parent);
         return mFinished && result == DialogResult.OK;
      }

      /// <summary>Called on Finish, before the wizard closes; false keeps the wizard open.</summary>
      public virtual bool OKToFinish()
      {
         return true;
      }

      /// <summary>Does the wizard's work when the user finishes it.</summary>
      public virtual void DoFinish()
      {
      }

      /// <summary>Called when the user cancels; setting e.Cancel keeps the wizard open.</summary>
      public virtual void DoCancel(CancelEventArgs e)
      {
      }

      /// <summary>Fills the summary list with the summary lines of the reachable pages.</summary>
      public virtual void AccumulateSummary(ListView list)
      {
         list.BeginUpdate();
         list.Items.Clear();
         mPages.ForAllFrom(mPages.FirstPage, new PageList.PageListDelegate(Summarizer), list);
         list.EndUpdate();
      }

      /// <summary>Called after a page was shown, to set the buttons for it.</summary>
      protected virtual void DoNewPage()
      {
         TocWzPage current = mPages.CurrentPage;
         btnBack.Enabled = mPages.PreviousPage(current) != null;
         btnNext.Text = mPages.HasNext() ? Resource.GetString("WizardFramework.Next")
                                         : Resource.GetString("WizardFramework.Finish");
      }

      /// <summary>Called when a page asks the wizard to go round its loop of pages again.</summary>
      protected virtual void FulfillLoopRequest()
      {
      }

      /// <summary>Adds the page's summary lines to the list given as the cookie.</summary>
      protected bool Summarizer(TocWzPage page, object cookie)
      {
         page.AddSummaryItems((ListView)cookie);
         return false;
      }

      #endregion

      #region Page handling

      /// <summary>Adds the pages once, then fills the table of contents.</summary>
      internal virtual void PreparePages()
      {
         if (!mPagesAdded)
         {
            mPagesAdded = true;
            AddPages();
            OnPagesAdded();
            // The pages belong to the form from now on, so they are disposed with it.
            foreach (TocWzPage page in mPages.Pages)
            {
               if (!pnlPage.Controls.Contains(page))
               {
                  page.Visible = false;
                  page.Dock = DockStyle.Fill;
                  pnlPage.Controls.Add(page);
               }
            }
         }
         RepopulateToc();
      }

      /// <summary>Called once, after AddPages made the page list.</summary>
      internal virtual void OnPagesAdded()
      {
      }

      /// <summary>Rebuilds the table of contents from the thread of pages.</summary>
      public void RepopulateToc()
      {
         mPages.RepopulateToc(tocTOC);
      }

      /// <summary>
      /// Marks the pages after the given one as not done, so the user has to pass them again
      /// before jumping past them.
      /// </summary>
      public void ForceRedoFrom(TocWzPage page)
      {
         ForceRedoAfter(page);
      }

      /// <summary>
      /// Marks the pages after the given one as not done and tells each that its data no longer
      /// holds.
      /// </summary>
      public void ForceRedoAfter(TocWzPage page)
      {
         bool after = false;
         foreach (TocWzPage p in mPages.Thread())
         {
            if (after && p.Complete)
            {
               p.Complete = false;
               p.OnDevalidate();
            }
            after = after || p == page;
         }
      }

      public void FocusNext()
      {
         btnNext.Focus();
      }

      /// <summary>Makes the page current and shows it.</summary>
      internal void ShowPage(TocWzPage page)
      {
         if (page == null)
         {
            return;
         }
         SuspendLayout();
         if (!pnlPage.Controls.Contains(page))
         {
            page.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(page);
         }
         foreach (Control c in pnlPage.Controls)
         {
            c.Visible = c == page;
         }
         mPages.SetCurrentPage(page);
         lblTitle.Text = page.Title;
         lblSubtitle.Text = page.Subtitle;
         ResumeLayout(true);

         // Each page starts with Next enabled; a page that needs a choice first disables it.
         btnNext.Enabled = true;
         page.OnActivate();
         RepopulateToc();
         DoNewPage();
      }

      /// <summary>Validates the current page; true when the user may leave it forward.</summary>
      private bool LeaveCurrentPage()
      {
         TocWzPage current = mPages.CurrentPage;
         if (current == null)
         {
            return false;
         }
         if (current.ValidateData() != PageValidationResult.Success)
         {
            return false;
         }
         current.Complete = true;
         return true;
      }

      /// <summary>Next: validates the page and moves on, or finishes on the last page.</summary>
      private void GoNext()
      {
         if (!LeaveCurrentPage())
         {
            return;
         }
         TocWzPage next = mPages.NextPage(mPages.CurrentPage);
         if (next != null)
         {
            ShowPage(next);
         }
         else if (OKToFinish())
         {
            DoFinish();
            mFinished = true;
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      /// <summary>Back: leaves the page without validating it and shows the page before it.</summary>
      private void GoBack()
      {
         TocWzPage current = mPages.CurrentPage;
         TocWzPage previous = mPages.PreviousPage(current);
         if (previous == null)
         {
            return;
         }
         current.OnBack();
         ShowPage(previous);
      }

      /// <summary>
      /// Jumps to a page listed in the table of contents: back to any earlier page, or forward
      /// when the current page validates and every page between is done.
      /// </summary>
      private void JumpToPage(TocWzPage target)
      {
         TocWzPage current = mPages.CurrentPage;
         if (target == null || target == current)
         {
            return;
         }
         if (mPages.CurrentlyBefore(target))
         {
            foreach (TocWzPage p in mPages.Thread())
            {
               if (p == target)
               {
                  break;
               }
               if (p != current && !p.Complete)
               {
                  return;
               }
            }
            if (!LeaveCurrentPage())
            {
               return;
            }
         }
         else
         {
            current.OnBack();
         }
         ShowPage(target);
      }

      #endregion

      #region Event handlers

      protected override void OnLoad(EventArgs e)
      {
         tocTOC.Width = mTocWidth;
         base.OnLoad(e);
         btnNext.Focus();
      }

      /// <summary>Next: the same as when the user clicks the button.</summary>
      protected void btnNext_Click(object sender, EventArgs e)
      {
         GoNext();
      }

      private void btnBack_Click(object sender, EventArgs e)
      {
         GoBack();
      }

      private void BtnCancel_Click(object sender, EventArgs e)
      {
         Close();
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         if (!mFinished)
         {
            DoCancel(e);
            if (!e.Cancel)
            {
               DialogResult = DialogResult.Cancel;
            }
         }
         base.OnClosing(e);
      }

      private void tocTOC_BeforeSelect(object sender, TreeViewCancelEventArgs e)
      {
         // Only a click of the user moves the wizard; the table of contents selects the current
         // page itself when it is rebuilt.
         if (e.Action != TreeViewAction.Unknown)
         {
            e.Cancel = true;
            JumpToPage(e.Node.Tag as TocWzPage);
         }
      }

      protected override void OnHelpRequested(HelpEventArgs hevent)
      {
         if (!string.IsNullOrEmpty(mHelpFileName))
         {
            TocWzPage current = mPages.CurrentPage;
            int topic = current != null && current.GetPageHelpContext() != 0
               ? current.GetPageHelpContext() : (int)mWzContextHelpID;
            Help.ShowHelp(this, mHelpFileName, HelpNavigator.TopicId, topic.ToString());
            hevent.Handled = true;
         }
         base.OnHelpRequested(hevent);
      }

      #endregion

      #region Layout

      private void InitializeComponent()
      {
         picWatermark = new PictureBox();
         tocTOC = new TreeView();
         pnlHeading = new Panel();
         lblTitle = new Label();
         lblSubtitle = new Label();
         mGrayText = new Label();
         pnlButtons = new Panel();
         btnBack = new Button();
         btnNext = new Button();
         BtnCancel = new Button();
         pnlPage = new Panel();
         ((ISupportInitialize)picWatermark).BeginInit();
         pnlHeading.SuspendLayout();
         pnlButtons.SuspendLayout();
         SuspendLayout();

         // The heading: title, subtitle, the gray note and the picture on the right.
         pnlHeading.BackColor = SystemColors.Window;
         // The panels get the form's width before their children are anchored to them.
         pnlHeading.Size = new Size(640, 64);
         pnlHeading.Dock = DockStyle.Top;
         pnlHeading.Name = "pnlHeading";
         lblTitle.Font = new Font(Control.DefaultFont, FontStyle.Bold);
         lblTitle.Location = new Point(12, 10);
         lblTitle.Size = new Size(440, 18);
         lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         lblTitle.Name = "lblTitle";
         lblSubtitle.Location = new Point(24, 32);
         lblSubtitle.Size = new Size(428, 28);
         lblSubtitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         lblSubtitle.Name = "lblSubtitle";
         mGrayText.ForeColor = SystemColors.GrayText;
         mGrayText.Location = new Point(460, 44);
         mGrayText.Size = new Size(110, 16);
         mGrayText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mGrayText.TextAlign = ContentAlignment.MiddleRight;
         mGrayText.Name = "mGrayText";
         picWatermark.Location = new Point(580, 8);
         picWatermark.Size = new Size(48, 48);
         picWatermark.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         picWatermark.SizeMode = PictureBoxSizeMode.CenterImage;
         picWatermark.Name = "picWatermark";
         picWatermark.TabStop = false;
         pnlHeading.Controls.Add(lblTitle);
         pnlHeading.Controls.Add(lblSubtitle);
         pnlHeading.Controls.Add(mGrayText);
         pnlHeading.Controls.Add(picWatermark);

         // The buttons: Back, Next (Finish on the last page) and Cancel on the right.
         pnlButtons.Size = new Size(640, 44);
         pnlButtons.Dock = DockStyle.Bottom;
         pnlButtons.Name = "pnlButtons";
         btnBack.Text = Resource.GetString("WizardFramework.Back");
         btnBack.Size = new Size(88, 24);
         btnBack.Location = new Point(352, 10);
         btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         btnBack.Name = "btnBack";
         btnBack.Click += new EventHandler(btnBack_Click);
         btnNext.Text = Resource.GetString("WizardFramework.Next");
         btnNext.Size = new Size(88, 24);
         btnNext.Location = new Point(444, 10);
         btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         btnNext.Name = "btnNext";
         btnNext.Click += new EventHandler(btnNext_Click);
         BtnCancel.Text = Resource.GetString("WizardFramework.Cancel");
         BtnCancel.Size = new Size(88, 24);
         BtnCancel.Location = new Point(540, 10);
         BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         BtnCancel.Name = "BtnCancel";
         BtnCancel.Click += new EventHandler(BtnCancel_Click);
         pnlButtons.Controls.Add(btnBack);
         pnlButtons.Controls.Add(btnNext);
         pnlButtons.Controls.Add(BtnCancel);

         // The table of contents on the left.
         tocTOC.Dock = DockStyle.Left;
         tocTOC.Width = mTocWidth;
         tocTOC.BorderStyle = BorderStyle.None;
         tocTOC.BackColor = SystemColors.Control;
         tocTOC.ShowLines = false;
         tocTOC.ShowPlusMinus = false;
         tocTOC.ShowRootLines = false;
         tocTOC.HideSelection = false;
         tocTOC.FullRowSelect = true;
         tocTOC.Name = "tocTOC";
         tocTOC.BeforeSelect += new TreeViewCancelEventHandler(tocTOC_BeforeSelect);

         // The current page.
         pnlPage.Size = new Size(640 - mTocWidth, 332);
         pnlPage.Dock = DockStyle.Fill;
         pnlPage.Padding = new Padding(8);
         pnlPage.Name = "pnlPage";

         ClientSize = new Size(640, 440);
         Controls.Add(pnlPage);
         Controls.Add(tocTOC);
         Controls.Add(pnlButtons);
         Controls.Add(pnlHeading);
         AcceptButton = btnNext;
         CancelButton = BtnCancel;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Name = "TocWizard";
         ((ISupportInitialize)picWatermark).EndInit();
         pnlHeading.ResumeLayout(false);
         pnlButtons.ResumeLayout(false);
         ResumeLayout(false);
      }

      #endregion
   }
}
