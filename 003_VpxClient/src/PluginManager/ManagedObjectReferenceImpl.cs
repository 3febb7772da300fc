/*
 * Holds a managed object reference for plugins as a plain pair of settable values: a WSDL type
 * name and an id.
 */
using System;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   internal class ManagedObjectReferenceImpl : EvteTo.VIClient.Plugins.ManagedObjectReference
   {
      private String mWsdlTypeName;
      private String mId;

      public String WsdlTypeName
      {
         get { return mWsdlTypeName; }
         set { mWsdlTypeName = value; }
      }
      public String Id
      {
         get { return mId; }
         set { mId = value; }
      }
   }
}
