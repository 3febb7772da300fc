using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// The pages of a TocWizard and the thread that links them. Every page is added once
   /// (AddPage); Initialize threads them in the order they were added. The thread runs from the
   /// first page along each page's next page: the pages on it are the reachable ones, which Next
   /// and Back step through and the table of contents lists. SkipPage, InjectPage and Rethread
   /// change the thread while the wizard runs.
   /// </summary>
   public class PageList
   {
      /// <summary>
      /// Called for each page by ForAllFrom; answering true stops the walk.
      /// </summary>
      public delegate bool PageListDelegate(TocWzPage page, object cookie);

      #region Fields

      private TocWizard mWizard;
      private ArrayList mPages = new ArrayList();
      private Hashtable mNext = new Hashtable();
      private TocWzPage mFirstPage;
      private TocWzPage mCurrentPage;

      #endregion

      public PageList(TocWizard wizard)
      {
         mWizard = wizard;
      }

      #region Properties

      /// <summary>The page the thread starts at.</summary>
      public TocWzPage FirstPage
      {
         get { return mFirstPage; }
      }

      /// <summary>The page the wizard shows; null until the wizard has shown one.</summary>
      public TocWzPage CurrentPage
      {
         get { return mCurrentPage; }
      }

      /// <summary>Every page added, reachable or not, in the order they were added.</summary>
      public ICollection Pages
      {
         get { return mPages; }
      }

      #endregion

      #region Building the list

      /// <summary>Makes room for the given number of pages.</summary>
      public void Preallocate(int count)
      {
         if (mPages.Capacity < count)
         {
            mPages.Capacity = count;
         }
      }

      /// <summary>Adds a page to the list. A page added twice is kept once.</summary>
      public void AddPage(TocWzPage page)
      {
         if (page != null && !mPages.Contains(page))
         {
            mPages.Add(page);
         }
      }

      /// <summary>Threads all pages in the order they were added; the first one starts it.</summary>
      public void Initialize()
      {
         mNext.Clear();
         mFirstPage = mPages.Count > 0 ? (TocWzPage)mPages[0] : null;
         for (int i = 0; i + 1 < mPages.Count; i++)
         {
            mNext[mPages[i]] = mPages[i + 1];
         }
      }

      #endregion

      #region The thread

      /// <summary>The page after the given one on the thread, or null at its end.</summary>
      public TocWzPage NextPage(TocWzPage page)
      {
         return page == null ? null : (TocWzPage)mNext[page];
      }

      /// <summary>The page before the given one on the thread, or null at its start.</summary>
      public TocWzPage PreviousPage(TocWzPage page)
      {
         TocWzPage previous = null;
         foreach (TocWzPage p in Thread())
         {
            if (p == page)
            {
               return previous;
            }
            previous = p;
         }
         return null;
      }

      /// <summary>The reachable pages in thread order.</summary>
      public ArrayList Thread()
      {
         ArrayList thread = new ArrayList();
         for (TocWzPage page = mFirstPage; page != null && !thread.Contains(page); page = NextPage(page))
         {
            thread.Add(page);
         }
         return thread;
      }

      /// <summary>The last reachable page.</summary>
      public TocWzPage LastPage
      {
         get
         {
            ArrayList thread = Thread();
            return thread.Count > 0 ? (TocWzPage)thread[thread.Count - 1] : null;
         }
      }

      /// <summary>True when the page is on the thread.</summary>
      public bool IsReachable(TocWzPage page)
      {
         return page != null && Thread().Contains(page);
      }

      /// <summary>True when the current page has a page after it.</summary>
      public bool HasNext()
      {
         return NextPage(mCurrentPage) != null;
      }

      /// <summary>True when the current page comes before the given page on the thread.</summary>
      public bool CurrentlyBefore(TocWzPage page)
      {
         if (mCurrentPage == null)
         {
            return IsReachable(page);
         }
         ArrayList thread = Thread();
         int current = thread.IndexOf(mCurrentPage);
         int other = thread.IndexOf(page);
         return current >= 0 && other > current;
      }

      /// <summary>Takes a reachable page out of the thread: the page before it now leads to the page after it.</summary>
      public void SkipPage(TocWzPage page)
      {
         if (!IsReachable(page))
         {
            return;
         }
         TocWzPage next = NextPage(page);
         TocWzPage previous = PreviousPage(page);
         if (previous == null)
         {
            mFirstPage = next;
         }
         else
         {
            Link(previous, next);
         }
         // The current page keeps its way on, so Next still leads along the thread.
         if (page != mCurrentPage)
         {
            mNext.Remove(page);
         }
      }

      /// <summary>Puts a page into the thread right after the given page.</summary>
      public void InjectPage(TocWzPage page, TocWzPage after)
      {
         AddPage(page);
         if (page == after)
         {
            return;
         }
         TocWzPage next = NextPage(after);
         Link(page, next == page ? NextPage(page) : next);
         Link(after, page);
      }

      /// <summary>Puts a page at the start of the thread.</summary>
      public void InjectFront(TocWzPage page)
      {
         AddPage(page);
         if (page != mFirstPage)
         {
            Link(page, mFirstPage);
            mFirstPage = page;
         }
      }

      /// <summary>Makes the second page follow the first; the pages between them drop out of the thread.</summary>
      public void Rethread(TocWzPage from, TocWzPage to)
      {
         AddPage(to);
         Link(from, to);
      }

      /// <summary>Ends the thread at the given page.</summary>
      public void RethreadEndAt(TocWzPage page)
      {
         mNext.Remove(page);
      }

      /// <summary>Unlinks every page: only the first page stays on the thread until it is built again.</summary>
      public void ResetThread()
      {
         mNext.Clear();
      }

      /// <summary>
      /// Calls the delegate for the given page and each reachable page after it, until it
      /// answers true.
      /// </summary>
      public void ForAllFrom(TocWzPage start, PageListDelegate handler, object cookie)
      {
         ArrayList thread = Thread();
         int index = thread.IndexOf(start);
         if (index < 0)
         {
            return;
         }
         for (int i = index; i < thread.Count; i++)
         {
            if (handler((TocWzPage)thread[i], cookie))
            {
               break;
            }
         }
      }

      private void Link(TocWzPage from, TocWzPage to)
      {
         if (from == null)
         {
            return;
         }
         if (to == null)
         {
            mNext.Remove(from);
         }
         else
         {
            mNext[from] = to;
         }
      }

      #endregion

      #region Moving

      /// <summary>Makes the page current; the wizard shows it when asked to.</summary>
      internal void SetCurrentPage(TocWzPage page)
      {
         mCurrentPage = page;
      }

      /// <summary>Makes the given page current and, when asked to, shows it in the wizard.</summary>
      public void JumpTo(TocWzPage page, bool activate)
      {
         AddPage(page);
         if (activate && mWizard != null)
         {
            mWizard.ShowPage(page);
         }
         else
         {
            mCurrentPage = page;
         }
      }

      #endregion

      #region Table of contents

      /// <summary>
      /// Fills the table of contents with the reachable pages: each page under the last page of
      /// a smaller depth before it. The current page is shown in bold and selected; the pages the
      /// user can't jump to yet are grayed.
      /// </summary>
      public void RepopulateToc(TreeView toc)
      {
         if (toc == null)
         {
            return;
         }
         toc.BeginUpdate();
         try
         {
            toc.Nodes.Clear();
            ArrayList parents = new ArrayList();
            bool reachable = true;
            TreeNode currentNode = null;
            foreach (TocWzPage page in Thread())
            {
               TreeNode node = new TreeNode(page.TocEntry);
               node.Tag = page;
               int depth = Math.Max(0, Math.Min(page.GroupDepth, parents.Count));
               if (depth == 0)
               {
                  toc.Nodes.Add(node);
               }
               else
               {
                  ((TreeNode)parents[depth - 1]).Nodes.Add(node);
               }
               parents.RemoveRange(depth, parents.Count - depth);
               parents.Add(node);

               if (page == mCurrentPage)
               {
                  node.NodeFont = new Font(toc.Font, FontStyle.Bold);
                  currentNode = node;
               }
               else if (!reachable)
               {
                  node.ForeColor = SystemColors.GrayText;
               }
               reachable = reachable && (page.Complete || page == mCurrentPage);
            }
            toc.ExpandAll();
            toc.SelectedNode = currentNode;
         }
         finally
         {
            toc.EndUpdate();
         }
      }

      /// <summary>Finds the page's entry in the table of contents and opens the groups above it.</summary>
      public void TocExpandEnclosing(TreeView toc, TocWzPage page)
      {
         TreeNode node = FindNode(toc.Nodes, page);
         if (node != null)
         {
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
               parent.Expand();
            }
            node.EnsureVisible();
         }
      }

      private static TreeNode FindNode(TreeNodeCollection nodes, TocWzPage page)
      {
         foreach (TreeNode node in nodes)
         {
            if (node.Tag == page)
            {
               return node;
            }
            TreeNode found = FindNode(node.Nodes, page);
            if (found != null)
            {
               return found;
            }
         }
         return null;
      }

      #endregion
   }
}
