/*
 * Shows a read-only dialog listing the CPUID register values the editor reports as guaranteed CPU
 * features, along with the name of the configured EVC mode. Attach must be called before the form
 * loads. OnLoad then fills the list through SetRegValues, which adds one category per CPUID level
 * followed by four register rows built by AddRegItem.
 */
using System;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common.Util;
using Vim25Api = Vmomi.Host;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.EVC
{
   public partial class EVCAdvancedForm : Form
   {
      private IClusterEVCEditor mEditor;

      public EVCAdvancedForm()
      {
         this.InitializeComponent();

         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      public void Attach(IClusterEVCEditor editor)
      {
         this.mEditor = editor;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // If no editor was attached, the list and the mode label are left unfilled.
         VpxDebug.Assert(null != this.mEditor);
         if (this.mEditor != null)
         {
            SetRegValues(this.mEditor.GuaranteedCPUFeatures);
            switch (this.mEditor.ConfiguredEVCMode)
            {
               case EVCMode.Mode.intel_merom:
                  this.mLabelCurrentMode.Text = Resource.GetString("ClusterProperties.EVC.Merom");
                  break;
               case EVCMode.Mode.amd_rev_e:
                  this.mLabelCurrentMode.Text = Resource.GetString("ClusterProperties.EVC.RevE");
                  break;
               case EVCMode.Mode.disabled:
               // Any mode not matched above, including disabled, shows the spoofing-disabled text.
               default:
                  this.mLabelCurrentMode.Text = Resource.GetString("ClusterProperties.EVC.SpoofingDisabled");
                  break;
            }
         }
      }

      public void SetRegValues(Vim25Api.CpuIdInfoArray cpuidInfoArr)
      {
         // Clearing first means each call replaces the rows rather than appending to them.
         mListViewExMask.Items.Clear();

         String categoryText = "";

         // Each level is formatted in lowercase hex, so level 13 appears as "d".
         foreach (Vim25Api.CpuIdInfo cpuIDInfo in cpuidInfoArr)
         {
            // Add a category for this Level Number
            categoryText = 
               string.Format(Resource.GetString("ClusterProperties.EVC.LevelVar"), 
                             cpuIDInfo.Level.ToString("x"));
            this.mListViewExMask.AddCategory(categoryText);
                        
            // Add items for eax ebx ecx edx
            AddRegItem("eax", cpuIDInfo.Eax);
            AddRegItem("ebx", cpuIDInfo.Ebx);
            AddRegItem("ecx", cpuIDInfo.Ecx);
            AddRegItem("edx", cpuIDInfo.Edx);
         }
      }

      private void AddRegItem(string regType, string regValue)
      {
         // A null register value becomes an empty cell.
         regValue = (null == regValue) ? string.Empty : regValue;
         ListViewItem newItem = this.mListViewExMask.AddItem(regType, 0);
         this.mListViewExMask.AddSubItem(newItem, regValue, 0);
         this.mListViewExMask.Items.Add(newItem);
      }
   }
}
