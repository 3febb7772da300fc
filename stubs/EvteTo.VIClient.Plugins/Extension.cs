// Stand-in for the outside plug-in SDK of the client (namespace EvteTo.VIClient.Plugins): the
// contract a plug-in implements and the extension points the client hands it. Written from the
// client's plug-in manager (which implements these interfaces) and from the plug-ins that call
// them; called members only.
using System;
using System.Windows.Forms;

namespace EvteTo.VIClient.Plugins
{
   /// <summary>Raised by an extension point; the sender is the extension point or its data.</summary>
   public delegate void PluginEvent(object sender);

   /// <summary>
   /// A plug-in: the client creates it from the plug-in's assembly, hands it the application
   /// object to add its views, menus, toolbars and scheduled tasks to, and unloads it.
   /// </summary>
   public interface Plugin
   {
      void Load(VIApp viApp);

      void Unload();
   }

   /// <summary>What the client and the plug-in are looking at: the selected object(s).</summary>
   public interface PluginContext
   {
      /// <summary>
      /// A ManagedObjectReference, a list of them, or XML text for data objects.
      /// </summary>
      object Object { get; }
   }

   /// <summary>A name and value a plug-in attaches to the calls it makes.</summary>
   public interface CustomAttributeInfo
   {
      string Name { get; set; }

      string Value { get; set; }
   }

   /// <summary>
   /// An extension point (view, menu, toolbar, toolbar button or scheduled task): it is told when
   /// the client's context changes and when the client activates it.
   /// </summary>
   public interface Extension
   {
      PluginContext Context { get; }

      event PluginEvent ContextChanged;

      event PluginEvent Activated;

      CustomAttributeInfo CustomAttribute { get; set; }
   }

   /// <summary>A view (tab) a plug-in adds under an inventory type.</summary>
   public interface View : Extension
   {
      string Type { get; }

      string Name { get; set; }

      string TreeStyle { get; set; }

      bool Visible { get; set; }

      UserControl Control { get; set; }

      System.Drawing.Image Image { get; set; }

      Toolbar Toolbar { get; set; }

      System.Collections.Generic.IList<View> SubViews { get; set; }

      string AdditionalContext { get; set; }

      View Add(string name);
   }

   /// <summary>A menu item a plug-in adds under a main menu or a context menu.</summary>
   public interface Menu : Extension
   {
      string Type { get; }

      string Name { get; set; }

      /// <summary>The client's menu item, set once the client has made it.</summary>
      MenuItem MenuItem { get; set; }

      System.Collections.Generic.IList<Menu> SubMenus { get; set; }

      Menu Add(string name);
   }

   /// <summary>A toolbar of a plug-in view.</summary>
   public interface Toolbar : Extension
   {
      ToolbarButtonArray Buttons { get; set; }

      View View { get; set; }
   }

   public interface ToolbarButton : Extension
   {
      /// <summary>The client's button, set once the client has made it.</summary>
      Button Button { get; set; }

      string Text { get; }

      System.Drawing.Image Image { get; }
   }

   public interface ToolbarButtonArray
   {
      ToolbarButton this[int index] { get; set; }

      int Count { get; }

      ToolbarButton Add(System.Drawing.Bitmap bmp, string text);
   }

   /// <summary>A kind of scheduled task a plug-in offers in the client's scheduler.</summary>
   public interface ScheduledTask : Extension
   {
      string Name { get; set; }

      string TaskTypeId { get; set; }

      ScheduledTask Add(string name);

      ScheduledTask RegisterTaskIDs(string taskTypeId);

      /// <summary>Raised with the task's name when the user picks it in the scheduler.</summary>
      event PluginEvent ScheduledTaskSelected;
   }
}
