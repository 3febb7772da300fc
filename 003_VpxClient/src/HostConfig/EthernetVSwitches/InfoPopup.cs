using System;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// The base of the little windows the switch diagram opens under its info buttons: a bordered
   /// panel with a title, lines of "name: value" and a close box. It closes when it loses the
   /// focus or its close box is clicked, and then raises Closed.
   /// </summary>
   public class InfoPopup : UserControl
   {
      #region Fields

      private const int MARGIN = 8;
      private const int LINE_HEIGHT = 16;
      private const int NAME_WIDTH = 130;
      private const int VALUE_WIDTH = 200;

      private Label mTitle;
      private Label mCloseBox;
      private int mNextY;

      #endregion

      public event EventHandler Closed;

      #region Constructor

      public InfoPopup()
      {
         mTitle = new Label();
         mCloseBox = new Label();
         SuspendLayout();

         mTitle.Font = new Font(Font, FontStyle.Bold);
         mTitle.Location = new Point(MARGIN, MARGIN);
         mTitle.Size = new Size(NAME_WIDTH + VALUE_WIDTH - 16, LINE_HEIGHT + 2);
         mTitle.Name = "mTitle";

         mCloseBox.Text = "x";
         mCloseBox.TextAlign = ContentAlignment.MiddleCenter;
         mCloseBox.Size = new Size(16, 16);
         mCloseBox.Location = new Point(MARGIN + NAME_WIDTH + VALUE_WIDTH - 16, MARGIN);
         mCloseBox.Cursor = Cursors.Hand;
         mCloseBox.Name = "mCloseBox";
         mCloseBox.Click += new EventHandler(OnCloseBoxClicked);

         Controls.Add(mTitle);
         Controls.Add(mCloseBox);
         BackColor = Color.FromArgb(255, 255, 225);
         BorderStyle = BorderStyle.FixedSingle;
         Visible = false;
         mNextY = MARGIN + LINE_HEIGHT + 8;
         Size = new Size(2 * MARGIN + NAME_WIDTH + VALUE_WIDTH, mNextY + MARGIN);
         ResumeLayout(false);
      }

      #endregion

      #region Content

      /// <summary>The bold line at the top.</summary>
      protected string Title
      {
         get { return mTitle.Text; }
         set { mTitle.Text = value; }
      }

      /// <summary>Adds a line "name value" below the others; a null value shows "--".</summary>
      protected void AddLine(string name, string value)
      {
         Label nameLabel = new Label();
         nameLabel.Text = name;
         nameLabel.Location = new Point(MARGIN, mNextY);
         nameLabel.Size = new Size(NAME_WIDTH, LINE_HEIGHT);
         nameLabel.AutoEllipsis = true;
         Label valueLabel = new Label();
         valueLabel.Text = string.IsNullOrEmpty(value) ? "--" : value;
         valueLabel.Location = new Point(MARGIN + NAME_WIDTH, mNextY);
         valueLabel.Size = new Size(VALUE_WIDTH, LINE_HEIGHT);
         valueLabel.AutoEllipsis = true;
         Controls.Add(nameLabel);
         Controls.Add(valueLabel);
         mNextY += LINE_HEIGHT;
         Height = mNextY + MARGIN;
      }

      /// <summary>Adds a gap and a heading line.</summary>
      protected void AddHeading(string heading)
      {
         mNextY += 4;
         Label label = new Label();
         label.Text = heading;
         label.Font = new Font(Font, FontStyle.Bold);
         label.Location = new Point(MARGIN, mNextY);
         label.Size = new Size(NAME_WIDTH + VALUE_WIDTH, LINE_HEIGHT);
         Controls.Add(label);
         mNextY += LINE_HEIGHT;
         Height = mNextY + MARGIN;
      }

      #endregion

      #region Closing

      /// <summary>Takes the popup off its parent and raises Closed.</summary>
      public void Close()
      {
         if (IsDisposed)
         {
            return;
         }
         Hide();
         if (Closed != null)
         {
            Closed(this, EventArgs.Empty);
         }
         if (Parent != null)
         {
            Parent.Controls.Remove(this);
         }
      }

      private void OnCloseBoxClicked(object sender, EventArgs e)
      {
         Close();
      }

      #endregion
   }
}
