using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClient
{
   /// <summary>
   /// One section of a summary page: a header with the section's caption above a table of
   /// caption and value rows. A row is kept by its key, so setting it again changes its value.
   /// Rows can hold a text, a meter (a bar and a text) or a link.
   /// </summary>
   internal class SummarySection : Panel
   {
      private HeaderLabel mHeader;
      private TableLayoutPanel mTable;
      private Hashtable mRows = new Hashtable();

      public SummarySection(string caption)
      {
         SuspendLayout();
         mHeader = new HeaderLabel();
         mHeader.Caption = caption;
         mHeader.Dock = DockStyle.Top;
         mHeader.Height = 20;

         mTable = new TableLayoutPanel();
         mTable.Dock = DockStyle.Top;
         mTable.AutoSize = true;
         mTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         mTable.ColumnCount = 2;
         mTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
         mTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
         mTable.Padding = new Padding(4, 2, 4, 6);

         Controls.Add(mTable);
         Controls.Add(mHeader);
         Dock = DockStyle.Top;
         AutoSize = true;
         AutoSizeMode = AutoSizeMode.GrowAndShrink;
         BackColor = Color.White;
         ResumeLayout(false);
      }

      public string Caption
      {
         get { return mHeader.Caption; }
         set { mHeader.Caption = value; }
      }

      private Label NewLabel(string text)
      {
         Label label = new Label();
         label.AutoSize = true;
         label.Text = text;
         label.Margin = new Padding(0, 2, 4, 2);
         return label;
      }

      private Control Row(string key, string caption, Control value)
      {
         Control[] row = (Control[])mRows[key];
         if (row != null)
         {
            ((Label)row[0]).Text = caption;
            if (row[1].GetType() == value.GetType())
            {
               value.Dispose();
               return row[1];
            }
            int index = mTable.Controls.GetChildIndex(row[1]);
            mTable.Controls.Remove(row[1]);
            row[1].Dispose();
            row[1] = value;
            mTable.Controls.Add(value);
            mTable.Controls.SetChildIndex(value, index);
            return value;
         }
         Label captionLabel = NewLabel(caption);
         mTable.Controls.Add(captionLabel);
         mTable.Controls.Add(value);
         mRows[key] = new Control[] { captionLabel, value };
         return value;
      }

      /// <summary>Sets the row of the key to a caption and a text.</summary>
      public void SetText(string key, string caption, string text)
      {
         Label label = (Label)Row(key, caption, NewLabel(text));
         label.Text = text ?? "";
      }

      /// <summary>Sets the row of the key to a bar filled value / max, with a text beside it.</summary>
      public void SetMeter(string key, string caption, long value, long max, string text)
      {
         Panel panel = (Panel)Row(key, caption, NewMeter());
         ProgressBar bar = (ProgressBar)panel.Controls[1];
         Label label = (Label)panel.Controls[0];
         bar.Maximum = 1000;
         bar.Value = max <= 0 ? 0 : (int)Math.Max(0, Math.Min(1000, value * 1000 / max));
         label.Text = text ?? "";
      }

      private Panel NewMeter()
      {
         Panel panel = new Panel();
         panel.AutoSize = true;
         panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         panel.Margin = new Padding(0, 2, 4, 2);
         ProgressBar bar = new ProgressBar();
         bar.Location = new Point(0, 2);
         bar.Size = new Size(120, 14);
         Label label = NewLabel("");
         label.Location = new Point(126, 2);
         panel.Controls.Add(label);
         panel.Controls.Add(bar);
         return panel;
      }

      /// <summary>Sets the row of the key to a link that runs the handler.</summary>
      public void SetLink(string key, string caption, string text, EventHandler click)
      {
         LinkLabel link = (LinkLabel)Row(key, caption, new LinkLabel());
         link.AutoSize = true;
         link.Margin = new Padding(0, 2, 4, 2);
         link.Text = text;
         link.Tag = click;
         link.LinkClicked -= new LinkLabelLinkClickedEventHandler(OnLinkClicked);
         link.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
      }

      private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         EventHandler click = ((LinkLabel)sender).Tag as EventHandler;
         if (click != null)
         {
            click(this, EventArgs.Empty);
         }
      }

      /// <summary>Removes the rows whose keys start with the prefix.</summary>
      public void RemoveRows(string prefix)
      {
         ArrayList keys = new ArrayList();
         foreach (string key in mRows.Keys)
         {
            if (key.StartsWith(prefix))
            {
               keys.Add(key);
            }
         }
         mTable.SuspendLayout();
         foreach (string key in keys)
         {
            Control[] row = (Control[])mRows[key];
            mTable.Controls.Remove(row[0]);
            mTable.Controls.Remove(row[1]);
            row[0].Dispose();
            row[1].Dispose();
            mRows.Remove(key);
         }
         mTable.ResumeLayout(true);
      }
   }
}
