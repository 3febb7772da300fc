/*
 * Pairs an extension with the current client-side object and keeps a second, plugin-facing form of
 * that object. Setting Object converts the value once. A ManagedObject becomes a
 * ManagedObjectReference, and a list of ManagedObjects becomes a list of references. A list of
 * DataObjects, or a single DataObject, becomes an XML string through VmodlToXmlSerializer and the
 * global Vmomi service. The public Object property returns the original value, while the explicit
 * PluginContext.Object returns the converted form.
 */
namespace VpxClient.PluginManager
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using EvteTo.VIClient.Plugins;

   internal class PluginContextImpl : PluginContextInternal
   {
      internal PluginContextImpl(ExtensionInternal associatedExtension)
      {
         this.mAssociatedExtension = associatedExtension;
      }

      /// <summary>
      /// A null obj is skipped, so the context starts with no object and PluginContext.Object
      /// returns null.
      /// </summary>
      internal PluginContextImpl(ExtensionInternal associatedExtension, object obj)
      {
         this.mAssociatedExtension = associatedExtension;
         if (obj != null)
         {
            Object = obj;
         }
      }

      public ExtensionInternal AssociatedExtension
      {
         get
         {
            return mAssociatedExtension;
         }
         set
         {
            mAssociatedExtension = value;
         }
      }

      public object Object
      {
         get
         {
            return mObject;
         }

         set
         {  
            // Null leaves both the stored object and its converted form unchanged.
            if (value == null) {
               return;
            }

            VpxDebug.Assert(value is ManagedObject || 
                            value is IList || 
                            value is DataObject, 
                            "can only handle a ManagedObject or an IList or a Dataobject for now");

            if (value is ManagedObject) {
               // Both operands are typed object, so this is reference equality: setting the same
               // ManagedObject instance again skips reconversion.
               if (mObject == value) {
                  return;
               }
               mObjectForPlugin = Utils.ToManagedObjectReference((ManagedObject)value);
            } else if (value is IEnumerable) {
               IList list = (IList)value;
               if (list.Count > 0 && list[0] != null) {
                  if (list[0] is ManagedObject) {
                     // Only list[0] picks the branch; each element is then asserted to be a
                     // ManagedObject and converted, keeping the list's order.
                     List<ManagedObjectReference> moList = new List<ManagedObjectReference>(list.Count);
                     foreach (object o in list) {
                        VpxDebug.Assert(o is ManagedObject, "can only handle a homogeneous list of ManagedObject`s for now");
                        moList.Add(Utils.ToManagedObjectReference((ManagedObject)o));
                     }
                     mObjectForPlugin = moList;
                  } else if (list[0] is DataObject) {
                     // A list whose first element is a DataObject is wrapped in an ArrayObject, so
                     // the whole list serializes as one XML string.
                     ArrayObject arrayObject = ArrayObject.CreateInstance(list);
                     
                     // We are assuming the objects are serializable by our XML serializer
                     mObjectForPlugin = VirtualInfrastructure.Utils.VmodlToXmlSerializer.Serialize((VmomiSupport.Service)VpxClient.Common.Globals.Vmomi.Service, arrayObject);               
                  }
               }
            } else if (value is DataObject) {
               mObjectForPlugin = VirtualInfrastructure.Utils.VmodlToXmlSerializer.Serialize((VmomiSupport.Service)VpxClient.Common.Globals.Vmomi.Service, value);               
            }
            mObject = value;
         }
      }

      /// <summary>
      /// Plugins see only the converted value, which stays null until the first conversion.
      /// </summary>
      object PluginContext.Object
      {
         get
         {
            return mObjectForPlugin;
         }
      }

      private object mObject;
      private object mObjectForPlugin;
      private ExtensionInternal mAssociatedExtension;
   }
}
