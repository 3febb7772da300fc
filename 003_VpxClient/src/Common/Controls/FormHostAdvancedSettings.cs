/*
 * Builds an editor row for every option the host reports as supported and groups the rows by key
 * prefix into a category tree. Init records each option's current value as text in mValues.
 * Choosing a category swaps that category's rows into the panel. OK rereads every row, compares
 * each value's text with the recorded one, and sends only the differences to the host's option
 * manager in a single update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VpxClient.Common.Controls;

namespace VpxClient
{
   /// <summary>
   /// The dialog of a host's advanced settings, opened from the host Configuration tab's Software
   /// list: the host's options by category (the part of the key before its first '.'), each in
   /// an AdvancedSetting; OK sets the changed values on the host.
   /// </summary>
   public partial class FormHostAdvancedSettings : Form
   {
      private Vmomi.Option.OptionManager mOptionManager;
      /// <summary>
      /// Maps each category name to its options in the order the host listed them; drives both the
      /// tree nodes and the row order.
      /// </summary>
      private String2AdvancedOptionArray mCategories = new String2AdvancedOptionArray();
      /// <summary>
      /// One row control per option, kept across category changes, so edits survive switching
      /// categories.
      /// </summary>
      private Dictionary<AdvancedOption, AdvancedSetting> mSettings = new Dictionary<AdvancedOption, AdvancedSetting>();
      /// <summary>
      /// Each option's value as first shown, as text; an option with no current value maps to an
      /// empty string.
      /// </summary>
      private Dictionary<AdvancedOption, string> mValues = new Dictionary<AdvancedOption, string>();
      private TreeView mCategoryTree;
      private Panel mSettingsPanel;
      private Button mOkButton;
      private Button mCancelButton;

      public FormHostAdvancedSettings()
      {
         InitializeComponent();
      }

      /// <summary>Shows the host's options with their values, the first category chosen.</summary>
      public void Init(Vmomi.HostSystem host)
      {
         mOptionManager = host.GetConfigManager().AdvancedOption;
         Dictionary<string, object> values = new Dictionary<string, object>();
         foreach (Vmomi.Option.OptionValue value in mOptionManager.GetSetting())
         {
            // Current values by key, so each supported option can be matched to its value.
            values[value.Key] = value.Value;
         }
         foreach (Vmomi.Option.OptionDef def in mOptionManager.GetSupportedOption())
         {
            Vmomi.Option.IntOption intOption = def.OptionType as Vmomi.Option.IntOption;
            // Int options get int, bool and long options get their own types, and every other kind
            // is edited as a string.
            Type type = intOption != null ? typeof(int)
               : def.OptionType is Vmomi.Option.BoolOption ? typeof(bool)
               : def.OptionType is Vmomi.Option.LongOption ? typeof(long) : typeof(string);
            AdvancedOption option = new AdvancedOption(def.Key, def.Summary, type,
               intOption == null ? 0 : intOption.Min, intOption == null ? 0 : intOption.Max);
            // The category is the key up to its first dot, e.g. a.b.c falls under a; a key with no
            // dot forms a category of its own.
            string category = def.Key.Split('.')[0];
            if (!mCategories.Contains(category))
            {
               mCategories[category] = new AdvancedOptionArray();
               mCategoryTree.Nodes.Add(category, category);
            }
            mCategories[category].Append(option);
            object current;
            values.TryGetValue(def.Key, out current);
            mValues[option] = current == null ? "" : current.ToString();
            AdvancedSetting setting = new AdvancedSetting();
            // The count already includes this option, so the flag is true for the first, third,
            // fifth and later odd-numbered options of each category.
            setting.Init(option, mValues[option], mCategories[category].Count % 2 == 1);
            setting.Dock = DockStyle.Top;
            mSettings[option] = setting;
         }
         if (mCategoryTree.Nodes.Count > 0)
         {
            // Selecting a node raises AfterSelect, which fills the panel with that category's
            // rows.
            mCategoryTree.SelectedNode = mCategoryTree.Nodes[0];
         }
      }

      /// <summary>Shows the settings of the chosen category, in the order of their options.</summary>
      private void OnCategorySelected(object sender, TreeViewEventArgs e)
      {
         // Clear only removes the rows from the panel; they stay in mSettings with any edits they
         // hold.
         mSettingsPanel.Controls.Clear();
         AdvancedOptionArray options = mCategories[e.Node.Text];
         // Docked to the top, the last one added goes above the others.
         for (int i = options.Count - 1; i >= 0; i--)
         {
            mSettingsPanel.Controls.Add(mSettings[options[i]]);
         }
      }

      /// <summary>The value a setting's editor holds, of its option's type.</summary>
      private static object EditedValue(AdvancedOption option, AdvancedSetting setting)
      {
         if (option.Type == typeof(int))
         {
            // A parse error in an int or long editor surfaces as an exception, which OnOkClick
            // shows.
            return int.Parse(setting.NumTxt.Text.Trim());
         }
         if (option.Type == typeof(bool))
         {
            return setting.CheckBox.Checked;
         }
         if (option.Type == typeof(long))
         {
            return long.Parse(setting.StringTxt.Text.Trim());
         }
         return setting.StringTxt.Text;
      }

      /// <summary>Sets the changed values on the host; a refused one keeps the dialog open.</summary>
      private void OnOkClick(object sender, EventArgs e)
      {
         try
         {
            Vmomi.Option.OptionValueArray changed = new Vmomi.Option.OptionValueArray();
            foreach (KeyValuePair<AdvancedOption, AdvancedSetting> pair in mSettings)
            {
               object value = EditedValue(pair.Key, pair.Value);
               // Compares text forms: e.g. an int edited as " 42 " parses to 42 and matches a
               // recorded "42", so nothing is sent for it.
               if (value.ToString() != mValues[pair.Key])
               {
                  Vmomi.Option.OptionValue optionValue = new Vmomi.Option.OptionValue();
                  optionValue.Key = pair.Key.Name;
                  optionValue.Value = value;
                  changed.Append(optionValue);
               }
            }
            if (changed.Count > 0)
            {
               // All changes go in one call, and no call is made when nothing changed.
               mOptionManager.UpdateValues(changed);
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            // Resetting DialogResult cancels the close the OK button would otherwise cause, so the
            // user can correct the value.
            DialogResult = DialogResult.None;
         }
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHostAdvancedSettings));
         this.mCategoryTree = new System.Windows.Forms.TreeView();
         this.mSettingsPanel = new System.Windows.Forms.Panel();
         this.mOkButton = new System.Windows.Forms.Button();
         this.mCancelButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         //
         // mCategoryTree
         //
         resources.ApplyResources(this.mCategoryTree, "mCategoryTree");
         this.mCategoryTree.HideSelection = false;
         this.mCategoryTree.Name = "mCategoryTree";
         this.mCategoryTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnCategorySelected);
         //
         // mSettingsPanel
         //
         resources.ApplyResources(this.mSettingsPanel, "mSettingsPanel");
         this.mSettingsPanel.AutoScroll = true;
         this.mSettingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.mSettingsPanel.Name = "mSettingsPanel";
         //
         // mOkButton
         //
         resources.ApplyResources(this.mOkButton, "mOkButton");
         this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.Click += new System.EventHandler(this.OnOkClick);
         //
         // mCancelButton
         //
         resources.ApplyResources(this.mCancelButton, "mCancelButton");
         this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancelButton.Name = "mCancelButton";
         //
         // FormHostAdvancedSettings
         //
         this.AcceptButton = this.mOkButton;
         this.CancelButton = this.mCancelButton;
         this.Controls.Add(this.mCancelButton);
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.mSettingsPanel);
         this.Controls.Add(this.mCategoryTree);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormHostAdvancedSettings";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
      }

      #region AdvancedOption

      /// <summary>
      /// One advanced option: its name, what it does, the type of its value (int, bool or any
      /// other type, edited as text) and, for an int, the range it allows.
      /// </summary>
      public class AdvancedOption
      {
         private string mName;
         private string mDescription;
         private Type mType;
         private int mMin;
         private int mMax;

         public AdvancedOption(string name, string description, Type type, int min, int max)
         {
            mName = name;
            mDescription = description;
            mType = type;
            mMin = min;
            mMax = max;
         }

         public string Name
         {
            get { return mName; }
         }

         public string Description
         {
            get { return mDescription; }
         }

         public Type Type
         {
            get { return mType; }
         }

         public int Min
         {
            get { return mMin; }
         }

         public int Max
         {
            get { return mMax; }
         }
      }

      #endregion
   }
}
