using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Turns the host's optional features (add-ons) on and off. A feature is on when the host
   /// holds or uses a reservation for it. After OK, EnabledFeatures and DisabledFeatures hold the
   /// keys of the features turned on and off.
   /// </summary>
   public class FormSelectAddOns : FormPropertiesBase
   {
      #region Fields

      private Label mLabelExplanation;
      private CheckedListBox mListFeatures;

      private Hashtable mOptionalFeatures = new Hashtable();
      private Hashtable mReservations = new Hashtable();
      private readonly List<string> mKeys = new List<string>();
      private readonly List<bool> mWasEnabled = new List<bool>();
      private ArrayList mEnabledFeatures = new ArrayList();
      private ArrayList mDisabledFeatures = new ArrayList();

      #endregion

      #region Constructor

      public FormSelectAddOns()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_LICENSE_ADDONS;
      }

      private void InitializeComponent()
      {
         mLabelExplanation = new Label();
         mListFeatures = new CheckedListBox();
         SuspendLayout();

         mLabelExplanation.Location = new Point(12, 12);
         mLabelExplanation.Size = new Size(336, 18);
         mLabelExplanation.Text = Resource.GetString("HostConfig.FormSelectAddOns.Explanation");
         mLabelExplanation.Name = "mLabelExplanation";

         mListFeatures.Location = new Point(12, 34);
         mListFeatures.Size = new Size(336, 140);
         mListFeatures.IntegralHeight = false;
         mListFeatures.CheckOnClick = true;
         mListFeatures.Name = "mListFeatures";

         ClientSize = new Size(360, 220);
         Controls.Add(mLabelExplanation);
         Controls.Add(mListFeatures);
         Text = Resource.GetString("HostConfig.FormSelectAddOns.Title");
         Name = "FormSelectAddOns";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The add-ons: key to Vmomi.LicenseManager.FeatureInfo.</summary>
      public Hashtable OptionalFeatures
      {
         get { return mOptionalFeatures; }
         set { mOptionalFeatures = value == null ? new Hashtable() : value; }
      }

      /// <summary>The host's reservations: key to Vmomi.LicenseManager.ReservationInfo.</summary>
      public Hashtable Reservations
      {
         get { return mReservations; }
         set { mReservations = value == null ? new Hashtable() : value; }
      }

      /// <summary>After OK: the keys of the features turned on.</summary>
      public ArrayList EnabledFeatures
      {
         get { return mEnabledFeatures; }
      }

      /// <summary>After OK: the keys of the features turned off.</summary>
      public ArrayList DisabledFeatures
      {
         get { return mDisabledFeatures; }
      }

      #endregion

      #region Methods

      /// <summary>Lists the add-ons (by name), checked when the host has them on.</summary>
      public void InitForm()
      {
         mListFeatures.Items.Clear();
         mKeys.Clear();
         mWasEnabled.Clear();
         List<Vmomi.LicenseManager.FeatureInfo> features = new List<Vmomi.LicenseManager.FeatureInfo>();
         foreach (Vmomi.LicenseManager.FeatureInfo feature in mOptionalFeatures.Values)
         {
            features.Add(feature);
         }
         features.Sort(delegate(Vmomi.LicenseManager.FeatureInfo a, Vmomi.LicenseManager.FeatureInfo b)
         {
            return string.Compare(a.FeatureName, b.FeatureName, StringComparison.CurrentCulture);
         });
         foreach (Vmomi.LicenseManager.FeatureInfo feature in features)
         {
            bool enabled = IsEnabled(feature.Key);
            mKeys.Add(feature.Key);
            mWasEnabled.Add(enabled);
            mListFeatures.Items.Add(feature.FeatureName ?? feature.Key, enabled);
         }
      }

      /// <summary>A feature is on when the host has a reservation that is in use.</summary>
      private bool IsEnabled(string key)
      {
         Vmomi.LicenseManager.ReservationInfo reservation = mReservations[key] as Vmomi.LicenseManager.ReservationInfo;
         return reservation != null
            && reservation.State_ != Vmomi.LicenseManager.ReservationInfo.State.notUsed
            && reservation.State_ != Vmomi.LicenseManager.ReservationInfo.State.noLicense;
      }

      protected override void ApplyChanges()
      {
         mEnabledFeatures = new ArrayList();
         mDisabledFeatures = new ArrayList();
         for (int i = 0; i < mKeys.Count; i++)
         {
            bool enabled = mListFeatures.GetItemChecked(i);
            if (enabled && !mWasEnabled[i])
            {
               mEnabledFeatures.Add(mKeys[i]);
            }
            else if (!enabled && mWasEnabled[i])
            {
               mDisabledFeatures.Add(mKeys[i]);
            }
         }
      }

      #endregion
   }
}
