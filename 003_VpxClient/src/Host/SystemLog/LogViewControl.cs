/*
 * Shows a system log as a single-column, filterable list that loads in chapters of lines pulled
 * from a SystemLogBrowser. LogViewControl sets up filtering on its only column and forwards
 * populate, next-chapter and cancel requests to its LogList. LogList asks the browser for pages
 * from mStart up to the chapter end mLast. It keeps going until the chapter is filled, a page
 * comes back empty, or a cancel has been requested. Populate(browser) resets the counters and must
 * come before GetMoreLines, which moves the chapter end forward from the last loaded index.
 * DescriptorItem turns a log descriptor into a display string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Vmomi;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClientCommon;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VmomiSupport;

namespace VpxClient.Host.SystemLog
{
   internal class LogViewControl : ViewData
   {
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderEx1;
      private LogList mListViewEx;

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components;

      public LogViewControl()
      {
         InitializeComponent();

         // Specify specific columns on which to do filtering
         EvteTo.CustomControls.ColumnHeaderCollection filterColumns = new EvteTo.CustomControls.ColumnHeaderCollection();
         // The single column is the only column the filter searches.
         filterColumns.Add(columnHeaderEx1);
         mListViewEx.DefaultFilterColumns = filterColumns;
         // Enable filtering control
         this.CreateFilterControl(mListViewEx);
         mListViewEx.DefaultShowFiltering = true;

         // Important to get correct behavior of api calls relating to selecting items
         mListViewEx.CacheFilteredItems = true;
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      public void PopulateLogList(SystemLogBrowser systemLogBrowser)
      {
         // With no browser the list is emptied instead of loaded.
         if (systemLogBrowser != null) // bug 231598 workaround to make sure systemLogBrowser is not null
         {
            mListViewEx.Populate(systemLogBrowser);
         }
         else
         {
            mListViewEx.RemoveItems(true);
         }
      }

	  #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      // Workaround for InitializeComponent monster method.
      // Original method accessed resource file based on
      // fully-qualified type name, which caused resource file
      // to be logged in resource files database using
      // fully-qualified name. Since we have duplicate resource
      // files for all translations, we had to do this
      // explicitly to avoid namespace names included in 
      // localized resource names.
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LogViewControl));
         this.mListViewEx = new LogList();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mListViewEx
         // 
         this.mListViewEx.AccessibleDescription = resources.GetString("mListViewEx.AccessibleDescription");
         this.mListViewEx.AccessibleName = resources.GetString("mListViewEx.AccessibleName");
         this.mListViewEx.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mListViewEx.Alignment")));
         this.mListViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mListViewEx.Anchor")));
         this.mListViewEx.AntiAliasedText = false;
         this.mListViewEx.AutoResizeVertical = false;
         this.mListViewEx.AutoSize = false;
         this.mListViewEx.BackColor = System.Drawing.Color.White;
         this.mListViewEx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mListViewEx.BackgroundImage")));
         this.mListViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mListViewEx.CacheFilteredItems = false;
         this.mListViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mListViewEx.CenterDraw = true;
         this.mListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                       this.columnHeaderEx1});
         this.mListViewEx.ColumnsEx.Add(this.columnHeaderEx1);
         this.mListViewEx.DefaultFilterColumns = null;
         this.mListViewEx.DefaultShowFiltering = true;
         this.mListViewEx.DesignProp = true;
         this.mListViewEx.DisplayMessage = "";
         this.mListViewEx.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mListViewEx.Dock")));
         this.mListViewEx.DoubleBuffer = true;
         this.mListViewEx.DrawGrid = false;
         this.mListViewEx.EnableContextMenu = true;
         this.mListViewEx.Enabled = ((bool)(resources.GetObject("mListViewEx.Enabled")));
         this.mListViewEx.EnableDelete = false;
         this.mListViewEx.EnableDrag = true;
         this.mListViewEx.EnableRename = true;
         this.mListViewEx.EnableSetRedraw = true;
         this.mListViewEx.EnableSubitemSelection = false;
         this.mListViewEx.EndDrag = false;
         this.mListViewEx.EndTrack = false;
         this.mListViewEx.EscapeEdit = false;
         this.mListViewEx.Filtered = true;
         this.mListViewEx.Font = ((System.Drawing.Font)(resources.GetObject("mListViewEx.Font")));
         this.mListViewEx.FullRowSelect = true;
         this.mListViewEx.HeaderColumnsWidthProp = "";
         this.mListViewEx.HeaderControlHeight = 17;
         this.mListViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Default;
         this.mListViewEx.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mListViewEx.ImeMode")));
         this.mListViewEx.InsertItems = false;
         this.mListViewEx.IntegralHeight = false;
         this.mListViewEx.ItemHeight = 17;
         this.mListViewEx.LabelWrap = ((bool)(resources.GetObject("mListViewEx.LabelWrap")));
         this.mListViewEx.Loading = false;
         this.mListViewEx.Location = ((System.Drawing.Point)(resources.GetObject("mListViewEx.Location")));
         this.mListViewEx.MaxLengthInlineEditing = 80;
         this.mListViewEx.MultiSelect = false;
         this.mListViewEx.Name = "mListViewEx";
         this.mListViewEx.OwnerDraw = false;
         this.mListViewEx.Path = "";
         this.mListViewEx.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mListViewEx.RightToLeft")));
         this.mListViewEx.SavePropWhenDestroyed = false;
         this.mListViewEx.SavePropWhenModified = true;
         this.mListViewEx.Size = ((System.Drawing.Size)(resources.GetObject("mListViewEx.Size")));
         this.mListViewEx.SortedColumnProp = "";
         this.mListViewEx.SubitemSelectionIndex = -1;
         this.mListViewEx.TabIndex = ((int)(resources.GetObject("mListViewEx.TabIndex")));
         this.mListViewEx.Text = resources.GetString("mListViewEx.Text");
         this.mListViewEx.UseHeaderFont = true;
         this.mListViewEx.View = System.Windows.Forms.View.Details;
         this.mListViewEx.Visible = ((bool)(resources.GetObject("mListViewEx.Visible")));
         // 
         // columnHeaderEx1
         // 
         this.columnHeaderEx1.AllowDuplicateText = true;
         this.columnHeaderEx1.AntiAliasedText = false;
         this.columnHeaderEx1.CanDrag = true;
         this.columnHeaderEx1.CanEdit = false;
         this.columnHeaderEx1.CanResize = true;
         this.columnHeaderEx1.CanSort = true;
         this.columnHeaderEx1.ColumnImage = null;
         this.columnHeaderEx1.ColumnImageCount = 1;
         this.columnHeaderEx1.ColumnImageCountEx = 1;
         this.columnHeaderEx1.ColumnImageEx = null;
         this.columnHeaderEx1.ColumnStyle = EvteTo.CustomControls.ColumnStyle.String;
         this.columnHeaderEx1.Custom = false;
         this.columnHeaderEx1.Disabled = false;
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.Hidden = false;
         this.columnHeaderEx1.ImageOffset = 4;
         this.columnHeaderEx1.IntegralHeight = false;
         this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx1.LinkLabel = false;
         this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderEx1.Tag = null;
         this.columnHeaderEx1.Text = resources.GetString("columnHeaderEx1.Text");
         this.columnHeaderEx1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderEx1.TextAlign")));
         this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.TrimmableText;
         this.columnHeaderEx1.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ValidateValue = false;
         this.columnHeaderEx1.Width = ((int)(resources.GetObject("columnHeaderEx1.Width")));
         this.columnHeaderEx1.WidthEx = 633;
         // 
         // LogViewControl
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.SystemColors.Window;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mListViewEx);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "LogViewControl";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
	  #endregion

      // Get more lines (chapter)
      public bool GetNextChapter()
      {
         mListViewEx.GetMoreLines();
         // Returns true once the log end has been reached, so callers can stop asking for
         // chapters.
         return mListViewEx.EndOfLog;
      }

      // Cancel the loading of log entries
      public void CancelLoading()
      {
         if (mListViewEx != null)
         {
            mListViewEx.CancelLoading();
         }
      }

      public override void ViewActivated()
      {
      }
   }

   internal class LogList : ListViewData
   {
      private SystemLogBrowser mSystemLogBrowser = null;
      /// <summary>
      /// Index of the next line to request from the browser.
      /// </summary>
      private int mStart = 0;
      /// <summary>
      /// Last line index reported by the most recent GetPage call.
      /// </summary>
      private int mEnd = 0;
      /// <summary>
      /// Inclusive last line index of the current chapter.
      /// </summary>
      private int mLast = 0;
      private bool mEndOfLog = false;
      private ListViewItem mLastListViewItem = null;
      private bool mCancelLoading = false;

      private int mChapterSize = 2048;

      public LogList() : base()
      {
         // The first chapter covers indices 0 to 2048, so the first request asks for 2049 lines.
         mLast = mChapterSize;
      }

      public bool EndOfLog
      {
         get
         {
            return mEndOfLog;
         }
      }

      public override void ResetItems()
      {
         if (mSystemLogBrowser != null)
         {
            DisablePaint();
            // Filtering is turned off and the list reloaded from the start while painting is
            // suspended.
            Filtered = false;
            Populate(mSystemLogBrowser);
            EnablePaint();
      }
      }

      public void Populate(SystemLogBrowser systemLogBrowser)
      {
         mSystemLogBrowser = systemLogBrowser;
         mStart = 0;
         mEnd = 0;
         mEndOfLog = false;
         mLast = mChapterSize;

         // Cached items are dropped together with the visible rows so the filter cache holds no
         // rows from an earlier log.
         RemoveCachedItems();
         Items.Clear();

         Populate();
      }

      public void Populate()
      {
         StringArray page = new StringArray();

         do 
         {
            if (mSystemLogBrowser == null)
            {
               mEndOfLog = true;
               break;
            }

            // Requests the rest of the chapter and gets the last index actually returned. Example:
            // mStart 0 and mLast 2048 ask for 2049 lines; if mEnd comes back as 999, mStart
            // becomes 1000 and the next pass asks for 1049.
            page = mSystemLogBrowser.GetPage(mStart, mLast - mStart + 1, out mEnd);  // Remember to adjust mStart below 
            PopulatePage(page);

            mStart = mEnd + 1;
            if (mEnd >= mLast)
            {
               // Currently loaded to end of requested chapter
               break;
            }

            // This is checked only after the chapter-end test, so a page that exactly fills the
            // chapter leaves mEndOfLog false.
            if (page.Count == 0)
            {
               // Reached end of log
               mEndOfLog = true;
               break;
            }

            // A cancel is seen only between pages, never inside a GetPage call.
            if (mCancelLoading)
            {
               // User asked to cancel loading
               break;
            }
         } while (true);

         // The flag is cleared at the end of every run, so a cancel requested while idle stops the
         // next run after its first page.
         mCancelLoading = false;
      }

      public void CancelLoading()
      {
         mCancelLoading = true;
      }

      private void PopulatePage(StringArray page)
      {
         BeginUpdate();
         // This resets for every page, so a final page with no non-empty lines leaves it null and
         // GetMoreLines then selects nothing.
         mLastListViewItem = null;

         foreach(string str in page)
         {
            // Blank lines are skipped and never shown.
            if (str.Length > 0)
            {
               ListViewItem lvi = new ListViewItem(str);
               Items.Add(lvi);
               DoAddCachedItem(lvi);
               mLastListViewItem = lvi;
            }
         }
         EndUpdate();

         // Pending UI messages are handled between pages, and that is where a CancelLoading call
         // from the UI can run before the next page is fetched.
         Application.DoEvents(); // Let ListView finish updating before next chapter
      }

      public void GetMoreLines()
      {
         // The new chapter ends one chapter size past the last loaded index, for example mEnd 2048
         // gives mLast 4096.
         mLast = mEnd + mChapterSize;  // Chapters-on-demand
         Populate();

         if (mLastListViewItem != null)
         {
            mLastListViewItem.Selected = true;
            // Index is -1 when the item is no longer in the list.
            if (mLastListViewItem.Index >= 0)
            {
               EnsureVisible(mLastListViewItem.Index);
            }
         }
      }

   } //LogList

   internal class DescriptorItem
   {
      public DiagnosticManager.LogDescriptor mDescriptor;
      public DescriptorItem(DiagnosticManager.LogDescriptor descriptor)
      {
         mDescriptor = descriptor;
      }

      public override string ToString()
      {
         // If any part of the descriptor is missing, the item shows as an empty string.
         if (this.mDescriptor != null && 
             this.mDescriptor.Info != null && 
             this.mDescriptor.FileName != null)
         {
            return String.Format(Resource.GetString("SystemLogs.LogName"), this.mDescriptor.Info.Label, this.mDescriptor.FileName);
         }

         return string.Empty;
      }
   }

} // VpxClient.Host.SystemLog
