/*
 * A Windows-only wizard page that sets the time zone of the spec's Sysprep identity. The
 * constructor loads the zones from Utilities.GetTimeZones, whose keys are numbers written as
 * strings, and keeps mKeys in step with the combo box items. OnActivate selects the entry that
 * matches GuiUnattended.TimeZone, and ValidateData writes the chosen entry's number back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;
using Vmomi.Vm.Customization;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.ImageCustomization
{
   /// <summary>
   /// Windows specific - the time zone of the guest. The list holds the time zones of
   /// Utilities.GetTimeZones, in the order of their Windows index, which runs from the date line
   /// eastwards.
   /// </summary>
   public class WzCustomizeTimezone : TocWzPage
   {
      private const string ResourcePrefix = "ImageCustomization.WzCustomizeTimezone.";

      private Label mLabel;
      private ComboBox mTimeZones;
      private Container components = null;

      /// <summary>The Windows index of each entry of the list, in the list's order.</summary>
      private List<int> mKeys = new List<int>();

      public WzCustomizeTimezone(TocWizard wizard) : base(wizard)
      {
         InitializeComponent();
         mTitle = Resource.GetString(ResourcePrefix + "Title");
         mSubtitle = Resource.GetString(ResourcePrefix + "SubTitle");
         mTocEntry = mTitle;
         mPageContextID = 1115;
         mLabel.Text = Resource.GetString(ResourcePrefix + "Label");

         SortedList zones = Utilities.GetTimeZones();
         List<int> keys = new List<int>();
         foreach (string key in zones.Keys)
         {
            // Keys are parsed and sorted as numbers because text order would put "13" before "4".
            keys.Add(int.Parse(key));
         }
         keys.Sort();
         foreach (int key in keys)
         {
            mKeys.Add(key);
            // The zone name is looked up again by the number's string form, so mKeys and the items
            // share one index.
            mTimeZones.Items.Add(zones[key.ToString()]);
         }
      }

      public override void OnActivate()
      {
         WzCustomize wz = (WzCustomize)mWizard;
         try
         {
            // A spec whose identity is not a Sysprep, or that lacks parts, throws here; the error
            // is shown and Next is still enabled below.
            Sysprep sp = (Sysprep)wz.SpecData.Identity;
            int index = mKeys.IndexOf(sp.GuiUnattended.TimeZone);
            // A time zone that is not in the list selects the first entry.
            mTimeZones.SelectedIndex = index >= 0 ? index : 0;
         }
         catch (Exception e)
         {
            VpxClient.Common.Util.Helper.ConsumeException(e);
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
         }
         mWizard.NextEnabled = true;
         mTimeZones.Focus();
      }

      public override PageValidationResult ValidateData()
      {
         // With nothing selected, validation fails without a message.
         if (mTimeZones.SelectedIndex < 0)
         {
            return PageValidationResult.Failure;
         }
         WzCustomize wz = (WzCustomize)mWizard;
         Sysprep sp = (Sysprep)wz.SpecData.Identity;
         // The list index is turned back into the Windows index through mKeys.
         sp.GuiUnattended.TimeZone = mKeys[mTimeZones.SelectedIndex];
         return PageValidationResult.Success;
      }

      public override void AddSummaryItems(ListView list)
      {
         ListViewItem item = new ListViewItem(Resource.GetString(ResourcePrefix + "Summary"));
         // The summary shows an empty value when no zone is selected.
         item.SubItems.Add(mTimeZones.SelectedIndex < 0 ? "" : (string)mTimeZones.SelectedItem);
         list.Items.Add(item);
      }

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

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.mLabel = new System.Windows.Forms.Label();
         this.mTimeZones = new System.Windows.Forms.ComboBox();
         this.SuspendLayout();
         //
         // mLabel
         //
         this.mLabel.Location = new System.Drawing.Point(8, 8);
         this.mLabel.Name = "mLabel";
         this.mLabel.Size = new System.Drawing.Size(420, 16);
         this.mLabel.TabIndex = 0;
         //
         // mTimeZones
         //
         this.mTimeZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mTimeZones.Location = new System.Drawing.Point(8, 30);
         this.mTimeZones.MaxDropDownItems = 20;
         this.mTimeZones.Name = "mTimeZones";
         this.mTimeZones.Size = new System.Drawing.Size(420, 21);
         this.mTimeZones.TabIndex = 1;
         //
         // WzCustomizeTimezone
         //
         this.Controls.Add(this.mLabel);
         this.Controls.Add(this.mTimeZones);
         this.Name = "WzCustomizeTimezone";
         this.Size = new System.Drawing.Size(440, 270);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
