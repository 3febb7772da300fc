/*
 * Internal extension of the plugin Extension interface that adds context-change and activation
 * notifications. NotificationType selects Async or Blocking delivery.
 */
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   internal interface ExtensionInternal : Extension
   {
      void NotifyContextChange();
      void NotifyActivation();
      void NotifyActivation(NotificationType type);
      bool NotifyActivationOnContextChange { get; set; }
      PluginContextInternal Context {get;set;}
   }

   public enum NotificationType
   {
      Async,
      Blocking
   }
}
