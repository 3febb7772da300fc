/*
 * Edits a list of name and value pairs in a two-column grid shown as a modal dialog. Run refills
 * the grid from the entries and shows it. Add appends an empty row and starts editing its name. OK
 * commits the open edit and walks the rows in order; it either rejects the whole set on a repeated
 * name or stores it in Results and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Option;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// The configuration parameters dialog of the properties editor's advanced options: the
   /// machine's extra configuration entries, a name and a value each, which the user may change,
   /// add to and remove. Run shows the dialog with the entries given; on OK, Results holds the
   /// entries as the user left them, rows without a name left out. Names must be unique.
   /// </summary>
   public class AdvancedConfig : System.Windows.Forms.Form
   {
      private System.ComponentModel.Container components = null;
      private Label mLblNote;
      private DataGridView mGrid;
      private DataGridViewTextBoxColumn mColName;
      private DataGridViewTextBoxColumn mColValue;
      private Button mBtnAdd;
      private Button mBtnOK;
      private Button mBtnCancel;

      /// <summary>
      /// Null until OK succeeds; Cancel and a rejected OK leave it unchanged.
      /// </summary>
      private OptionValueArray mResults;

      public AdvancedConfig()
      {
         InitializeComponent();
      }

      /// <summary>The entries as the user left them, after OK.</summary>
      public OptionValueArray Results
      {
         get { return mResults; }
      }

      /// <summary>Shows the dialog over the editor with the machine's entries.</summary>
      public DialogResult Run(ConfigEditor ce, OptionValueArray extraConfig)
      {
         // Cleared first so that a second Run on the same dialog does not keep rows from the
         // first.
         mGrid.Rows.Clear();
         if (extraConfig != null)
         {
            foreach (OptionValue value in extraConfig)
            {
               mGrid.Rows.Add(value.Key, value.Value == null ? string.Empty : value.Value.ToString());
            }
         }
         return ShowDialog(ce);
      }

      private void mBtnAdd_Click(object sender, EventArgs e)
      {
         // The grid's own new-row line is switched off, so this button is the only way to add a
         // row; the cursor moves to the empty name cell.
         int row = mGrid.Rows.Add(string.Empty, string.Empty);
         mGrid.CurrentCell = mGrid.Rows[row].Cells[0];
         mGrid.BeginEdit(true);
      }

      /// <summary>Collects the entries; a name given twice keeps the dialog open.</summary>
      private void mBtnOK_Click(object sender, EventArgs e)
      {
         // Commits the cell still being typed in, so its text is read below.
         mGrid.EndEdit();
         OptionValueArray results = new OptionValueArray();
         // Case-insensitive, so "Abc" and "aBC" count as the same name.
         Dictionary<string, bool> names = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
         foreach (DataGridViewRow row in mGrid.Rows)
         {
            if (row.IsNewRow)
            {
               continue;
            }
            // An empty cell gives null, which Convert.ToString turns into an empty string, so a
            // cell holding "  " trims to "" and its row is dropped. Names are stored trimmed;
            // values are not, and every value goes back as a string.
            string name = Convert.ToString(row.Cells[0].Value).Trim();
            if (name.Length == 0)
            {
               continue;
            }
            if (names.ContainsKey(name))
            {
               Dialogs.ShowError(string.Format(Resource.GetString("CfgEdit.AdvancedConfig.DuplicateName"), name),
                                 Resource.GetString("CfgEdit.AdvancedConfig.Title"));
               // None stops the OK button from closing the form, so the user can correct the
               // repeated name.
               DialogResult = DialogResult.None;
               return;
            }
            names[name] = true;
            OptionValue value = new OptionValue();
            value.Key = name;
            value.Value = Convert.ToString(row.Cells[1].Value);
            results.Append(value);
         }
         mResults = results;
         DialogResult = DialogResult.OK;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         this.mLblNote = new Label();
         this.mGrid = new DataGridView();
         this.mColName = new DataGridViewTextBoxColumn();
         this.mColValue = new DataGridViewTextBoxColumn();
         this.mBtnAdd = new Button();
         this.mBtnOK = new Button();
         this.mBtnCancel = new Button();
         ((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
         this.SuspendLayout();
         // 
         // mLblNote
         // 
         this.mLblNote.Location = new Point(8, 8);
         this.mLblNote.Name = "mLblNote";
         this.mLblNote.Size = new Size(464, 32);
         this.mLblNote.Text = Resource.GetString("CfgEdit.AdvancedConfig.Note");
         // 
         // mColName
         // 
         this.mColName.HeaderText = Resource.GetString("CfgEdit.AdvancedConfig.Name");
         this.mColName.Name = "mColName";
         this.mColName.Width = 200;
         // 
         // mColValue
         // 
         this.mColValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         this.mColValue.HeaderText = Resource.GetString("CfgEdit.AdvancedConfig.Value");
         this.mColValue.Name = "mColValue";
         // 
         // mGrid
         // 
         this.mGrid.AllowUserToAddRows = false;
         this.mGrid.AllowUserToDeleteRows = true;
         this.mGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mGrid.Columns.AddRange(new DataGridViewColumn[] { this.mColName, this.mColValue });
         this.mGrid.Location = new Point(8, 44);
         this.mGrid.Name = "mGrid";
         this.mGrid.RowHeadersWidth = 24;
         this.mGrid.Size = new Size(464, 240);
         // 
         // mBtnAdd
         // 
         this.mBtnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.mBtnAdd.Location = new Point(8, 292);
         this.mBtnAdd.Name = "mBtnAdd";
         this.mBtnAdd.Size = new Size(96, 24);
         this.mBtnAdd.Text = Resource.GetString("CfgEdit.AdvancedConfig.AddRow");
         this.mBtnAdd.Click += new EventHandler(this.mBtnAdd_Click);
         // 
         // mBtnOK
         // 
         this.mBtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mBtnOK.Location = new Point(296, 292);
         this.mBtnOK.Name = "mBtnOK";
         this.mBtnOK.Size = new Size(84, 24);
         this.mBtnOK.Text = Resource.GetString("CfgEdit.AdvancedConfig.OK");
         this.mBtnOK.Click += new EventHandler(this.mBtnOK_Click);
         // 
         // mBtnCancel
         // 
         this.mBtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mBtnCancel.DialogResult = DialogResult.Cancel;
         this.mBtnCancel.Location = new Point(388, 292);
         this.mBtnCancel.Name = "mBtnCancel";
         this.mBtnCancel.Size = new Size(84, 24);
         this.mBtnCancel.Text = Resource.GetString("CfgEdit.AdvancedConfig.Cancel");
         // 
         // AdvancedConfig
         // 
         this.AcceptButton = this.mBtnOK;
         this.CancelButton = this.mBtnCancel;
         this.ClientSize = new Size(480, 324);
         this.Controls.Add(this.mLblNote);
         this.Controls.Add(this.mGrid);
         this.Controls.Add(this.mBtnAdd);
         this.Controls.Add(this.mBtnOK);
         this.Controls.Add(this.mBtnCancel);
         this.MinimizeBox = false;
         this.MaximizeBox = false;
         this.Name = "AdvancedConfig";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("CfgEdit.AdvancedConfig.Title");
         ((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
