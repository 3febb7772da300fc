using System;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>
   /// A machine in the list of a rule being edited: marked when it belongs to the rule. The item
   /// remembers whether the mark was changed from the one it was made with.
   /// </summary>
   internal class VirtualMachineItem
   {
      private DrsMachine mDrsMachine;
      private bool mInitiallyMarked;
      private bool mMarked;

      public VirtualMachineItem(DrsMachine drsMachine, bool marked)
      {
         mDrsMachine = drsMachine;
         mInitiallyMarked = marked;
         mMarked = marked;
      }

      public DrsMachine DrsMachine
      {
         get { return mDrsMachine; }
      }

      /// <summary>Whether the machine belongs to the rule.</summary>
      public bool Marked
      {
         get { return mMarked; }
         set { mMarked = value; }
      }

      /// <summary>Whether the mark differs from the one the item was made with.</summary>
      public bool MarkedModified
      {
         get { return mMarked != mInitiallyMarked; }
      }

      public override string ToString()
      {
         return mDrsMachine.Name;
      }
   }
}
