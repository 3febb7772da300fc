/*
 * Binds a virtual machine's memory to chosen NUMA nodes through the memory affinity set of the
 * editor's output spec. Activate makes sure the set exists, adds one check box per node of the
 * target and shows the set in the radio buttons. Deactivate writes the checked nodes back, or an
 * empty set for no affinity. It refuses to leave when nodes are asked for but none is checked.
 * GetSummary reads the same set for the page list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using Vmomi.Vm;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// The advanced memory page of the properties editor's Resources tab, shown for a host with
   /// more than one NUMA node: whether the machine's memory may come from any node, or only from
   /// the nodes chosen. The choice is kept in the spec's memory affinity set, as the advanced CPU
   /// page keeps the processors in the CPU affinity set; editing needs the resource privilege.
   /// </summary>
   public class RPMemoryAdvanced : GenericPage
   {
      private System.ComponentModel.IContainer components = null;
      private GroupBox mGrpAffinity;
      private Label mLblSelectAffinity;
      private RadioButton mRadNoAffinity;
      private RadioButton mRadAffinity;
      private FlowLayoutPanel mPnlNodes;

      private AffinityInfo mAffinityInfo;
      private string mSummaryNone;
      private string mSummaryFormat;

      /// <summary>
      /// Leaves mCE, the page name and the summary strings unset; only the constructor taking an
      /// editor loads them.
      /// </summary>
      public RPMemoryAdvanced()
      {
         InitializeComponent();
      }

      public RPMemoryAdvanced(ConfigEditor ce) : base(ce)
      {
         InitializeComponent();
         mName = Resource.GetString("CfgEdit.RPMemoryAdvanced.AdvancedMemory");
         mSummaryNone = Resource.GetString("CfgEdit.RPMemoryAdvanced.SummaryNone");
         mSummaryFormat = Resource.GetString("CfgEdit.RPMemoryAdvanced.SummaryFormat");
         mHelpID = 1105;
      }

      /// <summary>The nodes the memory comes from, or "none" when it may come from any.</summary>
      public override string GetSummary()
      {
         AffinityInfo info = mCE.OutSpec.MemoryAffinity;
         // A null info, a null set and an empty set all mean the memory may come from any node.
         if (info == null || info.AffinitySet == null || info.AffinitySet.Count == 0)
         {
            return mSummaryNone;
         }
         string nodes = string.Empty;
         foreach (int node in info.AffinitySet)
         {
            // Joins the nodes in set order with a comma and a space, so a set holding 0 and 2
            // gives "0, 2" for the format string.
            nodes += (nodes.Length > 0 ? ", " : string.Empty) + node;
         }
         return string.Format(mSummaryFormat, nodes);
      }

      public override void Activate(ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);
         // Cleared while the controls are filled, so setting the radio buttons below does not run
         // OnAffinityChanged and write a half-built choice back to the spec.
         mIsActivated = false;

         // Creating the affinity info and its set here lets the rest of the page read Count
         // without null checks; the new set is empty, which means no affinity.
         if (mCE.OutSpec.MemoryAffinity == null)
         {
            mCE.OutSpec.MemoryAffinity = AffinityInfo.NewInstance();
         }
         if (mCE.OutSpec.MemoryAffinity.AffinitySet == null)
         {
            mCE.OutSpec.MemoryAffinity.AffinitySet = new VirtualInfrastructure.IntArray();
         }
         mAffinityInfo = mCE.OutSpec.MemoryAffinity;

         mPnlNodes.Controls.Clear();
         for (int node = 0; node < mCE.Target.NumNumaNodes; node++)
         {
            CheckBox chk = new CheckBox();
            chk.Text = node.ToString();
            // The node number in Tag is what Deactivate copies into the set.
            chk.Tag = node;
            chk.AutoSize = true;
            foreach (int affined in mAffinityInfo.AffinitySet)
            {
               if (affined == node)
               {
                  chk.Checked = true;
                  break;
               }
            }
            mPnlNodes.Controls.Add(chk);
         }
         mRadNoAffinity.Checked = mAffinityInfo.AffinitySet.Count == 0;
         mRadAffinity.Checked = mAffinityInfo.AffinitySet.Count > 0;
         mPnlNodes.Enabled = mRadAffinity.Checked;

         // Disabling the group box also makes Deactivate skip writing, so a user without the
         // privilege leaves the spec as it was.
         if (!mCE.Privileges.Resource)
         {
            foreach (Control c in Controls)
            {
               c.Enabled = false;
            }
         }
         mIsActivated = true;
      }

      /// <summary>The chosen nodes become the affinity set; choosing nodes needs at least one.</summary>
      public override bool Deactivate()
      {
         if (mAffinityInfo != null && mGrpAffinity.Enabled)
         {
            // A new set replaces the old one, so unchecked nodes drop out and choosing no affinity
            // stores an empty set.
            VirtualInfrastructure.IntArray set = new VirtualInfrastructure.IntArray();
            if (mRadAffinity.Checked)
            {
               foreach (CheckBox chk in mPnlNodes.Controls)
               {
                  if (chk.Checked)
                  {
                     set.Append((int)chk.Tag);
                  }
               }
               if (set.Count == 0)
               {
                  Dialogs.ShowError(Resource.GetString("CfgEdit.RPMemoryAdvanced.NoNodes"), mName);
                  return false;
               }
            }
            mAffinityInfo.AffinitySet = set;
         }
         return true;
      }

      private void OnAffinityChanged(object sender, EventArgs e)
      {
         mPnlNodes.Enabled = mRadAffinity.Checked;
         // Both radio buttons raise CheckedChanged on a switch, so this runs once for each of
         // them; check box clicks reach the spec only when the page deactivates.
         if (mIsActivated)
         {
            Deactivate();
            mCE.UpdateSummary(mList, mListItem);
         }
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
         this.mGrpAffinity = new GroupBox();
         this.mLblSelectAffinity = new Label();
         this.mRadNoAffinity = new RadioButton();
         this.mRadAffinity = new RadioButton();
         this.mPnlNodes = new FlowLayoutPanel();
         this.mGrpAffinity.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpAffinity
         // 
         this.mGrpAffinity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.mGrpAffinity.Controls.Add(this.mLblSelectAffinity);
         this.mGrpAffinity.Controls.Add(this.mRadNoAffinity);
         this.mGrpAffinity.Controls.Add(this.mRadAffinity);
         this.mGrpAffinity.Controls.Add(this.mPnlNodes);
         this.mGrpAffinity.Location = new Point(8, 8);
         this.mGrpAffinity.Name = "mGrpAffinity";
         this.mGrpAffinity.Size = new Size(344, 170);
         this.mGrpAffinity.TabStop = false;
         this.mGrpAffinity.Text = Resource.GetString("CfgEdit.RPMemoryAdvanced.NumaAffinity");
         // 
         // mLblSelectAffinity
         // 
         this.mLblSelectAffinity.Location = new Point(12, 18);
         this.mLblSelectAffinity.Name = "mLblSelectAffinity";
         this.mLblSelectAffinity.Size = new Size(320, 32);
         this.mLblSelectAffinity.Text = Resource.GetString("CfgEdit.RPMemoryAdvanced.SelectAffinity");
         // 
         // mRadNoAffinity
         // 
         this.mRadNoAffinity.Location = new Point(12, 54);
         this.mRadNoAffinity.Name = "mRadNoAffinity";
         this.mRadNoAffinity.Size = new Size(320, 20);
         this.mRadNoAffinity.Text = Resource.GetString("CfgEdit.RPMemoryAdvanced.NoAffinity");
         this.mRadNoAffinity.CheckedChanged += new EventHandler(this.OnAffinityChanged);
         // 
         // mRadAffinity
         // 
         this.mRadAffinity.Location = new Point(12, 76);
         this.mRadAffinity.Name = "mRadAffinity";
         this.mRadAffinity.Size = new Size(320, 20);
         this.mRadAffinity.Text = Resource.GetString("CfgEdit.RPMemoryAdvanced.UseNodes");
         this.mRadAffinity.CheckedChanged += new EventHandler(this.OnAffinityChanged);
         // 
         // mPnlNodes
         // 
         this.mPnlNodes.Location = new Point(30, 100);
         this.mPnlNodes.Name = "mPnlNodes";
         this.mPnlNodes.Size = new Size(300, 60);
         // 
         // RPMemoryAdvanced
         // 
         this.Controls.Add(this.mGrpAffinity);
         this.Name = "RPMemoryAdvanced";
         this.mGrpAffinity.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
