/*
 * Shows the server's license feature availability as a details list and labels the license source
 * and edition above it. LicenseList queries availability records from the license manager and
 * shows one row per record: feature name, a "1/unit" cost string, available count and total count.
 * LicenseListControl hosts that list with source and edition labels and a refresh link. When the
 * control first becomes active, it registers a property-collector filter on three license manager
 * properties. Each batch of updates stores the new values, queries usage again to turn the edition
 * key into a feature name, redraws the labels and then refreshes the list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using VmomiSupport;

using VpxClientCommon;
using VpxClient.Common;
using Localization = VpxClient.Common.Localization;
using Util = VpxClientCommon.Util;
using Log = VirtualInfrastructure.Utils.Log;

namespace VpxClient.Admin
{
   public class LicenseList: ListViewData
   {
      /// <summary>
      /// Rebuilds the list from scratch: it clears the existing rows, then passes null to
      /// QuerySourceAvailability and adds one row per returned record. The record becomes the row's
      /// tag, which AddSubItems and GetFeatureName read back. Any exception is shown in a dialog,
      /// which can leave the list empty or partly filled.
      /// </summary>
      public override void AddItems()
      {
         RemoveItems(true);

         try
         {
            Vmomi.LicenseManager licenseMgr = Globals.Vmomi.ServiceContent.LicenseManager;
            Vmomi.LicenseManager.AvailabilityInfoArray info = licenseMgr.QuerySourceAvailability(null);
            foreach (Vmomi.LicenseManager.AvailabilityInfo fi in info)
            {
               AddItem(fi, null);
            }
         }
         catch (Exception e)
         {     
            Util.Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Compares the cost-unit keyword without regard to case, so "CPUCORE" matches "cpuCore" and
      /// returns that entry's localized label. Any other value returns an empty string.
      /// String.Compare never returns 0 for null against these literals, so a null unit also
      /// returns an empty string.
      /// </summary>
      public string GetCostUnitString(String sCost)
      {
         if(String.Compare(sCost, "cpuPackage", true) == 0)
         {
            return Localization.Resource.GetString ("LicenseList.CostUnit.cpuPackage");
         }
         else if(String.Compare(sCost, "cpuCore", true) == 0)
         {
            return Localization.Resource.GetString ("LicenseList.CostUnit.cpuCore");
         }
         else if(String.Compare(sCost, "host", true) == 0)
         {
            return Localization.Resource.GetString ("LicenseList.CostUnit.host");
         }
         else if(String.Compare(sCost, "server", true) == 0)
         {
            return Localization.Resource.GetString ("LicenseList.CostUnit.server");
         }
         else if(String.Compare(sCost, "vm", true) == 0)
         {
            return Localization.Resource.GetString ("LicenseList.CostUnit.vm");
         }
         else 
         {
            return "";
         }
      }



      /// <summary>
      /// Fills the four columns of a row from the AvailabilityInfo in its tag, returning true when
      /// it succeeds. Any exception outside the cost cell is traced, and the method returns false.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, Object obj)
      {
         try
         {
            Object data = GetItemTag(item);
            VpxDebug.Assert(data is Vmomi.LicenseManager.AvailabilityInfo);
            Vmomi.LicenseManager.AvailabilityInfo totalUsage = data as Vmomi.LicenseManager.AvailabilityInfo;

            AddSimpleTextSubItem(item, null, (int)LicenseListSubItemIndex.FeatureIndex, totalUsage.Feature.FeatureName);
            try
            {
               // An unknown cost unit gives just "1/". If reading the cost unit throws, the catch
               // below puts an empty cell in its place rather than dropping the row.
               AddSimpleTextSubItem(item, null, (int)LicenseListSubItemIndex.CostIndex, "1/" + GetCostUnitString(totalUsage.Feature.CostUnit_));	
            }
            catch
            {
               AddSimpleTextSubItem(item, null, (int)LicenseListSubItemIndex.CostIndex, "");
            }
            AddNumericSubItem(item, null, (int)LicenseListSubItemIndex.RemainingIndex, totalUsage.Available.ToString());
            AddNumericSubItem(item, null, (int)LicenseListSubItemIndex.TotalIndex, totalUsage.Total.ToString());
            return true;
         }
         catch (Exception e)
         {
            Log.Trace(e, "listerror");
         }
         return false;
      }

      /// <summary>
      /// A new menu is built on every call and holds only the default entries. It is shown at pt,
      /// relative to this list.
      /// </summary>
      public override void DoDefaultContextMenu(Point pt)
      {
         EvteTo.CustomControls.ContextMenuEx _menu = new EvteTo.CustomControls.ContextMenuEx();
         AddDefaultContextMenu(_menu);
         _menu.Show(this, pt);
      }

      /// <summary>
      /// The header layout is stored under Preferences, "UI", "LicenseHeaderColumnsProp".
      /// GetHeaderProp must use the same names, or saved column widths are never read back.
      /// </summary>
      public override void SaveHeaderProp()
      {
         SaveHeaderProp(Common.Util.Helper.VpxClientKey.Preferences, "UI", "LicenseHeaderColumnsProp");
      }

       public override void GetHeaderProp() 
      {
         GetHeaderProp(Common.Util.Helper.VpxClientKey.Preferences, "UI", "LicenseHeaderColumnsProp");
      }

   }

      public partial class LicenseListControl : ViewData
      {
         //
         // Don't touch this column, it's positionally
         // significant
         //
         private EvteTo.CustomControls.ColumnHeaderEx mFeatureColumn;

         //
         // Don't touch this column, it's positionally
         // significant
         //
         private EvteTo.CustomControls.ColumnHeaderEx mCostColumn;

         //
         // Don't touch this column, it's positionally
         // significant
         //
         private EvteTo.CustomControls.ColumnHeaderEx mRemainingColumn;
      
         //
         // Don't touch this column, it's positionally
         // significant
         //
         private EvteTo.CustomControls.ColumnHeaderEx mTotalColumn;

         private System.Windows.Forms.Label staticLicenseSource;
         private System.Windows.Forms.Label mLicenseSource;
         private LicenseList mLicenseList;
         Vmomi.LicenseManager.LicenseSource mLicenseSrc;
         private EvteTo.CustomControls.LinkLabelEx mRefreshLink;
         private System.ComponentModel.IContainer components;
         private System.Windows.Forms.Label mLicenseEdition;
         private System.Windows.Forms.Label staticLicenseEdition;

      /// <summary>
      /// Holds the source-available flag from the last update. RenderSourceInfo shows the real
      /// source only when this flag is true or the source is an evaluation license.
      /// </summary>
      bool mLicenseSrcAvailable;
   
      /// <summary>
      /// Holds the edition text shown in the edition label. GetFeatureName resolves it from the
      /// key, and RenderSourceInfo overwrites it with the evaluation status text when the source is
      /// an evaluation license.
      /// </summary>
      string mVCLicenseEdition;
      /// <summary>
      /// Holds the raw edition key from the LicensedEdition property and is the input that
      /// GetFeatureName resolves.
      /// </summary>
      string mVCLicenseEditionKey;

      /// <summary>
      /// Holds the last QueryUsage result. GetFeatureName searches it only when the list has no
      /// rows.
      /// </summary>
      Vmomi.LicenseManager.LicenseUsageInfo mLicenseInfo;


      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseListControl));
         this.mLicenseList = new VpxClient.Admin.LicenseList();
         this.mFeatureColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mCostColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mRemainingColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mTotalColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.staticLicenseSource = new System.Windows.Forms.Label();
         this.mLicenseSource = new System.Windows.Forms.Label();
         this.mRefreshLink = new EvteTo.CustomControls.LinkLabelEx();
         this.mLicenseEdition = new System.Windows.Forms.Label();
         this.staticLicenseEdition = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mLicenseList
         // 
         resources.ApplyResources(this.mLicenseList, "mLicenseList");
         this.mLicenseList.AntiAliasedText = false;
         this.mLicenseList.AutoResizeVertical = false;
         this.mLicenseList.AutoSizeLastCol = false;
         this.mLicenseList.BackColor = System.Drawing.Color.White;
         this.mLicenseList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mLicenseList.CacheFilteredItems = false;
         this.mLicenseList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
         this.mLicenseList.CenterDraw = true;
         this.mLicenseList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mFeatureColumn,
            this.mCostColumn,
            this.mRemainingColumn,
            this.mTotalColumn});
         this.mLicenseList.ColumnsEx.Add(this.mFeatureColumn);
         this.mLicenseList.ColumnsEx.Add(this.mCostColumn);
         this.mLicenseList.ColumnsEx.Add(this.mRemainingColumn);
         this.mLicenseList.ColumnsEx.Add(this.mTotalColumn);
         this.mLicenseList.DefaultFilterColumns = null;
         this.mLicenseList.DefaultImageColumn = 0;
         this.mLicenseList.DefaultShowFiltering = false;
         this.mLicenseList.DesignProp = false;
         this.mLicenseList.DisplayMessage = "";
         this.mLicenseList.DoubleBuffer = true;
         this.mLicenseList.DrawGrid = false;
         this.mLicenseList.EnableContextMenu = true;
         this.mLicenseList.EnableDelete = false;
         this.mLicenseList.EnableDrag = true;
         this.mLicenseList.EnableRename = true;
         this.mLicenseList.EnableSetRedraw = true;
         this.mLicenseList.EnableShowInView = false;
         this.mLicenseList.EnableShowInViewColor = false;
         this.mLicenseList.EnableSubitemSelection = false;
         this.mLicenseList.EndDrag = false;
         this.mLicenseList.EndTrack = false;
         this.mLicenseList.EscapeEdit = false;
         this.mLicenseList.Filtered = false;
         this.mLicenseList.FullRowSelect = true;
         this.mLicenseList.HeaderColumnsWidthProp = "";
         this.mLicenseList.HeaderControlHeight = 17;
         this.mLicenseList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.DotNETStyle;
         this.mLicenseList.InitialExpandState = true;
         this.mLicenseList.InsertItems = false;
         this.mLicenseList.IntegralHeight = false;
         this.mLicenseList.ItemHeight = 17;
         this.mLicenseList.Loading = false;
         this.mLicenseList.MaxLengthInlineEditing = 80;
         this.mLicenseList.Name = "mLicenseList";
         this.mLicenseList.Path = "";
         this.mLicenseList.RawUpdatesListeners = null;
         this.mLicenseList.RemovingItems = false;
         this.mLicenseList.SavePropWhenDestroyed = false;
         this.mLicenseList.SavePropWhenModified = true;
         this.mLicenseList.SortedColumnProp = "";
         this.mLicenseList.SubitemSelectionIndex = -1;
         this.mLicenseList.UseCompatibleStateImageBehavior = false;
         this.mLicenseList.UseHeaderFont = true;
         this.mLicenseList.View = System.Windows.Forms.View.Details;
         this.mLicenseList.VIService = null;
         // 
         // mFeatureColumn
         // 
         resources.ApplyResources(this.mFeatureColumn, "mFeatureColumn");
         this.mFeatureColumn.CollapseExpandImage = null;
         this.mFeatureColumn.ColumnImage = null;
         this.mFeatureColumn.ColumnImageEx = null;
         this.mFeatureColumn.HeaderImage = null;
         // 
         // mCostColumn
         // 
         resources.ApplyResources(this.mCostColumn, "mCostColumn");
         this.mCostColumn.CollapseExpandImage = null;
         this.mCostColumn.ColumnImage = null;
         this.mCostColumn.ColumnImageEx = null;
         this.mCostColumn.HeaderImage = null;
         // 
         // mRemainingColumn
         // 
         resources.ApplyResources(this.mRemainingColumn, "mRemainingColumn");
         this.mRemainingColumn.CollapseExpandImage = null;
         this.mRemainingColumn.ColumnImage = null;
         this.mRemainingColumn.ColumnImageEx = null;
         this.mRemainingColumn.HeaderImage = null;
         // 
         // mTotalColumn
         // 
         resources.ApplyResources(this.mTotalColumn, "mTotalColumn");
         this.mTotalColumn.CollapseExpandImage = null;
         this.mTotalColumn.ColumnImage = null;
         this.mTotalColumn.ColumnImageEx = null;
         this.mTotalColumn.HeaderImage = null;
         // 
         // staticLicenseSource
         // 
         resources.ApplyResources(this.staticLicenseSource, "staticLicenseSource");
         this.staticLicenseSource.Name = "staticLicenseSource";
         // 
         // mLicenseSource
         // 
         resources.ApplyResources(this.mLicenseSource, "mLicenseSource");
         this.mLicenseSource.Name = "mLicenseSource";
         // 
         // mRefreshLink
         // 
         resources.ApplyResources(this.mRefreshLink, "mRefreshLink");
         this.mRefreshLink.AntiAliasedText = false;
         this.mRefreshLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
         this.mRefreshLink.LinkColor = System.Drawing.Color.FromArgb(((Byte)(0)), ((Byte)(102)), ((Byte)(255)));
         this.mRefreshLink.Name = "mRefreshLink";
         this.mRefreshLink.TabStop = true;
         this.mRefreshLink.UseCompatibleTextRendering = true;
         this.mRefreshLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((Byte)(0)), ((Byte)(102)), ((Byte)(255)));
         // 
         // mLicenseEdition
         // 
         resources.ApplyResources(this.mLicenseEdition, "mLicenseEdition");
         this.mLicenseEdition.Name = "mLicenseEdition";
         // 
         // staticLicenseEdition
         // 
         resources.ApplyResources(this.staticLicenseEdition, "staticLicenseEdition");
         this.staticLicenseEdition.Name = "staticLicenseEdition";
         // 
         // LicenseListControl
         // 
         this.AutoArrangeButtons = false;
         this.BackColor = System.Drawing.Color.White;
         this.BorderColor = System.Drawing.Color.White;
         this.Controls.Add(this.mLicenseEdition);
         this.Controls.Add(this.staticLicenseEdition);
         this.Controls.Add(this.mRefreshLink);
         this.Controls.Add(this.mLicenseSource);
         this.Controls.Add(this.staticLicenseSource);
         this.Controls.Add(this.mLicenseList);
         resources.ApplyResources(this, "$this");
         this.Name = "LicenseListControl";
         this.ViewType = EvteTo.CustomControls.ViewType.None;
         this.ResumeLayout(false);

      }

      public LicenseListControl() 
      {
         // The designer setup creates mRefreshLink, so it must run before the Click handler is
         // attached.
         this.InitializeComponent();

         mRefreshLink.Click += new System.EventHandler(this.mRefreshLink_Click);
      }

      private void mRefreshLink_Click(object sender, System.EventArgs e)
      {
         RefreshManagedObjectRelatedData();
      }

      /// <summary>
      /// Searches the tags of the list rows whenever the list has any rows, and looks in
      /// mLicenseInfo.FeatureInfo only when the list is empty. For example, if the list holds rows
      /// but none has the key, the localized "none" text is returned even if mLicenseInfo contains
      /// that key.
      /// </summary>
      private string GetFeatureName(string sFeatureKey)
      {
         Vmomi.LicenseManager.AvailabilityInfo info = null;

         if(0 < mLicenseList.Items.Count)
         {
            foreach (ListViewItem item in mLicenseList.Items)
            {
               info = mLicenseList.GetItemTag(item) as Vmomi.LicenseManager.AvailabilityInfo;
               if (sFeatureKey == info.Feature.Key)
               {
                  return info.Feature.FeatureName;
               }
            }
         }
         else if( null != mLicenseInfo)
         {
            foreach(Vmomi.LicenseManager.FeatureInfo featureInfo in mLicenseInfo.FeatureInfo)
            {
               if(sFeatureKey == featureInfo.Key)
               {
                  return featureInfo.FeatureName;
               }
            }
         }

         return Localization.Resource.GetString("Common.Util.None");
      }

      public LicenseList List
      {
         get
         {
            return mLicenseList;
         }
      }
       /// <summary>
       /// Builds the source label text. A local license shows the localized local-source text. An
       /// evaluation license shows evaluation mode when RemainingHours is above 0 and expired
       /// otherwise, and that same text replaces the edition. Any other source is cast to
       /// LicenseServer and shows its server name. A null source, or an unavailable source that is
       /// not an evaluation license, shows "not available". For example, an evaluation license with
       /// 0 hours left shows expired even when the source is flagged unavailable.
       /// </summary>
       private void RenderSourceInfo()
       {
           String sLicenseSrc;
           if (mLicenseSrcAvailable == true || mLicenseSrc is Vmomi.LicenseManager.EvaluationLicense)
           {
               if (mLicenseSrc != null)
               {
                   if (mLicenseSrc is Vmomi.LicenseManager.LocalLicense)
                   {
                       sLicenseSrc =
                          Localization.Resource.GetString("LicenseManager.LicenseSource.LocalSource");
                   }
                   else if (mLicenseSrc is Vmomi.LicenseManager.EvaluationLicense)
                   {
                       Vmomi.LicenseManager.EvaluationLicense evaluationLicense = mLicenseSrc as Vmomi.LicenseManager.EvaluationLicense;
                       if (evaluationLicense.RemainingHours > 0)
                       {
                           sLicenseSrc = Localization.Resource.GetString("VC.EvaluationLicense.EvaluationMode");
                       }
                       else
                       {
                           sLicenseSrc = Localization.Resource.GetString("VC.EvaluationLicense.EvalExpired");
                       }
                       mVCLicenseEdition = sLicenseSrc;
                   }
                   else
                   {
                       sLicenseSrc = ((Vmomi.LicenseManager.LicenseServer)mLicenseSrc).LicenseServer_;
                   }
               }
               else
               {
                   sLicenseSrc = Localization.Resource.GetString
                      ("LicenseManager.LicenseSource.NotAvailable");
               }
           }
           else
           {
               //
               // It's possible to have the license source information unavailabale since it doesn't
               // properly deal with having too many licenses (329926)
               //
               sLicenseSrc = Localization.Resource.GetString
                  ("LicenseManager.LicenseSource.NotAvailable");
           }

           mLicenseSource.Text = sLicenseSrc;

           mLicenseEdition.Text = mVCLicenseEdition;
        }
         /// <summary>
         /// Builds one filter spec for the license manager object, asking for SourceAvailable,
         /// Source and LicensedEdition. If there is no license manager it returns without creating
         /// a filter. Changes to these properties arrive in OnUpdates.
         /// </summary>
         private void InitPropertyCollector()
         {
            Vmomi.Core.PropertyCollector.FilterSpec spec =
               Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

            //
            // We monitor the active license source
            //
            Vmomi.Core.PropertyCollector.ObjectSpec objSpec =
               Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();

            Vmomi.ServiceInstanceContent sic =
               Globals.Vmomi.ServiceContent;

            Vmomi.LicenseManager mor = sic.LicenseManager;
            objSpec.Obj = mor;
            if (mor == null)
            {
               return;
            }
            spec.ObjectSet.Append(objSpec);

            Vmomi.Core.PropertyCollector.PropertySpec propSpec =
               Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            propSpec.Type = typeof(Vmomi.LicenseManager);
            propSpec.PathSet.Append(MetaTypes.Vmomi.LicenseManager.PropertyPath.SourceAvailable);
            propSpec.PathSet.Append(MetaTypes.Vmomi.LicenseManager.PropertyPath.Source);
            propSpec.PathSet.Append(MetaTypes.Vmomi.LicenseManager.PropertyPath.LicensedEdition);
            spec.PropSet.Append(propSpec);

            CreateFilter(spec);
         }
         /// <summary>
         /// Reads the object set of the first filter update only. Changes are applied in order: a
         /// Source change resolves the name with whatever edition key is already stored, and a
         /// LicensedEdition change later in the same set resolves it again with the new key. Each
         /// Source or edition change queries usage again, so the empty-list lookup in
         /// GetFeatureName uses fresh data.
         /// </summary>
         protected override void OnUpdates(
         Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
         {
            foreach(Vmomi.Core.PropertyCollector.ObjectUpdate update in
               fUpdates[0].ObjectSet)
            {
               if (update.Obj is Vmomi.LicenseManager)
               {
                  foreach(Vmomi.Core.PropertyCollector.Change change in
                     update.ChangeSet)
                  {
                     if (change.Name ==
                         MetaTypes.Vmomi.LicenseManager.PropertyPath.SourceAvailable)
                     {
                        mLicenseSrcAvailable = (bool)change.Val;
                     }
                     else if (change.Name ==
                         MetaTypes.Vmomi.LicenseManager.PropertyPath.Source)
                     {
                        mLicenseSrc = (Vmomi.LicenseManager.LicenseSource)change.Val;

                        mLicenseInfo = Globals.Vmomi.ServiceContent.LicenseManager.QueryUsage(null);

                        mVCLicenseEdition = GetFeatureName(mVCLicenseEditionKey);
                     }
                     else if(change.Name ==
                                MetaTypes.Vmomi.LicenseManager.PropertyPath.LicensedEdition)
                     {
                        mVCLicenseEditionKey = change.Val as string;
                        mLicenseInfo = Globals.Vmomi.ServiceContent.LicenseManager.QueryUsage(null);
                        
                        mVCLicenseEdition = GetFeatureName(mVCLicenseEditionKey);
                     }
                  }
               }
            }
            // Labels are drawn first, using the edition name worked out above, and the list is
            // then refreshed.
            RenderSourceInfo();
            RefreshManagedObjectRelatedData();
         }
         /// <summary>
         /// Does not call the base Init. It only builds the filter control for mLicenseList and
         /// hides it at once.
         /// </summary>
         public override void Init(Form main,
                                   Control parent,
                                   long styleEx)
         {
            //
            // Caching needs to be turned off because the filter
            // control needs to know about everything shown in
            // the view when it was opened
            //
            mLicenseList.CacheFilteredItems = false;

            CreateFilterControl(mLicenseList);

            FilterControl.Visible = false;
         }

         /// <summary>
         /// Base handling runs first. Property monitoring starts only when the view first becomes
         /// active, so no updates are handled before that.
         /// </summary>
         public override void OnFirstActive()
         {
            base.OnFirstActive();
            InitPropertyCollector();
         }
      }
}
