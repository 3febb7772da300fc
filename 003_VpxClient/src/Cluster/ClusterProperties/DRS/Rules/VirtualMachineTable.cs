/*
 * Builds a key-indexed table of VirtualMachineItem wrappers, one per machine the rules editor
 * offers, and flags the ones already attached to a given DRS rule. Callers read all items or only
 * the marked ones. UpdateDrsRuleMachines turns changed marks into attach or detach calls on the
 * rule, then rebuilds the table from the rule's new state.
 */
using System.Collections;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules 
{
   internal class VirtualMachineTable
   {
      DrsRule mDrsRule;
      IClusterRulesEditor mRulesEditor;
      /// <summary>
      /// Keyed by DrsMachine.Key; RebuildTable replaces it as a whole.
      /// </summary>
      Hashtable mVirtualMachineTable = new Hashtable();
      
      public VirtualMachineTable(DrsRule rule, IClusterRulesEditor editor)
      {
         mDrsRule = rule ;
         mRulesEditor = editor ;
         VpxDebug.Assert(null != mRulesEditor);
         RebuildTable();
      }
      /// <summary>
      /// This is a live view of the current table's values, in no set order. RebuildTable clears
      /// the old table, so a collection fetched before a rebuild turns empty and must be fetched
      /// again.
      /// </summary>
      public ICollection GetCollection()
      {
         return mVirtualMachineTable.Values;
      }

      void RebuildTable()
      {
         if (mVirtualMachineTable != null)
         {
            mVirtualMachineTable.Clear ();
         }

         mVirtualMachineTable = new Hashtable () ;

         if (mRulesEditor != null)
         {
            ICollection drsMachinesCollection = mRulesEditor.GetDrsMachinesCollection();
            foreach (DrsMachine dm in drsMachinesCollection)
            {
               object key = dm.Key;
               object value = new VirtualMachineItem (dm, false);
               // Hashtable.Add throws on a duplicate key, so the editor's collection must hold
               // each machine key only once.
               mVirtualMachineTable.Add (key, value);
            }
         }

         if (mDrsRule != null)
         {
            ICollection attachedMachines = mDrsRule.GetAttachedMachines();
            foreach (DrsMachine am in attachedMachines)
            {
               object key = am.Key;
               object value = new VirtualMachineItem (am, true);
               // The indexer replaces the unattached entry with one flagged true, or adds the
               // machine if the editor's list did not have it.
               mVirtualMachineTable [key] = value;
            }
         }
      }

      public ICollection GetMarkedItems()
      {
         ArrayList markedItems = new ArrayList ();
         foreach (VirtualMachineItem item in mVirtualMachineTable.Values)
         {
            if (item.Marked)
            {
               markedItems.Add (item);
            }
         }
         return markedItems;
      }

      public void UpdateDrsRuleMachines ()
      {
         if (mDrsRule != null)
         {
            foreach (VirtualMachineItem item in mVirtualMachineTable.Values)
            {
               if (item.MarkedModified == true)
               {
                  if (item.Marked == true)
                  {
                     mDrsRule.AttachDrsMachine (item.DrsMachine) ;
                  }
                  else
                  {
                     mDrsRule.DetachDrsMachine (item.DrsMachine) ;
                  }
               }
            }
            // Rebuilding re-reads the rule's attachments so the flags match the rule again;
            // without a rule, nothing is applied or rebuilt.
            RebuildTable ();
         }
      }
   } // class VirtualMachineTable
} // namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
