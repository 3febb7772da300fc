/*
 * Internal plugin context that links back to its extension and holds an arbitrary object.
 */
using System;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   internal interface PluginContextInternal : PluginContext
   {
      ExtensionInternal AssociatedExtension {get;set;}
      Object Object {get;set;}
   }
}
