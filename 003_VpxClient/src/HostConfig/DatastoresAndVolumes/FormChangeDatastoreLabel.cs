/*
 * Lets the user rename one datastore. Init stores the datastore and fills the box with its current
 * name. ValidateForm trims the text and rejects an empty one, and ApplyChanges calls Rename only
 * when the name differs. A failed rename shows the exception and sets DialogResult to None, so the
 * dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   /// <summary>
   /// Renames a datastore: the new name must not be empty, and the server refuses a name the
   /// datacenter has already (the dialog then stays open).
   /// </summary>
   public class FormChangeDatastoreLabel : FormPropertiesBase
   {
      #region Fields

      private Label mLabelName;
      private TextBox mTextName;
      /// <summary>
      /// Null until Init; with no datastore the box starts empty and ApplyChanges does nothing.
      /// </summary>
      private Vmomi.Datastore mDatastore;

      #endregion

      #region Constructor

      public FormChangeDatastoreLabel()
      {
         InitializeComponent();
         mHelpID = 1055;
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      private void InitializeComponent()
      {
         mLabelName = new Label();
         mTextName = new TextBox();
         SuspendLayout();

         mLabelName.Text = Resource.GetString("DatastoresAndVolumes.FormChangeDatastoreLabel.Name");
         mLabelName.Location = new Point(12, 14);
         mLabelName.Size = new Size(100, 18);
         mLabelName.Name = "mLabelName";

         mTextName.Location = new Point(112, 12);
         mTextName.Size = new Size(256, 20);
         mTextName.MaxLength = 80;
         mTextName.Name = "mTextName";

         ClientSize = new Size(380, 86);
         Controls.Add(mLabelName);
         Controls.Add(mTextName);
         Text = Resource.GetString("DatastoresAndVolumes.FormChangeDatastoreLabel.Title");
         Name = "FormChangeDatastoreLabel";
         ResumeLayout(false);
      }

      #endregion

      #region Data

      public void Init(Vmomi.Datastore datastore)
      {
         mDatastore = datastore;
         RefreshForm();
      }

      protected override void RefreshForm()
      {
         mTextName.Text = mDatastore == null ? string.Empty : mDatastore.GetName();
         mTextName.SelectAll();
      }

      protected override bool ValidateForm()
      {
         // The trimmed text is written back into the box, so later reads, including ApplyChanges,
         // see it: "  ds1 " becomes "ds1".
         mTextName.Text = mTextName.Text.Trim();
         if (mTextName.Text.Length == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.FormChangeDatastoreLabel.Empty"),
                                                  Resource.GetString("Common.Util.Error"));
            mTextName.Focus();
            return false;
         }
         return true;
      }

      protected override void ApplyChanges()
      {
         // An unchanged name makes no server call.
         if (mDatastore == null || mTextName.Text == mDatastore.GetName())
         {
            return;
         }
         try
         {
            mDatastore.Rename(mTextName.Text);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            DialogResult = DialogResult.None;
         }
      }

      #endregion
   }
}
