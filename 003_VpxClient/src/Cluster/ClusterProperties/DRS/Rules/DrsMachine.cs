using System;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>A machine of the cluster as the DRS rules name it, known by its key.</summary>
   internal class DrsMachine
   {
      private Vmomi.VirtualMachine mVirtualMachine;
      private string mName;

      public DrsMachine(Vmomi.VirtualMachine virtualMachine, string name)
      {
         mVirtualMachine = virtualMachine;
         mName = name;
      }

      /// <summary>The key of the machine: the same machine always has the same key.</summary>
      public object Key
      {
         get { return mVirtualMachine.Suid; }
      }

      public Vmomi.VirtualMachine VirtualMachine
      {
         get { return mVirtualMachine; }
      }

      public string Name
      {
         get { return mName; }
      }

      public override string ToString()
      {
         return mName;
      }
   }
}
