using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Common.Util
{
   /// <summary>
   /// The base of the host configuration dialogs: a fixed dialog with OK, Cancel and Help
   /// buttons in its lower right corner (or a single Close button, FormCloseStyles.Close).
   /// A derived dialog fills its controls in RefreshForm, checks them in ValidateForm and writes
   /// them to the host in ApplyChanges. OK first validates: a false answer keeps the dialog open;
   /// then ApplyChanges runs, and the dialog closes unless ApplyChanges set DialogResult to None.
   /// Help opens the topic mHelpID (DetermineHelpID may choose it when Help is pressed).
   /// </summary>
   public class FormPropertiesBase : Form
   {
      #region Types

      /// <summary>The buttons the dialog closes with.</summary>
      public enum FormCloseStyles
      {
         /// <summary>OK, Cancel and Help.</summary>
         OkCancel,
         /// <summary>One Close button, and Help.</summary>
         Close
      }

      #endregion

      #region Fields

      private const int BUTTON_WIDTH = 75;
      private const int BUTTON_HEIGHT = 23;
      private const int BUTTON_GAP = 6;
      private const int MARGIN = 10;

      private Button mButtonOk;
      private Button mButtonCancel;
      private Button mButtonHelp;
      private FormCloseStyles mFormCloseStyle = FormCloseStyles.OkCancel;

      /// <summary>The help topic of the dialog; 0 when it has none.</summary>
      protected int mHelpID;

      #endregion

      #region Constructor

      public FormPropertiesBase()
      {
         mButtonOk = new Button();
         mButtonCancel = new Button();
         mButtonHelp = new Button();
         SuspendLayout();

         mButtonOk.Name = "mButtonOk";
         mButtonOk.Text = Resource.GetString("Common.Button.OK");
         mButtonOk.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
         mButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         mButtonOk.DialogResult = DialogResult.OK;
         mButtonOk.Click += new EventHandler(OnOkClicked);

         mButtonCancel.Name = "mButtonCancel";
         mButtonCancel.Text = Resource.GetString("Common.Button.Cancel");
         mButtonCancel.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
         mButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         mButtonCancel.DialogResult = DialogResult.Cancel;

         mButtonHelp.Name = "mButtonHelp";
         mButtonHelp.Text = Resource.GetString("Common.Button.Help");
         mButtonHelp.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
         mButtonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         mButtonHelp.Click += new EventHandler(OnHelpClicked);

         Controls.Add(mButtonOk);
         Controls.Add(mButtonCancel);
         Controls.Add(mButtonHelp);

         AcceptButton = mButtonOk;
         CancelButton = mButtonCancel;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ResumeLayout(false);
         PlaceButtons();
      }

      #endregion

      #region Properties

      /// <summary>Whether the dialog closes with OK and Cancel, or with one Close button.</summary>
      public FormCloseStyles FormCloseStyle
      {
         get { return mFormCloseStyle; }
         set
         {
            mFormCloseStyle = value;
            bool close = value == FormCloseStyles.Close;
            mButtonOk.Visible = !close;
            mButtonCancel.Text = Resource.GetString(close ? "Common.Button.Close" : "Common.Button.Cancel");
            AcceptButton = close ? (IButtonControl)mButtonCancel : mButtonOk;
            PlaceButtons();
         }
      }

      /// <summary>Whether OK can be pressed (a dialog turns it off while its entries are incomplete).</summary>
      protected bool OkEnabled
      {
         get { return mButtonOk.Enabled; }
         set { mButtonOk.Enabled = value; }
      }

      #endregion

      #region What a dialog overrides

      /// <summary>Fills the controls from the data the dialog edits.</summary>
      protected virtual void RefreshForm()
      {
      }

      /// <summary>Checks the entries before they are applied; false keeps the dialog open.</summary>
      protected virtual bool ValidateForm()
      {
         return true;
      }

      /// <summary>Writes the entries; setting DialogResult to None keeps the dialog open.</summary>
      protected virtual void ApplyChanges()
      {
      }

      /// <summary>Chooses mHelpID when Help is pressed (the topic may follow the page shown).</summary>
      protected virtual void DetermineHelpID()
      {
      }

      #endregion

      #region Buttons

      private void OnOkClicked(object sender, EventArgs e)
      {
         if (!ValidateForm())
         {
            DialogResult = DialogResult.None;
            return;
         }
         ApplyChanges();
      }

      private void OnHelpClicked(object sender, EventArgs e)
      {
         DetermineHelpID();
         Help.OpenHelp(mHelpID, this);
      }

      /// <summary>The buttons sit in the lower right corner, Help rightmost.</summary>
      private void PlaceButtons()
      {
         int y = ClientSize.Height - MARGIN - BUTTON_HEIGHT;
         int x = ClientSize.Width - MARGIN - BUTTON_WIDTH;
         mButtonHelp.Location = new Point(x, y);
         x -= BUTTON_WIDTH + BUTTON_GAP;
         mButtonCancel.Location = new Point(x, y);
         x -= BUTTON_WIDTH + BUTTON_GAP;
         mButtonOk.Location = new Point(x, y);
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         PlaceButtons();
         mButtonOk.BringToFront();
         mButtonCancel.BringToFront();
         mButtonHelp.BringToFront();
      }

      #endregion
   }
}
