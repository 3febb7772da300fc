/*
 * Lists the offered editions sorted by display name, plus an "unlicensed" entry when allowed, and
 * keeps mKeys parallel to the list so a selected index maps back to an edition key. RefreshForm
 * fills the list and preselects ProductEdition, OK stays disabled until something is selected, and
 * ApplyChanges writes the chosen key back to ProductEdition.
 */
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
   /// Chooses the host's edition among the editions its licence source offers (by name), or no
   /// edition ("unlicensed", the key "") when AllowUnlicensed. ProductEdition is the edition's key.
   /// </summary>
   public class FormSelectLicenseEdition : FormPropertiesBase
   {
      #region Fields

      private Label mLabelExplanation;
      private ListBox mListEditions;

      private Hashtable mAvailableEditions = new Hashtable();
      private string mProductEdition = string.Empty;
      private bool mAllowUnlicensed = true;
      /// <summary>
      /// Keys in the same order as the list items: item i stands for mKeys[i], and the unlicensed
      /// entry stands for "".
      /// </summary>
      private readonly List<string> mKeys = new List<string>();

      #endregion

      #region Constructor

      public FormSelectLicenseEdition()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_LICENSE_EDITION;
         // Keeps OK disabled while nothing is selected, so ApplyChanges normally finds a valid
         // index.
         mListEditions.SelectedIndexChanged += delegate { OkEnabled = mListEditions.SelectedIndex >= 0; };
      }

      private void InitializeComponent()
      {
         mLabelExplanation = new Label();
         mListEditions = new ListBox();
         SuspendLayout();

         mLabelExplanation.Location = new Point(12, 12);
         mLabelExplanation.Size = new Size(336, 18);
         mLabelExplanation.Text = Resource.GetString("HostConfig.FormSelectLicenseEdition.Explanation");
         mLabelExplanation.Name = "mLabelExplanation";

         mListEditions.Location = new Point(12, 34);
         mListEditions.Size = new Size(336, 120);
         mListEditions.IntegralHeight = false;
         mListEditions.Name = "mListEditions";

         ClientSize = new Size(360, 200);
         Controls.Add(mLabelExplanation);
         Controls.Add(mListEditions);
         Text = Resource.GetString("HostConfig.FormSelectLicenseEdition.Title");
         Name = "FormSelectLicenseEdition";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The editions offered: key to Vmomi.LicenseManager.FeatureInfo.</summary>
      public Hashtable AvailableEditions
      {
         get { return mAvailableEditions; }
         set { mAvailableEditions = value == null ? new Hashtable() : value; }
      }

      /// <summary>The key of the host's edition; after OK the key chosen ("" for none).</summary>
      public string ProductEdition
      {
         get { return mProductEdition; }
         set { mProductEdition = value == null ? string.Empty : value; }
      }

      /// <summary>Whether "no edition" may be chosen.</summary>
      public bool AllowUnlicensed
      {
         get { return mAllowUnlicensed; }
         set { mAllowUnlicensed = value; }
      }

      #endregion

      #region Methods

      protected override void RefreshForm()
      {
         mListEditions.Items.Clear();
         mKeys.Clear();
         List<Vmomi.LicenseManager.FeatureInfo> editions = new List<Vmomi.LicenseManager.FeatureInfo>();
         foreach (Vmomi.LicenseManager.FeatureInfo feature in mAvailableEditions.Values)
         {
            editions.Add(feature);
         }
         // Sorted by name with the current culture; a null FeatureName sorts before named editions
         // and is shown by its key below.
         editions.Sort(delegate(Vmomi.LicenseManager.FeatureInfo a, Vmomi.LicenseManager.FeatureInfo b)
         {
            return string.Compare(a.FeatureName, b.FeatureName, StringComparison.CurrentCulture);
         });
         foreach (Vmomi.LicenseManager.FeatureInfo feature in editions)
         {
            mKeys.Add(feature.Key);
            mListEditions.Items.Add(feature.FeatureName ?? feature.Key);
         }
         // The unlicensed entry always comes last, after the sorted editions.
         if (mAllowUnlicensed)
         {
            mKeys.Add(string.Empty);
            mListEditions.Items.Add(Resource.GetString("HostConfig.LicenseConfig.Unlicensed"));
         }
         // Example: editions A "Std" and B "Ent" give items Ent, Std, Unlicensed and keys B, A,
         // ""; ProductEdition "A" selects index 1. A key not in mKeys, such as "" with
         // AllowUnlicensed false, gives -1, so nothing is selected and OK is off.
         mListEditions.SelectedIndex = mKeys.IndexOf(mProductEdition);
         OkEnabled = mListEditions.SelectedIndex >= 0;
      }

      protected override void ApplyChanges()
      {
         // With no selection, ProductEdition keeps the value it had.
         if (mListEditions.SelectedIndex >= 0)
         {
            mProductEdition = mKeys[mListEditions.SelectedIndex];
         }
      }

      #endregion
   }
}
