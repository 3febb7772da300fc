/*
 * Lists the cluster's DRS rules from the editor given to Attach, one row per rule with its name,
 * together/apart type, the names of its machines, and a check box for Enabled. Attach has to come
 * before the page loads, because OnLoad calls Populate, which reads mEditor. Add and Edit open
 * DrsRuleForm as a modal dialog and rebuild the list when it returns OK. Remove asks for
 * confirmation, marks the rule and rebuilds the list. Ticking a row's check box writes straight to
 * the rule's Enabled, which marks the rule modified; mPopulating stops the rebuild itself from
 * doing that.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>
   /// The DRS rules page of the cluster settings dialog: the cluster's rules, each with its type
   /// and machines and a check box that turns it on or off, and the buttons that add, change
   /// (DrsRuleForm) and remove rules. The rules are kept in the dialog's IClusterRulesEditor.
   /// </summary>
   internal class ClusterDrsRulesControl : UserControl
   {
      #region Fields

      private IClusterRulesEditor mEditor;
      /// <summary>
      /// True while Populate fills the list, so any ItemChecked raised by setting item.Checked is
      /// not taken as a change by the user.
      /// </summary>
      private bool mPopulating;

      private Label staticDescription;
      private ListView mRulesList;
      private ColumnHeader mColumnName;
      private ColumnHeader mColumnType;
      private ColumnHeader mColumnMachines;
      private Button mAddButton;
      private Button mEditButton;
      private Button mRemoveButton;

      #endregion

      public ClusterDrsRulesControl()
      {
         InitializeComponent();
      }

      /// <summary>Must be called before the page first loads.</summary>
      public void Attach(IClusterRulesEditor editor)
      {
         VpxDebug.Assert(null != editor);
         mEditor = editor;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         Populate();
      }

      /// <summary>Lists the rules, keeping the one selected.</summary>
      private void Populate()
      {
         // Read before Clear, because Clear drops the selection; rows are matched to it by
         // reference to the same DrsRule object.
         DrsRule selected = SelectedRule;
         mPopulating = true;
         mRulesList.BeginUpdate();
         mRulesList.Items.Clear();
         foreach (DrsRule rule in mEditor.DrsRulesCollection)
         {
            // Names are joined with ", ", so machines A and B give "A, B", and a rule with no
            // machines gives an empty cell.
            StringBuilder machines = new StringBuilder();
            foreach (DrsMachine machine in rule.GetAttachedMachines())
            {
               if (machines.Length > 0)
               {
                  machines.Append(", ");
               }
               machines.Append(machine.Name);
            }
            ListViewItem item = new ListViewItem(rule.Name);
            item.SubItems.Add(Resource.GetString(rule.Affinity ? "DRS.Rules.Together" : "DRS.Rules.Apart"));
            item.SubItems.Add(machines.ToString());
            item.Checked = rule.Enabled;
            // The row keeps its rule, so the selection and check events can reach it without a
            // lookup.
            item.Tag = rule;
            mRulesList.Items.Add(item);
            item.Selected = rule == selected;
         }
         mRulesList.EndUpdate();
         mPopulating = false;
         // The buttons follow the restored selection; if no row matched, nothing is selected and
         // Edit and Remove are disabled.
         UpdateButtons();
      }

      private DrsRule SelectedRule
      {
         // MultiSelect is off, so at most one item is selected; gives null when none is.
         get { return mRulesList.SelectedItems.Count == 0 ? null : (DrsRule)mRulesList.SelectedItems[0].Tag; }
      }

      private void UpdateButtons()
      {
         mEditButton.Enabled = SelectedRule != null;
         mRemoveButton.Enabled = SelectedRule != null;
      }

      #region Event handlers

      private void mAddButton_Click(object sender, EventArgs e)
      {
         // A null rule makes the form create a new rule through the editor.
         using (DrsRuleForm form = new DrsRuleForm(mEditor, null))
         {
            if (form.ShowDialog(this) == DialogResult.OK)
            {
               Populate();
            }
         }
      }

      /// <summary>
      /// Also wired to the list's DoubleClick, so a double click with nothing selected ends at the
      /// null check.
      /// </summary>
      private void mEditButton_Click(object sender, EventArgs e)
      {
         DrsRule rule = SelectedRule;
         if (rule == null)
         {
            return;
         }
         using (DrsRuleForm form = new DrsRuleForm(mEditor, rule))
         {
            if (form.ShowDialog(this) == DialogResult.OK)
            {
               Populate();
            }
         }
      }

      private void mRemoveButton_Click(object sender, EventArgs e)
      {
         DrsRule rule = SelectedRule;
         if (rule == null)
         {
            return;
         }
         // Button2 makes No the default, so pressing Enter does not remove the rule.
         if (VpxClientCommon.Util.Dialogs.ShowWarning(
                String.Format(Resource.GetString("DRS.Rules.ClusterDrsRulesControl.ConfirmRemove"), rule.Name),
                Resource.GetString("Common.Util.Warning"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
         {
            // Only flags the rule as removed; DrsRule sends it as a removal, or not at all when it
            // is new.
            rule.Remove();
            Populate();
         }
      }

      private void mRulesList_ItemChecked(object sender, ItemCheckedEventArgs e)
      {
         // The Tag check skips any row that carries no rule.
         if (!mPopulating && e.Item.Tag is DrsRule)
         {
            ((DrsRule)e.Item.Tag).Enabled = e.Item.Checked;
         }
      }

      private void mRulesList_SelectedIndexChanged(object sender, EventArgs e)
      {
         UpdateButtons();
      }

      #endregion

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.staticDescription = new Label();
         this.mRulesList = new ListView();
         this.mColumnName = new ColumnHeader();
         this.mColumnType = new ColumnHeader();
         this.mColumnMachines = new ColumnHeader();
         this.mAddButton = new Button();
         this.mEditButton = new Button();
         this.mRemoveButton = new Button();
         this.SuspendLayout();
         // 
         // staticDescription
         // 
         this.staticDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticDescription.Location = new Point(8, 8);
         this.staticDescription.Size = new Size(424, 32);
         this.staticDescription.Name = "staticDescription";
         this.staticDescription.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Description");
         // 
         // mRulesList
         // 
         this.mRulesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mRulesList.CheckBoxes = true;
         this.mRulesList.Columns.AddRange(new ColumnHeader[] { this.mColumnName, this.mColumnType, this.mColumnMachines });
         this.mRulesList.FullRowSelect = true;
         this.mRulesList.HideSelection = false;
         this.mRulesList.Location = new Point(8, 44);
         this.mRulesList.MultiSelect = false;
         this.mRulesList.Name = "mRulesList";
         this.mRulesList.Size = new Size(424, 330);
         this.mRulesList.View = View.Details;
         this.mRulesList.ItemChecked += new ItemCheckedEventHandler(this.mRulesList_ItemChecked);
         this.mRulesList.SelectedIndexChanged += new EventHandler(this.mRulesList_SelectedIndexChanged);
         this.mRulesList.DoubleClick += new EventHandler(this.mEditButton_Click);
         this.mColumnName.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Name");
         this.mColumnName.Width = 130;
         this.mColumnType.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Type");
         this.mColumnType.Width = 150;
         this.mColumnMachines.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Machines");
         this.mColumnMachines.Width = 140;
         // 
         // buttons
         // 
         this.mAddButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mAddButton.Location = new Point(196, 382);
         this.mAddButton.Size = new Size(75, 23);
         this.mAddButton.Name = "mAddButton";
         this.mAddButton.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Add");
         this.mAddButton.Click += new EventHandler(this.mAddButton_Click);
         this.mEditButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mEditButton.Location = new Point(277, 382);
         this.mEditButton.Size = new Size(75, 23);
         this.mEditButton.Name = "mEditButton";
         this.mEditButton.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Edit");
         this.mEditButton.Click += new EventHandler(this.mEditButton_Click);
         this.mRemoveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mRemoveButton.Location = new Point(358, 382);
         this.mRemoveButton.Size = new Size(75, 23);
         this.mRemoveButton.Name = "mRemoveButton";
         this.mRemoveButton.Text = Resource.GetString("DRS.Rules.ClusterDrsRulesControl.Remove");
         this.mRemoveButton.Click += new EventHandler(this.mRemoveButton_Click);
         // 
         // ClusterDrsRulesControl
         // 
         this.Controls.Add(this.staticDescription);
         this.Controls.Add(this.mRulesList);
         this.Controls.Add(this.mAddButton);
         this.Controls.Add(this.mEditButton);
         this.Controls.Add(this.mRemoveButton);
         this.Name = "ClusterDrsRulesControl";
         this.Size = new Size(442, 414);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
