using System;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// The columns of the per-machine DRS list: the machine, and its automation level (a combo
   /// the user picks from).
   /// </summary>
   internal enum eColumns
   {
      eVmName = 0,
      eAutomationMode = 1,
   }

   /// <summary>
   /// The view of the DRS page for single machines: the list of the cluster's machines with the
   /// automation level of each (ListViewExDrs), under a filter bar that narrows it by name.
   /// </summary>
   internal class DrsPerVmVewData : VpxClientCommon.ViewData
   {
      #region Fields

      private ListViewExDrs mListViewVMs;
      private ColumnHeaderEx mColumnVm;
      private ColumnHeaderEx mColumnAutomation;

      #endregion

      public DrsPerVmVewData()
      {
         InitializeComponent();

         mColumnVm.AddColumnImage(Resource.GetImage("icons/virtualMachine"));
         mColumnVm.ColumnImageCount = 1;

         ColumnHeaderCollection filterColumns = new ColumnHeaderCollection();
         filterColumns.Add(mColumnVm);
         mListViewVMs.DefaultFilterColumns = filterColumns;
         mListViewVMs.DefaultShowFiltering = true;
         mListViewVMs.CacheFilteredItems = true;
         CreateFilterControl(mListViewVMs);
         // The page has no toolbar to bring a hidden bar back, so the bar stays.
         FilterControl.CanHide = false;
      }

      /// <summary>The list of machines and their levels.</summary>
      public ListViewExDrs GetListViewData()
      {
         return mListViewVMs;
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.mListViewVMs = new ListViewExDrs();
         this.mColumnVm = new ColumnHeaderEx();
         this.mColumnAutomation = new ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mListViewVMs
         // 
         this.mListViewVMs.Columns.AddRange(new ColumnHeader[] { this.mColumnVm, this.mColumnAutomation });
         this.mListViewVMs.ColumnsEx.Add(this.mColumnVm);
         this.mListViewVMs.ColumnsEx.Add(this.mColumnAutomation);
         this.mListViewVMs.Dock = DockStyle.Fill;
         this.mListViewVMs.FullRowSelect = true;
         this.mListViewVMs.EnableSubitemSelection = true;
         this.mListViewVMs.EnableRename = false;
         this.mListViewVMs.HideSelection = false;
         this.mListViewVMs.Name = "mListViewVMs";
         this.mListViewVMs.View = View.Details;
         // 
         // mColumnVm
         // 
         this.mColumnVm.Text = Resource.GetString("DRS.DrsPerVmVewData.VirtualMachine");
         this.mColumnVm.Width = 220;
         // 
         // mColumnAutomation
         // 
         this.mColumnAutomation.Text = Resource.GetString("DRS.DrsPerVmVewData.AutomationLevel");
         this.mColumnAutomation.Width = 200;
         // 
         // DrsPerVmVewData
         // 
         this.Controls.Add(this.mListViewVMs);
         this.Name = "DrsPerVmVewData";
         this.ResumeLayout(false);
      }

      #endregion
   }
}
