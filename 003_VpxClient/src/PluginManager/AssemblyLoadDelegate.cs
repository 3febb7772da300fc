/*
 * Delegate that resolves a string key to an Assembly.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Resources;


namespace VpxClient.PluginManager
{
   public delegate Assembly AssemblyLoadDelegate( string key );
}
