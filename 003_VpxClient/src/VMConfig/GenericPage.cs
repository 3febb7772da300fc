using System;
using System.Windows.Forms;

using EvteTo.CustomControls;

namespace VpxClient.VMConfig
{
#region Base class for option and resource panels
   /// <summary>
   /// Base of the pages of the properties editor's Options and Resources tabs. The editor lists
   /// each page by its Title with GetSummary beside it, shows the page of the selected row in the
   /// tab's panel and calls Activate with that list and row; Deactivate is called when the user
   /// leaves the page, and false keeps the user on it. A page keeps the list and row it was
   /// activated with, so it can ask the editor to refresh its summary (UpdateSummary).
   /// </summary>
   public class GenericPage : System.Windows.Forms.UserControl
   {
      private System.ComponentModel.Container components = null;

      /// <summary>The editor the page belongs to; null for the designer.</summary>
      protected ConfigEditor mCE;
      /// <summary>The page's name in the editor's list.</summary>
      protected string mName = string.Empty;
      /// <summary>The page's help topic; -1 takes the editor's.</summary>
      protected int mHelpID = -1;
      /// <summary>The list and row the page was last activated with.</summary>
      protected ListViewEx mList;
      protected ListViewItem mListItem;
      /// <summary>Set by a page once its controls are loaded; change handlers wait for it.</summary>
      protected bool mIsActivated;

      public GenericPage()
      {
         InitializeComponent();
         mIsActivated = false;
      }

      public GenericPage(ConfigEditor ce) : this()
      {
         mCE = ce;
      }

      /// <summary>The page's name, shown in the editor's list.</summary>
      public string Title
      {
         get { return mName; }
      }

      /// <summary>
      /// The summary shown beside the page's name in the editor's list. Pages override it.
      /// </summary>
      public virtual string GetSummary()
      {
         return string.Empty;
      }

      /// <summary>
      /// Called when the page's row is selected and the page is shown. Pages that override it
      /// call the base first, which keeps the list and row.
      /// </summary>
      public virtual void Activate(ListViewEx list, ListViewItem item)
      {
         mList = list;
         mListItem = item;
      }

      /// <summary>
      /// Called when the user leaves the page: the time to commit what was typed. False keeps the
      /// user on the page, as after a validation error.
      /// </summary>
      public virtual bool Deactivate()
      {
         return true;
      }

      /// <summary>Returns this page's help ID, or the editor's if the page has none (-1).</summary>
      public virtual int GetHelpID()
      {
         if (mHelpID == -1 && mCE != null)
         {
            return mCE.GetHelpID();
         }
         return mHelpID;
      }

      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.Name = "GenericPage";
         this.Size = new System.Drawing.Size(360, 380);
      }
      #endregion
   }
#endregion
}
