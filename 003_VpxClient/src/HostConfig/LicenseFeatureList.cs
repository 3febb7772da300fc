using System;
using System.Drawing;
using System.Windows.Forms;
using Vmomi;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The licensed features of a host, read from the licence manager's usage for the host: with
   /// ShowImplicitFeatures the features its edition brings, otherwise the add-on features that
   /// can be licensed on their own. Each row names the feature and whether the host has a
   /// licence for it. The list grows to show all its rows.
   /// </summary>
   public class LicenseFeatureList : UserControl
   {
      #region Declarations
      private Label mTitleLabel;
      private ListView mFeatureList;
      private ColumnHeader mFeatureColumn;
      private ColumnHeader mStateColumn;
      private LicenseManager.LicenseUsageInfo mLicenseUsageInfo;
      private bool mShowImplicitFeatures = false;
      #endregion

      #region Constructor
      public LicenseFeatureList()
      {
         InitializeComponent();
         Fill();
      }
      #endregion

      #region Public
      /// <summary>True for the features of the edition, false for the add-on features.</summary>
      public bool ShowImplicitFeatures
      {
         get { return mShowImplicitFeatures; }
         set
         {
            mShowImplicitFeatures = value;
            Fill();
         }
      }

      /// <summary>The usage the rows are made from; null shows no rows.</summary>
      public LicenseManager.LicenseUsageInfo LicenseUsageInfo
      {
         get { return mLicenseUsageInfo; }
         set
         {
            mLicenseUsageInfo = value;
            Fill();
         }
      }

      /// <summary>Shows the features of the host; a null host or manager shows no rows.</summary>
      public void SetObjects(LicenseManager licenseManager, HostSystem host)
      {
         LicenseUsageInfo = (licenseManager == null || host == null) ? null : licenseManager.QueryUsage(host);
      }

      /// <summary>The name of the host's licensed edition, or "None" when no edition is licensed.</summary>
      public string EditionName
      {
         get
         {
            if (mLicenseUsageInfo != null)
            {
               foreach (LicenseManager.FeatureInfo feature in mLicenseUsageInfo.FeatureInfo)
               {
                  if (feature.Edition && IsLicensed(feature))
                  {
                     return feature.FeatureName;
                  }
               }
            }
            return Resource.GetString("Common.Util.None");
         }
      }
      #endregion

      #region Implementation
      /// <summary>True when the host's reservation of the feature holds a licence.</summary>
      private bool IsLicensed(LicenseManager.FeatureInfo feature)
      {
         if (mLicenseUsageInfo.Reservation != null)
         {
            foreach (LicenseManager.ReservationInfo reservation in mLicenseUsageInfo.Reservation)
            {
               if (reservation.Key == feature.Key)
               {
                  return reservation.State_ == LicenseManager.ReservationInfo.State.licensed;
               }
            }
         }
         return false;
      }

      private void Fill()
      {
         mTitleLabel.Text = Resource.GetString(mShowImplicitFeatures
            ? "HostConfig.LicenseFeatureList.ProductFeatures"
            : "HostConfig.LicenseFeatureList.AddOns");
         mFeatureList.BeginUpdate();
         mFeatureList.Items.Clear();
         if (mLicenseUsageInfo != null && mLicenseUsageInfo.FeatureInfo != null)
         {
            foreach (LicenseManager.FeatureInfo feature in mLicenseUsageInfo.FeatureInfo)
            {
               bool addOn = feature.State_ == LicenseManager.FeatureInfo.State.optional;
               if (feature.Edition || addOn == mShowImplicitFeatures)
               {
                  continue;
               }
               ListViewItem item = new ListViewItem(feature.FeatureName);
               item.SubItems.Add(Resource.GetString(IsLicensed(feature)
                  ? "HostConfig.LicenseFeatureList.Licensed"
                  : "HostConfig.LicenseFeatureList.NotLicensed"));
               item.Tag = feature;
               mFeatureList.Items.Add(item);
            }
         }
         if (mFeatureList.Items.Count == 0)
         {
            mFeatureList.Items.Add(new ListViewItem(Resource.GetString("Common.Util.None")));
         }
         mFeatureList.EndUpdate();
         // Tall enough for every row, so the list below can be placed after it.
         int rowHeight = mFeatureList.Font.Height + 4;
         mFeatureList.Height = rowHeight * mFeatureList.Items.Count + 4;
         this.Height = mTitleLabel.Height + mFeatureList.Height;
      }

      private void InitializeComponent()
      {
         this.mTitleLabel = new Label();
         this.mFeatureList = new ListView();
         this.mFeatureColumn = new ColumnHeader();
         this.mStateColumn = new ColumnHeader();
         this.SuspendLayout();
         // 
         // mTitleLabel
         // 
         this.mTitleLabel.Dock = DockStyle.Top;
         this.mTitleLabel.Height = 18;
         this.mTitleLabel.Font = new Font(this.Font, FontStyle.Bold);
         this.mTitleLabel.Name = "mTitleLabel";
         // 
         // mFeatureList
         // 
         this.mFeatureColumn.Width = 220;
         this.mStateColumn.Width = 140;
         this.mFeatureList.Columns.AddRange(new ColumnHeader[] { this.mFeatureColumn, this.mStateColumn });
         this.mFeatureList.Dock = DockStyle.Top;
         this.mFeatureList.BorderStyle = BorderStyle.None;
         this.mFeatureList.HeaderStyle = ColumnHeaderStyle.None;
         this.mFeatureList.Scrollable = false;
         this.mFeatureList.View = View.Details;
         this.mFeatureList.Name = "mFeatureList";
         this.mFeatureList.TabStop = false;
         // 
         // LicenseFeatureList
         // 
         this.Controls.Add(this.mFeatureList);
         this.Controls.Add(this.mTitleLabel);
         this.Name = "LicenseFeatureList";
         this.Size = new Size(380, 80);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
