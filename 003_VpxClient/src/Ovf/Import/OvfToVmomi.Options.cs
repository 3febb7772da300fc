using System;
using Vmomi.Vm.Device;

namespace VpxClient.Ovf.Import
{
   partial class OvfToVmomi
   {
      #region option lookup
      /// <summary>
      /// The option the host gives for a kind of device: the one of exactly that type, else the
      /// first of a type derived from it; null when the host offers none.
      /// </summary>
      private static T FindDeviceOption<T>(VirtualDeviceOptionArray options) where T : VirtualDeviceOption
      {
         T derived = null;
         foreach (VirtualDeviceOption option in options)
         {
            if (option.GetType() == typeof(T))
            {
               return (T)option;
            }
            if (derived == null && option is T)
            {
               derived = (T)option;
            }
         }
         return derived;
      }

      /// <summary>
      /// The first backing the device option offers of the type (or a type derived from it); null
      /// when it offers none. The option itself must be given.
      /// </summary>
      private static T FindBackingOption<T>(VirtualDeviceOption option) where T : VirtualDeviceOption.BackingOption
      {
         if (option.BackingOption_ == null)
         {
            return null;
         }
         foreach (VirtualDeviceOption.BackingOption backing in option.BackingOption_)
         {
            if (backing is T)
            {
               return (T)backing;
            }
         }
         return null;
      }
      #endregion
   }
}
