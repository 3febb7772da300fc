/*
 * Lets the user take licences from a serial number or from a licence server, checks the text of
 * the chosen option, and on OK replaces LicenseSource with a new LocalLicense or LicenseServer
 * only when the choice differs from the source given. RefreshForm preselects an option from the
 * current source, ValidateForm checks the input before ApplyChanges builds the result, and the
 * radio handlers keep only the chosen option's text box enabled.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Chooses where the host takes its licences from: its own serial number (a key of five
   /// groups of five letters and digits), or a licence server (host or host:port; the default
   /// port 27000 may be left out). Hosts of the old format take no serial number. After OK,
   /// NewSourceSelected tells whether the chosen source differs from the one given, and
   /// LicenseSource holds it.
   /// </summary>
   public class FormSetLicenseSource : FormPropertiesBase
   {
      #region Fields

      /// <summary>
      /// Five groups of five uppercase letters or digits joined by hyphens, 29 characters in all,
      /// for example AAAAA-11111-BBBBB-22222-CCCCC; the text box turns typed letters to uppercase,
      /// so lowercase input still matches.
      /// </summary>
      private static readonly Regex SERIAL_NUMBER = new Regex("^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$");

      private RadioButton mRadioSerial;
      private TextBox mTextSerial;
      private RadioButton mRadioServer;
      private TextBox mTextServer;
      private Label mLabelServerHint;

      /// <summary>
      /// The source given before the dialog opens; ApplyChanges puts a new object here only when
      /// the choice differs from it.
      /// </summary>
      private Vmomi.LicenseManager.LicenseSource mLicenseSource;
      private string mSerialNumber = string.Empty;
      private bool mUseOldFormat;
      private bool mNewSourceSelected;

      #endregion

      #region Constructor

      public FormSetLicenseSource()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_LICENSE_PROP;
         mRadioSerial.CheckedChanged += new EventHandler(mRadio_CheckedChanged);
         mRadioServer.CheckedChanged += new EventHandler(mRadio_CheckedChanged);
      }

      private void InitializeComponent()
      {
         mRadioSerial = new RadioButton();
         mTextSerial = new TextBox();
         mRadioServer = new RadioButton();
         mTextServer = new TextBox();
         mLabelServerHint = new Label();
         SuspendLayout();

         mRadioSerial.Location = new Point(12, 12);
         mRadioSerial.Size = new Size(396, 20);
         mRadioSerial.Text = Resource.GetString("HostConfig.FormSetLicenseSource.UseSerialNumber");
         mRadioSerial.Name = "mRadioSerial";

         mTextSerial.Location = new Point(30, 36);
         mTextSerial.Size = new Size(378, 20);
         mTextSerial.CharacterCasing = CharacterCasing.Upper;
         mTextSerial.MaxLength = 29;
         mTextSerial.Name = "mTextSerial";

         mRadioServer.Location = new Point(12, 68);
         mRadioServer.Size = new Size(396, 20);
         mRadioServer.Text = Resource.GetString("HostConfig.FormSetLicenseSource.UseLicenseServer");
         mRadioServer.Name = "mRadioServer";

         mTextServer.Location = new Point(30, 92);
         mTextServer.Size = new Size(378, 20);
         mTextServer.Name = "mTextServer";

         mLabelServerHint.Location = new Point(30, 116);
         mLabelServerHint.Size = new Size(378, 18);
         mLabelServerHint.Text = Resource.GetString("HostConfig.FormSetLicenseSource.ServerHint");
         mLabelServerHint.Name = "mLabelServerHint";

         ClientSize = new Size(420, 180);
         Controls.Add(mRadioSerial);
         Controls.Add(mTextSerial);
         Controls.Add(mRadioServer);
         Controls.Add(mTextServer);
         Controls.Add(mLabelServerHint);
         Text = Resource.GetString("HostConfig.FormSetLicenseSource.Title");
         Name = "FormSetLicenseSource";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The host's serial number now (empty when it has none).</summary>
      public string SerialNumber
      {
         get { return mSerialNumber; }
         set { mSerialNumber = value == null ? string.Empty : value; }
      }

      /// <summary>The host's source when the dialog opens; after OK the source chosen.</summary>
      public Vmomi.LicenseManager.LicenseSource LicenseSource
      {
         get { return mLicenseSource; }
         set { mLicenseSource = value; }
      }

      /// <summary>An old host takes its licences from a licence server only.</summary>
      public bool UseOldFormat
      {
         get { return mUseOldFormat; }
         set { mUseOldFormat = value; }
      }

      /// <summary>Whether OK chose a source other than the one given.</summary>
      public bool NewSourceSelected
      {
         get { return mNewSourceSelected; }
      }

      #endregion

      #region Methods

      protected override void RefreshForm()
      {
         mTextSerial.Text = mSerialNumber;
         Vmomi.LicenseManager.LicenseServer server = mLicenseSource as Vmomi.LicenseManager.LicenseServer;
         mTextServer.Text = server == null || server.LicenseServer_ == null
            ? string.Empty : Format.LicenseServerFromFlexNet(server.LicenseServer_);
         // An old-format host cannot use a serial number, so that option is disabled and the
         // server option is chosen below.
         mRadioSerial.Enabled = !mUseOldFormat;
         // A server source or an old-format host selects the server option; any other source,
         // including null, selects the serial option.
         if (server != null || mUseOldFormat)
         {
            mRadioServer.Checked = true;
         }
         else
         {
            mRadioSerial.Checked = true;
         }
         // Called directly because setting Checked to the value it already has raises no
         // CheckedChanged.
         SetEnabledStates();
      }

      private void mRadio_CheckedChanged(object sender, EventArgs e)
      {
         SetEnabledStates();
      }

      private void SetEnabledStates()
      {
         mTextSerial.Enabled = mRadioSerial.Checked;
         mTextServer.Enabled = mRadioServer.Checked;
      }

      protected override bool ValidateForm()
      {
         if (mRadioSerial.Checked)
         {
            // The trimmed text must match the whole pattern; otherwise the error is shown, focus
            // goes to the serial box and validation fails.
            if (!SERIAL_NUMBER.IsMatch(mTextSerial.Text.Trim()))
            {
               ShowInvalid("HostConfig.FormSetLicenseSource.InvalidSerialNumber", mTextSerial);
               return false;
            }
         }
         else if (mTextServer.Text.Trim().Length == 0 || mTextServer.Text.Trim().IndexOf(' ') >= 0)
         {
            // The server text must be non-empty after trimming and hold no space; any other text,
            // such as host or host:port, passes.
            ShowInvalid("HostConfig.FormSetLicenseSource.InvalidServer", mTextServer);
            return false;
         }
         return true;
      }

      private static void ShowInvalid(string key, Control control)
      {
         VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString(key), Resource.GetString("Common.Util.Error"));
         control.Focus();
      }

      protected override void ApplyChanges()
      {
         if (mRadioSerial.Checked)
         {
            string serial = mTextSerial.Text.Trim();
            Vmomi.LicenseManager.LocalLicense local = mLicenseSource as Vmomi.LicenseManager.LocalLicense;
            // Both keys are compared after trimming; a source that is not local, or a local one
            // without keys, always counts as new.
            mNewSourceSelected = local == null || local.LicenseKeys == null || local.LicenseKeys.Trim() != serial;
            // When nothing changed, the original LicenseSource object stays and NewSourceSelected
            // is false.
            if (mNewSourceSelected)
            {
               Vmomi.LicenseManager.LocalLicense source = new Vmomi.LicenseManager.LocalLicense();
               source.LicenseKeys = serial;
               mLicenseSource = source;
            }
         }
         else
         {
            // The typed address goes through LicenseServerToFlexNet before the comparison, the
            // form that RefreshForm reads back with LicenseServerFromFlexNet.
            string address = Format.LicenseServerToFlexNet(mTextServer.Text.Trim());
            Vmomi.LicenseManager.LicenseServer server = mLicenseSource as Vmomi.LicenseManager.LicenseServer;
            mNewSourceSelected = server == null || server.LicenseServer_ != address;
            if (mNewSourceSelected)
            {
               Vmomi.LicenseManager.LicenseServer source = Vmomi.LicenseManager.LicenseServer.NewInstance();
               source.LicenseServer_ = address;
               mLicenseSource = source;
            }
         }
      }

      #endregion
   }
}
