using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Asks for the address of one time server (a name or an IP address), to add to the host's
   /// NTP server list or to replace the selected one. OK stays disabled while the address is empty.
   /// </summary>
   public class FormNtpServer : FormPropertiesBase
   {
      #region Fields

      private Label mLabelAddress;
      private TextBox mTextAddress;

      #endregion

      #region Constructor

      public FormNtpServer()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_NTP_OPT;
         mTextAddress.TextChanged += new EventHandler(mTextAddress_TextChanged);
         OkEnabled = false;
      }

      private void InitializeComponent()
      {
         mLabelAddress = new Label();
         mTextAddress = new TextBox();
         SuspendLayout();

         mLabelAddress.Text = Resource.GetString("HostConfig.FormNtpServer.Address");
         mLabelAddress.Location = new Point(12, 14);
         mLabelAddress.Size = new Size(70, 18);
         mLabelAddress.Name = "mLabelAddress";

         mTextAddress.Location = new Point(86, 12);
         mTextAddress.Size = new Size(250, 20);
         mTextAddress.MaxLength = 255;
         mTextAddress.Name = "mTextAddress";

         ClientSize = new Size(350, 86);
         Controls.Add(mLabelAddress);
         Controls.Add(mTextAddress);
         Text = Resource.GetString("HostConfig.FormNtpServer.Title");
         Name = "FormNtpServer";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The address of the time server, without surrounding blanks.</summary>
      public string ServerName
      {
         get { return mTextAddress.Text.Trim(); }
         set { mTextAddress.Text = value == null ? string.Empty : value; }
      }

      #endregion

      #region Events

      private void mTextAddress_TextChanged(object sender, EventArgs e)
      {
         OkEnabled = ServerName.Length > 0;
      }

      protected override bool ValidateForm()
      {
         // A blank in the middle cannot be part of a host name or an address.
         if (ServerName.IndexOf(' ') >= 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("HostConfig.FormNtpServer.Invalid"),
                                                  Resource.GetString("Common.Util.Error"));
            mTextAddress.Focus();
            return false;
         }
         return true;
      }

      #endregion
   }
}
