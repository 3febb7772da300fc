using System;
using System.Collections.Generic;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   /// <summary>
   /// Data record describing a plugin assembly; SupportedServerVersions stays null until set.
   /// </summary>
   internal class ExtensionAssemblyInfo
   {
      private string mExtensionKey;
      private List<string> mSupportedServerVersions;
      private string mVersion;
      private string mAssemblyFullName;

      public string ExtensionKey
      {
         get { return mExtensionKey; }
         set { mExtensionKey = value; }
      }
      public List<string> SupportedServerVersions
      {
         get { return mSupportedServerVersions; }
         set { mSupportedServerVersions = value; }
      }
      public string Version
      {
         get { return mVersion; }
         set { mVersion = value; }
      }
      public string AssemblyFullName
      {
         get { return mAssemblyFullName; }
         set { mAssemblyFullName = value; }
      }
   }
}
