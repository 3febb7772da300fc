/*
 * Shows a modal table with an option-name column and a value column, filled from an
 * OptionValueArray and read back into a new one. The setter empties the grid and adds one row per
 * option. The getter walks the rows in grid order, trims only the name, and leaves the value
 * untrimmed. OK and Cancel close the form with their DialogResult, so a caller reads
 * AdvancedOptions only once ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// Edits a service's advanced options as a table of option names and values: a row can be
   /// added at the end or cleared; a row without a name is dropped. AdvancedOptions gives the
   /// options the table holds once the user clicks OK.
   /// </summary>
   internal class ClusterDrsAdvancedOptionsForm : Form
   {
      #region Fields

      private DataGridView mOptionsGrid;
      private DataGridViewTextBoxColumn mOptionColumn;
      private DataGridViewTextBoxColumn mValueColumn;
      private Label staticDescription;
      private Button mButtonOK;
      private Button mButtonCancel;

      #endregion

      public ClusterDrsAdvancedOptionsForm()
      {
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      /// <summary>The options the table holds; a value is kept as the text typed.</summary>
      public Vmomi.Option.OptionValueArray AdvancedOptions
      {
         get
         {
            Vmomi.Option.OptionValueArray options = new Vmomi.Option.OptionValueArray();
            foreach (DataGridViewRow row in mOptionsGrid.Rows)
            {
               // The grid's placeholder row for typing a new entry is skipped, so it is never read
               // as an option.
               if (row.IsNewRow)
               {
                  continue;
               }
               // Convert.ToString turns an untouched null cell into an empty string, so Trim
               // cannot throw; a name typed as "  x " is stored as "x".
               string key = Convert.ToString(row.Cells[0].Value).Trim();
               if (key.Length == 0)
               {
                  continue;
               }
               Vmomi.Option.OptionValue option = new Vmomi.Option.OptionValue();
               option.Key = key;
               option.Value = Convert.ToString(row.Cells[1].Value);
               options.Append(option);
            }
            return options;
         }
         set
         {
            // Clearing first makes a second assignment replace the rows rather than append to
            // them; a null array leaves the table empty.
            mOptionsGrid.Rows.Clear();
            if (value == null)
            {
               return;
            }
            foreach (Vmomi.Option.OptionValue option in value)
            {
               // A value of any type is shown as its ToString text, and the getter returns that
               // text, so values come back as strings.
               mOptionsGrid.Rows.Add(option.Key, option.Value == null ? String.Empty : option.Value.ToString());
            }
         }
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.mOptionsGrid = new DataGridView();
         this.mOptionColumn = new DataGridViewTextBoxColumn();
         this.mValueColumn = new DataGridViewTextBoxColumn();
         this.staticDescription = new Label();
         this.mButtonOK = new Button();
         this.mButtonCancel = new Button();
         ((System.ComponentModel.ISupportInitialize)(this.mOptionsGrid)).BeginInit();
         this.SuspendLayout();
         // 
         // staticDescription
         // 
         this.staticDescription.Location = new Point(10, 10);
         this.staticDescription.Size = new Size(420, 32);
         this.staticDescription.Name = "staticDescription";
         this.staticDescription.Text = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.Description");
         // 
         // mOptionsGrid
         // 
         this.mOptionsGrid.AllowUserToAddRows = true;
         this.mOptionsGrid.AllowUserToDeleteRows = true;
         this.mOptionsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mOptionsGrid.BackgroundColor = SystemColors.Window;
         this.mOptionsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.mOptionsGrid.Columns.AddRange(new DataGridViewColumn[] { this.mOptionColumn, this.mValueColumn });
         this.mOptionsGrid.Location = new Point(10, 46);
         this.mOptionsGrid.Name = "mOptionsGrid";
         this.mOptionsGrid.RowHeadersVisible = false;
         this.mOptionsGrid.Size = new Size(420, 220);
         // 
         // mOptionColumn
         // 
         this.mOptionColumn.HeaderText = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.Option");
         this.mOptionColumn.Name = "mOptionColumn";
         this.mOptionColumn.Width = 240;
         // 
         // mValueColumn
         // 
         this.mValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         this.mValueColumn.HeaderText = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.Value");
         this.mValueColumn.Name = "mValueColumn";
         // 
         // mButtonOK
         // 
         this.mButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mButtonOK.DialogResult = DialogResult.OK;
         this.mButtonOK.Location = new Point(274, 276);
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.Size = new Size(75, 23);
         this.mButtonOK.Text = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.OK");
         // 
         // mButtonCancel
         // 
         this.mButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mButtonCancel.DialogResult = DialogResult.Cancel;
         this.mButtonCancel.Location = new Point(355, 276);
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.Size = new Size(75, 23);
         this.mButtonCancel.Text = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.Cancel");
         // 
         // ClusterDrsAdvancedOptionsForm
         // 
         this.AcceptButton = this.mButtonOK;
         this.CancelButton = this.mButtonCancel;
         this.ClientSize = new Size(440, 310);
         this.Controls.Add(this.staticDescription);
         this.Controls.Add(this.mOptionsGrid);
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.mButtonCancel);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new Size(360, 240);
         this.Name = "ClusterDrsAdvancedOptionsForm";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("DRS.ClusterDrsAdvancedOptionsForm.Title");
         ((System.ComponentModel.ISupportInitialize)(this.mOptionsGrid)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
