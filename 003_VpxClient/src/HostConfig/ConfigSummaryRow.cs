using System.Drawing;
using System.Windows.Forms;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// One line of a configuration page: the name of a setting on the left (NameWidth wide), its
   /// value beside it, and, when ShowRestartWarning asks, the restart warning icon between the
   /// two (the value shown takes effect after the host restarts).
   /// </summary>
   public class ConfigSummaryRow : UserControl
   {
      #region Fields

      private const int ICON_SIZE = 16;

      private Label mLabelName;
      private Label mLabelValue;
      private RestartWarningIcon mRestartIcon;
      private int mNameWidth = 150;
      private bool mShowRestartWarning;

      #endregion

      #region Constructor

      public ConfigSummaryRow()
      {
         mLabelName = new Label();
         mLabelValue = new Label();
         mRestartIcon = new RestartWarningIcon();
         SuspendLayout();

         mLabelName.AutoEllipsis = true;
         mLabelName.TextAlign = ContentAlignment.TopLeft;
         mLabelName.Name = "mLabelName";

         mLabelValue.AutoEllipsis = true;
         mLabelValue.TextAlign = ContentAlignment.TopLeft;
         mLabelValue.Name = "mLabelValue";
         mLabelValue.Text = "--";

         mRestartIcon.Size = new Size(ICON_SIZE, ICON_SIZE);
         mRestartIcon.Visible = false;
         mRestartIcon.Name = "mRestartIcon";

         Controls.Add(mLabelName);
         Controls.Add(mRestartIcon);
         Controls.Add(mLabelValue);
         BackColor = Color.Transparent;
         Size = new Size(424, 16);
         Name = "ConfigSummaryRow";
         ResumeLayout(false);
         LayoutRow();
      }

      #endregion

      #region Properties

      /// <summary>The name of the setting.</summary>
      public string RowName
      {
         get { return mLabelName.Text; }
         set { mLabelName.Text = value; }
      }

      /// <summary>The value of the setting, as shown.</summary>
      public string RowValue
      {
         get { return mLabelValue.Text; }
         set { mLabelValue.Text = value; }
      }

      /// <summary>The width of the name column; the value takes the rest of the row.</summary>
      public int NameWidth
      {
         get { return mNameWidth; }
         set
         {
            mNameWidth = value;
            LayoutRow();
         }
      }

      /// <summary>The label that shows the value (for tooltips and the like).</summary>
      public Label LabelRowValue
      {
         get { return mLabelValue; }
      }

      #endregion

      #region Restart warning

      /// <summary>Shows or hides the restart warning icon before the value.</summary>
      public void ShowRestartWarning(bool show)
      {
         mShowRestartWarning = show;
         mRestartIcon.Visible = show;
         LayoutRow();
      }

      #endregion

      #region Layout

      protected override void OnResize(System.EventArgs e)
      {
         base.OnResize(e);
         LayoutRow();
      }

      private void LayoutRow()
      {
         if (mLabelName == null)
         {
            return;
         }
         int height = ClientSize.Height;
         mLabelName.SetBounds(0, 0, mNameWidth, height);
         int x = mNameWidth;
         if (mShowRestartWarning)
         {
            mRestartIcon.SetBounds(x, 0, ICON_SIZE, ICON_SIZE);
            x += ICON_SIZE + 2;
         }
         mLabelValue.SetBounds(x, 0, System.Math.Max(0, ClientSize.Width - x), height);
      }

      #endregion
   }
}
