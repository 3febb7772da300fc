/*
 * Creates one DRS rule or changes an existing one, using a VirtualMachineTable built from the rule
 * and the editor to supply the candidate machines and which of them are already marked. The
 * constructor fills the type combo (index 0 for together, 1 for apart) and a checked list of
 * machines sorted by name. On OK the input is checked first. The check states are then copied back
 * to the table's items. After that, the editor either adds a new rule with the marked machines, or
 * the existing rule gets its new name and affinity and the table updates its machines. Rule gives
 * the result after OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>
   /// Makes or changes a DRS rule: its name, whether it keeps its machines together or apart, and
   /// its machines, picked from the cluster's (VirtualMachineTable). OK is refused while the rule
   /// has no name, a name another rule has, or fewer than two machines.
   /// </summary>
   internal class DrsRuleForm : Form
   {
      #region Fields

      private IClusterRulesEditor mEditor;
      private DrsRule mRule;
      private VirtualMachineTable mTable;

      private Label staticName;
      private TextBox mNameTextBox;
      private Label staticType;
      private ComboBox mTypeComboBox;
      private Label staticMachines;
      private CheckedListBox mMachinesList;
      private Button mButtonOK;
      private Button mButtonCancel;

      #endregion

      /// <param name="editor">The rules of the cluster.</param>
      /// <param name="rule">The rule to change, or null to make one.</param>
      public DrsRuleForm(IClusterRulesEditor editor, DrsRule rule)
      {
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

         mEditor = editor;
         mRule = rule;
         // The table is built first because the checked list's items and their check states come
         // from it.
         mTable = new VirtualMachineTable(rule, editor);

         mTypeComboBox.Items.Add(Resource.GetString("DRS.Rules.Together"));
         mTypeComboBox.Items.Add(Resource.GetString("DRS.Rules.Apart"));
         // A new rule starts as together; the order of the two items must match the affinity that
         // OK reads from SelectedIndex.
         mTypeComboBox.SelectedIndex = rule == null || rule.Affinity ? 0 : 1;
         mNameTextBox.Text = rule == null ? String.Empty : rule.Name;
         Text = Resource.GetString(rule == null ? "DRS.Rules.DrsRuleForm.NewTitle" : "DRS.Rules.DrsRuleForm.EditTitle");

         // Copied into a new list so that sorting it leaves the table's own collection in its
         // order.
         ArrayList items = new ArrayList(mTable.GetCollection());
         items.Sort(new ItemComparer());
         foreach (VirtualMachineItem item in items)
         {
            mMachinesList.Items.Add(item, item.Marked);
         }
      }

      private class ItemComparer : IComparer
      {
         public int Compare(object x, object y)
         {
            // Sorts by ToString, the text the list shows, ignoring case.
            return String.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
         }
      }

      /// <summary>The rule made or changed.</summary>
      public DrsRule Rule
      {
         get { return mRule; }
      }

      /// <summary>Checks the rule; a rule that can't be kept gives a message and the dialog stays.</summary>
      private bool ValidateRule()
      {
         // Trimmed so that a name of only spaces counts as empty and the stored name has no
         // surrounding spaces.
         string name = mNameTextBox.Text.Trim();
         if (name.Length == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("DRS.Rules.DrsRuleForm.NameMissing"),
                                                   Resource.GetString("Common.Util.Error"));
            return false;
         }
         foreach (DrsRule other in mEditor.DrsRulesCollection)
         {
            // Skips the rule being changed, so it can keep its own name; case is ignored, so "Web"
            // clashes with "web".
            if (other != mRule && String.Equals(other.Name, name, StringComparison.CurrentCultureIgnoreCase))
            {
               VpxClientCommon.Util.Dialogs.ShowError(String.Format(Resource.GetString("DRS.Rules.DrsRuleForm.NameUsed"), name),
                                                      Resource.GetString("Common.Util.Error"));
               return false;
            }
         }
         // Counts the boxes ticked in the list rather than the table, because the marks are copied
         // to the table only after these checks pass.
         if (mMachinesList.CheckedItems.Count < 2)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("DRS.Rules.DrsRuleForm.TwoMachines"),
                                                   Resource.GetString("Common.Util.Error"));
            return false;
         }
         return true;
      }

      private void mButtonOK_Click(object sender, EventArgs e)
      {
         if (!ValidateRule())
         {
            // None keeps the dialog open so the user can correct the input.
            DialogResult = DialogResult.None;
            return;
         }
         // Has to run before GetMarkedItems or UpdateDrsRuleMachines, because both read Marked.
         for (int i = 0; i < mMachinesList.Items.Count; i++)
         {
            ((VirtualMachineItem)mMachinesList.Items[i]).Marked = mMachinesList.GetItemChecked(i);
         }
         string name = mNameTextBox.Text.Trim();
         bool affinity = mTypeComboBox.SelectedIndex == 0;
         if (mRule == null)
         {
            ArrayList machines = new ArrayList();
            foreach (VirtualMachineItem item in mTable.GetMarkedItems())
            {
               machines.Add(item.DrsMachine);
            }
            // The editor creates and holds the new rule, which starts enabled.
            mRule = mEditor.AddRule(machines, true, name, affinity);
         }
         else
         {
            // These setters flag the rule modified only when the value actually differs.
            mRule.Name = name;
            mRule.Affinity = affinity;
            mTable.UpdateDrsRuleMachines();
         }
         // ShowDialog then returns OK, which makes the rules page rebuild its list.
         DialogResult = DialogResult.OK;
         Close();
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.staticName = new Label();
         this.mNameTextBox = new TextBox();
         this.staticType = new Label();
         this.mTypeComboBox = new ComboBox();
         this.staticMachines = new Label();
         this.mMachinesList = new CheckedListBox();
         this.mButtonOK = new Button();
         this.mButtonCancel = new Button();
         this.SuspendLayout();
         // 
         // staticName
         // 
         this.staticName.Location = new Point(10, 14);
         this.staticName.Size = new Size(60, 18);
         this.staticName.Name = "staticName";
         this.staticName.Text = Resource.GetString("DRS.Rules.DrsRuleForm.Name");
         this.mNameTextBox.Location = new Point(74, 11);
         this.mNameTextBox.Size = new Size(306, 20);
         this.mNameTextBox.MaxLength = 80;
         this.mNameTextBox.Name = "mNameTextBox";
         // 
         // staticType
         // 
         this.staticType.Location = new Point(10, 44);
         this.staticType.Size = new Size(60, 18);
         this.staticType.Name = "staticType";
         this.staticType.Text = Resource.GetString("DRS.Rules.DrsRuleForm.Type");
         this.mTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mTypeComboBox.Location = new Point(74, 41);
         this.mTypeComboBox.Size = new Size(306, 21);
         this.mTypeComboBox.Name = "mTypeComboBox";
         // 
         // staticMachines
         // 
         this.staticMachines.Location = new Point(10, 74);
         this.staticMachines.Size = new Size(370, 18);
         this.staticMachines.Name = "staticMachines";
         this.staticMachines.Text = Resource.GetString("DRS.Rules.DrsRuleForm.Machines");
         this.mMachinesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mMachinesList.CheckOnClick = true;
         this.mMachinesList.IntegralHeight = false;
         this.mMachinesList.Location = new Point(10, 94);
         this.mMachinesList.Size = new Size(370, 170);
         this.mMachinesList.Name = "mMachinesList";
         // 
         // mButtonOK
         // 
         this.mButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mButtonOK.Location = new Point(224, 274);
         this.mButtonOK.Size = new Size(75, 23);
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.Text = Resource.GetString("DRS.Rules.DrsRuleForm.OK");
         this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
         // 
         // mButtonCancel
         // 
         this.mButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mButtonCancel.DialogResult = DialogResult.Cancel;
         this.mButtonCancel.Location = new Point(305, 274);
         this.mButtonCancel.Size = new Size(75, 23);
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.Text = Resource.GetString("DRS.Rules.DrsRuleForm.Cancel");
         // 
         // DrsRuleForm
         // 
         this.AcceptButton = this.mButtonOK;
         this.CancelButton = this.mButtonCancel;
         this.ClientSize = new Size(390, 308);
         this.Controls.Add(this.staticName);
         this.Controls.Add(this.mNameTextBox);
         this.Controls.Add(this.staticType);
         this.Controls.Add(this.mTypeComboBox);
         this.Controls.Add(this.staticMachines);
         this.Controls.Add(this.mMachinesList);
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.mButtonCancel);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new Size(330, 260);
         this.Name = "DrsRuleForm";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
   }
}
