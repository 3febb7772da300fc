using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Turns the host's lockdown mode on or off. In lockdown the host takes no direct logins as
   /// its administrator; it is then managed through the management server only. The caller
   /// applies the choice after OK.
   /// </summary>
   public class FormLockDownMode : FormPropertiesBase
   {
      #region Fields

      private Label mLabelExplanation;
      private CheckBox mCheckLockDown;

      #endregion

      #region Constructor

      public FormLockDownMode()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_LOCKDOWN;
      }

      private void InitializeComponent()
      {
         mLabelExplanation = new Label();
         mCheckLockDown = new CheckBox();
         SuspendLayout();

         mLabelExplanation.Location = new Point(12, 12);
         mLabelExplanation.Size = new Size(356, 48);
         mLabelExplanation.Text = Resource.GetString("HostConfig.FormLockDownMode.Explanation");
         mLabelExplanation.Name = "mLabelExplanation";

         mCheckLockDown.Location = new Point(12, 66);
         mCheckLockDown.Size = new Size(356, 20);
         mCheckLockDown.Text = Resource.GetString("HostConfig.FormLockDownMode.Enable");
         mCheckLockDown.Name = "mCheckLockDown";

         ClientSize = new Size(380, 130);
         Controls.Add(mLabelExplanation);
         Controls.Add(mCheckLockDown);
         Text = Resource.GetString("HostConfig.FormLockDownMode.Title");
         Name = "FormLockDownMode";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>Whether lockdown mode is (to be) on.</summary>
      public bool EnableLockDownMode
      {
         get { return mCheckLockDown.Checked; }
         set { mCheckLockDown.Checked = value; }
      }

      #endregion
   }
}
